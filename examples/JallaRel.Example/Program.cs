/*
 * Exercises the public JallaRel classes against resources picked on the command line and prints
 * what each returns, giving exit code 0 when every step finishes or 1 with the exception text when
 * any step throws. Main stores the arguments for Arg, makes the data directory, and starts a
 * half-second timer that closes every open form, so the message boxes the classes raise never hold
 * the run waiting. The SQL Server steps run only when --sql has a value; the ODBC, weight and
 * accessory steps always run, and the SQLite and DSN database files are placed under the data
 * directory.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Windows.Forms;

namespace JallaRel.Example
{
    /// <summary>
    /// Calls each public JallaRel class the way the program does, with the key each class checks.
    /// JallaRel.Example.exe [--sql SERVER --password SA_PASSWORD] [--port SERIAL_PORT] [--data DIR]
    /// Without --sql, cs_sql and cs_localDBmdf are skipped; without --port, cs_weight only fills
    /// its combos.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// Set at the very start of Main; Arg reads it, so Arg works only after that assignment.
        /// </summary>
        static string[] arg;

        [STAThread]
        static int Main(string[] args)
        {
            arg = args;
            // Making the directory absolute means every file path built from it below is absolute
            // too.
            string data = Path.GetFullPath(Arg("--data", "example_data"));
            // CreateDirectory does nothing when the directory already exists, so reruns reuse it.
            Directory.CreateDirectory(data);
            // The classes report through message boxes, which wait for a click: this timer closes
            // each one after half a second and prints its caption.
            Timer close = new Timer();
            close.Interval = 500;
            close.Tick += (s, e) =>
            {
                // A modal message box runs its own message loop, so this timer still ticks while a
                // box waits. The loop walks backwards because closing a form removes it from
                // OpenForms, which would shift the later indices.
                for (int i = Application.OpenForms.Count - 1; i >= 0; i--)
                {
                    Console.WriteLine("  (message box \"" + Application.OpenForms[i].Text + "\" closed)");
                    Application.OpenForms[i].Close();
                }
            };
            close.Start();
            try
            {
                // Arg returns the empty default both when --sql is absent and when it is the last
                // argument with no value after it.
                if (Arg("--sql", "") == "")
                {
                    Console.WriteLine("cs_sql, cs_localDBmdf: skipped (no --sql)");
                }
                else
                {
                    RunSql(cs_sql.BuildConnectionString(Arg("--sql", ""), "jallarel_example", "sa", Arg("--password", "")));
                    // The server part has no database; RunLocalDB adds either master or
                    // AttachDbFilename to it.
                    RunLocalDB("Server=" + Arg("--sql", "") + ";User ID=sa;Password=" + Arg("--password", ""), Path.Combine(data, "example_local.mdf"));
                }
                RunOdbc("Driver=SQLite3;Database=" + Path.Combine(data, "example_odbc.db"));
                RunWeight(Arg("--port", ""));
                RunAccessoried(Path.Combine(data, "example_dsn.mdb"));
                Console.WriteLine("cs_access: skipped, it needs the Jet OLE DB provider (Windows only)");
                Console.WriteLine("cs_export_excel: " + new cs_export_excel().GetType().Name + " created (it has no members)");
                us_textbox txt = new us_textbox();
                txt.DataType = us_textbox.TypeText.Number;
                // The cast makes the call use the base class member, so the line prints the value
                // the base control holds after the derived DataType was set.
                Console.WriteLine("us_textbox: DataType Number = base " + ((IxraVo.us_textboxFixBorder)txt).DataType);
                return 0;
            }
            catch (Exception ex)
            {
                Console.WriteLine("FAILED: " + ex);
                return 1;
            }
        }

        /// <summary>
        /// Returns the word after name: for arguments "--sql srv" Arg("--sql", "") gives "srv",
        /// while "--sql" alone, last on the line, gives the default.
        /// </summary>
        static string Arg(string name, string defaultValue)
        {
            int i = Array.IndexOf(arg, name);
            return i >= 0 && i + 1 < arg.Length ? arg[i + 1] : defaultValue;
        }

        static void RunSql(string connectionString)
        {
            cs_sql cnn = new cs_sql(connectionString, "PASS_DLL_KEY_PLACEHOLDER");
            Console.WriteLine("cs_sql.check_openDB: " + cnn.check_openDB(connectionString, "PASS_DLL_KEY_PLACEHOLDER"));
            // The existence check lets the step rerun on the same database, and the DELETE clears
            // earlier runs so the printed rows are the same each time.
            cnn.ExecuteData("IF OBJECT_ID(N'dbo.tblExample', N'U') IS NULL BEGIN CREATE TABLE dbo.tblExample (item_id int, item_name nvarchar(50), item_price float) END");
            cnn.ExecuteData("DELETE FROM tblExample");
            for (int i = 0; i < 2; i++)
            {
                // GetMax is asked before each insert, after the previous row has been written, so
                // the two rows get the ids it returns in turn.
                int id = cnn.GetMax("tblExample", "item_id");
                cnn.ExecuteParameterVerObrodex("tblExample", new object[] {
                    cnn.CreateParameter("item_id", DbType.Int32, id),
                    cnn.CreateParameter("item_name", DbType.String, "ข้าวเปลือก " + id),
                    cnn.CreateParameter("item_price", DbType.Double, 10.5 * id) }, cs_sql.SelectTypeVerObrodex.INSERT, "");
            }
            cnn.ExecuteParameterVerObrodex("tblExample", new object[] {
                cnn.CreateParameter("item_price", DbType.Double, 99.25) }, cs_sql.SelectTypeVerObrodex.Edit_, "item_id = 2");
            DataTable dt = new DataTable();
            cnn.GetTable("SELECT item_id, item_name, item_price FROM tblExample ORDER BY item_id", ref dt);
            Print("cs_sql.GetTable", dt);
            Console.WriteLine("cs_sql.GetMax: " + cnn.GetMax("tblExample", "item_id") + ", AutoRunID: " + cnn.AutoRunID("SELECT MAX(item_id) FROM tblExample", "000"));
        }

        static void RunLocalDB(string server, string mdfPath)
        {
            // As cs_systemConfig does: the .mdf is made on master once, then attached by file name.
            if (!File.Exists(mdfPath))
            {
                cs_localDBmdf master = new cs_localDBmdf(server + ";Database=master");
                // Doubling single quotes keeps a path with an apostrophe inside the T-SQL string
                // literal; ChangeExtension puts the log beside the data file, example_local.mdf
                // giving example_local.ldf.
                string create = "CREATE DATABASE [example_local] ON PRIMARY ( NAME = N'example_local', FILENAME = N'" + mdfPath.Replace("'", "''") +
                    "' ) LOG ON ( NAME = N'example_local_log', FILENAME = N'" + Path.ChangeExtension(mdfPath, ".ldf").Replace("'", "''") + "' )";
                Console.WriteLine("cs_localDBmdf.ExecuteData CREATE DATABASE: " + master.ExecuteData(create) + " " + master.ErrMes);
            }
            cs_localDBmdf db = new cs_localDBmdf(server + ";AttachDbFilename=" + mdfPath);
            if (!db.ExecuteData("IF OBJECT_ID(N'dbo.tblLocal', N'U') IS NULL BEGIN CREATE TABLE dbo.tblLocal (set_name nvarchar(50), set_value nvarchar(50)) END"))
            {
                // Throwing sends control to Main's catch, which prints FAILED and returns exit
                // code 1.
                throw new Exception("cs_localDBmdf.ExecuteData: " + db.ErrMes);
            }
            db.ExecuteData("DELETE FROM tblLocal");
            // ExecuteNonQuery and ExecuteScalar are called between Open and Close, unlike
            // ExecuteData and GetTable around them.
            db.Open();
            db.ExecuteNonQuery("INSERT INTO tblLocal (set_name, set_value) VALUES (@name, @value)",
                new SqlParameter("@name", "Computer_name"), new SqlParameter("@value", "PC-01"));
            // The table was emptied above and one row with this name inserted, so the count
            // printed is 1.
            object count = db.ExecuteScalar("SELECT COUNT(*) FROM tblLocal WHERE set_name = @name", new SqlParameter("@name", "Computer_name"));
            db.Close();
            Console.WriteLine("cs_localDBmdf.ExecuteScalar count: " + count);
            DataTable dt;
            db.GetTable("SELECT set_name, set_value FROM tblLocal", out dt);
            Print("cs_localDBmdf.GetTable", dt);
        }

        static void RunOdbc(string connectionString)
        {
            // The SQLite3 ODBC driver takes the database file from the connection string, so
            // CREATE TABLE IF NOT EXISTS below is SQLite syntax.
            cs_odbc odbc = new cs_odbc(connectionString, "DLL_PASS_PLACEHOLDER");
            Console.WriteLine("cs_odbc.check_openDB: " + odbc.check_openDB(connectionString, "DLL_PASS_PLACEHOLDER"));
            odbc.ExecuteData("CREATE TABLE IF NOT EXISTS tblOdbc (item_id INTEGER, item_name TEXT, item_note TEXT)");
            odbc.ExecuteData("DELETE FROM tblOdbc");
            // A null value is written as NULL.
            odbc.ExecuteParameterVerObrodex("tblOdbc", new object[] {
                odbc.CreateParameter("item_id", DbType.Int32, odbc.GetMax("tblOdbc", "item_id")),
                odbc.CreateParameter("item_name", DbType.String, "rice"),
                odbc.CreateParameter("item_note", DbType.String, null) }, cs_odbc.SelectTypeVerObrodex.Insert, "");
            // The first parameter is the key: it is left out of the SET list.
            odbc.ExecuteParameterVerObrodex("tblOdbc", new object[] {
                odbc.CreateParameter("item_id", DbType.Int32, 1),
                odbc.CreateParameter("item_name", DbType.String, "paddy") }, cs_odbc.SelectTypeVerObrodex.UpdateHaveWHERE, "item_id = 1");
            DataTable dt;
            // In SQLite the IS NULL test yields 1 or 0, so note_is_null shows whether the null
            // note was stored as NULL (1) or as an empty string (0).
            odbc.GetTable("SELECT item_id, item_name, item_note, item_note IS NULL AS note_is_null FROM tblOdbc", out dt);
            Print("cs_odbc.GetTable", dt);

            // A second wrapper on the same file and table, so its rows are added after the one
            // cs_odbc left.
            cs_odbc_sql odbcSql = new cs_odbc_sql(connectionString, "PASS_DLL_KEY_PLACEHOLDER");
            Console.WriteLine("cs_odbc_sql.check_openDB: " + odbcSql.check_openDB(connectionString, "PASS_DLL_KEY_PLACEHOLDER"));
            odbcSql.ExecuteParameterVerObrodex("tblOdbc", new object[] {
                odbcSql.CreateParameter("item_id", DbType.Int32, odbcSql.GetMax("tblOdbc", "item_id")),
                odbcSql.CreateParameter("item_name", DbType.String, "corn"),
                odbcSql.CreateParameter("item_note", DbType.String, "wet") }, cs_odbc_sql.SelectTypeVerObrodex.Insert, "");
            odbcSql.ExecuteParameterVerObrodex("tblOdbc", new object[] {
                odbcSql.CreateParameter("item_note", DbType.String, "dry") }, cs_odbc_sql.SelectTypeVerObrodex.UpdateHaveWHERE, "item_id = 2");
            odbcSql.GetTable("SELECT item_id, item_name, item_note FROM tblOdbc ORDER BY item_id", out dt);
            Print("cs_odbc_sql.GetTable", dt);
            // The always-true condition 1 = 1 makes the sum cover every row in the table.
            Console.WriteLine("cs_odbc_sql.GetSum(item_id): " + odbcSql.GetSum("tblOdbc", "item_id", "1 = 1"));
        }

        static void RunWeight(string port)
        {
            // One combo box is reused for every list below, and its items are printed right after
            // each fill.
            cs_weight weight = new cs_weight("WEadmin");
            ComboBox cbo = new ComboBox();
            weight.GetPortnameToCombobox(cbo);
            Console.WriteLine("cs_weight.GetPortnameToCombobox: " + Items(cbo));
            weight.GetBaudRateToCombobox(cbo);
            Console.WriteLine("cs_weight.GetBaudRateToCombobox: " + Items(cbo));
            weight.GetDatabitToCombobox(cbo);
            Console.WriteLine("cs_weight.GetDatabitToCombobox: " + Items(cbo));
            weight.GetParityToCombobox(cbo);
            Console.WriteLine("cs_weight.GetParityToCombobox: " + Items(cbo));
            weight.GetStopbitToCombobox(cbo);
            Console.WriteLine("cs_weight.GetStopbitToCombobox: " + Items(cbo));
            // Without a port only the combo lists are shown; nothing is opened.
            if (port == "")
            {
                Console.WriteLine("cs_weight.OpenPort/ReadWeight: skipped (no --port)");
                return;
            }
            // Opens at 9600 baud with 8 data bits, no parity and one stop bit.
            bool open = weight.OpenPort(port, 9600, "8", "None", "1");
            Console.WriteLine("cs_weight.OpenPort " + port + ": " + open);
            // Five empty reads in a row would show the lost-signal message, so at most four.
            for (int i = 0; open && i < 4 && weight.weight_ok == ""; i++)
            {
                weight.ReadWeight(500, "13", 7, 8, 0, "-", "-");
            }
            Console.WriteLine("cs_weight.ReadWeight: weight_ok=" + weight.weight_ok + " " + weight.Err_readWeight);
            // The port is closed whether or not a weight was read, so the next run can open it
            // again.
            weight.ClosePort();
        }

        static void RunAccessoried(string mdbPath)
        {
            css_accessoried acc = new css_accessoried("DLL_PASS_PLACEHOLDER");
            Console.WriteLine("css_accessoried.chkINT 12.5: " + acc.chkINT("12.5") + ", abc: " + acc.chkINT("abc"));
            Panel pn = new Panel();
            TextBox txi_amount = new TextBox { Name = "txi_amount", Text = "5" };
            TextBox txt_name = new TextBox { Name = "txt_name", Text = "rice" };
            pn.Controls.Add(txi_amount);
            pn.Controls.Add(txt_name);
            // Both boxes are printed afterwards to show which of the two name prefixes the clear
            // touches.
            acc.ClearTextBoxInPanel(pn);
            Console.WriteLine("css_accessoried.ClearTextBoxInPanel: txi_amount='" + txi_amount.Text + "' txt_name='" + txt_name.Text + "'");
            // Each call opens a message box that the timer from Main closes within half a second,
            // printing its caption.
            acc.ShowSaveOK();
            acc.ShowUpdateOK();
            acc.ShowDeleteOK();
            acc.ShowWarning("warning text", "ShowWarning");
            // The Access driver is Windows only, so unixODBC refuses the DSN (False) without failing.
            Console.WriteLine("css_accessoried.AddUserDSN: " + acc.AddUserDSN("JallaRelExample", mdbPath, "", ""));
        }

        /// <summary>
        /// Copies the combo items into an array and joins them, so three items print as [a, b, c]
        /// and an empty combo as [].
        /// </summary>
        static string Items(ComboBox cbo)
        {
            string[] items = new string[cbo.Items.Count];
            cbo.Items.CopyTo(items, 0);
            return "[" + string.Join(", ", items) + "]";
        }

        /// <summary>
        /// Prints the row count and then each row's values joined by " | ", so a row of 2, corn and
        /// wet prints as "  2 | corn | wet".
        /// </summary>
        static void Print(string title, DataTable dt)
        {
            Console.WriteLine(title + ": " + dt.Rows.Count + " rows");
            foreach (DataRow row in dt.Rows)
            {
                Console.WriteLine("  " + string.Join(" | ", row.ItemArray));
            }
        }
    }
}
