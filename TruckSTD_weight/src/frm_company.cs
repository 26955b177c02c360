/*
 * Loads the company record into six text boxes when the form opens and writes them back on save,
 * updating the stored row or inserting one when the table is empty. Both directions go through the
 * cnn helper from frm_temp. A save ends with LoadCompany so the shared company values match the
 * table.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace TruckSTD_weight
{
    /// <summary>
    /// Edits the single tblCompany row (Thai and English name and address, phone, fax) that the
    /// slips and reports print. Opened through frm_password("frm_company").
    /// </summary>
    public class frm_company : frm_temp
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TextBox txt_company_name;
        private System.Windows.Forms.TextBox txt_company_add;
        private System.Windows.Forms.TextBox txt_company_tel;
        private System.Windows.Forms.TextBox txt_company_fax;
        private System.Windows.Forms.TextBox txt_company_name_en;
        private System.Windows.Forms.TextBox txt_company_add_en;
        private System.Windows.Forms.Button bt_save;
        private System.Windows.Forms.Button bt_exit;

        public frm_company()
        {
            InitializeComponent();
        }

        private void frm_company_Load(object sender, EventArgs e)
        {
            try
            {
                DataTable dt = new DataTable();
                cnn.GetTable("SELECT * FROM tblCompany", ref dt);
                // Only the first row is shown. An empty table leaves every box blank, and a NULL
                // column shows as an empty string because DBNull.ToString returns one.
                if (dt.Rows.Count != 0)
                {
                    txt_company_name.Text = dt.Rows[0]["company_name"].ToString();
                    txt_company_add.Text = dt.Rows[0]["company_add"].ToString();
                    txt_company_tel.Text = dt.Rows[0]["company_tel"].ToString();
                    txt_company_fax.Text = dt.Rows[0]["company_fax"].ToString();
                    txt_company_name_en.Text = dt.Rows[0]["company_name_en"].ToString();
                    txt_company_add_en.Text = dt.Rows[0]["company_add_en"].ToString();
                }
            }
            catch (Exception ex)
            {
                // A failed query or a missing column lands here, and the boxes filled before the
                // failure keep their values.
                ShowError(ex.Message, "frm_company_Load");
            }
        }

        private void bt_save_Click(object sender, EventArgs e)
        {
            try
            {
                // Only the Thai name is required. It is checked after Trim, so a name of spaces
                // alone counts as empty and nothing is written.
                if (txt_company_name.Text.Trim() == "")
                {
                    ShowWarning("กรุณากรอกชื่อบริษัท");
                    txt_company_name.Focus();
                    return;
                }
                // Every value is trimmed before it is stored, so an address typed as "  12 Main Rd
                // " is saved as "12 Main Rd".
                object[] parameters = new object[]
                {
                    cnn.CreateParameter("company_name", DbType.String, txt_company_name.Text.Trim()),
                    cnn.CreateParameter("company_add", DbType.String, txt_company_add.Text.Trim()),
                    cnn.CreateParameter("company_tel", DbType.String, txt_company_tel.Text.Trim()),
                    cnn.CreateParameter("company_fax", DbType.String, txt_company_fax.Text.Trim()),
                    cnn.CreateParameter("company_name_en", DbType.String, txt_company_name_en.Text.Trim()),
                    cnn.CreateParameter("company_add_en", DbType.String, txt_company_add_en.Text.Trim())
                };
                // tblCompany holds one row: a stored row is updated in one statement and only an
                // empty table gets an insert, as cs_projectSettings does with tblProject.
                DataTable rows = new DataTable();
                // COUNT(*) returns exactly one row, so Rows[0][0] is always present. A count of 2
                // still picks Update; only 0 picks Insert.
                cnn.GetTable("SELECT COUNT(*) FROM tblCompany", ref rows);
                cnn.ExecuteParameterVerObrodex("tblCompany", parameters, Convert.ToInt32(rows.Rows[0][0]) > 0
                    ? JallaRel.cs_sql.SelectTypeVerObrodex.Update : JallaRel.cs_sql.SelectTypeVerObrodex.Insert, "");
                // The slips and reports read cs_projct.Company_*, so they change at once.
                LoadCompany();
                ShowMessageSaveComplete();
            }
            catch (Exception ex)
            {
                // A failed write or reload is reported here, and the form stays open with the
                // typed values.
                ShowError(ex.Message, "บันทึกข้อมูลบริษัท");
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
        /// The two address boxes are created and made multiline first, then passed to AddRow with
        /// an extra 60 that the one-line rows do not get. The buttons and client height use rowTop
        /// as read after the last AddRow call.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.txt_company_add = new System.Windows.Forms.TextBox();
            this.txt_company_add.Multiline = true;
            this.txt_company_add_en = new System.Windows.Forms.TextBox();
            this.txt_company_add_en.Multiline = true;
            this.txt_company_name = AddRow("ชื่อบริษัท (ไทย)", new TextBox(), "txt_company_name", 170, 400);
            AddRow("ที่อยู่ (ไทย)", this.txt_company_add, "txt_company_add", 170, 400, 60);
            this.txt_company_tel = AddRow("โทรศัพท์", new TextBox(), "txt_company_tel", 170, 400);
            this.txt_company_fax = AddRow("แฟกซ์", new TextBox(), "txt_company_fax", 170, 400);
            this.txt_company_name_en = AddRow("ชื่อบริษัท (อังกฤษ)", new TextBox(), "txt_company_name_en", 170, 400);
            AddRow("ที่อยู่ (อังกฤษ)", this.txt_company_add_en, "txt_company_add_en", 170, 400, 60);
            // 
            // bt_save
            // 
            this.bt_save = new System.Windows.Forms.Button();
            this.bt_save.Location = new System.Drawing.Point(384, rowTop + 4);
            this.bt_save.Name = "bt_save";
            this.bt_save.Size = new System.Drawing.Size(90, 32);
            this.bt_save.TabIndex = 20;
            this.bt_save.Text = "บันทึก";
            this.bt_save.UseVisualStyleBackColor = true;
            this.bt_save.Click += new System.EventHandler(this.bt_save_Click);
            // 
            // bt_exit
            // 
            this.bt_exit = new System.Windows.Forms.Button();
            this.bt_exit.Location = new System.Drawing.Point(480, rowTop + 4);
            this.bt_exit.Name = "bt_exit";
            this.bt_exit.Size = new System.Drawing.Size(90, 32);
            this.bt_exit.TabIndex = 21;
            this.bt_exit.Text = "ปิด";
            this.bt_exit.UseVisualStyleBackColor = true;
            this.bt_exit.Click += new System.EventHandler(this.bt_exit_Click);
            // 
            // frm_company
            // 
            this.ClientSize = new System.Drawing.Size(584, rowTop + 48);
            this.Controls.Add(this.bt_save);
            this.Controls.Add(this.bt_exit);
            this.Font = new System.Drawing.Font("Tahoma", 10F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "frm_company";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ข้อมูลบริษัท";
            this.Load += new System.EventHandler(this.frm_company_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
