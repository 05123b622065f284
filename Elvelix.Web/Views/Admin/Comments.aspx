<%@ Page Language="C#" Inherits="Elvelix.Mvc.ViewEnginePage<CommentManageViewModel>" %>
<% var statusNames = new System.Collections.Generic.Dictionary<int, string> { { (int)Elvelix.CommentStatus.Inited, "未审核" }, { (int)Elvelix.CommentStatus.Pending, "待审核" }, { (int)Elvelix.CommentStatus.Approved, "已批准" }, { (int)Elvelix.CommentStatus.Spam, "垃圾评论" } }; %>
<html>
<head><title><%= Engine.GetAdminTitle("评论") %></title></head>
<body>
<% Html.RenderPartial("AdminMenu"); %>
<h1>评论</h1>
<p><a href="<%= Url.Action("Comments") %>">全部</a> |
<a href="<%= Url.Action("Comments", new { status = (int)Elvelix.CommentStatus.Pending }) %>">待审核</a> |
<a href="<%= Url.Action("Comments", new { status = (int)Elvelix.CommentStatus.Approved }) %>">已批准</a> |
<a href="<%= Url.Action("Comments", new { status = (int)Elvelix.CommentStatus.Spam }) %>">垃圾评论</a> |
<a href="<%= Url.Action("Comments", new { type = (int)Elvelix.CommentType.Trackback }) %>">引用通告</a></p>
<table>
<tr><th>作者</th><th>内容</th><th>文章</th><th>状态</th><th></th></tr>
<% foreach (var c in Model.Comments) { %>
<tr class="comment" id="comment-<%= c.ID %>"><td><%= Html.Encode(c.Author) %><br /><%= Html.Encode(c.AuthorEmail) %><br /><%= Html.Encode(c.AuthorUrl) %></td>
<td><%= Html.Encode(c.CommentContent) %><br /><%= Engine.GetFormatedDate(c.CommentTimeGMT, true) %></td>
<td><a href="<%= Url.Action("Comments", new { postId = c.PostID }) %>"><%= c.PostID %></a></td>
<td class="status"><%= statusNames.ContainsKey(c.CommentStatus) ? statusNames[c.CommentStatus] : c.CommentStatus.ToString() %></td>
<td><input type="button" value="批准" onclick="post('AuditComment', { id: <%= c.ID %>, status: <%= (int)Elvelix.CommentStatus.Approved %> }, reload);" />
<input type="button" value="垃圾" onclick="post('AuditComment', { id: <%= c.ID %>, status: <%= (int)Elvelix.CommentStatus.Spam %> }, reload);" />
<input type="button" value="待审" onclick="post('AuditComment', { id: <%= c.ID %>, status: <%= (int)Elvelix.CommentStatus.Pending %> }, reload);" />
<a href="<%= Url.Action("CommentDeal", new { id = c.ID, type = "edit" }) %>">编辑</a>
<input type="button" value="删除" onclick="post('DeleteComment', { id: <%= c.ID %> }, reload);" /><br />
<textarea rows="2" cols="30"></textarea> <input type="button" value="回复" onclick="post('DoReply', { id: <%= c.ID %>, content: encodeURIComponent(this.previousElementSibling.value) }, reload);" /></td></tr>
<% } %>
</table>
<p><%= Engine.PagerPartial(3, Model.PageNumber, Model.PageCount, "<a class='{0}' href='?postId=" + Model.PostId + "&amp;type=" + Model.ListType + "&amp;status=" + Model.Status + "&amp;page_id={1}'>{2}</a>") %></p>
<script type="text/javascript">function reload() { location.reload(); }</script>
</body>
</html>
