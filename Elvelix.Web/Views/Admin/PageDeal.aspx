<%@ Page Language="C#" Inherits="Elvelix.Mvc.ViewEnginePage<PageDealViewModel>" %>
<html>
<head><title><%= Engine.GetAdminTitle(Model.IsEditPost() ? "编辑页面" : "写页面") %></title></head>
<body>
<% Html.RenderPartial("AdminMenu"); %>
<h1><%= Model.IsEditPost() ? "编辑页面" : "写页面" %></h1>
<% if (Model.IsPublishedOrEdited()) { %><p id="pubStat"><%= Model.IsPublishSuccess() ? "页面已发布" : "页面已更新" %>. <a href="<%= Url.URL_PostUrl(Model.Post) %>">查看页面</a></p><% } %>
<form onsubmit="save(this); return false;">
<p>标题 <input name="title" size="60" value="<%= Html.Encode(Model.GetPostTitle()) %>" /></p>
<p>短名称 <input name="shortname" size="40" value="<%= Html.Encode(Model.GetPostShortName()) %>" /></p>
<p>正文<br /><textarea name="content" rows="15" cols="80"><%= Html.Encode(Model.GetPostContent()) %></textarea></p>
<p>摘要<br /><textarea name="contentabs" rows="3" cols="80"><%= Html.Encode(Model.GetPostAbstract()) %></textarea></p>
<p>状态 (<%= Model.GetPostStaus() %>) <select name="status">
<% foreach (var s in new[] { new { v = (int)Elvelix.PostStatus.Publish, n = "发布" }, new { v = (int)Elvelix.PostStatus.Draft, n = "草稿" }, new { v = (int)Elvelix.PostStatus.Private, n = "私人的" } }) { %><option value="<%= s.v %>"<%= Model.Post != null && Model.Post.PostStatus == s.v ? " selected=\"selected\"" : "" %>><%= s.n %></option><% } %>
</select>
<label><input type="checkbox" name="enablecomment"<%= Model.Post == null || Model.Post.CommentStatus == (int)Elvelix.PostCommentStatus.EnabledComment ? " checked=\"checked\"" : "" %> /> 允许评论</label></p>
<p>父页面 <select name="parent"><option value="0">(无)</option>
<% foreach (var p in Model.Pages) { %><option value="<%= p.ID %>"<%= Model.Post != null && Model.Post.ParentPostID == p.ID ? " selected=\"selected\"" : "" %>><%= Html.Encode(p.PostTitle) %></option><% } %>
</select></p>
<p>作者: <%= Html.Encode(Model.Author.DisplayName ?? Model.Author.UserName) %></p>
<input type="submit" value="<%= Model.IsEditPost() ? "更新" : "发布" %>" />
</form>
<script type="text/javascript">
function save(f) {
  var d = fields(f);
  d.content = encodeURIComponent(d.content); d.enablecomment = d.enablecomment == 'True' ? <%= (int)Elvelix.PostCommentStatus.EnabledComment %> : <%= (int)Elvelix.PostCommentStatus.DisabledComment %>; d.type = <%= (int)Elvelix.PostType.Pages %>;
  <% if (Model.IsEditPost()) { %>d.id = <%= Model.GetPostId() %>;<% } %>
  post('SavePost', d, function (r) { location = '<%= Url.Action("PageDeal") %>?type=edit&id=' + r.id + '&pubStat=<%= Model.IsEditPost() ? "edited" : "published" %>'; });
}
</script>
</body>
</html>
