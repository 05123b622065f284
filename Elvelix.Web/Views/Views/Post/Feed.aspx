<%@ Page Language="C#" Inherits="Elvelix.Mvc.ViewEnginePage<Elvelix.Mvc.ViewModels.ViewModel>" ContentType="text/xml" %><?xml version="1.0" encoding="utf-8"?>
<% bool full = Engine.GetIsRssShowContent(); var posts = Engine.Post.GetPostListOfRss(); %>
<% if (Model.GetItem<string>("FeedType") == "rss") { %>
<rss version="2.0"><channel>
<title><%= Html.Encode(Engine.GetBlogName()) %></title>
<link><%= Html.Encode(Engine.GetSiteUrl(true)) %></link>
<description><%= Html.Encode(Engine.GetBlogDescription()) %></description>
<generator><%= Engine.GetVersion() %></generator>
<% foreach (var post in posts) { string link = Html.Encode(Engine.GetSiteUrl(false) + Url.URL_PostUrl(post)); %>
<item><title><%= Html.Encode(post.PostTitle) %></title><link><%= link %></link><guid><%= link %></guid><pubDate><%= Engine.GetFormateDateForRss(post.PostTimeGMT) %></pubDate><comments><%= link %>#comments</comments>
<description><%= Html.Encode(full ? post.PostContent : Engine.GetSummaryText(post.PostContent, 200)) %></description></item>
<% } %>
</channel></rss>
<% } else { %>
<feed xmlns="http://www.w3.org/2005/Atom">
<title><%= Html.Encode(Engine.GetBlogName()) %></title>
<subtitle><%= Html.Encode(Engine.GetBlogDescription()) %></subtitle>
<link href="<%= Html.Encode(Engine.GetSiteUrl(true)) %>" />
<id><%= Html.Encode(Engine.GetSiteUrl(true)) %></id>
<updated><%= Engine.GetFormateDateForUseXml(posts.Count > 0 ? posts[0].ModifiedTimeGMT : DateTime.UtcNow) %></updated>
<generator><%= Engine.GetVersion() %></generator>
<% foreach (var post in posts) { string link = Html.Encode(Engine.GetSiteUrl(false) + Url.URL_PostUrl(post)); %>
<entry><title><%= Html.Encode(post.PostTitle) %></title><link href="<%= link %>" /><id><%= link %></id><published><%= Engine.GetFormateDateForUseXml(post.PostTimeGMT) %></published><updated><%= Engine.GetFormateDateForUseXml(post.ModifiedTimeGMT) %></updated>
<content type="html"><%= Html.Encode(full ? post.PostContent : Engine.GetSummaryText(post.PostContent, 200)) %></content></entry>
<% } %>
</feed>
<% } %>
