/*
 * Returns the section's XML node unchanged and leaves all parsing of its elements to whoever reads
 * the section.
 */
using System.Configuration;
using System.Xml;

namespace Cloud.UserPassportCommon.Util
{
	/// <summary>
	/// "Cloud"配置节的处理程序：返回配置节的XML元素，由UserSystemConfiguration读取
	/// </summary>
	public class UserSystemConfigurationSectionHandler : IConfigurationSectionHandler
	{
		public object Create(object parent, object configContext, XmlNode section)
		{
			return section;
		}
	}
}
