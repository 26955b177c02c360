using System;
using System.Windows.Forms;
using JallaRel;
using TruckSTD_weight;

namespace TruckSTD_weight.Tests
{
    /// <summary>
    /// Runs the program's first start once per test run, on the fresh folder and SQL Server stand-in
    /// that run.sh test prepares: settings database, main schema, setup for version 4.6, the licence
    /// gate (refused), then the trial through cs_license.StartTrial, as frm_license_register does.
    /// </summary>
    public static class TestDb
    {
        public static bool AccessBeforeTrial;
        public static string StatusBeforeTrial;
        public static bool SetupCompleteBeforeSetup;
        private static bool started;

        public static void Start()
        {
            if (started)
                return;
            Program.OpenDatabases();
            SetupCompleteBeforeSetup = cs_systemConfig.IsBusinessSetupComplete();
            if (!SetupCompleteBeforeSetup)
                cs_systemConfig.SaveInitialBusinessSetup("4.6");
            cs_license.RefreshRegistrationStatus();
            AccessBeforeTrial = cs_license.IsAccessAllowed();
            StatusBeforeTrial = cs_projct.StatusRegis;
            cs_license.StartTrial();
            started = true;
        }

        public static cs_sql Sql()
        {
            Start();
            return new cs_sql(Program.SqlConnectionString, Program.PassDll);
        }

        /// <summary>Logs in as a user with the given rights, through frm_login.</summary>
        public static void LoginUser(string userId, bool weight, bool save)
        {
            cs_sql cnn = Sql();
            cnn.ExcuteData("DELETE FROM tblPermission WHERE user_id = '" + userId + "'");
            cnn.ExcuceParametorVerObrodex("tblPermission", new object[] {
                cnn.CreateParametor("user_id", System.Data.DbType.String, userId),
                cnn.CreateParametor("user_name", System.Data.DbType.String, "ผู้ใช้ " + userId),
                cnn.CreateParametor("user_password", System.Data.DbType.String, "pw"),
                cnn.CreateParametor("user_level", System.Data.DbType.String, "USER"),
                cnn.CreateParametor("use_save", System.Data.DbType.Boolean, save),
                cnn.CreateParametor("use_edit", System.Data.DbType.Boolean, true),
                cnn.CreateParametor("use_delete", System.Data.DbType.Boolean, true),
                cnn.CreateParametor("use_weight", System.Data.DbType.Boolean, weight),
                cnn.CreateParametor("use_printSlip", System.Data.DbType.Boolean, true),
                cnn.CreateParametor("use_printReport", System.Data.DbType.Boolean, true),
                cnn.CreateParametor("use_vip", System.Data.DbType.Boolean, false) },
                cs_sql.SelectTypeVerObrodex.Insert, "");
            using (frm_login login = new frm_login())
            {
                if (!login.TryLogin(userId, "pw"))
                    throw new InvalidOperationException("login " + userId);
            }
        }

        public static void LoginVendor()
        {
            Start();
            using (frm_login login = new frm_login())
            {
                if (!login.TryLogin("", "<ADMIN_PASSWORD>"))
                    throw new InvalidOperationException("vendor login");
            }
        }

        /// <summary>Lets queued window messages run, as the message loop would.</summary>
        public static void Pump(int milliseconds)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            do
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            } while (DateTime.Now < end);
        }
    }
}
