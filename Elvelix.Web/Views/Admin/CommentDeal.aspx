<%@ Page Language="C#" Inherits="Elvelix.Mvc.ViewEnginePage<CommentDealViewModel>" %>
<% var c = Model.Comment; %>
<html>
<head><title><%= Engine.GetAdminTitle("编辑评论") %></title></head>
<body>
<% Html.RenderPartial("AdminMenu"); %>
<h1>编辑评论</h1>
<form onsubmit="save(this); return false;">
<p>作者 <input name="author" value="<%= Html.Encode(c.Author) %>" /></p>
<p>电子邮件 <input name="author_mail" value="<%= Html.Encode(c.AuthorEmail) %>" /></p>
<p>网址 <input name="author_url" value="<%= Html.Encode(c.AuthorUrl) %>" /></p>
<p>状态 <select name="status"><% foreach (var s in new[] { new { v = (int)Elvelix.CommentStatus.Pending, n = "待审核" }, new { v = (int)Elvelix.CommentStatus.Approved, n = "已批准" }, new { v = (int)Elvelix.CommentStatus.Spam, n = "垃圾评论" } }) { %><option value="<%= s.v %>"<%= c.CommentStatus == s.v ? " selected=\"selected\"" : "" %>><%= s.n %></option><% } %></select></p>
<p>内容<br /><textarea name="author_content" rows="8" cols="80"><%= Html.Encode(c.CommentContent) %></textarea></p>
<input type="submit" value="更新评论" /> <a href="<%= Url.Action("Comments", new { postId = c.PostID }) %>">返回评论列表</a>
</form>
<script type="text/javascript">
function save(f) {
  var d = fields(f); d.author_content = encodeURIComponent(d.author_content); d.id = <%= c.ID %>;
  post('UpdateComment', d);
}
</script>
</body>
</html>
