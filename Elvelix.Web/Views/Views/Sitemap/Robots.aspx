<%@ Page Language="C#" Inherits="Elvelix.Mvc.ViewEnginePage" ContentType="text/plain" %>User-agent: *
Disallow: /xp-admin/
Sitemap: <%= Engine.GetSitemapPath() %>
