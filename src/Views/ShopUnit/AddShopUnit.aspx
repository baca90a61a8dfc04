<%@ Page Language="C#" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>添加单位</title>
    <script src="<%= Url.Content("~/node_modules/jquery/dist/jquery.min.js") %>"></script>
    <script src="<%= Url.Content("~/node_modules/jquery-ajax-unobtrusive/dist/jquery.unobtrusive-ajax.min.js") %>"></script>
</head>
<body>
    <h1>添加单位</h1>
    <% using (Ajax.BeginForm("AddShopUnit", new AjaxOptions { UpdateTargetId = "result" })) { %>
        单位 <input name="Unit" /> 位置 <input name="Position" /> 经营范围 <input name="Business_Scope" />
        <input type="submit" value="添加" /> <span id="result"></span>
    <% } %>
    <%= Html.ActionLink("单位列表", "SearchUnit") %>
</body>
</html>
