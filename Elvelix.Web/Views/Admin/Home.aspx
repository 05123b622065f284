<%@ Page Language="C#" Inherits="Elvelix.Mvc.ViewEnginePage<HomeViewModel>" %>
<html>
<head><title><%= Engine.GetAdminTitle("控制板") %></title></head>
<body>
<% Html.RenderPartial("AdminMenu"); %>
<h1>控制板</h1>
<table>
<tr><td>文章</td><td id="PostCount"><%= Model.PostCount %></td><td>评论</td><td id="CommentCount"><%= Model.CommentCount %></td></tr>
<tr><td>页面</td><td id="PagesCount"><%= Model.PagesCount %></td><td>已批准</td><td id="ApprovedCount"><%= Model.ApprovedCount %></td></tr>
<tr><td>分类</td><td id="CategoryCount"><%= Model.CategoryCount %></td><td>待审核</td><td id="PendingCount"><%= Model.PendingCount %></td></tr>
<tr><td>标签</td><td id="TagCount"><%= Model.TagCount %></td><td>垃圾评论</td><td id="SpamCount"><%= Model.SpamCount %></td></tr>
</table>
<h2>最新评论</h2>
<ul><% foreach (var c in Model.RecentComments) { %><li><%= Html.Encode(c.Author) %>: <%= Html.Encode(c.CommentContent) %></li><% } %></ul>
<h2>最新文章</h2>
<ul><% foreach (var p in Model.RecentPosts) { %><li><%= Html.Encode(p.PostTitle) %></li><% } %></ul>
<h2>最新草稿</h2>
<ul><% foreach (var p in Model.RecentDrafts) { %><li><%= Html.Encode(p.PostTitle) %></li><% } %></ul>
</body>
</html>
