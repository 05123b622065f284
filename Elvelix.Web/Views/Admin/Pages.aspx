<%@ Page Language="C#" Inherits="Elvelix.Mvc.ViewEnginePage<PageManageViewModel>" %>
<html>
<head><title><%= Engine.GetAdminTitle("页面") %></title></head>
<body>
<% Html.RenderPartial("AdminMenu"); %>
<h1>页面 <a href="<%= Url.Action("PageDeal", new { type = "new" }) %>">写页面</a></h1>
<p><a href="<%= Url.Action("Pages") %>">全部</a> |
<a href="<%= Url.Action("Pages", new { status = "Publish" }) %>">已发布 (<span id="PublishCount"><%= Model.PublishCount %></span>)</a> |
<a href="<%= Url.Action("Pages", new { status = "Draft" }) %>">草稿 (<span id="DraftCount"><%= Model.DraftCount %></span>)</a> |
<a href="<%= Url.Action("Pages", new { status = "Private" }) %>">私人的 (<span id="PrivateCount"><%= Model.PrivateCount %></span>)</a> |
<a href="<%= Url.Action("Pages", new { status = "deleted" }) %>">回收站 (<span id="DeletedCount"><%= Model.DeletedCount %></span>)</a></p>
<form method="get" action="<%= Url.Action("Pages") %>"><input name="search" value="<%= Html.Encode(Model.SearchKey) %>" /> <input type="submit" value="搜索页面" /></form>
<table>
<tr><th>标题</th><th>评论</th><th>时间</th><th></th></tr>
<% foreach (var p in Model.Posts) { %>
<tr class="post" id="post-<%= p.ID %>">
<td><a href="<%= Url.Action("PageDeal", new { type = "edit", id = p.ID }) %>"><%= Html.Encode(Model.GetPostTitle(p)) %></a></td>
<td><a href="<%= Url.Action("Comments", new { postId = p.ID }) %>"><%= p.Comments %></a></td>
<td><%= Engine.GetFormatedDate(p.PostTimeGMT, true) %></td>
<td><% if (p.IsDeleted) { %><a href="#" onclick="post('ResetPost', { id: <%= p.ID %> }, reload); return false;">恢复</a> <a href="#" onclick="if (confirm('彻底删除？')) post('CompletelyDeletePosts', { id: <%= p.ID %> }, reload); return false;">彻底删除</a><% } else { %><a href="#" onclick="post('DeletePost', { id: <%= p.ID %> }, reload); return false;">删除</a><% } %></td>
</tr>
<% } %>
</table>
<p><%= Engine.PagerPartial(3, Model.PageNumber, Model.PageCount, "<a class='{0}' href='?status=" + Html.Encode(Url.Encode(Model.ListStatus ?? "")) + "&amp;search=" + Html.Encode(Url.Encode(Model.SearchKey ?? "")) + "&amp;page_id={1}'>{2}</a>") %></p>
<script type="text/javascript">function reload() { location.reload(); }</script>
</body>
</html>
