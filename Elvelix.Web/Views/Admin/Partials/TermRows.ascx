<%@ Control Language="C#" Inherits="System.Web.Mvc.ViewUserControl<System.Collections.Generic.IList<Elvelix.Interface.Model.IView_TermClassifyStat>>" %>
<%-- Rows of tags or categories, each editable in place (AjaxUpdateTerm) and deletable (DeleteTerm); ViewData["ListUrl"] lists the term's objects. --%>
<table>
<tr><th>名称</th><th>短名称</th><th>描述</th><th>数量</th><th></th></tr>
<% foreach (var t in Model) { %>
<tr class="term" id="term-<%= t.ID %>"><td><input name="term_name" value="<%= Html.Encode(t.TermName) %>" /></td>
<td><input name="term_short_name" value="<%= Html.Encode(t.TermShortName) %>" /></td>
<td><input name="term_description" value="<%= Html.Encode(t.TermDescription) %>" /></td>
<td><a href="<%= ViewData["ListUrl"] %><%= t.ID %>"><%= t.ObjectCount ?? 0 %></a></td>
<td><input type="button" value="保存" onclick="var d = fields(this.parentNode.parentNode); d.id = <%= t.ID %>; post('AjaxUpdateTerm', d);" />
<input type="button" value="删除" onclick="post('DeleteTerm', { id: <%= t.ID %> }, function () { location.reload(); });" /></td></tr>
<% } %>
</table>
