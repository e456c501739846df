/*
 * Static helpers for the passport login flow. They derive a subsystem key from host names and
 * return URLs, map that key to cookie hosts and to cookie names read from appSettings, validate
 * user names, emails, group names and passwords, and wrap encryption helpers with URL encoding.
 * The methods feed each other. GetSubSystemType chooses between FindReturnUrlSystemType and
 * FindSystemType, and GetDomainName hands the current request host to GetTopUrlDomainName. The
 * password-policy lookups first turn a passport name into a system key through
 * GetFromSystemByPassportName. The class keeps no state, and the pattern checks build a fresh
 * Regex through IsFormatValidate on each call.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;
using System.Web.Security;
using System.Web;
using System.IO;
using System.Configuration;
using System.Collections;
using System.Collections.Generic;

using Cloud.UserPassportCommon.Messages;
using PasswordPolicy;
using PasswordPolicy.Algorithm;
using System.Diagnostics;

namespace Cloud.UserPassportCommon.Util
{
    /// <summary>
    /// Has no fields; every member is static and the constructor does no work.
    /// </summary>
    public class SysStringAccess
    {
        public SysStringAccess()
        {
        }
        /// <summary>
        /// Returns the text before the first '.' of a host name, so "ehr.host.com" gives "ehr".
        /// When there is no dot, or the dot is the first character, SysConstWord.PassportSystem is
        /// returned instead.
        /// </summary>
        public static string FindSystemType(string url)
        {
            //返回的类型
            string subsystemType = SysConstWord.PassportSystem;
            //系统地址的开始位置
            int urlSplitIndex = url.IndexOf(".", 0);
            //判断是否有效
            if (urlSplitIndex > 0)
            {
                //获取子系统前缀
                subsystemType = url.Substring(0, urlSplitIndex);
            }
            return subsystemType;
        }

        /// <summary>
        /// 从returnUrl中截取返回地址
        /// </summary>
        /// <param name="returnUrl"></param>
        /// <returns></returns>
        public static string FindSystemReturnUrl(string returnUrl)
        {
            string searchStr = "";
            // The search runs on a lowercased copy, so any casing of "returnurl=" is found. The
            // substring is taken from the original string, so the result keeps its case:
            // "/login?ReturnUrl=%2fhome" gives "%2fhome". Only a hit after position 0 counts;
            // otherwise the result is "".
            int urlIndex = returnUrl.ToLower().IndexOf("returnurl=", 0);
            //判断是否有效
            if (urlIndex > 0)
            {
                //截取URL地址
                searchStr = returnUrl.Substring(urlIndex + "returnurl=".Length, returnUrl.Length - urlIndex - "returnurl=".Length);
            }
            //返回URL地址
            return searchStr;
        }

        public static string FindReturnUrlSystemType(string returnUrl)
        {
            //返回的类型
            string subsystemType = SysConstWord.PassportSystem;
            //协议(http://、https://)之后的开始位置
            int urlStartIndex = returnUrl.IndexOf("://", 0);
            // Without "://" the scan starts at 0; with it, the scan starts at the character after
            // the three-character separator.
            urlStartIndex = urlStartIndex < 0 ? 0 : urlStartIndex + 3;
            //系统地址的开始位置
            int urlSplitIndex = returnUrl.IndexOf(".", urlStartIndex);
            //判断是否有效
            if (urlSplitIndex > 0)
            {
                //获取子系统前缀
                subsystemType = returnUrl.Substring(urlStartIndex, urlSplitIndex - urlStartIndex);
            }
            return subsystemType;

        }
        /// <summary>
        /// 获取cookie域名
        /// </summary>
        /// <param name="strSystemType"></param>
        /// <returns></returns>
        public static string GetSubSystemDomain(string strSystemType)
        {
            // Maps a system key to the host used for cookies, lowercasing the argument before each
            // comparison with a SysConstWord constant. ExtEmailSystem yields an empty string, and
            // any unknown key falls back to the same host as CloudSystem.
            if (strSystemType.ToLower().Equals(SysConstWord.MySystem))
            {
                return "my.weltavel.com";
            }
            if (strSystemType.ToLower().Equals(SysConstWord.EhrSystem))
            {
                return "ehr.weltavel.com";
            }
            if (strSystemType.ToLower().Equals(SysConstWord.AdminSystem))
            {
                return "admin.weltavel.com";
            }
            if (strSystemType.ToLower().Equals(SysConstWord.CloudSystem))
            {
                return "weltavel.com";
            }
            if (strSystemType.ToLower().Equals(SysConstWord.DomainUser))
            {
                return "lorrolin.com";
            }
            if (strSystemType.ToLower().Equals(SysConstWord.ExtEmailSystem))
            {
                return "";
            }
            return "weltavel.com";
        }
        /// <summary>
        /// 根据ReturnUrl和fromSubSystemDomain分析子系统
        /// </summary>
        /// <param name="returnUrl"></param>
        /// <param name="fromSubSystemDomain"></param>
        /// <returns></returns>
        public static string GetSubSystemType(string returnUrl, string fromSubSystemDomain)
        {
            string returnSubSystemType = "";
            // A non-empty returnUrl always wins; the calling host is used only when returnUrl is
            // null or empty.
            if (returnUrl != null && returnUrl.Equals("") == false)
            {
                returnSubSystemType = SysStringAccess.FindReturnUrlSystemType(returnUrl);
            }
            else
            {
                returnSubSystemType = SysStringAccess.FindSystemType(fromSubSystemDomain);
            }
            // The passport's own key is turned into "". Callers therefore get an empty string both
            // for the passport itself and for hosts without a prefix. The comparison is
            // case-sensitive.
            if(SysConstWord.PassportSystem.Equals(returnSubSystemType))
                returnSubSystemType = "";
            return returnSubSystemType;
        }
        /// <summary>
        /// 检查邮箱格式
        /// </summary>
        /// <param name="strEmail"></param>
        /// <returns></returns>
        public static bool IsEmailStr(string strEmail)
        {
            // The 4 to 70 character length gate runs first, so an overlong string is rejected
            // before the email pattern is tried.
            string validationExpression = "^.{4,70}$";
            if (!IsFormatValidate(strEmail, validationExpression))
            {
                return false;
            }
            validationExpression = @"^\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*$";
            System.Text.RegularExpressions.Regex regex = new Regex(validationExpression);
            System.Text.RegularExpressions.Match m = regex.Match(strEmail);
            if (m.Success)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 校验验证码
        /// </summary>
        /// <param name="strTextChar"></param>
        /// <param name="code"></param>
        /// <returns></returns>
        public static bool IsCheckCharText(string strTextChar, string code)
        {
            // Both sides are trimmed and compared case-sensitively, and a null expected code
            // always fails.
            if (code == null || code.Trim().Equals(strTextChar.Trim()) == false)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// 取得字符串经过加密和编码的结果
        /// </summary>
        /// <param name="strValue"></param>
        /// <returns></returns>
        public static string GetEncryptTextByUrlEncode(string strValue)
        {
            // PasswordUtility is obtained with two empty arguments and given an empty first
            // argument. The result is then URL-encoded with the Enc2312 encoding so it can be
            // placed in a URL.
            string returnstr = PasswordUtility.GetInstance("", "").EncryptPasswordByDES("", strValue);
            returnstr = HttpUtility.UrlEncode(returnstr,SysConstWord.Enc2312);
            return returnstr;
        }
        /// <summary>
        /// 取得字符串经过解密和解码的结果
        /// </summary>
        /// <param name="strValue"></param>
        /// <returns></returns>
        public static string GetDecryptTextByUrlDecode(string strValue)
        {
            // Undoes GetEncryptTextByUrlEncode in reverse order: URL-decode with the same
            // encoding, then decrypt. The value is the first argument here but the second one when
            // encrypting.
            string strDecode = HttpUtility.UrlDecode(strValue, SysConstWord.Enc2312);  
            return PasswordUtility.GetInstance("", "").UnEncryptPasswordByDES(strDecode, "");
        }

        /// <summary>
        /// 取得字符串经过加密和编码的结果2
        /// </summary>
        /// <param name="strValue"></param>
        /// <returns></returns>
        public static string GetEncryptTextByUrlEncodeBase64(string strValue)
        {
            // Uses the ALG_CBC algorithm from AlgorithmManager rather than PasswordUtility. Text
            // from this method must go back through GetDecryptTextByUrlEncodeBase64, not
            // GetDecryptTextByUrlDecode.
            IAlgorithm alg = AlgorithmManager.GetAlgorithm(AlgorithmType.ALG_CBC);
            string strEncrypted = alg.EncryptTextToMemory(strValue);

            return HttpUtility.UrlEncode(strEncrypted, SysConstWord.Enc2312);
        }
        /// <summary>
        /// 取得字符串经过解密和解码的结果2
        /// </summary>
        /// <param name="strValue"></param>
        /// <returns></returns>
        public static string GetDecryptTextByUrlEncodeBase64(string strValue)
        {
            IAlgorithm alg = AlgorithmManager.GetAlgorithm(AlgorithmType.ALG_CBC);

            // Decoding must use the same Enc2312 encoding as the encoder, or the text handed to
            // DecryptTextFromMemory differs from what was encrypted.
            string strDecode = HttpUtility.UrlDecode(strValue, SysConstWord.Enc2312);
            return alg.DecryptTextFromMemory(strDecode);
        }
        /// <summary>
        /// 取得当前域名
        /// </summary>
        /// <returns></returns>
        public static string GetDomainName()
        {
            string domainName = "";
            // There are three cases. With no DomainName setting the result is
            // SysConstWord.CloudDomain. The value "auto", in any case, derives the domain from the
            // current request's host. Any other value is returned as written.
            if (ConfigurationManager.AppSettings["DomainName"] == null)
            {
                domainName = SysConstWord.CloudDomain;
            }
            else
            {
                string domainNameSetting = ConfigurationManager.AppSettings["DomainName"];
                if (domainNameSetting.ToLower() == "auto")
                {
                    // Outside a request, such as on a background thread, HttpContext.Current is
                    // null and a fixed domain is returned.
                    if(System.Web.HttpContext.Current==null)
                    {
                        domainName=".test.com";
                    }
                    else
                    {
                        domainName = GetTopUrlDomainName(System.Web.HttpContext.Current.Request.Url.Host);
                    }
                }
                else
                {
                    domainName = domainNameSetting;
                }
            }
            return domainName;
        }
        /// <summary>
        /// Reads PassportGroupMaxLev. A missing setting gives 5 and an empty value gives 0. Any
        /// other value must parse as an int, or int.Parse throws FormatException, or
        /// OverflowException beyond the int range.
        /// </summary>
        public static int GetGroupMaxLev()
        {
            int maxLev = 5;
            if (ConfigurationManager.AppSettings["PassportGroupMaxLev"] == null)
            {
                maxLev = 5;
            }
            else
            {
                maxLev = ConfigurationManager.AppSettings["PassportGroupMaxLev"] == string.Empty ? 0 : int.Parse(ConfigurationManager.AppSettings["PassportGroupMaxLev"]);
            }
            return maxLev;
        }
        /// <summary>
        /// 取得用户CookieName
        /// </summary>
        /// <returns></returns>
        public static string GetSubSytemUserCookieName(string subSystemName)
        {
            string userCookieName = "";
            // The setting key is the subsystem name plus "UserCookie", so "My" reads
            // "MyUserCookie". When the key is absent, the shared SysConstWord.CloudCookie name is
            // used.
            if (ConfigurationManager.AppSettings[subSystemName + "UserCookie"] == null)
            {
                userCookieName = SysConstWord.CloudCookie;
            }
            else
            {
                userCookieName = ConfigurationManager.AppSettings[subSystemName + "UserCookie"];
            }
            return userCookieName;
        }
        /// <summary>
        /// 取得系统CookieAUTHName
        /// </summary>
        /// <returns></returns>
        private static string GetSubSytemCookieAUTHName(string subSystemName)
        {
            string cookieAUTH= "";
            // Follows the same pattern with an "_AUTH" suffix, such as "Ehr_AUTH", falling back to
            // .ASPXAUTH, the default ASP.NET forms cookie name.
            if (ConfigurationManager.AppSettings[subSystemName + "_AUTH"] == null)
            {
                cookieAUTH = ".ASPXAUTH";
            }
            else
            {
                cookieAUTH = ConfigurationManager.AppSettings[subSystemName + "_AUTH"];
            }
            return cookieAUTH;
        }
        /// <summary>
        /// fromSystem is compared case-sensitively with the My, Admin and Ehr constants. Each match
        /// reads its My_AUTH, Admin_AUTH or Ehr_AUTH setting, and every other value, null and empty
        /// included, yields ".ASPXAUTH".
        /// </summary>
        public static string GetSubSytemFormsCookieName(string fromSystem)
        {
            string formsCookieName = FormsAuthentication.FormsCookieName;
            if (string.IsNullOrEmpty(fromSystem) == false && fromSystem == SysConstWord.MySystem)
            {
                formsCookieName = SysStringAccess.GetSubSytemCookieAUTHName("My");
            }
            else if (string.IsNullOrEmpty(fromSystem) == false && fromSystem == SysConstWord.AdminSystem)
            {
                formsCookieName = SysStringAccess.GetSubSytemCookieAUTHName("Admin");
            }
            else if (string.IsNullOrEmpty(fromSystem) == false && fromSystem == SysConstWord.EhrSystem)
            {
                formsCookieName = SysStringAccess.GetSubSytemCookieAUTHName("Ehr");
            }
            else
            {
                formsCookieName = ".ASPXAUTH";
            }
            return formsCookieName;
        }
        /// <summary>
        /// 删除字符
        /// </summary>
        /// <param name="srcStr"></param>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string RemoveStr(string srcStr, string str)
        {
            // Wrapping both strings in commas makes the search match whole comma-separated items
            // only, so "b" is not found inside "ab". The index found in the wrapped string equals
            // the item's start in srcStr. For srcStr "a,b,c" and str "b" the index is 2, so
            // Remove(2, 2) drops "b," and gives "a,c".
            int intIndex = ("," + srcStr + ",").IndexOf("," + str + ",");
            // When the item is not found, srcStr is returned unchanged. When it is found, the
            // result starts empty, and it stays empty when the only item is removed ("a" minus "a"
            // gives "").
            string returnValue = intIndex < 0 ? srcStr : "";
            if (intIndex >= 0)
            {
                // If text follows the item, the item and its trailing comma are removed. For the
                // last item the preceding comma goes instead: "a,b" minus "b" finds index 2,
                // length 3 is not greater than 3, so Remove(1, 2) gives "a".
                if (srcStr.Length > intIndex + str.Length)
                    returnValue = srcStr.Remove(intIndex, str.Length + 1);
                else if (intIndex > 0)
                    returnValue = srcStr.Remove(intIndex - 1, str.Length + 1);
            }
            return returnValue;
        }
        /// <summary>
        /// 添加字符
        /// </summary>
        /// <param name="srcStr"></param>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string AppendStr(string srcStr, string str)
        {
            // A null or empty source gives str alone. If an item already equals str exactly
            // (case-sensitive), srcStr comes back unchanged, so str is not added twice. Otherwise
            // str is appended after a comma: "a,b" plus "c" gives "a,b,c".
            if (srcStr == null || srcStr == "")
                return str;
            else
            {
                string[] strarray = srcStr.Split(',');
                foreach (string stritem in strarray)
                {
                    if (stritem == str)
                        return srcStr;
                }
                return srcStr + "," + str;
            }
        }
        /// <summary>
        /// 字符转换
        /// </summary>
        /// <param name="srcStrs"></param>
        /// <param name="separatorStr"></param>
        /// <returns></returns>
        public static string ChangeStr(string[] srcStrs, string separatorStr)
        {
            // Joins the items with separatorStr. Null or empty input gives "" and a single item is
            // returned as is. With more items the separator follows each item and the trailing one
            // is trimmed, so {"a","b"} with "," gives "a,b".
            if (srcStrs == null || srcStrs.Length == 0)
            {
                return "";
            }
            StringBuilder str = new StringBuilder();
            if (srcStrs.Length == 1)
            {
                str.Append(srcStrs[0]);
                return str.ToString();
            }
            else
            {
                foreach (string txt in srcStrs)
                {
                    str.Append(txt);
                    str.Append(separatorStr);
                }
                return str.ToString().TrimEnd(separatorStr.ToCharArray());
            }
        }
        /// <summary>
        /// 数据转换
        /// </summary>
        /// <param name="srcStrs"></param>
        /// <returns></returns>
        public static string[] ChangeStr(IDictionary<long, long> srcStrs)
        {
            // Keeps only the keys, as decimal strings, in the dictionary's enumeration order, and
            // ignores the values. Null or empty input gives an empty array, not null.
            if (srcStrs == null || srcStrs.Count == 0)
            {
                return new string[0];
            }
            string[] strarray = new string[srcStrs.Count];
            int i=0;
            foreach (KeyValuePair<long, long> keyvalue in srcStrs)
            {
                strarray[i]=keyvalue.Key.ToString();
                i++;
            }
            return strarray;
        }
        /// <summary>
        /// 字符转换
        /// </summary>
        /// <param name="srcStrs"></param>
        /// <param name="separatorStr"></param>
        /// <returns></returns>
        public static string ChangeStr(IList srcStrs, string separatorStr)
        {
            // Joins like the string[] overload but takes an untyped list, converting each element
            // with ToString when there is more than one.
            if (srcStrs == null || srcStrs.Count == 0)
            {
                return "";
            }
            StringBuilder str = new StringBuilder();
            if (srcStrs.Count == 1)
            {
                str.Append(srcStrs[0]);
                return str.ToString();
            }
            else
            {
                for (int i = 0; i < srcStrs.Count; i++)
                {
                    str.Append(srcStrs[i].ToString());
                    str.Append(separatorStr);
                }
                return str.ToString().TrimEnd(separatorStr.ToCharArray());
            }
        }
        /// <summary>
        /// 数据转换
        /// </summary>
        /// <param name="srcStrs"></param>
        /// <returns></returns>
        public static string[] ChangeListToStrs(IList srcStrs)
        {
            // Converts each element with ToString into a new array of the same length. Null or
            // empty lists give an empty array.
            if (srcStrs == null || srcStrs.Count == 0)
            {
                return new string[0];
            }
            else
            {
                string[] strs = new string[srcStrs.Count];
                int i = 0;
                while (i < srcStrs.Count)
                {
                    strs[i] = srcStrs[i].ToString();
                    i++;
                }
                return strs;
            }
        }
        /// <summary>
        /// 验证曾用名合法性
        /// </summary>
        /// <param name="strName"></param>
        /// <returns></returns>
        public static bool IsNameStr(string strName)
        {
            // Accepts any 4 to 70 characters other than line breaks, counting each CJK ideograph
            // as one character; the content is not restricted in any other way.
            string validationExpression = @"^(.|[\u4e00-\u9fa5]){4,70}$";
            return Regex.IsMatch(strName,validationExpression);
        }
        /// <summary>
        /// 验证会员用户名合法性
        /// </summary>
        /// <param name="strName"></param>
        /// <returns></returns>
        public static UserNameCheckEnum IsUserNameStr(string strName, string fromSystem)
        {
            string validationExpression = string.Empty;

            //非法的名字带@
            bool allowedNameContaindAt = true;
            // For the My system only, a name that splits into exactly three parts on '@' (exactly
            // two '@' characters) is flagged. Names with one '@', or with three or more, pass this
            // step.
            if (fromSystem.ToLower().Equals(SysConstWord.MySystem))
            {
                string[] emails = strName.Split('@');
                if (emails.Length == 3)
                {
                    allowedNameContaindAt = false;
                }
            }

            if (string.IsNullOrEmpty(fromSystem) == false && fromSystem.Equals(SysConstWord.DomainUser))
            {
            }
            
            // The length check and the two-'@' flag share one exit, and both give NonStandardUser.
            validationExpression = "^.{4,70}$";
            if (!IsFormatValidate(strName, validationExpression) || !allowedNameContaindAt)
            {
                return UserNameCheckEnum.NonStandardUser;
            }
            validationExpression = @"^\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*$";
            // A full email match is split by whether the lowercased name ends with
            // DefaultEmailDomain from UserSystemConfiguration: NormUser if it does,
            // NormUserNonEmailDomain if not. Anything that fails the pattern is NonStandardUser.
            if (IsFormatValidate(strName, validationExpression))
            {
                if (strName.ToLower().EndsWith(UserSystemConfiguration.Instance().DefaultEmailDomain))
                    return UserNameCheckEnum.NormUser;
                else
                    return UserNameCheckEnum.NormUserNonEmailDomain;
            }
            return UserNameCheckEnum.NonStandardUser;
        }

        /// <summary>
        /// Maps a passport name to a system key by the host suffix it contains, checked in order:
        /// the My host gives "my", then Ehr gives "ehr", then Admin gives "admin", and anything
        /// else gives "default". LastIndexOf &gt; 0 means the suffix may appear anywhere after the
        /// first character, not only at the end.
        /// </summary>
        public static string GetFromSystemByPassportName(string passportName)
        {
            if (passportName.ToLower().LastIndexOf("@my.weltavel.com") > 0)
            {
                return "my";
            }
            if (passportName.ToLower().LastIndexOf("@ehr.weltavel.com") > 0)
            {
                return "ehr";
            }
            if (passportName.ToLower().LastIndexOf("@admin.weltavel.com") > 0)
            {
                return "admin";
            }
            return "default";
        }

        /// <summary>
        /// 验证会员用户名合法性
        /// </summary>
        /// <param name="strName"></param>
        /// <returns></returns>
        public static bool IsCheckUserNameStr(string strName,string fromSystem)
        {
            string validationExpression = string.Empty;

            // Admin, My and Ehr callers, compared lowercased, have their own system's host suffix
            // stripped before the check. All other callers must supply a full email address.
            if (string.IsNullOrEmpty(fromSystem) == false && 
               (fromSystem.ToLower().Equals(SysConstWord.AdminSystem) ||
                fromSystem.ToLower().Equals(SysConstWord.MySystem) ||
                fromSystem.ToLower().Equals(SysConstWord.EhrSystem)))
            {
                //strName如果是带域名的，则去掉域名部分，看剩下的是不是符合要求
                int addrIndex = strName.LastIndexOf("@");
                string userNameStr = string.Empty;
                if (addrIndex > 0)
                    userNameStr = strName.Substring(0, addrIndex);
                // This is the length of the '@'-plus-host suffix for the caller's system: 16 for
                // My, 17 for Ehr and 19 for Admin.
                int domOffSet = 0;
                if (fromSystem.ToLower().Equals(SysConstWord.MySystem))
                {
                    domOffSet = "@my.weltavel.com".Length;
                }
                else if (fromSystem.ToLower().Equals(SysConstWord.EhrSystem))
                {
                    domOffSet = "@ehr.weltavel.com".Length;
                }
                else 
                {
                    domOffSet = "@admin.weltavel.com".Length;
                }
                //不带本系统域名时检查整个名字
                if (addrIndex < 0 || addrIndex != strName.Length - domOffSet)
                    userNameStr = strName;
                validationExpression = "^.{4,70}$";
                if (!IsFormatValidate(userNameStr, validationExpression))
                {
                    return false;
                }
                // IsFormatValidate accepts a match anywhere, and the second alternative is
                // anchored only at the start. A name therefore passes when it begins with a letter
                // followed by a letter, digit, '_', '.' or '@', or when it contains an email-like
                // run.
                validationExpression = @"\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*|^[a-zA-Z][a-zA-Z0-9_.@]";
                bool isFormated = IsFormatValidate(userNameStr, validationExpression);
                return isFormated;
            }
            else
            {
                if (string.IsNullOrEmpty(fromSystem) == false && fromSystem.Equals(SysConstWord.DomainUser))
                {
                }

                // Other callers need 4 to 70 characters, and the whole string must match the same
                // email pattern that IsEmailStr uses.
                validationExpression = "^.{4,70}$";
                if (!IsFormatValidate(strName, validationExpression))
                {
                    return false;
                }
                validationExpression = @"^\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*$";
                if (IsFormatValidate(strName, validationExpression))
                {
                    return true;
                }
                return false;
            }
        }
        /// <summary>
        /// 验证会员组用户名合法性
        /// </summary>
        /// <param name="strName"></param>
        /// <returns></returns>
        public static bool IsGroupNameStr(string strName)
        {
            // Group names need 4 to 70 characters, beginning with an ASCII letter and continuing
            // with ASCII letters, digits or '_' only. "Team_01" passes; "1team" and "team-a" fail.
            string validationExpression = "^.{4,70}$";
            if (!IsFormatValidate(strName, validationExpression))
            {
                return false;
            }
            validationExpression = @"^[a-zA-Z][a-zA-Z0-9_]*$";
            System.Text.RegularExpressions.Regex regex = new Regex(validationExpression);
            System.Text.RegularExpressions.Match m = regex.Match(strName);
            if (m.Success)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 检查密码格式
        /// </summary>
        /// <param name="strPassword"></param>
        /// <returns></returns>
        public static bool IsPasswordStr(string strPassword)
        {
            // A PasswordUtility result of 0 means failure; every other value counts as acceptable.
            int result = PasswordUtility.GetInstance("", "").CheckPasswordStrongPolicy(strPassword);
            if (result == 0)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// CheckPasswordStrongPolicy 检查密码格式
        /// </summary>
        /// <param name="strPassword"></param>
        /// <returns></returns>
        public static int CheckPasswordStrongPolicy(string strPassword, bool isCheck)
        {
            int result = 0;
            // With isCheck false, only the length is checked here, returning 1 for 6 to 20
            // characters and 0 otherwise. With isCheck true, PasswordUtility's policy result is
            // returned unchanged.
            if (!isCheck)
            {
                string validationExpression = "^.{6,20}$";
                System.Text.RegularExpressions.Regex regex = new Regex(validationExpression);
                System.Text.RegularExpressions.Match m = regex.Match(strPassword);
                if (m.Success)
                {
                    result = 1;
                }
                return result;
            }
            else
            {
                result = PasswordUtility.GetInstance("", "").CheckPasswordStrongPolicy(strPassword);
                return result;
            }

        }

        /// <summary>
        /// Forwards unchanged to the PasswordUtility instance from the parameterless GetInstance,
        /// unlike the helpers above that pass two empty strings.
        /// </summary>
        public static int CheckPasswordStrongPolicy(string passportName, string strPassword, string fromsystem)
        {
            return PasswordUtility.GetInstance().CheckPasswordStrongPolicy(passportName, strPassword, fromsystem);
        }

        /// <summary>
        /// Takes an extra email argument and forwards to the same overload that the four-argument
        /// IsPasswordStr reduces to a bool.
        /// </summary>
        public static int CheckPasswordStrongPolicy(string passportName, string strPassword, string email, string fromsystem)
        {
            return PasswordUtility.GetInstance().CheckPasswordStrongPolicy(passportName, strPassword, email, fromsystem);
        }
        /// <summary>
        /// Accepts either a system key or a passport name. Unless fromsystem is exactly "my",
        /// "ehr", "admin", "default" or "Cloud" (case-sensitive), it is treated as a passport name
        /// and mapped through GetFromSystemByPassportName, so a name containing the Ehr host
        /// becomes "ehr".
        /// </summary>
        public static PasswordPolicyEntity GetPasswordPolicyEntity(string fromsystem)
        {
            if (fromsystem!="my" && fromsystem!="ehr" && fromsystem!="admin" && fromsystem!="default" &&
                fromsystem != "Cloud")
            {
                fromsystem = GetFromSystemByPassportName(fromsystem);
            }

            return PasswordUtility.GetInstance().GetPasswordPolicyEntityByFromsystem(fromsystem);
        }

        /// <summary>
        /// 检查密码格式
        /// </summary>
        /// <param name="strPassword"></param>
        /// <returns></returns>
        public static bool IsPasswordStr(string strPassword, string passportName, string email, string fromSystem)
        {
            // PasswordUtility receives passportName before strPassword, which is the reverse of
            // this method's parameter order.
            int result = PasswordUtility.GetInstance("", "").CheckPasswordStrongPolicy(passportName, strPassword, email, fromSystem);
            if (result == 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Forwards to PasswordUtility.HashPassword with the user name first.
        /// </summary>
        public static string GetEncryptPassword(string userName, string strValue)
        {
            return PasswordUtility.GetInstance("", "").HashPassword(userName,strValue);
        }

        /// <summary>
        /// The parameter order differs between this pair: decrypt passes the value before userName,
        /// while encrypt passes userName before the value. keyVersion can be the string returned by
        /// GetDESKeyVersion.
        /// </summary>
        public static string GetDecryptKeyPassword(string userName, string strValue, string keyVersion)
        {
            return PasswordUtility.GetInstance("", "").UnEncryptPasswordByDES(strValue, userName, keyVersion);
        }
        public static string GetEncryptKeyPassword(string userName, string strValue, string keyVersion)
        {
            return PasswordUtility.GetInstance("", "").EncryptPasswordByDES(userName, strValue, keyVersion);
        }

        /// <summary>
        /// Maps a key or passport name to a system key as GetPasswordPolicyEntity does, then
        /// returns that policy's PasswordDesKeyVerSion as a string.
        /// </summary>
        public static string GetDESKeyVersion(string fromsystem)
        {
            if (fromsystem != "my" && fromsystem != "ehr" && fromsystem != "admin" && fromsystem != "default" &&
                fromsystem != "Cloud")
            {
                fromsystem = GetFromSystemByPassportName(fromsystem);
            }

            return PasswordUtility.GetInstance().GetPasswordPolicyEntityByFromsystem(fromsystem).PasswordDesKeyVerSion.ToString();
        }

        ///<summary>
        /// 检查是否域用户格式 例如test\test
        /// </summary>
        /// <param name="strName"></param>
        /// <returns></returns>
        public static bool IsNameIsDomainName(string strName)
        {
            // Returns true when a backslash appears anywhere, including at the start or end.
            string separatorStr = @"\";
            if (strName.IndexOf(separatorStr) < 0)
                return false;
            return true;
        }

        ///<summary>
        /// 获取 域用户 test\test 转化成test@ test.com
        /// </summary>
        /// <param name="strName"></param>
        /// <returns></returns>
        public static string GetWindDomainName(string strName)
        {
            string separatorStr = @"\";
            int index = strName.IndexOf(separatorStr);
            // A backslash at index 0, or none at all, gives an empty string.
            if (index <= 0)
                return string.Empty;

            string[] arrstrName = strName.Split("\\".ToCharArray());
            string preWindDomainName = arrstrName[0];
            string windUserName = arrstrName[1];

            return string.Format("{0}{1}{2}", windUserName, "@", (preWindDomainName + ".com"));
        }

        ///<summary>
        /// 获取 域用户 test\test 获取test
        /// </summary>
        /// <param name="strName"></param>
        /// <returns></returns>
        public static string GetWindDomainPreName(string strName)
        {
            string separatorStr = @"\";
            int index = strName.IndexOf(separatorStr);
            if (index <= 0)
                return string.Empty;

            string[] arrstrName = strName.Split("\\".ToCharArray());
            string preWindDomainName = arrstrName[0];
            return preWindDomainName;
        }

        /// <summary>
        /// 判断是否为会员id
        /// </summary>
        /// <param name="passportOrGroupID"></param>
        /// <returns></returns>
        public static bool IsPassportGroupID(long passportOrGroupID)
        {
            // Decides by the last decimal digit only: 1203 gives true and 1230 false, and a
            // negative value such as -13 also gives true.
            string strPassportGroupID = passportOrGroupID.ToString();
            if (strPassportGroupID.EndsWith("3"))
                return true;
            return false;
        }

        /// <summary>
        /// Creates a new Regex per call and succeeds if the pattern matches anywhere in valueStr.
        /// Only patterns anchored with ^ and $ test the whole string.
        /// </summary>
        public static bool IsFormatValidate(string valueStr, string validationExpression)
        {
            System.Text.RegularExpressions.Regex regex = new Regex(validationExpression);
            System.Text.RegularExpressions.Match m = regex.Match(valueStr);
            if (m.Success)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Reads the file line by line and splits each line on ';'. The first field, trimmed and
        /// compared case-insensitively, is matched against keyVersion, and the first matching line
        /// is used.
        /// </summary>
        public static string[] GetPasswordKeyFileKeyIv(string fileName, string keyVersion)
        {
            StreamReader sr = null;
            if (string.IsNullOrEmpty(fileName))
            {
                return new string[0];
            }
            try
            {
                sr = new StreamReader(fileName);
                string s = string.Empty;
                string[] sPara = new string[0];
                s = sr.ReadLine();
                while (s != null)
                {
                    sPara = s.Split(";".ToCharArray());
                    if (sPara[0].ToLower().Trim().Equals(keyVersion.ToLower().Trim()))
                    {
                        break;
                    }
                    s = sr.ReadLine();
                }
                // No matching line, or a match with fewer than five fields, gives an empty array,
                // so callers can test Length for 0.
                if (s == null || sPara.Length < 5)
                    return new string[0];
                // Returns the third and fifth fields. The line "v1;a;K;b;I" with keyVersion "V1"
                // gives {"K", "I"}.
                string[] result = new string[2];
                result[0] = sPara[2];
                result[1] = sPara[4];
                return result;
            }
            catch (System.IO.IOException e)
            {
                // FileNotFoundException and DirectoryNotFoundException derive from IOException, so
                // a missing file is logged through Trace and gives an empty array. Other
                // exceptions propagate.
                Trace.TraceError("File Open Failed: {0} : {1} ", fileName, e.ToString());
                return new string[0];
            }
            finally
            {
                // The finally block closes the reader on every path, including the early returns
                // inside try.
                if (sr != null)
                    sr.Close();
            }
        }

        /// <summary>
        /// Reduces a host to a cookie domain with a leading dot. The first label is dropped when at
        /// least three labels remain after it. Then the last two labels are kept, or the last three
        /// when they end in com.cn, net.cn or org.cn.
        /// </summary>
        private static string GetTopUrlDomainName(string url)
        {
            string regExpStr = @"[^\.]*\.(?<domain>[^/]*)";
            string regHttpsExpStr = @"[^\.]*\.(?<domain>[^/]*)";
            Regex regex;
            if (url.ToLower().StartsWith("https"))
            {
                regex = new Regex(regHttpsExpStr, RegexOptions.IgnoreCase);
            }
            else
            {
                regex = new Regex(regExpStr, RegexOptions.IgnoreCase);
            }
            // The domain group is everything after the first '.', so "a.b.example.com" gives
            // "b.example.com".
            Match mth = regex.Match(url);
            //去掉第一段后不足三段时(如localhost、weltavel.com、weltavel.com.cn)用整个主机名
            if (mth.Groups["domain"].Value.Split('.').Length > 2)
                url = mth.Groups["domain"].Value;
            char[] split_str = new char[]{'.'};
            string[] url_parts = url.ToLower().Split(split_str);
            string domainname = url_parts.Length < 2 ? url_parts[0] : url_parts[url_parts.Length - 2] + "." + url_parts[url_parts.Length - 1];
            if (domainname == "com.cn" || domainname == "net.cn" || domainname== "org.cn")
                domainname = url_parts[url_parts.Length - 3] + "." + url_parts[url_parts.Length - 2] + "." + url_parts[url_parts.Length - 1];
                
            return "." + domainname;
        }

    }
}
