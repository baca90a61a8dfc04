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
    <div id="divupdate"><% Html.RenderPartial("list", Model); %></div>
</body>
</html>
