/*
 * Wraps one SqlClient connection built from a connection string the caller supplies. Open and
 * Close check the connection state first, so repeated calls do no harm. Dtable and ExecuteData
 * report failure through ErrMes together with a null or false result, while GetTable, GetDataSet,
 * ExecuteNonQuery and ExecuteScalar throw. ExecuteNonQuery and ExecuteScalar do not open the
 * connection, so the caller brackets them with Open and Close.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Globalization;
using System.Data;
using System.Data.SqlClient;

namespace JallaRel
{
    public class cs_localDBmdf
    {
        SqlConnection cnn;
        SqlCommand cmd;
        SqlDataAdapter adap;
        DataSet ds;
        DataTable dt;

        /// <summary>
        /// Message of the last failure in Dtable or ExecuteData; each of those calls resets it to
        /// empty before it starts.
        /// </summary>
        public string ErrMes { get; set; }

        public CultureInfo cs = new CultureInfo("en-US");

        public cs_localDBmdf(string ConnectionString)
        {

            cnn = new SqlConnection(ConnectionString);

        }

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
        /// Returns the query result, or null with the message in ErrMes; the adapter opens and
        /// closes the connection around the Fill when it is closed.
        /// </summary>
        public DataTable Dtable(string sqldata)
        {
            ErrMes = "";
            try
            {
                adap = new SqlDataAdapter(sqldata, cnn);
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
        /// Opens, runs one statement and closes in finally, returning true on success or false with
        /// ErrMes set. Because Close runs even on success, an Open done by the caller beforehand
        /// does not outlast this call.
        /// </summary>
        public bool ExecuteData(string sql)
        {
            ErrMes = "";
            try
            {


                Open();

                cmd = new SqlCommand();
                cmd.CommandText = sql;
                cmd.Connection = cnn;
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
        /// Fills dt between Open and Close and throws a plain Exception carrying only the original
        /// message on failure.
        /// </summary>
        public void GetTable(string sql, out DataTable dt)
        {
            try
            {
                Open();
                DataTable dt2 = new DataTable();
                SqlDataAdapter sda = new SqlDataAdapter(sql, cnn);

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
        /// Same pattern as GetTable, but fills a DataSet with one table for each result set the
        /// query returns.
        /// </summary>
        public void GetDataSet(string sql, out DataSet ds)
        {

            try
            {
                Open();
                SqlDataAdapter sda = new SqlDataAdapter(sql, cnn);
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

        /// <summary>
        /// Runs sqldata with the given parameters and returns the affected row count. The
        /// connection is used as it stands, so it must already be open; the command is disposed on
        /// exit.
        /// </summary>
        public int ExecuteNonQuery(string sqldata, params SqlParameter[] parameters)
        {
            try
            {
                using (cmd = new SqlCommand(sqldata, cnn))
                {
                    // An explicit null for the params array is accepted and simply adds no
                    // parameters.
                    if (parameters != null)
                    {
                        cmd.Parameters.AddRange(parameters);
                    }
                    return cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Returns the first column of the first row, with the same open-connection precondition as
        /// ExecuteNonQuery.
        /// </summary>
        public object ExecuteScalar(string sqldata, params SqlParameter[] parameters)
        {
            try
            {
                using (cmd = new SqlCommand(sqldata, cnn))
                {
                    if (parameters != null)
                    {
                        cmd.Parameters.AddRange(parameters);
                    }
                    return cmd.ExecuteScalar();
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

    }
}
