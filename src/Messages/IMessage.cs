/*
 * Contract for turning an array of message strings into one formatted string.
 */
namespace Cloud.UserPassportCommon.Messages
{
    public interface IMessage
    {
        string getFormatedMessage(string[] messages);
    }
}
