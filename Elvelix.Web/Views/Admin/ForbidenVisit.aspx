<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage" %>
<html>
<head><title>没有权限</title></head>
<body>
<h1>抱歉，你没有权限访问此页面！</h1>
<p><a href="<%= Url.URL_SiteAdminUrl() %>">返回管理首页</a></p>
</body>
</html>
