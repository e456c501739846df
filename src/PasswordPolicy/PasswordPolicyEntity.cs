/*
 * Carries one subsystem's DES key version as PasswordUtility reads it from appSettings; a new
 * entity holds 0, which callers get when the subsystem has no setting.
 */
namespace PasswordPolicy
{
    /// <summary>
    /// 子系统的密码策略
    /// </summary>
    public class PasswordPolicyEntity
    {
        #region 字段信息

        /// <summary>
        /// 密码DES密钥版本
        /// </summary>
        private int _PasswordDesKeyVerSion;
        #endregion

        #region 属性

        /// <summary>
        /// 密码DES密钥版本
        /// </summary>
        public int PasswordDesKeyVerSion
        {
            get
            {
                return _PasswordDesKeyVerSion;
            }
            set
            {
                _PasswordDesKeyVerSion = value;
            }
        }
        #endregion
    }
}
