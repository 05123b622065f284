<%@ Page Language="C#" Inherits="Elvelix.Mvc.ViewEnginePage<LinkManageViewModel>" %>
<html>
<head><title><%= Engine.GetAdminTitle("链接") %></title></head>
<body>
<% Html.RenderPartial("AdminMenu"); %>
<h1>链接 <a href="<%= Url.Action("LinkDeal", new { type = "new" }) %>">添加链接</a></h1>
<p><a href="<%= Url.Action("Links") %>">全部</a><% foreach (var c in Model.Categories) { %> | <a href="<%= Url.Action("Links", new { cat = c.ID }) %>"><%= Model.CategoryId == c.ID ? "<b>" + Html.Encode(c.TermName) + "</b>" : Html.Encode(c.TermName) %> (<%= c.ObjectCount ?? 0 %>)</a><% } %></p>
<table>
<tr><th>名称</th><th>地址</th><th>分类</th><th>私有</th><th></th></tr>
<% foreach (var l in Model.Links) { %>
<tr class="link" id="link-<%= l.ID %>"><td><a href="<%= Url.Action("LinkDeal", new { type = "edit", id = l.ID }) %>"><%= Html.Encode(l.Linkname) %></a></td>
<td><%= Html.Encode(l.Linkurl) %></td>
<td><% foreach (var c in Model.GetCategories(l.ID)) { %><%= Html.Encode(c.TermName) %> <% } %></td>
<td><%= l.LinkStatus == (int)Elvelix.LinkStatus.Private ? "是" : "否" %></td>
<td><input type="button" value="删除" onclick="post('DeleteLink', { id: <%= l.ID %> }, function () { location.reload(); });" /></td></tr>
<% } %>
</table>
<p><%= Engine.PagerPartial(3, Model.PageNumber, Model.PageCount, "<a class='{0}' href='?cat=" + Model.CategoryId + "&amp;page_id={1}'>{2}</a>") %></p>
</body>
</html>
