// Stand-in for SQL Server (see Program.cs): T-SQL -> SQLite text, and SQLite results -> typed TDS result sets.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Numerics;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace SqlServerStub
{
    sealed partial class Engine
    {
        /// <summary>
        /// Rewrites tokenized T-SQL into SQLite text and sends SQLite results back as typed
        /// COLMETADATA and ROW tokens after reading every row into memory. A column's type comes
        /// from the declared type of its base column when SQLite reports one, and otherwise from
        /// the values returned. The type can therefore change with the data, unlike SQL Server,
        /// where the query alone fixes it.
        /// </summary>
        const string Now = "strftime('%Y-%m-%d %H:%M:%f','now','localtime')";
        const string UserTables = "name NOT LIKE 'sqlite\\_%' ESCAPE '\\' AND name NOT LIKE 'sys\\_%' ESCAPE '\\'";
        const string AllColumns = "main.sqlite_master m, pragma_table_info(m.name) p WHERE m.type IN ('table','view')";

        /// <summary>Catalog views as SQLite subqueries over sqlite_master / pragma_table_info and the principals tables.</summary>
        static readonly Dictionary<string, string> SysViews = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { "sys.columns", "(SELECT m.name COLLATE NOCASE AS object_id, p.name COLLATE NOCASE AS name, p.cid + 1 AS column_id, " +
                             "1 - p.\"notnull\" AS is_nullable, p.type AS type_name FROM " + AllColumns + ")" },
            { "sys.tables", "(SELECT name COLLATE NOCASE AS name, name COLLATE NOCASE AS object_id, 'U' AS type FROM main.sqlite_master " +
                            "WHERE type = 'table' AND " + UserTables + ")" },
            { "sys.objects", "(SELECT name COLLATE NOCASE AS name, name COLLATE NOCASE AS object_id, CASE type WHEN 'table' THEN 'U' ELSE 'V' END " +
                             "AS type FROM main.sqlite_master WHERE type IN ('table','view') AND " + UserTables + ")" },
            { "sys.server_principals", "srv.server_principals" },
            { "sys.sql_logins", "srv.server_principals" },
            { "sys.database_principals", "main.sys_database_principals" },
            { "sys.databases", "(SELECT name, rowid AS database_id, physical_name FROM srv.databases)" },
            { "INFORMATION_SCHEMA.TABLES", "(SELECT 'dbo' AS TABLE_SCHEMA, name COLLATE NOCASE AS TABLE_NAME, CASE type WHEN 'view' THEN 'VIEW' " +
                                           "ELSE 'BASE TABLE' END AS TABLE_TYPE FROM main.sqlite_master WHERE type IN ('table','view') AND " + UserTables + ")" },
            { "INFORMATION_SCHEMA.COLUMNS", "(SELECT 'dbo' AS TABLE_SCHEMA, m.name COLLATE NOCASE AS TABLE_NAME, p.name COLLATE NOCASE AS COLUMN_NAME, " +
                                            "p.cid + 1 AS ORDINAL_POSITION, lower(CASE WHEN instr(p.type, '(') > 0 THEN substr(p.type, 1, instr(p.type, '(') - 1) " +
                                            "ELSE p.type END) AS DATA_TYPE, CASE p.\"notnull\" WHEN 0 THEN 'YES' ELSE 'NO' END AS IS_NULLABLE FROM " + AllColumns + ")" },
        };

        /// <summary>
        /// LEN becomes SQLite length, which counts trailing spaces; SQL Server's LEN does not count
        /// them.
        /// </summary>
        static readonly Dictionary<string, string> Renames = new Dictionary<string, string>
        {
            { "ISNULL", "ifnull" }, { "LEN", "length" }, { "SUBSTRING", "substr" }, { "CEILING", "ceil" }
        };

        static Tok Raw(string s) { return new Tok(K.Raw, s); }
        static string Lit(string s) { return "'" + (s ?? "").Replace("'", "''") + "'"; }

        static int Match(List<Tok> s, int open)
        {
            int depth = 0;
            for (int i = open; i < s.Count; i++)
            {
                if (s[i].IsOp("(")) depth++;
                else if (s[i].IsOp(")") && --depth == 0) return i;
            }
            throw new SqlError(102, "Incorrect syntax near '('.", 15);
        }

        string Translate(List<Tok> s, string first)
        {
            var r = Rewrite(s, first);
            if (r.Count > 2 && r[0].Is("CREATE") && r[1].Is("TABLE")) r = CreateTable(r);
            return Lexer.Join(r);
        }

        /// <summary>Token-level T-SQL -> SQLite: dbo., catalog views, functions, TOP, table hints, + on strings.</summary>
        List<Tok> Rewrite(List<Tok> s, string first)
        {
            var r = new List<Tok>();
            for (int i = 0; i < s.Count; i++)
            {
                Tok k = s[i];
                bool word = k.Kind == K.Word;
                if ((word || k.Kind == K.Ident) && k.S.Equals("dbo", StringComparison.OrdinalIgnoreCase) && i + 1 < s.Count && s[i + 1].IsOp("."))
                { i++; continue; }
                string view;
                if (word && i + 2 < s.Count && s[i + 1].IsOp(".") && SysViews.TryGetValue(k.S + "." + s[i + 2].S, out view))
                { r.Add(Raw(view)); i += 2; continue; }
                if (k.Kind == K.Var && k.S.StartsWith("@@"))
                {
                    string v = k.S.ToUpperInvariant();
                    if (v == "@@IDENTITY") { r.Add(Raw("last_insert_rowid()")); continue; }
                    if (v == "@@ROWCOUNT") { r.Add(Raw("changes()")); continue; }
                    // @@TRANCOUNT is only ever 0 or 1 here, set by whether a transaction is open,
                    // whereas SQL Server counts nested BEGIN TRANSACTION levels.
                    if (v == "@@TRANCOUNT") { r.Add(Raw(tx == null ? "0" : "1")); continue; }
                }
                if (word && i + 1 < s.Count && s[i + 1].IsOp("(") && (i == 0 || !s[i - 1].IsOp(".")))
                {
                    int close = Match(s, i + 1);
                    string rep = Function(k.Up, close == i + 2 ? new List<List<Tok>>() : SplitTop(s, i + 2, close), first);
                    if (rep != null) { r.Add(Raw(rep)); i = close; continue; }
                    string renamed;
                    if (Renames.TryGetValue(k.Up, out renamed)) { r.Add(Raw(renamed)); continue; }
                }
                if (k.Is("CURRENT_TIMESTAMP")) { r.Add(Raw(Now)); continue; }
                if (k.Is("SYSTEM_USER") || k.Is("CURRENT_USER")) { r.Add(Raw(Lit(login))); continue; }
                if (k.Is("WITH") && i + 1 < s.Count && s[i + 1].IsOp("(")) { i = Match(s, i + 1); continue; }
                if (first == "CREATE" && (k.Is("CLUSTERED") || k.Is("NONCLUSTERED"))) continue;
                if (first == "CREATE" && (k.Is("ON") || k.Is("TEXTIMAGE_ON")) && i + 1 < s.Count &&
                    s[i + 1].S.Equals("PRIMARY", StringComparison.OrdinalIgnoreCase) &&
                    (i + 2 >= s.Count || s[i + 2].IsOp(",") || s[i + 2].IsOp(")") || s[i + 2].Is("TEXTIMAGE_ON")))
                { i++; continue; }
                if (k.IsOp("+") && (r.Count > 0 && r[r.Count - 1].Kind == K.Str || i + 1 < s.Count && s[i + 1].Kind == K.Str))
                { r.Add(new Tok(K.Op, "||")); continue; }
                r.Add(k);
            }
            TopToLimit(r);
            if (r.Count > 1 && r[0].Is("DELETE") && !r[1].Is("FROM")) r.Insert(1, new Tok(K.Word, "FROM"));
            if (r.Count > 1 && r[0].Is("INSERT") && !r[1].Is("INTO")) r.Insert(1, new Tok(K.Word, "INTO"));
            return r;
        }

        static string StrArg(List<List<Tok>> args, int i)
        {
            return args.Count > i && args[i].Count == 1 && args[i][0].Kind == K.Str ? args[i][0].S : null;
        }

        /// <summary>A T-SQL function call as SQLite text, or null to leave it as it is.</summary>
        string Function(string f, List<List<Tok>> args, string first)
        {
            Func<int, string> arg = i => Lexer.Join(Rewrite(args[i], first));
            switch (f)
            {
                case "GETDATE": case "SYSDATETIME": return Now;
                case "GETUTCDATE": case "SYSUTCDATETIME": return "strftime('%Y-%m-%d %H:%M:%f','now')";
                // Both give the last rowid inserted on this connection: the table named in
                // IDENT_CURRENT is ignored, whereas SQL Server returns that table's last identity
                // value from any session.
                case "SCOPE_IDENTITY": case "IDENT_CURRENT": return "last_insert_rowid()";
                // NEWID gives 32 lowercase hex digits with no hyphens, not the hyphenated
                // uniqueidentifier that SQL Server returns.
                case "NEWID": return "lower(hex(randomblob(16)))";
                // USER_NAME and CURRENT_USER give the login name here, and any id argument is
                // ignored, whereas SQL Server returns the database user name, such as dbo.
                case "SUSER_SNAME": case "SUSER_NAME": case "USER_NAME": return Lit(login);
                case "DB_NAME": return Lit(dbName);
                case "DB_ID": return "(SELECT rowid FROM srv.databases WHERE name = " + Lit(StrArg(args, 0) ?? dbName) + ")";
                case "CHARINDEX": return args.Count == 2 ? "instr(" + arg(1) + ", " + arg(0) + ")" : null;
                case "YEAR": return "CAST(strftime('%Y', " + arg(0) + ") AS INTEGER)";
                case "MONTH": return "CAST(strftime('%m', " + arg(0) + ") AS INTEGER)";
                case "DAY": return "CAST(strftime('%d', " + arg(0) + ") AS INTEGER)";
                case "CAST":
                    {
                        int at = args.Count == 1 ? args[0].FindLastIndex(k => k.Is("AS")) : -1;
                        return at < 0 ? null : Cast(Lexer.Join(Rewrite(args[0].Take(at).ToList(), first)), args[0][at + 1].Up);
                    }
                // CONVERT ignores its style argument, so CONVERT(varchar, d, 112) gives the value
                // as plain text rather than in SQL Server's styled format.
                case "CONVERT": return args.Count >= 2 ? Cast(arg(1), args[0][0].Up) : null;
                case "OBJECT_ID":
                    {
                        string name = StrArg(args, 0);
                        if (name == null) return null;
                        name = name.Substring(name.LastIndexOf('.') + 1).Trim('[', ']', '"');
                        string type = (StrArg(args, 1) ?? "").Trim().ToUpperInvariant();
                        string types = type == "U" ? "'table'" : type == "V" ? "'view'" : "'table','view','index','trigger'";
                        // OBJECT_ID gives the object's name as its id rather than an integer as in
                        // SQL Server; as there, it is NULL when no matching object exists.
                        return "(SELECT name FROM main.sqlite_master WHERE type IN (" + types + ") AND name = " + Lit(name) + " COLLATE NOCASE)";
                    }
                case "COL_LENGTH":
                    {
                        string table = StrArg(args, 0), column = StrArg(args, 1);
                        if (table == null || column == null) return null;
                        table = table.Substring(table.LastIndexOf('.') + 1).Trim('[', ']', '"');
                        // COL_LENGTH gives the number in the declared type's parentheses, or 8
                        // when there is none, so nvarchar(50) gives 50 and int gives 8. SQL Server
                        // returns the length in bytes, 100 and 4.
                        return "(SELECT CASE WHEN instr(type, '(') > 0 THEN CAST(substr(type, instr(type, '(') + 1) AS INTEGER) ELSE 8 END " +
                               "FROM pragma_table_info(" + Lit(table) + ") WHERE name = " + Lit(column) + " COLLATE NOCASE)";
                    }
                case "IS_ROLEMEMBER":
                    {
                        string role = StrArg(args, 0);
                        if (role == null) return null;
                        string member = StrArg(args, 1) != null ? Lit(StrArg(args, 1))
                            : "COALESCE((SELECT name FROM main.sys_database_principals WHERE login_name = " + Lit(login) + "), " + Lit(login) + ")";
                        return "(SELECT COUNT(*) FROM main.sys_role_members WHERE role = " + Lit(role) + " AND member = " + member + ")";
                    }
            }
            return null;
        }

        static string Cast(string expr, string type)
        {
            if (type.Contains("CHAR") || type.Contains("TEXT")) return "CAST(" + expr + " AS TEXT)";
            if (type.Contains("INT") || type == "BIT") return "CAST(" + expr + " AS INTEGER)";
            if (type == "DATE") return "date(" + expr + ")";
            if (type.Contains("DATE")) return "(" + expr + ")";
            return "CAST(" + expr + " AS REAL)";
        }

        /// <summary>SELECT [DISTINCT] TOP n / TOP (n) ... -> ... LIMIT n at the end of that SELECT.</summary>
        static void TopToLimit(List<Tok> r)
        {
            for (int i = 1; i < r.Count; i++)
            {
                if (!r[i].Is("TOP") || !(r[i - 1].Is("SELECT") || r[i - 1].Is("DISTINCT") || r[i - 1].Is("ALL")) || i + 1 >= r.Count) continue;
                List<Tok> n;
                if (r[i + 1].IsOp("("))
                {
                    int c = Match(r, i + 1);
                    n = r.GetRange(i + 1, c - i);
                    r.RemoveRange(i, c - i + 1);
                }
                else { n = new List<Tok> { r[i + 1] }; r.RemoveRange(i, 2); }
                // PERCENT is dropped, so TOP 10 PERCENT returns at most 10 rows, unlike SQL
                // Server, which returns that share of the rows.
                if (i < r.Count && r[i].Is("PERCENT")) r.RemoveAt(i);
                int depth = 0, e = i;
                for (; e < r.Count; e++)
                {
                    if (r[e].IsOp("(")) depth++;
                    else if (r[e].IsOp(")")) { if (depth == 0) break; depth--; }
                    else if (depth == 0 && r[e].IsOp(";")) break;
                }
                r.Insert(e, new Tok(K.Word, "LIMIT"));
                r.InsertRange(e + 1, n);
            }
        }

        static bool IsTextType(string up)
        {
            return up.Contains("CHAR") || up.Contains("TEXT") || up == "SYSNAME" || up == "XML" || up == "UNIQUEIDENTIFIER";
        }

        /// <summary>CREATE TABLE: IDENTITY -> INTEGER PRIMARY KEY AUTOINCREMENT, text columns COLLATE NOCASE (Thai_CI_AS is case-insensitive).</summary>
        List<Tok> CreateTable(List<Tok> r)
        {
            int open = r.FindIndex(k => k.IsOp("("));
            if (open < 0) return r;
            int close = Match(r, open);
            var defs = SplitTop(r, open + 1, close);
            string identity = defs.Where(d => d.Any(k => k.Is("IDENTITY"))).Select(d => d[0].S).FirstOrDefault();
            var o = r.Take(open + 1).ToList();
            foreach (var def in defs)
            {
                if (def.Count == 0) continue;
                var outDef = def;
                if (def[0].Is("INDEX")) continue;
                if (def[0].Is("CONSTRAINT") || def[0].Is("PRIMARY") || def[0].Is("UNIQUE") || def[0].Is("FOREIGN") || def[0].Is("CHECK"))
                {
                    if (identity != null && def.Any(k => k.Is("PRIMARY"))) continue;
                }
                else outDef = ColumnDef(def, identity);
                if (o.Count > open + 1) o.Add(new Tok(K.Op, ","));
                o.AddRange(outDef);
            }
            o.Add(new Tok(K.Op, ")"));
            return o;
        }

        static List<Tok> ColumnDef(List<Tok> def, string identity)
        {
            if (def.Count < 2 || def[1].Kind != K.Word && def[1].Kind != K.Ident || def[1].Is("AS")) return def;
            var o = new List<Tok> { def[0] };
            int i = 2;
            string args = "";
            if (i < def.Count && def[i].IsOp("("))
            {
                int c = Match(def, i);
                args = string.Concat(def.Skip(i).Take(c - i + 1).Select(k => k.S));
                if (args.Equals("(MAX)", StringComparison.OrdinalIgnoreCase)) args = "";
                i = c + 1;
            }
            bool isIdentity = identity != null && def[0].S == identity;
            o.Add(Raw(isIdentity ? "INTEGER" : def[1].S + args));
            if (!isIdentity && IsTextType(def[1].S.ToUpperInvariant())) { o.Add(new Tok(K.Word, "COLLATE")); o.Add(new Tok(K.Word, "NOCASE")); }
            for (; i < def.Count; i++)
            {
                Tok k = def[i];
                if (k.Is("IDENTITY")) { if (i + 1 < def.Count && def[i + 1].IsOp("(")) i = Match(def, i + 1); continue; }
                if (k.Is("COLLATE")) { i++; continue; }
                if (k.Is("ROWGUIDCOL") || k.Is("SPARSE")) continue;
                if (isIdentity && (k.Is("PRIMARY") || k.Is("KEY") || k.Is("ASC") || k.Is("DESC"))) continue;
                o.Add(k);
            }
            if (isIdentity) { o.Add(new Tok(K.Word, "PRIMARY")); o.Add(new Tok(K.Word, "KEY")); o.Add(new Tok(K.Word, "AUTOINCREMENT")); }
            return o;
        }

        // ---- result sets ----

        enum Ty { Str, I4, I8, Bit, F8, Dec, Dt, Bin }

        public static string FormatDate(DateTime d) { return d.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture); }

        static readonly string[] DateFormats =
        {
            "yyyy-MM-dd HH:mm:ss.fff", "yyyy-MM-dd HH:mm:ss.ff", "yyyy-MM-dd HH:mm:ss.f", "yyyy-MM-dd HH:mm:ss", "yyyy-MM-dd HH:mm",
            "yyyy-MM-dd", "yyyy-MM-ddTHH:mm:ss.fff", "yyyy-MM-ddTHH:mm:ss", "yyyy-MM-dd HH:mm:ss.fffffff", "yyyyMMdd", "yyyy/MM/dd HH:mm:ss", "yyyy/MM/dd"
        };

        // DATETIME values are stored as this text, so an expression column holding only such text is a datetime.
        static readonly Regex StoredDate = new Regex(@"^\d{4}-\d\d-\d\d \d\d:\d\d:\d\d\.\d{3}$");
        static readonly Regex PlainName = new Regex(@"^[\p{L}_#@][\p{L}\p{N}\p{Mn}_#@$ ]*$");

        string DeclaredType(string schema, string table, string column)
        {
            using (var cmd = conn.CreateCommand())
            {
                cmd.CommandText = "SELECT type FROM pragma_table_info(@t, @s) WHERE name = @c";
                cmd.Transaction = tx;
                cmd.Parameters.AddWithValue("@t", table);
                cmd.Parameters.AddWithValue("@s", string.IsNullOrEmpty(schema) ? "main" : schema);
                cmd.Parameters.AddWithValue("@c", column);
                return cmd.ExecuteScalar() as string;
            }
        }

        static Ty FromDecl(string decl, out int precision, out int scale)
        {
            precision = 18; scale = 0;
            string up = decl.ToUpperInvariant().Replace(" ", "");
            int paren = up.IndexOf('(');
            string bare = paren < 0 ? up : up.Substring(0, paren);
            if (IsTextType(bare)) return Ty.Str;
            if (bare.Contains("BIGINT")) return Ty.I8;
            if (bare.Contains("INT")) return Ty.I4;
            if (bare == "BIT" || bare.StartsWith("BOOL")) return Ty.Bit;
            if (bare.Contains("FLOA") || bare.Contains("REAL") || bare.Contains("DOUB")) return Ty.F8;
            if (bare.StartsWith("DEC") || bare.StartsWith("NUMERIC") || bare.Contains("MONEY"))
            {
                if (bare.Contains("MONEY")) { precision = 19; scale = 4; }
                var m = Regex.Match(up, @"\((\d+)(?:,(\d+))?\)");
                if (m.Success)
                {
                    precision = Math.Min(38, int.Parse(m.Groups[1].Value));
                    scale = m.Groups[2].Success ? Math.Min(precision, int.Parse(m.Groups[2].Value)) : 0;
                }
                return Ty.Dec;
            }
            if (bare.Contains("DATE")) return Ty.Dt;
            if (bare.Contains("BLOB") || bare.Contains("BINARY") || bare == "IMAGE") return Ty.Bin;
            return bare == "TIME" ? Ty.Str : (Ty)(-1);
        }

        static Ty Infer(List<object[]> rows, int i)
        {
            bool anyLong = false, anyDouble = false, anyString = false, anyBlob = false, big = false, dates = true;
            foreach (var row in rows)
            {
                object v = row[i];
                if (v is long) { anyLong = true; long l = (long)v; if (l < int.MinValue || l > int.MaxValue) big = true; }
                else if (v is double) anyDouble = true;
                else if (v is string) { anyString = true; dates = dates && StoredDate.IsMatch((string)v); }
                else if (v is byte[]) anyBlob = true;
            }
            if (anyString && dates && !anyLong && !anyDouble && !anyBlob) return Ty.Dt;
            if (anyString || (anyBlob && (anyLong || anyDouble))) return Ty.Str;
            if (anyBlob) return Ty.Bin;
            if (anyDouble) return Ty.F8;
            if (anyLong) return big ? Ty.I8 : Ty.I4;
            return Ty.Str;
        }

        static object Coerce(Ty ty, object v)
        {
            if (v == null || v is DBNull) return null;
            string s = v as string;
            double d;
            switch (ty)
            {
                case Ty.Str:
                    if (v is double) return ((double)v).ToString("R", CultureInfo.InvariantCulture);
                    if (v is byte[]) return Encoding.UTF8.GetString((byte[])v);
                    return Convert.ToString(v, CultureInfo.InvariantCulture);
                case Ty.Bin: return v as byte[] ?? Encoding.UTF8.GetBytes(Convert.ToString(v, CultureInfo.InvariantCulture));
                case Ty.Dt:
                    DateTime dt;
                    if (s != null)
                        return DateTime.TryParseExact(s.Trim(), DateFormats, CultureInfo.InvariantCulture, DateTimeStyles.None, out dt) ||
                               DateTime.TryParse(s, CultureInfo.InvariantCulture, DateTimeStyles.None, out dt) ? (object)dt : null;
                    if (v is long || v is double) return new DateTime(1900, 1, 1).AddDays(Convert.ToDouble(v));
                    return null;
                case Ty.Bit:
                    if (s != null)
                    {
                        s = s.Trim().ToLowerInvariant();
                        if (s == "true" || s == "yes") return true;
                        if (s == "false" || s == "no" || s == "") return false;
                        return double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out d) ? (object)(d != 0) : null;
                    }
                    return v is byte[] ? null : (object)(Convert.ToDouble(v) != 0);
            }
            if (v is byte[]) return null;
            if (s != null)
            {
                if (s.Trim() == "") d = 0;
                else if (!double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out d)) return null;
                if (ty == Ty.Dec) { decimal m; if (decimal.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out m)) return m; }
                v = d;
            }
            switch (ty)
            {
                case Ty.I4: case Ty.I8: return v is long ? v : (object)(long)Math.Truncate((double)v);
                case Ty.F8: return Convert.ToDouble(v);
                default: try { return Convert.ToDecimal(v); } catch (OverflowException) { return null; }
            }
        }

        /// <summary>Reads the whole result (so its types are known), then COLMETADATA and one ROW per row. Returns the row count.</summary>
        long WriteResult(SqliteDataReader r)
        {
            int n = r.FieldCount;
            var decl = new string[n];
            try
            {
                DataTable schema = r.GetSchemaTable();
                for (int i = 0; i < n; i++)
                {
                    string table = schema.Rows[i]["BaseTableName"] as string, column = schema.Rows[i]["BaseColumnName"] as string;
                    if (!string.IsNullOrEmpty(table) && !string.IsNullOrEmpty(column))
                        decl[i] = DeclaredType(schema.Rows[i]["BaseSchemaName"] as string, table, column) ?? "";
                }
            }
            catch (Exception ex) { Program.Log("schema lookup failed: " + ex.Message); }
            var names = Enumerable.Range(0, n).Select(r.GetName).ToArray();
            var rows = new List<object[]>();
            while (r.Read())
            {
                var v = new object[n];
                r.GetValues(v);
                rows.Add(v);
            }

            var types = new Ty[n];
            var prec = new int[n];
            var scale = new int[n];
            var plp = new bool[n];
            for (int i = 0; i < n; i++)
            {
                types[i] = decl[i] == null ? (Ty)(-1) : FromDecl(decl[i], out prec[i], out scale[i]);
                if ((int)types[i] < 0) types[i] = Infer(rows, i);
                if (types[i] == Ty.I4 && rows.Any(row => row[i] is long && ((long)row[i] < int.MinValue || (long)row[i] > int.MaxValue))) types[i] = Ty.I8;
                foreach (var row in rows) row[i] = Coerce(types[i], row[i]);
                if (types[i] == Ty.Str) plp[i] = rows.Any(row => row[i] != null && ((string)row[i]).Length > 4000);
                if (types[i] == Ty.Bin) plp[i] = rows.Any(row => row[i] != null && ((byte[])row[i]).Length > 8000);
                if (decl[i] == null && !PlainName.IsMatch(names[i])) names[i] = "";
            }

            w.U8(0x81); w.U16(n);
            for (int i = 0; i < n; i++)
            {
                w.I32(0); w.U16(1);
                switch (types[i])
                {
                    case Ty.Str: w.U8(0xE7); w.U16(plp[i] ? 0xFFFF : 8000); w.Bytes(TokenWriter.Collation); break;
                    case Ty.Bin: w.U8(0xA5); w.U16(plp[i] ? 0xFFFF : 8000); break;
                    case Ty.I4: w.U8(0x26); w.U8(4); break;
                    case Ty.I8: w.U8(0x26); w.U8(8); break;
                    case Ty.Bit: w.U8(0x68); w.U8(1); break;
                    case Ty.F8: w.U8(0x6D); w.U8(8); break;
                    case Ty.Dec: w.U8(0x6A); w.U8(17); w.U8(prec[i]); w.U8(scale[i]); break;
                    case Ty.Dt: w.U8(0x6F); w.U8(8); break;
                }
                w.BVarChar(names[i]);
            }
            foreach (var row in rows)
            {
                w.U8(0xD1);
                for (int i = 0; i < n; i++) WriteValue(types[i], plp[i], scale[i], row[i]);
            }
            return rows.Count;
        }

        void WriteValue(Ty ty, bool plp, int scale, object v)
        {
            switch (ty)
            {
                case Ty.Str: case Ty.Bin:
                    byte[] b = v == null ? null : ty == Ty.Str ? Encoding.Unicode.GetBytes((string)v) : (byte[])v;
                    if (!plp) { if (b == null) w.U16(0xFFFF); else { w.U16(b.Length); w.Bytes(b); } }
                    else if (b == null) w.I64(-1);
                    else { w.I64(b.Length); if (b.Length > 0) { w.I32(b.Length); w.Bytes(b); } w.I32(0); }
                    return;
            }
            if (v == null) { w.U8(0); return; }
            switch (ty)
            {
                case Ty.I4: w.U8(4); w.I32((int)(long)v); break;
                case Ty.I8: w.U8(8); w.I64((long)v); break;
                case Ty.Bit: w.U8(1); w.U8((bool)v ? 1 : 0); break;
                case Ty.F8: w.U8(8); w.I64(BitConverter.DoubleToInt64Bits((double)v)); break;
                case Ty.Dec:
                    {
                        decimal m = Math.Round((decimal)v, scale, MidpointRounding.AwayFromZero);
                        var big = BigInteger.Abs(new BigInteger(m * (decimal)Math.Pow(10, scale)));
                        byte[] mag = big.ToByteArray(true, false);
                        w.U8(17); w.U8(m < 0 ? 0 : 1);
                        var pad = new byte[16];
                        Buffer.BlockCopy(mag, 0, pad, 0, Math.Min(16, mag.Length));
                        w.Bytes(pad);
                        break;
                    }
                case Ty.Dt:
                    {
                        DateTime d = (DateTime)v;
                        // Dates before 1753-01-01 are sent as that date, whereas SQL Server's
                        // datetime cannot hold them.
                        if (d < new DateTime(1753, 1, 1)) d = new DateTime(1753, 1, 1);
                        int days = (d.Date - new DateTime(1900, 1, 1)).Days;
                        long t300 = (long)Math.Round(d.TimeOfDay.Ticks * 300.0 / TimeSpan.TicksPerSecond);
                        if (t300 >= 25920000) { days++; t300 = 0; }
                        w.U8(8); w.I32(days); w.I32((int)t300);
                        break;
                    }
            }
        }
    }
}
