/*
 * Drives the weighing program's settings screens through their forms the way a user would, and
 * checks that what each screen saves reaches the database, the static cs_projct fields and the
 * next start. SettingsUi holds the repeated steps: finding the newest open form, clicking a
 * main-menu entry, typing the password, and rendering the in-slip for a fixed ticket. Each test
 * logs in through TestDb, opens frm_main, walks menus and dialogs, and pumps messages so that
 * forms opened by a click appear. Because cs_projct, tblProject and the system settings are shared
 * by every test, several tests put them back at the end so later tests start from defaults.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using JallaRel;
using TruckSTD_weight;
using Xunit;

namespace TruckSTD_weight.Tests
{
    /// <summary>What the settings and migration tests do as a user: the main menu, the password window, reading an in-slip.</summary>
    internal static class SettingsUi
    {
        /// <summary>
        /// The exact text that tests compare by equality in two places: the message box shown when
        /// a plain user saves system settings, and the UnauthorizedAccessException message thrown
        /// by the cs_systemConfig writers.
        /// </summary>
        public const string VendorRefusal = "ไม่มีสิทธิ์แก้ไขการตั้งค่าระบบ — ใช้ login ว่าง + รหัส <admin-password>";

        public static T Opened<T>() where T : Form
        {
            // Application.OpenForms keeps forms in the order they were opened, so Last returns the
            // most recently shown form of type T. It throws when no such form is open.
            return Application.OpenForms.OfType<T>().Last();
        }

        /// <summary>Clicks the main window's menu entry with this text.</summary>
        public static void ClickMenu(frm_main main, string text)
        {
            // Flattens the drop-down entries of every top-level menu. Single makes a missing
            // entry, or two entries with the same text, throw instead of clicking the wrong one.
            main.MainMenuStrip.Items.Cast<ToolStripMenuItem>().SelectMany(m => m.DropDownItems.Cast<ToolStripItem>())
                .Single(i => i.Text == text).PerformClick();
        }

        /// <summary>Types the password into the open frm_password and presses OK.</summary>
        public static void EnterPassword(frm_password form, string password)
        {
            TestUi.Find<TextBox>(form, "txt_password").Text = password;
            // The OK click is posted with BeginInvoke rather than run at once. It then runs only
            // once the form's message loop processes it, during a later pump or inside a dialog
            // that is already showing.
            form.BeginInvoke((Action)(() => TestUi.Click(form, "bt_ok")));
        }

        /// <summary>The in-slip preview of a v4.6 ticket weighed in by truck 60-6006.</summary>
        public static Tuple<string, float> SlipIn()
        {
            // The version is set in memory before the ticket is written to tblWeight_6 and
            // previewed.
            cs_projct.VIP_versionproject = "4.6";
            cs_sql cnn = TestDb.Sql();
            // Removes any ticket 960001 left by an earlier run, so the insert below does not meet
            // an existing row.
            cnn.ExecuteData("DELETE FROM tblWeight_6 WHERE weight_no = 960001");
            Assert.True(cnn.ExecuteParameterVerObrodex("tblWeight_6", new object[] {
                cnn.CreateParameter("weight_no", DbType.Int32, 960001),
                cnn.CreateParameter("sequence", DbType.Int32, 1),
                cnn.CreateParameter("car_register", DbType.String, "60-6006"),
                cnn.CreateParameter("weight_type", DbType.String, cs_weightTypeSettings.TypeBuy),
                cnn.CreateParameter("datetime_in", DbType.DateTime, new DateTime(2002, 3, 4, 9, 0, 0)),
                cnn.CreateParameter("weight_in", DbType.Int32, 21000) }, cs_sql.SelectTypeVerObrodex.Insert, ""));
            // Renders the in-slip for ticket "960001", sequence 1, with the false flag passed as
            // the third argument.
            new cs_showreport().show_slip_in("960001", 1, false);
            float heightMm;
            // TakeSlip returns the text of each rendered page and gives the page height in
            // millimetres through the out parameter. Only the first page's text is kept.
            string text = TestUi.TakeSlip("slip_in.frx", out heightMm)[0];
            return Tuple.Create(text, heightMm);
        }
    }

    /// <summary>
    /// Each test logs in first, because the guarded screens and the cs_systemConfig writers behave
    /// differently for the vendor and for a plain user.
    /// </summary>
    public class SettingsTests
    {
        /// <summary>Puts tblProject back to plain settings with half-page slips.</summary>
        private static void ResetProject()
        {
            // Eight false flags, buy as the default weight type, TH as the slip language, blank
            // strings, and HALF for both the in-paper and the out-paper.
            Assert.True(cs_projectSettings.Save(false, false, false, false, false, false, false, false, cs_weightTypeSettings.TypeBuy,
                "TH", false, "", "", "", "", "", "", "HALF", "HALF"));
        }

        private static frm_main OpenMain()
        {
            var main = new frm_main();
            main.Show();
            // Gives the main window 100 ms of message pumping so its load work finishes before
            // menus are clicked.
            TestDb.Pump(100);
            return main;
        }

        [Fact]
        public void CompanySavedInTheCompanyScreenIsOnTheNextSlip()
        {
            TestDb.LoginVendor();
            // Clears the in-slip file and fixes the language in memory, so the preview does not
            // use values left there by another test.
            cs_projct.pro_slip_file_in = "";
            cs_projct.pro_slip_language = "TH";
            using (frm_main main = OpenMain())
            {
                SettingsUi.ClickMenu(main, "ข้อมูลบริษัท");
                // The company entry first opens frm_password. The posted OK click runs during the
                // 200 ms pump, after which frm_company is the newest open form.
                SettingsUi.EnterPassword(SettingsUi.Opened<frm_password>(), "<ADMIN_PASSWORD>");
                TestDb.Pump(200);
                frm_company company = SettingsUi.Opened<frm_company>();
                TestUi.Find<TextBox>(company, "txt_company_name").Text = "บริษัท ตาชั่งทอง จำกัด";
                TestUi.Find<TextBox>(company, "txt_company_tel").Text = "044-123456";
                // Answering collects the message boxes shown during the action. A save must show
                // exactly one, the success text.
                Assert.Equal(new[] { "บันทึกข้อมูลเรียบร้อย" }, TestUi.Answering(() => TestUi.Click(company, "bt_save")));
                company.Close();
                main.Close();
            }
            // The saved company name must stand on a line of its own in the text of the next slip.
            Assert.Contains("บริษัท ตาชั่งทอง จำกัด\n", SettingsUi.SlipIn().Item1);
        }

        [Fact]
        public void EachPasswordGuardedEntryOpensItsScreenOnlyAfterThePassword()
        {
            TestDb.LoginVendor();
            using (frm_main main = OpenMain())
            {
                SettingsUi.ClickMenu(main, "ตั้งค่าเครื่องชั่ง");
                frm_password password = SettingsUi.Opened<frm_password>();
                TestUi.Find<TextBox>(password, "txt_password").Text = "wrong";
                // A wrong password must produce exactly one error message and must not open the
                // indicator screen. The password window stays open, so it is closed by hand below.
                Assert.Equal(new[] { "รหัสผ่านไม่ถูกต้อง!!" }, TestUi.Answering(() => TestUi.Click(password, "bt_ok")));
                Assert.Empty(Application.OpenForms.OfType<frm_setIndicator>());
                password.Close();

                // Each guarded menu entry paired with the form type it must open once the password
                // is right.
                var screens = new[] { Tuple.Create("ข้อมูลบริษัท", typeof(frm_company)), Tuple.Create("ตั้งค่าเครื่องชั่ง", typeof(frm_setIndicator)),
                    Tuple.Create("แก้ไขรายงาน", typeof(frm_report_editor)), Tuple.Create("ย้ายข้อมูลเก่า", typeof(frm_migrateLegacyData)) };
                foreach (var screen in screens)
                {
                    SettingsUi.ClickMenu(main, screen.Item1);
                    SettingsUi.EnterPassword(SettingsUi.Opened<frm_password>(), "<ADMIN_PASSWORD>");
                    TestDb.Pump(300);
                    // Single fails if the screen did not open, or opened twice.
                    Form opened = Application.OpenForms.Cast<Form>().Single(f => f.GetType() == screen.Item2);
                    opened.Close();
                }
                // A right password closes its own password window, so none may remain after the
                // loop.
                Assert.Empty(Application.OpenForms.OfType<frm_password>());

                // re-registration: the password first, then the licence window
                var shown = new List<string>();
                // The callback sees each form shown during the click and records its type name. It
                // answers the password window and cancels any other form.
                TestUi.Answering(() => SettingsUi.ClickMenu(main, "ลงทะเบียนโปรแกรม"), form =>
                {
                    shown.Add(form.GetType().Name);
                    if (form is frm_password)
                        SettingsUi.EnterPassword((frm_password)form, "<ADMIN_PASSWORD>");
                    else
                        form.DialogResult = DialogResult.Cancel;
                    return true;
                });
                // The licence window must come only after the password window, and no other form
                // may be shown.
                Assert.Equal(new[] { "frm_password", "frm_license_register" }, shown);
                main.Close();
            }
        }

        [Fact]
        public void IndicatorSettingsAreInsertedThenUpdatedForThisComputerAndReloaded()
        {
            TestDb.LoginVendor();
            string computer = cs_projct.GetComputerNo();
            // Removes this computer's indicator row, so the first save below inserts it and the
            // second save updates it.
            TestDb.Sql().ExecuteData("DELETE FROM tblSettingIndicator WHERE Computer_name = '" + computer + "'");
            // The same screen is saved twice with different ports; the second save must replace
            // the first value rather than add a row.
            foreach (string port in new[] { "/dev/ttyS7", "/dev/ttyS8" })
            {
                using (frm_setIndicator form = new frm_setIndicator())
                {
                    form.Show();
                    TestDb.Pump(100);
                    TestUi.Find<ComboBox>(form, "cbo_port_name").Text = port;
                    Assert.Equal(new[] { "บันทึกข้อมูลเรียบร้อย" }, TestUi.Answering(() => TestUi.Click(form, "bt_save")));
                    form.Close();
                }
            }
            DataTable dt = new DataTable();
            TestDb.Sql().GetTable("SELECT Port_name FROM tblSettingIndicator WHERE Computer_name = '" + computer + "'", ref dt);
            // Exactly one row for this computer, holding the port from the second save.
            Assert.Equal(new[] { "/dev/ttyS8" }, dt.Rows.Cast<DataRow>().Select(r => r[0].ToString()));
            // The saved port is also reloaded into memory, so the serial port in use follows the
            // screen without a restart.
            Assert.Equal("/dev/ttyS8", cs_projct.Comname);
        }

        [Fact]
        public void SlipPaperA4SavedInProjectSettingsMakesTheNextSlipA4AndSurvivesASecondStart()
        {
            TestDb.LoginVendor();
            // HALF in memory, so the A4 seen later can only come from the save.
            cs_projct.pro_slip_paper_in = "HALF";
            using (frm_main main = OpenMain())
            {
                SettingsUi.ClickMenu(main, "ตั้งค่าโปรแกรม");
                frm_projectSettings settings = SettingsUi.Opened<frm_projectSettings>();
                TestDb.Pump(100);
                ComboBox paper = TestUi.Find<ComboBox>(settings, "cbo_paper_in");
                // Picks the PaperOption whose Code is A4. Single throws if the combo lists no such
                // option or lists it twice.
                paper.SelectedItem = paper.Items.Cast<cs_slipPrintSettings.PaperOption>().Single(p => p.Code == "A4");
                Assert.Equal(new[] { "บันทึกข้อมูลเรียบร้อย" }, TestUi.Answering(() => TestUi.Click(settings, "bt_save")));
                settings.Close();
                main.Close();
            }
            // 297 mm is the height of an A4 page, so the next in-slip uses the saved paper.
            Assert.Equal(297f, SettingsUi.SlipIn().Item2);

            // Memory is set back to HALF before OpenDatabases, so the A4 checked next must be read
            // from the stored settings at start-up.
            cs_projct.pro_slip_paper_in = "HALF";
            Program.OpenDatabases();
            using (frm_main main = OpenMain())
            {
                Assert.Equal("A4", cs_projct.pro_slip_paper_in);
                SettingsUi.ClickMenu(main, "ตั้งค่าโปรแกรม");
                frm_projectSettings settings = SettingsUi.Opened<frm_projectSettings>();
                TestDb.Pump(100);
                // The settings screen must also show A4 selected when it reopens after the
                // restart.
                Assert.Equal("A4", cs_slipPrintSettings.GetPaperCodeFromCombo(TestUi.Find<ComboBox>(settings, "cbo_paper_in")));
                settings.Close();
                main.Close();
            }
            // Puts the half-page slips back for the tests that follow.
            ResetProject();
        }

        [Fact]
        public void VendorsNewBackgroundShowsOnTheMainWindowAndAfterARestart()
        {
            TestDb.LoginVendor();
            // the screen saves the version in memory with the rest
            cs_projct.VIP_versionproject = "4.6";
            // A GUID in the file name keeps runs from clashing over the same temp file.
            string picture = Path.Combine(Path.GetTempPath(), "truckstd_bg_" + Guid.NewGuid().ToString("N") + ".png");
            using (var bitmap = new Bitmap(64, 48))
                bitmap.Save(picture, ImageFormat.Png);
            try
            {
                using (frm_main main = OpenMain())
                {
                    SettingsUi.ClickMenu(main, "ตั้งค่าระบบ");
                    frm_systemSettings settings = SettingsUi.Opened<frm_systemSettings>();
                    TestUi.Find<CheckBox>(settings, "chk_show_bg").Checked = true;
                    // Answers the file dialog opened by the choose button with the picture's path.
                    TestUi.Answering(() => TestUi.Click(settings, "bt_bg_choose"), fileName: picture);
                    Assert.Equal(new[] { "บันทึกข้อมูลเรียบร้อย" }, TestUi.Answering(() => TestUi.Click(settings, "bt_save")));
                    settings.Close();
                    // The main window takes the new 64 × 48 picture as soon as the settings are
                    // saved.
                    Assert.Equal(new Size(64, 48), main.BackgroundImage.Size);
                    main.Close();
                }
                // Deleting the chosen file before the restart shows that the restarted window
                // loads the copy stored by the program, not the original path.
                File.Delete(picture);
                Program.OpenDatabases();
                using (frm_main main = OpenMain())
                {
                    Assert.Equal(new Size(64, 48), main.BackgroundImage.Size);
                    main.Close();
                }
            }
            finally
            {
                // Runs even when an assertion fails, so no custom background or background setting
                // reaches the next test.
                cs_backgroundImage.ClearCustomImage();
                cs_systemConfig.UpdateSetting(cs_systemConfig.KeyShowPicBackgroundFile, "");
            }
        }

        [Fact]
        public void PlainUserSavingVendorSettingsIsRefusedWithTheCodesMessage()
        {
            TestDb.LoginUser("u8", true, true);
            // Kept so the end of the test can show the refused save changed nothing.
            string customer = cs_systemConfig.GetSetting(cs_systemConfig.KeyCustomerName, "");
            using (frm_main main = OpenMain())
            {
                SettingsUi.ClickMenu(main, "ตั้งค่าระบบ");
                frm_systemSettings settings = SettingsUi.Opened<frm_systemSettings>();
                // the customer password opens the guarded screens, so it is not shown here
                Assert.NotEqual('\0', TestUi.Find<TextBox>(settings, "txt_pass_customer").PasswordChar);
                TestUi.Find<TextBox>(settings, "txt_customer_name").Text = "ร้านแอบแก้";
                // The refusal message appears as the only message box, in place of the success
                // message.
                Assert.Equal(new[] { SettingsUi.VendorRefusal }, TestUi.Answering(() => TestUi.Click(settings, "bt_save")));
                settings.Close();
                main.Close();
            }
            Assert.Equal(customer, cs_systemConfig.GetSetting(cs_systemConfig.KeyCustomerName, ""));
        }

        [Fact]
        public void MigrationTurnsALegacyRptReportIdIntoFrx()
        {
            TestDb.LoginVendor();
            cs_sql cnn = TestDb.Sql();
            // Clears every tblISO row for rpm_customer, whatever its extension, so exactly one
            // legacy row exists when the migration runs.
            cnn.ExecuteData("DELETE FROM tblISO WHERE iso_id LIKE 'rpm_customer.%'");
            Assert.True(cnn.ExecuteParameterVerObrodex("tblISO", new object[] {
                cnn.CreateParameter("iso_id", DbType.String, "rpm_customer.rpt"),
                cnn.CreateParameter("iso_visible", DbType.Boolean, true),
                cnn.CreateParameter("iso_number", DbType.String, "FM-01") }, cs_sql.SelectTypeVerObrodex.Insert, ""));
            using (frm_main main = OpenMain())
            {
                SettingsUi.ClickMenu(main, "ย้ายข้อมูลเก่า");
                SettingsUi.EnterPassword(SettingsUi.Opened<frm_password>(), "<ADMIN_PASSWORD>");
                TestDb.Pump(200);
                frm_migrateLegacyData migrate = SettingsUi.Opened<frm_migrateLegacyData>();
                // Running the migration shows one success message and lists the new .frx id in the
                // result box.
                Assert.Equal(new[] { "แก้ไขข้อมูลเรียบร้อย" }, TestUi.Answering(() => TestUi.Click(migrate, "bt_run")));
                Assert.Contains("rpm_customer.frx", TestUi.Find<TextBox>(migrate, "txt_result").Text);
                migrate.Close();
                main.Close();
            }
            DataTable dt = new DataTable();
            cnn.GetTable("SELECT iso_id, iso_number FROM tblISO WHERE iso_id LIKE 'rpm_customer.%'", ref dt);
            // Exactly one row must remain, renamed to .frx rather than copied. Its iso_number is
            // carried over unchanged.
            Assert.Equal("rpm_customer.frx", dt.Rows.Cast<DataRow>().Single()["iso_id"]);
            Assert.Equal("FM-01", dt.Rows[0]["iso_number"]);
        }

        [Fact]
        public void ProjectSettingsSavedAreWhatTheNextStartReads()
        {
            TestDb.LoginVendor();
            // The out-slip file is a real path under the reports folder, so it is stored and read
            // back as given.
            string slipOut = Path.Combine(cs_appPaths.ReportPath, "version2", "slip_out_TE.frx");
            // A blank in-slip file, PDF as the in-printer, THIRD as the in-paper and a single
            // space as the out-paper, so the reload's handling of blanks is exercised.
            Assert.True(cs_projectSettings.Save(true, true, false, true, false, true, true, true, cs_weightTypeSettings.TypeOther,
                "TH-EN", true, "123:abc|-100", "", "", slipOut, "PDF", "", "THIRD", " "));
            // a second save replaces the single row
            Assert.True(cs_projectSettings.Save(true, true, false, true, false, true, true, true, cs_weightTypeSettings.TypeOther,
                "TH-EN", true, "123:abc|-100", "", "", slipOut, "PDF", "", "THIRD", " "));
            DataTable dt = new DataTable();
            TestDb.Sql().GetTable("SELECT * FROM tblProject", ref dt);
            // Two saves must still leave one row in tblProject.
            Assert.Equal(1, dt.Rows.Count);

            // Memory is set to the opposite of every saved value, so each assertion below passes
            // only if the reload reads it from tblProject.
            cs_projct.pro_weightType = cs_projct.pro_print1 = cs_projct.pro_printType = cs_projct.pro_dateType = false;
            cs_projct.pro_price_decimal = cs_projct.pro_buddhist_era = cs_projct.Line_OPEN = false;
            cs_projct.pro_print2 = cs_projct.pro_tareWeight = true;
            cs_projct.pro_weight_type_default = cs_projct.pro_slip_language = cs_projct.Line_TOKEN = "";
            cs_projct.pro_slip_file_out = cs_projct.pro_slip_printer_in = cs_projct.pro_slip_paper_in = cs_projct.pro_slip_paper_out = "";
            using (frm_temp form = new frm_temp())
                form.LoadProject_setByUser();
            Assert.True(cs_projct.pro_weightType && cs_projct.pro_print1 && cs_projct.pro_printType && cs_projct.pro_dateType);
            Assert.True(cs_projct.pro_price_decimal && cs_projct.pro_buddhist_era && cs_projct.Line_OPEN);
            Assert.False(cs_projct.pro_print2 || cs_projct.pro_tareWeight);
            Assert.Equal(cs_weightTypeSettings.TypeOther, cs_projct.pro_weight_type_default);
            Assert.Equal("TH-EN", cs_projct.pro_slip_language);
            Assert.Equal("123:abc|-100", cs_projct.Line_TOKEN);
            Assert.Equal(slipOut, cs_projct.pro_slip_file_out);
            // The in-slip file was saved blank, yet it is read back as the default slip_in.frx
            // under the version2 reports folder.
            Assert.Equal(Path.Combine(cs_appPaths.ReportPath, "version2", "slip_in.frx"), cs_projct.pro_slip_file_in);
            Assert.Equal("PDF", cs_projct.pro_slip_printer_in);
            Assert.Equal("THIRD", cs_projct.pro_slip_paper_in);
            // a blank paper is read as the default half page, as Save keeps it in memory
            Assert.Equal("HALF", cs_projct.pro_slip_paper_out);
            // Restores plain project settings.
            ResetProject();
        }

        [Fact]
        public void VendorSettingsRefuseEveryWriteOutsideTheVendorSessionButTheFirstDiskSerial()
        {
            TestDb.LoginVendor();
            // The vendor clears both disk-serial keys, so the first-write rule below starts from
            // nothing stored.
            cs_systemConfig.UpdateSetting(cs_systemConfig.KeySnHarddisk, "");
            cs_systemConfig.UpdateSetting(cs_systemConfig.KeySnHddUnlock, "");
            string customer = cs_projct.VIP_customer_name;
            string server = cs_systemConfig.GetSetting(cs_systemConfig.KeySqlServer, "");
            // From here on the writes come from the plain user u8.
            TestDb.LoginUser("u8", true, true);
            var refused = new Action[] {
                () => cs_systemConfig.Save("4.6", "ร้านแอบแก้", "", false, "", false, "9", false, true, 0),
                () => cs_systemConfig.SaveSqlConnection("10.0.0.1", "x", "x", "x"),
                () => cs_systemConfig.SaveExtended("50", "N", "", "", ""),
                () => cs_systemConfig.UpdateSetting(cs_systemConfig.KeyCustomerName, "ร้านแอบแก้") };
            foreach (Action write in refused)
                Assert.Equal(SettingsUi.VendorRefusal, Assert.Throws<UnauthorizedAccessException>(write).Message);
            // None of the refused writes changed memory or the stored settings.
            Assert.Equal(customer, cs_projct.VIP_customer_name);
            Assert.Equal(customer, cs_systemConfig.GetSetting(cs_systemConfig.KeyCustomerName, ""));
            Assert.Equal(server, cs_systemConfig.GetSetting(cs_systemConfig.KeySqlServer, ""));

            // while no disk serial is stored either one may be written once; then both are refused
            cs_systemConfig.UpdateSetting(cs_systemConfig.KeySnHarddisk, "HDD-1");
            // A first disk serial is accepted even from the plain user, and it is mirrored into
            // HDD_SN_SAVE.
            Assert.Equal("HDD-1", cs_projct.HDD_SN_SAVE);
            // Once one serial is stored, both keys are refused, including a second write to the
            // same key.
            Assert.Throws<UnauthorizedAccessException>(() => cs_systemConfig.UpdateSetting(cs_systemConfig.KeySnHddUnlock, "HDD-2"));
            Assert.Throws<UnauthorizedAccessException>(() => cs_systemConfig.UpdateSetting(cs_systemConfig.KeySnHarddisk, "HDD-3"));

            TestDb.LoginVendor();
            // Back in the vendor session the serial can be cleared again, and memory follows.
            cs_systemConfig.UpdateSetting(cs_systemConfig.KeySnHarddisk, "");
            Assert.Equal("", cs_projct.HDD_SN_SAVE);
        }

        [Fact]
        public void BackgroundPictureIsCopiedIntoTheConfigFolderFoundClearedAndShownOnlyWhenSwitchedOn()
        {
            TestDb.LoginVendor();
            string folder = Path.Combine(Path.GetTempPath(), "truckstd_bg_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            // Three pictures: a .jpg, a .PNG with an upper-case extension, and a JPEG file with no
            // extension.
            string jpg = Path.Combine(folder, "first.jpg"), png = Path.Combine(folder, "SECOND.PNG"), bare = Path.Combine(folder, "third");
            using (var bitmap = new Bitmap(30, 20))
            {
                bitmap.Save(jpg, ImageFormat.Jpeg);
                bitmap.Save(png, ImageFormat.Png);
                bitmap.Save(bare, ImageFormat.Jpeg);
            }
            try
            {
                string stored = cs_backgroundImage.CopySelectedImage(jpg);
                // The copy goes into the config folder as custom_background, keeping the source's
                // extension.
                Assert.Equal(Path.Combine(cs_appPaths.ConfigPath, "custom_background.jpg"), stored);
                // a new picture replaces the stored one, under a lower-case extension
                Assert.Equal(Path.Combine(cs_appPaths.ConfigPath, "custom_background.png"), cs_backgroundImage.CopySelectedImage(png));
                // After the second copy only the .png remains in the config folder; the earlier
                // .jpg is gone.
                Assert.Equal(new[] { "custom_background.png" }, Directory.GetFiles(cs_appPaths.ConfigPath, "custom_background.*").Select(Path.GetFileName));
                // A file with no extension is stored as custom_background.jpg.
                Assert.Equal(Path.Combine(cs_appPaths.ConfigPath, "custom_background.jpg"), cs_backgroundImage.CopySelectedImage(bare));

                // the configured file first, else the stored copy, else none
                cs_systemConfig.UpdateSetting(cs_systemConfig.KeyShowPicBackgroundFile, png);
                // When the configured file exists, it is returned as it is.
                Assert.Equal(png, cs_backgroundImage.ResolveExistingPath());
                cs_systemConfig.UpdateSetting(cs_systemConfig.KeyShowPicBackgroundFile, Path.Combine(folder, "gone.png"));
                // When the configured file is missing, the stored copy is used instead.
                Assert.Equal(Path.Combine(cs_appPaths.ConfigPath, "custom_background.jpg"), cs_backgroundImage.ResolveExistingPath());

                using (Form main = new Form())
                {
                    // With ShowBG "n" the main form's background is removed, even though one was
                    // already set.
                    cs_projct.ShowBG = "n";
                    main.BackgroundImage = new Bitmap(5, 5);
                    cs_backgroundImage.ApplyMainBackground(main);
                    Assert.Null(main.BackgroundImage);
                    cs_projct.ShowBG = "Y";
                    // With ShowBG "Y" the stored 30 × 20 copy is loaded onto the form.
                    cs_backgroundImage.ApplyMainBackground(main);
                    Assert.Equal(new Size(30, 20), main.BackgroundImage.Size);
                }
                cs_backgroundImage.ClearCustomImage();
                // With no stored copy and a missing configured file, the result is an empty
                // string.
                Assert.Equal("", cs_backgroundImage.ResolveExistingPath());
            }
            finally
            {
                // Removes the stored copy, the setting and the temp folder even when an assertion
                // fails.
                cs_backgroundImage.ClearCustomImage();
                cs_systemConfig.UpdateSetting(cs_systemConfig.KeyShowPicBackgroundFile, "");
                Directory.Delete(folder, true);
            }
        }
    }
}
