<%@ Page Language="C#" %>
<html><body>
<p>Name: <%= Server.HtmlEncode(User.Identity.Name) %></p>
<p>In role: <%= Server.HtmlEncode(User.IsInRole(Request.QueryString["role"] ?? "").ToString()) %></p>
</body></html>
