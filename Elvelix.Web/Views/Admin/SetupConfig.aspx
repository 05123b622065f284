<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage" %>
<%-- SQLite needs no server, user or password: their fields are sent filled in and hidden. --%>
<% bool sqlite = System.Configuration.ConfigurationManager.AppSettings["Elvelix"] == "SQLiteRepository"; %>
<html>
<head><title>安装 Elvelix - 配置</title></head>
<body>
<h1>配置数据库和博客</h1>
<%= Html.ValidationMessage("_FROM") %>
<% using (Html.BeginForm()) { %>
<% if (sqlite) { %><%= Html.Hidden("dbserver", "localhost") %><%= Html.Hidden("dbuser", "sqlite") %><%= Html.Hidden("dbpass", "sqlite") %><% } %>
<table>
<tr><td>数据库名</td><td><%= Html.TextBox("dbname") %> <%= Html.ValidationMessage("dbname") %></td></tr>
<% if (!sqlite) { %>
<tr><td>数据库服务器</td><td><%= Html.TextBox("dbserver") %> <%= Html.ValidationMessage("dbserver") %></td></tr>
<tr><td>数据库用户名</td><td><%= Html.TextBox("dbuser") %> <%= Html.ValidationMessage("dbuser") %></td></tr>
<tr><td>数据库密码</td><td><%= Html.Password("dbpass") %> <%= Html.ValidationMessage("dbpass") %></td></tr>
<% } %>
<tr><td>数据表前缀</td><td><%= Html.TextBox("tbprefix") %> <%= Html.ValidationMessage("tbprefix") %></td></tr>
<tr><td>博客名称</td><td><%= Html.TextBox("blogname") %> <%= Html.ValidationMessage("blogname") %></td></tr>
<tr><td>电子邮件</td><td><%= Html.TextBox("blogemail") %> <%= Html.ValidationMessage("blogemail") %></td></tr>
</table>
<input type="submit" value="安装" />
<% } %>
</body>
</html>
