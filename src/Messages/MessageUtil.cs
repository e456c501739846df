/*
 * Formats a two-element message array, code id at index 0 and text at index 1, through a
 * subclass's formatMessage.
 */
namespace Cloud.UserPassportCommon.Messages{
	/// <summary>
	/// MessageUtil 的摘要说明。
	/// </summary>
	public abstract class MessageUtil :IMessage{
		public MessageUtil(){
		}
		protected abstract string formatMessage(string message,string id);

		public static string getMessage(string[] msg){
			IMessage im = PassPortMessage.GetInstance();
			return im.getFormatedMessage(msg);
		}
		public string getFormatedMessage(string[] msg){
			// Arrays with fewer than two elements throw IndexOutOfRangeException.
			return formatMessage(msg[1],msg[0]);
		}
	}
}
