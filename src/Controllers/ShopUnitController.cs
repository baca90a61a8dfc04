/*
 * Serves the shop unit screens: add, paged listing with optional filters, lookup through
 * Shop_Unit_GL.GetListByPY returned as JSON, edit and delete, each delegating to static
 * Shop_Unit_GL methods. Add and edit first recompute Unit_PY from Unit with
 * pyHelper.GetFirstLetter, so the stored value follows the name. The filtered POST search keeps
 * its filters in TempData, so later page requests that send only a page number still apply them.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;
using ShopPrice.Models.Entities;
using ShopPrice.Models;
using ShopPrice.Models.BusinessModels;
using ShopPrice.Helper;

namespace ShopPrice.Controllers
{
    public class ShopUnitController : Controller
    {
        public ActionResult AddShopUnit() {
            return View();
        }

        [ AcceptVerbs(HttpVerbs.Post)]
        public ActionResult AddShopUnit(Shop_Unit shopUnit) {
            shopUnit.Unit_PY = pyHelper.GetFirstLetter(shopUnit.Unit);
            bool isSuccess = Shop_Unit_GL.AddShopUnit(shopUnit);
            if (isSuccess)
                return Content("true");
            else return Content("false");
        }

        /// <summary>
        /// 无参数就代表全部数据
        /// </summary>
        /// <returns></returns>
        public ActionResult SearchUnit(int? id)
        {
                int pagesize = 10;
                int count;
                // The id route value is the page number, 1 when absent; no filters apply and each
                // page holds ten rows, with count receiving the total row count.
                PaginatedList<Shop_Unit> list = new PaginatedList<Shop_Unit>(Shop_Unit_GL.GetListShopUnit(null,null,null,pagesize,id??1,out count),id.HasValue?id.Value:1, pagesize, count);
                return View(list);
        }
        /// <summary>
        /// 带查询条件传递
        /// </summary>
        /// <param name="Unit"></param>
        /// <param name="Position"></param>
        /// <param name="Business_Scope"></param>
        /// <returns></returns>
        [AcceptVerbs(HttpVerbs.Post)]
        public ActionResult SearchUnit(string Unit, string Position, string Business_Scope,int? id)
        {
            int count;

            // Pager requests post only the page number, so a null filter means "reuse the last
            // one": it is read from TempData and written back so it survives into the next request
            // as well.
            if (TempData["Unit"] != null && Unit == null)
            {
                Unit = TempData["Unit"].ToString().Trim();
                TempData["Unit"] = Unit;
            }
            if (TempData["Position"] != null && Position == null)
            {
                Position = TempData["Position"].ToString().Trim();
                TempData["Position"] = Position;
            }
            if (TempData["Business_Scope"] != null && Business_Scope == null)
            {
                Business_Scope = TempData["Business_Scope"].ToString().Trim();
                TempData["Business_Scope"] = Business_Scope;
            }
            // An empty field clears that filter by turning it into null; any other value,
            // including null, is stored for the next page request.
            if (Unit == "") Unit = null; else TempData["Unit"] = Unit;
            if (Position == "") Position = null; else TempData["Position"] = Position;
            if (Business_Scope == "") Business_Scope = null; else TempData["Business_Scope"] = Business_Scope;
            PaginatedList<Shop_Unit> list = new PaginatedList<Shop_Unit>(Shop_Unit_GL.GetListShopUnit(Unit, Position, Business_Scope, 10, id??1, out count),id.HasValue?id.Value:1, 10, count);
            // A non-empty Extens makes RenvevikPager, when the page info has no Filter and no
            // ActionName, render Ajax POST page links instead of plain links.
            list.Page.Extens = "extens";
            return PartialView("list",list);
        }


        /// <summary>
        /// 拼音查询
        /// </summary>
        /// <param name="q"></param>
        /// <returns></returns>
        public ActionResult SearchByPY(string q)
        {
            List<Shop_Unit> list = Shop_Unit_GL.GetListByPY(q);
            // AllowGet is needed because MVC refuses to return JSON to GET requests by default.
            return Json(list, JsonRequestBehavior.AllowGet);
        }
        [AcceptVerbs(HttpVerbs.Post)]
        public ActionResult Edit([Bind(Prefix = "E")] Shop_Unit shopUnit)
        {
            shopUnit.Unit_PY = pyHelper.GetFirstLetter(shopUnit.Unit);
            Shop_Unit_GL.Edit(shopUnit);
            // A null result makes MVC send an empty response.
            return null;
        }

        [AcceptVerbs(HttpVerbs.Post)]
        public ActionResult Delete(int numID)
        {
            Shop_Unit_GL.Delete(numID);
            return null;
        }
    }
}
