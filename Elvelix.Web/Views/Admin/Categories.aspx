<%@ Page Language="C#" Inherits="Elvelix.Mvc.ViewEnginePage<CategoryManageViewModel>" %>
<html>
<head><title><%= Engine.GetAdminTitle(Model.Container + "分类") %></title></head>
<body>
<% Html.RenderPartial("AdminMenu"); %>
<h1><%= Model.Container %>分类</h1>
<p><a href="<%= Url.Action("Categories", new { type = "post" }) %>">文章分类</a> | <a href="<%= Url.Action("Categories", new { type = "links" }) %>">链接分类</a></p>
<% Html.RenderPartial("TermRows", Model.Categories, new System.Web.Mvc.ViewDataDictionary { { "ListUrl", Url.Action(Model.CategoryType == "post" ? "Posts" : "Links") + "?cat=" } }); %>
<p><%= Engine.PagerPartial(3, Model.PageNumber, Model.PageCount, "<a class='{0}' href='?type=" + Model.CategoryType + "&amp;page_id={1}'>{2}</a>") %></p>
<h2>添加分类</h2>
<form method="post" action="<%= Url.Action("AddTerm") %>"><input type="hidden" name="type" value="<%= Html.Encode(Model.CategoryType) %>" />
<p>名称 <input name="term_name" /> 短名称 <input name="term_short_name" /> 描述 <input name="term_description" /> <input type="submit" value="添加分类" /></p>
</form>
</body>
</html>
