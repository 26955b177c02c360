/*
 * Shows the tblISO report ids and, on request, runs cs_showreport.MigrateIsoReportIds. It then
 * reports the ids before and after, with the number of .rpt ids that went away. Success is judged
 * only from the table read back, not from the migration call.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace TruckSTD_weight
{
    /// <summary>
    /// Runs the legacy migration the program holds, cs_showreport.MigrateIsoReportIds (tblISO report
    /// ids from Crystal .rpt to FastReport .frx), and shows the ids before and after. Opened through
    /// frm_password("frm_migrate_legacy").
    /// </summary>
    public class frm_migrateLegacyData : frm_temp
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lb_detail;
        private System.Windows.Forms.TextBox txt_result;
        private System.Windows.Forms.Button bt_run;
        private System.Windows.Forms.Button bt_exit;

        public frm_migrateLegacyData()
        {
            InitializeComponent();
        }

        private void frm_migrateLegacyData_Load(object sender, EventArgs e)
        {
            try
            {
                // An error reading tblISO on open leaves the box empty and is shown through
                // ShowError.
                txt_result.Text = "tblISO iso_id ปัจจุบัน:" + Environment.NewLine + string.Join(Environment.NewLine, ReadIsoIds());
            }
            catch (Exception ex)
            {
                ShowError(ex.Message, "frm_migrateLegacyData_Load");
            }
        }

        private List<string> ReadIsoIds()
        {
            DataTable dt = new DataTable();
            // Sorting by iso_id lists before and after in the same order. A NULL id is added as an
            // empty string.
            cnn.GetTable("SELECT iso_id FROM tblISO ORDER BY iso_id", ref dt);
            List<string> ids = new List<string>();
            foreach (DataRow row in dt.Rows)
            {
                ids.Add(row["iso_id"].ToString());
            }
            return ids;
        }

        private static int CountRpt(List<string> ids)
        {
            int count = 0;
            foreach (string id in ids)
            {
                // This is a case-insensitive suffix test: "A.RPT" counts, while "a.rpt " with a
                // trailing space does not.
                if (id.EndsWith(".rpt", StringComparison.OrdinalIgnoreCase))
                {
                    count++;
                }
            }
            return count;
        }

        private void bt_run_Click(object sender, EventArgs e)
        {
            try
            {
                List<string> before = ReadIsoIds();
                // MigrateIsoReportIds swallows its own errors, so what it did is read back from
                // the table: the .rpt ids left over are the rows it did not change.
                cs_showreport.MigrateIsoReportIds();
                List<string> after = ReadIsoIds();
                int rptBefore = CountRpt(before);
                int rptAfter = CountRpt(after);
                string nl = Environment.NewLine;
                // The changed count is a net difference. For example, 5 .rpt ids before and 3
                // after report 2 changed and 3 left.
                txt_result.Text = "ก่อน:" + nl + string.Join(nl, before) + nl + nl +
                    "หลัง:" + nl + string.Join(nl, after) + nl + nl +
                    "เปลี่ยน .rpt เป็น .frx: " + (rptBefore - rptAfter).ToString() + " แถว" +
                    (rptAfter > 0 ? nl + "ยังเหลือ .rpt: " + rptAfter.ToString() + " แถว" : "");
                // Any .rpt left gives a warning instead of the completion message. A second run
                // over a migrated table shows 0 changed and completes.
                if (rptAfter > 0)
                {
                    ShowWarning("ย้ายข้อมูลไม่ครบ ยังเหลือ .rpt " + rptAfter.ToString() + " แถว");
                }
                else
                {
                    ShowMessageUpdateComplete();
                }
            }
            catch (Exception ex)
            {
                ShowError(ex.Message, "ย้ายข้อมูลเก่า");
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

        private void InitializeComponent()
        {
            this.lb_detail = new System.Windows.Forms.Label();
            this.txt_result = new System.Windows.Forms.TextBox();
            this.bt_run = new System.Windows.Forms.Button();
            this.bt_exit = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lb_detail
            // 
            this.lb_detail.AutoSize = true;
            this.lb_detail.Location = new System.Drawing.Point(12, 12);
            this.lb_detail.Name = "lb_detail";
            this.lb_detail.Text = "เปลี่ยนรหัสรายงานเลขที่เอกสาร (tblISO) จาก .rpt เป็น .frx";
            // 
            // txt_result
            // 
            this.txt_result.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txt_result.Location = new System.Drawing.Point(12, 38);
            this.txt_result.Multiline = true;
            this.txt_result.Name = "txt_result";
            this.txt_result.ReadOnly = true;
            this.txt_result.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txt_result.Size = new System.Drawing.Size(460, 300);
            this.txt_result.TabIndex = 2;
            // 
            // bt_run
            // 
            this.bt_run.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bt_run.Location = new System.Drawing.Point(252, 346);
            this.bt_run.Name = "bt_run";
            this.bt_run.Size = new System.Drawing.Size(124, 32);
            this.bt_run.TabIndex = 0;
            this.bt_run.Text = "เริ่มย้ายข้อมูล";
            this.bt_run.UseVisualStyleBackColor = true;
            this.bt_run.Click += new System.EventHandler(this.bt_run_Click);
            // 
            // bt_exit
            // 
            this.bt_exit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bt_exit.Location = new System.Drawing.Point(382, 346);
            this.bt_exit.Name = "bt_exit";
            this.bt_exit.Size = new System.Drawing.Size(90, 32);
            this.bt_exit.TabIndex = 1;
            this.bt_exit.Text = "ปิด";
            this.bt_exit.UseVisualStyleBackColor = true;
            this.bt_exit.Click += new System.EventHandler(this.bt_exit_Click);
            // 
            // frm_migrateLegacyData
            // 
            this.ClientSize = new System.Drawing.Size(484, 388);
            this.Controls.Add(this.lb_detail);
            this.Controls.Add(this.txt_result);
            this.Controls.Add(this.bt_run);
            this.Controls.Add(this.bt_exit);
            this.Font = new System.Drawing.Font("Tahoma", 10F);
            this.Name = "frm_migrateLegacyData";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ย้ายข้อมูลเก่า";
            this.Load += new System.EventHandler(this.frm_migrateLegacyData_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
