<%@ Control Language="C#" Inherits="Elvelix.Mvc.ViewEngineControl" %>
<p><a href="<%= Url.URL_SiteAdminUrl() %>">控制板</a> |
<a href="<%= Url.Action("Posts") %>">文章</a> <a href="<%= Url.Action("PostDeal", new { type = "new" }) %>">写文章</a> |
<a href="<%= Url.Action("Pages") %>">页面</a> <a href="<%= Url.Action("PageDeal", new { type = "new" }) %>">写页面</a> |
<a href="<%= Url.Action("Categories") %>">分类</a> <a href="<%= Url.Action("Tags") %>">标签</a> |
<a href="<%= Url.Action("Links") %>">链接</a> <a href="<%= Url.Action("Categories", new { type = "links" }) %>">链接分类</a> |
<a href="<%= Url.Action("Comments") %>">评论</a> |
<a href="<%= Url.Action("Users") %>">用户</a> <a href="<%= Url.Action("UserDeal", new { type = "my" }) %>">我的资料</a> |
设置: <a href="<%= Url.Action("Config", new { type = "normal" }) %>">常规</a> <a href="<%= Url.Action("Config", new { type = "readingset" }) %>">阅读</a> <a href="<%= Url.Action("Config", new { type = "comment" }) %>">评论</a> <a href="<%= Url.Action("Config", new { type = "mail" }) %>">邮件</a> <a href="<%= Url.Action("Config", new { type = "rewriting" }) %>">URL重写</a> <a href="<%= Url.Action("Config", new { type = "cache" }) %>">缓存</a> |
<a href="<%= Url.Action("Themes") %>">主题</a> |
<%= Html.Encode(Engine.GetUser().DisplayName ?? Engine.GetUser().UserName) %> <a href="<%= Url.URL_SignOutUrl() %>">退出</a></p>
<p id="msg"></p>
<script type="text/javascript">
// Posts name/value pairs to a JSON action of the admin centre and shows its answer; done(r) runs on success.
function post(action, data, done) {
  var x = new XMLHttpRequest(), q = [];
  for (var k in data) q.push(encodeURIComponent(k) + '=' + encodeURIComponent(data[k]));
  x.open('POST', '<%= Url.URL_SiteAdminUrl() %>/' + action);
  x.setRequestHeader('Content-Type', 'application/x-www-form-urlencoded');
  x.onload = function () {
    var r; try { r = JSON.parse(x.responseText); } catch (e) { r = { success: false, error: x.status + ' ' + x.statusText }; }
    document.getElementById('msg').textContent = r.success && !r.error ? '操作成功' : '错误：' + r.error;
    if (r.success && done) done(r);
  };
  x.send(q.join('&'));
}
// The named fields inside an element (a form or a table row); a checkbox gives True or False, a radio button its value if checked.
function fields(el) {
  var d = {}, es = el.querySelectorAll('[name]');
  for (var i = 0; i < es.length; i++) if (es[i].type != 'radio' || es[i].checked) d[es[i].name] = es[i].type == 'checkbox' ? (es[i].checked ? 'True' : 'False') : es[i].value;
  return d;
}
</script>
