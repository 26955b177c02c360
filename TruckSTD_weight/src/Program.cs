/*
 * Starts the weighing program and runs its steps in a fixed order. It opens the settings and main
 * databases, prepares the reports and, on the first run, asks which business version to use. It
 * then checks the license, which may mean showing the registration form. Next comes the login, and
 * only after all of that the main form. A failure in any of the first three steps shows its
 * message and ends the program before the license check.
 */
using System;
using System.Windows.Forms;
using JallaRel;

namespace TruckSTD_weight
{
    static class Program
    {
        /// <summary>The key the JallaRel classes check.</summary>
        public static string PassDll = "PASS_DLL_KEY_PLACEHOLDER";
        /// <summary>
        /// Stays empty until OpenDatabases fills it in, so code that reads it earlier gets "".
        /// </summary>
        public static string SqlConnectionString = "";

        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Exceptions from opening the databases, preparing the reports or saving the first
            // setup are caught here. EnsureSchema throws on a failed CREATE TABLE, for example,
            // and that also ends up here.
            try
            {
                OpenDatabases();
                cs_reportBootstrap.EnsureDefaultReports();
                if (!cs_systemConfig.IsBusinessSetupComplete())
                {
                    // Only Yes saves "4.4"; the other answer saves "4.6".
                    DialogResult version = MessageBox.Show(
                        "ตั้งค่าครั้งแรก: ใช้งานเวอร์ชัน 4.4 (ใช่) หรือ 4.6 (ไม่ใช่)", "ตั้งค่าครั้งแรก",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    cs_systemConfig.SaveInitialBusinessSetup(version == DialogResult.Yes ? "4.4" : "4.6");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Start", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // The status is refreshed again after the registration form closes, so a registration
            // made in it counts. If access is still not allowed, Main returns without showing the
            // login.
            cs_license.RefreshRegistrationStatus();
            if (!cs_license.IsAccessAllowed())
            {
                using (frm_license_register f = new frm_license_register())
                    f.ShowDialog();
                cs_license.RefreshRegistrationStatus();
                if (!cs_license.IsAccessAllowed())
                    return;
            }

            using (frm_login login = new frm_login())
            {
                // Any result other than OK, such as closing the login window, ends the program.
                if (login.ShowDialog() != DialogResult.OK)
                    return;
            }
            Application.Run(new frm_main());
        }

        /// <summary>
        /// Loads the settings database, builds the main connection string from its SQL settings and
        /// creates the main tables that are missing.
        /// </summary>
        internal static void OpenDatabases()
        {
            // The settings are loaded before the four GetSetting calls read the SQL server,
            // database, user and password, each with the value passed beside it.
            cs_systemConfig.Load();
            SqlConnectionString = cs_sql.BuildConnectionString(
                cs_systemConfig.GetSetting(cs_systemConfig.KeySqlServer, @".\SQLEXPRESS"),
                cs_systemConfig.GetSetting(cs_systemConfig.KeySqlDatabase, "TruckWeightSTD"),
                cs_systemConfig.GetSetting(cs_systemConfig.KeySqlUser, "rpa"),
                cs_systemConfig.GetSetting(cs_systemConfig.KeySqlPassword, ""));
            // The schema is built with the connection string just made, so that string must be set
            // first.
            cs_businessSchema.EnsureSchema(new cs_sql(SqlConnectionString, PassDll));
        }
    }
}
