<%@ Page Language="C#" Inherits="Elvelix.Mvc.ViewEnginePage<UserDealViewModel>" %>
<% var u = Model.UserForEdit ?? new Elvelix.Interface.Model.UsersModel { UserRule = (int)Elvelix.UserRule.Author, AuditStatus = (int)Elvelix.UserStatus.Approved }; string title = Model.IsEditMyProfile() ? "我的资料" : Model.IsEdit() ? "编辑用户" : "添加用户"; %>
<html>
<head><title><%= Engine.GetAdminTitle(title) %></title></head>
<body>
<% Html.RenderPartial("AdminMenu"); %>
<h1><%= title %></h1>
<form onsubmit="save(this); return false;">
<p>用户名 <input name="user_name" value="<%= Html.Encode(u.UserName) %>" /></p>
<p>昵称 <input name="nick_name" value="<%= Html.Encode(u.Nickname) %>" /></p>
<p>显示名 <select name="display_name"><option value="1">用户名</option><option value="2"<%= u.UserName != null && u.DisplayName != u.UserName ? " selected=\"selected\"" : "" %>>昵称</option></select></p>
<p>电子邮件 <input name="email" value="<%= Html.Encode(u.Email) %>" /></p>
<p>网址 <input name="host_url" value="<%= Html.Encode(u.HostUrl) %>" /></p>
<p>密码 <input type="password" name="password" /><%= Model.IsEdit() ? " (留空则不修改)" : "" %></p>
<% if (Model.IsAdminitratorLogin()) { %>
<p>角色 <select name="rule"><option value="<%= (int)Elvelix.UserRule.Administrator %>"<%= u.UserRule == (int)Elvelix.UserRule.Administrator ? " selected=\"selected\"" : "" %>>管理员</option><option value="<%= (int)Elvelix.UserRule.Author %>"<%= u.UserRule == (int)Elvelix.UserRule.Author ? " selected=\"selected\"" : "" %>>作者</option></select>
状态 <select name="status"><% foreach (var s in new[] { new { v = (int)Elvelix.UserStatus.Approved, n = "已批准" }, new { v = (int)Elvelix.UserStatus.Pending, n = "待审核" }, new { v = (int)Elvelix.UserStatus.NoPass, n = "未通过" } }) { %><option value="<%= s.v %>"<%= u.AuditStatus == s.v ? " selected=\"selected\"" : "" %>><%= s.n %></option><% } %></select></p>
<% } else { %><input type="hidden" name="rule" value="<%= u.UserRule %>" /><input type="hidden" name="status" value="<%= u.AuditStatus %>" /><% } %>
<input type="submit" value="保存用户" />
</form>
<script type="text/javascript">
function save(f) {
  var d = fields(f); d.type = '<%= Model.IsEdit() ? "edit" : "new" %>';
  <% if (Model.IsEdit()) { %>d.id = <%= u.ID %>;<% } %>
  post('SaveUser', d, function (r) { if (r.id) location = '<%= Url.Action("UserDeal") %>?type=edit&id=' + r.id; });
}
</script>
</body>
</html>
