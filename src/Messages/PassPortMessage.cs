/*
 * Holds the passport message catalogue as static two-element arrays, code at index 0 and text at
 * index 1, and writes chosen text into Web Forms controls or strings. The formatMessage override
 * returns the text unchanged, so passing one of these arrays to MessageUtil.getMessage yields its
 * second element. The SetMessage overloads put the text into a Label or a ref string, and two of
 * them also request focus on a TextBox.
 */
using System.Web.UI.WebControls;

namespace Cloud.UserPassportCommon.Messages
{
	/// <summary>
	/// PassPortMessage 的摘要说明。
	/// </summary>
	public class PassPortMessage:MessageUtil
	{
		#region 变量
		private static IMessage _iMessage=null;
		/// <summary>
		/// Returns the text exactly as given; the code id plays no part in the result, and sealing
		/// keeps subclasses from changing this.
		/// </summary>
		protected sealed override string formatMessage(string message,string id)
		{
			return message;
		}
		/// <summary>
		/// Creates a new instance on every call, stores it in _iMessage and returns it;
		/// MessageUtil.getMessage formats through this.
		/// </summary>
		public static IMessage GetInstance()
		{
			_iMessage = new PassPortMessage();
			return _iMessage;
		}
		#region 警告信息
		/// <summary>
		/// Codes ending in _E are error texts. The first element repeats the field name and becomes
		/// the id argument of formatMessage; the second is the text that getMessage returns.
		/// </summary>
		public static string[] PASSPORT0001_E= new string[]{"PASSPORT0001_E","登录用户名密码不匹配"};
		public static string[] PASSPORT0002_E= new string[]{"PASSPORT0002_E","登录用户名不正确，或键入的字符和图片的字符不匹配，请再试一次。"};
		public static string[] PASSPORT0003_E= new string[]{"PASSPORT0003_E","登录用户名不正确，请再试一次。"};
		public static string[] PASSPORT0004_E= new string[]{"PASSPORT0004_E","新密码更新失败，请再试一次。"}; 
		public static string[] PASSPORT0005_E= new string[]{"PASSPORT0005_E","您的用户名没有经过认证，请认证后再修改密码！"}; 
		public static string[] PASSPORT0006_E= new string[]{"PASSPORT0006_E","您的用户信息更新失败，请确认一下DB链接！"}; 
		public static string[] PASSPORT0007_E= new string[]{"PASSPORT0007_E","回答问题不正确，请重新输入答案！"}; 
		public static string[] PASSPORT0008_E= new string[]{"PASSPORT0008_E","您输入的用户名已经存在请更换一个或使用:"}; 
		public static string[] PASSPORT0009_E= new string[]{"PASSPORT0009_E","您的注册失败，请重新注册！"}; 
		public static string[] PASSPORT0010_E= new string[]{"PASSPORT0010_E","您的注册Email地址重复，请重新填写并注册！"}; 
		public static string[] PASSPORT0011_E= new string[]{"PASSPORT0011_E","键入的字符和图片的字符不匹配，请再试一次。"}; 
		public static string[] PASSPORT0012_E= new string[]{"PASSPORT0012_E","您输入的用户名(Email地址)已经存在请更换一个"}; 
		public static string[] PASSPORT0013_E= new string[]{"PASSPORT0013_E","您的用户名更新失败，请再试一次！"}; 
		public static string[] PASSPORT0014_E= new string[]{"PASSPORT0014_E","您的用户激活失败，请再试一次！"}; 
		public static string[] PASSPORT0015_E= new string[]{"PASSPORT0015_E","您更改回答问题失败，请再试一次！"}; 
		public static string[] PASSPORT0016_E = new string[] { "PASSPORT0016_E", "您更改邮件失败，请再试一次！" }; 
		#endregion
		#region 提示信息
		/// <summary>
		/// Codes ending in _N are success or information notices, built the same way as the error
		/// arrays.
		/// </summary>
		public static string[] PASSPORT0001_N= new string[]{"PASSPORT0001_N","新密码更新成功。"}; 
		public static string[] PASSPORT0002_N= new string[]{"PASSPORT0002_N","用户登录成功。"}; 
		public static string[] PASSPORT0003_N= new string[]{"PASSPORT0003_N","您已经登录请转向您要去页面。"}; 
		public static string[] PASSPORT0004_N= new string[]{"PASSPORT0004_N","您输入的用户名没有使用请您继续填写下面信息！"}; 
		public static string[] PASSPORT0005_N= new string[]{"PASSPORT0005_N","您已经注册成功了！您可以继续到下个链接填写详细的用户信息 "}; 
		public static string[] PASSPORT0006_N= new string[]{"PASSPORT0006_N","温馨提示：由于系统升级，如果您是个人用户那么请查看您的邮件是否提示用户名已经更改，谢谢！ "}; 
		public static string[] PASSPORT0007_N= new string[]{"PASSPORT0007_N","无须注册，直接试用，谢谢！ "}; 
		public static string[] PASSPORT0008_N= new string[]{"PASSPORT0008_N","您的用户名已经更改，请返回登录画面，谢谢！"}; 
		public static string[] PASSPORT0009_N= new string[]{"PASSPORT0009_N","您的用户已被冻结请激活再使用，谢谢！"}; 
		public static string[] PASSPORT0010_N= new string[]{"PASSPORT0010_N","不是这个用户，用其他帐号登录．谢谢！"}; 
		public static string[] PASSPORT0011_N= new string[]{"PASSPORT0011_N","您的用户已激活，请继续使用．谢谢！"}; 
		public static string[] PASSPORT0012_N= new string[]{"PASSPORT0012_N","您的用户密码问题答案已更新，请继续使用．！"}; 
		public static string[] PASSPORT0013_N= new string[]{"PASSPORT0013_N","您的用户邮件已经更改，请返回登录画面，谢谢！"}; 
		#endregion
		#endregion
		public PassPortMessage()
		{
		}

		#region 页面提示信息
		public static void SetMessage(ref Label labClass,string strMessage,bool isErrorFlg)
		{
			labClass.Text = strMessage;
		}
		public static void SetMessage(ref Label labClass,ref TextBox txtClass,string strMessage,bool isErrorFlg)
		{
			 
			labClass.Text = strMessage;
			// Focus is requested after the label text is written; in Web Forms it takes effect
			// when the page renders.
			txtClass.Focus();
		}
		public static void SetMessage(ref string labstrMessage,ref TextBox txtClass,string strMessage,bool isErrorFlg)
		{
			 
			// Assigns through ref, so the caller's string variable holds the message after the
			// call returns.
			labstrMessage = strMessage;
			txtClass.Focus();
		}
		public static void SetMessage(ref string labstrMessage,string strMessage,bool isErrorFlg)
		{ 
			labstrMessage = strMessage;
		}
		#endregion
	}
}
