using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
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
        public static void LoginUser(string userId, bool weight, bool save, bool edit = true)
        {
            cs_sql cnn = Sql();
            cnn.ExecuteData("DELETE FROM tblPermission WHERE user_id = '" + userId + "'");
            cnn.ExecuteParameterVerObrodex("tblPermission", new object[] {
                cnn.CreateParameter("user_id", System.Data.DbType.String, userId),
                cnn.CreateParameter("user_name", System.Data.DbType.String, "ผู้ใช้ " + userId),
                cnn.CreateParameter("user_password", System.Data.DbType.String, "pw"),
                cnn.CreateParameter("user_level", System.Data.DbType.String, "USER"),
                cnn.CreateParameter("use_save", System.Data.DbType.Boolean, save),
                cnn.CreateParameter("use_edit", System.Data.DbType.Boolean, edit),
                cnn.CreateParameter("use_delete", System.Data.DbType.Boolean, true),
                cnn.CreateParameter("use_weight", System.Data.DbType.Boolean, weight),
                cnn.CreateParameter("use_printSlip", System.Data.DbType.Boolean, true),
                cnn.CreateParameter("use_printReport", System.Data.DbType.Boolean, true),
                cnn.CreateParameter("use_vip", System.Data.DbType.Boolean, false) },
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

    /// <summary>What the tests do as a user: find and click controls, answer modal windows, read the previews' pages.</summary>
    public static class TestUi
    {
        public static T Find<T>(Control form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true).Single();
        }

        public static void Click(Control form, string name)
        {
            Find<Button>(form, name).PerformClick();
        }

        /// <summary>
        /// Runs the action while a timer answers each modal window it opens, as a user would: answer
        /// may handle it (returns true), otherwise a file dialog gets fileName (if given) typed and Open
        /// or Save, a message box gets Yes (or its only button), a report preview or designer is closed.
        /// Returns the message of each box (or the title of each window) answer left, in order.
        /// </summary>
        public static List<string> Answering(Action action, Func<Form, bool> answer = null, string fileName = null)
        {
            var seen = new List<string>();
            var done = new HashSet<Form>();
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += (sender, e) =>
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal && !done.Contains(f)).ToList())
                    {
                        done.Add(form);
                        if (answer != null && answer(form))
                            continue;
                        // Mono's MessageBoxForm keeps its text in msgbox_text
                        FieldInfo message = form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                        seen.Add(message != null ? (string)message.GetValue(form) : form.Text);
                        Button openOrSave = All(form).OfType<Button>().FirstOrDefault(b => b.Text == "Open" || b.Text == "Save");
                        if (fileName != null && openOrSave != null)
                        {
                            // the file name box is the only one of the dialog that takes typing
                            All(form).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = fileName;
                            openOrSave.PerformClick();
                        }
                        else
                            form.DialogResult = DialogResult.Yes;
                    }
                };
                timer.Start();
                action();
            }
            return seen;
        }

        private static IEnumerable<Control> All(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                yield return child;
                foreach (Control inner in All(child))
                    yield return inner;
            }
        }

        /// <summary>The texts on the pages the preview shows (the FastReport stand-in's prepared pages), one string a page.</summary>
        public static List<string> PageTexts(frm_preview form)
        {
            return Pages(form).Select(page => string.Join("\n", ((IEnumerable)Field(page, "Items")).Cast<object>().Select(item => (string)Field(item, "Text")))).ToList();
        }

        private static List<object> Pages(frm_preview form)
        {
            Control preview = form.Controls.OfType<FastReport.Preview.PreviewControl>().Single();
            return ((IEnumerable)Field(preview, "pages")).Cast<object>().ToList();
        }

        private static object Field(object obj, string name)
        {
            return obj.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(obj);
        }

        /// <summary>The slip preview ExecuteSlip opened last for this template; it is closed here.</summary>
        public static List<string> TakeSlip(string fileName, out float heightMm)
        {
            frm_preview form = Application.OpenForms.OfType<frm_preview>().Last(f => Path.GetFileName(f.FileName) == fileName);
            heightMm = (float)Field(Pages(form)[0], "HeightMm");
            List<string> texts = PageTexts(form);
            form.Dispose();
            return texts;
        }
    }
}
