/*
 * Tests SerializeExtended: named attributes read back or give an empty string, serialized
 * attribute sets and string arrays come back unchanged, and the size check trips at 4096 bytes.
 */
using System;
using System.Collections.Specialized;
using Cloud.UserPassportCommon.Util;
using Xunit;

namespace Cloud.UserPassportCommon.Tests
{
    public class SerializeExtendedTests
    {
        [Fact]
        public void ExtendedAttributeReadsBackAndMissingIsEmpty()
        {
            SerializeExtended extended = new SerializeExtended();
            extended.SetExtendedAttribute("Color", "Red");
            Assert.Equal("Red", extended.GetExtendedAttribute("Color"));
            // A missing name and a fresh object both give an empty string, not null.
            Assert.Equal("", extended.GetExtendedAttribute("NoSuchName"));
            Assert.Equal("", new SerializeExtended().GetExtendedAttribute("Color"));
        }

        [Fact]
        public void SerializedAttributesAndObjectsComeBackWhole()
        {
            SerializeExtended extended = new SerializeExtended();
            extended.SetExtendedAttribute("Serialized", "Yes");
            NameValueCollection attributes = (NameValueCollection)SerializeExtended.DeserializeExtendedAttributes(extended.SerializeExtendedAttributes());
            Assert.Equal("Yes", attributes["Serialized"]);

            string[] list = new string[] { "a", "中文" };
            Assert.Equal(list, (string[])SerializeExtended.DeserializeExtendedAttributes(SerializeExtended.SerializeExtendedAttributes(list)));
            // An empty array deserializes to null, while bytes that are not a serialized object
            // raise a plain Exception with a fixed message.
            Assert.Null(SerializeExtended.DeserializeExtendedAttributes(new byte[0]));
            Exception error = Assert.Throws<Exception>(() => SerializeExtended.DeserializeExtendedAttributes(new byte[] { 1, 2, 3 }));
            Assert.Equal("反序列化失败!.", error.Message);
        }

        [Fact]
        public void IsByteMaxSizeFrom4096Bytes()
        {
            // 4095 bytes is under the limit and 4096 bytes reaches it, so the check includes 4096.
            Assert.False(SerializeExtended.IsByteMaxSize(new byte[4095]));
            Assert.True(SerializeExtended.IsByteMaxSize(new byte[4096]));
        }
    }
}
