<%@ Page Language="C#" Inherits="Elvelix.Mvc.ViewEnginePage" %>
<html>
<head><title>登录 - <%= Html.Encode(Engine.GetBlogName()) %></title></head>
<body>
<h1><%= Html.Encode(Engine.GetBlogName()) %></h1>
<%= Html.ValidationMessage("error") %>
<% using (Html.BeginForm()) { %>
<p>用户名 <%= Html.TextBox("username", ViewData["username"]) %> <%= Html.ValidationMessage("username") %></p>
<p>密码 <%= Html.Password("password", ViewData["password"]) %> <%= Html.ValidationMessage("password") %></p>
<p><label><input type="checkbox" name="rememberme" value="1" /> 记住我</label></p>
<input type="submit" value="登录" />
<% } %>
<form onsubmit="var f = this, x = new XMLHttpRequest(); x.open('POST', '<%= Url.URL_SiteAdminUrl() %>/ResetPassword'); x.setRequestHeader('Content-Type', 'application/x-www-form-urlencoded'); x.onload = function () { var r = JSON.parse(x.responseText); f.lastChild.textContent = r.success ? '新密码已发到你的电子邮件' : r.error; }; x.send('emailOrUserName=' + encodeURIComponent(f.querySelector('input').value)); return false;"><p>忘记密码？用户名或电子邮件 <input name="emailOrUserName" /> <input type="submit" value="重置密码" /></p><p></p></form>
</body>
</html>
