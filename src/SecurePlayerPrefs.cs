/*
 * Keeps strings in Unity PlayerPrefs under the hex MD5 of the caller's key, with values encrypted
 * by DESEncryption using a password the caller supplies. Every read rehashes the key the same way,
 * so the same key text always reaches the same entry. HasKey only checks that the entry exists and
 * decrypts nothing. GetInt builds on GetString.
 */
using System.Security.Cryptography;
using System.Text;

using UnityEngine;

public static class SecurePlayerPrefs
{
    internal static readonly string password = "<prefs-password>";
    public static void SetString(string key, string value, string password)
    {
        DESEncryption e = new DESEncryption();

        string keyMd5 = GenerateMD5(key);
        string encryptedValue = e.Encrypt(value, password);

        PlayerPrefs.SetString(keyMd5, encryptedValue);
    }

    public static string GetString(string key, string password)
    {
        string md5 = GenerateMD5(key);
      
        // With no stored entry, the method returns an empty string and decrypts nothing.
        if (PlayerPrefs.HasKey(md5))
        {
            DESEncryption e = new DESEncryption();

            string encryptedValue = PlayerPrefs.GetString(md5);
            string value;
            bool success=e.TryDecrypt(encryptedValue, password, out value);

            return value;
        }

        return string.Empty;
    }

    public static string GetString(string key, string defaultValue, string password)
    {
        // Existence is checked on the hashed key, so defaultValue comes back only when no entry is
        // stored.
        if (HasKey(key))
        {
            return GetString(key,password);
        }

        return defaultValue;
    }

    public static int GetInt(string key, string password)
    {
        string tmp = GetString(key, password);

        // A missing or empty value is read as 0.
        if( string.IsNullOrEmpty(tmp))
        {
            tmp = "0";
        }

        // Stored text that is not a whole number makes int.Parse throw.
        return int.Parse(tmp);
    }

    public static bool HasKey(string key)
    {
        string md5 = GenerateMD5(key);

        bool retValue = PlayerPrefs.HasKey(md5);

        return retValue;
    }

    private static string GenerateMD5(string text)
    {
        MD5 md5 = MD5.Create();
        byte[] inputBytes = Encoding.UTF8.GetBytes(text);
        byte[] hash = md5.ComputeHash(inputBytes);

        StringBuilder sb = new StringBuilder();
        for (int i = 0; i < hash.Length; i++)
        {
            // "X2" gives two uppercase hex digits per byte, so the 16-byte MD5 hash becomes a
            // 32-character key.
            sb.Append(hash[i].ToString("X2"));
        }

        return sb.ToString();
    }
}
