/*
 * Checks passwords against strength and name rules, hashes them with SHA-256 and encrypts them
 * reversibly with DES. The constructor fixes the key file path and a default key version from
 * appSettings. Each DES call then builds a new DESAlgorithm from that file, with either an
 * explicit version or the default one. The encrypted text is the lowercased user name followed by
 * the password, and decryption strips that prefix by its length.
 */
using System;
using System.Configuration;
using System.IO;
using System.Security.Cryptography;
using System.Text;

using Cloud.UserPassportCommon.Util;
using PasswordPolicy.Algorithm;

namespace PasswordPolicy
{
    /// <summary>
    /// 密码策略检查、密码散列和DES加密解密
    /// </summary>
    public class PasswordUtility
    {
        #region 字段信息

        /// <summary>
        /// 密钥文件(appSettings的PasswordDesKeyFile，相对路径从程序目录起)
        /// </summary>
        private string _KeyFileName;

        /// <summary>
        /// 密钥版本(空时取default系统的版本)
        /// </summary>
        private string _KeyVersion;
        #endregion

        #region 构造

        public PasswordUtility(string keyFileName, string keyVersion)
        {
            // An empty name falls back to appSettings, and a relative name is anchored at the
            // program directory. Nothing reads the file here, so a bad path shows up only at the
            // first DES call.
            if (string.IsNullOrEmpty(keyFileName))
            {
                keyFileName = ConfigurationManager.AppSettings["PasswordDesKeyFile"];
            }
            if (string.IsNullOrEmpty(keyFileName) == false && Path.IsPathRooted(keyFileName) == false)
            {
                keyFileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, keyFileName);
            }
            _KeyFileName = keyFileName;

            if (string.IsNullOrEmpty(keyVersion))
            {
                // Without a version, the default subsystem's setting is used, or "0" when that
                // setting is missing.
                keyVersion = GetPasswordPolicyEntityByFromsystem("default").PasswordDesKeyVerSion.ToString();
            }
            _KeyVersion = keyVersion;
        }
        #endregion

        #region 全局静态方法

        public static PasswordUtility GetInstance()
        {
            return GetInstance("", "");
        }

        public static PasswordUtility GetInstance(string keyFileName, string keyVersion)
        {
            return new PasswordUtility(keyFileName, keyVersion);
        }
        #endregion

        #region 密码策略

        /// <summary>
        /// 取得子系统的密码策略(appSettings的 子系统+PasswordDesKeyVersion，没有时为0)
        /// </summary>
        /// <param name="fromsystem"></param>
        /// <returns></returns>
        public PasswordPolicyEntity GetPasswordPolicyEntityByFromsystem(string fromsystem)
        {
            PasswordPolicyEntity entity = new PasswordPolicyEntity();
            // The setting name is the subsystem name plus PasswordDesKeyVersion; a non-numeric
            // value makes int.Parse throw FormatException.
            string keyVersion = ConfigurationManager.AppSettings[fromsystem + "PasswordDesKeyVersion"];
            if (string.IsNullOrEmpty(keyVersion) == false)
            {
                entity.PasswordDesKeyVerSion = int.Parse(keyVersion);
            }
            return entity;
        }

        /// <summary>
        /// 密码6到20位，至少有一个字母和一个数字时为1，否则为0
        /// </summary>
        /// <param name="password"></param>
        /// <returns></returns>
        public int CheckPasswordStrongPolicy(string password)
        {
            // For example, abc12345 has 8 characters, a letter and a digit, so it gives 1, while
            // ab1 fails the length pattern and gives 0.
            if (SysStringAccess.IsFormatValidate(password, "^.{6,20}$") && SysStringAccess.IsFormatValidate(password, "[a-zA-Z]") && SysStringAccess.IsFormatValidate(password, "[0-9]"))
            {
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// 同上，且密码不能包含用户名@前的部分
        /// </summary>
        public int CheckPasswordStrongPolicy(string passportName, string password, string fromsystem)
        {
            if (ContainsNamePart(password, passportName))
            {
                return 0;
            }
            return CheckPasswordStrongPolicy(password);
        }

        /// <summary>
        /// 同上，且密码不能包含邮件@前的部分
        /// </summary>
        public int CheckPasswordStrongPolicy(string passportName, string password, string email, string fromsystem)
        {
            // The email check comes before the passport name check; a match on either returns 0
            // without testing strength.
            if (ContainsNamePart(password, email))
            {
                return 0;
            }
            return CheckPasswordStrongPolicy(passportName, password, fromsystem);
        }

        /// <summary>
        /// 密码是否包含名字@前的部分(不区分大小写)
        /// </summary>
        private static bool ContainsNamePart(string password, string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return false;
            }
            int atIndex = name.IndexOf("@");
            string namePart = (atIndex >= 0 ? name.Substring(0, atIndex) : name).ToLower();
            // The length test keeps an empty name part, such as the one from @host, from matching
            // every password; with user@host and xUser9, user is found in xuser9.
            return namePart.Length > 0 && password.ToLower().Contains(namePart);
        }
        #endregion

        #region 散列和加密

        /// <summary>
        /// 小写用户名加密码的SHA-256散列(十六进制)，密码为空时为空串
        /// </summary>
        public string HashPassword(string userName, string password)
        {
            if (string.IsNullOrEmpty(password))
            {
                return string.Empty;
            }
            using (SHA256 sha = SHA256.Create())
            {
                // Lowercasing makes the hash ignore case in the user name only. The 32 hash bytes
                // become 64 lowercase hex characters, with x2 writing 0x0a as 0a.
                byte[] hash = sha.ComputeHash(Encoding.UTF8.GetBytes(userName.ToLower() + password));
                StringBuilder result = new StringBuilder();
                foreach (byte b in hash)
                {
                    result.Append(b.ToString("x2"));
                }
                return result.ToString();
            }
        }

        public string EncryptPasswordByDES(string userName, string password)
        {
            return EncryptPasswordByDES(userName, password, _KeyVersion);
        }

        /// <summary>
        /// 用指定密钥版本DES加密小写用户名加密码
        /// </summary>
        public string EncryptPasswordByDES(string userName, string password, string keyVersion)
        {
            return GetDESAlgorithm(keyVersion).EncryptTextToMemory(userName.ToLower() + password);
        }

        public string UnEncryptPasswordByDES(string encryptedText, string userName)
        {
            return UnEncryptPasswordByDES(encryptedText, userName, _KeyVersion);
        }

        /// <summary>
        /// 解密并去掉用户名部分，返回密码
        /// </summary>
        public string UnEncryptPasswordByDES(string encryptedText, string userName, string keyVersion)
        {
            // Only the name's length is used: Alice with abc12345 decrypts to aliceabc12345, and
            // skipping 5 characters leaves abc12345, so a name of a different length gives a wrong
            // result.
            return GetDESAlgorithm(keyVersion).DecryptTextFromMemory(encryptedText).Substring(userName.Length);
        }

        /// <summary>
        /// 本实例密钥文件中指定版本(空时为本实例的版本)的DES算法
        /// </summary>
        internal IAlgorithm GetDESAlgorithm(string keyVersion)
        {
            // An empty version falls back to this instance's version; each call makes a new
            // DESAlgorithm and so reads the key file again.
            return new DESAlgorithm(_KeyFileName, string.IsNullOrEmpty(keyVersion) ? _KeyVersion : keyVersion);
        }
        #endregion
    }
}
