/*
 * Checks DES encryption and the encrypted layer over PlayerPrefs. A wrong password and non-cipher
 * input must fail, and values must read back, numbers as ints. A missing key gives the default,
 * and neither key nor value appears readable in the stored file. The constructor gives each test
 * empty in-memory prefs.
 */
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>DESEncryption and SecurePlayerPrefs over the in-memory PlayerPrefs.</summary>
public class SecurePrefs
{
    private const string Password = "test-password";

    public SecurePrefs()
    {
        PlayerPrefs.FilePath = null;   // empty prefs, kept in memory
    }

    [Fact]
    public void DecryptingWithAnotherPasswordFails()
    {
        var des = new DESEncryption();
        // Decrypting with a wrong password must make TryDecrypt return false.
        Assert.False(des.TryDecrypt(des.Encrypt("Grün-Ober 42", Password), "other-password", out _));
    }

    [Fact]
    public void DecryptingTextThatIsNoCipherTextFails()
    {
        // Input that is not Base64 must also return false.
        Assert.False(new DESEncryption().TryDecrypt("not base64!", Password, out _));
    }

    [Fact]
    public void AStoredStringReadsBack()
    {
        SecurePlayerPrefs.SetString("PlayerName", "Grün-Ober", Password);
        Assert.Equal("Grün-Ober", SecurePlayerPrefs.GetString("PlayerName", Password));
    }

    [Fact]
    public void AStoredNumberReadsBackAsInt()
    {
        SecurePlayerPrefs.SetString("money", "-17", Password);
        // The value is stored as text, and GetInt parses it back, sign included.
        Assert.Equal(-17, SecurePlayerPrefs.GetInt("money", Password));
    }

    [Fact]
    public void TheStoredEntryShowsNeitherTheKeyNorTheValue()
    {
        var file = Path.GetTempFileName();
        try
        {
            // Pointing prefs at a real temp file lets the test read the stored form.
            PlayerPrefs.FilePath = file;
            SecurePlayerPrefs.SetString("PlayerName", "Grün-Ober", Password);
            var stored = File.ReadAllText(file);
            Assert.NotEqual("", stored);
            Assert.DoesNotContain("PlayerName", stored);
            Assert.DoesNotContain("Grün-Ober", stored);
            // The plain key is absent and only the secure lookup finds it, which shows the key
            // itself is stored encrypted.
            Assert.False(PlayerPrefs.HasKey("PlayerName"));
            Assert.True(SecurePlayerPrefs.HasKey("PlayerName"));
        }
        finally
        {
            PlayerPrefs.FilePath = null;
            File.Delete(file);
        }
    }

    [Fact]
    public void AMissingKeyGivesTheDefault()
    {
        Assert.Equal("none", SecurePlayerPrefs.GetString("missing", "none", Password));
    }
}
