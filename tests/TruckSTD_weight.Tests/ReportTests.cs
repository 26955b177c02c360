/*
 * Checks the weighing reports end to end on one fixed day. It covers slip previews and direct
 * printing in Thai, English and both languages, paper sizes and template choice, and the daily and
 * by-customer weight-out reports. It also covers range delete, Excel export, the report editor,
 * reports from the main menu, and the helpers that map and group report data. Most tests call
 * SeedTwoTickets, which logs in, sets static cs_projct options, rewrites the company and inserts
 * tickets 950001 and 950002 into the version's table. Dispose deletes every ticket numbered 950000
 * and up, and sets the version back to 4.6. Preview text is read with PageTexts from static
 * cs_report forms, which are hidden afterwards.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using FastReport;
using JallaRel;
using OfficeOpenXml;
using TruckSTD_weight;
using Xunit;
using static TruckSTD_weight.Tests.TestUi;

namespace TruckSTD_weight.Tests
{
    public class ReportTests : IDisposable
    {
        /// <summary>The day the test tickets are weighed, far from the days other tests use (13: no month).</summary>
        private static readonly DateTime Day = new DateTime(2001, 2, 13);
        /// <summary>
        /// The OLE Automation day number of Day. Tickets store it in DateOA_In and DAteOA_Out, and
        /// the seed's clean-up deletes by it.
        /// </summary>
        private static readonly int DayOA = (int)Day.ToOADate();

        /// <summary>
        /// The company, and two trucks for two customers weighed in and out on Day: 70-1234 for
        /// สหกรณ์ข้าวดี (25,000 - 10,000 = 15,000 kg at 12.5 = 187,500) and 80-5678 for โรงสีรุ่งเรือง
        /// (30,000 - 12,000 = 18,000 kg = 225,000).
        /// </summary>
        private static void SeedTwoTickets(string version)
        {
            // The cs_projct settings are static and shared between tests, so each seed sets them
            // again. Price decimals and the Buddhist era are turned off, which makes the texts
            // below read 225,000 and 2001.
            TestDb.LoginVendor();
            cs_projct.VIP_versionproject = version;
            cs_projct.pro_weight_type_default = cs_weightTypeSettings.TypeBuy;
            cs_projct.pro_dateType = true;
            cs_projct.pro_price_decimal = false;
            cs_projct.pro_buddhist_era = false;
            // Version 4.4 writes to tblWeight_4, and every other version writes to tblWeight_6.
            string table = version == "4.4" ? "tblWeight_4" : "tblWeight_6";
            cs_sql cnn = TestDb.Sql();
            // One company row is left, and frm_temp.LoadCompany loads it before any slip or report
            // shows the company.
            cnn.ExecuteData("DELETE FROM tblCompany");
            cnn.ExecuteParameterVerObrodex("tblCompany", new object[] {
                cnn.CreateParameter("company_name", DbType.String, "บริษัท ชั่งดี จำกัด"),
                cnn.CreateParameter("company_add", DbType.String, "99 ถนนพหลโยธิน สระบุรี"),
                cnn.CreateParameter("company_tel", DbType.String, "036-111222"),
                cnn.CreateParameter("company_fax", DbType.String, "036-111333"),
                cnn.CreateParameter("company_name_en", DbType.String, "Chang Dee Co., Ltd."),
                cnn.CreateParameter("company_add_en", DbType.String, "99 Phahonyothin Rd") }, cs_sql.SelectTypeVerObrodex.Insert, "");
            using (frm_temp form = new frm_temp())
                form.LoadCompany();
            // Deletes the day's rows and both ticket numbers first, so a rerun after a failed test
            // does not insert duplicates.
            cnn.ExecuteData("DELETE FROM " + table + " WHERE DateOA_In = " + DayOA + " OR weight_no IN (950001, 950002)");
            AddTicket(cnn, table, 950001, "70-1234", "C01", "สหกรณ์ข้าวดี", 25000, 10000);
            AddTicket(cnn, table, 950002, "80-5678", "C02", "โรงสีรุ่งเรือง", 30000, 12000);
        }

        /// <summary>The test tickets go again, and the version is the one the setup chose.</summary>
        public void Dispose()
        {
            // xUnit disposes the class after each test, so no later test sees tickets numbered
            // 950000 and up.
            cs_sql cnn = TestDb.Sql();
            cnn.ExecuteData("DELETE FROM tblWeight_4 WHERE weight_no >= 950000");
            cnn.ExecuteData("DELETE FROM tblWeight_6 WHERE weight_no >= 950000");
            cs_projct.VIP_versionproject = "4.6";
        }

        private static void AddTicket(cs_sql cnn, string table, int weightNo, string plate, string customerId, string customer, int weightIn, int weightOut)
        {
            // Weighed in at 09:00 and out at 10:00 on Day. Net and total are in minus out, and
            // price is net times 12.5: for example 25,000 - 10,000 = 15,000 kg gives 187,500.
            DateTime timeIn = Day.AddHours(9), timeOut = Day.AddHours(10);
            var values = new List<object> {
                cnn.CreateParameter("weight_no", DbType.Int32, weightNo),
                cnn.CreateParameter("sequence", DbType.Int32, weightNo - 950000),
                cnn.CreateParameter("car_register", DbType.String, plate),
                cnn.CreateParameter("customer_id", DbType.String, customerId),
                cnn.CreateParameter("customer_name", DbType.String, customer),
                cnn.CreateParameter("product_id", DbType.String, "P01"),
                cnn.CreateParameter("product_name", DbType.String, "ข้าวเปลือก"),
                cnn.CreateParameter("product_unit", DbType.String, "กก."),
                cnn.CreateParameter("product_cost", DbType.Double, 12.5),
                cnn.CreateParameter("place_id", DbType.String, "L01"),
                cnn.CreateParameter("place_name", DbType.String, "โกดัง 1"),
                cnn.CreateParameter("weight_type", DbType.String, cs_weightTypeSettings.TypeBuy),
                cnn.CreateParameter("datetime_in", DbType.DateTime, timeIn),
                cnn.CreateParameter("datetime_out", DbType.DateTime, timeOut),
                cnn.CreateParameter("weight_in", DbType.Int32, weightIn),
                cnn.CreateParameter("weight_out", DbType.Int32, weightOut),
                cnn.CreateParameter("weight_net", DbType.Int32, weightIn - weightOut),
                cnn.CreateParameter("weight_tare", DbType.Int32, 0),
                cnn.CreateParameter("weight_total", DbType.Int32, weightIn - weightOut),
                cnn.CreateParameter("price", DbType.Double, (weightIn - weightOut) * 12.5),
                cnn.CreateParameter("DateOA_In", DbType.Int32, DayOA),
                cnn.CreateParameter("DAteOA_Out", DbType.Int32, DayOA),
                cnn.CreateParameter("Timetext_in", DbType.String, "09:00:00"),
                cnn.CreateParameter("Timetext_out", DbType.String, "10:00:00") };
            // The day texts, in dd/MM/yyyy form, are added only for tblWeight_6.
            if (table == "tblWeight_6")
            {
                values.Add(cnn.CreateParameter("DateInText", DbType.String, "13/02/2001"));
                values.Add(cnn.CreateParameter("DateOutText", DbType.String, "13/02/2001"));
            }
            Assert.True(cnn.ExecuteParameterVerObrodex(table, values.ToArray(), cs_sql.SelectTypeVerObrodex.Insert, ""));
        }

        private static string Count(Form form)
        {
            // The count label on the report screen's third toolstrip, as text in the form the
            // asserts compare.
            return Find<ToolStrip>(form, "toolStrip3").Items["tool_count"].Text;
        }

        /// <summary>Shows the weight-out report screen and searches Day by date alone.</summary>
        private static T SearchDay<T>(T form) where T : Form
        {
            // tool_datetime selects the date search. Both pickers are set to Day, and the search
            // must raise no message.
            form.Show();
            Find<ToolStrip>(form, "toolStrip1").Items["tool_datetime"].PerformClick();
            Find<DateTimePicker>(form, "dtp_start").Value = Day;
            Find<DateTimePicker>(form, "dtp_stop").Value = Day;
            Assert.Empty(Answering(() => Click(form, "bt_search")));
            return form;
        }

        [Fact]
        public void InAndOutSlipPreviewsShowTheCompanyAndTheTicket()
        {
            SeedTwoTickets("4.6");
            // Empty template names send the slips to the version's default files.
            cs_projct.pro_slip_file_in = cs_projct.pro_slip_file_out = "";
            cs_projct.pro_slip_paper_in = cs_projct.pro_slip_paper_out = "HALF";
            var csr = new cs_showreport();
            float height;

            csr.show_slip_in("950001", 1, false);
            // TakeSlip gives the page texts of the named slip and sets height; the first page is
            // checked.
            string slipIn = TakeSlip("slip_in.frx", out height)[0];
            Assert.Contains("บริษัท ชั่งดี จำกัด", slipIn);
            Assert.Contains("โทรศัพท์ 036-111222  แฟกซ์ 036-111333", slipIn);
            // The ticket number is padded to seven digits, so it shows as 0950001.
            Assert.Contains("เลขที่ชั่ง : 0950001", slipIn);
            Assert.Contains("ทะเบียนรถ : 70-1234", slipIn);
            Assert.Contains("น้ำหนักชั่งเข้า : 25,000 กก.", slipIn);

            // Ticket 950002: 30,000 - 12,000 = 18,000 kg at 12.50 gives 225,000. Unlike the in
            // slip above, this out slip shows no company name.
            csr.show_slip_out("950002", 0);
            string slipOut = TakeSlip("slip_out.frx", out height)[0];
            Assert.DoesNotContain("บริษัท ชั่งดี จำกัด", slipOut);
            Assert.Contains("ทะเบียนรถ : 80-5678", slipOut);
            Assert.Contains("น้ำหนักชั่งออก : 12,000 กก.", slipOut);
            Assert.Contains("น้ำหนักสุทธิ : 18,000 กก.", slipOut);
            Assert.Contains("ราคา / กก. : 12.50 บาท", slipOut);
            Assert.Contains("ราคาสุทธิ : 225,000 บาท", slipOut);
        }

        [Fact]
        public void EnglishAndBilingualSlipTemplatesGetTheEnglishHeader()
        {
            SeedTwoTickets("4.6");
            // The language is TH, yet the EN template gives English company text and the _TE
            // template gives both, so the template chosen sets the header.
            cs_projct.pro_slip_language = "TH";
            cs_projct.pro_slip_file_in = "version2/slip_in_EN.frx";
            cs_projct.pro_slip_file_out = "version2/slip_out_TE.frx";
            var csr = new cs_showreport();
            float height;

            csr.show_slip_in("950001", 1, false);
            string english = TakeSlip("slip_in_EN.frx", out height)[0];
            Assert.Contains("Chang Dee Co., Ltd.", english);
            Assert.Contains("Tel. 036-111222  Fax. 036-111333", english);
            Assert.DoesNotContain("บริษัท ชั่งดี จำกัด", english);

            // The bilingual slip for ticket 950001 shows a net of 25,000 - 10,000 = 15,000.
            csr.show_slip_out("950001", 1);
            string both = TakeSlip("slip_out_TE.frx", out height)[0];
            Assert.Contains("บริษัท ชั่งดี จำกัด", both);
            Assert.Contains("Chang Dee Co., Ltd.", both);
            Assert.Contains("โทรศัพท์ / Tel. 036-111222", both);
            Assert.Contains("Net Weight : 15,000", both);
            // The template settings are cleared for the tests that follow.
            cs_projct.pro_slip_file_in = cs_projct.pro_slip_file_out = "";
        }

        [Fact]
        public void DirectPrintWritesAPdfOfTheSlipOnTheConfiguredPaper()
        {
            SeedTwoTickets("4.6");
            cs_projct.pro_slip_file_out = "";
            // Prints to the PDF printer on THIRD paper. The file appears in ~/PDF some time after
            // the call, so the test polls for it.
            cs_projct.pro_slip_printer_out = "PDF";
            cs_projct.pro_slip_paper_out = "THIRD";
            string folder = Path.Combine(Environment.GetEnvironmentVariable("HOME"), "PDF");
            // Only PDFs written at or after one second before the print are read.
            DateTime start = DateTime.Now.AddSeconds(-1);
            new cs_showreport().print_slip_out("950001");

            string text = null, info = null;
            // Up to 100 polls, 200 ms apart, which is about 20 seconds in all.
            for (int i = 0; i < 100 && text == null; i++)
            {
                System.Threading.Thread.Sleep(200);
                foreach (FileInfo pdf in new DirectoryInfo(folder).Exists ? new DirectoryInfo(folder).GetFiles("*.pdf") : new FileInfo[0])
                {
                    // pdftotext -layout writes the text to standard output because the target is
                    // -.
                    string content = pdf.LastWriteTime >= start ? Run("pdftotext", "-q -layout \"" + pdf.FullName + "\" -") : "";
                    // the slip, not a report of another test still leaving the print queue
                    if (content.Contains("70-1234") && content.Contains("036-111222"))
                    {
                        text = content;
                        info = Run("pdfinfo", "\"" + pdf.FullName + "\"");
                    }
                }
            }
            // (the PDF printer turns a few Thai glyphs into pictures that pdftotext cannot read back)
            Assert.NotNull(text);
            Assert.Contains("036-111222", text);
            Assert.Contains("25,000", text);
            Assert.Contains("15,000", text);
            Assert.Contains("187,500", text);
            // THIRD is 210 x 99 mm, i.e. 595 x 281 points
            Assert.Matches(@"Page size:\s+59[45] x 28[01] pts", info);

            // a printer that does not exist: the print message names it
            cs_projct.pro_slip_printer_out = "NoSuchPrinter";
            // With a printer that does not exist, exactly one message comes back.
            List<string> seen = Answering(() => new cs_showreport().print_slip_out("950001"));
            Assert.Contains("NoSuchPrinter", Assert.Single(seen));
            // The printer setting is cleared so later tests do not use this printer.
            cs_projct.pro_slip_printer_out = "";
        }

        private static string Run(string program, string arguments)
        {
            // Starts the tool without a shell and reads all of standard output before waiting, so
            // a full output pipe cannot hold the child up.
            var info = new ProcessStartInfo(program, arguments) { UseShellExecute = false, RedirectStandardOutput = true };
            using (Process process = Process.Start(info))
            {
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return output;
            }
        }

        [Fact]
        public void SlipPaperCodesSetThePageAndUnknownSettingsFallBack()
        {
            SeedTwoTickets("4.6");
            cs_projct.pro_slip_file_in = "";
            var csr = new cs_showreport();
            float height;
            // A4 gives a height of 297 mm, HALF 148 and THIRD 99. An empty code and an unknown
            // SYS: paper both fall back to 148, the HALF height.
            foreach (var paper in new[] { Tuple.Create("A4", 297f), Tuple.Create("HALF", 148f), Tuple.Create("THIRD", 99f), Tuple.Create("", 148f), Tuple.Create("SYS:NoSuchPaper", 148f) })
            {
                cs_projct.pro_slip_paper_in = paper.Item1;
                csr.show_slip_in("950001", 1, false);
                TakeSlip("slip_in.frx", out height);
                Assert.Equal(paper.Item2, height);
            }

            // ApplySlipPaperSize leaves a page alone for a code it does not know
            var page = new ReportPage { PaperWidth = 100, PaperHeight = 50 };
            cs_reportBootstrap.ApplySlipPaperSize(page, "LETTER");
            Assert.Equal(50f, page.PaperHeight);
            cs_reportBootstrap.ApplySlipPaperSize(page, " third ");
            Assert.Equal(210f, page.PaperWidth);
            Assert.Equal(99f, page.PaperHeight);

            // the combo offers the three sizes; an unknown saved code selects HALF, typed text is kept
            using (var combo = new ComboBox())
            {
                cs_slipPrintSettings.FillPaperCombo(combo, "", "B5");
                // An unknown saved code, B5, still leaves three entries in the combo.
                Assert.Equal(3, combo.Items.Count);
                Assert.Equal("HALF", cs_slipPrintSettings.GetPaperCodeFromCombo(combo));
                // With nothing selected, the trimmed typed text is returned as the code.
                combo.SelectedIndex = -1;
                combo.Text = " A4 ";
                Assert.Equal("A4", cs_slipPrintSettings.GetPaperCodeFromCombo(combo));
            }
            // A blank saved out-paper setting resolves to HALF.
            cs_projct.pro_slip_paper_out = " ";
            Assert.Equal("HALF", cs_slipPrintSettings.ResolveSlipPaper(true));
        }

        [Fact]
        public void SlipTemplateAndLanguageChoice()
        {
            SeedTwoTickets("4.6");
            string reports = cs_appPaths.ReportPath;
            // a saved template that is missing, or is no slip, gives the version's default slip
            cs_projct.pro_slip_file_in = "version2/slip_gone.frx";
            // A missing in-template gives version2/slip_in.frx. For the out side (true), a
            // template that exists but is a report gives slip_out.frx.
            Assert.Equal(Path.Combine(reports, "version2", "slip_in.frx"), cs_slipPrintSettings.ResolveSlipReportPath(false));
            cs_projct.pro_slip_file_out = "version2/report_weight_out.frx";
            Assert.Equal(Path.Combine(reports, "version2", "slip_out.frx"), cs_slipPrintSettings.ResolveSlipReportPath(true));
            // Version 4.4 moves the default to the version1 folder.
            cs_projct.VIP_versionproject = "4.4";
            Assert.Equal(Path.Combine(reports, "version1", "slip_out.frx"), cs_slipPrintSettings.ResolveSlipReportPath(true));
            cs_projct.VIP_versionproject = "4.6";

            // without a template in the report folder the slip language decides
            cs_projct.pro_slip_file_in = "";
            // The default Thai in-slip is deleted here. The finally block recreates the default
            // templates whatever the outcome.
            File.Delete(Path.Combine(reports, "version2", "slip_in.frx"));
            try
            {
                // EN sends the slip to the English preview form, ver2_slip_in_EN.
                cs_projct.pro_slip_language = "EN";
                new cs_showreport().show_slip_in("950002", 1, false);
                Assert.Contains("Chang Dee Co., Ltd.", PageTexts(cs_report.ver2_slip_in_EN)[0]);
                // the match is exact, so this is the Thai slip, whose missing template is made again
                cs_projct.pro_slip_language = "th-en";
                new cs_showreport().show_slip_in("950002", 1, false);
                Assert.Contains("บริษัท ชั่งดี จำกัด", PageTexts(cs_report.ver2_slip_in)[0]);
                Assert.DoesNotContain("Chang Dee", PageTexts(cs_report.ver2_slip_in)[0]);
                // LastCreatedCount shows that exactly one file was created.
                Assert.Equal(1, cs_reportBootstrap.LastCreatedCount);
            }
            finally
            {
                // The shared previews are hidden and the language is reset. EnsureDefaultReports
                // then puts back any template that is still missing.
                cs_report.ver2_slip_in_EN.Hide();
                cs_report.ver2_slip_in.Hide();
                cs_projct.pro_slip_language = "TH";
                cs_reportBootstrap.EnsureDefaultReports();
            }
        }

        [Fact]
        public void WeightOutReportOfTheDayListsBothTicketsWithTotals()
        {
            SeedTwoTickets("4.6");
            using (frm_weight_6_report_all form = SearchDay(new frm_weight_6_report_all()))
            {
                Assert.Equal("จำนวน  2  รายการ", Count(form));
                // bt_report raising no message means it filled ver2_report_weight_out, whose first
                // page is read next.
                Assert.Empty(Answering(() => Click(form, "bt_report")));
                string page = PageTexts(cs_report.ver2_report_weight_out)[0];
                cs_report.ver2_report_weight_out.Hide();
                Assert.Contains("บริษัท ชั่งดี จำกัด", page);
                Assert.Contains("ประเภทชั่งซื้อ   จากวันที่ 13/02/2001  ถึง  13/02/2001", page);
                Assert.Contains("13/02/2001 09:00:00", page);
                Assert.Contains("70-1234", page);
                Assert.Contains("80-5678", page);
                // In 25,000 + 30,000 = 55,000 and net 15,000 + 18,000 = 33,000. Price 187,500 +
                // 225,000 = 412,500, and the average is 412,500 / 2 = 206,250.
                Assert.Contains("รวม 2 รายการ    น้ำหนักเข้า 55,000 กก.    น้ำหนักสุทธิ 33,000 กก.", page);
                Assert.Contains("ราคารวม 412,500 บาท    ราคาเฉลี่ย 206,250 บาท", page);
            }
        }

        [Fact]
        public void ByCustomerReportShowsOneGroupPerCustomerWithItsCountAndSums()
        {
            SeedTwoTickets("4.4");
            // A third ticket for C01: 20,000 - 8,000 = 12,000 kg at 12.5 gives 150,000.
            AddTicket(TestDb.Sql(), "tblWeight_4", 950003, "90-1111", "C01", "สหกรณ์ข้าวดี", 20000, 8000);
            using (frm_weight_4_report_all form = SearchDay(new frm_weight_4_report_all()))
            {
                Assert.Equal("จำนวน  3  รายการ", Count(form));
                // chk_report_2 selects the by-customer report. Because the version is 4.4, it is
                // previewed in ver1_report_weight_out_bycustomer.
                Find<CheckBox>(form, "chk_report_2").Checked = true;
                Assert.Empty(Answering(() => Click(form, "bt_report")));
            }
            string page = PageTexts(cs_report.ver1_report_weight_out_bycustomer)[0];
            cs_report.ver1_report_weight_out_bycustomer.Hide();
            // The version is set back as soon as the preview has been read.
            cs_projct.VIP_versionproject = "4.6";
            // sorted by customer: โรงสีรุ่งเรือง (1 truck) before สหกรณ์ข้าวดี (2 trucks, 15,000 + 12,000 kg)
            int first = page.IndexOf("ลูกค้า : โรงสีรุ่งเรือง");
            int second = page.IndexOf("ลูกค้า : สหกรณ์ข้าวดี");
            Assert.True(first >= 0 && second > first);
            // C02's one truck: 18,000 kg and 225,000. C01's two trucks: 15,000 + 12,000 = 27,000
            // kg and 187,500 + 150,000 = 337,500.
            Assert.Contains("รวม ลูกค้า  1 ครั้ง    นน.สุทธิ  18,000  กก.    นน.คงเหลือ  18,000  กก.    ราคาสุทธิ  225,000  บาท", page);
            Assert.Contains("รวม ลูกค้า  2 ครั้ง    นน.สุทธิ  27,000  กก.    นน.คงเหลือ  27,000  กก.    ราคาสุทธิ  337,500  บาท", page);
            Assert.Contains("รวม 3 รายการ", page);
        }

        [Fact]
        public void RangeDeleteRemovesExactlyTheListedRows()
        {
            SeedTwoTickets("4.6");
            cs_sql cnn = TestDb.Sql();
            // the day before, a sale on the day, and a truck not yet weighed out stay
            cnn.ExecuteData("DELETE FROM tblWeight_6 WHERE weight_no IN (950011, 950012, 950013, 950014)");
            // Each extra row fails one condition of the day's search: 950011 has the wrong date,
            // 950012 the wrong weight_type, and 950013 a weight_out of 0.
            cnn.ExecuteData("INSERT INTO tblWeight_6 (weight_no, car_register, weight_type, weight_in, weight_out, DateOA_In, DAteOA_Out) VALUES (950011, 'x', 'ซื้อ', 5, 1, " + (DayOA - 1) + ", " + (DayOA - 1) + ")");
            cnn.ExecuteData("INSERT INTO tblWeight_6 (weight_no, car_register, weight_type, weight_in, weight_out, DateOA_In, DAteOA_Out) VALUES (950012, 'x', 'ขาย', 5, 1, " + DayOA + ", " + DayOA + ")");
            cnn.ExecuteData("INSERT INTO tblWeight_6 (weight_no, car_register, weight_type, weight_in, weight_out, DateOA_In, DAteOA_Out) VALUES (950013, 'x', 'ซื้อ', 5, 0, " + DayOA + ", " + DayOA + ")");
            using (frm_weight_6_report_all form = SearchDay(new frm_weight_6_report_all()))
            {
                // another station completes a weighing of the day after the search: it was not listed
                cnn.ExecuteData("INSERT INTO tblWeight_6 (weight_no, car_register, weight_type, weight_in, weight_out, DateOA_In, DAteOA_Out) VALUES (950014, 'x', 'ซื้อ', 5, 1, " + DayOA + ", " + DayOA + ")");
                // Only the rows shown in the grid are deleted. When the list is searched again,
                // the only row left to find is 950014.
                List<string> seen = Answering(() => Click(form, "bt_delete"));
                Assert.Equal(new[] { "ต้องการลบรายการชั่ง ที่แสดงในตารางขณะนี้ ใช่หรีอไม่?", "ลบข้อมูลเรียบร้อย" }, seen);
                Assert.Equal("จำนวน  1  รายการ", Count(form));
            }
            DataTable left = new DataTable();
            // All four extra rows remain, and neither seeded ticket does.
            cnn.GetTable("SELECT weight_no FROM tblWeight_6 WHERE weight_no >= 950000 ORDER BY weight_no", ref left);
            Assert.Equal(new[] { 950011, 950012, 950013, 950014 }, left.Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r[0])));
        }

        [Fact]
        public void EmptySearchShowsZeroAndDeleteReportAndExportActOnNothing()
        {
            SeedTwoTickets("4.6");
            // Every ticket of the day is deleted, so the search finds none.
            TestDb.Sql().ExecuteData("DELETE FROM tblWeight_6 WHERE DateOA_In = " + DayOA);
            using (frm_weight_6_report_all form = SearchDay(new frm_weight_6_report_all()))
            {
                Assert.Equal("จำนวน  0  รายการ", Count(form));
                // Delete, report and Excel export each stop with their own message instead of
                // acting.
                Assert.Equal(new[] { "ไม่พบรายการที่จะลบ!!!" }, Answering(() => Click(form, "bt_delete")));
                Assert.Equal(new[] { "ไม่พบข้อมูลที่จะพิมพ์" }, Answering(() => Click(form, "bt_report")));
                Assert.Equal(new[] { "ไม่พบข้อมูล !!!!" }, Answering(() => Click(form, "us_button_exportExcel")));
            }
        }

        [Fact]
        public void ExcelExportWritesTheRowsAndTheTotalsLine()
        {
            SeedTwoTickets("4.6");
            // A fixed temp file is deleted first, so the workbook read below comes from this run.
            string file = Path.Combine(Path.GetTempPath(), "truckstd_weight_out_6.xlsx");
            File.Delete(file);
            using (frm_weight_6_report_all form = SearchDay(new frm_weight_6_report_all()))
            {
                // fileName answers the save dialog with this path, and the last message is the
                // completion notice.
                List<string> seen = Answering(() => Click(form, "us_button_exportExcel"), fileName: file);
                Assert.Equal("Export Excel complete....", seen.Last());
            }
            using (var package = new ExcelPackage(new FileInfo(file)))
            {
                ExcelWorksheet sheet = package.Workbook.Worksheets[1];
                // Row 1 holds the headers, rows 2 and 3 the two tickets, and row 4 the totals.
                Assert.Equal("ทะเบียนรถ", sheet.Cells[1, 3].Value);
                Assert.Equal("0950001", sheet.Cells[2, 1].Value);
                Assert.Equal("70-1234", sheet.Cells[2, 3].Value);
                Assert.Equal("13/02/2001", sheet.Cells[2, 7].Value);
                Assert.Equal("09:00:00", sheet.Cells[2, 8].Value);
                Assert.Equal("80-5678", sheet.Cells[3, 3].Value);
                // Row 4 holds the count, in 55,000 in column 11 and net 33,000 in column 13. The
                // price total in column 17 is text, and column 16 stays empty.
                Assert.Equal("รวม", sheet.Cells[4, 1].Value);
                Assert.Equal("2 ครั้ง", sheet.Cells[4, 2].Value);
                Assert.Equal(55000m, Convert.ToDecimal(sheet.Cells[4, 11].Value));
                Assert.Equal(33000m, Convert.ToDecimal(sheet.Cells[4, 13].Value));
                // weights are whole numbers, the unit price keeps its decimals
                Assert.Equal("55,000", sheet.Cells[4, 11].Text);
                Assert.Equal("12.50", sheet.Cells[2, 16].Text);
                Assert.Equal("412,500", sheet.Cells[4, 17].Value);
                Assert.Null(sheet.Cells[4, 16].Value);
            }
        }

        [Fact]
        public void ExcelPriceTotalAddsTheShownPricesWithDecimals()
        {
            SeedTwoTickets("4.6");
            // The price of 950002 becomes 1,234.5 and decimals are turned on. The total is then
            // 187,500.00 + 1,234.50 = 188,734.50.
            TestDb.Sql().ExecuteData("UPDATE tblWeight_6 SET price = 1234.5 WHERE weight_no = 950002");
            cs_projct.pro_price_decimal = true;
            string file = Path.Combine(Path.GetTempPath(), "truckstd_weight_out_6d.xlsx");
            File.Delete(file);
            using (frm_weight_6_report_all form = SearchDay(new frm_weight_6_report_all()))
                Answering(() => Click(form, "us_button_exportExcel"), fileName: file);
            // Decimals are turned off again before the workbook is read, because the value is
            // static and shared.
            cs_projct.pro_price_decimal = false;
            using (var package = new ExcelPackage(new FileInfo(file)))
            {
                ExcelWorksheet sheet = package.Workbook.Worksheets[1];
                Assert.Equal("187,500.00", sheet.Cells[2, 17].Value);
                Assert.Equal("1,234.50", sheet.Cells[3, 17].Value);
                Assert.Equal("188,734.50", sheet.Cells[4, 17].Value);
            }
        }

        [Fact]
        public void ReportEditorListsTemplatesCreatesMissingOnesAndPreviews()
        {
            TestDb.LoginVendor();
            // The default templates are created first, so the count of .frx files under the report
            // folder equals the list length.
            cs_reportBootstrap.EnsureDefaultReports();
            int templates = Directory.GetFiles(cs_appPaths.ReportPath, "*.frx", SearchOption.AllDirectories).Length;
            using (var editor = new frm_report_editor())
            {
                editor.Show();
                ListBox list = Find<ListBox>(editor, "lstReports");
                Assert.Equal(templates, list.Items.Count);
                // Each entry starts with the template's relative path, followed by an arrow.
                Assert.Contains("version2/slip_out_EN.frx  →  ", list.Items.Cast<string>().First(i => i.StartsWith("version2/slip_out_EN.frx")));

                // Two templates are deleted. bt_create rebuilds them, the hint reports 2 files,
                // and the list length is unchanged.
                File.Delete(Path.Combine(cs_appPaths.ReportPath, "version2", "slip_out_EN.frx"));
                File.Delete(Path.Combine(cs_appPaths.ReportPath, "version1", "rpm_iso.frx"));
                Assert.Equal(new[] { "บันทึกข้อมูลเรียบร้อย" }, Answering(() => Click(editor, "bt_create")));
                Assert.StartsWith("สร้าง/อัปเดตรายงาน 2 ไฟล์", Find<Label>(editor, "lblHint").Text);
                Assert.Equal(templates, list.Items.Count);

                list.SelectedIndex = list.Items.Cast<string>().ToList().FindIndex(i => i.StartsWith("version2/slip_in.frx"));
                // Preview and designer each give one text that names the selected file.
                Assert.Equal(new[] { "Preview - slip_in.frx" }, Answering(() => Click(editor, "bt_preview")));
                Assert.Equal(new[] { "Report designer - slip_in.frx" }, Answering(() => Click(editor, "bt_edit")));

                // "open folder" runs explorer.exe, here the stand-in in stubs/explorer
                string stub = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", "..", "stubs", "explorer"));
                string path = Environment.GetEnvironmentVariable("PATH");
                Environment.SetEnvironmentVariable("PATH", stub + ":" + path);
                try
                {
                    Click(editor, "bt_openFolder");
                }
                finally
                {
                    Environment.SetEnvironmentVariable("PATH", path);
                }
            }
        }

        [Fact]
        public void MainMenuReportsListCustomersAndTrucksNotWeighedOut()
        {
            SeedTwoTickets("4.6");
            cs_sql cnn = TestDb.Sql();
            // Customer C-RPT gives the customer report a known row. Setting 950002's weight_out to
            // 0 makes it a truck not yet weighed out.
            cnn.ExecuteData("DELETE FROM tblCustomer WHERE customer_id = 'C-RPT'");
            cnn.ExecuteData("INSERT INTO tblCustomer (customer_id, customer_name) VALUES ('C-RPT', N'ร้านรายงาน')");
            cnn.ExecuteData("UPDATE tblWeight_6 SET weight_out = 0 WHERE weight_no = 950002");
            // tblISO is emptied, so the document-number report finds nothing to print.
            cnn.ExecuteData("DELETE FROM tblISO");
            using (var main = new frm_main())
            {
                main.Show();
                // Items[1] of the main menu is the reports menu, and its entries are found by
                // their Thai text.
                ToolStripMenuItem reports = (ToolStripMenuItem)main.MainMenuStrip.Items[1];
                reports.DropDownItems.Cast<ToolStripItem>().First(i => i.Text == "รายงานข้อมูลลูกค้า").PerformClick();
                reports.DropDownItems.Cast<ToolStripItem>().First(i => i.Text == "รายงานรถค้างชั่ง").PerformClick();
                Assert.Equal(new[] { "ไม่พบข้อมูลที่จะพิมพ์" },
                    Answering(() => reports.DropDownItems.Cast<ToolStripItem>().First(i => i.Text == "รายงานเลขที่เอกสาร").PerformClick()));
                main.Close();
            }
            frm_preview.FlagTuaClose = false;
            string customers = PageTexts(cs_report.rpm_customer)[0];
            string pending = PageTexts(cs_report.ver2_report_weight_in)[0];
            cs_report.rpm_customer.Hide();
            cs_report.ver2_report_weight_in.Hide();
            Assert.Contains("รายงานข้อมูลลูกค้า", customers);
            Assert.Contains("ร้านรายงาน", customers);
            // Only 80-5678 is pending, because 70-1234 has been weighed out.
            Assert.Contains("80-5678", pending);
            Assert.DoesNotContain("70-1234", pending);
        }

        [Fact]
        public void DataMapperGivesReportColumnsFromWeighingRows()
        {
            cs_projct.pro_price_decimal = false;
            cs_projct.pro_buddhist_era = false;
            var source = new DataTable();
            foreach (string column in new[] { "weight_no", "car_register", "weight_net", "product_id", "product_cost", "price", "customer_id", "customer_name", "weight_desc", "product_unit" })
                source.Columns.Add(column, column == "weight_no" ? typeof(int) : typeof(string));
            source.Columns.Add("datetime_in", typeof(DateTime));
            // Most columns are strings, so the mapper has to parse numbers: "15000" becomes 15000m
            // and the text "15,000".
            source.Rows.Add(42, "70-1234", "15000", "P01", "1500", "187500.4", " C01 ", " สหกรณ์ ", "ฝน", "ตัน", new DateTime(2001, 2, 13, 9, 5, 0));
            source.Rows.Add(43, "80-5678", "x", "", "", "", "", "ไม่มีรหัส", "", "", DBNull.Value);

            DataTable rows = cs_reportDataMapper.Normalize(source);
            Assert.Equal("RptData", rows.TableName);
            DataRow first = rows.Rows[0], second = rows.Rows[1];
            // weight_no 42 is padded to seven digits.
            Assert.Equal("0000042", first["weight_no_pad"]);
            Assert.Equal("70-1234", first["truck_no"]);
            Assert.Equal(15000m, first["net_weight"]);
            Assert.Equal("15,000", first["net_weight_text"]);
            Assert.Equal("ฝน", first["remark"]);
            // The customer id and name are trimmed and joined with one space.
            Assert.Equal("C01 สหกรณ์", first["customer_text"]);
            // The unit ตัน goes into the price label.
            Assert.Equal("ราคา / ตัน :", first["price_label"]);
            Assert.Equal("1,500", first["price_text"]);
            // 187500.4 shows as 187,500 because decimals are off.
            Assert.Equal("187,500", first["net_price_text"]);
            // The in time is formatted as dd/MM/yyyy HH:mm:ss, with the time also given on its
            // own.
            Assert.Equal("13/02/2001 09:05:00", first["datetime_in"]);
            Assert.Equal("09:05:00", first["time_in"]);
            // no product: no price line; text that is no number counts 0; a name without id stays
            Assert.Equal("", second["price_label"]);
            Assert.Equal("", second["net_price_text"]);
            Assert.Equal(0m, second["net_weight"]);
            Assert.Equal("ไม่มีรหัส", second["customer_text"]);
            Assert.Equal("", second["date_in"]);

            // a table in report shape (truck_no, no car_register) is copied as it is
            var shaped = new DataTable();
            shaped.Columns.Add("weight_no");
            shaped.Columns.Add("truck_no");
            shaped.Rows.Add("7", "70-1234");
            DataTable copy = cs_reportDataMapper.Normalize(shaped);
            Assert.Equal("RptData", copy.TableName);
            Assert.Equal(2, copy.Columns.Count);
            Assert.Equal("7", copy.Rows[0]["weight_no"]);
        }

        [Fact]
        public void GroupingSortsTheRowsAndResetsCountsAndSumsPerGroup()
        {
            var data = new DataTable();
            data.Columns.Add("customer_name");
            data.Columns.Add("product_name");
            data.Columns.Add("net_weight", typeof(decimal));
            data.Columns.Add("weight_total", typeof(decimal));
            data.Columns.Add("price", typeof(decimal));
            data.Rows.Add("ข", "ข้าว", 10m, 10m, 100m);
            data.Rows.Add("ก", "มัน", 20m, 20m, 200m);
            data.Rows.Add("ข", "ข้าว", 30m, 30m, 300m);
            data.Rows.Add("ก", "ข้าว", 40m, 40m, 400m);

            // bydate_customer groups by customer, then product; other reports are not sorted
            Assert.Same(data, cs_reportGrouping.SortForGroupedReport(data, "report_weight_out.frx"));
            DataTable sorted = cs_reportGrouping.SortForGroupedReport(data, "version2/report_weight_out_bydate_customer.frx");
            // Sorted by customer, then product: ก comes before ข, and within ก ข้าว comes before
            // มัน.
            Assert.Equal(new[] { "กข้าว", "กมัน", "ขข้าว", "ขข้าว" }, sorted.Rows.Cast<DataRow>().Select(r => (string)r[0] + r[1]));

            cs_projct.pro_price_decimal = false;
            using (var preview = new frm_preview("version2/report_weight_out_bydate_customer.frx"))
            {
                // The unsorted table is loaded, so the preview itself must order the groups.
                preview.loadreport(data);
                // One footer per group on the first page, with counts and sums restarting at each
                // group. ก/ข้าว gives 40; ก/มัน gives 20; ข/ข้าว has two rows, 10 + 30 = 40 kg and
                // 100 + 300 = 400 baht.
                List<string> footers = PageTexts(preview)[0].Split('\n').Where(t => t.StartsWith("รวม ลูกค้า/สินค้า")).ToList();
                Assert.Equal(new[] {
                    "รวม ลูกค้า/สินค้า  1 ครั้ง    นน.สุทธิ  40  กก.    นน.คงเหลือ  40  กก.    ราคาสุทธิ  400  บาท",
                    "รวม ลูกค้า/สินค้า  1 ครั้ง    นน.สุทธิ  20  กก.    นน.คงเหลือ  20  กก.    ราคาสุทธิ  200  บาท",
                    "รวม ลูกค้า/สินค้า  2 ครั้ง    นน.สุทธิ  40  กก.    นน.คงเหลือ  40  กก.    ราคาสุทธิ  400  บาท" }, footers);
            }
        }
    }
}
