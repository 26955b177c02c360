/*
 * Drives the product screen frm_product_6 against the test database through the screen's controls.
 * It adds, searches, edits, reports and deletes Thai-named products, checks the warning for a
 * missing name, and checks the buttons left to a user without rights. It also checks that emptying
 * a search lists every product again, and tests cs_searchFilter's RowFilter text on its own.
 * Helpers log in, delete rows whose id starts with T6-, show the form and pump messages so the
 * form's start-up work finishes before fields are filled. TestUi.Answering returns the texts of
 * message boxes raised during an action, and each result message is asserted from that list.
 */
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TruckSTD_weight;
using Xunit;

namespace TruckSTD_weight.Tests
{
    public class ProductTests
    {
        /// <summary>
        /// Only T6- rows are deleted, so other products in the table stay. Pump(100) lets the form
        /// finish loading before the caller touches it.
        /// </summary>
        private static frm_product_6 OpenProducts()
        {
            TestDb.LoginVendor();
            TestDb.Sql().ExecuteData("DELETE FROM tblProduct_6 WHERE product_id LIKE 'T6-%'");
            var form = new frm_product_6();
            form.Show();
            TestDb.Pump(100);
            return form;
        }

        /// <summary>
        /// Fills the four fields a save reads, finding them by control name. Cost and amount are
        /// entered as text in the txi_ boxes.
        /// </summary>
        private static void Fill(Form form, string id, string name, string cost, string amount)
        {
            TestUi.Find<TextBox>(form, "txt_product_id").Text = id;
            TestUi.Find<TextBox>(form, "txt_product_name").Text = name;
            TestUi.Find<TextBox>(form, "txi_product_cost").Text = cost;
            TestUi.Find<TextBox>(form, "txi_product_amount").Text = amount;
        }

        private static ToolStrip Strip(Form form)
        {
            return TestUi.Find<ToolStrip>(form, "toolStrip1");
        }

        /// <summary>
        /// Reads the table directly rather than the grid, so the assertions see what was actually
        /// stored. The id is joined into the SQL, and callers pass only fixed T6- ids.
        /// </summary>
        private static DataRow[] Stored(string id)
        {
            DataTable dt = new DataTable();
            TestDb.Sql().GetTable("SELECT * FROM tblProduct_6 WHERE product_id = '" + id + "'", ref dt);
            return dt.Select();
        }

        [Fact]
        public void ThaiProductIsAddedFoundByTheSearchBoxEditedReportedAndDeleted()
        {
            using (frm_product_6 form = OpenProducts())
            {
                // Two products are saved, and only the first name contains หอมมะลิ, so the search
                // below must narrow the list to one row.
                Fill(form, "T6-1", "ข้าวเปลือกหอมมะลิ", "12.5", "1");
                Assert.Equal(new[] { "บันทึกข้อมูลเรียบร้อย" }, TestUi.Answering(() => TestUi.Click(form, "bt_save")));
                Fill(form, "T6-2", "มันสำปะหลัง", "3", "1");
                TestUi.Answering(() => TestUi.Click(form, "bt_save"));

                // Setting the text of the toolstrip box is enough to filter. The count label then
                // reads 1, and the box stays at least 200 wide.
                Strip(form).Items["txt_search"].Text = "หอมมะลิ";
                DataGridView grid = TestUi.Find<DataGridView>(form, "dataGridView1");
                Assert.Equal("จำนวน  1  รายการ", Strip(form).Items["tool_count"].Text);
                Assert.True(Strip(form).Items["txt_search"].Width >= 200);
                Assert.Equal("T6-1", grid.Rows[0].Cells["product_id"].Value);

                // the found row is picked, its cost changed and saved with the edit button
                typeof(DataGridView).GetMethod("OnCellClick", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(grid, new object[] { new DataGridViewCellEventArgs(1, 0) });
                // A click on column 1 of row 0 loads that row's values into the entry fields.
                Assert.Equal("ข้าวเปลือกหอมมะลิ", TestUi.Find<TextBox>(form, "txt_product_name").Text);
                TestUi.Find<TextBox>(form, "txi_product_cost").Text = "14.75";
                Assert.Equal(new[] { "บันทึกข้อมูลเรียบร้อย" }, TestUi.Answering(() => TestUi.Click(form, "bt_edit")));
                // The new cost, 14.75, must reach both the stored row and the grid row for T6-1,
                // so the edit also refreshes the grid.
                Assert.Equal(14.75, Convert.ToDouble(Stored("T6-1")[0]["product_cost"]));
                Assert.Equal(14.75, Convert.ToDouble(grid.Rows.Cast<DataGridViewRow>().Single(r => "T6-1".Equals(r.Cells["product_id"].Value)).Cells["product_cost"].Value));

                // bt_report fills the shared preview cs_report.ver2_rpm_product. The preview's
                // first page must show the edited name and cost, and the preview is hidden once it
                // has been read.
                TestUi.Click(form, "bt_report");
                frm_preview report = cs_report.ver2_rpm_product;
                string page = TestUi.PageTexts(report)[0];
                report.Hide();
                Assert.Contains("ข้าวเปลือกหอมมะลิ", page);
                Assert.Contains("14.75", page);

                // Delete acts on the id in the text box. The first answered text is the
                // confirmation naming T6-1, and the second is the done message.
                TestUi.Find<TextBox>(form, "txt_product_id").Text = "T6-1";
                Assert.Equal(new[] { "ต้องการลบรายการ T6-1 ใช่หรีอไม่?", "ลบข้อมูลเรียบร้อย" },
                    TestUi.Answering(() => TestUi.Click(form, "bt_delete")));
                // Only T6-1 is removed, and T6-2 remains.
                Assert.Empty(Stored("T6-1"));
                Assert.Single(Stored("T6-2"));
                form.Close();
            }
        }

        [Fact]
        public void SavingWithoutANameWarnsAndStoresNothing()
        {
            using (frm_product_6 form = OpenProducts())
            {
                // With an empty name, the warning is the only message and no row is written.
                Fill(form, "T6-3", "", "5", "1");
                Assert.Equal(new[] { "กรุณากรอก ชื่อสินค้า ก่อน!!!" }, TestUi.Answering(() => TestUi.Click(form, "bt_save")));
                Assert.Empty(Stored("T6-3"));
                form.Close();
            }
        }

        [Fact]
        public void UserWithoutEditAndSaveRightsGetsNeitherButtonBackBySelectingOrClearing()
        {
            // The user is logged in with all three right flags false. The row is inserted directly
            // because this user cannot save one.
            TestDb.LoginUser("p-clerk", false, false, false);
            TestDb.Sql().ExecuteData("DELETE FROM tblProduct_6 WHERE product_id LIKE 'T6-%'");
            TestDb.Sql().ExecuteData("INSERT INTO tblProduct_6 (product_id, product_name, product_cost, product_unit, product_amount, product_desc) VALUES ('T6-4', N'ข้าวโพด', 5, N'กก.', 1, '')");
            using (var form = new frm_product_6())
            {
                form.Show();
                TestDb.Pump(100);
                DataGridView grid = TestUi.Find<DataGridView>(form, "dataGridView1");
                // Selecting the row fills the name field but leaves bt_edit disabled. After bt_new
                // clears the form, bt_save is still disabled.
                typeof(DataGridView).GetMethod("OnCellClick", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(grid, new object[] { new DataGridViewCellEventArgs(1, 0) });
                Assert.NotEqual("", TestUi.Find<TextBox>(form, "txt_product_name").Text);
                Assert.False(TestUi.Find<Button>(form, "bt_edit").Enabled);
                TestUi.Click(form, "bt_new");
                Assert.False(TestUi.Find<Button>(form, "bt_save").Enabled);
                form.Close();
            }
        }

        [Fact]
        public void EmptyingTheSearchAfterASearchThatFindsNothingListsEveryProductAgain()
        {
            TestDb.LoginVendor();
            // The whole table is emptied so the grid can be compared with exactly these two rows.
            TestDb.Sql().ExecuteData("DELETE FROM tblProduct_6");
            TestDb.Sql().ExecuteData("INSERT INTO tblProduct_6 (product_id, product_name, product_cost, product_unit, product_amount, product_desc) VALUES ('T6-5', 'Rice', 100.5, '', 1, '')");
            TestDb.Sql().ExecuteData("INSERT INTO tblProduct_6 (product_id, product_name, product_cost, product_unit, product_amount, product_desc) VALUES ('T6-6', 'Corn', 80.25, '', 1, '')");
            using (var form = new frm_product_6())
            {
                form.Show();
                TestDb.Pump(100);
                // A search with no match empties the grid. Clearing the text, with a pump after
                // each change, must bring back both rows in the asserted order and set the count
                // to 2.
                Strip(form).Items["txt_search"].Text = "zzz";
                TestDb.Pump(100);
                Strip(form).Items["txt_search"].Text = "";
                TestDb.Pump(100);
                DataGridView grid = TestUi.Find<DataGridView>(form, "dataGridView1");
                Assert.Equal(new object[] { "T6-5", "T6-6" }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["product_id"].Value).ToArray());
                Assert.Equal("จำนวน  2  รายการ", Strip(form).Items["tool_count"].Text);
                form.Close();
            }
        }

        [Fact]
        public void SearchFilterMatchesCodeOrNameLiterallyAndNumbersAsText()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("product_id", typeof(string));
            dt.Columns.Add("product_name", typeof(string));
            dt.Columns.Add("product_cost", typeof(double));
            dt.Rows.Add("P01", "ข้าวเปลือก", 1234.5);
            dt.Rows.Add("P02", "ปุ๋ย 50% [สูตร*]", 8);
            dt.Rows.Add("X'9", "มันสำปะหลัง", 3);
            DataView view = dt.DefaultView;
            // Applies the filter built from two columns and a search text to the view, and returns
            // the ids of the rows left.
            Func<string, string, string, string[]> found = (column1, column2, text) =>
            {
                view.RowFilter = cs_searchFilter.BuildLikeFilter(column1, column2, text);
                return view.Cast<DataRowView>().Select(r => (string)r["product_id"]).ToArray();
            };

            // Empty text builds an empty filter, and null text leaves all three rows.
            Assert.Equal("", cs_searchFilter.BuildLikeFilter("product_id", "product_name", ""));
            Assert.Equal(new[] { "P01", "P02", "X'9" }, found("product_id", "product_name", null));
            Assert.Equal(new[] { "P01" }, found("product_id", "product_name", "เปลือก"));
            // p0 finds both P01 and P02, because the DataTable compares text without regard to
            // case.
            Assert.Equal(new[] { "P01", "P02" }, found("product_id", "product_name", "p0"));
            // % [ ] and * are wildcard characters in RowFilter LIKE, but here they are matched
            // literally. So 50% and [สูตร*] find only P02, and 5%0 finds nothing.
            Assert.Equal(new[] { "P02" }, found("product_id", "product_name", "50%"));
            Assert.Equal(new[] { "P02" }, found("product_id", "product_name", "[สูตร*]"));
            Assert.Empty(found("product_id", "product_name", "5%0"));
            // A single quote in the search text must not break the filter string.
            Assert.Equal(new[] { "X'9" }, found("product_id", "product_name", "X'"));
            // The double column is matched as text, so 234 is found inside 1234.5.
            Assert.Equal(new[] { "P01" }, found("product_cost", "product_name", "234"));
            // An empty column name gives an empty filter.
            Assert.Equal("", cs_searchFilter.BuildColumnLike("", "x"));
        }
    }
}
