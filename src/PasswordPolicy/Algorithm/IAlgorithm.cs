/*
 * Reversible text cipher: decrypting the encrypted string returns the original text.
 */
namespace PasswordPolicy.Algorithm
{
    /// <summary>
    /// 文本加密算法
    /// </summary>
    public interface IAlgorithm
    {
        string EncryptTextToMemory(string text);
        string DecryptTextFromMemory(string text);
    }
}
