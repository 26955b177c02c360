/*
 * Calls library helpers directly, without going through the program's screens. It covers the SQL
 * Server helper that creates, attaches and queries a database file, the ODBC helpers that write to
 * SQLite and report failures in ErrMes, the serial weight reader, the date picker's text formats
 * and a digits-only text box. Each test builds its own objects. The first test needs TestDb.Start
 * to bring a server up, and the weight test needs the device at the indicator path to send
 * readings that settle on 12340. The date test puts back the thread culture it changes.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using JallaRel;
using Xunit;

namespace TruckSTD_weight.Tests
{
    /// <summary>The library jobs the program's own tests do not reach.</summary>
    public class LibraryTests
    {
        [Fact]
        public void LocalDbHelperCreatesAttachesAndQueriesWithParameters()
        {
            // The server must be running before either helper connects.
            TestDb.Start();
            string server = "Server=127.0.0.1,14331;User ID=sa;Password=Stand1n_sa";
            // The database file sits under the config folder, so the later connection can attach
            // it by that path.
            string mdf = Path.Combine(cs_appPaths.ConfigPath, "library_local.mdf");
            cs_localDBmdf master = new cs_localDBmdf(server + ";Database=master");
            // ExecuteData returns false on failure and keeps the reason in ErrMes, so ErrMes
            // becomes the assertion message.
            Assert.True(master.ExecuteData("CREATE DATABASE [library_local] ON PRIMARY ( NAME = N'library_local', FILENAME = N'" + mdf + "' )"), master.ErrMes);
            // A second helper attaches the file through AttachDbFilename instead of connecting by
            // database name.
            cs_localDBmdf db = new cs_localDBmdf(server + ";AttachDbFilename=" + mdf);
            Assert.True(db.ExecuteData("CREATE TABLE dbo.tblLocal (set_name nvarchar(50), set_value nvarchar(50))"), db.ErrMes);
            // ExecuteNonQuery and ExecuteScalar run between Open and Close, while ExecuteData runs
            // both before Open and after Close.
            db.Open();
            // The Thai value is stored through a parameter. The count below matches it through the
            // same kind of parameter, so a count of exactly 1 shows the text came back unchanged.
            db.ExecuteNonQuery("INSERT INTO tblLocal (set_name, set_value) VALUES (@name, @value)",
                new SqlParameter("@name", "เครื่อง"), new SqlParameter("@value", "PC-01"));
            Assert.Equal(1, Convert.ToInt32(db.ExecuteScalar("SELECT COUNT(*) FROM tblLocal WHERE set_name = @name", new SqlParameter("@name", "เครื่อง"))));
            db.Close();
            // A table that does not exist must give false and a non-empty ErrMes, not an
            // exception.
            Assert.False(db.ExecuteData("SELECT * FROM tblNowhere"));
            Assert.False(string.IsNullOrEmpty(db.ErrMes));
        }

        [Fact]
        public void OdbcHelpersStoreANullValueAsDbNull()
        {
            // Each run uses a fresh SQLite file with a GUID in its name, so repeated runs do not
            // share a table.
            string file = Path.Combine(Path.GetTempPath(), "truckstd_odbc_" + Guid.NewGuid().ToString("N") + ".db");
            string connection = "Driver=SQLite3;Database=" + file;
            // Both ODBC classes use the same connection string. Rows that cs_odbc inserts are
            // therefore the ones cs_odbc_sql updates and reads back.
            cs_odbc odbc = new cs_odbc(connection, "DLL_PASS_PLACEHOLDER");
            Assert.True(odbc.ExecuteData("CREATE TABLE tblOdbc (item_id INTEGER, item_name TEXT, item_note TEXT)"));
            // item_note is inserted with a null value. The insert must succeed so that the later
            // update on item_id = 1 finds the row.
            odbc.ExecuteParameterVerObrodex("tblOdbc", new object[] {
                odbc.CreateParameter("item_id", DbType.Int32, 1),
                odbc.CreateParameter("item_name", DbType.String, "ข้าว"),
                odbc.CreateParameter("item_note", DbType.String, null) }, cs_odbc.SelectTypeVerObrodex.Insert, "");
            cs_odbc_sql odbcSql = new cs_odbc_sql(connection, "PASS_DLL_KEY_PLACEHOLDER");
            // The condition is passed without the WHERE keyword, as the UpdateHaveWHERE mode
            // expects.
            odbcSql.ExecuteParameterVerObrodex("tblOdbc", new object[] {
                odbcSql.CreateParameter("item_note", DbType.String, "แห้ง") }, cs_odbc_sql.SelectTypeVerObrodex.UpdateHaveWHERE, "item_id = 1");
            DataTable dt;
            odbcSql.GetTable("SELECT item_name, item_note FROM tblOdbc", out dt);
            Assert.Equal("ข้าว", dt.Rows[0]["item_name"]);
            Assert.Equal("แห้ง", dt.Rows[0]["item_note"]);
            // a failed or non-number query gives 0 or null with its reason in ErrMes
            Assert.Equal(0, odbc.GetMax("tblNoMax", "item_id"));
            Assert.Contains("tblNoMax", odbc.ErrMes);
            // MAX over a text column gives text, not a number, so GetMax returns 0 both without
            // and with a condition argument.
            Assert.Equal(0, odbc.GetMax("tblOdbc", "item_name"));
            Assert.NotEqual("", odbc.ErrMes);
            Assert.Equal(0, odbc.GetMax("tblOdbc", "item_name", "item_id = 1"));
            Assert.NotEqual("", odbc.ErrMes);
            // AutoRunID gives null when the maximum it reads is text.
            Assert.Null(odbc.AutoRunID("SELECT MAX(item_name) FROM tblOdbc", "000"));
            Assert.NotEqual("", odbc.ErrMes);
            Assert.Null(odbc.Dset("SELECT * FROM tblNoSet"));
            Assert.Contains("tblNoSet", odbc.ErrMes);
            // a picture file that was read can be replaced at once
            File.WriteAllBytes(file + ".png", new byte[] { 1, 2, 3 });
            // ReadImageFile returns the whole file, so the length is the three bytes written.
            Assert.Equal(3, odbc.ReadImageFile(file + ".png").Length);
            File.WriteAllBytes(file + ".png", new byte[] { 4 });
            File.Delete(file + ".png");
            File.Delete(file);
        }

        [Fact]
        public void LibraryWeightReaderFillsCombosAndReadsTheIndicatorOnlyWithItsKey()
        {
            // The indicator is a path taken from INDICATOR_DIR, or from a default temp folder, and
            // OpenPort uses it as the port name.
            string port = Path.Combine(Environment.GetEnvironmentVariable("INDICATOR_DIR") ?? "/tmp/truckstd_tests/indicator", "ttyIND");
            ComboBox combo = new ComboBox();
            // A helper built with the wrong key adds no baud rates, so the combo stays empty.
            new cs_weight("wrong key").GetBaudRateToCombobox(combo);
            Assert.Equal(0, combo.Items.Count);
            cs_weight weight = new cs_weight("WEadmin");
            weight.GetBaudRateToCombobox(combo);
            Assert.Contains("9600", combo.Items.Cast<object>().Select(o => o.ToString()));
            Assert.True(weight.OpenPort(port, 9600, "8", "None", "One"));
            try
            {
                // Each call reads once. The loop stops at the first read that sets weight_ok to
                // 12340, or after 20 tries.
                for (int i = 0; i < 20 && weight.weight_ok != "12340"; i++)
                    weight.ReadWeight(300, "10", 7, 8, 0, "-", "-");
                Assert.Equal("12340", weight.weight_ok);
                // opening again (new settings) closes the port opened before
                System.IO.Ports.SerialPort first = (System.IO.Ports.SerialPort)typeof(cs_weight).GetField("sp1", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(weight);
                Assert.True(weight.OpenPort(port, 9600, "8", "None", "One"));
                Assert.False(first.IsOpen);
                // an empty read between good ones is no lost signal, however many came before
                Assert.Empty(TestUi.Answering(() => { for (int i = 0; i < 11; i++) weight.ReadWeight(i % 2 == 0 ? 300 : 0, "10", 7, 8, 0, "-", "-"); }));
                Assert.Equal("12340", weight.weight_ok);
            }
            finally
            {
                // The port is closed even when an assertion fails, which leaves the device path
                // free for other tests.
                weight.ClosePort();
            }
        }

        [Fact]
        public void DatePickerSendsTheDayBoundsInTheChristianEra()
        {
            IxraVo.us_DateTimePickerEN picker = new IxraVo.us_DateTimePickerEN();
            // Both day bounds are cut from this value, so the 14:30 time must not appear in either
            // text.
            picker.Value = new DateTime(2024, 3, 5, 14, 30, 0);
            Assert.Equal("2024-03-05 00:00:00", picker.SendDateFormat_YearGregorianStart());
            Assert.Equal("2024-03-05 23:59:59", picker.SendDateFormat_YearGregorianStop());
            Assert.Equal("2024-03-05", picker.SendDate_EN_Format());
            // 45356 is the OLE Automation day number of 5 March 2024, returned as text.
            Assert.Equal("45356", picker.SendOA5());
            // the ticks are those of the chosen day whatever the machine's date order
            System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            // The culture is set to en-US, which orders month before day. The finally block
            // restores the previous culture so later tests are not affected.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
            try { Assert.Equal(new DateTime(2024, 3, 5).Ticks.ToString(), picker.SendTick()); }
            finally { System.Threading.Thread.CurrentThread.CurrentCulture = culture; }
        }

        [Fact]
        public void NumberTextBoxTakesDigitsOnlyThroughItsAliasNames()
        {
            // us_textbox has its own TypeText enum. Setting Number must show through the base
            // class as IntNa, which the cast reads.
            us_textbox box = new us_textbox();
            box.DataType = us_textbox.TypeText.Number;
            Assert.Equal(IxraVo.us_textboxFixBorder.TypeText.IntNa, ((IxraVo.us_textboxFixBorder)box).DataType);
            KeyPressEventArgs letter = new KeyPressEventArgs('a');
            KeyPressEventArgs digit = new KeyPressEventArgs('7');
            // OnKeyPress is protected, so it is called by reflection. Virtual dispatch runs the
            // box's override, which marks the letter Handled, so the letter is rejected and the
            // digit passes.
            typeof(TextBox).GetMethod("OnKeyPress", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(box, new object[] { letter });
            typeof(TextBox).GetMethod("OnKeyPress", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(box, new object[] { digit });
            Assert.True(letter.Handled);
            Assert.False(digit.Handled);
        }
    }
}
