/*
 * Checks the cs_sql helper against the SQL Server database the program opens at start. Thai text
 * written through parameters must survive an insert and an edit. A missing table or column must
 * come back as an exception, a null table, or a zero with a message. A setting written by
 * cs_systemConfig must survive a reload, and saving project settings through frm_temp must stamp a
 * start date near the current time. Each test takes its connection from TestDb.Sql, which runs the
 * program's first start once, so the tables exist before any query runs.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using JallaRel;
using TruckSTD_weight;
using Xunit;

namespace TruckSTD_weight.Tests
{
    public class SqlTests
    {
        [Fact]
        public void ThaiCustomerWrittenWithParametersReadsBackUnchanged()
        {
            cs_sql cnn = TestDb.Sql();
            // Clears any row left by an earlier run, so the LIKE read below finds only this
            // insert's row at Rows[0].
            cnn.ExecuteData("DELETE FROM tblCustomer WHERE customer_id = 'C-TH'");
            Assert.True(cnn.ExecuteParameterVerObrodex("tblCustomer", new object[] {
                cnn.CreateParameter("customer_id", DbType.String, "C-TH"),
                cnn.CreateParameter("customer_name", DbType.String, "บริษัท ข้าวไทย จำกัด") },
                cs_sql.SelectTypeVerObrodex.INSERT, ""));
            DataTable dt = new DataTable();
            // The N prefix makes the literal a Unicode string, so the match only succeeds if the
            // stored name kept its Thai characters.
            cnn.GetTable("SELECT * FROM tblCustomer WHERE customer_name LIKE N'%ข้าวไทย%'", ref dt);
            Assert.Equal("บริษัท ข้าวไทย จำกัด", dt.Rows[0]["customer_name"]);

            // The edit passes only customer_name, and its condition selects the same row by
            // customer_id. The read below finds that row again by its unchanged id.
            Assert.True(cnn.ExecuteParameterVerObrodex("tblCustomer", new object[] {
                cnn.CreateParameter("customer_name", DbType.String, "ร้านใหม่ Café") },
                cs_sql.SelectTypeVerObrodex.Edit_, "customer_id = 'C-TH'"));
            cnn.GetTable("SELECT TOP 1 customer_name FROM tblCustomer WHERE customer_id = 'C-TH' ORDER BY customer_id", ref dt);
            // Column 0 is customer_name, the only column the query selects.
            Assert.Equal("ร้านใหม่ Café", dt.Rows[0][0]);
            // a number typed with a thousands separator keeps its value
            Assert.Equal(12340, Convert.ToInt32(((SqlParameter)cnn.CreateParameter("weight_in", DbType.Int32, "12,340")).Value));
        }

        [Fact]
        public void QueryOnAMissingTableRaisesTheServersError()
        {
            // A raw SqlClient connection shows what the server itself reports for the missing
            // table, before the cs_sql wrappers are checked against the same query.
            using (SqlConnection conn = new SqlConnection(TestDb.Sql().Connectionstring))
            {
                conn.Open();
                SqlException ex = Assert.Throws<SqlException>(() => new SqlCommand("SELECT * FROM tblMissing", conn).ExecuteScalar());
                Assert.Contains("tblMissing", ex.Message);
            }
            DataTable dt = new DataTable();
            // xUnit's Throws matches the exact type, so GetTable must raise a plain Exception
            // here, not a SqlException or another subclass.
            Assert.Throws<Exception>(() => TestDb.Sql().GetTable("SELECT * FROM tblMissing", ref dt));
            // Dtable reports a bad column by returning null rather than throwing.
            Assert.Null(TestDb.Sql().Dtable("SELECT missing_column FROM tblCustomer"));
            // a failed MAX query gives no next number (0) and its reason, not 1 as for an empty table
            cs_sql cnn = TestDb.Sql();
            Assert.Equal(0, cnn.GetMax("tblMissing", "weight_no"));
            // ErrMes keeps the server's text, so it names the missing table.
            Assert.Contains("tblMissing", cnn.ErrMes);
        }

        [Fact]
        public void SettingsSurviveAReloadAndTheSchemaKnowsTheComputerColumns()
        {
            // LoginVendor also runs TestDb.Start, so the settings database exists before a setting
            // is written.
            TestDb.LoginVendor();
            cs_systemConfig.UpdateSetting(cs_systemConfig.KeyCustomerName, "ลูกค้าทดสอบ");
            // The in-memory value is blanked first, so the assertion can only pass if Load read
            // the value back from storage.
            cs_projct.VIP_customer_name = "";
            cs_systemConfig.Load();
            Assert.Equal("ลูกค้าทดสอบ", cs_projct.VIP_customer_name);
            // Both flags must be on: the computer-number columns for weigh-in and for weigh-out.
            Assert.True(cs_businessSchema.WeightComputerNoEnabled);
            Assert.True(cs_businessSchema.WeightComputerNoOutEnabled);
        }

        [Fact]
        public void DatesCompareWithBetweenAndTheStartDateIsWrittenOnce()
        {
            cs_sql cnn = TestDb.Sql();
            // Emptying tblProject leaves exactly the one row inserted next, which the count of 1
            // at the end depends on.
            cnn.ExecuteData("DELETE FROM tblProject");
            cnn.ExecuteParameterVerObrodex("tblProject", new object[] {
                cnn.CreateParameter("pro_slip_language", DbType.String, "TH") }, cs_sql.SelectTypeVerObrodex.Insert, "");
            using (frm_temp form = new frm_temp())
                form.LoadProject_setByUser();
            DataTable dt = new DataTable();
            // The window runs from five minutes before now to five minutes after, as yyyy-MM-dd
            // HH:mm:ss strings compared with BETWEEN. A start date written during this test falls
            // inside it, and a count of 1 shows it sits in that single row.
            cnn.GetTable("SELECT * FROM tblProject WHERE pro_dateStartProgram BETWEEN '" +
                DateTime.Now.AddMinutes(-5).ToString("yyyy-MM-dd HH:mm:ss") + "' AND '" +
                DateTime.Now.AddMinutes(5).ToString("yyyy-MM-dd HH:mm:ss") + "'", ref dt);
            Assert.Equal(1, dt.Rows.Count);
        }
    }
}
