/*
 * Registration dialog that shows this machine's ID and the configured customer name, and lets the
 * user activate a license key or start a trial through cs_license. On Load it fills the fields and
 * picks one of four states: licensed, trial not yet started, trial running, or trial expired. Copy
 * and QR both hand out the payload from cs_license.BuildRegistrationPayload. Successful activation
 * and a newly started trial both close with DialogResult.OK, and the Close button gives Cancel, so
 * a caller that shows it modally can read the outcome.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TruckSTD_weight
{
    public class frm_license_register : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components = null;
        // --- controls ---
        private System.Windows.Forms.Label lbl_title;
        private System.Windows.Forms.Label lbl_customerName;
        private System.Windows.Forms.TextBox txc_customerName;
        private System.Windows.Forms.Label lbl_machineId;
        private System.Windows.Forms.Panel panel_machine;
        private System.Windows.Forms.TextBox txc_machineId;
        private System.Windows.Forms.Button bt_copy;
        private System.Windows.Forms.Button bt_qr;
        private System.Windows.Forms.Label lbl_key;
        private System.Windows.Forms.TextBox txc_licenseKey;
        private System.Windows.Forms.Button bt_register;
        private System.Windows.Forms.Button bt_close;
        private System.Windows.Forms.Label lbl_status;
        private System.Windows.Forms.Label lbl_hint;
        private System.Windows.Forms.Button bt_trial;
        private System.Windows.Forms.Label lbl_trialInfo;

        public frm_license_register()
        {
            InitializeComponent();
        }

        private void frm_license_register_Load(object sender, EventArgs e)
        {
            lbl_title.Text = "ลงทะเบียนโปรแกรม TruckSTD_weight";
            txc_machineId.Text = cs_license.GetMachineId();
            txc_customerName.Text = cs_projct.VIP_customer_name;
            // A blank name only produces a warning; nothing here disables registration.
            if (string.IsNullOrWhiteSpace(txc_customerName.Text))
            {
                lbl_status.ForeColor = Color.Red;
                lbl_status.Text = "ยังไม่ได้ตั้งชื่อลูกค้า — ให้ผู้ติดตั้งตั้งใน admin ก่อน";
            }

            // A previously saved key is prefilled so the user can see it and replace it.
            string stored = cs_license.GetStoredLicenseKey();
            if (!string.IsNullOrEmpty(stored))
            {
                txc_licenseKey.Text = stored;
            }

            // A licensed machine returns before UpdateTrialUi, so the trial controls stay hidden.
            // The green text set here also overwrites any missing-name warning set above.
            if (cs_license.IsLicensedOnThisMachine())
            {
                lbl_status.ForeColor = Color.Green;
                lbl_status.Text = "ลงทะเบียนแล้ว — สามารถเปลี่ยน License Key ได้";
                bt_trial.Visible = false;
                lbl_trialInfo.Visible = false;
                lbl_trialInfo.Text = "";
                return;
            }

            UpdateTrialUi();
        }

        /// <summary>
        /// GetTrialDaysRemaining returns -1 when no trial has been started, and only the start
        /// button is shown then. Any other value hides the button and shows lbl_trialInfo in the
        /// same 440×38 spot. For example, 5 gives orange text with 5 days left, while 0 or less
        /// gives the red expired message.
        /// </summary>
        private void UpdateTrialUi()
        {
            int days = cs_license.GetTrialDaysRemaining();
            if (days == -1)
            {
                bt_trial.Visible = true;
                // The designer text spells out the same number; change it with
                // cs_license.TrialDays.
                bt_trial.Text = "ทดลองใช้งาน " + cs_license.TrialDays + " วัน";
                lbl_trialInfo.Visible = false;
                lbl_trialInfo.Text = "";
                // The button and lbl_trialInfo share one rectangle, and the label was added to
                // Controls first, which puts it in front. The button is raised so it is drawn on
                // top.
                bt_trial.BringToFront();
            }
            else
            {
                bt_trial.Visible = false;
                lbl_trialInfo.Visible = true;
                if (days > 0)
                {
                    lbl_trialInfo.ForeColor = Color.DarkOrange;
                    lbl_trialInfo.Text = "กำลังทดลองใช้งาน : เหลือ " + days + " วัน";
                }
                else
                {
                    lbl_trialInfo.ForeColor = Color.Red;
                    lbl_trialInfo.Text = "หมดอายุทดลองใช้งานแล้ว กรุณาลงทะเบียน";
                }
            }
        }

        private void bt_copy_Click(object sender, EventArgs e)
        {
            // The check is on the displayed ID, but what gets copied is the full payload, not the
            // text box contents.
            if (string.IsNullOrEmpty(txc_machineId.Text)) return;
            Clipboard.SetText(cs_license.BuildRegistrationPayload()); // copy รวมบริษัท + Machine ID
            ShowMessageCopyComplete();
        }

        private void bt_qr_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(txc_machineId.Text)) return;
            // Opened modally with this form as owner and disposed by the using block after it
            // closes.
            using (frm_license_qr f = new frm_license_qr(cs_license.BuildRegistrationPayload()))
            {
                f.ShowDialog(this);
            }
        }

        private void bt_register_Click(object sender, EventArgs e)
        {
            // The key box upper-cases what is typed, so TryActivate receives an upper-cased,
            // trimmed key.
            string key = txc_licenseKey.Text.Trim();
            if (string.IsNullOrEmpty(key))
            {
                lbl_status.ForeColor = Color.Red;
                lbl_status.Text = "กรุณากรอก License Key";
                return;
            }

            string msg;
            // On failure the message from TryActivate is shown as is, and the dialog stays open
            // for another attempt.
            if (!cs_license.TryActivate(key, out msg))
            {
                lbl_status.ForeColor = Color.Red;
                lbl_status.Text = msg;
                return;
            }

            ShowMessageSaveComplete();
            DialogResult = DialogResult.OK;
            Close();
        }

        private void bt_close_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void bt_trial_Click(object sender, EventArgs e)
        {
            // False means a trial was already started. The UI is refreshed so the countdown or
            // expired text replaces the start button.
            if (!cs_license.StartTrial())
            {
                MessageBox.Show("เคยเริ่มทดลองใช้งานแล้ว", "แจ้งเตือน", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                UpdateTrialUi();
                return;
            }
            MessageBox.Show("เริ่มทดลองใช้งาน " + cs_license.TrialDays + " วันแล้ว", "ทดลองใช้งาน", MessageBoxButtons.OK, MessageBoxIcon.Information);
            // Starting a trial ends the dialog with OK, the same as a successful activation.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void ShowMessageCopyComplete()
        {
            MessageBox.Show("คัดลอกข้อมูลลงทะเบียนแล้ว — ส่งให้ผู้ขาย (มีชื่อลูกค้า + Machine ID)", "แจ้งเตือน", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void ShowMessageSaveComplete()
        {
            MessageBox.Show("ลงทะเบียนสำเร็จ!", "สำเร็จ", MessageBoxButtons.OK, MessageBoxIcon.Information);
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
        /// Layout only. Load later replaces the title text, and UpdateTrialUi rewrites the trial
        /// button text.
        /// </summary>
        private void InitializeComponent()
        {
            this.lbl_title = new System.Windows.Forms.Label();
            this.lbl_customerName = new System.Windows.Forms.Label();
            this.txc_customerName = new System.Windows.Forms.TextBox();
            this.lbl_machineId = new System.Windows.Forms.Label();
            this.txc_machineId = new System.Windows.Forms.TextBox();
            this.panel_machine = new System.Windows.Forms.Panel();
            this.bt_copy = new System.Windows.Forms.Button();
            this.bt_qr = new System.Windows.Forms.Button();
            this.lbl_key = new System.Windows.Forms.Label();
            this.txc_licenseKey = new System.Windows.Forms.TextBox();
            this.bt_register = new System.Windows.Forms.Button();
            this.bt_close = new System.Windows.Forms.Button();
            this.lbl_status = new System.Windows.Forms.Label();
            this.lbl_hint = new System.Windows.Forms.Label();
            this.bt_trial = new System.Windows.Forms.Button();
            this.lbl_trialInfo = new System.Windows.Forms.Label();
            this.panel_machine.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbl_title
            // 
            this.lbl_title.Font = new System.Drawing.Font("Tahoma", 13F, System.Drawing.FontStyle.Bold);
            this.lbl_title.Location = new System.Drawing.Point(0, 15);
            this.lbl_title.Name = "lbl_title";
            this.lbl_title.Size = new System.Drawing.Size(480, 26);
            this.lbl_title.TabIndex = 0;
            this.lbl_title.Text = "ลงทะเบียนโปรแกรม";
            this.lbl_title.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbl_customerName
            // 
            this.lbl_customerName.AutoSize = true;
            this.lbl_customerName.Font = new System.Drawing.Font("Tahoma", 10F);
            this.lbl_customerName.Location = new System.Drawing.Point(20, 48);
            this.lbl_customerName.Name = "lbl_customerName";
            this.lbl_customerName.Size = new System.Drawing.Size(72, 17);
            this.lbl_customerName.TabIndex = 14;
            this.lbl_customerName.Text = "ชื่อลูกค้า :";
            // 
            // txc_customerName
            // 
            this.txc_customerName.BackColor = System.Drawing.Color.LightYellow;
            this.txc_customerName.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.txc_customerName.Location = new System.Drawing.Point(20, 68);
            this.txc_customerName.Name = "txc_customerName";
            this.txc_customerName.ReadOnly = true;
            this.txc_customerName.Size = new System.Drawing.Size(440, 25);
            this.txc_customerName.TabIndex = 15;
            this.txc_customerName.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lbl_machineId
            // 
            this.lbl_machineId.AutoSize = true;
            this.lbl_machineId.Font = new System.Drawing.Font("Tahoma", 10F);
            this.lbl_machineId.Location = new System.Drawing.Point(20, 100);
            this.lbl_machineId.Name = "lbl_machineId";
            this.lbl_machineId.Size = new System.Drawing.Size(152, 17);
            this.lbl_machineId.TabIndex = 1;
            this.lbl_machineId.Text = "รหัสเครื่อง (Machine ID) :";
            // 
            // txc_machineId
            // 
            this.txc_machineId.BackColor = System.Drawing.Color.LightYellow;
            this.txc_machineId.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Bold);
            this.txc_machineId.Location = new System.Drawing.Point(0, 2);
            this.txc_machineId.Name = "txc_machineId";
            this.txc_machineId.ReadOnly = true;
            this.txc_machineId.Size = new System.Drawing.Size(240, 26);
            this.txc_machineId.TabIndex = 2;
            this.txc_machineId.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // panel_machine
            // 
            this.panel_machine.Controls.Add(this.bt_qr);
            this.panel_machine.Controls.Add(this.bt_copy);
            this.panel_machine.Controls.Add(this.txc_machineId);
            this.panel_machine.Location = new System.Drawing.Point(20, 120);
            this.panel_machine.Name = "panel_machine";
            this.panel_machine.Size = new System.Drawing.Size(420, 32);
            this.panel_machine.TabIndex = 13;
            // 
            // bt_copy
            // 
            this.bt_copy.Font = new System.Drawing.Font("Tahoma", 9F);
            this.bt_copy.Location = new System.Drawing.Point(248, 1);
            this.bt_copy.Name = "bt_copy";
            this.bt_copy.Size = new System.Drawing.Size(70, 28);
            this.bt_copy.TabIndex = 3;
            this.bt_copy.Text = "คัดลอก";
            this.bt_copy.UseVisualStyleBackColor = true;
            this.bt_copy.Click += new System.EventHandler(this.bt_copy_Click);
            // 
            // bt_qr
            // 
            this.bt_qr.BackColor = System.Drawing.Color.DimGray;
            this.bt_qr.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.bt_qr.ForeColor = System.Drawing.Color.White;
            this.bt_qr.Location = new System.Drawing.Point(324, 1);
            this.bt_qr.Name = "bt_qr";
            this.bt_qr.Size = new System.Drawing.Size(52, 28);
            this.bt_qr.TabIndex = 10;
            this.bt_qr.Text = "QR";
            this.bt_qr.UseVisualStyleBackColor = false;
            this.bt_qr.Click += new System.EventHandler(this.bt_qr_Click);
            // 
            // lbl_key
            // 
            this.lbl_key.AutoSize = true;
            this.lbl_key.Font = new System.Drawing.Font("Tahoma", 10F);
            this.lbl_key.Location = new System.Drawing.Point(20, 160);
            this.lbl_key.Name = "lbl_key";
            this.lbl_key.Size = new System.Drawing.Size(84, 17);
            this.lbl_key.TabIndex = 4;
            this.lbl_key.Text = "License Key :";
            // 
            // txc_licenseKey
            // 
            this.txc_licenseKey.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txc_licenseKey.Font = new System.Drawing.Font("Courier New", 12F);
            this.txc_licenseKey.Location = new System.Drawing.Point(20, 180);
            this.txc_licenseKey.Name = "txc_licenseKey";
            this.txc_licenseKey.Size = new System.Drawing.Size(440, 26);
            this.txc_licenseKey.TabIndex = 5;
            this.txc_licenseKey.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lbl_hint
            // 
            this.lbl_hint.Font = new System.Drawing.Font("Tahoma", 9F);
            this.lbl_hint.ForeColor = System.Drawing.Color.DimGray;
            this.lbl_hint.Location = new System.Drawing.Point(20, 213);
            this.lbl_hint.Size = new System.Drawing.Size(440, 44);
            this.lbl_hint.TabIndex = 9;
            this.lbl_hint.Text = "1) กด คัดลอก/QR ส่งชื่อลูกค้า + Machine ID ให้ผู้ขาย\r\n2) นำ License Key ที่ผูกชื่อลูกค้านี้มาใส่แล้วกด ลงทะเบียน";
            // 
            // bt_trial
            // 
            this.bt_trial.BackColor = System.Drawing.Color.ForestGreen;
            this.bt_trial.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.bt_trial.ForeColor = System.Drawing.Color.White;
            this.bt_trial.Location = new System.Drawing.Point(20, 260);
            this.bt_trial.Name = "bt_trial";
            this.bt_trial.Size = new System.Drawing.Size(440, 38);
            this.bt_trial.TabIndex = 11;
            this.bt_trial.Text = "ทดลองใช้งาน 15 วัน";
            this.bt_trial.UseVisualStyleBackColor = false;
            this.bt_trial.Click += new System.EventHandler(this.bt_trial_Click);
            // 
            // lbl_trialInfo
            // 
            this.lbl_trialInfo.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.lbl_trialInfo.Location = new System.Drawing.Point(20, 260);
            this.lbl_trialInfo.Name = "lbl_trialInfo";
            this.lbl_trialInfo.Size = new System.Drawing.Size(440, 38);
            this.lbl_trialInfo.TabIndex = 12;
            this.lbl_trialInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // bt_register
            // 
            this.bt_register.BackColor = System.Drawing.Color.SteelBlue;
            this.bt_register.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.bt_register.ForeColor = System.Drawing.Color.White;
            this.bt_register.Location = new System.Drawing.Point(20, 308);
            this.bt_register.Name = "bt_register";
            this.bt_register.Size = new System.Drawing.Size(140, 34);
            this.bt_register.TabIndex = 6;
            this.bt_register.Text = "ลงทะเบียน";
            this.bt_register.UseVisualStyleBackColor = false;
            this.bt_register.Click += new System.EventHandler(this.bt_register_Click);
            // 
            // bt_close
            // 
            this.bt_close.Font = new System.Drawing.Font("Tahoma", 9F);
            this.bt_close.Location = new System.Drawing.Point(320, 308);
            this.bt_close.Name = "bt_close";
            this.bt_close.Size = new System.Drawing.Size(140, 34);
            this.bt_close.TabIndex = 7;
            this.bt_close.Text = "ปิด";
            this.bt_close.UseVisualStyleBackColor = true;
            this.bt_close.Click += new System.EventHandler(this.bt_close_Click);
            // 
            // lbl_status
            // 
            this.lbl_status.Font = new System.Drawing.Font("Tahoma", 9F);
            this.lbl_status.Location = new System.Drawing.Point(20, 350);
            this.lbl_status.Name = "lbl_status";
            this.lbl_status.Size = new System.Drawing.Size(440, 30);
            this.lbl_status.TabIndex = 8;
            // 
            // frm_license_register
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(480, 385);
            this.Controls.Add(this.txc_customerName);
            this.Controls.Add(this.lbl_customerName);
            this.Controls.Add(this.lbl_status);
            this.Controls.Add(this.bt_close);
            this.Controls.Add(this.bt_register);
            this.Controls.Add(this.lbl_trialInfo);
            this.Controls.Add(this.bt_trial);
            this.Controls.Add(this.lbl_hint);
            this.Controls.Add(this.txc_licenseKey);
            this.Controls.Add(this.lbl_key);
            this.Controls.Add(this.panel_machine);
            this.Controls.Add(this.lbl_machineId);
            this.Controls.Add(this.lbl_title);
            this.Font = new System.Drawing.Font("Tahoma", 10F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frm_license_register";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ลงทะเบียน License";
            this.Load += new System.EventHandler(this.frm_license_register_Load);
            this.panel_machine.ResumeLayout(false);
            this.panel_machine.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
