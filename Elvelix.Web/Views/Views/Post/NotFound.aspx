<%@ Page Language="C#" Inherits="Elvelix.Mvc.ViewEnginePage<Elvelix.Mvc.ViewModels.NamedViewModel>" %>
<% Html.RenderPartial("Header"); %>
<h2>404</h2>
<p>您访问的页面不存在。</p>
<% Html.RenderPartial("Footer"); %>
