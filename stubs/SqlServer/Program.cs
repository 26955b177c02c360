// Stand-in for SQL Server and SQL Server LocalDB, which cannot be had on this machine (Linux, Mono).
// A small TDS 7.4 server on 127.0.0.1 backed by SQLite files, so that Mono's System.Data.SqlClient in
// the program (JallaRel.cs_sql, TruckSTD_weight.cs_systemConfig) has a server to talk to.
// Usage: SqlServerStub --port 14330 --sa-password PW --data DIR
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using Microsoft.Data.Sqlite;

namespace SqlServerStub
{
    static class Program
    {
        public static string DataDir;
        public static string LoginsPath;

        static int Main(string[] args)
        {
            int port = 14330;
            string saPassword = null;
            DataDir = null;
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                if (args[i] == "--port") port = int.Parse(args[i + 1]);
                else if (args[i] == "--sa-password") saPassword = args[i + 1];
                else if (args[i] == "--data") DataDir = args[i + 1];
            }
            if (saPassword == null || DataDir == null)
            {
                Console.Error.WriteLine("usage: SqlServerStub --port PORT --sa-password PW --data DIR");
                return 2;
            }
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
            DataDir = Path.GetFullPath(DataDir);
            Directory.CreateDirectory(DataDir);
            LoginsPath = Path.Combine(DataDir, "logins.db");
            InitServerStore(saPassword);

            // Listens only on the loopback address, with one background thread per client and no
            // limit on their number, unlike SQL Server, which listens on 1433 by default.
            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Log("listening on 127.0.0.1:" + port + ", data " + DataDir);
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                var session = new TdsSession(client);
                new Thread(session.Run) { IsBackground = true }.Start();
            }
        }

        /// <summary>The server-level store: logins (sys.server_principals) and named databases (sys.databases).</summary>
        static void InitServerStore(string saPassword)
        {
            using (var c = new SqliteConnection("Data Source=" + LoginsPath + ";Pooling=False"))
            {
                c.Open();
                Exec(c, "CREATE TABLE IF NOT EXISTS server_principals (name TEXT COLLATE NOCASE PRIMARY KEY, " +
                        "password_hash TEXT, type_desc TEXT DEFAULT 'SQL_LOGIN', " +
                        "create_date TEXT DEFAULT (strftime('%Y-%m-%d %H:%M:%f','now','localtime')))");
                Exec(c, "CREATE TABLE IF NOT EXISTS databases (name TEXT COLLATE NOCASE PRIMARY KEY, physical_name TEXT)");
                // The sa password is overwritten from the command line at every start, whereas SQL
                // Server keeps it until ALTER LOGIN changes it.
                Exec(c, "INSERT INTO server_principals (name, password_hash) VALUES ('sa', @h) " +
                        "ON CONFLICT(name) DO UPDATE SET password_hash = excluded.password_hash", "@h", Hash(saPassword));
                Exec(c, "INSERT OR IGNORE INTO databases (name, physical_name) VALUES ('master', @p)",
                    "@p", Path.Combine(DataDir, "master.db"));
            }
        }

        public static void Exec(SqliteConnection c, string sql, params object[] nameValues)
        {
            using (var cmd = c.CreateCommand())
            {
                cmd.CommandText = sql;
                for (int i = 0; i + 1 < nameValues.Length; i += 2)
                    cmd.Parameters.AddWithValue((string)nameValues[i], nameValues[i + 1] ?? DBNull.Value);
                cmd.ExecuteNonQuery();
            }
        }

        public static object Scalar(SqliteConnection c, string sql, params object[] nameValues)
        {
            using (var cmd = c.CreateCommand())
            {
                cmd.CommandText = sql;
                for (int i = 0; i + 1 < nameValues.Length; i += 2)
                    cmd.Parameters.AddWithValue((string)nameValues[i], nameValues[i + 1] ?? DBNull.Value);
                return cmd.ExecuteScalar();
            }
        }

        public static string Hash(string password)
        {
            using (var sha = SHA256.Create())
                return Convert.ToHexString(sha.ComputeHash(Encoding.UTF8.GetBytes(password ?? "")));
        }

        /// <summary>True when the login exists in server_principals with this password.</summary>
        public static bool CheckLogin(string user, string password)
        {
            using (var c = new SqliteConnection("Data Source=" + LoginsPath + ";Pooling=False"))
            {
                c.Open();
                object h = Scalar(c, "SELECT password_hash FROM server_principals WHERE name = @n", "@n", user ?? "");
                return h is string && (string)h == Hash(password);
            }
        }

        /// <summary>File of a database name: its sys.databases row, else DIR/name.db (registered on first use).</summary>
        public static string DatabasePath(string name)
        {
            // An unknown database name is registered here under DIR/name.db instead of being
            // refused at login as SQL Server does.
            if (string.IsNullOrEmpty(name)) name = "master";
            using (var c = new SqliteConnection("Data Source=" + LoginsPath + ";Pooling=False"))
            {
                c.Open();
                object p = Scalar(c, "SELECT physical_name FROM databases WHERE name = @n", "@n", name);
                if (p is string) return (string)p;
                string path = Path.Combine(DataDir, name + ".db");
                Exec(c, "INSERT OR IGNORE INTO databases (name, physical_name) VALUES (@n, @p)", "@n", name, "@p", path);
                return path;
            }
        }

        static readonly object LogLock = new object();
        public static void Log(string text)
        {
            lock (LogLock)
                Console.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff") + " " + text);
        }
    }
}
