/*
 * Builds DataView RowFilter strings that match the search text anywhere inside a column's value.
 * Each column is converted to a string first, so numeric columns can be searched with LIKE, and
 * BuildLikeFilter joins the tests for two columns with OR.
 */
using System;
using System.Data;

namespace TruckSTD_weight
{
    /// <summary>
    /// ค้นหา LIKE ใน DataView — ใช้ Convert เพื่อรองรับ column ที่เป็นตัวเลข
    /// </summary>
    public static class cs_searchFilter
    {
        public static string BuildLikeFilter(string column1, string column2, string searchText)
        {
            if (string.IsNullOrEmpty(searchText))
            {
                return string.Empty;
            }
            return BuildColumnLike(column1, searchText) + " OR " + BuildColumnLike(column2, searchText);
        }

        public static string BuildColumnLike(string columnName, string searchText)
        {
            if (string.IsNullOrEmpty(columnName))
            {
                return string.Empty;
            }
            if (string.IsNullOrEmpty(searchText))
            {
                return string.Empty;
            }

            string escaped = EscapeRowFilterValue(searchText);
            // Example: column weight_no with text 12 gives "Convert(weight_no, 'System.String')
            // LIKE '%12%'".
            return "Convert(" + columnName + ", 'System.String') LIKE '%" + escaped + "%'";
        }

        /// <summary>
        /// Escape ค่าสำหรับ RowFilter expression ของ DataView
        /// </summary>
        private static string EscapeRowFilterValue(string value)
        {
            if (value == null)
            {
                return string.Empty;
            }

            // Single quotes are doubled first, and '[' is bracketed before '%' and '*', so the
            // brackets added for those wildcards are not escaped a second time. For example, 50%'
            // becomes 50[%]''.
            string escaped = value
                .Replace("'", "''")
                .Replace("[", "[[]")
                .Replace("%", "[%]")
                .Replace("*", "[*]");
            return escaped;
        }
    }
}
