/*
 * Tests SysStringAccess helpers: finding the subsystem from hosts, return URLs and account names;
 * validating names and codes; reading site settings and cookie names from configuration; editing
 * comma lists; and splitting Windows domain accounts. Expected values come from the test
 * configuration, which WebDomain makes readable.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Web;
using Cloud.UserPassportCommon.Util;
using Xunit;

namespace Cloud.UserPassportCommon.Tests
{
    public class SysStringAccessTests
    {
        public SysStringAccessTests()
        {
            WebDomain.Init();
        }

        [Fact]
        public void SubSystemIsFoundFromUrlsAndNames()
        {
            // Expects the subsystem named by the host's first label, and passport for a
            // single-label host.
            Assert.Equal("my", SysStringAccess.FindSystemType("my.weltavel.com"));
            Assert.Equal("passport", SysStringAccess.FindSystemType("localhost"));
            // The return URL is the text after ReturnUrl= in the query; a URL without it gives an
            // empty string.
            Assert.Equal("http://ehr.weltavel.com/x", SysStringAccess.FindSystemReturnUrl("http://passport.weltavel.com/Login.aspx?ReturnUrl=http://ehr.weltavel.com/x"));
            Assert.Equal("", SysStringAccess.FindSystemReturnUrl("http://passport.weltavel.com/Login.aspx"));
            Assert.Equal("ehr", SysStringAccess.FindReturnUrlSystemType("http://ehr.weltavel.com/x"));
            Assert.Equal("ehr", SysStringAccess.FindReturnUrlSystemType("https://ehr.weltavel.com/x"));
            Assert.Equal("ehr", SysStringAccess.FindReturnUrlSystemType("ehr.weltavel.com/x"));
            // A return URL takes priority over the current host. An empty one falls back to the
            // host, and null with the passport host gives an empty string.
            Assert.Equal("ehr", SysStringAccess.GetSubSystemType("http://ehr.weltavel.com/x", "my.weltavel.com"));
            Assert.Equal("my", SysStringAccess.GetSubSystemType("", "my.weltavel.com"));
            Assert.Equal("", SysStringAccess.GetSubSystemType(null, "passport.weltavel.com"));
            // Subsystem names match without regard to case, domainuser and extemail map to their
            // own values, and an unknown name gets the base domain.
            Assert.Equal("my.weltavel.com", SysStringAccess.GetSubSystemDomain("My"));
            Assert.Equal("lorrolin.com", SysStringAccess.GetSubSystemDomain("domainuser"));
            Assert.Equal("", SysStringAccess.GetSubSystemDomain("extemail"));
            Assert.Equal("weltavel.com", SysStringAccess.GetSubSystemDomain("other"));
            Assert.Equal("ehr", SysStringAccess.GetFromSystemByPassportName("Bob@EHR.weltavel.com"));
            Assert.Equal("default", SysStringAccess.GetFromSystemByPassportName("bob@school.example"));
        }

        [Fact]
        public void NamesAndCodesAreValidated()
        {
            Assert.True(SysStringAccess.IsEmailStr("alice@school.example"));
            Assert.False(SysStringAccess.IsEmailStr("a@b"));
            Assert.False(SysStringAccess.IsEmailStr("alice.school.example"));
            Assert.True(SysStringAccess.IsCheckUserNameStr("alice@my.weltavel.com", "my"));
            Assert.True(SysStringAccess.IsCheckUserNameStr("alice@ehr.weltavel.com", "ehr"));
            Assert.True(SysStringAccess.IsCheckUserNameStr("alice@admin.weltavel.com", "admin"));
            // A two-letter local part fails for a subsystem email, while bare names of 5 and 15
            // letters pass; domainuser needs the email form.
            Assert.False(SysStringAccess.IsCheckUserNameStr("al@my.weltavel.com", "my"));
            Assert.True(SysStringAccess.IsCheckUserNameStr("alice", "my"));
            Assert.True(SysStringAccess.IsCheckUserNameStr("alicewonderland", "my"));
            Assert.True(SysStringAccess.IsCheckUserNameStr("alice@school.example", "domainuser"));
            Assert.False(SysStringAccess.IsCheckUserNameStr("alice", "domainuser"));
            // Four Chinese characters pass and two fail; a group name that starts with a digit, or
            // is only three characters long, fails.
            Assert.True(SysStringAccess.IsNameStr("张三丰四"));
            Assert.False(SysStringAccess.IsNameStr("张三"));
            Assert.True(SysStringAccess.IsGroupNameStr("Group_1"));
            Assert.False(SysStringAccess.IsGroupNameStr("1Group"));
            Assert.False(SysStringAccess.IsGroupNameStr("Grp"));
            // The entered text is trimmed before comparing, and a null expected code gives false.
            Assert.True(SysStringAccess.IsCheckCharText(" AB12 ", "AB12"));
            Assert.False(SysStringAccess.IsCheckCharText("AB12", "AB13"));
            Assert.False(SysStringAccess.IsCheckCharText("AB12", null));
            Assert.True(SysStringAccess.IsFormatValidate("123", "^[0-9]+$"));
            Assert.False(SysStringAccess.IsFormatValidate("12a", "^[0-9]+$"));
        }

        [Fact]
        public void UserSystemConfigurationReadsCloudSection()
        {
            Assert.False(UserSystemConfiguration.Instance().EnableCheckUserProperty);
            Assert.Equal("my.weltavel.com", UserSystemConfiguration.Instance().DefaultEmailDomain);
            // A name in the default email domain is a normal user, one in another email domain is
            // flagged as such, and a two-letter name is non-standard.
            Assert.Equal(UserNameCheckEnum.NormUser, SysStringAccess.IsUserNameStr("alice@my.weltavel.com", "my"));
            Assert.Equal(UserNameCheckEnum.NormUserNonEmailDomain, SysStringAccess.IsUserNameStr("alice@school.example", "my"));
            Assert.Equal(UserNameCheckEnum.NonStandardUser, SysStringAccess.IsUserNameStr("ab", "my"));
        }

        [Fact]
        public void SiteSettingsAreRead()
        {
            // Without a request, the configured domain is returned. Inside a request, the result
            // is the request host with subdomains dropped and a leading dot, so a subdomain and
            // its bare domain map alike.
            Assert.Equal(".test.com", SysStringAccess.GetDomainName());
            string[,] hostDomains = { { "my.weltavel.com", ".weltavel.com" }, { "weltavel.com", ".weltavel.com" }, { "weltavel.com.cn", ".weltavel.com.cn" }, { "localhost", ".localhost" } };
            for (int i = 0; i < hostDomains.GetLength(0); i++)
            {
                HttpContext.Current = new HttpContext(new HttpRequest("Default.aspx", "http://" + hostDomains[i, 0] + "/Default.aspx", ""), new HttpResponse(new StringWriter()));
                try
                {
                    Assert.Equal(hostDomains[i, 1], SysStringAccess.GetDomainName());
                }
                finally
                {
                    HttpContext.Current = null;
                }
            }
            // A subsystem without its own user cookie name gets the shared one; one without a
            // forms cookie name, or an empty name, gets ASP.NET's default.
            Assert.Equal(3, SysStringAccess.GetGroupMaxLev());
            Assert.Equal("MyUser", SysStringAccess.GetSubSytemUserCookieName("My"));
            Assert.Equal("Cloud", SysStringAccess.GetSubSytemUserCookieName("Ehr"));
            Assert.Equal("My_AUTH", SysStringAccess.GetSubSytemFormsCookieName("my"));
            Assert.Equal(".ASPXAUTH", SysStringAccess.GetSubSytemFormsCookieName("ehr"));
            Assert.Equal(".ASPXAUTH", SysStringAccess.GetSubSytemFormsCookieName(""));
        }

        [Fact]
        public void CommaListsAreEditedAndJoined()
        {
            // Only whole comma-separated items are removed, so removing 2 leaves 12,3 intact, and
            // removing the sole item leaves an empty string.
            Assert.Equal("b,c", SysStringAccess.RemoveStr("a,b,c", "a"));
            Assert.Equal("a,c", SysStringAccess.RemoveStr("a,b,c", "b"));
            Assert.Equal("a,b", SysStringAccess.RemoveStr("a,b,c", "c"));
            Assert.Equal("", SysStringAccess.RemoveStr("a", "a"));
            Assert.Equal("a,b", SysStringAccess.RemoveStr("a,b", "c"));
            Assert.Equal("12,3", SysStringAccess.RemoveStr("12,3", "2"));
            // An item already present is not added again, and an empty list gets no leading comma.
            Assert.Equal("a,b", SysStringAccess.AppendStr("a", "b"));
            Assert.Equal("a,b", SysStringAccess.AppendStr("a,b", "b"));
            Assert.Equal("b", SysStringAccess.AppendStr("", "b"));
            Assert.Equal("a;b", SysStringAccess.ChangeStr(new string[] { "a", "b" }, ";"));
            Assert.Equal("a", SysStringAccess.ChangeStr(new string[] { "a" }, ";"));
            Assert.Equal("", SysStringAccess.ChangeStr((string[])null, ";"));
            // The dictionary form returns its keys as strings and ignores the values; empty or
            // null inputs give empty results.
            Assert.Equal(new string[] { "1", "2" }, SysStringAccess.ChangeStr(new Dictionary<long, long> { { 1, 10 }, { 2, 20 } }));
            Assert.Empty(SysStringAccess.ChangeStr(new Dictionary<long, long>()));
            Assert.Equal("1,2", SysStringAccess.ChangeStr(new ArrayList { 1, 2 }, ","));
            Assert.Equal("", SysStringAccess.ChangeStr(new ArrayList(), ","));
            Assert.Equal(new string[] { "1", "2" }, SysStringAccess.ChangeListToStrs(new ArrayList { 1, 2 }));
            Assert.Empty(SysStringAccess.ChangeListToStrs(null));
        }

        [Fact]
        public void WindowsDomainNamesAreRead()
        {
            Assert.True(SysStringAccess.IsNameIsDomainName("test\\bob"));
            Assert.False(SysStringAccess.IsNameIsDomainName("bob"));
            // The account after the backslash gets an @ domain suffix, the part before it is the
            // prefix, and names without a backslash give empty strings.
            Assert.Equal("bob@test.com", SysStringAccess.GetWindDomainName("test\\bob"));
            Assert.Equal("test", SysStringAccess.GetWindDomainPreName("test\\bob"));
            Assert.Equal("", SysStringAccess.GetWindDomainName("bob"));
            Assert.Equal("", SysStringAccess.GetWindDomainPreName("bob"));
        }

        [Fact]
        public void GroupIdEndsWithThree()
        {
            // Expects a group ID ending in 3 to pass and one ending in 1 to fail.
            Assert.True(SysStringAccess.IsPassportGroupID(10003));
            Assert.False(SysStringAccess.IsPassportGroupID(10001));
        }
    }
}
