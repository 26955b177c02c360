/*
 * Lists every .frx file under the report folder, including subfolders, and lets the user open one
 * in the FastReport designer, preview it, open the folder or create the default reports. Each
 * refresh first makes sure the runtime folders and default reports exist, then scans the folder
 * again. Each list item holds a relative display path and the full path joined by "  →  ".
 * GetSelectedReportPath splits an item on that separator to get the path back.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using FastReport;

namespace TruckSTD_weight
{
    public class frm_report_editor : frm_temp
    {
        public frm_report_editor()
        {
            InitializeComponent();
        }

        private void frm_report_editor_Load(object sender, EventArgs e)
        {
            EnsureReportsAndRefresh(true);
        }

        /// <summary>
        /// The empty-list warning appears only when showEmptyWarning is true. It prefers the
        /// bootstrap error summary over the generic not-found text. When files exist and the
        /// bootstrap created some, the hint label shows how many; the refresh button passes false.
        /// </summary>
        private void EnsureReportsAndRefresh(bool showEmptyWarning)
        {
            cs_appPaths.EnsureRuntimeFolders();
            cs_reportBootstrap.EnsureDefaultReports();
            LoadReportList();

            if (lstReports.Items.Count == 0 && showEmptyWarning)
            {
                string detail = string.IsNullOrEmpty(cs_reportBootstrap.LastErrorSummary)
                    ? "ไม่พบไฟล์ .frx ใน " + cs_appPaths.ReportPath
                    : cs_reportBootstrap.LastErrorSummary;
                ShowWarning(
                    "ยังไม่มีไฟล์รายงาน FastReport\n\n" + detail +
                    "\n\nกดปุ่ม \"สร้างรายงานเริ่มต้น\" หรือ Build โปรแกรมใหม่",
                    "แจ้งเตือน");
            }
            else if (cs_reportBootstrap.LastCreatedCount > 0)
            {
                lblHint.Text = "สร้าง/อัปเดตรายงาน " + cs_reportBootstrap.LastCreatedCount.ToString() +
                    " ไฟล์ — ดับเบิลคลิกเพื่อเปิด designer";
            }
        }

        private void LoadReportList()
        {
            lstReports.Items.Clear();
            if (!Directory.Exists(cs_appPaths.ReportPath))
                return;

            // Paths are sorted case-insensitively. The root prefix and leading separators are
            // removed for display, so root\sub\a.frx is listed as "sub\a.frx  →  " followed by the
            // full path.
            string[] files = Directory.GetFiles(cs_appPaths.ReportPath, "*.frx", SearchOption.AllDirectories)
                .OrderBy(path => path, StringComparer.OrdinalIgnoreCase)
                .ToArray();

            foreach (string fullPath in files)
            {
                string displayPath = fullPath;
                if (fullPath.StartsWith(cs_appPaths.ReportPath, StringComparison.OrdinalIgnoreCase))
                    displayPath = fullPath.Substring(cs_appPaths.ReportPath.Length).TrimStart('\\', '/');

                lstReports.Items.Add(displayPath + "  →  " + fullPath);
            }

            lblFolder.Text = "โฟลเดอร์: " + cs_appPaths.ReportPath + "  (พบ " + lstReports.Items.Count.ToString() + " ไฟล์ .frx)";
        }

        /// <summary>
        /// Returns null after a warning when nothing is selected. The last piece after the
        /// separator is the full path.
        /// </summary>
        private string GetSelectedReportPath()
        {
            if (lstReports.SelectedItem == null)
            {
                ShowWarning("กรุณาเลือกไฟล์รายงาน", "แจ้งเตือน");
                return null;
            }

            string selected = lstReports.SelectedItem.ToString();
            string[] parts = selected.Split(new string[] { "  →  " }, StringSplitOptions.None);
            return parts[parts.Length - 1].Trim();
        }

        private void bt_edit_Click(object sender, EventArgs e)
        {
            string reportPath = GetSelectedReportPath();
            if (string.IsNullOrEmpty(reportPath))
                return;

            try
            {
                using (FastReport.Report report = new FastReport.Report())
                {
                    report.Load(reportPath);
                    // The report is saved back to the same file only when Design returns true,
                    // which marks a modified report.
                    if (report.Design(true))
                    {
                        report.Save(reportPath);
                        ShowMessageSaveComplete();
                    }
                }
            }
            catch (Exception ex)
            {
                ShowError(ex.Message, "แก้ไขรายงาน");
            }
        }

        private void bt_preview_Click(object sender, EventArgs e)
        {
            string reportPath = GetSelectedReportPath();
            if (string.IsNullOrEmpty(reportPath))
                return;

            try
            {
                // The report is loaded into a temporary object that is disposed once Show returns.
                using (FastReport.Report report = new FastReport.Report())
                {
                    report.Load(reportPath);
                    report.Show();
                }
            }
            catch (Exception ex)
            {
                ShowError(ex.Message, "ดูตัวอย่างรายงาน");
            }
        }

        private void bt_openFolder_Click(object sender, EventArgs e)
        {
            cs_appPaths.EnsureRuntimeFolders();
            Process.Start("explorer.exe", cs_appPaths.ReportPath);
        }

        private void bt_refresh_Click(object sender, EventArgs e)
        {
            EnsureReportsAndRefresh(false);
        }

        /// <summary>
        /// Runs the same refresh as loading the form, warning included, and confirms only when the
        /// list is not empty.
        /// </summary>
        private void bt_create_Click(object sender, EventArgs e)
        {
            EnsureReportsAndRefresh(true);
            if (lstReports.Items.Count > 0)
                ShowMessageSaveComplete();
        }

        private void bt_close_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void lstReports_DoubleClick(object sender, EventArgs e)
        {
            // A double-click behaves exactly like the edit button.
            bt_edit_Click(sender, e);
        }

        #region Designer

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ListBox lstReports;
        private System.Windows.Forms.Button bt_edit;
        private System.Windows.Forms.Button bt_preview;
        private System.Windows.Forms.Button bt_openFolder;
        private System.Windows.Forms.Button bt_refresh;
        private System.Windows.Forms.Button bt_create;
        private System.Windows.Forms.Button bt_close;
        private System.Windows.Forms.Label lblFolder;
        private System.Windows.Forms.Label lblHint;

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.components?.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lstReports = new System.Windows.Forms.ListBox();
            this.bt_edit = new System.Windows.Forms.Button();
            this.bt_preview = new System.Windows.Forms.Button();
            this.bt_openFolder = new System.Windows.Forms.Button();
            this.bt_refresh = new System.Windows.Forms.Button();
            this.bt_create = new System.Windows.Forms.Button();
            this.bt_close = new System.Windows.Forms.Button();
            this.lblFolder = new System.Windows.Forms.Label();
            this.lblHint = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lstReports
            // 
            this.lstReports.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lstReports.Font = new System.Drawing.Font("Tahoma", 10F);
            this.lstReports.FormattingEnabled = true;
            this.lstReports.ItemHeight = 16;
            this.lstReports.Location = new System.Drawing.Point(12, 58);
            this.lstReports.Name = "lstReports";
            this.lstReports.Size = new System.Drawing.Size(760, 372);
            this.lstReports.TabIndex = 0;
            this.lstReports.DoubleClick += new System.EventHandler(this.lstReports_DoubleClick);
            // 
            // bt_edit
            // 
            this.bt_edit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.bt_edit.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.bt_edit.Location = new System.Drawing.Point(12, 446);
            this.bt_edit.Name = "bt_edit";
            this.bt_edit.Size = new System.Drawing.Size(140, 36);
            this.bt_edit.TabIndex = 1;
            this.bt_edit.Text = "แก้ไขรายงาน";
            this.bt_edit.UseVisualStyleBackColor = true;
            this.bt_edit.Click += new System.EventHandler(this.bt_edit_Click);
            // 
            // bt_preview
            // 
            this.bt_preview.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.bt_preview.Font = new System.Drawing.Font("Tahoma", 10F);
            this.bt_preview.Location = new System.Drawing.Point(158, 446);
            this.bt_preview.Name = "bt_preview";
            this.bt_preview.Size = new System.Drawing.Size(120, 36);
            this.bt_preview.TabIndex = 2;
            this.bt_preview.Text = "ดูตัวอย่าง";
            this.bt_preview.UseVisualStyleBackColor = true;
            this.bt_preview.Click += new System.EventHandler(this.bt_preview_Click);
            // 
            // bt_openFolder
            // 
            this.bt_openFolder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.bt_openFolder.Font = new System.Drawing.Font("Tahoma", 10F);
            this.bt_openFolder.Location = new System.Drawing.Point(284, 446);
            this.bt_openFolder.Name = "bt_openFolder";
            this.bt_openFolder.Size = new System.Drawing.Size(140, 36);
            this.bt_openFolder.TabIndex = 3;
            this.bt_openFolder.Text = "เปิดโฟลเดอร์";
            this.bt_openFolder.UseVisualStyleBackColor = true;
            this.bt_openFolder.Click += new System.EventHandler(this.bt_openFolder_Click);
            // 
            // bt_refresh
            // 
            this.bt_refresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.bt_refresh.Font = new System.Drawing.Font("Tahoma", 10F);
            this.bt_refresh.Location = new System.Drawing.Point(430, 446);
            this.bt_refresh.Name = "bt_refresh";
            this.bt_refresh.Size = new System.Drawing.Size(100, 36);
            this.bt_refresh.TabIndex = 4;
            this.bt_refresh.Text = "รีเฟรช";
            this.bt_refresh.UseVisualStyleBackColor = true;
            this.bt_refresh.Click += new System.EventHandler(this.bt_refresh_Click);
            // 
            // bt_create
            // 
            this.bt_create.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.bt_create.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.bt_create.Location = new System.Drawing.Point(536, 446);
            this.bt_create.Name = "bt_create";
            this.bt_create.Size = new System.Drawing.Size(130, 36);
            this.bt_create.TabIndex = 6;
            this.bt_create.Text = "สร้างรายงานเริ่มต้น";
            this.bt_create.UseVisualStyleBackColor = true;
            this.bt_create.Click += new System.EventHandler(this.bt_create_Click);
            // 
            // bt_close
            // 
            this.bt_close.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bt_close.Font = new System.Drawing.Font("Tahoma", 10F);
            this.bt_close.Location = new System.Drawing.Point(672, 446);
            this.bt_close.Name = "bt_close";
            this.bt_close.Size = new System.Drawing.Size(100, 36);
            this.bt_close.TabIndex = 5;
            this.bt_close.Text = "ปิด";
            this.bt_close.UseVisualStyleBackColor = true;
            this.bt_close.Click += new System.EventHandler(this.bt_close_Click);
            // 
            // lblFolder
            // 
            this.lblFolder.AutoSize = true;
            this.lblFolder.Font = new System.Drawing.Font("Tahoma", 9F);
            this.lblFolder.Location = new System.Drawing.Point(12, 9);
            this.lblFolder.Name = "lblFolder";
            this.lblFolder.Size = new System.Drawing.Size(55, 14);
            this.lblFolder.TabIndex = 6;
            this.lblFolder.Text = "โฟลเดอร์:";
            // 
            // lblHint
            // 
            this.lblHint.AutoSize = true;
            this.lblHint.Font = new System.Drawing.Font("Tahoma", 9F);
            this.lblHint.ForeColor = System.Drawing.Color.DimGray;
            this.lblHint.Location = new System.Drawing.Point(12, 30);
            this.lblHint.Name = "lblHint";
            this.lblHint.Size = new System.Drawing.Size(430, 14);
            this.lblHint.TabIndex = 7;
            this.lblHint.Text = "ไฟล์รายงาน .frx อยู่ที่ C:\\DALVODEX\\REPORT — ดับเบิลคลิกรายการเพื่อเปิดต designer";
            // 
            // frm_report_editor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 491);
            this.Controls.Add(this.lblHint);
            this.Controls.Add(this.lblFolder);
            this.Controls.Add(this.bt_close);
            this.Controls.Add(this.bt_create);
            this.Controls.Add(this.bt_refresh);
            this.Controls.Add(this.bt_openFolder);
            this.Controls.Add(this.bt_preview);
            this.Controls.Add(this.bt_edit);
            this.Controls.Add(this.lstReports);
            this.MinimumSize = new System.Drawing.Size(640, 420);
            this.Name = "frm_report_editor";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "แก้ไขรายงาน FastReport";
            this.Load += new System.EventHandler(this.frm_report_editor_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
