<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage" %>
<html>
<head><title>安装完成</title></head>
<body>
<h1>安装完成</h1>
<p>用户名：<strong>Admin</strong></p>
<p>密码：<strong id="adminPass"><%= Html.Encode(ViewData["AdminPass"]) %></strong></p>
<p><a href="<%= Url.URL_SignInUrl() %>">登录</a></p>
</body>
</html>
