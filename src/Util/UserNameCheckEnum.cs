/*
 * Byte-sized outcome codes for user-name checks; IsUserNameStr returns NormUser,
 * NormUserNonEmailDomain or NonStandardUser.
 */
namespace Cloud.UserPassportCommon.Util
{
    public enum UserNameCheckEnum : byte
    {
        NonStandardUserAllowModName = 0x00,
        IncludeDoubleAt = 0x01,
        IncludeDot = 0x02,
        NormUser = 0x03,
        NonStandardUser = 0x04,
        NormUserNonEmailDomain=0x05,
    }

}
