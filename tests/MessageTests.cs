/*
 * Tests that message codes map to their text and that PassPortMessage.SetMessage fills labels and
 * strings while a page loads. Parallel test runs are turned off for the assembly because the tests
 * set HttpContext.Current and WebDomain swaps the process-wide configuration system.
 */
using System;
using System.IO;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Cloud.UserPassportCommon.Messages;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Cloud.UserPassportCommon.Tests
{
    public class MessageTests
    {
        /// <summary>
        /// Touching WebDomain runs its static setup once, before any page or configuration is used;
        /// Init itself does nothing.
        /// </summary>
        public MessageTests()
        {
            WebDomain.Init();
        }

        [Fact]
        public void GetMessageGivesTextOfCode()
        {
            Assert.Equal("登录用户名密码不匹配", MessageUtil.getMessage(PassPortMessage.PASSPORT0001_E));
            Assert.Equal("用户登录成功。", MessageUtil.getMessage(PassPortMessage.PASSPORT0002_N));
        }

        /// <summary>
        /// 有服务器表单的页面，在OnLoad中调用SetMessage的四种形式
        /// </summary>
        private class MessagePage : Page
        {
            public Label MessageLabel = new Label();
            public Label NoticeLabel = new Label();
            public TextBox NameBox = new TextBox();
            public string ErrorText;
            public string NoticeText;

            protected override void OnInit(EventArgs e)
            {
                // The input box sits in a server form, which ASP.NET requires of a TextBox when
                // the page renders.
                HtmlForm form = new HtmlForm();
                NameBox.ID = "NameBox";
                form.Controls.Add(MessageLabel);
                form.Controls.Add(NoticeLabel);
                form.Controls.Add(NameBox);
                Controls.Add(form);
                base.OnInit(e);
            }

            protected override void OnLoad(EventArgs e)
            {
                // Covers each overload: label or string, and error with the input box or notice
                // without it.
                PassPortMessage.SetMessage(ref MessageLabel, ref NameBox, "label error", true);
                PassPortMessage.SetMessage(ref ErrorText, ref NameBox, "string error", true);
                PassPortMessage.SetMessage(ref NoticeLabel, "label notice", false);
                PassPortMessage.SetMessage(ref NoticeText, "string notice", false);
                base.OnLoad(e);
            }
        }

        [Fact]
        public void SetMessageShowsTextOnPage()
        {
            MessagePage page = new MessagePage();
            // A hand-built context for Default.aspx, with output to a throwaway StringWriter, lets
            // ProcessRequest run the page lifecycle without a server. Current is cleared in
            // finally so other tests start without it.
            HttpContext context = new HttpContext(new HttpRequest("Default.aspx", "http://my.weltavel.com/Default.aspx", ""), new HttpResponse(new StringWriter()));
            HttpContext.Current = context;
            try
            {
                page.ProcessRequest(context);
            }
            finally
            {
                HttpContext.Current = null;
            }
            Assert.Equal("label error", page.MessageLabel.Text);
            Assert.Equal("string error", page.ErrorText);
            Assert.Equal("label notice", page.NoticeLabel.Text);
            Assert.Equal("string notice", page.NoticeText);
        }
    }
}
