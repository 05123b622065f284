<%@ Page Language="C#" Inherits="Elvelix.Mvc.ViewEnginePage<Elvelix.Mvc.ViewModels.ViewModel>" ContentType="text/xml" %><%@ Import Namespace="System.Collections.Generic" %><%@ Import Namespace="Elvelix.Interface.Model" %><?xml version="1.0" encoding="utf-8"?>
<urlset xmlns="http://www.sitemaps.org/schemas/sitemap/0.9">
<url><loc><%= Html.Encode(Engine.GetSiteUrl(true)) %></loc></url>
<% foreach (var post in Model.GetItem<IList<IPosts>>("PostList")) { %>
<url><loc><%= Html.Encode(Engine.GetSiteUrl(false) + Url.URL_PostUrl(post)) %></loc><lastmod><%= Engine.GetFormateDateForUseXml(post.ModifiedTimeGMT) %></lastmod></url>
<% } %>
<% foreach (var category in Model.GetItem<IList<IView_TermClassifyStat>>("PostCategoryList")) { %>
<url><loc><%= Html.Encode(Engine.GetSiteUrl(false) + Url.URL_CategoryUrl(category)) %></loc></url>
<% } %>
<% foreach (var tag in Model.GetItem<IList<IView_TermClassifyStat>>("TagList")) { %>
<url><loc><%= Html.Encode(Engine.GetSiteUrl(false) + Url.URL_TagUrl(tag)) %></loc></url>
<% } %>
</urlset>
