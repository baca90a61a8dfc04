<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage<ShopPrice.Helper.PaginatedList<ShopPrice.Models.Entities.Shop_Unit>>" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>商铺单位</title>
    <script src="<%= Url.Content("~/node_modules/jquery/dist/jquery.min.js") %>"></script>
    <script src="<%= Url.Content("~/node_modules/jquery-ajax-unobtrusive/dist/jquery.unobtrusive-ajax.min.js") %>"></script>
</head>
<body>
    <h1>商铺单位</h1>
    <%= Html.ActionLink("添加单位", "AddShopUnit") %>
    <form action="<%= Url.Action("SearchByPY") %>" method="get">拼音首字母 <input name="q" /> <input type="submit" value="拼音查询" /></form>
    <% using (Ajax.BeginForm("SearchUnit", new { id = 1 }, new AjaxOptions { UpdateTargetId = "divupdate" })) { %>
        单位 <input name="Unit" /> 位置 <input name="Position" /> 经营范围 <input name="Business_Scope" /> <input type="submit" value="查询" />
    <% } %>
    <div id="divupdate"><% Html.RenderPartial("list", Model); %></div>
</body>
</html>
