/*
 * Wraps an OLE DB connection to a Jet database file kept in the application's base directory, and
 * adds helpers that move image bytes between files, the database and a PictureBox. The constructor
 * only builds the connection. Dtable leaves opening to the data adapter, ExecuteData opens and
 * closes around one statement, and ExecuteImages opens only when needed and closes afterwards. The
 * adapter, DataSet, DataTable and command are fields that each call replaces, so all calls on an
 * instance share them. Load_Image works on a connection of its own built from the same connection
 * string.
 */
using System;
using System.Globalization;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Windows.Forms;
using System.Drawing;

namespace JallaRel
{
    public class cs_access
    {
        /// <summary>
        /// Created once in the constructor and shared by Open, Close, Dtable, ExecuteData and
        /// ExecuteImages.
        /// </summary>
        OleDbConnection cnn;
        OleDbCommand cmd;
        OleDbDataAdapter adap;
        DataSet ds;
        DataTable dt;
        string connectionstring = "";
        public CultureInfo cs = new CultureInfo("en-US");

        /// <summary>
        /// Builds a Jet connection string for DB_Name inside AppPath and adds the database password
        /// only when DB_Pass is non-empty; the connection is created here but not opened.
        /// </summary>
        public cs_access(string DB_Name, string DB_Pass)
        {
            if (DB_Pass == "")
            {
                connectionstring = ("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + AppPath + "\\" + DB_Name + "; Persist Security Info=True");
            }
            else
            {
                connectionstring = ("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + AppPath + "\\" + DB_Name + "; Persist Security Info=True;Jet OLEDB:Database Password=" + DB_Pass);
            }

            //connection

            cnn = null;
            cnn = new OleDbConnection(connectionstring);

        }
        /// <summary>
        /// Base directory of the current application domain, used as the folder that holds the
        /// database file.
        /// </summary>
        public string AppPath
        {
            get
            {
              return AppDomain.CurrentDomain.BaseDirectory;
            }
        }

        /// <summary>
        /// Opens the shared connection with no state check, so calling it while the connection is
        /// already open fails; any error is rethrown as a plain Exception that keeps only the
        /// original message, not its type or stack.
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
        /// <summary>
        /// Closes the shared connection; errors are rewrapped the same way as in Open.
        /// </summary>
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
        /// Returns the result of a query without calling Open: the data adapter opens a closed
        /// connection for the Fill and closes it again, and leaves an already open one open. The
        /// rows land in a table named "data" in a new DataSet, which is the first table read back.
        /// </summary>
        public DataTable Dtable(string sqldata)
        {
            try
            {
                adap = new OleDbDataAdapter(sqldata, cnn);
                ds = new DataSet();
                dt = new DataTable();
                adap.Fill(ds, "data");
                dt = ds.Tables[0];
                
                return dt;

            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Runs one statement between Open and Close, so the connection must be closed on entry.
        /// Returns true on success and otherwise throws, so it never returns false; the finally
        /// block closes the connection even when the statement fails.
        /// </summary>
        public bool ExecuteData(string sql)
        {
            try
            {
                Open();
                cmd = new OleDbCommand(sql, cnn);
                cmd.ExecuteNonQuery();

                return true;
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
        /// Runs sqlcmd with paraValue bound to its single ? mark, for example to store bytes from
        /// ReadImageFile. Opens the connection only if it is not already open, closes it
        /// afterwards, returns the affected row count and rethrows errors unchanged.
        /// </summary>
        public int ExecuteImages(string sqlcmd, string paraName, object paraValue)
        {
            int result = 0;

            try
            {
                if (cnn.State != ConnectionState.Open)
                    cnn.Open();

                cmd = new OleDbCommand(sqlcmd, cnn);
                // OLE DB binds parameters by position, so the value goes to the first ? in sqlcmd
                // whatever name the parameter carries.
                cmd.Parameters.Add(new OleDbParameter("?", paraValue));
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
        /// Reads the whole file at imagelocation into a byte array; an empty path returns null at
        /// once, and any read error shows a message box and also returns null.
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
        /// Runs sqlx on a fresh connection and shows the fieldPic column of the first row in
        /// PictureNa when it is not DBNull. Returns true whenever the query ran, even with no rows
        /// or no picture; on an error it clears the picture and returns false.
        /// </summary>
        public bool Load_Image(string sqlx, PictureBox PictureNa, string fieldPic)
        {
            bool chk = false;
            OleDbConnection cnn = new OleDbConnection(connectionstring);

            try
            {
                cnn.Open();


                OleDbDataAdapter adap = new OleDbDataAdapter(new OleDbCommand(sqlx, cnn));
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
        /// Copies b into a new memory stream and builds a Bitmap from it with color management off.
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
    }
}
