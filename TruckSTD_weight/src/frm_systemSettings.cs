/*
 * Shows the stored system settings, lets them be edited, and writes them back through
 * cs_systemConfig. Load copies the values from cs_projct and cs_systemConfig, and the picture
 * buttons only record a choice in bgChosenFile or bgClear. Save checks the timer interval, stores
 * the main and SQL settings, copies or deletes the picture, stores the extended settings with the
 * resulting file path, and then redraws the main window. A single key and value can also be stored
 * on its own with the separate save button.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TruckSTD_weight
{
    /// <summary>
    /// The vendor settings in tbl_system: customer name and password, lock, stand-alone, computer no,
    /// edit weight, the SQL connection, timer interval and the main window's background picture.
    /// Outside the vendor session cs_systemConfig refuses every save with
    /// UnauthorizedAccessException, whose message is shown.
    /// </summary>
    public class frm_systemSettings : frm_temp
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TextBox txt_customer_name;
        private System.Windows.Forms.TextBox txt_pass_customer;
        private System.Windows.Forms.CheckBox chk_lock_project;
        private System.Windows.Forms.CheckBox chk_stand_alone;
        private System.Windows.Forms.TextBox txt_computer_no;
        private System.Windows.Forms.CheckBox chk_edit_weight;
        private System.Windows.Forms.TextBox txt_sql_server;
        private System.Windows.Forms.TextBox txt_sql_database;
        private System.Windows.Forms.TextBox txt_sql_user;
        private System.Windows.Forms.TextBox txt_sql_password;
        private System.Windows.Forms.TextBox txi_time_interval;
        private System.Windows.Forms.CheckBox chk_show_bg;
        private System.Windows.Forms.Label lbl_bg_file;
        private System.Windows.Forms.Button bt_bg_choose;
        private System.Windows.Forms.Button bt_bg_clear;
        private System.Windows.Forms.ComboBox cbo_setting_key;
        private System.Windows.Forms.TextBox txt_setting_value;
        private System.Windows.Forms.Button bt_setting_save;
        private System.Windows.Forms.Button bt_save;
        private System.Windows.Forms.Button bt_exit;
        // The picture chosen or cleared is only copied or deleted when the settings are saved.
        string bgChosenFile = "";
        /// <summary>
        /// Cannot be true at the same time as a chosen file: choosing a picture resets it, and
        /// clearing empties bgChosenFile.
        /// </summary>
        bool bgClear;

        public frm_systemSettings()
        {
            InitializeComponent();
        }

        private void frm_systemSettings_Load(object sender, EventArgs e)
        {
            try
            {
                txt_customer_name.Text = cs_projct.VIP_customer_name;
                txt_pass_customer.Text = cs_projct.VIP_pass_customer;
                chk_lock_project.Checked = cs_projct.VIP_lock_project;
                chk_stand_alone.Checked = cs_projct.VIP_StandAlone;
                txt_computer_no.Text = cs_projct.VIP_ComputerNo;
                chk_edit_weight.Checked = cs_projct.VIP_editWeight;
                // Each SQL value is read from the stored settings, with "" passed as the fallback.
                txt_sql_server.Text = cs_systemConfig.GetSetting(cs_systemConfig.KeySqlServer, "");
                txt_sql_database.Text = cs_systemConfig.GetSetting(cs_systemConfig.KeySqlDatabase, "");
                txt_sql_user.Text = cs_systemConfig.GetSetting(cs_systemConfig.KeySqlUser, "");
                txt_sql_password.Text = cs_systemConfig.GetSetting(cs_systemConfig.KeySqlPassword, "");
                txi_time_interval.Text = cs_projct.TimerInterVal;
                // Any value other than "N", compared without case and including an empty one,
                // ticks the box.
                chk_show_bg.Checked = !string.Equals(cs_projct.ShowBG, "N", StringComparison.OrdinalIgnoreCase);
                // Shows the file in use now; the label changes only when a picture is chosen or
                // cleared.
                ShowBackgroundFile(cs_backgroundImage.ResolveExistingPath());
            }
            catch (Exception ex)
            {
                ShowError(ex.Message, "frm_systemSettings_Load");
            }
        }

        private void ShowBackgroundFile(string path)
        {
            lbl_bg_file.Text = string.IsNullOrEmpty(path) ? "(ไม่มีภาพ)" : path;
        }

        private void bt_bg_choose_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                dlg.Filter = "รูปภาพ|*.jpg;*.jpeg;*.png;*.bmp;*.gif";
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    // Only the path is kept here; the file is copied when the settings are saved.
                    bgChosenFile = dlg.FileName;
                    bgClear = false;
                    ShowBackgroundFile(bgChosenFile);
                }
            }
        }

        private void bt_bg_clear_Click(object sender, EventArgs e)
        {
            bgChosenFile = "";
            bgClear = true;
            ShowBackgroundFile("");
        }

        private void bt_save_Click(object sender, EventArgs e)
        {
            try
            {
                int interval;
                // Example: "500" passes, while "0", "-1" and "abc" stop here.
                if (!int.TryParse(txi_time_interval.Text.Trim(), out interval) || interval <= 0)
                {
                    ShowWarning("กรุณากรอกช่วงเวลา Timer เป็นตัวเลข (มิลลิวินาที)");
                    txi_time_interval.Focus();
                    return;
                }
                // Save is the first call, so outside the vendor session it refuses before the
                // picture files are touched.
                cs_systemConfig.Save(cs_projct.VIP_versionproject, txt_customer_name.Text.Trim(), txt_pass_customer.Text,
                    chk_lock_project.Checked, cs_projct.VIP_pass_unlock, chk_stand_alone.Checked, txt_computer_no.Text.Trim(),
                    cs_projct.VIP_DemoMode, chk_edit_weight.Checked, cs_projct.VIP_give_date_demo);
                // Trimmed except for the password, whose spaces are kept.
                cs_systemConfig.SaveSqlConnection(txt_sql_server.Text.Trim(), txt_sql_database.Text.Trim(),
                    txt_sql_user.Text.Trim(), txt_sql_password.Text);
                // By default the path already configured is saved again; a new choice replaces it
                // with the copied file's path, and a clear saves an empty path.
                string bgFile = cs_backgroundImage.GetConfiguredPath();
                if (bgChosenFile != "")
                {
                    bgFile = cs_backgroundImage.CopySelectedImage(bgChosenFile);
                }
                else if (bgClear)
                {
                    cs_backgroundImage.ClearCustomImage();
                    bgFile = "";
                }
                // The checkbox becomes "Y" or "N", and the two HDD serial values are passed
                // through from cs_projct unchanged.
                cs_systemConfig.SaveExtended(interval.ToString(), chk_show_bg.Checked ? "Y" : "N",
                    cs_projct.HDD_SN_SAVE, cs_projct.HDD_SN_UNLOCK, bgFile);
                // The pending choice is reset only after every save succeeded, so a failed save
                // can be repeated with the same choice.
                bgChosenFile = "";
                bgClear = false;
                ApplyMainBackground();
                ShowMessageSaveComplete();
            }
            catch (UnauthorizedAccessException ex)
            {
                ShowWarning(ex.Message, "แจ้งเตือน");
            }
            catch (Exception ex)
            {
                ShowError(ex.Message, "บันทึกการตั้งค่าระบบ");
            }
        }

        /// <summary>
        /// Redraws the open main window with the saved picture setting. ApplyMainBackground leaves
        /// the old picture when there is no file, so it is taken off first.
        /// </summary>
        private void ApplyMainBackground()
        {
            foreach (Form f in Application.OpenForms)
            {
                if (f is frm_main)
                {
                    f.BackgroundImage = null;
                    cs_backgroundImage.ApplyMainBackground(f);
                }
            }
        }

        /// <summary>
        /// One tbl_system value by its key, stored at once through UpdateSetting.
        /// </summary>
        private void bt_setting_save_Click(object sender, EventArgs e)
        {
            try
            {
                // The key can be typed in as well as chosen from the list, and both key and value
                // are trimmed.
                cs_systemConfig.UpdateSetting(cbo_setting_key.Text.Trim(), txt_setting_value.Text.Trim());
                ShowMessageSaveComplete();
            }
            catch (UnauthorizedAccessException ex)
            {
                ShowWarning(ex.Message, "แจ้งเตือน");
            }
            catch (Exception ex)
            {
                ShowError(ex.Message, "บันทึกค่า");
            }
        }

        private void bt_exit_Click(object sender, EventArgs e)
        {
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Places the button at the current rowTop without moving it, so several buttons can share
        /// a line. TabIndex follows the number of controls added so far.
        /// </summary>
        private Button NewButton(string name, string text, int left, EventHandler click)
        {
            Button bt = new Button();
            bt.Name = name;
            bt.Text = text;
            bt.Location = new Point(left, rowTop);
            bt.Size = new Size(110, 30);
            bt.TabIndex = Controls.Count;
            bt.UseVisualStyleBackColor = true;
            bt.Click += click;
            Controls.Add(bt);
            return bt;
        }

        /// <summary>
        /// The key, the value and their save button share one line: AddRow moves rowTop down, and
        /// each rowTop -= 30 steps back so the next control sits beside the one before. The final
        /// rowTop sets the window height.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.txt_customer_name = AddRow("ชื่อลูกค้า", new TextBox(), "txt_customer_name", 200, 370);
            this.txt_pass_customer = AddRow("รหัสผ่านลูกค้า", new TextBox(), "txt_pass_customer", 200, 200);
            // It opens the password-guarded screens, and a plain user may open this form too.
            this.txt_pass_customer.PasswordChar = '●';
            this.chk_lock_project = AddRow("", new CheckBox(), "chk_lock_project", 200, 560);
            this.chk_lock_project.Text = "ล็อคโปรแกรม (ตรวจสอบการลงทะเบียน)";
            this.chk_stand_alone = AddRow("", new CheckBox(), "chk_stand_alone", 200, 560);
            this.chk_stand_alone.Text = "ใช้งานเครื่องเดียว (Stand alone)";
            this.txt_computer_no = AddRow("เครื่องที่ (Computer no)", new TextBox(), "txt_computer_no", 200, 120);
            this.chk_edit_weight = AddRow("", new CheckBox(), "chk_edit_weight", 200, 560);
            this.chk_edit_weight.Text = "แก้ไขน้ำหนักได้";
            this.txt_sql_server = AddRow("SQL Server", new TextBox(), "txt_sql_server", 200, 370);
            this.txt_sql_database = AddRow("ฐานข้อมูล", new TextBox(), "txt_sql_database", 200, 370);
            this.txt_sql_user = AddRow("ผู้ใช้ SQL", new TextBox(), "txt_sql_user", 200, 200);
            this.txt_sql_password = AddRow("รหัสผ่าน SQL", new TextBox(), "txt_sql_password", 200, 200);
            this.txt_sql_password.PasswordChar = '●';
            Label lb_sql_hint = AddRow("", new Label(), "lb_sql_hint", 200, 560);
            lb_sql_hint.ForeColor = System.Drawing.Color.DimGray;
            lb_sql_hint.Text = "การเชื่อมต่อ SQL ใหม่มีผลเมื่อเปิดโปรแกรมครั้งถัดไป";
            this.txi_time_interval = AddRow("Timer (มิลลิวินาที)", new TextBox(), "txi_time_interval", 200, 120);
            this.chk_show_bg = AddRow("", new CheckBox(), "chk_show_bg", 200, 560);
            this.chk_show_bg.Text = "แสดงภาพพื้นหลังหน้าหลัก";
            this.lbl_bg_file = AddRow("ภาพพื้นหลัง", new Label(), "lbl_bg_file", 200, 370);
            this.lbl_bg_file.AutoEllipsis = true;
            this.bt_bg_choose = NewButton("bt_bg_choose", "เลือกภาพ...", 200, new System.EventHandler(this.bt_bg_choose_Click));
            this.bt_bg_clear = NewButton("bt_bg_clear", "ล้างภาพ", 316, new System.EventHandler(this.bt_bg_clear_Click));
            rowTop += 40;
            this.cbo_setting_key = AddRow("ค่าอื่น (key / value)", new ComboBox(), "cbo_setting_key", 200, 180);
            this.cbo_setting_key.Items.AddRange(new object[] { cs_systemConfig.KeyVersionProject, cs_systemConfig.KeyUnlock,
                cs_systemConfig.KeySnHarddisk, cs_systemConfig.KeySnHddUnlock });
            rowTop -= 30;
            this.txt_setting_value = AddRow("", new TextBox(), "txt_setting_value", 200, 150);
            this.txt_setting_value.Left = 390;
            rowTop -= 30;
            this.bt_setting_save = NewButton("bt_setting_save", "บันทึกค่า", 550, new System.EventHandler(this.bt_setting_save_Click));
            this.bt_setting_save.Width = 80;
            rowTop += 46;
            this.bt_save = NewButton("bt_save", "บันทึก", 344, new System.EventHandler(this.bt_save_Click));
            this.bt_exit = NewButton("bt_exit", "ปิด", 460, new System.EventHandler(this.bt_exit_Click));
            // 
            // frm_systemSettings
            // 
            this.ClientSize = new System.Drawing.Size(640, rowTop + 42);
            this.Font = new System.Drawing.Font("Tahoma", 10F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "frm_systemSettings";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ตั้งค่าระบบ (ผู้ดูแล)";
            this.Load += new System.EventHandler(this.frm_systemSettings_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
