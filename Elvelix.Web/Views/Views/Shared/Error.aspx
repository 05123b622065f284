<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage" %>
<html>
<head><title><%= Html.Encode(ViewData["Title"]) %></title></head>
<body>
<h1><%= Html.Encode(ViewData["Title"]) %></h1>
<p><%= Html.Encode(ViewData["Message"]) %></p>
<pre><%= Html.Encode(ViewData["StackTrace"]) %></pre>
</body>
</html>
