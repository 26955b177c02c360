/*
 * Wraps one OleDb connection, through the Jet provider, to a database file in the application
 * folder, and runs text SQL and image reads and writes over it. The shared connection built in the
 * constructor serves Open, Close, Dtable, ExecuteData and ExecuteImages. Load_Image opens a second
 * connection from the same string and leaves the shared one alone. ReadImageFile turns a file into
 * bytes for ExecuteImages to bind, and Load_Image with showpic turns a stored byte field back into
 * a PictureBox image.
 */
namespace JallaRel
{
  using System;
  using System.Data;
  using System.Data.OleDb;
  using System.Drawing;
  using System.Globalization;
  using System.IO;
  using System.Windows.Forms;

  /// <summary>Class Access (OleDb)
  /// </summary>
  public class cs_access
  {
    #region Variable
    private OleDbConnection cnn;
    private OleDbCommand cmd;
    private OleDbDataAdapter adap;
    private DataSet ds;
    private DataTable dt;
    public CultureInfo cs = new CultureInfo("en-US");
    private string connectionstring = "";
    #endregion

    #region Function
    /// <summary>Connection con
    /// </summary>
    /// <param name="DB_Pass">ไม่มีรหัสผ่านเว้นเป็น ""</param>
    public cs_access(string DB_Name, string DB_Pass)
    {
      // DB_Name is taken relative to AppPath. Only an empty password leaves out the password key;
      // a null password takes the second branch and appends nothing after the key.
      if (DB_Pass == "")
      {
        connectionstring = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + AppPath + "\\" + DB_Name + "; Persist Security Info=True";
      }
      else
      {
        connectionstring = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + AppPath + "\\" + DB_Name + "; Persist Security Info=True;Jet OLEDB:Database Password=" + DB_Pass;
      }

      cnn = null;
      cnn = new OleDbConnection(connectionstring);
    }

    /// <summary>
    /// หา Path ของ Application
    /// </summary>
    public string AppPath
    {
      get { return System.AppDomain.CurrentDomain.BaseDirectory; }
    }

    /// <summary>
    /// Connection Open
    /// </summary>
    public void Open()
    {
      try
      {
        // OleDbConnection.Open throws if the connection is already open, so each Open needs a
        // matching Close. Errors come back as a plain Exception holding only the message.
        cnn.Open();
      }
      catch (Exception ex)
      {
        throw new Exception(ex.Message);
      }
    }

    /// <summary>
    /// Connection Close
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
    /// Select Connection Object to DataTable
    /// </summary>
    public DataTable Dtable(string sqldata)
    {
      try
      {
        adap = new OleDbDataAdapter(sqldata, cnn);
        ds = new System.Data.DataSet();
        dt = new System.Data.DataTable();
        // Fill opens a closed connection and closes it again, so Dtable needs no Open. The table
        // is named data and is also kept in ds and dt until the next call overwrites them.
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
    /// Execute Connection Object
    /// </summary>
    public bool ExecuteData(string sql)
    {
      try
      {
        // Opens unconditionally, so this fails if the caller left the connection open; finally
        // closes it either way.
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
    /// Insert Images To Access
    /// </summary>
    public int ExecuteImages(string sqlcmd, string paraName, object paraValue)
    {
      int row = 0;
      try
      {
        // Opens only when needed, but finally always closes the shared connection, even one the
        // caller had opened before the call.
        if (cnn.State != ConnectionState.Open)
          cnn.Open();

        cmd = new OleDbCommand(sqlcmd, cnn);
        // The single ? in sqlcmd is bound by position to paraValue, such as the bytes from
        // ReadImageFile. The return is the affected row count, e.g. 1 for one updated record.
        cmd.Parameters.Add(new OleDbParameter("?", paraValue));

        row = cmd.ExecuteNonQuery();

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
      return row;
    }

    /// <summary>
    /// Read Images To Connection
    /// </summary>
    public byte[] ReadImageFile(string imagelocation)
    {
      // An empty path returns null with no dialog. A missing or unreadable file shows its error in
      // a dialog and then also returns null.
      if (imagelocation == "")
        return null;

      byte[] imageData = null;
      try
      {
        FileInfo objfile = new FileInfo(imagelocation);
        long fileSize = objfile.Length;

        using (FileStream objstream = new FileStream(imagelocation, FileMode.Open, FileAccess.Read))
        using (BinaryReader objreader = new BinaryReader(objstream))
        {
          imageData = objreader.ReadBytes((int)fileSize);
        }
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.Message, "ReadImageFile");
      }
      return imageData;
    }

    /// <summary>
    /// ดึงรูปจากฐานข้อมูลมาแสดงใน PictureBox
    /// </summary>
    public bool Load_Image(string sqlx, PictureBox PictureNa, string fieldPic)
    {
      bool chk = false;
      OleDbConnection cnnimg = new OleDbConnection(connectionstring);  // Create Connection
      try
      {
        cnnimg.Open();
        OleDbCommand cmdx = new OleDbCommand(sqlx, cnnimg);
        OleDbDataAdapter adp = new OleDbDataAdapter(cmdx);
        DataTable dtt = new DataTable();
        adp.Fill(dtt);

        // Only the first row is read. No row, or a DBNull field, leaves the image as it was and
        // still returns true; only a failed open or query clears the image and returns false.
        if (dtt.Rows.Count > 0)
        {
          if (dtt.Rows[0][fieldPic] != System.DBNull.Value)
          {
            showpic(PictureNa, dtt.Rows[0][fieldPic]);
          }
        }
        chk = true;
      }
      catch (Exception)
      {
        PictureNa.Image = null;
      }
      finally
      {
        cnnimg.Close();
      }
      return chk;
    }

    /// <summary>
    /// ดึงรูปออกจากฐานข้อมูลมาแสดง
    /// </summary>
    /// <param name="PicOut">คอนโทรล PictureBox</param>
    /// <param name="Data">รูปภาพจากฐานข้อมูล</param>
    private void showpic(PictureBox PicOut, object Data)
    {
      try
      {
        // A byte[] converts to its type name, never to an empty string, so this test only catches
        // empty text. A value that is not a byte[] fails the cast and is reported in a dialog.
        if (Data.ToString() != "")
        {
          byte[] data = (byte[])Data;
          // Not disposed, because an image from Image.FromStream reads its stream for as long as
          // the image lives.
          MemoryStream stmBLOBData = new MemoryStream(data);
          PicOut.Image = Image.FromStream(stmBLOBData);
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
    /// แปรง byte[] ทำเป็น Picture
    /// </summary>
    private Bitmap ByteArrayToImage(byte[] b)
    {
      MemoryStream ms = new MemoryStream();
      ms.Write(b, 0, b.Length);
      ms.Position = 0;
      // the bitmap reads from ms for as long as it lives, so ms is left open
      Bitmap bm = new Bitmap(ms, false);
      return bm;
    }


    #endregion
  }

}
