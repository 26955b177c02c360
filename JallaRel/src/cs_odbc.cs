/*
 * Wraps an ODBC connection for text SQL, numbering helpers, parameterised insert and update,
 * ComboBox binding and image storage. Both constructors build the shared connection only when
 * passDll equals the fixed PassDllDefault string, and check_openDB returns false in that case.
 * Otherwise cnn stays null and every method using it fails. Dtable is the common read path:
 * GetMax, GetSum, AutoRunID and AddDataToCombobox call it and then Close. Because Dtable returns
 * null with ErrMes set on failure, those helpers pick up its message. CreateParameter builds
 * OdbcParameter objects whose order must match the ? placeholders that ExecuteParameterVerObrodex
 * generates.
 */
namespace JallaRel
{
  using System;
  using System.Collections.Generic;
  using System.Data;
  using System.Data.Odbc;
  using System.Drawing;
  using System.Globalization;
  using System.IO;
  using System.Text;
  using System.Windows.Forms;

  /// <summary>Class ODBC
  /// </summary>
  public class cs_odbc
  {
    #region Variable
    private OdbcConnection cnn;
    private OdbcCommand cmd;
    private OdbcDataAdapter adap;
    private DataSet ds;
    private DataTable dt;
    /// <summary>
    /// Set by both constructors. check_openDB connects with its own argument and leaves this
    /// unchanged.
    /// </summary>
    public string Connectionstring { get; set; }

    public CultureInfo cs = new CultureInfo("en-US");
    private string PassDllDefault = "DLL_PASS_PLACEHOLDER";
    /// <summary>
    /// Cleared at the start of Dtable, Dset and ExecuteData and filled with the exception message
    /// when one of them fails. GetMax and AutoRunID write their own message only while it is still
    /// empty.
    /// </summary>
    public string ErrMes = "";
    #endregion

    #region Function

    /// <summary>Connection
    /// </summary>
    public cs_odbc(string DSN_NAME,string UID_NAME,string PWD_NAME, string passDll)
    {
      // The string is stored even when passDll does not match, but the connection is then never
      // created.
      Connectionstring = "DSN=" + DSN_NAME + ";uid=" + UID_NAME + ";pwd=" + PWD_NAME + ";";

      if (passDll != PassDllDefault) return;

      cnn = null;
      cnn = new OdbcConnection(Connectionstring);
    }

    /// <summary>Connection
    /// </summary>
    public cs_odbc(string ConnectionStringODBC, string passDll)
    {
      Connectionstring = ConnectionStringODBC;

      if (passDll != PassDllDefault) return;

      cnn = null;
      cnn = new OdbcConnection(Connectionstring);
    }

    /// <summary> ตรวจเช็ค Connect ODBC
    /// </summary>
    /// <returns>true connect // false not connect</returns>
    public bool check_openDB(string ConnectionStringODBC, string passDll)
    {
      bool re = false;
      try
      {
        if (passDll != PassDllDefault) return false;

        // Replaces the shared connection with one on the given string, so later Open, Dtable and
        // other calls use that source while Connectionstring keeps the old text. A failed open is
        // rethrown rather than returning false, so false comes only from a wrong passDll.
        cnn = null;
        cnn = new OdbcConnection(ConnectionStringODBC);
        cnn.Open();
        cnn.Close();
        re = true;
      }
      catch (Exception ex)
      {
        throw new Exception(ex.Message);
      }
      return re;
    }

    /// <summary>
    /// Connection Open
    /// </summary>
    public void Open()
    {
      try
      {
        // Throws when the connection is already open. A null cnn left by a wrong passDll also
        // fails here and is rethrown as a plain Exception.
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
      ErrMes = "";
      try
      {
        adap = new OdbcDataAdapter(sqldata, cnn);
        ds = new System.Data.DataSet();
        dt = new System.Data.DataTable();
        // Fill opens and closes a closed connection by itself, so Dtable needs no Open. A failure
        // returns null and leaves the message in ErrMes.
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

    /// <summary>ดึงข้อมูลเป็น DataSet
    /// </summary>    
    public DataSet Dset(string sql)
    {
      ErrMes = "";
      try
      {
        adap = new OdbcDataAdapter(sql, cnn);
        ds = new System.Data.DataSet();
        dt = new System.Data.DataTable();
        // Returns the whole set, with the first result table named data. The dt field is reset
        // here but not filled.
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
    /// Execute Connection Object
    /// </summary>
    public bool ExecuteData(string sql)
    {
      ErrMes = "";
      try
      {
        // Opens unconditionally, so calling this with the shared connection already open fails and
        // returns false; finally closes it either way.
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
      finally
      {
        Close();
      }
    }
    /// <summary>ดึงข้อมูล
    /// </summary>    
    public void GetTable(string sql, out DataTable dt)
    {
      try
      {
        Open();
        DataTable dtt = new DataTable();
        OdbcDataAdapter da = new OdbcDataAdapter(sql, cnn);
        da.Fill(dtt);
        dt = dtt;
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
    
    /// <summary>ดึงข้อมูลจาก  หลาย table  
    /// </summary>
    public void GetDataSet(string sql, out DataSet ds)
    {
      try
      {
        Open();
        OdbcDataAdapter da = new OdbcDataAdapter(sql, cnn);
        DataSet dss = new DataSet();
        da.Fill(dss);
        ds = dss;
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
    
    /// <summary>หา Path ของ Application
    /// </summary>
    public string AppPath
    {
      get { return System.AppDomain.CurrentDomain.BaseDirectory; }
    }

    /// <summary>Put GetMax ( tablename  and columnname)
    /// </summary>
    /// <returns>MAX(columnsName)+1</returns>
    public Int32 GetMax(string tableName, string columnsName)
    {
      Int32 MaxID = 0;
      try
      {
        DataTable dt = new DataTable();
        // MAX over an empty table gives NULL, which becomes an empty string, so numbering starts
        // at 1. Otherwise the value is incremented, e.g. 41 gives 42. A failed query makes Dtable
        // return null, the Rows access throws, and the result is 0, so 0 signals failure.
        dt = Dtable("Select MAX(" + columnsName + ") FROM " + tableName );
        if (dt.Rows[0][0].ToString() == "")
        {
          MaxID = 1;
        }
        else
        {
          // Non-integer text such as 4.5 fails to convert and also lands in the catch, giving 0.
          Int32 MxNO = Convert.ToInt32(dt.Rows[0][0].ToString());
          MxNO++;
          MaxID = MxNO;
        }
      }
      catch (Exception ex)
      {
        // a failed query has already left its own message in ErrMes
        if (ErrMes == "") ErrMes = ex.Message;
        MaxID = 0;
      }
      finally
      {
        Close();
      }
      return MaxID;
    }
     
    /// <summary>Put GetMax(tablename,columnname+favortexting)
    /// </summary>
    /// <returns>MAX(columnsName favortexting)+1</returns>
    public Int32 GetMax(string tableName, string columnsName,string WhereArai)
    {
      Int32 MaxID = 0;
      try
      {
        DataTable dt = new DataTable();
        // Follows the same rule as the two-argument overload, with WhereArai appended after WHERE
        // as raw SQL. An empty WhereArai leaves a bare WHERE, the query fails, and the result is
        // 0.
        dt = Dtable("Select MAX(" + columnsName + ") FROM " + tableName + " WHERE " + WhereArai);
        if (dt.Rows[0][0].ToString() == "")
        {
          MaxID = 1;
        }
        else
        {
          Int32 MxNO = Convert.ToInt32(dt.Rows[0][0].ToString());
          MxNO++;
          MaxID = MxNO;
        }
      }
      catch (Exception ex)
      {
        // a failed query has already left its own message in ErrMes
        if (ErrMes == "") ErrMes = ex.Message;
        MaxID = 0;
      }
      finally
      {
        Close();
      }
      return MaxID;
    }

    /// <summary>Auto Running
    /// </summary>
    /// <param name="sql">Select MAX(เลขที่รันที่อยุ๋ใน DB) FROM TABLENAME </param>
    /// <param name="formattext">000 หรือ 00 หรือ 000000 ขึ้นกับความต้องการ</param>
    public string AutoRunID(string sql, string formattext)
    {
      try
      {
        string result;
        DataTable dt = new DataTable();
        dt = Dtable(sql);
        // With formattext 000, an empty result gives 0001. A max of 41 becomes 42 and is formatted
        // with the pattern 0000, giving 0042, so both branches produce one digit more than
        // formattext holds. A failure returns null.
        if (dt.Rows[0][0].ToString() == "")
        {
          result = formattext + "1";
        }
        else
        {
          int Mx = Convert.ToInt32(dt.Rows[0][0].ToString());
          Mx++;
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
    /// เติมข้อมูลให้กับ ComboBox [ตรง Databingding เลย]
    /// </summary>
    public void AddDataToCombobox(ComboBox cbb, string sql, string Displaymember, string Valumember)
    {
      try
      {
        DataTable dt = new DataTable();
        dt = Dtable(sql);
        // An empty result clears DataSource. If the query failed, Dtable returns null, the Rows
        // access throws, and the message is shown in a dialog.
        if (dt.Rows.Count != 0)
        {
          cbb.DataSource = dt;
          cbb.DisplayMember = Displaymember;
          cbb.ValueMember = Valumember;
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

    /// <summary>เก็ค่า parametor type
    /// </summary>    
    public object CreateParameter(string Name, DbType type, object value)
    {       
      OdbcParameter temp = new OdbcParameter();
      temp.DbType = type;
      temp.ParameterName = Name;

      // Booleans are sent as 1 or 0 rather than as true or false.
      if (type == DbType.Boolean)
      {
        temp.Value = Convert.ToBoolean(value) ? 1 : 0;
      }
      else if (type == DbType.Int32 || type == DbType.Int64)
      {
        // INT ที่ค่าว่าง / null → 0
        if (value == null || value == DBNull.Value)
        {
          temp.Value = 0;
        }
        // ค่ามาเป็นตัวเลขอยู่แล้ว ใส่เลย
        else if (value is int || value is long || value is short || value is byte)
        {
          temp.Value = value;
        }
        // ใช้ InvariantCulture ป้องกัน error ตอนเครื่องตั้ง culture ไทย
        else
        {
          // Text that does not parse throws to the caller. Parsed values are rounded with
          // Math.Round's default to-even rule, e.g. 12.7 gives 13 and 2.5 gives 2.
          string s = value.ToString().Trim();
          double d = Convert.ToDouble(s, CultureInfo.InvariantCulture);
          temp.Value = type == DbType.Int32 ? (int)Math.Round(d) : (long)Math.Round(d);
        }
      }
      else if (type == DbType.DateTime)
      {
        // Values that are not DateTime are parsed with the invariant culture. A null value
        // converts to DateTime.MinValue, so it too gets the current time.
        DateTime dtVal = value is DateTime ? (DateTime)value : Convert.ToDateTime(value, CultureInfo.InvariantCulture);

        // DateTime.MinValue = ค่าว่าง →ใส่ปัจจุบัน
        if (dtVal == DateTime.MinValue) temp.Value = DateTime.Now;
        else temp.Value = dtVal;
      }
      else
      {
        // String/อื่นๆ → ใส่ตรงๆ
        temp.Value = value;
      }
      // Returned as object; callers place it in the obj array, which ExecuteParameterVerObrodex
      // casts back to OdbcParameter.
      return temp;
    }

    /// <summary>Insert Update By Random
    /// </summary>
    public bool ExecuteParameterVerObrodex(string TableName, object[] obj, SelectTypeVerObrodex MyType, string WhereArai)
    {
      bool re = false;
      try
      {
        bool afterFirst = false;
        // obj must hold at least one element, since obj[0] is read before the switch. Each element
        // must be an OdbcParameter whose ParameterName is a column name.
        OdbcParameter ob = obj[0] as OdbcParameter;

        StringBuilder tname = new StringBuilder();
        StringBuilder value = new StringBuilder();
        string sql = "";
        switch (MyType)
        {
          case SelectTypeVerObrodex.Insert:
            foreach (object my in obj)
            {
              ob = my as OdbcParameter;
              tname.Append(ob.ParameterName + ",");
              value.Append("?,");
              if (ob.Value == null) ob.Value = DBNull.Value;
            }
            // For parameters a and b this builds insert into T (a,b)values(?,?). Null values were
            // replaced by DBNull.Value so the driver receives SQL NULL.
            sql = "insert into " + TableName + " (" + tname.ToString().Remove(tname.ToString().Length - 1, 1) + ")values(" + value.ToString().Remove(value.ToString().Length - 1, 1) + ")";
            break;
          case SelectTypeVerObrodex.UpdateHaveWHERE:
            foreach (object my in obj)
            {
              ob = my as OdbcParameter;
              tname.Append(ob.ParameterName + "=?,");
              if (ob.Value == null) ob.Value = DBNull.Value;
            }
            // Drops the first parameter from the SET list. For a, b and c with WhereArai id=5, the
            // text becomes update T set b=?,c=? where id=5. An empty WhereArai updates every row.
            tname.Remove(0, tname.ToString().IndexOf(",") + 1);
            if (WhereArai == "")
            {
              sql = "update " + TableName + " set " + tname.ToString().Remove(tname.ToString().Length - 1, 1);

            }
            else
            {
              sql = "update " + TableName + " set " + tname.ToString().Remove(tname.ToString().Length - 1, 1) + " where " + WhereArai;
            }
            break;
        }

        Open();
        OdbcCommand comm = new OdbcCommand(sql, cnn);

        // For Insert every parameter is bound; for an update the first is skipped, matching the
        // SET list above, so placeholders and values stay aligned by position.
        foreach (object my in obj)
        {
          if (MyType == SelectTypeVerObrodex.Insert)
          if (afterFirst == false) comm.Parameters.Add(my); 
          if (afterFirst == true)
          {
            comm.Parameters.Add(my);
          }
          afterFirst = true;
        }
        // There is no catch, so errors reach the caller after finally closes the connection.
        comm.ExecuteNonQuery();
        re = true;
      }
      finally
      {
        Close();
      }
      return re;
    }

    /// <summary>
    /// Insert Images To ODBC
    /// </summary>
    public int ExecuteImages(string sqlcmd, string paraName, object paraValue)
    {
      int row = 0;
      try
      {
        // Opens only when needed, yet finally closes the shared connection in every case,
        // including one the caller had opened.
        if (cnn.State != ConnectionState.Open)
          cnn.Open();

        cmd = new OdbcCommand(sqlcmd, cnn);
        // ODBC binds by position, so the single ? in sqlcmd takes paraValue, such as the bytes
        // from ReadImageFile. The result is the affected row count.
        cmd.Parameters.Add(new OdbcParameter("?", paraValue));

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
      // a dialog and also returns null.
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
    /// ดึงรูปจาก ODBC มาแสดงใน PictureBox
    /// </summary>
    public bool Load_Image(string connectionStr, string sqlx, PictureBox PictureNa, string fieldPic)
    {
      bool chk = false;
      // Uses its own connection from connectionStr, separate from the shared cnn, and closes it in
      // finally.
      OdbcConnection cnnimg = new OdbcConnection(connectionStr);  // Create Connection
      try
      {
        cnnimg.Open();  
        OdbcCommand cmdx = new OdbcCommand(sqlx, cnnimg);
        OdbcDataAdapter adp = new OdbcDataAdapter(cmdx);
        DataTable dtt = new DataTable();
        adp.Fill(dtt);

        // Only the first row is read. No row, or a DBNull field, keeps the current image and still
        // returns true; only a failed open or query clears the image and returns false.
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
    /// ดึงรูปออกจาก ODBC มาแสดง
    /// </summary>
    /// <param name="PicOut">คอนโทรล PictureBox</param>
    /// <param name="Data">รูปภาพจาก ODBC</param>
    private void showpic(PictureBox PicOut, object Data)
    {
      try
      {
        // A byte[] turns into its type name, so this check only catches empty text. Anything other
        // than a byte[] fails the cast and is reported in a dialog.
        if (Data.ToString() != "")
        {
          byte[] data = (byte[])Data;
          // Left undisposed, because an image from Image.FromStream needs its stream for as long
          // as it lives.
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

    /// <summary>Put GetSum(tablename,columnname+favortexting)
    /// </summary>
    /// <returns>SUM(columnsName favortexting)</returns>
    public Int32 GetSum(string tableName, string columnsName, string WhereArai)
    {
      Int32 MaxID = 0;
      try
      {
        DataTable dt = new DataTable();
        // SUM over no matching rows gives NULL and hence 0. A non-empty sum is converted directly,
        // so fractional totals are rounded. Any failure also returns 0, so 0 cannot tell an empty
        // sum from an error.
        dt = Dtable("Select SUM(" + columnsName + ") FROM " + tableName + " WHERE " + WhereArai);
        if (dt.Rows[0][0].ToString() == "")
        {
          MaxID = 0;
        }
        else
        {
          Int32 MxNO = Convert.ToInt32(dt.Rows[0][0]);
          MaxID = MxNO;
        }
      }
      catch (Exception)
      {
        MaxID = 0;
      }
      finally
      {
        Close();
      }
      return MaxID;
    }
    #endregion

    /// <summary>
    /// Chooses between the insert and update statement forms in ExecuteParameterVerObrodex.
    /// </summary>
    public enum SelectTypeVerObrodex { Insert, UpdateHaveWHERE }

  }

}
