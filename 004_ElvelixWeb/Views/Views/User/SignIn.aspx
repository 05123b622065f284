<%@ Page Language="C#" Inherits="Elvelix.Mvc.ViewEnginePage" %>
<html>
<head><title>登录 - <%= Html.Encode(Engine.GetBlogName()) %></title></head>
<body>
<h1><%= Html.Encode(Engine.GetBlogName()) %></h1>
<%= Html.ValidationMessage("error") %>
<% using (Html.BeginForm()) { %>
<p>用户名 <%= Html.TextBox("username", ViewData["username"]) %> <%= Html.ValidationMessage("username") %></p>
<p>密码 <%= Html.Password("password", ViewData["password"]) %> <%= Html.ValidationMessage("passowrd") %></p>
<p><label><input type="checkbox" name="rememberme" value="1" /> 记住我</label></p>
<input type="submit" value="登录" />
<% } %>
</body>
</html>
