/*
 * Tests password rules, hashing and reversible encryption through SysStringAccess and
 * PasswordUtility, with settings and the key file taken from the test configuration that WebDomain
 * makes readable.
 */
using System.Configuration;
using Cloud.UserPassportCommon.Util;
using PasswordPolicy;
using Xunit;

namespace Cloud.UserPassportCommon.Tests
{
    public class PasswordTests
    {
        public PasswordTests()
        {
            WebDomain.Init();
        }

        [Fact]
        public void PasswordPolicyChecksLengthLetterDigitAndName()
        {
            Assert.True(SysStringAccess.IsPasswordStr("abc12345"));
            Assert.False(SysStringAccess.IsPasswordStr("abcdefgh"));
            Assert.False(SysStringAccess.IsPasswordStr("ab1"));
            Assert.Equal(1, SysStringAccess.CheckPasswordStrongPolicy("abcdefgh", false));
            Assert.Equal(0, SysStringAccess.CheckPasswordStrongPolicy("abcdefgh", true));
            Assert.Equal(1, SysStringAccess.CheckPasswordStrongPolicy("alice@my.weltavel.com", "abc12345", "my"));
            // Expects 0 because the name part before @ appears in the password, even though its
            // case differs.
            Assert.Equal(0, SysStringAccess.CheckPasswordStrongPolicy("alice@my.weltavel.com", "xAlice123", "my"));
            Assert.Equal(0, SysStringAccess.CheckPasswordStrongPolicy("bob", "alice123", "alice@my.weltavel.com", "my"));
            Assert.False(SysStringAccess.IsPasswordStr("alice123", "alice@my.weltavel.com", "alice@my.weltavel.com", "my"));
            Assert.True(SysStringAccess.IsPasswordStr("abc12345", "alice@my.weltavel.com", "alice@my.weltavel.com", "my"));
            // A name whose domain selects a subsystem with a version setting gets that version; a
            // name with no domain gets 0.
            Assert.Equal(2, SysStringAccess.GetPasswordPolicyEntity("bob@ehr.weltavel.com").PasswordDesKeyVerSion);
            Assert.Equal(0, SysStringAccess.GetPasswordPolicyEntity("admin").PasswordDesKeyVerSion);
        }

        [Fact]
        public void PasswordHashDependsOnUserAndPassword()
        {
            string hash = SysStringAccess.GetEncryptPassword("Alice", "abc12345");
            // 64 is 32 SHA-256 bytes at two hex digits each. User names that differ only in case
            // hash alike, and an empty password gives an empty string.
            Assert.Equal(64, hash.Length);
            Assert.Equal(hash, SysStringAccess.GetEncryptPassword("alice", "abc12345"));
            Assert.NotEqual(hash, SysStringAccess.GetEncryptPassword("bob", "abc12345"));
            Assert.Equal("", SysStringAccess.GetEncryptPassword("alice", ""));
        }

        [Fact]
        public void UrlEncryptionRoundTrips()
        {
            string text = "a b+c 中文/=?";
            string encoded = SysStringAccess.GetEncryptTextByUrlEncode(text);
            // Spaces, plus, slash, equals, question mark and non-ASCII text must all survive both
            // the URL round trip and the URL-plus-Base64 round trip.
            Assert.DoesNotContain("中", encoded);
            Assert.Equal(text, SysStringAccess.GetDecryptTextByUrlDecode(encoded));
            Assert.Equal(text, SysStringAccess.GetDecryptTextByUrlEncodeBase64(SysStringAccess.GetEncryptTextByUrlEncodeBase64(text)));
        }

        [Fact]
        public void KeyPasswordRoundTripsUnderEachVersion()
        {
            Assert.Equal("1", SysStringAccess.GetDESKeyVersion("my"));
            Assert.Equal("2", SysStringAccess.GetDESKeyVersion("bob@ehr.weltavel.com"));
            // The same name and password give different cipher text under versions 1 and 2, and
            // each decrypts back under its own version.
            string one = SysStringAccess.GetEncryptKeyPassword("Alice", "abc12345", "1");
            string two = SysStringAccess.GetEncryptKeyPassword("Alice", "abc12345", "2");
            Assert.NotEqual(one, two);
            Assert.Equal("abc12345", SysStringAccess.GetDecryptKeyPassword("Alice", one, "1"));
            Assert.Equal("abc12345", SysStringAccess.GetDecryptKeyPassword("Alice", two, "2"));
            // A missing key file and versions 9 and 3 must all end in
            // ConfigurationErrorsException, which is the exception DESAlgorithm throws when the
            // key lookup gives fewer than two parts.
            Assert.Throws<ConfigurationErrorsException>(() => PasswordUtility.GetInstance("missing.txt", "1").EncryptPasswordByDES("alice", "abc12345"));
            Assert.Throws<ConfigurationErrorsException>(() => SysStringAccess.GetEncryptKeyPassword("Alice", "abc12345", "9"));
            Assert.Throws<ConfigurationErrorsException>(() => SysStringAccess.GetEncryptKeyPassword("Alice", "abc12345", "3"));
        }
    }
}
