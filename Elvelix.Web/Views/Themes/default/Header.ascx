<%@ Control Language="C#" Inherits="Elvelix.Mvc.ViewEngineControl" %>
<% var named = Model as Elvelix.Mvc.ViewModels.NamedViewModel; %>
<!DOCTYPE html>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title><%= Engine.GetTitle(named == null ? null : named.ViewTitle) %></title>
<%= Engine.HeadInfoPartial() %>
</head>
<body>
<h1><%= Engine.HomeLinkPartial(Html.Encode(Engine.GetBlogName())) %></h1>
<p><%= Html.Encode(Engine.GetBlogDescription()) %></p>
<ul><%= Engine.SiteAdmin() %><%= Engine.Post.PageListPartial() %></ul>
<form method="get" action="<%= Engine.GetSiteUrl(false) + Url.RouteUrl("PageOfPostsBySearch", new { pageNumber = 1 }) %>"><input type="text" name="key" value="<%= Html.Encode(Request.QueryString["key"]) %>" /> <input type="submit" value="搜索" /></form>
<hr />
