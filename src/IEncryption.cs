/// <summary>
/// Interface, um ein Encryption Interface zu schreiben.
/// </summary>
public interface IEncryption
{

    /// <summary>
    /// Encrypts the specified plain text.
    /// </summary>
    /// <param name="plainText">The plain text.</param>
    /// <param name="password">The Password.</param>
    /// <returns>Returns the chipphertext for the plaintext.</returns>
    string Encrypt(string plainText, string password);

    /// <summary>
    /// Decrypts the specified ciphertext.
    /// </summary>
    /// <param name="cipherText">The ciphertext.</param>
    /// <param name="password">The password.</param>
    /// <param name="plainText">The plain text.</param>
    /// <returns>Returns true if successful.</returns>
    bool TryDecrypt(string cipherText, string password, out string plainText);
}
