<%@ Page Language="C#" %>
<%@ Import Namespace="Cloud.UserPassportCommon.Messages" %>
<%@ Import Namespace="Cloud.UserPassportCommon.Util" %>
<script runat="server">
    /// <summary>
    /// 按查询串的name、password、fromsystem检查用户名和密码，并显示提示信息
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        string name = Request.QueryString["name"] ?? "";
        string password = Request.QueryString["password"] ?? "";
        string fromsystem = Request.QueryString["fromsystem"] ?? "";
        NameBox.Text = name;
        if (SysStringAccess.IsUserNameStr(name, fromsystem) == UserNameCheckEnum.NonStandardUser)
        {
            PassPortMessage.SetMessage(ref MessageLabel, ref NameBox, MessageUtil.getMessage(PassPortMessage.PASSPORT0003_E), true);
        }
        else if (!SysStringAccess.IsPasswordStr(password, name, name, fromsystem))
        {
            PassPortMessage.SetMessage(ref MessageLabel, ref PasswordBox, MessageUtil.getMessage(PassPortMessage.PASSPORT0001_E), true);
        }
        else
        {
            PassPortMessage.SetMessage(ref MessageLabel, MessageUtil.getMessage(PassPortMessage.PASSPORT0002_N), false);
            InfoLabel.Text = "FormsCookie=" + SysStringAccess.GetSubSytemFormsCookieName(fromsystem)
                + " UserCookie=" + SysStringAccess.GetSubSytemUserCookieName("My")
                + " Domain=" + SysStringAccess.GetDomainName()
                + " Hash=" + SysStringAccess.GetEncryptPassword(name, password);
        }
    }
</script>
<html>
<body>
    <form id="LoginForm" runat="server">
        <asp:TextBox ID="NameBox" runat="server" />
        <asp:TextBox ID="PasswordBox" runat="server" TextMode="Password" />
        <asp:Label ID="MessageLabel" runat="server" />
        <asp:Label ID="InfoLabel" runat="server" />
    </form>
</body>
</html>
