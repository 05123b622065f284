<%@ Control Language="C#" Inherits="Elvelix.Mvc.ViewEngineControl<Elvelix.Mvc.ViewModels.PageViewModel>" %>
<h3 id="trackbacks">引用 (<%= Model.Trackbacks.Count %>)</h3>
<p>引用地址: <%= Html.Encode(Engine.GetSiteUrl(false) + Url.URL_PostTrackbackUrl(Model.Post)) %></p>
<ul><% foreach (var trackback in Model.Trackbacks) { %>
<li class="trackback"><%= Engine.Comment.CommentAutherLinkPartial(trackback) %> (<%= Html.Encode(trackback.AuthorEmail) %>): <%= trackback.CommentContent %></li>
<% } %></ul>
<h3 id="comments">评论 (<%= Model.Post.Comments %>) <%= Engine.Post.PostRssLinkPartial(Model.Post, "RSS") %></h3>
<ol><% foreach (var comment in Model.CommentList) { %>
<li class="comment" id="comment-<%= comment.ID %>"><%= Engine.Comment.CommentAutherLinkPartial(comment) %> <%= Engine.GetFormatedDate(comment.CommentTimeGMT, true) %><div><%= comment.CommentContent %></div></li>
<% } %></ol>
<p><%= Engine.PostOfPagerPartial(2, "", "#comments", Model.Post, Model.PageNumber, Model.PageCount) %></p>
<% if (Engine.CommentIsPending()) { %><p id="pending">您的评论正在等待审核。</p><% } %>
<% if (Model.Post.CommentStatus == (int)Elvelix.PostCommentStatus.EnabledComment) { %>
<form method="post" action="<%= Engine.GetSiteUrl(false) + Url.RouteUrl("AddComment") %>">
<% if (!Engine.CanAccessAdmin()) { %>
<p>名字 <%= Engine.Comment.CommentAutherInputPartial() %></p>
<p>邮箱 <%= Engine.Comment.CommentAutherMailInputPartial() %></p>
<p>网址 <%= Engine.Comment.CommentAutherUrlInputPartial() %></p>
<% } %>
<p><%= Engine.Comment.CommentContentTextAreaPartial(Model.Post.ID) %></p>
<input type="submit" value="发表评论" />
</form>
<% } %>
