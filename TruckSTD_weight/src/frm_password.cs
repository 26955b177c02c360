/*
 * Password prompt that gates several admin forms, chosen by the string passed to the constructor.
 * OK accepts any of three passwords: two literals and cs_projct.VIP_pass_customer. For
 * "frm_license_register" it returns DialogResult.OK to the caller; for the other known names it
 * closes and opens the matching form non-modally. The "PASS_HDD" mode always refuses with a
 * warning before the password is read. A wrong password leaves the dialog open with a warning, and
 * exceptions are reported through ShowError.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TruckSTD_weight
{
    public class frm_password : frm_temp
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel panel1;
        private JallaRel.us_textbox txt_password;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripLabel tool_count;
        private System.Windows.Forms.Button bt_exit;
        private System.Windows.Forms.Button bt_ok;

        /// <summary>
        /// Matched by exact string comparison. An unlisted value still accepts the password and
        /// closes, but opens nothing.
        /// </summary>
        string Typeform = "";
        public frm_password(string typef)
        {
            InitializeComponent();
            Typeform = typef;
        }
        private void frm_password_Load(object sender, EventArgs e)
        {

        }

        private void bt_ok_Click(object sender, EventArgs e)
        {
            try
            {

                // Checked before the password, so no input passes in this mode.
                if (Typeform == "PASS_HDD")
                {
                    ShowWarning("ระบบปลดล็อค HDD แบบเดิมถูกยกเลิกแล้ว — ใช้ License Key จาก K License Master", "แจ้งเตือน");
                    return;
                }

                // Exact, case-sensitive comparisons against the box contents, with nothing
                // trimmed.
                if (txt_password.Text == "<ADMIN_PASSWORD>" || txt_password.Text == cs_projct.VIP_pass_customer || txt_password.Text == "<SUPPORT_PASSWORD>")
                {
                    // In license mode no form is opened. The caller receives OK and decides what
                    // to do next.
                    if (Typeform == "frm_license_register")
                    {
                        DialogResult = DialogResult.OK;
                        Close();
                        return;
                    }

                    // The prompt is closed before the target form is created. The target is then
                    // shown modeless and is not owned by this prompt.
                    Close();
                    if (Typeform == "frm_company")
                    {
                        frm_company f = new frm_company();
                        f.Show();
                    }
                    else if (Typeform == "frm_setindicator")
                    {
                        frm_setIndicator f = new frm_setIndicator();
                        f.Show();
                    }
                    else if (Typeform == "frm_report_editor")
                    {
                        frm_report_editor f = new frm_report_editor();
                        f.Show();
                    }
                    else if (Typeform == "frm_migrate_legacy")
                    {
                        frm_migrateLegacyData f = new frm_migrateLegacyData();
                        f.Show();
                    }
                }
                else
                {
                    ShowWarning("รหัสผ่านไม่ถูกต้อง!!", "แจ้งเตือน");
                }
            }
            catch (Exception ex)
            {

                ShowError(ex.Message, "BT OK");
            }


        }

        private void bt_exit_Click(object sender, EventArgs e)
        {
            // Only license mode sets Cancel explicitly, so its caller can tell a cancel apart from
            // a correct password.
            if (Typeform == "frm_license_register")
            {
                DialogResult = DialogResult.Cancel;
            }
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frm_password));
            this.panel1 = new System.Windows.Forms.Panel();
            this.bt_exit = new System.Windows.Forms.Button();
            this.bt_ok = new System.Windows.Forms.Button();
            this.txt_password = new JallaRel.us_textbox();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.tool_count = new System.Windows.Forms.ToolStripLabel();
            this.panel1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.bt_exit);
            this.panel1.Controls.Add(this.bt_ok);
            this.panel1.Controls.Add(this.txt_password);
            this.panel1.Controls.Add(this.toolStrip1);
            this.panel1.Location = new System.Drawing.Point(12, 12);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(229, 118);
            this.panel1.TabIndex = 0;
            // 
            // bt_exit
            // 
            this.bt_exit.BackColor = System.Drawing.Color.Silver;
            this.bt_exit.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(222)));
            this.bt_exit.ForeColor = System.Drawing.Color.Black;
            this.bt_exit.Image = ((System.Drawing.Image)(resources.GetObject("bt_exit.Image")));
            this.bt_exit.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.bt_exit.Location = new System.Drawing.Point(113, 72);
            this.bt_exit.Name = "bt_exit";
            this.bt_exit.Size = new System.Drawing.Size(85, 30);
            this.bt_exit.TabIndex = 3;
            this.bt_exit.Text = "ยกเลิก";
            this.bt_exit.UseVisualStyleBackColor = false;
            this.bt_exit.Click += new System.EventHandler(this.bt_exit_Click);
            // 
            // bt_ok
            // 
            this.bt_ok.BackColor = System.Drawing.Color.Silver;
            this.bt_ok.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(222)));
            this.bt_ok.ForeColor = System.Drawing.Color.Black;
            this.bt_ok.Image = ((System.Drawing.Image)(resources.GetObject("bt_ok.Image")));
            this.bt_ok.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.bt_ok.Location = new System.Drawing.Point(28, 72);
            this.bt_ok.Name = "bt_ok";
            this.bt_ok.Size = new System.Drawing.Size(85, 30);
            this.bt_ok.TabIndex = 2;
            this.bt_ok.Text = "ตกลง";
            this.bt_ok.UseVisualStyleBackColor = false;
            this.bt_ok.Click += new System.EventHandler(this.bt_ok_Click);
            // 
            // txt_password
            // 
            this.txt_password.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_password.DataType = default(JallaRel.us_textbox.TypeText);
            this.txt_password.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(222)));
            this.txt_password.KeypressType = default(JallaRel.us_textbox.TypeKeypress);
            this.txt_password.Location = new System.Drawing.Point(28, 42);
            this.txt_password.Name = "txt_password";
            this.txt_password.PasswordChar = '●';
            this.txt_password.Size = new System.Drawing.Size(170, 24);
            this.txt_password.TabIndex = 1;
            // 
            // toolStrip1
            // 
            this.toolStrip1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel1,
            this.tool_count});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(227, 25);
            this.toolStrip1.TabIndex = 2;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripLabel1.ForeColor = System.Drawing.Color.Yellow;
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(89, 22);
            this.toolStripLabel1.Text = "กรอกรหัสผ่าน";
            // 
            // tool_count
            // 
            this.tool_count.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tool_count.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tool_count.ForeColor = System.Drawing.Color.Yellow;
            this.tool_count.Name = "tool_count";
            this.tool_count.Size = new System.Drawing.Size(0, 22);
            // 
            // frm_password
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(253, 141);
            this.ControlBox = false;
            this.Controls.Add(this.panel1);
            this.Name = "frm_password";
            this.Text = "";
            this.Load += new System.EventHandler(this.frm_password_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
