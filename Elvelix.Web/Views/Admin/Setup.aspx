<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage" %>
<html>
<head><title>安装 Elvelix</title></head>
<body>
<h1>欢迎使用 Elvelix</h1>
<p>下一步将填写数据库、数据表前缀、博客名称和电子邮件，然后安装博客。</p>
<% using (Html.BeginForm()) { %>
<input type="submit" value="开始安装" />
<% } %>
</body>
</html>
