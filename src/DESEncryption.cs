/*
 * Encrypts strings to Base64 text and decrypts them back, deriving the DES key and IV from the MD5
 * hash of the password, so equal passwords give equal keys. TryDecrypt turns bad Base64, a failed
 * decryption or invalid UTF-8 into false instead of an exception.
 */
using System;
using System.Security.Cryptography;
using System.Text;

/// <summary>
/// DES encryption for SecurePlayerPrefs. Key and IV are taken from the MD5 hash of the password,
/// so the same password always reads back what it wrote; the ciphertext is Base64 text.
/// </summary>
public class DESEncryption : IEncryption
{
    public string Encrypt(string plainText, string password)
    {
        using (DES des = CreateDes(password))
        {
            byte[] plainBytes = Encoding.UTF8.GetBytes(plainText);
            // With the default DES settings the cipher is CBC with PKCS7 padding, so the output is
            // a whole number of 8-byte blocks, e.g. 16 bytes for a 10-byte text.
            byte[] cipherBytes = des.CreateEncryptor().TransformFinalBlock(plainBytes, 0, plainBytes.Length);
            return Convert.ToBase64String(cipherBytes);
        }
    }

    public bool TryDecrypt(string cipherText, string password, out string plainText)
    {
        // On failure plainText stays empty.
        plainText = string.Empty;
        try
        {
            using (DES des = CreateDes(password))
            {
                byte[] cipherBytes = Convert.FromBase64String(cipherText);
                byte[] plainBytes = des.CreateDecryptor().TransformFinalBlock(cipherBytes, 0, cipherBytes.Length);
                // The UTF-8 decoder throws on invalid bytes, so a wrong key that still passes the
                // padding check usually ends in the ArgumentException case rather than returning
                // garbage.
                plainText = new UTF8Encoding(false, true).GetString(plainBytes);
                return true;
            }
        }
        catch (FormatException)
        {
            return false;
        }
        catch (CryptographicException)
        {
            return false;
        }
        catch (ArgumentException)
        {
            return false;
        }
    }

    private static DES CreateDes(string password)
    {
        MD5 md5 = MD5.Create();
        byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(password));
        byte[] key = new byte[8];
        byte[] iv = new byte[8];
        // The 16-byte MD5 hash is split in two: bytes 0 to 7 become the key and bytes 8 to 15 the
        // IV.
        Array.Copy(hash, 0, key, 0, 8);
        Array.Copy(hash, 8, iv, 0, 8);
        DES des = DES.Create();
        des.Key = key;
        des.IV = iv;
        return des;
    }
}
