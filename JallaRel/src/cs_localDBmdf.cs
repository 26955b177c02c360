/*
 * Wraps one SqlConnection built from a caller-supplied connection string and runs text SQL over
 * it. Open and Close check the state first, so repeated calls do nothing extra. Dtable and
 * ExecuteData report failure through ErrMes and a null or false result, while GetTable and
 * GetDataSet throw. ExecuteNonQuery and ExecuteScalar neither open nor close, so the caller must
 * call Open before them and Close after.
 */
namespace JallaRel
{
  using System;
  using System.Collections.Generic;
  using System.Data;
  using System.Data.SqlClient;
  using System.Globalization;
  using System.Windows.Forms;

  /// <summary>Class localDB_mdf
  /// </summary>
  public class cs_localDBmdf
  {
    #region Collect String in Class
    private SqlConnection cnn;
    private SqlCommand cmd;
    private SqlDataAdapter adap;
    private DataSet ds;
    private DataTable dt;
    /// <summary>
    /// Cleared at the start of Dtable and ExecuteData and set to the exception message when either
    /// fails; the other methods leave it unchanged.
    /// </summary>
    public string ErrMes { get; set; }
    public CultureInfo cs = new CultureInfo("en-US");
    #endregion

    #region Function

    /// <summary>Connection con
    /// </summary>  
    public cs_localDBmdf(string ConnectionString)
    {
      cnn = new SqlConnection(ConnectionString);
    }

    /// <summary>
    /// Connection Open
    /// </summary>
    public void Open()
    {
      try
      {
        if (cnn.State != ConnectionState.Open)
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
        if (cnn.State != ConnectionState.Closed)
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
        adap = new SqlDataAdapter(sqldata, cnn);
        ds = new System.Data.DataSet();
        dt = new System.Data.DataTable();
        // Fill opens and closes a closed connection on its own. On failure the caller gets null,
        // so check ErrMes before using the table.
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
    /// Execute Connection Object
    /// </summary>
    public bool ExecuteData(string sql)
    {
      ErrMes = "";
      try
      {
        // Open does nothing on an open connection, but Close in finally still closes it, even if
        // the caller meant to keep it open.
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
    /// <summary>ดึงข้อมูล
    /// </summary>    
    public void GetTable(string sql, out DataTable dt)
    {
      try
      {
        Open();
        DataTable dtt = new DataTable();
        SqlDataAdapter da = new SqlDataAdapter(sql, cnn);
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
        SqlDataAdapter da = new SqlDataAdapter(sql, cnn);
        DataSet dss = new DataSet();
        // A batch with several SELECT statements fills one table per result set, named Table,
        // Table1 and so on.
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

    /// <summary>จัดเก็บ SQL 
    /// </summary>    
    public int ExecuteNonQuery(string sqldata, params SqlParameter[] parameters)
    {
      try
      {
        // The connection must already be open, since the command does not open it. The command is
        // disposed at the end of the block, yet the cmd field still refers to it.
        using (cmd = new SqlCommand(sqldata, cnn))
        {
          if (parameters != null) cmd.Parameters.AddRange(parameters);
          return cmd.ExecuteNonQuery();
        }
      }
      catch (Exception ex)
      {
        throw new Exception(ex.Message);
      }
    }

    /// <summary>ส่งคืนค่า
    /// </summary>    
    public object ExecuteScalar(string sqldata, params SqlParameter[] parameters)
    {
      try
      {
        using (cmd = new SqlCommand(sqldata, cnn))
        {
          if (parameters != null) cmd.Parameters.AddRange(parameters);
          // Returns the first column of the first row, null when there are no rows, and
          // DBNull.Value when that cell is NULL.
          return cmd.ExecuteScalar();
        }
      }
      catch (Exception ex)
      {
        throw new Exception(ex.Message);
      }
    }
    #endregion

  }

}
