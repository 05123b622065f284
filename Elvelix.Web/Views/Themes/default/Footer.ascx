<%@ Control Language="C#" Inherits="Elvelix.Mvc.ViewEngineControl" %>
<hr />
<h3>最近文章</h3>
<ul><%= Engine.Post.PostOfRecentListPartial(10) %></ul>
<h3>热门文章</h3>
<ul><%= Engine.Post.HotPostListPartial(10) %></ul>
<h3>链接</h3>
<% foreach (var links in Engine.Links.GetAllLinks()) { %>
<h4><%= Html.Encode(links.LinkCatetory.TermName) %></h4>
<ul><%= Engine.Links.LinkPartial(links) %></ul>
<% } %>
<h3>分类</h3>
<ul><%= Engine.Term.PostCategoryListPartial(true) %></ul>
<h3>标签</h3>
<p><%= Engine.Term.TagCloudPartial() %></p>
<h3>存档</h3>
<ul><% foreach (var date in Engine.Post.GetPostDateList()) { %>
<li><a href="<%= Engine.GetSiteUrl(false) + Url.URL_PostArchiveUrl(date) %>"><%= date.ToString("yyyy-MM") %></a> (<a href="<%= Engine.GetSiteUrl(false) + Url.URL_SiteMapUrl(date.Year, date.Month) %>">站点地图</a>)</li>
<% } %></ul>
<p><a href="<%= Engine.GetRssUrl() %>">RSS</a> | <a href="<%= Engine.GetAtomUrl() %>">Atom</a> | <a href="<%= Engine.GetSiteUrl(false) + Url.RouteUrl("FormatedComments", new { dataFormat = "RSS" }) %>">评论 RSS</a> | <a href="<%= Engine.GetSitemapPath() %>">sitemap.xml</a></p>
<p><%= Engine.GetVersion() %></p>
</body>
</html>
