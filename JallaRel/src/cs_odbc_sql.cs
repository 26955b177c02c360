/*
 * Wraps one ODBC connection for a WinForms program: the constructor checks a key and creates the
 * connection, Open and Close switch it, Dtable, Dset and GetTable fill tables from a query, and
 * the execute helpers run non-query SQL. The helpers that run commands call Open first and Close
 * in a finally block, so the shared connection is closed again between calls. Dtable and Dset
 * leave opening to the adapter's Fill. Most failures are caught, stored in ErrMes and turned into
 * a null, false or 0 result, but ExecuteParameterVerObrodex and ExecuteImages pass exceptions to
 * the caller. CreateParameter builds the OdbcParameter objects that ExecuteParameterVerObrodex
 * turns into an INSERT or UPDATE with one ? marker per parameter.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Globalization;
using System.Text;
using System.IO;
using System.Drawing;
using System.Data.Odbc;

namespace JallaRel
{
    public class cs_odbc_sql
    {
        /// <summary>
        /// Created once in the constructor from its argument. The Connectionstring property is
        /// never read here, so setting it later does not change this connection.
        /// </summary>
        private OdbcConnection cnn;         // ConnectionString
        /// <summary>
        /// Replaced on every command call, so it only ever holds the most recent command.
        /// </summary>
        private OdbcCommand cmd;            // ExecuteData
        private OdbcDataAdapter adap;       // Dtable Method
       
        public string Connectionstring { get; set; } // Connection String

        /// <summary>
        /// Holds the message of the last caught failure. Only ExecuteData clears it first, so after
        /// other calls it can still hold an older error.
        /// </summary>
        public string ErrMes = "";

        /// <summary>
        /// The constructor and check_openDB compare the passDll argument against this key.
        /// </summary>
        private string PassDllDefault = "PASS_DLL_KEY_PLACEHOLDER";

        /// <summary>
        /// Chooses which statement ExecuteParameterVerObrodex builds.
        /// </summary>
        public enum SelectTypeVerObrodex
        {
            Insert,
            UpdateHaveWHERE
        }

        public cs_odbc_sql(string connectionString, string passDll)
        {
            // On a wrong key no instance is created at all, because the constructor throws.
            if (passDll != PassDllDefault)
                throw new UnauthorizedAccessException("Invalid passDll key");

            cnn = new OdbcConnection(connectionString);
        }

        /// <summary>
        /// Tests a connection string by opening and closing a separate connection, leaving cnn
        /// untouched. It returns false without trying when the key is wrong, and on failure it
        /// stores the driver's message in ErrMes.
        /// </summary>
        public bool check_openDB(string connectionString, string passDll)
        {
            if (passDll != PassDllDefault)
                return false;

            bool result = false;
            try
            {
                using (OdbcConnection conn = new OdbcConnection(connectionString))
                {
                    conn.Open();
                    conn.Close();
                    result = true;
                }
            }
            catch (Exception ex)
            {
                ErrMes = ex.Message;
                result = false;
            }
            return result;
        }


        //==========================================FUNCTION OPEN/CLOSE/DATATABLE ================

        public void Open()
        {
            // Skipping a connection that is already open lets helpers call Open again without
            // error.
            if (!(cnn.State == ConnectionState.Open))
                cnn.Open();
        }

        public void Close()
        {
            // Checking the state first makes repeated Close calls from finally blocks harmless.
            if (cnn.State != ConnectionState.Closed)
                cnn.Close();
        }


        /// <summary>
        /// Runs the query without calling Open, because Fill opens a closed connection and closes
        /// it again afterwards, while an already open one stays open. The rows go into a table
        /// named "data", which is Tables[0] of a new DataSet. On failure it returns null and puts
        /// the message in ErrMes, so callers must check for null.
        /// </summary>
        public DataTable Dtable(string sql)
        {
            try
            {
                adap = new OdbcDataAdapter(sql, cnn);
                DataSet dset = new DataSet();
                adap.Fill(dset, "data");
                return dset.Tables[0];
            }
            catch (Exception ex)
            {
                ErrMes = ex.Message;
                return null;
            }
        }


        /// <summary>
        /// Same as Dtable but returns the whole set. A batch with several result sets gives tables
        /// named "data", "data1" and so on.
        /// </summary>
        public DataSet Dset(string sql)
        {
            try
            {
                adap = new OdbcDataAdapter(sql, cnn);
                DataSet dset = new DataSet();
                adap.Fill(dset, "data");
                return dset;
            }
            catch (Exception ex)
            {
                ErrMes = ex.Message;
                return null;
            }
        }

        /// <summary>
        /// Opens the connection itself and closes it in finally, even if it was open before the
        /// call. On failure dt is null and the message is in ErrMes.
        /// </summary>
        public void GetTable(string sql, out DataTable dt)
        {
            try
            {
                Open();
                DataTable tbl = new DataTable();
                OdbcDataAdapter adp = new OdbcDataAdapter(sql, cnn);
                adp.Fill(tbl);
                dt = tbl;
            }
            catch (Exception ex)
            {
                ErrMes = ex.Message;
                dt = null;
            }
            finally { Close(); }
        }

        //====================================FUNCTION EXECUTE ==========================-

        public bool ExecuteData(string sql)
        {
            // Cleared so that ErrMes describes only this call.
            ErrMes = "";
            try
            {
                Open();
                cmd = new OdbcCommand(sql, cnn);
                cmd.ExecuteNonQuery();
                return true;
            }
            catch (Exception ex)
            {
                ErrMes = ex.Message;
                return false;
            }
            finally { Close(); }
        }

        /// <summary>
        /// Returns an OdbcParameter typed as object so it can go into the object[] for
        /// ExecuteParameterVerObrodex, where ParameterName is used as the column name.
        /// </summary>
        public object CreateParameter(string name, DbType type, object value)
        {
            OdbcParameter d = new OdbcParameter();
            d.ParameterName = name;
            d.DbType = type;

            if (type == DbType.Boolean)
            {
                // Booleans are sent as 1 or 0. Convert.ToBoolean also accepts strings such as
                // "true" and treats a null reference as false.
                d.Value = (Convert.ToBoolean(value) ? 1 : 0);
            }
            else if (type == DbType.Int32 || type == DbType.Int64)
            {
                if (value == null || value == DBNull.Value)
                {
                    // A missing integer is stored as 0, not as a database NULL.
                    d.Value = 0;
                }
                else if (value is int || value is long || value is short || value is byte)
                {
                    d.Value = value;
                }
                else
                {
                    // Any other value is parsed as an invariant-culture double and then rounded to
                    // even. For example "12.5" becomes 12 and "13.5" becomes 14. Text that cannot
                    // be parsed, such as "", throws to the caller because this method has no
                    // catch.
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
                // A null reference converts to DateTime.MinValue and is then caught by the check
                // below.
                DateTime dt = value is DateTime
                    ? (DateTime)value
                    : Convert.ToDateTime(value, CultureInfo.InvariantCulture);
                // An unset date (MinValue) is replaced by the current local time.
                d.Value = dt == DateTime.MinValue ? DateTime.Now : dt;
            }
            else
            {
                // All other types, and null, are passed through unchanged.
                d.Value = value;
            }

            return d;
        }

        /// <summary>
        /// Every element of obj must be an OdbcParameter, because the foreach casts each one. ODBC
        /// binds ? markers by position, so the order of obj is the order of the columns. For
        /// example, parameters Name and Age give "INSERT INTO T (Name,Age) VALUES (?,?)" or "UPDATE
        /// T SET Name=?,Age=?". There is no catch: errors reach the caller after finally closes the
        /// connection.
        /// </summary>
        public bool ExecuteParameterVerObrodex(string tableName, object[] obj, SelectTypeVerObrodex myType, string whereClause)
        {
            bool result = false;
            try
            {
                StringBuilder columns = new StringBuilder();
                StringBuilder values = new StringBuilder();
                StringBuilder sets = new StringBuilder();
                string sql = "";

                switch (myType)
                {
                    case SelectTypeVerObrodex.Insert:
                        foreach (OdbcParameter d in obj)
                        {
                            columns.Append(d.ParameterName + ",");
                            values.Append("?,");
                        }
                        sql = String.Format("INSERT INTO {0} ({1}) VALUES ({2})", tableName, columns.ToString().TrimEnd(','), values.ToString().TrimEnd(','));
                        break;

                    case SelectTypeVerObrodex.UpdateHaveWHERE:
                        foreach (OdbcParameter d in obj)
                        {
                            sets.Append(d.ParameterName + "=?,");
                        }
                        sql = String.Format("UPDATE {0} SET {1}", tableName, sets.ToString().TrimEnd(','));
                        // When whereClause is null or empty, no WHERE is added and every row of
                        // the table is updated.
                        if (!string.IsNullOrEmpty(whereClause))
                            sql += " WHERE " + whereClause;
                        break;
                }

                Open();
                cmd = new OdbcCommand(sql, cnn);
                cmd.Parameters.AddRange(obj);
                cmd.ExecuteNonQuery();
                result = true;
            }
            finally { Close(); }
            return result;
        }        

        //=========================================OTHER FUNCTION=====================-

        public int GetMax(string tableName, string columnsName)
        {
            try
            {
                // Returns MAX+1. For example, a maximum of 41 gives 42, and an empty table (MAX is
                // NULL) gives 1. If Dtable returns null, the Rows access throws and the catch
                // returns 0, so 0 signals failure.
                DataTable dt = Dtable(String.Format("SELECT MAX({0}) FROM {1}", columnsName, tableName));
                if (dt.Rows[0][0] == DBNull.Value) return 1;
                return Convert.ToInt32(dt.Rows[0][0]) + 1;
            }
            catch { return 0; }            
        }

        /// <summary>
        /// Same as the overload above, with whereClause appended verbatim.
        /// </summary>
        public int GetMax(string tableName, string columnsName, string whereClause)
        {
            try
            {
                DataTable dt = Dtable(String.Format("SELECT MAX({0}) FROM {1} WHERE {2}", columnsName, tableName, whereClause));
                if (dt.Rows[0][0] == DBNull.Value) return 1;
                return Convert.ToInt32(dt.Rows[0][0]) + 1;
            }
            catch { return 0; }
        }

        /// <summary>
        /// Builds codes of the form sComNo + "-" + yyMM + a five-digit running number. The number
        /// restarts for each yyMM value found in whereCol.
        /// </summary>
        public string GetMaxString(string tableName, string columnsName, string whereCol, string sComNo)
        {
            string strCode = "";
            string sDate = DateTime.Now.ToString("yyMM", CultureInfo.InvariantCulture);

            try
            {
                DataTable dt = Dtable("SELECT MAX(" + columnsName + ") FROM " + tableName + " WHERE " + whereCol + " = '" + sDate + "'");

                int newIndex = 1;

                if (dt.Rows.Count > 0 && dt.Rows[0][0] != DBNull.Value)
                {
                    string lastCode = dt.Rows[0][0].ToString();
                    // Reads the running number from the last five characters. For example, "00041"
                    // parses to 41, so the next number is 42. A shorter code makes Substring
                    // throw, which leads to the catch.
                    string lastPart = lastCode.Substring(lastCode.Length - 5);
                    int temp;
                    // If the tail is not numeric, newIndex stays 1.
                    if (int.TryParse(lastPart, out temp))
                    {
                        newIndex = temp + 1;
                    }
                }

                // PadLeft only adds zeros and never cuts digits, so numbers above 99999 come out
                // six digits long.
                string runNo = newIndex.ToString().PadLeft(5, '0');

                strCode = sComNo + "-" + sDate + runNo;
            }
            catch (Exception)
            {
                // Any failure, including Dtable returning null, yields the first code of the
                // month.
                strCode = sComNo + "-" + sDate + "00001";
            }

            return strCode;
        }

        /// <summary>
        /// A NULL sum (no matching rows) and any failure both return 0. A fractional sum is rounded
        /// by Convert.ToInt32.
        /// </summary>
        public int GetSum(string tableName, string columnsName, string whereClause)
        {
            try
            {
                DataTable dt = Dtable(String.Format("SELECT SUM({0}) FROM {1} WHERE {2}", columnsName, tableName, whereClause));
                if (dt.Rows[0][0] == DBNull.Value) return 0;
                return Convert.ToInt32(dt.Rows[0][0]);
            }
            catch { return 0; }
        }


        /// <summary>
        /// The query must return a number in the first column of the first row. formattext becomes
        /// part of a custom numeric format. For example, "A000" gives the format "A0000": a value
        /// of 41 gives 42 as "A0042", and NULL gives "A0001".
        /// </summary>
        public string AutoRunID(string sql, string formattext)
        {
            try
            {
                DataTable dt = Dtable(sql);
                if (dt.Rows[0][0] == DBNull.Value) return formattext + "1";
                int n = Convert.ToInt32(dt.Rows[0][0]) + 1;
                return n.ToString(formattext + "0");
            }
            catch { return null; }
        }


        /// <summary>
        /// Binds the query result to the ComboBox and blanks its displayed text. An empty result
        /// clears the DataSource instead. If the query fails, Dtable returns null and the Rows
        /// access throws, so the message box shows that exception while the query error stays in
        /// ErrMes.
        /// </summary>
        public void AddDataToCombobox(ComboBox cbb, string sql, string displayMember, string valueMember)
        {
            try
            {
                DataTable dt = Dtable(sql);
                if (dt.Rows.Count > 0)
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
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
        }

        //====================================SAVE IMAGE==========================

        public int ExecuteImages(string sqlcmd, string paraName, object paraValue)
        {
            // Binds paraValue by position to the single ? marker in sqlcmd and returns the number
            // of affected rows. Exceptions reach the caller after the connection is closed.
            int res = 0;
            try
            {               
                Open();                
                cmd = new OdbcCommand(sqlcmd, cnn);
                
                cmd.Parameters.Add(new OdbcParameter("?", paraValue));
                res = cmd.ExecuteNonQuery();
            }
            finally { Close(); }
            return res;
        }

        /// <summary>
        /// Reads the whole file into memory. It returns null for a null or empty path and for any
        /// read failure.
        /// </summary>
        public byte[] ReadImageFile(string imagelocation)
        {
            if (string.IsNullOrEmpty(imagelocation)) return null;

            try
            {
                FileInfo finfo = new FileInfo(imagelocation);
                using (FileStream fs = new FileStream(imagelocation, FileMode.Open, FileAccess.Read))
                using (BinaryReader bryr = new BinaryReader(fs))
                {
                    return bryr.ReadBytes((int)finfo.Length);
                }
            }
            catch
            {
                return null;
            }
        }


        /// <summary>
        /// Uses its own connection built from connectionStr, because the local cnn hides the field.
        /// Only the first row's fieldPic value is shown. With no row or a NULL value, the picture
        /// is left as it is and the method still returns true. An error, such as an unknown column,
        /// clears the picture and returns false.
        /// </summary>
        public bool Load_Image(string connectionStr, string sqlx, PictureBox pictureNa, string fieldPic)
        {
            bool res = false;
            using (OdbcConnection cnn = new OdbcConnection(connectionStr))
            {
                try
                {
                    cnn.Open();
                    OdbcCommand cmd1 = new OdbcCommand(sqlx, cnn);
                    OdbcDataAdapter sqlda = new OdbcDataAdapter(cmd1);
                    DataTable dt = new DataTable();
                    sqlda.Fill(dt);
                    if (dt.Rows.Count > 0 && dt.Rows[0][fieldPic] != DBNull.Value)
                    {
                        showpic(pictureNa, dt.Rows[0][fieldPic]);
                    }

                    res = true;
                }
                catch
                {
                    pictureNa.Image = null;
                }
            }
            return res;
        }


        private void showpic(PictureBox picOut, object data)
        {
            try
            {
                if (data != DBNull.Value)
                {
                    // A value that is not a byte[] makes the cast throw, and the catch clears the
                    // picture.
                    byte[] image = (byte[])data;
                    // the image reads from ms for as long as it lives, so ms is left open
                    MemoryStream ms = new MemoryStream(image);
                    // Bytes that are not a readable image make FromStream throw, which also clears
                    // the picture.
                    picOut.Image = Image.FromStream(ms);
                }
                else
                {
                    picOut.Image = null;
                }
            }
            catch
            {
                picOut.Image = null;
            }
        }
        

    }
}
