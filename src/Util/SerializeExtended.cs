/*
 * Keeps named string attributes in a NameValueCollection and converts them, or any serializable
 * object, to and from bytes with BinaryFormatter. Serializing writes to a memory stream, rewinds
 * it and copies its full length into an array; deserializing reverses this. IsByteMaxSize checks a
 * byte array against a 4096-byte limit.
 */
using System;
using System.Collections.Specialized;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace Cloud.UserPassportCommon.Util
{
	[Serializable]
	public class SerializeExtended
	{
		public NameValueCollection extendedAttributes = new NameValueCollection();

		public string GetExtendedAttribute(string name)
		{
			// A missing name reads as null, so it is returned as an empty string; callers cannot
			// tell an absent attribute from one set to empty.
			String value = extendedAttributes[name];
			return value == null ? string.Empty : value;
		}

		public void SetExtendedAttribute(string name, string value)
		{
			// Indexer assignment replaces any existing values for the name instead of adding
			// another.
			extendedAttributes[name] = value;
		}

		/// <summary>
		/// 序列化对像 
		/// </summary>
		/// <param name="obj"></param>
		/// <returns></returns>
		public static byte[] SerializeExtendedAttributes(object obj)
		{
			 
			BinaryFormatter biFormatter = new BinaryFormatter(); 

			MemoryStream memStream = new MemoryStream();

			biFormatter.Serialize(memStream, obj);  
			 
			// Serialize leaves the position at the end, so without rewinding, Read would copy
			// nothing.
			memStream.Position = 0;

			byte[] bytes = new byte[memStream.Length];

			memStream.Read(bytes, 0,bytes.Length); 

			memStream.Close();

			return bytes;
		} 

		public byte[] SerializeExtendedAttributes()
		{
			BinaryFormatter biFormatter = new BinaryFormatter();

			MemoryStream memStream = new MemoryStream();

			biFormatter.Serialize(memStream, extendedAttributes);  
			 
			memStream.Position = 0;

			byte[] bytes = new byte[memStream.Length];

			memStream.Read(bytes, 0,bytes.Length); 

			memStream.Close();

			return bytes;
		}      

		/// <summary>
		/// 反序列化字节数组   
		/// </summary>
		/// <param name="serializedExtendedAttributes"></param>
		/// <returns></returns>
		public static object DeserializeExtendedAttributes(byte[] serializedExtendedAttributes)
		{
			object result = null;
			// An empty array returns null without calling the formatter.
			if(serializedExtendedAttributes.Length == 0)
			{
				return result;
			}
			try
			{
				BinaryFormatter biFormatter = new BinaryFormatter();

				MemoryStream memStream = new MemoryStream(); 
				memStream.Write(serializedExtendedAttributes,0,serializedExtendedAttributes.Length);  
				memStream.Position = 0;

				result = biFormatter.Deserialize(memStream); 

				memStream.Close();   
			}
			catch
			{
				// Any deserialization error surfaces as this single generic Exception.
				throw new Exception("反序列化失败!.");
			}

			return result;
		}

		/// <summary>
		/// 扩展属性大小
		/// </summary>
		/// <param name="serializedExtendedAttributes"></param>
		/// <returns></returns>
		public static bool IsByteMaxSize(byte[] serializedExtendedAttributes)
		{
			int maxSize = 4096;

			MemoryStream memStream = new MemoryStream(); 
			
			memStream.Write(serializedExtendedAttributes,0,serializedExtendedAttributes.Length);  
			
			memStream.Position = 0;
			
			// Returns true at 4096 bytes or more: 4095 bytes gives false, 4096 gives true.
			if( memStream.Length < maxSize)
				return false;
			else
				return true;
		}
 
	}
}
