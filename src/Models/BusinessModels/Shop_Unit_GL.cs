/*
 * Reads and writes Shop_Unit rows in the SQLite database named by the ShopPrice connection string.
 * Each public method opens its own connection, and Command binds the given values in order as @p0,
 * @p1 and so on. The command is then run through Execute or its rows are mapped through Read. The
 * static constructor creates the table before any other member runs. The paged search and its
 * count share one WHERE clause, so both see the same rows.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using Mono.Data.Sqlite;
using ShopPrice.Models.Entities;

namespace ShopPrice.Models.BusinessModels
{
    /// <summary>
    /// 商铺单位的数据访问，数据库是 Web.config 中的 ShopPrice（SQLite）
    /// </summary>
    public static class Shop_Unit_GL
    {
        // @p0 单位、@p1 位置、@p2 经营范围，为 null 的条件不参与查询
        private const string Where = " WHERE (@p0 IS NULL OR Unit LIKE '%' || @p0 || '%') AND (@p1 IS NULL OR Position LIKE '%' || @p1 || '%')"
            + " AND (@p2 IS NULL OR Business_Scope LIKE '%' || @p2 || '%')";

        // 表不存在时建表，每个进程只在第一次使用时做一次
        static Shop_Unit_GL()
        {
            // This runs before the first member is used, so every method may assume the table
            // exists; IF NOT EXISTS keeps an existing table and its rows.
            Execute("CREATE TABLE IF NOT EXISTS Shop_Unit (numID INTEGER PRIMARY KEY AUTOINCREMENT, Unit TEXT NOT NULL,"
                + " Unit_PY TEXT, Position TEXT, Business_Scope TEXT)");
        }

        public static bool AddShopUnit(Shop_Unit shopUnit)
        {
            try
            {
                // Unit is NOT NULL, so a null Unit fails the insert with a SqliteException, and
                // the method answers false instead of throwing.
                Execute("INSERT INTO Shop_Unit (Unit, Unit_PY, Position, Business_Scope) VALUES (@p0, @p1, @p2, @p3)",
                    shopUnit.Unit, shopUnit.Unit_PY, shopUnit.Position, shopUnit.Business_Scope);
                return true;
            }
            catch (SqliteException)
            {
                return false;
            }
        }

        /// <summary>
        /// 按条件分页查询，count 是符合条件的总数
        /// </summary>
        public static List<Shop_Unit> GetListShopUnit(string unit, string position, string businessScope, int pageSize, int pageIndex, out int count)
        {
            using (SqliteConnection conn = Open())
            {
                // The count binds the same first three values as the page query, so count is the
                // number of filtered rows across all pages. A null filter is bound as NULL and its
                // condition drops out.
                count = Convert.ToInt32(Command(conn, "SELECT COUNT(*) FROM Shop_Unit" + Where, unit, position, businessScope).ExecuteScalar());
                // pageIndex is 1-based: page 2 at 10 per page gives OFFSET 10, which returns rows
                // 11 to 20 in numID order.
                return Read(Command(conn, "SELECT * FROM Shop_Unit" + Where + " ORDER BY numID LIMIT @p3 OFFSET @p4",
                    unit, position, businessScope, pageSize, (pageIndex - 1) * pageSize));
            }
        }

        /// <summary>
        /// 拼音首字母以 q 开头的单位
        /// </summary>
        public static List<Shop_Unit> GetListByPY(string q)
        {
            // The '%' is appended in SQL, so q=WXS finds WXSC; a null q makes the pattern NULL,
            // and then no row matches.
            using (SqliteConnection conn = Open())
                return Read(Command(conn, "SELECT * FROM Shop_Unit WHERE Unit_PY LIKE @p0 || '%' ORDER BY numID", q));
        }

        public static void Edit(Shop_Unit shopUnit)
        {
            // numID is bound as @p0 for the WHERE clause; an id with no row updates nothing and
            // raises no error.
            Execute("UPDATE Shop_Unit SET Unit = @p1, Unit_PY = @p2, Position = @p3, Business_Scope = @p4 WHERE numID = @p0",
                shopUnit.numID, shopUnit.Unit, shopUnit.Unit_PY, shopUnit.Position, shopUnit.Business_Scope);
        }

        public static void Delete(int numID)
        {
            Execute("DELETE FROM Shop_Unit WHERE numID = @p0", numID);
        }

        private static SqliteConnection Open()
        {
            SqliteConnection conn = new SqliteConnection(ConfigurationManager.ConnectionStrings["ShopPrice"].ConnectionString);
            conn.Open();
            return conn;
        }

        private static SqliteCommand Command(SqliteConnection conn, string sql, params object[] values)
        {
            SqliteCommand cmd = new SqliteCommand(sql, conn);
            for (int i = 0; i < values.Length; i++)
                cmd.Parameters.AddWithValue("@p" + i, values[i] ?? DBNull.Value);
            return cmd;
        }

        private static void Execute(string sql, params object[] values)
        {
            using (SqliteConnection conn = Open())
                Command(conn, sql, values).ExecuteNonQuery();
        }

        private static List<Shop_Unit> Read(SqliteCommand cmd)
        {
            List<Shop_Unit> list = new List<Shop_Unit>();
            // The reader needs the command's connection to stay open, so callers call Read inside
            // their using block. NULL text columns become null through the as casts.
            using (SqliteDataReader reader = cmd.ExecuteReader())
                while (reader.Read())
                    list.Add(new Shop_Unit
                    {
                        numID = Convert.ToInt32(reader["numID"]),
                        Unit = reader["Unit"] as string,
                        Unit_PY = reader["Unit_PY"] as string,
                        Position = reader["Position"] as string,
                        Business_Scope = reader["Business_Scope"] as string
                    });
            return list;
        }
    }
}
