/*
 * Drives the weighing screens through their buttons, text boxes and pickers while a timer answers
 * modal windows. The indicator reading changes through a file write, and the saved rows in
 * tblWeight_4 or tblWeight_6 are checked. The constructor logs in the vendor, resets the weight to
 * 12340 and stores and loads this computer's indicator setting. It also turns off project options
 * that change the flow, and reseeds a test customer and product. Dispose closes any weighing
 * screen still open, answering its unsaved-data question, and restores the weight. Table,
 * PriceLabel and OpenWeighing all choose by cs_projct.VIP_versionproject, so each test sets the
 * version before calling them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using IxraVo;
using JallaRel;
using TruckSTD_weight;
using Xunit;
using static TruckSTD_weight.Tests.TestUi;

namespace TruckSTD_weight.Tests
{
    /// <summary>
    /// The weighing screens frm_weight_4 ("4.4") and frm_weight_6 (other versions) driven through
    /// their own controls, reading the indicator stand-in that run.sh test starts at INDICATOR_DIR
    /// (config format, 12340 kg; the weight changes by rewriting INDICATOR_DIR/weight).
    /// </summary>
    public class WeighingTests : IDisposable
    {
        /// <summary>
        /// Text of the message box shown after each successful save. Answering returns it once per
        /// save.
        /// </summary>
        private const string SaveComplete = "บันทึกข้อมูลเรียบร้อย";
        /// <summary>
        /// Warning expected when save is pressed before any weighing.
        /// </summary>
        private const string NoReading = "กรุณารับน้ำหนัก ก่อน!!!";
        /// <summary>
        /// The INDICATOR_DIR environment variable overrides the default folder, and SetWeight
        /// writes the reading into it.
        /// </summary>
        private static readonly string IndicatorDir = Environment.GetEnvironmentVariable("INDICATOR_DIR") ?? "/tmp/truckstd_tests/indicator";
        /// <summary>
        /// Set by Pick and cleared by AnswerPicker once it has typed the filter. Null afterwards is
        /// how Pick knows the picker was answered.
        /// </summary>
        private string pickFilter;

        public WeighingTests()
        {
            // The vendor login gives every right, so bt_weight and bt_save start enabled.
            TestDb.LoginVendor();
            // Every test starts from a reading of 12340, whatever an earlier test left in the
            // file.
            SetWeight("12340");
            cs_sql cnn = TestDb.Sql();
            // Clears this computer's indicator row so the insert leaves exactly one.
            cnn.ExecuteData("DELETE FROM tblSettingIndicator WHERE Computer_name = '" + cs_projct.GetComputerNo() + "'");
            // Port_name is a path inside IndicatorDir rather than a device name.
            cnn.ExecuteParameterVerObrodex("tblSettingIndicator", new object[] {
                cnn.CreateParameter("Computer_name", DbType.String, cs_projct.GetComputerNo()),
                cnn.CreateParameter("Port_name", DbType.String, Path.Combine(IndicatorDir, "ttyIND")),
                cnn.CreateParameter("Buadrate", DbType.Int32, 9600),
                cnn.CreateParameter("Databits", DbType.String, "8"),
                cnn.CreateParameter("ParityBits", DbType.String, "None"),
                cnn.CreateParameter("Stopbits", DbType.String, "One"),
                cnn.CreateParameter("Indicator_name", DbType.String, "CONFIG"),
                cnn.CreateParameter("Indicator_type", DbType.String, "10"),
                cnn.CreateParameter("code1", DbType.Int32, 7),
                cnn.CreateParameter("code2", DbType.Int32, 8),
                cnn.CreateParameter("Point_tidlob", DbType.Int32, 0),
                cnn.CreateParameter("lob_ning", DbType.String, "-"),
                cnn.CreateParameter("lob_mai_ning", DbType.String, "-"),
                cnn.CreateParameter("capacity_weight", DbType.Int64, 60000),
                cnn.CreateParameter("stable_time", DbType.Int32, 1000),
                cnn.CreateParameter("time_sleep", DbType.Int32, 200),
                cnn.CreateParameter("NumArrayUseReadWeight", DbType.Int32, -1) },
                cs_sql.SelectTypeVerObrodex.Insert, "");
            // Loads the indicator row just stored, before any weighing screen is opened.
            using (frm_temp temp = new frm_temp())
                temp.LoadSettingIndicator();
            // With pro_weightType false a ticket takes two weighings, in and out.
            // SingleWeighingSavesOneCompleteTicket sets it true for one. Printing, tare, decimal
            // prices and the notice also stay off unless a test turns one on.
            cs_projct.pro_weightType = false;
            cs_projct.pro_print1 = false;
            cs_projct.pro_print2 = false;
            cs_projct.pro_tareWeight = false;
            cs_projct.pro_price_decimal = false;
            cs_projct.Line_OPEN = false;
            cnn.ExecuteData("DELETE FROM tblCustomer WHERE customer_id = 'C-W'");
            cnn.ExecuteData("INSERT INTO tblCustomer (customer_id, customer_name) VALUES ('C-W', N'โรงสีทดสอบ')");
            cnn.ExecuteData("DELETE FROM tblProduct_4 WHERE product_id = 'P-W'");
            // product_amount 1 and product_cost 8 make the price net / 1 * 8, so a net of 7780
            // gives 62240. The chk flags of 0 turn both deductions off.
            cnn.ExecuteData("INSERT INTO tblProduct_4 (product_id, product_name, product_unit, product_amount, product_cost, product_humidity_type, product_adulteration_type, chk_humidity, chk_adulteration) VALUES ('P-W', N'ข้าวเปลือกทดสอบ', N'กก.', 1, 8, 'kg', 'kg', 0, 0)");
            cnn.ExecuteData("DELETE FROM tblProduct_6 WHERE product_id = 'P-W'");
            cnn.ExecuteData("INSERT INTO tblProduct_6 (product_id, product_name, product_cost, product_unit, product_amount, product_desc) VALUES ('P-W', N'ข้าวเปลือกทดสอบ', 8, N'กก.', 1, '')");
        }

        public void Dispose()
        {
            // a screen weighed but not saved asks before it closes
            Answering(() =>
            {
                // ToList copies OpenForms first, because closing forms changes that collection
                // during the loop.
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f is frm_weight_4 || f is frm_weight_6).ToList())
                {
                    form.Close();
                    form.Dispose();
                }
            });
            SetWeight("12340");
        }

        [Fact]
        public void Version4WeighsInThenOutWithPriceFromTheProduct()
        {
            WeighInThenOut("4.4", "W4-1234");
        }

        [Fact]
        public void Version6WeighsInThenOutAndSendsTheTelegramNotice()
        {
            // AppDataRoot comes from the application settings. The line count taken before lets
            // only lines written during this test be read afterwards.
            string log = Path.Combine(System.Configuration.ConfigurationManager.AppSettings["AppDataRoot"], "telegram.log");
            int before = File.ReadAllLines(log).Length;
            cs_projct.Line_OPEN = true;
            // The token holds a bot part and a chat part separated by '|'. The log line shows them
            // split into the token and chat_id fields.
            cs_projct.Line_TOKEN = "bot-w6|chat-w6";
            WeighInThenOut("4.6", "W6-1234");
            string[] sent = File.ReadAllLines(log).Skip(before).ToArray();
            // Three saves happen, counting OTHER-1's weigh-in, but exactly one notice is logged.
            Assert.Single(sent);
            Assert.Contains("\"token\": \"bot-w6\"", sent[0]);
            Assert.Contains("\"chat_id\": \"chat-w6\"", sent[0]);
            Assert.Contains("W6-1234", sent[0]);
            // In, out and net weights appear with thousands separators: 12340, 4560 and 7780.
            Assert.Contains("12,340", sent[0]);
            Assert.Contains("4,560", sent[0]);
            Assert.Contains("7,780", sent[0]);
        }

        /// <summary>
        /// Weigh in at 12340 with customer and product picked in frm_search, save: a pending row.
        /// Weigh out at 4560 with the plate picked from the pending list: net 7780 and price
        /// 7780 / 1 kg per unit * 8 on the form and in the row; another truck's pending row is
        /// left as it was.
        /// </summary>
        private void WeighInThenOut(string version, string plate)
        {
            // Set first, because Table, PriceLabel and OpenWeighing below all depend on it.
            cs_projct.VIP_versionproject = version;
            string table = Table();
            cs_sql cnn = TestDb.Sql();
            cnn.ExecuteData("DELETE FROM " + table + " WHERE car_register IN ('" + plate + "', 'OTHER-1')");
            Form form = OpenWeighing();
            // Every step runs inside Answering, so each save's message box gets answered, and
            // AnswerPicker handles the frm_search pickers.
            List<string> messages = Answering(() =>
            {
                WaitReading(form, "12340");
                // OTHER-1 is weighed in and saved first, so a second pending row exists. Its
                // weight_out must still be 0 at the end.
                Find<ComboBox>(form, "cbo_car_register").Text = "OTHER-1";
                Find<Button>(form, "bt_weight").PerformClick();
                Find<Button>(form, "bt_save").PerformClick();

                Find<ComboBox>(form, "cbo_car_register").Text = plate;
                // The filter is only part of the customer's name, and it must select C-W.
                Pick(form, "bt_find_customer", "โรงสี");
                Pick(form, "txt_find_product", "ข้าวเปลือกทดสอบ");
                Find<Button>(form, "bt_weight").PerformClick();
                Find<Button>(form, "bt_save").PerformClick();
                // Row also asserts there is exactly one row for the plate.
                DataRow row = Row(table, plate);
                Assert.Equal(12340, Convert.ToInt32(row["weight_in"]));
                // A weight_out of 0 marks the row as pending, waiting for the weigh-out.
                Assert.Equal(0, Convert.ToInt32(row["weight_out"]));
                Assert.Equal("C-W", row["customer_id"]);
                Assert.Equal("ข้าวเปลือกทดสอบ", row["product_name"]);
                Assert.Equal(cs_projct.GetComputerNo(), row["computer_no"]);

                // The new file value must reach the form as a stable 4560 before bt_weight is
                // pressed.
                SetWeight("4560");
                WaitReading(form, "4560");
                // Picking the plate from the pending list fills the plate box with it.
                Pick(form, "bt_find_car", plate);
                Assert.Equal(plate, Find<ComboBox>(form, "cbo_car_register").Text);
                Find<Button>(form, "bt_weight").PerformClick();
                // 12340 in minus 4560 out gives 7780, shown with a separator.
                Assert.Equal("7,780", Find<Label>(form, "lbl_weight_net").Text);
                // 7780 / 1 * 8 gives 62240.
                Assert.Equal("62,240", Find<Label>(form, PriceLabel()).Text);
                Find<Button>(form, "bt_save").PerformClick();
                row = Row(table, plate);
                Assert.Equal(4560, Convert.ToInt32(row["weight_out"]));
                Assert.Equal(7780, Convert.ToInt32(row["weight_net"]));
                Assert.Equal(62240d, Convert.ToDouble(row["price"]));
                // The weigh-out records its own computer number in computer_no_out, beside
                // computer_no from the weigh-in.
                Assert.Equal(cs_projct.GetComputerNo(), row["computer_no_out"]);
                Assert.Equal(0, Convert.ToInt32(Row(table, "OTHER-1")["weight_out"]));
            }, AnswerPicker);
            Assert.All(messages, m => Assert.Equal(SaveComplete, m));
            // Three saves, OTHER-1 in, plate in and plate out, each show the save message and
            // nothing else.
            Assert.Equal(3, messages.Count);
        }

        [Theory]
        [InlineData("4.4")]
        [InlineData("4.6")]
        public void SingleWeighingSavesOneCompleteTicket(string version)
        {
            cs_projct.VIP_versionproject = version;
            // With pro_weightType true, one weighing writes a finished ticket: weight_in 0 and the
            // reading as weight_out.
            cs_projct.pro_weightType = true;
            TestDb.Sql().ExecuteData("DELETE FROM " + Table() + " WHERE car_register = 'ONE-1'");
            Form form = OpenWeighing();
            List<string> messages = Answering(() =>
            {
                WaitReading(form, "12340");
                Find<ComboBox>(form, "cbo_car_register").Text = "ONE-1";
                Pick(form, "txt_find_product", "ข้าวเปลือกทดสอบ");
                Find<Button>(form, "bt_weight").PerformClick();
                Find<Button>(form, "bt_save").PerformClick();
            }, AnswerPicker);
            DataRow row = Row(Table(), "ONE-1");
            Assert.Equal(0, Convert.ToInt32(row["weight_in"]));
            Assert.Equal(12340, Convert.ToInt32(row["weight_out"]));
            Assert.Equal(12340, Convert.ToInt32(row["weight_net"]));
            // 12340 / 1 * 8 gives 98720.
            Assert.Equal(98720d, Convert.ToDouble(row["price"]));
            Assert.Equal(new[] { SaveComplete }, messages);
        }

        /// <summary>A v4 product stored without deduction flags deducts neither, with no error.</summary>
        [Fact]
        public void Version4ProductWithoutDeductionFlagsDeductsNeither()
        {
            cs_projct.VIP_versionproject = "4.4";
            cs_sql cnn = TestDb.Sql();
            cnn.ExecuteData("DELETE FROM tblProduct_4 WHERE product_id = 'P-N'");
            // The insert omits the deduction type and chk columns, so they take the table's
            // defaults.
            cnn.ExecuteData("INSERT INTO tblProduct_4 (product_id, product_name, product_unit, product_amount, product_cost) VALUES ('P-N', N'ข้าวไม่ระบุการหัก', N'กก.', 1, 8)");
            Form form = OpenWeighing();
            // Empty means picking this product opened no message box, so no error was shown.
            Assert.Empty(Answering(() => Pick(form, "txt_find_product", "ข้าวไม่ระบุการหัก"), AnswerPicker));
            Assert.Equal("ไม่คำนวณ หักความชื้น", Find<Label>(form, "lbl_show_humi").Text);
            Assert.Equal("ไม่คำนวณ หักสิ่งเจือปน", Find<Label>(form, "lbl_show_adu").Text);
        }

        /// <summary>Save with a plate but no weighing: the form's warning, and no row.</summary>
        [Theory]
        [InlineData("4.4", false)]
        [InlineData("4.4", true)]
        [InlineData("4.6", false)]
        [InlineData("4.6", true)]
        public void SavingWithNoReadingIsRefused(string version, bool single)
        {
            cs_projct.VIP_versionproject = version;
            cs_projct.pro_weightType = single;
            TestDb.Sql().ExecuteData("DELETE FROM " + Table() + " WHERE car_register = 'NONE-1'");
            Form form = OpenWeighing();
            // A plate is entered but bt_weight is never pressed, so there is no reading to save.
            Find<ComboBox>(form, "cbo_car_register").Text = "NONE-1";
            // No picker is expected here, so AnswerPicker is not passed. The one message must be
            // the warning.
            Assert.Equal(new[] { NoReading }, Answering(() => Find<Button>(form, "bt_save").PerformClick()));
            DataTable dt = new DataTable();
            TestDb.Sql().GetTable("SELECT * FROM " + Table() + " WHERE car_register = 'NONE-1'", ref dt);
            Assert.Equal(0, dt.Rows.Count);
        }

        /// <summary>
        /// A user without use_weight and use_save finds both buttons disabled, also after a reset,
        /// and is not asked about unsaved data; the vendor has them enabled.
        /// </summary>
        [Theory]
        [InlineData("4.4")]
        [InlineData("4.6")]
        public void WeighAndSaveFollowTheUsersRights(string version)
        {
            cs_projct.VIP_versionproject = version;
            // w-clerk gets weight false and save false, while edit keeps its default of true.
            TestDb.LoginUser("w-clerk", false, false);
            Form form = OpenWeighing();
            // bt_new resets the form. An empty list means no unsaved-data question was asked, and
            // the assertions after it show the reset left both buttons disabled.
            Assert.Empty(Answering(() => Find<Button>(form, "bt_new").PerformClick()));
            Assert.False(Find<Button>(form, "bt_weight").Enabled);
            Assert.False(Find<Button>(form, "bt_save").Enabled);
            Assert.True(Find<Button>(form, "bt_new").Enabled);
            Assert.True(Find<Button>(form, "bt_exit").Enabled);
            // The vendor's form opened next is left open for Dispose to close.
            form.Close();

            TestDb.LoginVendor();
            form = OpenWeighing();
            Assert.True(Find<Button>(form, "bt_weight").Enabled);
            Assert.True(Find<Button>(form, "bt_save").Enabled);
        }

        [Fact]
        public void SetButtonFormMatchesEveryAliasOfARight()
        {
            using (frm_temp form = new frm_temp())
            {
                us_button_permission[] buttons = new[] {
                    us_button_permission.TypeButton.DeleteButton, us_button_permission.TypeButton.PrintButton,
                    us_button_permission.TypeButton.clear, us_button_permission.TypeButton.test,
                    us_button_permission.TypeButton.eject, us_button_permission.TypeButton.SAVE }
                    .Select(t => new us_button_permission { UseTypebuttonNa = t }).ToArray();
                form.Controls.AddRange(buttons);
                // delete, save, edit, slip, report, weight, exit, new, search
                form.setbuttonForm(false, true, true, true, false, false, true, true, true);
                // In the first call PrintButton is off with slip on and report off, and in the
                // second it is on with report on. Across both calls clear follows new, test
                // follows weight, eject follows exit, and SAVE and DeleteButton follow save and
                // delete.
                Assert.Equal(new[] { false, false, true, false, true, true }, buttons.Select(b => b.Enabled).ToArray());
                form.setbuttonForm(true, false, true, true, true, true, false, false, true);
                Assert.Equal(new[] { true, true, false, true, false, false }, buttons.Select(b => b.Enabled).ToArray());
            }
        }

        /// <summary>
        /// A truck weighed in at 4560 and out at 12340 has net 7780 (the difference either way);
        /// a tare of 780 leaves 7000 at 8 per kg; a zero weight per unit gives price 0.
        /// </summary>
        [Theory]
        [InlineData("4.4")]
        [InlineData("4.6")]
        public void NetIsTheDifferenceAndPriceFollowsTareAndWeightPerUnit(string version)
        {
            cs_projct.VIP_versionproject = version;
            // Turns on the tare entry box.
            cs_projct.pro_tareWeight = true;
            cs_sql cnn = TestDb.Sql();
            cnn.ExecuteData("DELETE FROM " + Table() + " WHERE car_register = 'NET-1'");
            // Inserts a pending row weighed in at 4560, so the 12340 reading becomes the
            // weigh-out, and the net is 12340 - 4560 = 7780. GetMax gives the next weight_no.
            List<object> pending = new List<object> {
                cnn.CreateParameter("weight_no", DbType.Int32, cnn.GetMax(Table(), "weight_no")),
                cnn.CreateParameter("sequence", DbType.Int32, 1),
                cnn.CreateParameter("car_register", DbType.String, "NET-1"),
                cnn.CreateParameter("weight_type", DbType.String, "ซื้อ"),
                cnn.CreateParameter("product_id", DbType.String, "P-W"),
                cnn.CreateParameter("product_amount", DbType.Int32, 1),
                cnn.CreateParameter("product_cost", DbType.Double, 8),
                cnn.CreateParameter("weight_in", DbType.Int32, 4560),
                cnn.CreateParameter("weight_out", DbType.Int32, 0),
                cnn.CreateParameter("weight_net", DbType.Int32, 0),
                cnn.CreateParameter("weight_tare", DbType.Int32, 0),
                cnn.CreateParameter("weight_total", DbType.Int32, 0),
                cnn.CreateParameter("price", DbType.Double, 0),
                cnn.CreateParameter("DateOA_In", DbType.Int32, cs_dateHelper.GetTodayOADateInt()) };
            // The v4 table also needs the deduction and total columns, given here as 0.
            if (version == "4.4")
            {
                foreach (string column in new[] { "product_humidity_kg", "product_adulteration_kg", "weight_tare_total" })
                    pending.Add(cnn.CreateParameter(column, DbType.Int32, 0));
                foreach (string column in new[] { "product_humidity_per", "product_adulteration_per", "price_prodcut", "price_remove" })
                    pending.Add(cnn.CreateParameter(column, DbType.Double, 0));
            }
            cnn.ExecuteParameterVerObrodex(Table(), pending.ToArray(), cs_sql.SelectTypeVerObrodex.Insert, "");
            Form form = OpenWeighing();
            Assert.Empty(Answering(() =>
            {
                WaitReading(form, "12340");
                Find<ComboBox>(form, "cbo_car_register").Text = "NET-1";
                Find<Button>(form, "bt_weight").PerformClick();
                Assert.Equal("7,780", Find<Label>(form, "lbl_weight_net").Text);
                Assert.Equal("62,240", Find<Label>(form, PriceLabel()).Text);
                // 7780 - 780 gives 7000, and 7000 * 8 gives 56000.
                Find<TextBox>(form, "txi_weight_tare").Text = "780";
                Assert.Equal("7,000", Find<Label>(form, "lbl_weight_total").Text);
                Assert.Equal("56,000", Find<Label>(form, PriceLabel()).Text);
                // A weight per unit of 0 gives a price of 0 and no message box.
                Find<TextBox>(form, "txi_product_amount").Text = "0";
                Assert.Equal("0", Find<Label>(form, PriceLabel()).Text);
            }));
        }

        private static string Table()
        {
            return cs_projct.VIP_versionproject == "4.4" ? "tblWeight_4" : "tblWeight_6";
        }

        private static string PriceLabel()
        {
            return cs_projct.VIP_versionproject == "4.4" ? "lbl_price_total" : "lbl_price";
        }

        /// <summary>The weighing screen of the configured version, as frm_main opens it.</summary>
        private static Form OpenWeighing()
        {
            Form form = cs_projct.VIP_versionproject == "4.4" ? (Form)new frm_weight_4() : new frm_weight_6();
            form.Show();
            // Pumping messages lets the form's load handlers run before the test touches its
            // controls.
            TestDb.Pump(100);
            return form;
        }

        private static void SetWeight(string weight)
        {
            // The indicator reads its value from this file.
            File.WriteAllText(Path.Combine(IndicatorDir, "weight"), weight + "\n");
        }

        /// <summary>Lets the form read the indicator until it shows this weight, stable.</summary>
        private static void WaitReading(Form form, string weight)
        {
            us_weight reader = Find<us_weight>(form, "us_weight1");
            // Pumps messages for up to ten seconds until the reader shows this weight as stable.
            // The assertions after the loop show which condition failed on a timeout.
            DateTime end = DateTime.Now.AddSeconds(10);
            while (DateTime.Now < end && !(reader.stable && reader.weight_ok == weight))
                TestDb.Pump(100);
            Assert.Equal(weight, reader.weight_ok);
            Assert.True(reader.stable);
        }

        /// <summary>Opens a frm_search picker with the button, types filter and presses OK (AnswerPicker).</summary>
        private void Pick(Form form, string button, string filter)
        {
            pickFilter = filter;
            // PerformClick returns only after the picker's modal window closes. The timer answers
            // it during that modal loop, so pickFilter is null by the next line.
            Find<Button>(form, button).PerformClick();
            Assert.Null(pickFilter);
        }

        /// <summary>Answers the frm_search picker Pick opens: the filter is typed into the search box, then OK.</summary>
        private bool AnswerPicker(Form form)
        {
            // Only frm_search is answered, and only while a Pick is waiting. Any other form gets
            // Answering's default answer.
            if (!(form is frm_search) || pickFilter == null)
                return false;
            Find<TextBox>(form, "txt_search").Text = pickFilter;
            // Cleared before OK is clicked, so a later frm_search is not answered with the same
            // filter.
            pickFilter = null;
            Click(form, "bt_ok");
            return true;
        }

        private static DataRow Row(string table, string plate)
        {
            DataTable dt = new DataTable();
            TestDb.Sql().GetTable("SELECT * FROM " + table + " WHERE car_register = '" + plate + "'", ref dt);
            // Exactly one row must match the plate, and it is returned.
            Assert.Equal(1, dt.Rows.Count);
            return dt.Rows[0];
        }
    }
}
