/*
 * Runs the main window. Its load handler fills the shared settings, company and indicator data,
 * then shows the registration, days left and user in the status bar and title. Menu items open the
 * other screens, choosing the _4 or _6 form, table or report from cs_projct.VIP_versionproject at
 * each click. Most settings screens pass through frm_password first.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace TruckSTD_weight
{
    /// <summary>
    /// Main window: loads the settings, company and indicator, shows the registration status and
    /// the background, and opens every screen from its menu.
    /// </summary>
    public class frm_main : frm_temp
    {
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel lbl_status;
        private System.Windows.Forms.ToolStripStatusLabel lbl_day_remain;
        private System.Windows.Forms.ToolStripStatusLabel lbl_user;

        public frm_main()
        {
            InitializeComponent();
            FormClosing += (sender, e) => frm_preview.FlagTuaClose = true;
        }

        private void frm_main_Load(object sender, EventArgs e)
        {
            // Only LoadCompany has its own catch, so a company error still lets the indicator and
            // status load.
            LoadSystemMemo();
            LoadProject_setByUser();
            try
            {
                LoadCompany();
            }
            catch (Exception ex)
            { ShowError(ex.Message, "LoadCompany"); }
            LoadSettingIndicator();
            ShowRegisterStatus();
            cs_backgroundImage.ApplyMainBackground(this);
        }

        public void ShowRegisterStatus()
        {
            lbl_status.Text = GetRegisterNa();
            lbl_day_remain.Text = "คงเหลือ " + cs_projct.day_remain + " วัน";
            lbl_user.Text = cs_projct.UserLogin_name;
            Text = "TruckSTD_weight " + cs_projct.VIP_versionproject + " - " + cs_projct.Company_name;
        }

        private bool IsVersion4()
        {
            // Exact match: "4.4" picks the _4 screens and tables, and any other value picks the _6
            // ones.
            return cs_projct.VIP_versionproject == "4.4";
        }

        /// <summary>Trucks weighed in and not yet out, for the weigh-in reports.</summary>
        private DataTable LoadPendingWeights()
        {
            DataTable dt = new DataTable();
            cnn.GetTable("SELECT * FROM " + (IsVersion4() ? "tblWeight_4" : "tblWeight_6") + " WHERE (weight_out = 0) ORDER BY weight_no", ref dt);
            return dt;
        }

        private void Open(Func<Form> create)
        {
            try
            {
                // create runs inside the try, so a constructor error is reported too. The form
                // opens non-modal.
                create().Show();
            }
            catch (Exception ex)
            { ShowError(ex.Message, "frm_main"); }
        }

        private void AddMenu(ToolStripMenuItem parent, string text, EventHandler click)
        {
            parent.DropDownItems.Add(new ToolStripMenuItem(text, null, click));
        }

        /// <summary>
        /// menuData visibility is read once here, in the constructor before the load handler runs,
        /// while the menu handlers test IsVersion4 at each click.
        /// </summary>
        private void InitializeComponent()
        {
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.lbl_status = new System.Windows.Forms.ToolStripStatusLabel();
            this.lbl_day_remain = new System.Windows.Forms.ToolStripStatusLabel();
            this.lbl_user = new System.Windows.Forms.ToolStripStatusLabel();
            ToolStripMenuItem menuWeight = new ToolStripMenuItem("ชั่งน้ำหนัก");
            ToolStripMenuItem menuReport = new ToolStripMenuItem("รายงาน");
            ToolStripMenuItem menuData = new ToolStripMenuItem("ข้อมูล");
            ToolStripMenuItem menuSetting = new ToolStripMenuItem("ตั้งค่า");
            this.SuspendLayout();
            AddMenu(menuWeight, "ชั่งน้ำหนัก", (s, e) => Open(() => IsVersion4() ? (Form)new frm_weight_4() : new frm_weight_6()));
            AddMenu(menuReport, "รายงานชั่งออก", (s, e) => Open(() => IsVersion4() ? (Form)new frm_weight_4_report_all() : new frm_weight_6_report_all()));
            AddMenu(menuReport, "รายงานรถค้างชั่ง", (s, e) =>
            {
                if (IsVersion4())
                    csr.report_weight_in_landscape(LoadPendingWeights(), "");
                else
                    csr.report_weight_in(LoadPendingWeights(), "");
            });
            AddMenu(menuReport, "รายงานรถค้างชั่ง (แนวตั้ง)", (s, e) => csr.report_weight_in_portrait(LoadPendingWeights(), ""));
            AddMenu(menuReport, "รายงานข้อมูลลูกค้า", (s, e) => csr.report_customer());
            AddMenu(menuReport, "รายงานข้อมูลสถานที่ส่ง", (s, e) => csr.report_place());
            AddMenu(menuReport, "รายงานข้อมูลสินค้า", (s, e) =>
            {
                if (IsVersion4())
                    csr.report_product_ver1();
                else
                    csr.report_product_ver2();
            });
            AddMenu(menuReport, "รายงานเลขที่เอกสาร", (s, e) => csr.report_iso());
            AddMenu(menuData, "สินค้า", (s, e) => Open(() => new frm_product_6()));
            AddMenu(menuSetting, "ข้อมูลบริษัท", (s, e) => Open(() => new frm_password("frm_company")));
            AddMenu(menuSetting, "ตั้งค่าเครื่องชั่ง", (s, e) => Open(() => new frm_password("frm_setindicator")));
            AddMenu(menuSetting, "แก้ไขรายงาน", (s, e) => Open(() => new frm_password("frm_report_editor")));
            AddMenu(menuSetting, "ย้ายข้อมูลเก่า", (s, e) => Open(() => new frm_password("frm_migrate_legacy")));
            AddMenu(menuSetting, "ตั้งค่าโปรแกรม", (s, e) => Open(() => new frm_projectSettings()));
            AddMenu(menuSetting, "ตั้งค่าระบบ", (s, e) => Open(() => new frm_systemSettings()));
            AddMenu(menuSetting, "ลงทะเบียนโปรแกรม", (s, e) =>
            {
                using (frm_password f = new frm_password("frm_license_register"))
                {
                    if (f.ShowDialog(this) != DialogResult.OK)
                        return;
                }
                using (frm_license_register f = new frm_license_register())
                    f.ShowDialog(this);
                ShowRegisterStatus();
            });
            menuData.Visible = !IsVersion4();
            this.menuStrip1.Items.AddRange(new ToolStripItem[] { menuWeight, menuReport, menuData, menuSetting });
            this.statusStrip1.Items.AddRange(new ToolStripItem[] { this.lbl_status, this.lbl_day_remain, this.lbl_user });
            this.lbl_status.Name = "lbl_status";
            this.lbl_day_remain.Name = "lbl_day_remain";
            this.lbl_user.Name = "lbl_user";
            this.ClientSize = new System.Drawing.Size(1024, 700);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.statusStrip1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "frm_main";
            this.Text = "TruckSTD_weight";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.frm_main_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
