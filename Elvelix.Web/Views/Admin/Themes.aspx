<%@ Page Language="C#" Inherits="Elvelix.Mvc.ViewEnginePage<ThemeManageViewModel>" %>
<html>
<head><title><%= Engine.GetAdminTitle("主题") %></title></head>
<body>
<% Html.RenderPartial("AdminMenu"); %>
<h1>主题</h1>
<h2>当前主题</h2>
<% var c = Model.CurrentTheme; if (c != null) { %>
<p id="currentTheme"><img src="<%= c.Preview %>" alt="" width="150" /> <b><%= Html.Encode(c.Name) %></b> (<%= Html.Encode(c.Folder) %>) 作者: <%= Html.Encode(c.Author) %><br /><%= Html.Encode(c.Description) %></p>
<% } %>
<p><input type="button" value="清除缓存" onclick="post('ClearCache', {});" /></p>
<h2>可用主题</h2>
<table>
<% foreach (var t in Model.Themes) { %>
<tr class="theme"><td><img src="<%= t.Preview %>" alt="" width="150" /></td>
<td><b><%= Html.Encode(t.Name) %></b> (<%= Html.Encode(t.Folder) %>) 作者: <%= Html.Encode(t.Author) %><br /><%= Html.Encode(t.Description) %></td>
<td><input type="button" value="启用" onclick="post('ChangeTheme', { folder: '<%= Html.Encode(t.Folder) %>' }, function () { location.reload(); });" />
<input type="button" value="删除" onclick="if (confirm('删除主题？')) post('DeleteTheme', { folder: '<%= Html.Encode(t.Folder) %>' }, function () { location.reload(); });" /></td></tr>
<% } %>
</table>
</body>
</html>
