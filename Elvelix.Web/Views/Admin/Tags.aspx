<%@ Page Language="C#" Inherits="Elvelix.Mvc.ViewEnginePage<TagManageViewModel>" %>
<html>
<head><title><%= Engine.GetAdminTitle("标签") %></title></head>
<body>
<% Html.RenderPartial("AdminMenu"); %>
<h1>标签</h1>
<p id="tagCloud"><% foreach (var c in Model.TagClouds) { %><a style="font-size: <%= c.FontSize %>pt" href="<%= Url.Action("Posts", new { tag = c.Tag.ID }) %>"><%= Html.Encode(c.Tag.TermName) %></a> <% } %></p>
<% Html.RenderPartial("TermRows", Model.Tags, new System.Web.Mvc.ViewDataDictionary { { "ListUrl", Url.Action("Posts") + "?tag=" } }); %>
<p><%= Engine.PagerPartial(3, Model.PageNumber, Model.PageCount, "<a class='{0}' href='?pageid={1}'>{2}</a>") %></p>
<h2>添加标签</h2>
<form method="post" action="<%= Url.Action("AddTerm") %>"><input type="hidden" name="type" value="tags" />
<p>名称 <input name="term_name" /> 短名称 <input name="term_short_name" /> 描述 <input name="term_description" /> <input type="submit" value="添加标签" /></p>
</form>
</body>
</html>
