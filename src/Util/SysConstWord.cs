/*
 * Gathers shared string constants for the passport code: the cookie domain, keys for user and
 * passport data, cookie names, default group ids and names, source-system codes, a connection name
 * and procedure names. Every field is static readonly, so values are fixed once the type
 * initializes. Unlike const, they are read at run time rather than copied into calling assemblies.
 */
using System.Text;

namespace Cloud.UserPassportCommon.Util
{
	/// <summary>
	/// 系统常用词汇
	/// </summary>
	public class SysConstWord
	{
		/// <summary>
		/// Starts with a dot, which in cookie domains also covers subdomains.
		/// </summary>
		public static readonly string CloudDomain =".school.example";
		/// <summary>
		/// Holds Encoding.UTF8, so any text encoded through this field uses UTF-8.
		/// </summary>
		public static readonly Encoding Enc2312= Encoding.UTF8;
		public static readonly string HasLogin="HasLogin";
		public static readonly string NoLogin="NoLogin";
		public static readonly string DefaultLang="zh-cn";
		public static readonly string DefaultOne="1";
		/// <summary>
		/// Empty string, equal to string.Empty.
		/// </summary>
		public static readonly string DefaultSpace="";
		public static readonly string UnKnowUser="UnKnowUser";
		public static readonly string UserID="UserID";
		public static readonly string BlipID="BlipID";

		public static readonly string UserName="UserName";

		public static readonly string  UserFromSystem="UserFromSystem";
		public static readonly string  UserFromSystemID="UserFromSystemID";

		public static readonly string  UserDefaultEmail="UserDefaultEmail";
		public static readonly string  UserLang="UserLang";
		public static readonly string  UserRealName="UserRealName";
		public static readonly string 	UserLoginStatus="UserLoginStatus";
		public static readonly string	UserIPArea="UserIPArea";
		/// <summary>
		/// The key text differs from the field name: it is SessionID, so a lookup using the text
		/// UserLoginSessionGuid would find nothing.
		/// </summary>
		public static readonly string	UserLoginSessionGuid="SessionID";
		public static readonly string	UserToGuestUserID="UserToGuestUserID";
		public static readonly string	UserLastLoginDate="UserLastLoginDate";
		public static readonly string	UserLoginNumber="UserLoginNumber";
		public static readonly string 	PassportpassQuestion="PassportpassQuestion";
		public static readonly string 	PassportpassAnswer="PassportpassAnswer";
		public static readonly string 	PassportName="PassportName";
		public static readonly string 	PassportLastLoginDate="PassportLastLoginDate";
		public static readonly string	PassportLoginNumber="PassportLoginNumber";
		public static readonly string	PassportGroups="PassportGroups";
		public static readonly string	PassportID="PassportID";
		public static readonly string	IsWriteUserCookie="IsWriteUserCookie";
		public static readonly string	IsGuestUser="IsGuestUser";
		public static readonly string	IsUserExpires="IsUserExpires";
		public static readonly string	UserPassportType="UserPassportType";

		/// <summary>
		/// Cookie names; CloudCookie and CloudSystem both hold the same text, Cloud.
		/// </summary>
		public static readonly string	CloudGuestCookie="CloudGuest";
		public static readonly string	CloudTicketCookie="CloudTicket";
		public static readonly string	CloudCookie="Cloud";
		public static readonly string	CloudSessionCookie="CloudSession";

		/// <summary>
		/// Group ids are kept as numeric text, so they compare as strings, not numbers.
		/// </summary>
		public static readonly string	DefaultGuestUserGroup="30003";
		public static readonly string	DefaultEveryOneGroup="10003";
		public static readonly string	DefaultAdminGroup="3";
		public static readonly string	DefaultGlobalAdminGroup="20003";
		public static readonly string	DefaultGuestUserGroupName="GuestUserGroups";
		/// <summary>
		/// These two names include school.example after an at sign, the same character as AtChar.
		/// </summary>
		public static readonly string	DefaultEveryOneGroupName="Everyone@school.example";
		public static readonly string	DefaultAdminGroupName="Administrators@school.example";
		public static readonly string	DefaultGlobalAdminGroupName="GlobalAdministrators";
		public static readonly string	DefaultGroupCreatersGroupName="GroupCreaters";
		/// <summary>
		/// The group id and group name here hold the same text.
		/// </summary>
		public static readonly string	DefaultGroupCreatersGroup="GroupCreaters";


		/// <summary>
		/// System codes are lower case, except CloudSystem, which is capitalised.
		/// </summary>
		public static readonly string	DomainUser="domainuser";
		public static readonly string	ExtEmailSystem="extemail";
		public static readonly string	EhrSystem="ehr";
		public static readonly string	MySystem="my";
		public static readonly string	AdminSystem="admin";
		public static readonly string	PassportSystem="passport";
		public static readonly string	CloudSystem="Cloud";

		public static readonly string  GuestUserName="Guest";

		public static readonly string VCode="VCode";

		public static readonly string AtChar="@";

		public static readonly string CloudPassportDbConnectionName = "Cloud.Passport";  

		/// <summary>
		/// All three values share the usp_Cloud_ prefix, which the field names shorten to usp.
		/// </summary>
		public static readonly string uspPassportGroups_GetCustomDataPage  = "usp_Cloud_PassportGroups_GetCustomDataPage";
		public static readonly string uspPassport_GetCustomDataPage = "usp_Cloud_Passport_GetCustomDataPage";
		public static readonly string uspUsers_GetCustomDataPage = "usp_Cloud_Users_GetCustomDataPage";  
	}
}
