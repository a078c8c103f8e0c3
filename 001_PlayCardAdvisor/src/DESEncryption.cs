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
            return Convert.ToBase64String(des.EncryptCbc(plainBytes, des.IV));
        }
    }

    public bool TryDecrypt(string cipherText, string password, out string plainText)
    {
        plainText = string.Empty;
        try
        {
            using (DES des = CreateDes(password))
            {
                byte[] plainBytes = des.DecryptCbc(Convert.FromBase64String(cipherText), des.IV);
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
        byte[] hash = MD5.HashData(Encoding.UTF8.GetBytes(password));
        DES des = DES.Create();
        des.Key = hash[..8];
        des.IV = hash[8..];
        return des;
    }
}
