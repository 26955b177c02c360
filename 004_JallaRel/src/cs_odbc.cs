/*
 * Wraps an ODBC connection given either as DSN, user and password or as a full connection string.
 * On top of it the class builds helpers for queries into tables, next-number and running-ID
 * generation, combo box binding, typed parameter creation, parameterised insert and update
 * building, and image storage and display. Both constructors create the connection only when
 * passDll matches PassDllDefault; with any other value the connection field stays null. Dtable,
 * Dset and ExecuteData report failure through ErrMes, and GetMax, AutoRunID and GetSum call Dtable
 * and then Close the shared connection. CreateParameter produces the objects
 * ExecuteParameterVerObrodex expects in its array.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Globalization;
using System.Data;
using System.Data.Odbc;

using System.IO;
using System.Drawing;
using System.Drawing.Printing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;

namespace JallaRel
{
    public class cs_odbc
    {
        /// <summary>
        /// Shared connection, left null until a constructor or check_openDB receives the matching
        /// passDll.
        /// </summary>
        OdbcConnection cnn;
        OdbcCommand cmd;
        OdbcDataAdapter adap;
        DataSet ds;
        DataTable dt;
        public string Connectionstring { get; set; }
           
        public CultureInfo cs = new CultureInfo("en-US");
        
        /// <summary>
        /// Value every passDll argument is compared against.
        /// </summary>
        string PassDllDefault = "WEadmin";

        /// <summary>
        /// Message of the last failure; Dtable, Dset and ExecuteData reset it to empty at the start
        /// of each call.
        /// </summary>
        public string ErrMes = "";

        /// <summary>
        /// Builds a string of the form DSN=...;uid=...;pwd=...; and stores it in Connectionstring
        /// even when passDll does not match; only the creation of the connection object depends on
        /// the match.
        /// </summary>
        public cs_odbc(string DSN_NAME, string UID_NAME, string PWD_NAME,string passDll)
        {
            Connectionstring = ("DSN=" + DSN_NAME + ";" + "uid=" + UID_NAME + ";pwd=" + PWD_NAME+";" );
            
            if ( passDll !=PassDllDefault)
            {
                return;
            }

            //connection
            cnn = null;
            cnn = new OdbcConnection(Connectionstring);

        }

        /// <summary>
        /// Takes a full ODBC connection string; the same passDll rule decides whether cnn is
        /// created.
        /// </summary>
        public cs_odbc(string ConnectionStringODBC, string passDll)
        {
            Connectionstring = ConnectionStringODBC;

            if (passDll != PassDllDefault)
            {
                return;
            }

            //connection

            cnn = null;
            cnn = new OdbcConnection(Connectionstring);

        }

        /// <summary>
        /// Tests a connection string by opening and closing a new connection, which replaces cnn
        /// for all later calls on this instance. Returns false without touching cnn when passDll
        /// does not match, returns true when the open succeeds, and otherwise throws with the
        /// original message.
        /// </summary>
        public bool check_openDB(string ConnectionStringODBC, string passDll)
        {

            bool  buff=false;

            try
            {

                if (passDll != PassDllDefault)
                {
                    return false;
                }

                cnn = null;
                cnn = new OdbcConnection(ConnectionStringODBC);


                cnn.Open();
                cnn.Close();
                buff = true;
            }

            catch (Exception ex)
            {
                throw new  Exception(ex.Message);
            }

            return buff;

           

        }


        /// <summary>
        /// Opens cnn with no state check, so it fails if the connection is already open or was
        /// never created; errors are rewrapped with only their message.
        /// </summary>
        public void Open()
        {
            try
            {
                cnn.Open();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
        public void Close()
        {
            try
            {
                cnn.Close();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Returns the query result, or null with ErrMes set. The adapter opens a closed connection
        /// for the Fill and closes it again, so no Open call is needed.
        /// </summary>
        public DataTable Dtable(string sqldata)
        {
            ErrMes = "";
            try
            {
                adap = new OdbcDataAdapter(sqldata, cnn);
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


        /// <summary>
        /// Like Dtable, but returns the whole DataSet, with the first result set in a table named
        /// "data".
        /// </summary>
        public DataSet Dset(string sql)
        {
            ErrMes = "";
            try
            {

                adap = new OdbcDataAdapter(sql, cnn);
                ds = new DataSet();
                dt = new DataTable();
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
        /// Runs one statement between Open and Close; since Open has no state check, the connection
        /// must be closed on entry. Returns true, or false with ErrMes set.
        /// </summary>
        public bool ExecuteData(string sql)
        {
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
                ErrMes =ex.Message;
                return false;
            }
            finally
            {
                Close();
            }

        }
        /// <summary>
        /// Fills dt between Open and Close and throws a plain Exception carrying the original
        /// message on failure.
        /// </summary>
        public void GetTable(string sql, out DataTable dt)
        {
            try
            {
                Open();
                DataTable dt2 = new DataTable();
                OdbcDataAdapter sda = new OdbcDataAdapter(sql, cnn);

                sda.Fill(dt2);

                dt = dt2;

            }

            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                Close();
            }

        }
        /// <summary>
        /// Same as GetTable, but fills a DataSet.
        /// </summary>
        public void GetDataSet(string sql, out DataSet ds)
        {

            try
            {
                Open();
                OdbcDataAdapter sda = new OdbcDataAdapter(sql, cnn);
                DataSet ds2 = new DataSet();

                sda.Fill(ds2);

                ds = ds2;

            }

            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                Close();
            }

        }
        
        public string AppPath
        {
            get
            {
                return AppDomain.CurrentDomain.BaseDirectory;
            }
        }

        /// <summary>
        /// Returns the next number after the largest value in columnsName. It returns 1 when the
        /// table is empty or the column holds only NULLs, since MAX then yields a NULL that prints
        /// as an empty string, and 0 on any failure. For example, a largest value of 41 gives 42.
        /// </summary>
        public int GetMax(string tableName, string columnsName)
        {
            
            int max_text = 0;

            try
            {
                DataTable dtx = new DataTable();
                 dtx = Dtable("Select MAX("+columnsName+") FROM " + tableName);
                if (dtx.Rows[0][0].ToString() == "")
                {
                    max_text = 1;
                }
                else
                {
                    // Parsing the text form means a non-integer maximum such as 4.5 throws here,
                    // and the method returns 0.
                    max_text = Convert.ToInt32(dtx.Rows[0][0].ToString()) + 1;
                }

            }
            catch (Exception ex)
            {
                // a failed query has already left its own message in ErrMes
                if (ErrMes == "") ErrMes = ex.Message;

                max_text = 0;
            }
            finally
            {
                Close();
            }

            return max_text;
        }
        /// <summary>
        /// Same as the two-argument GetMax, restricted to the rows matching WhereArai, which is
        /// appended after WHERE exactly as given.
        /// </summary>
        public int GetMax(string tableName, string columnsName,string WhereArai)
        {

            int max_text = 0;

            try
            {
                DataTable dtx = new DataTable();
                dtx = Dtable("Select MAX(" + columnsName + ") FROM " + tableName + " WHERE " + WhereArai);
                if (dtx.Rows[0][0].ToString() == "")
                {
                    max_text = 1;
                }
                else
                {
                    max_text = Convert.ToInt32(dtx.Rows[0][0].ToString()) + 1;
                }

            }
            catch (Exception ex)
            {
                // a failed query has already left its own message in ErrMes
                if (ErrMes == "") ErrMes = ex.Message;

                max_text = 0;
            }
            finally
            {
                Close();
            }

            return max_text;
        }

        /// <summary>
        /// Builds the next running ID from the single value sql returns in its first cell,
        /// formatted with formattext followed by "0" as a custom numeric format. With formattext
        /// "000", an empty result gives "0001" and a current value of 41 gives 42 formatted as
        /// "0042". Returns null on failure, with the message in ErrMes.
        /// </summary>
        public string AutoRunID(string sql, string formattext)
        {

            string result = "";
            try
            {
                int Mx = 0;
                
                DataTable dtx = new DataTable();
                dtx = Dtable(sql);
                if (dtx.Rows[0][0].ToString()=="")
                {
                    result = formattext + "1";
           
                }
                else
                {
                    Mx = Convert.ToInt32(dtx.Rows[0][0].ToString());
                    Mx = Mx + 1;
                    result = Mx.ToString(formattext + "0");

                }


                return result;

            }
            catch (Exception ex)
            {
                // a failed query has already left its own message in ErrMes
                if (ErrMes == "") ErrMes = ex.Message;
              
                return null;
            }
            finally
            {
                Close();
            }


        }

        /// <summary>
        /// Binds the query result to cbb with the given display and value columns, or clears its
        /// data source when no rows come back. Errors show a message box, and a failed query also
        /// leaves its message in ErrMes.
        /// </summary>
        public void AddDataToCombobox(ComboBox cbb, string sql, string Displaymember, string Valumember)
        {
            try
            {
                DataTable dtx = new DataTable();

                dtx = Dtable(sql);

                if (dtx.Rows.Count != 0)
                {
                    cbb.DataSource = dtx;
                    cbb.DisplayMember = Displaymember;
                    cbb.ValueMember = Valumember;
                    // Clears the text shown in the box once the binding is set.
                    cbb.Text = "";

                }
                else
                {
                    cbb.DataSource = null;
                }


            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                Close();
            }
 
        }
        /// <summary>
        /// Builds an OdbcParameter named Name, with its value converted according to type, and
        /// returns it as an object for the array taken by ExecuteParameterVerObrodex, which uses
        /// each name as a column name.
        /// </summary>
        public object CreateParameter(string Name, DbType type, object value)
        {
            OdbcParameter obj = new OdbcParameter();
            obj.DbType = type;
            obj.ParameterName = Name;

            if (type == DbType.Boolean)
            {
                // Booleans are stored as 1 or 0; a null value converts to false and so becomes 0.
                obj.Value = Convert.ToBoolean(value) ? 1 : 0;
            }
            else if (type == DbType.Int32 || type == DbType.Int64)
            {
                 
                // Null and DBNull become 0 and integral values pass through unchanged. Anything
                // else is parsed as a double in the invariant culture and rounded, with halves
                // going to the even number, so "12.6" gives 13 and "2.5" gives 2.
                if (value == null || value == DBNull.Value)
                    obj.Value = 0;
                else if (value is int || value is long || value is short || value is byte)
                    obj.Value = value;
                else
                {
                  
                    double num = Convert.ToDouble(value.ToString().Trim(), System.Globalization.CultureInfo.InvariantCulture);

                    obj.Value = type == DbType.Int32 ? (int)Math.Round(num) : (long)Math.Round(num);

                }
            }
            else if (type == DbType.DateTime)
            {
                // Convert.ToDateTime turns null into DateTime.MinValue, which the next check
                // replaces with the current time.
                DateTime dt = value is DateTime ? (DateTime)value : Convert.ToDateTime(value, System.Globalization.CultureInfo.InvariantCulture);

                if (dt == DateTime.MinValue)
                    obj.Value = DateTime.Now;
                else             
                    obj.Value = dt;

            }
            else
            {
                obj.Value = value;
            }
           
            return obj;

        }
        /// <summary>
        /// Statement kind built by ExecuteParameterVerObrodex: a plain insert, or an update whose
        /// WHERE text is passed separately.
        /// </summary>
        public enum SelectTypeVerObrodex
        {
            Insert,
            UpdateHaveWHERE

        }
        /// <summary>
        /// Builds an insert or update on TableName from an array of OdbcParameter objects, using
        /// each ParameterName as a column and binding the values by position to ? marks; null
        /// values are sent as DBNull. For an insert every element becomes a column, while for an
        /// update the first element is left out of both the SET list and the bound parameters.
        /// Errors are not caught here: the connection is closed in finally and the exception
        /// reaches the caller, so the method either returns true or throws.
        /// </summary>
        public bool ExecuteParameterVerObrodex(string TableName, object[] obj, SelectTypeVerObrodex MyType, string WhereArai)
        {
            bool chkOK = false;

            try
            {

                bool afterFirst = false;

                // Reading obj[0] first means an empty array throws here, before any SQL is built.
                OdbcParameter OBJ = obj[0] as OdbcParameter;

                StringBuilder strInsert = new StringBuilder();
                StringBuilder strValue = new StringBuilder();

                string SQLText = "";

                switch (MyType)
                {

                    case SelectTypeVerObrodex.Insert:

                        foreach (object i in obj)
                        {
                            OBJ = i as OdbcParameter;


                            strInsert.Append(OBJ.ParameterName + ",");
                            strValue.Append("?,");
                            if (OBJ.Value == null)
                            {
                                OBJ.Value = DBNull.Value;
                            }

                        }

                        // With parameters a, b and c this gives insert into T
                        // (a,b,c)values(?,?,?); each Remove drops a trailing comma.
                        SQLText = "insert into " + TableName + " (" + strInsert.ToString().Remove(strInsert.ToString().Length - 1, 1) +
                        ")values(" + strValue.ToString().Remove(strValue.ToString().Length - 1, 1) + ")";

                        break;

                    case SelectTypeVerObrodex.UpdateHaveWHERE:

                        foreach (object i in obj)
                        {
                            OBJ = i as OdbcParameter;

                            strInsert.Append(OBJ.ParameterName + "=?,");
                            if (OBJ.Value == null)
                            {
                                OBJ.Value = DBNull.Value;
                            }

                        }

                        // Drops everything up to and including the first comma, which removes the
                        // first element's entry: a=?,b=?,c=?, becomes b=?,c=?, and then b=?,c=?
                        // once the trailing comma goes.
                        strInsert.Remove(0, strInsert.ToString().IndexOf(",") + 1);

                        // An empty WhereArai builds an update with no WHERE clause, which changes
                        // every row of the table.
                        if (WhereArai == "")
                        {
                            SQLText = "update " + TableName + " set " + strInsert.ToString().Remove(strInsert.ToString().Length - 1, 1);

                        }
                        else
                        {
                            SQLText = "update " + TableName + " set " + strInsert.ToString().Remove(strInsert.ToString().Length - 1, 1) +
                    " where " + WhereArai;
                        }
                        break;


                }
                Open();
                OdbcCommand cmdins = new OdbcCommand(SQLText, cnn);

                // Binds parameters in the same order as the ? marks. On the first pass only an
                // insert adds the element, and from the second element on every element is added,
                // so an update skips the first one just as its SET list does.
                foreach (object i in obj)
                {
                    if (MyType == SelectTypeVerObrodex.Insert && afterFirst == false)
                    {
                        cmdins.Parameters.Add(i);
                    }

                    if (afterFirst == true)
                    {
                        cmdins.Parameters.Add(i);
                    }

                    afterFirst = true;
                }


                cmdins.ExecuteNonQuery();

                chkOK = true;
            }
            finally
            {
                Close();
            }


            return chkOK;


        }
        /// <summary>
        /// Runs sqlcmd with paraValue bound to its single ? mark. Opens cnn only when it is not
        /// already open, closes it afterwards, returns the affected row count and rethrows errors
        /// unchanged.
        /// </summary>
        public int ExecuteImages(string sqlcmd, string paraName, object paraValue)
        {
            int result = 0;

            try
            {
                if (cnn.State != ConnectionState.Open)
                    cnn.Open();

                cmd = new OdbcCommand(sqlcmd, cnn);
                cmd.Parameters.Add(new OdbcParameter("?", paraValue));
                result = cmd.ExecuteNonQuery();

                cmd = null;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                cnn.Close();
            }

            return result;
        }
        /// <summary>
        /// Reads the whole file into a byte array for ExecuteImages; an empty path returns null,
        /// and a read error shows a message box and also returns null.
        /// </summary>
        public byte[] ReadImageFile(string imagelocation)
        {
            if (imagelocation == "")
            {
                return null;
            }
            byte[] ImageData = null;


            try
            {
                FileInfo FI = new FileInfo(imagelocation);
                long iFileSize = FI.Length;
                using (FileStream FS = new FileStream(imagelocation, System.IO.FileMode.Open, System.IO.FileAccess.Read))
                using (BinaryReader BR = new BinaryReader(FS))
                {
                    ImageData = BR.ReadBytes((Int32)iFileSize);
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "ReadImageFile");
            }

            return ImageData;

        }

        /// <summary>
        /// Runs sqlx on a new connection built from connectionStr, not on cnn, and shows the
        /// fieldPic column of the first row in PictureNa when it is not DBNull. Returns true
        /// whenever the query ran, even with no rows; on an error it clears the picture and returns
        /// false.
        /// </summary>
        public bool Load_Image(string connectionStr, string sqlx, PictureBox PictureNa, string fieldPic)
        {
            bool chk = false;
            OdbcConnection cnn = new OdbcConnection(connectionStr);

            try
            {
                cnn.Open();


                OdbcDataAdapter adap = new OdbcDataAdapter(new OdbcCommand(sqlx, cnn));
                DataTable dt = new DataTable();
                adap.Fill(dt);

                if (dt.Rows.Count > 0 && dt.Rows[0][fieldPic] != DBNull.Value)
                {

                    showpic(PictureNa, dt.Rows[0][fieldPic]);
                }

                chk = true;

            }
            catch (Exception)
            {

                PictureNa.Image = null;
            }
            finally
            {
                cnn.Close();
            }

            return chk;
        }
        /// <summary>
        /// Shows Data when it is a byte array. A byte array's text is never empty, so only a value
        /// that prints as empty clears the picture, while other types or undecodable bytes show a
        /// message box. The stream stays open because Image.FromStream needs it while the image is
        /// in use.
        /// </summary>
        private void showpic(PictureBox PicOut, object Data)
        {
            try
            {
                if (Data.ToString() != "")
                {
                    MemoryStream mStr = new MemoryStream((byte[])Data);
                    PicOut.Image = Image.FromStream(mStr);
                }
                else
                {
                    PicOut.Image = null;
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "showpic");
            }

        }

        /// <summary>
        /// Builds a Bitmap from b through a memory stream, with color management off.
        /// </summary>
        private Bitmap ByteArrayToImage(byte[] b)
        {
            MemoryStream ms = new MemoryStream();
            ms.Write(b, 0, b.Length);
            // Write leaves the position at the end; rewinding lets the Bitmap read from the first
            // byte.
            ms.Position = 0;
            // the bitmap reads from ms for as long as it lives, so ms is left open
            Bitmap bm = new Bitmap(ms, false);
            return bm;
        }
        /// <summary>
        /// Returns the SUM of columnsName over the rows matching WhereArai as an int. It returns 0
        /// when no row matches, since SUM then yields NULL, and also 0 on any failure, including a
        /// total outside the int range; a failed query leaves its message in ErrMes.
        /// Convert.ToInt32 rounds a fractional total with halves going to even, so 10.5 gives 10.
        /// </summary>
        public int GetSum(string tableName, string columnsName, string WhereArai)
        {

            int max_text = 0;

            try
            {
                DataTable dtx = new DataTable();
                dtx = Dtable("Select SUM(" + columnsName + ") FROM " + tableName + " WHERE " + WhereArai);
                if (dtx.Rows[0][0].ToString() == "")
                {
                    max_text = 0;
                }
                else
                {
                    max_text = Convert.ToInt32(dtx.Rows[0][0]);
                }

            }
            catch (Exception)
            {
                max_text = 0;
            }
            finally
            {
                Close();
            }

            return max_text;
        }
    }
}
