<%@ Page Language="C#" %>
<%-- Stand-in for the application's sign-in, which is not part of this code: it signs in the
     login name posted in the field "name", with no password, and sends the browser on. --%>
<script runat="server">
void Page_Load(object sender, EventArgs e)
{
    if (Request.Form["name"] != null)
        FormsAuthentication.RedirectFromLoginPage(Request.Form["name"], false);
}
</script>
<html><body><form method="post"><input name="name" /><input type="submit" value="Sign in" /></form></body></html>
