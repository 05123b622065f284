<%@ Page Language="C#" Inherits="Elvelix.Mvc.ViewEnginePage<PostDealViewModel>" %>
<html>
<head><title><%= Engine.GetAdminTitle(Model.IsEditPost() ? "编辑文章" : "写文章") %></title></head>
<body>
<% Html.RenderPartial("AdminMenu"); %>
<h1><%= Model.IsEditPost() ? "编辑文章" : "写文章" %></h1>
<% if (Model.IsPublishedOrEdited()) { %><p id="pubStat"><%= Model.IsPublishSuccess() ? "文章已发布" : "文章已更新" %>. <a href="<%= Url.URL_PostUrl(Model.Post) %>">查看文章</a></p><% } %>
<form id="postForm" onsubmit="save(this); return false;">
<p>标题 <input name="title" size="60" value="<%= Html.Encode(Model.GetPostTitle()) %>" /></p>
<p>短名称 <input name="shortname" size="40" value="<%= Html.Encode(Model.GetPostShortName()) %>" /></p>
<p>正文<br /><textarea name="content" rows="15" cols="80"><%= Html.Encode(Model.GetPostContent()) %></textarea></p>
<p>摘要<br /><textarea name="contentabs" rows="3" cols="80"><%= Html.Encode(Model.GetPostAbstract()) %></textarea></p>
<p>状态 (<%= Model.GetPostStaus() %>) <select name="status">
<% foreach (var s in new[] { new { v = (int)Elvelix.PostStatus.Publish, n = "发布" }, new { v = (int)Elvelix.PostStatus.Draft, n = "草稿" }, new { v = (int)Elvelix.PostStatus.Private, n = "私人的" } }) { %><option value="<%= s.v %>"<%= Model.Post != null && Model.Post.PostStatus == s.v ? " selected=\"selected\"" : "" %>><%= s.n %></option><% } %>
</select>
<label><input type="checkbox" name="enablecomment"<%= Model.Post == null || Model.Post.CommentStatus == (int)Elvelix.PostCommentStatus.EnabledComment ? " checked=\"checked\"" : "" %> /> 允许评论</label></p>
<p>分类 <span id="cats"><% foreach (var c in Model.AllCategories) { %><label><input type="checkbox" name="cats" value="<%= c.ID %>"<%= Model.IsInCategory(c) ? " checked=\"checked\"" : "" %> /> <%= Html.Encode(Model.GetTermName(c.TermID)) %></label> <% } %></span>
<input id="newCat" /> <input type="button" value="添加分类" onclick="addCat()" /></p>
<p>标签 (逗号分隔) <input name="tags" size="60" value="<%= Html.Encode(Model.GetPostTags()) %>" /></p>
<p>引用通告 (逗号分隔的 URL) <input name="trackbacks" size="60" /></p>
<p>作者: <%= Html.Encode(Model.Author.DisplayName ?? Model.Author.UserName) %></p>
<input type="submit" value="<%= Model.IsEditPost() ? "更新" : "发布" %>" />
</form>
<script type="text/javascript">
function save(f) {
  var cats = [], boxes = f.querySelectorAll('input[name=cats]:checked');
  for (var i = 0; i < boxes.length; i++) cats.push(boxes[i].value);
  var d = fields(f);
  d.content = encodeURIComponent(d.content); d.enablecomment = d.enablecomment == 'True' ? <%= (int)Elvelix.PostCommentStatus.EnabledComment %> : <%= (int)Elvelix.PostCommentStatus.DisabledComment %>; d.cats = cats.join(','); d.type = <%= (int)Elvelix.PostType.Post %>;
  <% if (Model.IsEditPost()) { %>d.id = <%= Model.GetPostId() %>;<% } %>
  post('SavePost', d, function (r) { location = '<%= Url.Action("PostDeal") %>?type=edit&id=' + r.id + '&pubStat=<%= Model.IsEditPost() ? "edited" : "published" %>'; });
}
function addCat() {
  var name = document.getElementById('newCat').value;
  post('SaveCategory', { termName: name }, function (r) {
    var l = document.createElement('label'); l.innerHTML = '<input type="checkbox" name="cats" checked="checked" value="' + r.id + '" /> ';
    l.appendChild(document.createTextNode(name)); document.getElementById('cats').appendChild(l);
  });
}
</script>
</body>
</html>
