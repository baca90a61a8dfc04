/*
 * Holds one Shop_Unit row, one property per table column; Shop_Unit_GL fills it by column name.
 */
namespace ShopPrice.Models.Entities
{
    /// <summary>
    /// 商铺单位
    /// </summary>
    public class Shop_Unit
    {
        public int numID { get; set; }
        public string Unit { get; set; }
        public string Unit_PY { get; set; }
        public string Position { get; set; }
        public string Business_Scope { get; set; }
    }
}
