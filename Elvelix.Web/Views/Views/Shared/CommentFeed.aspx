<%@ Page Language="C#" Inherits="Elvelix.Mvc.ViewEnginePage<Elvelix.Mvc.ViewModels.ViewModel>" ContentType="text/xml" %><?xml version="1.0" encoding="utf-8"?>
<% var page = Model as Elvelix.Mvc.ViewModels.PageViewModel;
   var comments = page != null ? page.CommentList : Engine.Comment.GetTopApprovedList(Engine.GetRssShowCount());
   string title = page != null ? page.Post.PostTitle + " 的评论" : Engine.GetBlogName() + " 的评论";
   string home = page != null ? Engine.GetSiteUrl(false) + Url.URL_PostUrl(page.Post) : Engine.GetSiteUrl(true); %>
<% if (Model.GetItem<string>("FeedType") == "rss") { %>
<rss version="2.0"><channel>
<title><%= Html.Encode(title) %></title>
<link><%= Html.Encode(home) %></link>
<description><%= Html.Encode(title) %></description>
<% foreach (var comment in comments) { string link = Html.Encode(Engine.GetSiteUrl(false) + Url.URL_PostUrl(page != null ? page.Post : Engine.Post.GetPost(comment.PostID)) + "#comment-" + comment.ID); %>
<item><title><%= Html.Encode(comment.Author) %></title><link><%= link %></link><guid><%= link %></guid><pubDate><%= Engine.GetFormateDateForRss(comment.CommentTimeGMT) %></pubDate>
<description><%= Html.Encode(comment.CommentContent) %></description></item>
<% } %>
</channel></rss>
<% } else { %>
<feed xmlns="http://www.w3.org/2005/Atom">
<title><%= Html.Encode(title) %></title>
<link href="<%= Html.Encode(home) %>" />
<id><%= Html.Encode(home) %></id>
<updated><%= Engine.GetFormateDateForUseXml(comments.Count > 0 ? comments[0].CommentTimeGMT : DateTime.UtcNow) %></updated>
<% foreach (var comment in comments) { string link = Html.Encode(Engine.GetSiteUrl(false) + Url.URL_PostUrl(page != null ? page.Post : Engine.Post.GetPost(comment.PostID)) + "#comment-" + comment.ID); %>
<entry><title><%= Html.Encode(comment.Author) %></title><link href="<%= link %>" /><id><%= link %></id><updated><%= Engine.GetFormateDateForUseXml(comment.CommentTimeGMT) %></updated><author><name><%= Html.Encode(comment.Author) %></name></author>
<content type="html"><%= Html.Encode(comment.CommentContent) %></content></entry>
<% } %>
</feed>
<% } %>
