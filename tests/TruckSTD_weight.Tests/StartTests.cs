/*
 * Runs the program's start path through TestDb.Start and checks what it leaves behind. That covers
 * the settings database file, the registration status before and after the trial begins, the
 * stored version and trial date read back by a second open, and a legacy settings file being taken
 * over. It also covers vendor and user logins with their rights, the trial status on the main
 * window, and the refusal of an altered trial date. TestDb.Start runs once per run, so the
 * before-trial values are those captured on that first start, whichever test reaches it first.
 * Shared static state in cs_projct and frm_preview is restored where a test changes it.
 */
using System;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TruckSTD_weight;
using Xunit;

namespace TruckSTD_weight.Tests
{
    public class StartTests
    {
        [Fact]
        public void FreshInstallIsRefusedUntilTheTrialStartsThenHasFifteenDays()
        {
            TestDb.Start();
            Assert.True(File.Exists(cs_systemConfig.SystemDatabaseFilePath));
            Assert.False(TestDb.SetupCompleteBeforeSetup);
            Assert.False(TestDb.AccessBeforeTrial);
            // StatusBeforeTrial was read after the licence refresh but before StartTrial, so it
            // holds the unregistered text, while StatusRegis now holds the trial text.
            Assert.Equal("ยังไม่ได้ลงทะเบียน", TestDb.StatusBeforeTrial);
            Assert.Equal("ทดลองใช้งาน", cs_projct.StatusRegis);
            // day_remain is a string, and a trial started in this run still has all fifteen days.
            Assert.Equal("15", cs_projct.day_remain);
            Assert.True(cs_license.IsAccessAllowed());
        }

        [Fact]
        public void SecondStartReadsTheStoredSettingsBack()
        {
            TestDb.Start();
            // Blanking the version and the trial start means only a reread from storage by
            // OpenDatabases can restore them.
            cs_projct.VIP_versionproject = "";
            cs_projct.LicenseTrialStart = "";
            Program.OpenDatabases();
            Assert.True(cs_systemConfig.IsBusinessSetupComplete());
            Assert.Equal("4.6", cs_projct.VIP_versionproject);
            Assert.True(cs_projct.VIP_lock_project);
            // Counted from the reread LicenseTrialStart, a trial begun in this run gives 15.
            Assert.Equal(15, cs_license.GetTrialDaysRemaining());
            Assert.Contains("127.0.0.1,14331", Program.SqlConnectionString);
        }

        /// <summary>
        /// A settings file of an earlier install beside the program, with the version and no setup
        /// flag, is taken over at start and counts as set up.
        /// </summary>
        [Fact]
        public void LegacySettingsBesideTheProgramCountAsSetUp()
        {
            TestDb.Start();
            string config = cs_systemConfig.SystemDatabaseFilePath;
            // The legacy copy has the settings database's file name but sits in the program's base
            // directory.
            string legacy = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Path.GetFileName(config));
            File.Copy(config, legacy, true);
            try
            {
                // The copy is attached directly, and its setup flag is cleared. Only the rule for
                // an earlier install's settings can then make it count as set up.
                using (SqlConnection conn = new SqlConnection("Server=127.0.0.1,14331;User ID=sa;Password=Stand1n_sa;AttachDbFilename=" + legacy))
                {
                    conn.Open();
                    new SqlCommand("UPDATE tbl_system SET business_setup_complete = NULL", conn).ExecuteNonQuery();
                }
                // Closes pooled connections to the copy before Load opens it.
                SqlConnection.ClearAllPools();
                // Moving the current settings file away leaves the legacy copy as the one to be
                // found.
                File.Move(config, config + ".old");
                // cs_systemConfig keeps a private static _initialized flag that earlier tests in
                // this process have set. It is cleared by reflection before Load is called again.
                typeof(cs_systemConfig).GetField("_initialized", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
                cs_systemConfig.Load();
                Assert.True(cs_systemConfig.IsBusinessSetupComplete());
                Assert.Equal("4.6", cs_projct.VIP_versionproject);
            }
            finally
            {
                // Both files are removed whether or not the assertions passed.
                File.Delete(legacy);
                File.Delete(config + ".old");
            }
        }

        [Fact]
        public void VendorLoginGetsEveryRightAndAWrongPasswordIsRefused()
        {
            TestDb.Start();
            using (frm_login login = new frm_login())
            {
                // Two logins are refused: the empty id with a wrong password, and the right
                // password under another id. Only the empty id with that password succeeds.
                Assert.False(login.TryLogin("", "wrong"));
                Assert.False(cs_projct.CanEditSystemConfig());
                Assert.False(login.TryLogin("nobody", "<ADMIN_PASSWORD>"));
                Assert.True(login.TryLogin("", "<ADMIN_PASSWORD>"));
            }
            // After the vendor login, config editing and each checked right are on.
            Assert.True(cs_projct.CanEditSystemConfig());
            Assert.True(cs_projct.use_save && cs_projct.use_weight && cs_projct.use_vip);
        }

        [Fact]
        public void UserLoginLoadsThatUsersRightsAndIsNoVendor()
        {
            // u1 is created with weight false and save true, and the rights read back mirror those
            // two arguments.
            TestDb.LoginUser("u1", false, true);
            Assert.Equal("u1", cs_projct.UserLogin_ID);
            Assert.False(cs_projct.CanEditSystemConfig());
            Assert.False(cs_projct.use_weight);
            Assert.True(cs_projct.use_save);
        }

        [Fact]
        public void MainWindowShowsTheTrialStatus()
        {
            TestDb.LoginVendor();
            using (frm_main main = new frm_main())
            {
                // Show followed by pumping messages lets the form's load handlers fill the status
                // strip.
                main.Show();
                TestDb.Pump(200);
                StatusStrip status = main.Controls.OfType<StatusStrip>().Single();
                Assert.Equal("ทดลองใช้งาน", status.Items["lbl_status"].Text);
                // Contains is used rather than Equal because the label can hold more text than the
                // number of days.
                Assert.Contains("15", status.Items["lbl_day_remain"].Text);
                main.Close();
            }
            // Closing the main window sets FlagTuaClose. It is reset so later tests start with it
            // false.
            Assert.True(frm_preview.FlagTuaClose);
            frm_preview.FlagTuaClose = false;
        }

        [Fact]
        public void TamperedTrialDateIsRefusedAndTheTrialCannotRestart()
        {
            TestDb.Start();
            string stored = cs_projct.LicenseTrialStart;
            string user = cs_projct.UserLogin_ID;
            try
            {
                cs_projct.UserLogin_ID = "u1";
                // Keeps the part after the first '|' of the stored value and replaces only the
                // date before it with an older one.
                cs_projct.LicenseTrialStart = "2020-01-01|" + stored.Split('|')[1];
                // An out-of-range trial date yields exactly -1, not a negative count of days since
                // that date.
                Assert.Equal(-1, cs_license.GetTrialDaysRemaining());
                Assert.False(cs_license.IsAccessAllowed());
                // StartTrial refuses to begin a trial again once one is stored.
                Assert.False(cs_license.StartTrial());
                string error;
                Assert.False(cs_license.TryActivate("0000-0000-0000-0000", out error));
                // A refused activation must come with an error text.
                Assert.False(string.IsNullOrEmpty(error));
            }
            finally
            {
                cs_projct.LicenseTrialStart = stored;
                cs_projct.UserLogin_ID = user;
            }
        }
    }
}
