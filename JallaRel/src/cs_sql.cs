/*
 * Offers the same kinds of helpers over SqlClient for SQL Server: a shared SqlConnection, queries
 * that return a DataTable or DataSet, non-query execution, parameter builders, ComboBox and
 * PictureBox binders, and image storage. One constructor checks a key, and the other accepts a
 * full connection string or a bare server name, which it turns into a connection string. Command
 * helpers Open, run and Close the shared connection in finally. ExecuteParameterVerObrodex copies
 * each SqlParameter to @p0, @p1 and so on, so ParameterName supplies the column name while the
 * value binds by placeholder. Error handling differs by method: some store the message in ErrMes
 * and return null, false or 0, while others rethrow a plain Exception carrying only the message.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Globalization;
using System.Text;
using System.IO;
using System.Drawing;

namespace JallaRel
{
    public class cs_sql
    {
        private SqlConnection cnn;          // ConnectionString
        private SqlCommand cmd;             // ExecuteData
        private SqlDataAdapter adap;        // Datatable,dataset Method
        /// <summary>
        /// Dtable and Dset overwrite this field and dt, so both hold the most recent result.
        /// </summary>
        private DataSet ds;
        public string Connectionstring { get; set; }  // Connection String
        public string ErrMes = "";
        public string sDataReturn = "";

        private DataTable dt;
        public CultureInfo cs = new CultureInfo("en-US");
        const string PassDllDefault = "PASS_DLL_KEY_PLACEHOLDER";

        /// <summary>
        /// Used by ExecuteDataArray and mapped there onto SelectTypeVerObrodex.
        /// </summary>
        public enum SelectType
        {
            Insert,
            Update
        }

        /// <summary>
        /// The aliases share the values of Insert and UpdateHaveWHERE, so a case on either one also
        /// matches every alias. ToString on such a value may return any of the names that share it.
        /// </summary>
        public enum SelectTypeVerObrodex
        {
            Insert,
            UpdateHaveWHERE,
            INSERT = Insert, // names the forms use for the same two commands
            No_ = Insert,
            Update = UpdateHaveWHERE,
            UPDATE = UpdateHaveWHERE,
            Edit_ = UpdateHaveWHERE
        }

        public cs_sql(string connectionString, string passDll)
        {
            // With a wrong key, cnn is never created. Later, Open throws (wrapped as Exception),
            // while Close does nothing.
            if (passDll != PassDllDefault) return;

            // A null string becomes "", so the connection is built from an empty string rather
            // than null.
            Connectionstring = connectionString ?? "";
            cnn = new SqlConnection(Connectionstring);
        }

        // Legacy: คนเก่าส่งแค่ server name เช่น ".\SQL2022"
        public cs_sql(string connectionStringOrServerFragment)
        {
            // This path checks no key.
            Connectionstring = NormalizeLegacyConnectionString(connectionStringOrServerFragment);
            cnn = new SqlConnection(Connectionstring);
        }

        private static string NormalizeLegacyConnectionString(string value)
        {
            if (string.IsNullOrEmpty(value)) return value;
            var lower = value.ToLowerInvariant();
            if (lower.Contains("server=") || lower.Contains("data source="))
                return value;
            // treat as a bare Server fragment (e.g. ".\SQL2022" or "127.0.0.1,1444")
            return "Server=" + value;
        }

        /// <summary>
        /// Builds a SQL authentication string from the parts, inserted verbatim. For example,
        /// "db1", "Shop", "u", "p" give "Server=db1;Database=Shop;User
        /// Id=u;Password=p;TrustServerCertificate=True;".
        /// </summary>
        public static string BuildConnectionString(string server, string database, string user, string password)
        {
            return string.Format(
                CultureInfo.InvariantCulture,
                "Server={0};Database={1};User Id={2};Password={3};TrustServerCertificate=True;",
                server, database, user, password);
        }

        /// <summary>
        /// Returns false only for a wrong key. A connection that fails makes it throw a plain
        /// Exception carrying the message, so callers need a try/catch rather than a false check.
        /// </summary>
        public bool check_openDB(string connectionString, string passDll)
        {
            if (passDll != PassDllDefault) return false;
            try
            {
                using (SqlConnection conn = new SqlConnection(connectionString))
                {
                    conn.Open();
                    conn.Close();
                }
                return true;
            }
            catch (Exception ex) { throw new Exception(ex.Message); }
        }

        public bool check_openDB(string serverName, string dbName, string uid, string pwd)
        {
            string connectionStr = BuildConnectionString(serverName, dbName, uid, pwd);
            // Passes the class's own key, so callers of this overload supply none.
            return check_openDB(connectionStr, PassDllDefault);
        }

        //==========================================FUNCTION OPEN/CLOSE/DATATABLE ====================
        public void Open()
        {
            // Rewrapping keeps only the message. Callers cannot catch SqlException or read its
            // error number.
            try
            {
                if (!(cnn.State == ConnectionState.Open))
                {
                    cnn.Open();
                }
            }
            catch (Exception ex)
            { throw new Exception(ex.Message); }
        }
        public void Close()
        {
            try
            {
                // The null check lets Close run even when the keyed constructor declined to create
                // cnn.
                if (cnn != null && cnn.State != ConnectionState.Closed)
                {
                    cnn.Close();
                }
            }
            catch (Exception ex)
            { throw new Exception(ex.Message); }
        }

        /// <summary>
        /// Does not call Open, because Fill opens a closed connection and closes it again, leaving
        /// an already open one open. The result is the table "data". On failure it returns null
        /// with the message in ErrMes, which was cleared first.
        /// </summary>
        public DataTable Dtable(string sqldata)
        {
            ErrMes = "";
            try
            {
                adap = new SqlDataAdapter(sqldata , cnn);
                ds = new DataSet();
                dt = new DataTable();
                adap.Fill(ds, "data");
                dt = ds.Tables[0];
                return dt;
            }
            catch (Exception ex)
            {
                ErrMes = ex.Message;
                return null;
            }
        }

        public DataSet Dset(string sql)
        {
            ErrMes = "";
            try
            {
                adap = new SqlDataAdapter(sql, cnn);
                ds = new DataSet();
                adap.Fill(ds, "data");
                return ds;
            }
            catch (Exception ex)
            {
                ErrMes = ex.Message;
                return null;
            }
        }

        /// <summary>
        /// Opens the connection, runs the statement, and always closes in finally. The result is
        /// true on success, or false with the message in ErrMes.
        /// </summary>
        public bool ExecuteData(string sql) // non query
        {
            ErrMes = "";
            try
            {
                Open();
                cmd = new SqlCommand(sql, cnn);
                cmd.ExecuteNonQuery();
                return true;
            }
            catch (Exception ex)
            {
                ErrMes = ex.Message;
                return false;
            }
            finally
            {
                Close();
            }
        }


        /// <summary>
        /// Opens the connection itself and closes it in finally, even if it was open before the
        /// call. On failure the exception is rethrown, so outTable keeps whatever it held.
        /// </summary>
        public void GetTable(string sql, ref DataTable outTable)
        {
            try
            {
                Open();
                DataTable tbl = new DataTable();
                SqlDataAdapter adp = new SqlDataAdapter(sql, cnn);
                adp.Fill(tbl);
                outTable = tbl;
            }
            catch (Exception ex) { throw new Exception(ex.Message); }
            finally { Close(); }
        }
        /// <summary>
        /// Fill without a table name gives tables named "Table", "Table1" and so on. Errors are
        /// rethrown with only their message.
        /// </summary>
        public void GetDataSet(string sql, out DataSet outDs)
        {
            try
            {
                Open();
                SqlDataAdapter adp = new SqlDataAdapter(sql, cnn);
                DataSet outDsP = new DataSet();
                adp.Fill(outDsP);
                outDs = outDsP;
            }
            catch (Exception ex) { throw new Exception(ex.Message); }
            finally { Close(); }
        }

        public string AppPath
        {
            get
            {
                // This is the folder the application domain was loaded from.
                return AppDomain.CurrentDomain.BaseDirectory;
            }
        }

        public int GetMax(string tableName, string columnsName)
        {
            int num = 0;
            try
            {
                DataTable dt = Dtable("Select MAX(" + columnsName + ") FROM " + tableName);
                // a failed query is no empty table: it ends in the catch with ErrMes set
                if (dt == null) throw new Exception(ErrMes);
                // An empty, NULL or blank MAX gives 1. Otherwise the result is MAX+1, for example
                // 41 gives 42. The catch returns 0, so 0 means failure. finally closes cnn even if
                // the caller had it open.
                if (dt.Rows.Count == 0 || dt.Rows[0][0] == DBNull.Value || dt.Rows[0][0].ToString() == "")
                {
                    num = 1;
                }
                else
                {
                    int n = Convert.ToInt32(dt.Rows[0][0]);
                    num = n + 1;
                }
            }
            catch
            {
                num = 0;
            }
            finally { Close(); }
            return num;
        }

        public int GetMax(string tableName, string columnsName, string whereArai) // Get max + where
        {
            int num = 0;
            try
            {
                DataTable dt = Dtable("Select MAX(" + columnsName + ") FROM " + tableName + " WHERE " + whereArai);
                // a failed query is no empty table: it ends in the catch with ErrMes set
                if (dt == null) throw new Exception(ErrMes);
                // Same rules as the overload above, with whereArai appended verbatim after WHERE.
                if (dt.Rows.Count == 0 || dt.Rows[0][0] == DBNull.Value || dt.Rows[0][0].ToString() == "")
                {
                    num = 1;
                }
                else
                {
                    int n = Convert.ToInt32(dt.Rows[0][0]);
                    num = n + 1;
                }
            }
            catch
            {
                num = 0;
            }
            finally { Close(); }
            return num;
        }

        public string AutoRunID(string sql, string formattext) // AutoID
        {
            try
            {
                DataTable dt = Dtable(sql);
                // a failed query is no empty table: it ends in the catch with ErrMes set
                if (dt == null) throw new Exception(ErrMes);
                // NULL or empty gives formattext + "1", and otherwise the next value is formatted
                // with formattext + "0". For example, with "A000" a value of 41 gives "A0042", and
                // the empty case gives "A0001". A failure returns null.
                if (dt.Rows.Count == 0 || dt.Rows[0][0] == DBNull.Value || dt.Rows[0][0].ToString() == "")
                {
                    return formattext + "1";
                }
                else
                {
                    int n = Convert.ToInt32(dt.Rows[0][0]);
                    n++;
                    return n.ToString(formattext + "0");
                }
            }
            catch { return null; }
            finally { Close(); }
        }

        public void AddDataToCombobox(ComboBox cbb,string sql, string displayMember , string valueMember)
        {
            try
            {
                DataTable dt = Dtable(sql);
                // A failed query (null) and an empty result both clear the DataSource. finally
                // also closes the shared connection.
                if (dt != null && dt.Rows.Count > 0)
                {
                    cbb.DataSource = dt;
                    cbb.DisplayMember = displayMember;
                    cbb.ValueMember = valueMember;
                    cbb.Text = "";
                }
                else
                {
                    cbb.DataSource = null;
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show( ex.Message);
            }
            finally { Close(); }
        }

        // กรอกข้อความลง combobox all เป็น Distinct
        public void AddDataToCombobox(ComboBox cbb, string tableName, string columnsName)
        {
            // Lists each distinct value of one column in ascending order and uses it for both
            // display and value. For example, "Customer" and "City" give "SELECT DISTINCT(City)
            // FROM Customer ORDER BY City ASC ".
            string sql = "SELECT DISTINCT(" + columnsName + ") FROM " + tableName + " ORDER BY " + columnsName + " ASC ";
            AddDataToCombobox(cbb, sql, columnsName, columnsName);
        }

        // Distinct + เลือกคอลัมน์
        public void AddDataToComboboxFromTable(ComboBox cbb, string tableName , string columnsName ,string whereArai)
        {
            // Same as above, with whereArai placed between FROM and ORDER BY.
            string sql = "SELECT DISTINCT(" + columnsName + ") FROM " + tableName + " WHERE " + whereArai + " ORDER BY " + columnsName + " ASC ";
            AddDataToCombobox(cbb, sql, columnsName, columnsName);
        }

        public void AddDataToComboboxNoDistinct(ComboBox cbb, string sqlWhereArai, string columnsName)
        {
            // The SQL is used exactly as given, and columnsName must name one of its result
            // columns.
            string sql = sqlWhereArai;
            AddDataToCombobox(cbb, sql, columnsName, columnsName);
        }

        public object CreateParameter(string name, DbType type, object value) //-set value
        {
            SqlParameter d = new SqlParameter();
            d.ParameterName = name;
            // The SqlDbType comes from MapDbType and is set before the value.
            d.SqlDbType = MapDbType(type);

            if (type == DbType.Boolean)
            {
                // Unlike an integer, a Boolean stays a bool for the Bit type.
                d.Value = Convert.ToBoolean(value);
            }
            else if (type == DbType.Int32 || type == DbType.Int64)
            {
                if (value == null || value == DBNull.Value)
                {
                    d.Value = 0;
                }
                else if (value is int || value is long || value is short || value is byte)
                {
                    d.Value = value;
                }
                else
                {
                    // Text is parsed as an invariant-culture double and rounded to even. For
                    // example, "7.5" gives 8 and "6.5" gives 6. Text that cannot be parsed throws
                    // to the caller.
                    string number = (value.ToString() ?? "")
                        .Trim();

                    double dValue = Convert.ToDouble(number, CultureInfo.InvariantCulture);
                    d.Value = type == DbType.Int32
                        ? (int)Math.Round(dValue)
                        : (long)Math.Round(dValue);
                }
            }
            else if (type == DbType.DateTime)
            {
                DateTime dt = value is DateTime
                    ? (DateTime)value
                    : Convert.ToDateTime(value, CultureInfo.InvariantCulture);
                // A null reference converts to DateTime.MinValue, so both null and an unset date
                // are stored as the current local time.
                d.Value = dt == DateTime.MinValue ? DateTime.Now : dt;
            }
            else
            {
                // A null is replaced by DBNull.Value, because SqlClient treats a parameter whose
                // Value is null as not supplied.
                d.Value = value ?? DBNull.Value;
            }

            return d;
        }

        /// <summary>
        /// String maps to NVarChar and keeps Unicode. Any DbType not listed, such as AnsiString,
        /// Byte or DateTime2, falls to VarChar.
        /// </summary>
        private static SqlDbType MapDbType(DbType type)
        {
            switch (type)
            {
                case DbType.Boolean: return SqlDbType.Bit;
                case DbType.Int16: return SqlDbType.SmallInt;
                case DbType.Int32: return SqlDbType.Int;
                case DbType.Int64: return SqlDbType.BigInt;
                case DbType.Decimal: return SqlDbType.Decimal;
                case DbType.Single: return SqlDbType.Real;
                case DbType.Double: return SqlDbType.Float;
                case DbType.DateTime: return SqlDbType.DateTime;
                case DbType.String: return SqlDbType.NVarChar;
                case DbType.Date: return SqlDbType.Date;
                case DbType.Guid: return SqlDbType.UniqueIdentifier;
                case DbType.Binary: return SqlDbType.VarBinary;
                default: return SqlDbType.VarChar;
            }
        }

        public bool ExecuteParameterVerObrodex(string tableName, object[] obj, SelectTypeVerObrodex myType,string whereArai)
        {
            bool result = false;
            try
            {
                StringBuilder columns = new StringBuilder();
                StringBuilder values = new StringBuilder();
                List<SqlParameter> commandParameters = new List<SqlParameter>();
                string sql = "";
                switch (myType)
                {
                    case SelectTypeVerObrodex.Insert:
                        foreach (object item in obj)
                        {
                            SqlParameter d = item as SqlParameter;
                            if (d == null)
                            {
                                continue;
                            }
                            string placeholder = "@p" + commandParameters.Count.ToString(CultureInfo.InvariantCulture);
                            columns.Append(d.ParameterName + ",");
                            values.Append(placeholder + ",");
                            commandParameters.Add(CopyParameter(placeholder, d));
                        }
                        // Remove drops the trailing comma, so at least one SqlParameter is needed.
                        // With none, Remove(-1, 1) throws.
                        sql = "insert into " + tableName + " (" + columns.ToString().Remove(columns.Length - 1, 1) + ")" +
                              "values(" + values.ToString().Remove(values.Length - 1, 1) + ")";
                        break;

                    case SelectTypeVerObrodex.UpdateHaveWHERE:
                        foreach (object item in obj)
                        {
                            SqlParameter d = item as SqlParameter;
                            if (d == null)
                            {
                                continue;
                            }
                            string placeholder = "@p" + commandParameters.Count.ToString(CultureInfo.InvariantCulture);
                            columns.Append(d.ParameterName + "=" + placeholder + ",");
                            commandParameters.Add(CopyParameter(placeholder, d));
                        }

                        if (columns.Length > 0)
                        {
                            columns.Remove(columns.Length - 1, 1);
                        }

                        // An empty whereArai leaves out WHERE, and the update then applies to
                        // every row.
                        if (whereArai == "")
                        {
                            sql = "update " + tableName + " set " + columns;
                        }
                        else
                        {
                            sql = "update " + tableName + " set " + columns + " where " + whereArai;
                        }
                        break;
                }

                Open();
                cmd = new SqlCommand(sql, cnn);
                // Copies are added rather than the caller's objects, because a SqlParameter can
                // belong to only one collection at a time. This lets the caller's parameters be
                // reused.
                cmd.Parameters.AddRange(commandParameters.ToArray());
                cmd.ExecuteNonQuery();
                result = true;
            }
            finally { Close(); }
            return result;
        }

        /// <summary>
        /// Carries over type, size, precision, scale and value under the new placeholder name.
        /// Other properties, such as Direction, keep their defaults, so the copy is an input
        /// parameter.
        /// </summary>
        private static SqlParameter CopyParameter(string name, SqlParameter source)
        {
            SqlParameter p = new SqlParameter(name, source.SqlDbType);
            p.Size = source.Size;
            p.Precision = source.Precision;
            p.Scale = source.Scale;
            p.Value = source.Value ?? DBNull.Value;
            return p;
        }

        private static void AppendParameterLiteral(StringBuilder sb, SqlParameter p)
        {
            if (IsNumericOrBool(p))
            {
                sb.Append(p.Value);
                sb.Append(",");
            }
            else
            {
                sb.Append("'");
                sb.Append(p.Value.ToString().Replace("'", "''"));
                sb.Append("',");
            }
        }

        private static void AppendParameterAssignment(StringBuilder sb, SqlParameter p)
        {
            if (IsNumericOrBool(p))
            {
                sb.Append(p.ParameterName);
                sb.Append("=");
                sb.Append(p.Value);
                sb.Append(",");
            }
            else
            {
                sb.Append(p.ParameterName);
                sb.Append("='");
                sb.Append(p.Value.ToString().Replace("'", "''"));
                sb.Append("',");
            }
        }

        private static bool IsNumericOrBool(SqlParameter p)
        {
            return p.SqlDbType == SqlDbType.Int || p.SqlDbType == SqlDbType.BigInt ||
                   p.SqlDbType == SqlDbType.SmallInt || p.SqlDbType == SqlDbType.Decimal ||
                   p.SqlDbType == SqlDbType.Float || p.SqlDbType == SqlDbType.Real ||
                   p.SqlDbType == SqlDbType.Bit || p.SqlDbType == SqlDbType.TinyInt;
        }

        public Object CreateDataArray(string fName, string fValue) // for save date type varchar
        {
            // SqlParameter infers the type from the value, so a string becomes NVarChar with its
            // size taken from the text.
            return new SqlParameter(fName, fValue);
        }

        public Object CreateDataArray(string fName, object fValue) // for where by value
        {
            return new SqlParameter(fName, fValue);
        }

        /// <summary>
        /// Maps SelectType.Update onto UpdateHaveWHERE and otherwise behaves exactly like
        /// ExecuteParameterVerObrodex.
        /// </summary>
        public bool ExecuteDataArray(SelectType myType, string tableName, object[] obj, string whereArai)
        {
            return ExecuteParameterVerObrodex(tableName, obj, myType == SelectType.Insert ? SelectTypeVerObrodex.Insert : SelectTypeVerObrodex.UpdateHaveWHERE, whereArai);
        }

        public int ExecuteImages(string sqlcmd, string paraName, object paraValue)
        {
            int res = 0;
            try
            {
                if (!(cnn.State == ConnectionState.Open))
                {
                    cnn.Open();
                }

                cmd = new SqlCommand(sqlcmd, cnn);
                cmd.Parameters.Add(new SqlParameter(paraName, paraValue));
                res = cmd.ExecuteNonQuery();
                cmd = null;
            }
            catch (Exception ex) { throw new Exception(ex.Message); }
            finally { cnn.Close(); }
            return res;
        }

        public byte[] ReadImageFile(string imageLocation)
        {
            // Only "" returns null here. A null path reaches FileInfo, which throws, and that
            // exception is rethrown.
            if (imageLocation == "")
            {
                return null;
            }
            else
            {
                try
                {
                    FileInfo finfo = new FileInfo(imageLocation);
                    // A missing file gives null instead of an exception.
                    if (!finfo.Exists)
                    {
                        return null;
                    }

                    FileStream fs = new FileStream(imageLocation, FileMode.Open, FileAccess.Read);
                    BinaryReader bryr = new BinaryReader(fs);
                    byte[] fileData = bryr.ReadBytes((int)finfo.Length);
                    fs.Close();

                    return fileData;
                }
                catch (Exception ex) { throw new Exception(ex.Message); }
            }
        }

        /// <summary>
        /// Uses a local connection built from connectionStr, not the shared cnn. Only the first row
        /// is shown. With no row or a NULL value, the picture is left as it is and the result is
        /// true. An error clears the picture and returns false.
        /// </summary>
        public bool Load_Image(string connectionStr, string sqlx, PictureBox pictureNa, string fieldPic)
        {
            bool result = false;
            SqlConnection cnn = new SqlConnection(connectionStr);
            try
            {
                cnn.Open();
                SqlCommand cmd1 = new SqlCommand(sqlx, cnn);
                SqlDataAdapter sqlda = new SqlDataAdapter(cmd1);
                DataTable dt = new DataTable();
                sqlda.Fill(dt);
                if (dt.Rows.Count > 0 && dt.Rows[0][fieldPic] != DBNull.Value)
                {
                    showpic(pictureNa, dt.Rows[0][fieldPic]);
                }

                result = true;
            }
            catch
            {
                pictureNa.Image = null;
            }
            finally
            {
                cnn.Close();
            }
            return result;
        }

        public void showpic(PictureBox picOut, object data)
        {
            try
            {
                // A byte[] never prints as "", so the ToString check only filters out values such
                // as an empty string.
                if (data != null && data != DBNull.Value && data.ToString() != "")
                {
                    byte[] image = (byte[])data;
                    // The stream stays undisposed because an Image built by FromStream reads from
                    // it for as long as it lives.
                    MemoryStream ms = new MemoryStream(image);
                    picOut.Image = (Image.FromStream(ms));
                }
                else
                {
                    picOut.Image = null;
                }
            }
            catch (Exception ex)
            {
                // A value that is not an image, or not a byte[], shows a message box titled
                // "showpic" and clears the picture.
                System.Windows.Forms.MessageBox.Show(ex.Message,"showpic");
                picOut.Image = null;
            }
        }

        /// <summary>
        /// Returns false for an empty or missing file, or when the statement changes no rows. Read
        /// and database errors propagate from ReadImageFile and ExecuteImages.
        /// </summary>
        public bool SavePicture(string picPath, string sqlcmd, string paraName, string paraValue)
        {
            byte[] imageData = ReadImageFile(picPath);
            if (imageData == null)
            {
                return false;
            }

            int resultCount = ExecuteImages(sqlcmd, paraName, imageData);
            return resultCount != 0;
        }

        //=================== for ms sql ================================
        public object FillDataSet(DataSet dsTarget, string tableName, string sqlCommand)
        {

            // Clearing the existing table first makes Fill replace its rows instead of appending
            // to them.
            if (dsTarget.Tables[tableName] != null)
            {
                dsTarget.Tables[tableName].Clear();
            }
            SqlDataAdapter mAdapter = new SqlDataAdapter(sqlCommand, this.cnn);
            mAdapter.Fill(dsTarget, tableName);
            // Fill already closes a connection it opened itself. This call also closes one the
            // caller left open.
            this.Close();
            return false;
        }

        public int GetSum(string tableName, string columnsName, string whereArai)
        {
            int num = 0;
            try
            {
                DataTable dt = Dtable("Select SUM(" + columnsName + ") FROM " + tableName + " WHERE " + whereArai);
                // A failed query (null), no rows, NULL or a blank sum all give 0, so 0 does not
                // separate "nothing" from "error".
                if (dt == null || dt.Rows.Count == 0 || dt.Rows[0][0] == DBNull.Value || dt.Rows[0][0].ToString() == "")
                {
                    num = 0;
                }
                else
                {
                    num = Convert.ToInt32(dt.Rows[0][0]);
                }
            }
            catch
            {
                num = 0;
            }
            finally { Close(); }
            return num;
        }

    }
}
