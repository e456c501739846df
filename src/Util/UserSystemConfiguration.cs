/*
 * Reads two settings from the Cloud configuration section and exposes them through a lazily
 * created shared instance. Instance() locks on _lockPad so that only one thread builds it. The
 * constructor calls Init, which falls back to true and school.example whenever the section, its
 * child element or the needed attribute is absent.
 */
using System;
using System.Configuration;
using System.Xml;

namespace Cloud.UserPassportCommon.Util
{
	/// <summary>
	/// 用户系统配置信息(如：是否启用用户的扩展属性的强制检查)
	/// </summary>
	public class UserSystemConfiguration
	{ 
		#region 字段信息

		/// <summary>
		/// 是否启用客户扩展属性检查
		/// </summary>
		private bool _EnableCheckUserProperty;

		/// <summary>
		/// 实例
		/// </summary>
		private static UserSystemConfiguration _Instance;
		/// <summary>
		///  锁
		/// </summary>
		private static object _lockPad = new object();

		/// <summary>
		/// 默认邮件域名
		/// </summary>
		private string _DefaultEmailDomain;
		#endregion
 
	
		#region 构造

		/// <summary>
		/// Public, so callers can build their own instance that rereads configuration independently
		/// of Instance().
		/// </summary>
		public UserSystemConfiguration()
		{ 
			Init();
		}
		#endregion 

		#region 全局静态方法

		public static UserSystemConfiguration Instance()
		{
			if(_Instance == null)
			{
				lock(_lockPad)
				{
					// Checked again inside the lock, because another thread may have created the
					// instance while this one waited.
					if(_Instance == null)
					{
						_Instance = new UserSystemConfiguration();
					}
				}
			}
			return _Instance;
		}

		#endregion
		#region  属性
 
		/// <summary>
		/// 是否启用客户扩展属性检查
		/// </summary>
		public  bool EnableCheckUserProperty
		{
			get
			{
				return _EnableCheckUserProperty;
			}
		}

		/// <summary>
		/// 默认邮件域名
		/// </summary>
		public  string DefaultEmailDomain
		{
			get
			{
				return _DefaultEmailDomain;
			}
		}
		#endregion
		#region 私有方法  


		private void Init()
		{
			Object obj=ConfigurationManager.GetSection("Cloud");

			if(obj==null)
			{
				//这里的逻辑是:如果没有配置文件那么设置为默认值
				_EnableCheckUserProperty=true;
				_DefaultEmailDomain="school.example";
			}
			else
			{
				// Assumes the section handler returns an XmlElement; any other type throws
				// InvalidCastException here.
				XmlElement section=(XmlElement)obj;
				//下面是属性的配置
				string nodeName="CheckUserProperty";
				XmlNode node=section.SelectSingleNode(nodeName);
				if(node==null)
				{
					_EnableCheckUserProperty=true;
				}
				else
				{
					if(node.Attributes["enable"]==null)
					{
						_EnableCheckUserProperty=true;
					}
					else
					{
						// bool.Parse accepts true or false, ignoring case; any other text throws,
						// so the constructor fails.
						_EnableCheckUserProperty=bool.Parse(node.Attributes["enable"].Value);
					}
				}

				nodeName="DefaultEmailDomain";
				node=section.SelectSingleNode(nodeName);
				if(node==null)
				{
					_DefaultEmailDomain="school.example";
				}
				else
				{
					if(node.Attributes["value"]==null)
					{
						_DefaultEmailDomain="school.example";
					}
					else
					{
						// The value is taken as written, including an empty string.
						_DefaultEmailDomain=node.Attributes["value"].Value;
					}
				}
			}
		}
		/// <summary>
		/// 得到节点属性值
		/// </summary>
		/// <param name="node"></param>
		/// <param name="key"></param>
		/// <returns></returns>
		private string GetNodeAttributesValue(XmlNode node,string key)
		{
			// Returns an empty string rather than null when the attribute is absent.
			if(node.Attributes[key]==null)
			{
				return string.Empty;
			}
			else
			{
				return node.Attributes[key].Value;
			}
		}
		#endregion
 

 
 
	}
}
