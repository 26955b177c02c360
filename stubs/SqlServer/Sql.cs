// Stand-in for SQL Server (see Program.cs): the T-SQL side. Each batch is split into statements, IF/BEGIN/END
// and the few server statements (CREATE DATABASE/LOGIN/USER, ALTER ROLE) are run here, everything else is
// translated to SQLite (TOP -> LIMIT, [x], dbo., N'..', sys.* views, GETDATE(), ...) and executed by SQLite.
// Every result set comes from SQLite; its columns are typed from the declared SQLite column types.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Microsoft.Data.Sqlite;

namespace SqlServerStub
{
    enum K { Word, Ident, Str, Num, Var, Op, Raw }

    sealed class Tok
    {
        public K Kind;
        public string S;
        public Tok(K k, string s) { Kind = k; S = s; }
        public bool Is(string word) { return Kind == K.Word && string.Equals(S, word, StringComparison.OrdinalIgnoreCase); }
        public bool IsOp(string op) { return Kind == K.Op && S == op; }
        public string Up { get { return Kind == K.Word ? S.ToUpperInvariant() : ""; } }
        public override string ToString()
        {
            switch (Kind)
            {
                case K.Ident: return "\"" + S.Replace("\"", "\"\"") + "\"";
                case K.Str: return "'" + S.Replace("'", "''") + "'";
                default: return S;
            }
        }
    }

    static class Lexer
    {
        public static List<Tok> Lex(string sql)
        {
            var list = new List<Tok>();
            int i = 0, n = sql.Length;
            while (i < n)
            {
                char c = sql[i];
                if (char.IsWhiteSpace(c)) { i++; continue; }
                if (c == '-' && i + 1 < n && sql[i + 1] == '-') { while (i < n && sql[i] != '\n') i++; continue; }
                if (c == '/' && i + 1 < n && sql[i + 1] == '*') { int e = sql.IndexOf("*/", i + 2, StringComparison.Ordinal); i = e < 0 ? n : e + 2; continue; }
                if ((c == 'N' || c == 'n') && i + 1 < n && sql[i + 1] == '\'') { i++; c = '\''; }
                if (c == '\'' || c == '[' || c == '"')
                {
                    char close = c == '[' ? ']' : c;
                    var sb = new StringBuilder();
                    i++;
                    while (i < n)
                    {
                        if (sql[i] == close)
                        {
                            if (i + 1 < n && sql[i + 1] == close) { sb.Append(close); i += 2; continue; }
                            break;
                        }
                        sb.Append(sql[i++]);
                    }
                    i++;
                    list.Add(new Tok(c == '\'' ? K.Str : K.Ident, sb.ToString()));
                    continue;
                }
                int s = i;
                if (char.IsLetter(c) || c == '_' || c == '#')
                {
                    while (i < n && (char.IsLetterOrDigit(sql[i]) || sql[i] == '_' || sql[i] == '$' || sql[i] == '#' || sql[i] == '@' ||
                                     char.GetUnicodeCategory(sql[i]) == UnicodeCategory.NonSpacingMark)) i++;
                    list.Add(new Tok(K.Word, sql.Substring(s, i - s)));
                }
                else if (c == '@')
                {
                    i++;
                    while (i < n && (char.IsLetterOrDigit(sql[i]) || sql[i] == '_' || sql[i] == '@' || sql[i] == '$' || sql[i] == '#')) i++;
                    list.Add(new Tok(K.Var, sql.Substring(s, i - s)));
                }
                else if (char.IsDigit(c) || c == '.' && i + 1 < n && char.IsDigit(sql[i + 1]))
                {
                    if (c == '0' && i + 1 < n && (sql[i + 1] == 'x' || sql[i + 1] == 'X'))
                    {
                        i += 2;
                        while (i < n && Uri.IsHexDigit(sql[i])) i++;
                        list.Add(new Tok(K.Raw, "X'" + sql.Substring(s + 2, i - s - 2) + "'"));
                        continue;
                    }
                    while (i < n && (char.IsDigit(sql[i]) || sql[i] == '.')) i++;
                    if (i < n && (sql[i] == 'e' || sql[i] == 'E'))
                    {
                        i++;
                        if (i < n && (sql[i] == '+' || sql[i] == '-')) i++;
                        while (i < n && char.IsDigit(sql[i])) i++;
                    }
                    list.Add(new Tok(K.Num, sql.Substring(s, i - s)));
                }
                else
                {
                    string two = i + 1 < n ? sql.Substring(i, 2) : "";
                    if (two == "<>" || two == "!=" || two == ">=" || two == "<=" || two == "||" || two == "!<" || two == "!>")
                    {
                        list.Add(new Tok(K.Op, two == "!<" ? ">=" : two == "!>" ? "<=" : two));
                        i += 2;
                    }
                    else { list.Add(new Tok(K.Op, c.ToString())); i++; }
                }
            }
            return list;
        }

        public static string Join(IEnumerable<Tok> toks) { return string.Join(" ", toks.Select(t => t.ToString())); }
    }

    sealed partial class Engine : IDisposable
    {
        SqliteConnection conn;
        SqliteTransaction tx;
        // Files made by CREATE DATABASE get a new generation, so a pooled client connection still open on a
        // deleted file of the same path moves to the new file at its next request.
        static readonly System.Collections.Concurrent.ConcurrentDictionary<string, int> Generations =
            new System.Collections.Concurrent.ConcurrentDictionary<string, int>();
        readonly string path;
        readonly SqliteOpenMode mode;
        int generation;
        static long txCounter;
        long txId;
        readonly string login, dbName;
        Dictionary<string, object> prms;
        TokenWriter w;
        bool rpc;
        List<Tok> t;
        int pos;

        public Engine(string path, bool mustExist, string login, string dbName)
        {
            if (mustExist && !File.Exists(path)) throw new FileNotFoundException("no such file", path);
            this.login = login;
            this.dbName = dbName;
            this.path = Path.GetFullPath(path);
            mode = mustExist ? SqliteOpenMode.ReadWrite : SqliteOpenMode.ReadWriteCreate;
            Generations.TryGetValue(this.path, out generation);
            conn = Open(this.path, mode);
        }

        public void Refresh()
        {
            int now;
            Generations.TryGetValue(path, out now);
            // A client keeps its old file while it holds an open transaction, and moves to the new
            // one only after that transaction ends.
            if (now == generation || tx != null) return;
            conn.Dispose();
            generation = now;
            conn = Open(path, mode);
        }

        /// <summary>Opens a database file with the logins store attached as srv and the per-database principals tables.</summary>
        static SqliteConnection Open(string path, SqliteOpenMode mode)
        {
            var c = new SqliteConnection(new SqliteConnectionStringBuilder
            { DataSource = path, Mode = mode, Pooling = false, DefaultTimeout = 30 }.ToString());
            c.Open();
            try
            {
                Program.Exec(c, "PRAGMA busy_timeout = 10000");
                Program.Exec(c, "ATTACH DATABASE @p AS srv", "@p", Program.LoginsPath);
                if (Convert.ToInt64(Program.Scalar(c, "SELECT COUNT(*) FROM main.sqlite_master WHERE name = 'sys_role_members'")) == 0)
                {
                    Program.Exec(c, "CREATE TABLE IF NOT EXISTS main.sys_database_principals (name TEXT COLLATE NOCASE PRIMARY KEY, " +
                                    "login_name TEXT COLLATE NOCASE, type_desc TEXT DEFAULT 'SQL_USER')");
                    Program.Exec(c, "INSERT OR IGNORE INTO main.sys_database_principals (name, login_name) VALUES ('dbo', 'sa')");
                    Program.Exec(c, "CREATE TABLE IF NOT EXISTS main.sys_role_members (role TEXT COLLATE NOCASE, " +
                                    "member TEXT COLLATE NOCASE, PRIMARY KEY (role, member))");
                    Program.Exec(c, "INSERT OR IGNORE INTO main.sys_role_members (role, member) VALUES ('db_owner', 'dbo')");
                }
            }
            catch { c.Dispose(); throw; }
            return c;
        }

        public void Dispose()
        {
            if (tx != null) tx.Dispose();
            conn.Dispose();
        }

        public void ResetConnection()
        {
            if (tx != null) { tx.Rollback(); tx.Dispose(); tx = null; }
        }

        // ---- transactions (TM requests and BEGIN TRAN / COMMIT / ROLLBACK statements) ----

        public void Begin(TokenWriter writer)
        {
            // SQL Server nests BEGIN TRANSACTION by raising @@TRANCOUNT, whereas here a second
            // BEGIN fails while the first is still open.
            if (tx != null) throw new SqlError(3902, "The stand-in does not nest transactions.");
            tx = conn.BeginTransaction();
            txId = System.Threading.Interlocked.Increment(ref txCounter);
            writer.EnvChangeBytes(8, BitConverter.GetBytes(txId), new byte[0]);
        }

        public void Commit(TokenWriter writer)
        {
            if (tx == null) throw new SqlError(3902, "The COMMIT TRANSACTION request has no corresponding BEGIN TRANSACTION.");
            tx.Commit(); tx.Dispose(); tx = null;
            writer.EnvChangeBytes(9, new byte[0], BitConverter.GetBytes(txId));
        }

        public void Rollback(TokenWriter writer)
        {
            if (tx == null) throw new SqlError(3903, "The ROLLBACK TRANSACTION request has no corresponding BEGIN TRANSACTION.");
            tx.Rollback(); tx.Dispose(); tx = null;
            writer.EnvChangeBytes(10, new byte[0], BitConverter.GetBytes(txId));
        }

        // ---- batch execution ----

        public void Execute(string sql, Dictionary<string, object> parameters, TokenWriter writer, bool isRpc)
        {
            prms = parameters; w = writer; rpc = isRpc;
            long start = w.S.Position;
            try
            {
                t = Lexer.Lex(sql);
                pos = 0;
                RunBlock(true, false);
                if (rpc) { w.U8(0x79); w.I32(0); w.Done(0xFE, 0, 0, 0); }
                else if (w.LastDonePos > start) w.EndLastDone();
                else w.Done(0xFD, 0, 0, 0);
            }
            catch (Exception ex)
            {
                // Any error here ends the whole batch, so the statements after it never run. In
                // SQL Server, many errors, such as a key violation, end only their statement and
                // the batch goes on.
                SqlError e = ex as SqlError ?? Map(ex);
                Program.Log("error " + e.Number + ": " + e.Message + "  <- " + sql.Replace("\r", " ").Replace("\n", " "));
                w.Error(e.Number, e.Class, e.Message);
                if (rpc) { w.Done(0xFF, 2, 0, 0); w.U8(0x79); w.I32(0); w.Done(0xFE, 2, 0, 0); }
                else w.Done(0xFD, 2, 0, 0);
            }
        }

        static SqlError Map(Exception ex)
        {
            var se = ex as SqliteException;
            // Errors that are not SQLite's, and SQLite messages with no mapping below, all come
            // out as number 50000 rather than the number SQL Server would give.
            if (se == null) return new SqlError(50000, ex.Message);
            string m = se.Message;
            int at = m.IndexOf("SQLite Error", StringComparison.Ordinal);
            int colon = m.IndexOf(": ", at < 0 ? 0 : at, StringComparison.Ordinal);
            if (colon >= 0) m = m.Substring(colon + 2).Trim().TrimEnd('.').Trim('\'');
            Func<string, string> after = prefix => m.Substring(prefix.Length).Trim();
            if (m.StartsWith("no such table:")) return new SqlError(208, "Invalid object name '" + after("no such table:").Replace("main.", "") + "'.");
            if (m.StartsWith("no such column:")) return new SqlError(207, "Invalid column name '" + after("no such column:") + "'.");
            if (m.StartsWith("table ") && m.EndsWith("already exists"))
                return new SqlError(2714, "There is already an object named '" + m.Substring(6, m.Length - 21).Trim(' ', '"') + "' in the database.");
            if (m.StartsWith("duplicate column name:")) return new SqlError(2705, "Column names in each table must be unique. Column name '" + after("duplicate column name:") + "' is specified more than once.");
            if (m.StartsWith("UNIQUE constraint failed:")) return new SqlError(2627, "Violation of PRIMARY KEY or UNIQUE KEY constraint. Cannot insert duplicate key (" + after("UNIQUE constraint failed:") + ").", 14);
            if (m.StartsWith("NOT NULL constraint failed:")) return new SqlError(515, "Cannot insert the value NULL into column '" + after("NOT NULL constraint failed:") + "'; column does not allow nulls.");
            if (m.Contains("syntax error") || m.StartsWith("incomplete input"))
            {
                int q1 = m.IndexOf('"'), q2 = q1 < 0 ? -1 : m.IndexOf('"', q1 + 1);
                return new SqlError(102, "Incorrect syntax near '" + (q2 > q1 ? m.Substring(q1 + 1, q2 - q1 - 1) : "end of batch") + "'.", 15);
            }
            return new SqlError(50000, m);
        }

        static readonly HashSet<string> StatementWords = new HashSet<string>
        {
            "SELECT", "INSERT", "UPDATE", "DELETE", "CREATE", "ALTER", "DROP", "IF", "ELSE", "BEGIN", "END", "SET", "EXEC",
            "EXECUTE", "PRINT", "TRUNCATE", "DECLARE", "COMMIT", "ROLLBACK", "USE", "WHILE", "RETURN", "GRANT"
        };

        /// <summary>True when token j (depth 0) starts a new statement, given the first word of the current one.</summary>
        bool StartsStatement(int j, string first)
        {
            string word = t[j].Up;
            if (!StatementWords.Contains(word)) return false;
            string prev = j > 0 ? t[j - 1].Up : "";
            if (prev == "ON" || prev == "INSTEAD" || prev == "FOR" || prev == "AFTER" || prev == "TABLE" || prev == "VIEW" ||
                prev == "INDEX" || prev == "GRANT" || prev == "UNION" || prev == "ALL" || prev == "EXCEPT" || prev == "INTERSECT" ||
                prev == "AS" || prev == "TRAN" || prev == "TRANSACTION") return false;
            if (j > 0 && (t[j - 1].IsOp("(") || t[j - 1].IsOp(","))) return false;
            if (word == "SELECT" && (first == "INSERT" || first == "CREATE" || first == "WITH")) return false;
            if (word == "SET" && (first == "UPDATE" || first == "ALTER")) return false;
            if ((word == "INSERT" || word == "UPDATE" || word == "DELETE") && first == "WITH") return false;
            return true;
        }

        /// <summary>End of the statement or IF condition starting at pos: a ';', a new statement or a block END.</summary>
        int ScanEnd(bool condition)
        {
            string first = condition ? "IF" : t[pos].Up;
            int depth = 0, caseDepth = 0;
            for (int j = condition ? pos : pos + 1; j < t.Count; j++)
            {
                Tok k = t[j];
                if (k.IsOp("(")) depth++;
                else if (k.IsOp(")")) depth--;
                else if (depth == 0 && k.IsOp(";")) return j;
                else if (k.Is("CASE")) caseDepth++;
                else if (k.Is("END") && caseDepth > 0) caseDepth--;
                else if (depth == 0 && caseDepth == 0 && k.Kind == K.Word && StartsStatement(j, condition ? "" : first))
                    return j;
            }
            return t.Count;
        }

        void RunBlock(bool run, bool untilEnd)
        {
            while (pos < t.Count)
            {
                if (t[pos].IsOp(";")) { pos++; continue; }
                if (untilEnd && t[pos].Is("END")) { pos++; return; }
                RunStatement(run);
            }
            if (untilEnd) throw new SqlError(102, "Incorrect syntax near 'END'.", 15);
        }

        void RunStatement(bool run)
        {
            if (t[pos].Is("IF"))
            {
                pos++;
                int s = pos, e = ScanEnd(true);
                pos = e;
                bool cond = run && Condition(t.GetRange(s, e - s));
                RunBody(run && cond);
                while (pos < t.Count && t[pos].IsOp(";")) pos++;
                if (pos < t.Count && t[pos].Is("ELSE")) { pos++; RunBody(run && !cond); }
                return;
            }
            if (t[pos].Is("BEGIN") && !(pos + 1 < t.Count && (t[pos + 1].Is("TRAN") || t[pos + 1].Is("TRANSACTION"))))
            {
                pos++;
                RunBlock(run, true);
                return;
            }
            int start = pos, end = ScanEnd(false);
            pos = end;
            if (run) Statement(t.GetRange(start, end - start));
        }

        void RunBody(bool run)
        {
            if (pos >= t.Count) throw new SqlError(102, "Incorrect syntax near the end of the IF statement.", 15);
            RunStatement(run);
        }

        bool Condition(List<Tok> cond)
        {
            string sql = "SELECT CASE WHEN (" + Translate(cond, "IF") + ") THEN 1 ELSE 0 END";
            using (var cmd = Command(sql))
                return Convert.ToInt64(cmd.ExecuteScalar()) == 1;
        }

        /// <summary>A command in the open transaction with the request's parameters, plus name/value pairs given here.</summary>
        SqliteCommand Command(string sql, params object[] nameValues)
        {
            var cmd = conn.CreateCommand();
            cmd.CommandText = sql;
            cmd.Transaction = tx;
            for (int i = 0; i + 1 < nameValues.Length; i += 2)
                cmd.Parameters.AddWithValue((string)nameValues[i], nameValues[i + 1] ?? DBNull.Value);
            foreach (var p in prms)
                if (!cmd.Parameters.Contains(p.Key)) cmd.Parameters.AddWithValue(p.Key, p.Value ?? DBNull.Value);
            return cmd;
        }

        void StatementDone(int status, int curCmd, long rows)
        {
            w.Done(rpc ? 0xFF : 0xFD, status | 1, curCmd, rows);
        }

        static string Name(Tok k) { return k.Kind == K.Str || k.Kind == K.Ident || k.Kind == K.Word ? k.S : ""; }

        /// <summary>One statement: server-level statements here, the rest translated and run by SQLite.</summary>
        void Statement(List<Tok> s)
        {
            string first = s[0].Up, second = s.Count > 1 ? s[1].Up : "";
            switch (first)
            {
                // These are only acknowledged. USE does not switch database, PRINT sends no
                // message, and SET and DECLARE change nothing, so a later @variable can only come
                // from the request's parameters.
                case "SET": case "PRINT": case "USE": case "DECLARE":
                    StatementDone(0, 0, 0);
                    return;
                case "BEGIN": Begin(w); StatementDone(0, 0xD4, 0); return;
                case "COMMIT": Commit(w); StatementDone(0, 0xD5, 0); return;
                case "ROLLBACK": Rollback(w); StatementDone(0, 0xD5, 0); return;
                case "TRUNCATE":
                    Run("DELETE FROM " + Translate(s.Skip(2).ToList(), "DELETE"), "DELETE");
                    return;
                case "CREATE":
                    if (second == "DATABASE") { CreateDatabase(s); return; }
                    if (second == "LOGIN") { CreateLogin(s); return; }
                    if (second == "USER") { CreateUser(s); return; }
                    break;
                case "ALTER":
                    if (second == "LOGIN") { AlterLogin(s); return; }
                    if (second == "ROLE" && s.Count >= 6) { RoleMember(Name(s[2]), s[3].Up, Name(s[5])); return; }
                    if (second == "TABLE") { AlterTable(s); return; }
                    break;
                case "DROP":
                    // Dropping a login or user that does not exist succeeds silently here, where
                    // SQL Server raises an error.
                    if (second == "LOGIN") { ServerExec("DELETE FROM srv.server_principals WHERE name = @n", "@n", Name(s[2])); return; }
                    if (second == "USER") { ServerExec("DELETE FROM main.sys_database_principals WHERE name = @n", "@n", Name(s[2])); return; }
                    break;
                case "EXEC": case "EXECUTE":
                    // sp_addrolemember is the only procedure known here; every other name,
                    // including SQL Server's own system procedures, fails with 2812.
                    if (s.Count > 1 && s[1].S.Equals("sp_addrolemember", StringComparison.OrdinalIgnoreCase) && s.Count >= 5)
                    { RoleMember(Name(s[2]), "ADD", Name(s[4])); return; }
                    throw new SqlError(2812, "Could not find stored procedure '" + (s.Count > 1 ? s[1].S : "") + "'.");
            }
            Run(Translate(s, first), first);
        }

        /// <summary>Runs translated SQLite text; a result set goes out as COLMETADATA + ROWs, DML as a row count.</summary>
        void Run(string sql, string first)
        {
            using (var cmd = Command(sql))
            using (var r = cmd.ExecuteReader())
            {
                if (r.FieldCount > 0)
                {
                    long rows = WriteResult(r);
                    StatementDone(0x10, 0xC1, rows);
                    return;
                }
                int curCmd = first == "INSERT" ? 0xC3 : first == "DELETE" || first == "TRUNCATE" ? 0xC4 : first == "UPDATE" ? 0xC5 : 0;
                r.Close();
                if (curCmd != 0) StatementDone(0x10, curCmd, Math.Max(0, r.RecordsAffected));
                else StatementDone(0, 0, 0);
            }
        }

        void ServerExec(string sql, params object[] nameValues)
        {
            using (var cmd = Command(sql, nameValues)) cmd.ExecuteNonQuery();
            StatementDone(0, 0, 0);
        }

        object ServerScalar(string sql, params object[] nameValues)
        {
            using (var cmd = Command(sql, nameValues)) return cmd.ExecuteScalar();
        }

        static string ValueAfter(List<Tok> s, string word)
        {
            for (int i = 0; i + 2 < s.Count; i++)
                if (s[i].Is(word) && s[i + 1].IsOp("=")) return s[i + 2].S;
            return null;
        }

        /// <summary>CREATE DATABASE [n] [ON PRIMARY (NAME = .., FILENAME = N'path') LOG ON (..)]: a new SQLite file.</summary>
        void CreateDatabase(List<Tok> s)
        {
            string name = Name(s[2]);
            string given = ValueAfter(s, "FILENAME"), path = given ?? Path.Combine(Program.DataDir, name + ".db");
            // Unlike SQL Server, a name whose file is gone, or any name given with its own FILENAME (LocalDB-style
            // files named by path), is registered again, so that several app folders can use one stand-in.
            var known = ServerScalar("SELECT physical_name FROM srv.databases WHERE name = @n", "@n", name) as string;
            if (given == null && known != null && File.Exists(known))
                throw new SqlError(1801, "Database '" + name + "' already exists. Choose a different database name.");
            if (File.Exists(path))
                throw new SqlError(5170, "Cannot create file '" + path + "' because it already exists. Change the file path or the file name, and retry the operation.");
            string dir = Path.GetDirectoryName(Path.GetFullPath(path));
            if (!Directory.Exists(dir))
                throw new SqlError(5123, "CREATE FILE encountered operating system error 3(The system cannot find the path specified.) while attempting to open or create the physical file '" + path + "'.");
            using (var created = Open(path, SqliteOpenMode.ReadWriteCreate)) { }
            Generations.AddOrUpdate(Path.GetFullPath(path), 1, (k, g) => g + 1);
            ServerExec("INSERT OR REPLACE INTO srv.databases (name, physical_name) VALUES (@n, @p)", "@n", name, "@p", Path.GetFullPath(path));
        }

        void CreateLogin(List<Tok> s)
        {
            string name = Name(s[2]), password = ValueAfter(s, "PASSWORD");
            if (ServerScalar("SELECT COUNT(*) FROM srv.server_principals WHERE name = @n", "@n", name) is long n && n > 0)
                throw new SqlError(15025, "The server principal '" + name + "' already exists.");
            ServerExec("INSERT INTO srv.server_principals (name, password_hash, type_desc) VALUES (@n, @h, @t)",
                "@n", name, "@h", password == null ? null : Program.Hash(password), "@t", password == null ? "WINDOWS_LOGIN" : "SQL_LOGIN");
        }

        void AlterLogin(List<Tok> s)
        {
            string name = Name(s[2]), password = ValueAfter(s, "PASSWORD");
            // ALTER LOGIN without a PASSWORD clause, for example ENABLE or DISABLE, is accepted
            // and changes nothing.
            if (password == null) { StatementDone(0, 0, 0); return; }
            ServerExec("UPDATE srv.server_principals SET password_hash = @h WHERE name = @n", "@n", name, "@h", Program.Hash(password));
        }

        void CreateUser(List<Tok> s)
        {
            string name = Name(s[2]), loginName = name;
            for (int i = 3; i + 1 < s.Count; i++)
                if (s[i].Is("LOGIN") && (s[i - 1].Is("FOR") || s[i - 1].Is("FROM"))) loginName = Name(s[i + 1]);
            if (s.Any(k => k.Is("WITHOUT"))) loginName = null;
            if (ServerScalar("SELECT COUNT(*) FROM main.sys_database_principals WHERE name = @n", "@n", name) is long n && n > 0)
                throw new SqlError(15023, "User, group, or role '" + name + "' already exists in the current database.");
            if (loginName != null && ServerScalar("SELECT COUNT(*) FROM srv.server_principals WHERE name = @n", "@n", loginName) is long l && l == 0)
                throw new SqlError(15007, "'" + loginName + "' is not a valid login or you do not have permission.");
            ServerExec("INSERT INTO main.sys_database_principals (name, login_name) VALUES (@n, @l)", "@n", name, "@l", loginName);
        }

        void RoleMember(string role, string action, string member)
        {
            // The role name is never checked, so any word acts as a role, while SQL Server
            // requires an existing role. Dropping a member that is not in the role also succeeds
            // silently.
            if (ServerScalar("SELECT COUNT(*) FROM main.sys_database_principals WHERE name = @m", "@m", member) is long n && n == 0)
                throw new SqlError(15151, "Cannot add the principal '" + member + "', because it does not exist or you do not have permission.");
            if (action == "DROP") ServerExec("DELETE FROM main.sys_role_members WHERE role = @r AND member = @m", "@r", role, "@m", member);
            else ServerExec("INSERT OR IGNORE INTO main.sys_role_members (role, member) VALUES (@r, @m)", "@r", role, "@m", member);
        }

        /// <summary>ALTER TABLE t ADD c1 TYPE NULL, c2 ... -> one SQLite ADD COLUMN each; ADD CONSTRAINT is ignored.</summary>
        void AlterTable(List<Tok> s)
        {
            int add = s.FindIndex(k => k.Is("ADD"));
            if (add < 0) { Run(Translate(s, "ALTER"), "ALTER"); return; }
            var prefix = Translate(s.GetRange(0, add), "ALTER");
            foreach (var def in SplitTop(s, add + 1, s.Count))
            {
                // PRIMARY KEY, UNIQUE and FOREIGN KEY definitions in the ADD list are dropped
                // without error as well, so the table gets no such constraint.
                if (def.Count == 0 || def[0].Is("CONSTRAINT") || def[0].Is("PRIMARY") || def[0].Is("UNIQUE") || def[0].Is("FOREIGN")) continue;
                using (var cmd = Command(prefix + " ADD COLUMN " + Lexer.Join(ColumnDef(Rewrite(def, "ALTER"), null))))
                    cmd.ExecuteNonQuery();
            }
            StatementDone(0, 0, 0);
        }

        static List<List<Tok>> SplitTop(List<Tok> s, int from, int to)
        {
            var parts = new List<List<Tok>> { new List<Tok>() };
            int depth = 0;
            for (int i = from; i < to; i++)
            {
                if (s[i].IsOp("(")) depth++;
                if (s[i].IsOp(")")) depth--;
                if (depth == 0 && s[i].IsOp(",")) { parts.Add(new List<Tok>()); continue; }
                parts[parts.Count - 1].Add(s[i]);
            }
            return parts;
        }
    }
}
