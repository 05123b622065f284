<%@ Page Language="C#" Inherits="Elvelix.Mvc.ViewEnginePage<UserManageViewModel>" %>
<html>
<head><title><%= Engine.GetAdminTitle("用户") %></title></head>
<body>
<% Html.RenderPartial("AdminMenu"); %>
<h1>用户 <a href="<%= Url.Action("UserDeal", new { type = "new" }) %>">添加用户</a></h1>
<table>
<tr><th>用户名</th><th>显示名</th><th>电子邮件</th><th>角色</th><th>状态</th><th></th></tr>
<% foreach (var u in Model.Users) { %>
<tr class="user" id="user-<%= u.ID %>"><td><a href="<%= Url.Action("UserDeal", new { type = "edit", id = u.ID }) %>"><%= Html.Encode(u.UserName) %></a></td>
<td><%= Html.Encode(u.DisplayName) %></td><td><%= Html.Encode(u.Email) %></td>
<td><%= u.UserRule == (int)Elvelix.UserRule.Administrator ? "管理员" : "作者" %></td><td><%= u.AuditStatus == (int)Elvelix.UserStatus.Approved ? "已批准" : u.AuditStatus == (int)Elvelix.UserStatus.Pending ? "待审核" : "未通过" %></td>
<td><input type="button" value="删除" onclick="if (confirm('删除用户及其文章？')) post('DeleteUser', { id: <%= u.ID %> }, function () { location.reload(); });" /></td></tr>
<% } %>
</table>
<p><%= Engine.PagerPartial(3, Model.PageNumber, Model.PageCount, "<a class='{0}' href='?page_id={1}'>{2}</a>") %></p>
</body>
</html>
