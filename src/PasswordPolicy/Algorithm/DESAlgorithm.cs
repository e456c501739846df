/*
 * Encrypts and decrypts UTF-8 text with DES in CBC mode and gives the cipher text as Base64. The
 * key and IV are read once in the constructor, from a key file by version. Both directions go
 * through Transform, which builds a new provider and transform on each call, so an instance keeps
 * only its key bytes.
 */
using System;
using System.Configuration;
using System.Security.Cryptography;
using System.Text;

using Cloud.UserPassportCommon.Util;

namespace PasswordPolicy.Algorithm
{
    /// <summary>
    /// DES(CBC模式)加密，密钥和向量从密钥文件中按版本读取，密文为Base64
    /// </summary>
    public class DESAlgorithm : IAlgorithm
    {
        #region 字段信息

        /// <summary>
        /// 密钥
        /// </summary>
        private byte[] _Key;

        /// <summary>
        /// 向量
        /// </summary>
        private byte[] _IV;
        #endregion

        #region 构造

        public DESAlgorithm(string keyFileName, string keyVersion)
        {
            string[] keyIv = SysStringAccess.GetPasswordKeyFileKeyIv(keyFileName, keyVersion);
            if (keyIv.Length < 2)
            {
                throw new ConfigurationErrorsException("PasswordDesKeyFile 没有配置、密钥文件不存在或没有版本" + keyVersion + "的密钥: " + keyFileName);
            }
            // The strings' ASCII bytes are used directly, so each string must be 8 characters long
            // to give DES its 8-byte key and IV.
            _Key = Encoding.ASCII.GetBytes(keyIv[0]);
            _IV = Encoding.ASCII.GetBytes(keyIv[1]);
        }
        #endregion

        #region 加密解密

        public string EncryptTextToMemory(string text)
        {
            byte[] data = Encoding.UTF8.GetBytes(text);
            return Convert.ToBase64String(Transform(true, data));
        }

        public string DecryptTextFromMemory(string text)
        {
            byte[] data = Convert.FromBase64String(text);
            return Encoding.UTF8.GetString(Transform(false, data));
        }

        private byte[] Transform(bool isEncrypt, byte[] data)
        {
            using (DESCryptoServiceProvider des = new DESCryptoServiceProvider())
            {
                des.Mode = CipherMode.CBC;
                using (ICryptoTransform transform = isEncrypt ? des.CreateEncryptor(_Key, _IV) : des.CreateDecryptor(_Key, _IV))
                {
                    // Default PKCS7 padding rounds up to whole 8-byte blocks: 13 bytes of text
                    // become 16 bytes, which is 24 Base64 characters.
                    return transform.TransformFinalBlock(data, 0, data.Length);
                }
            }
        }
        #endregion
    }
}
