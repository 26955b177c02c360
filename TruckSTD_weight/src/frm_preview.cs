/*
 * Loads a FastReport .frx file, fills it with a DataTable and named parameter values, and either
 * shows it in the embedded preview control or prints it directly. Callers queue parameter values
 * with Addformula before calling loadreport or print. BuildReport then loads the file, registers
 * the normalized and sorted data, binds the data bands, applies grouping, summary totals, the
 * queued parameters and the slip paper size, in that order. A preview keeps its report in
 * activeReport, which is replaced on each load and disposed when the form really closes. Printing
 * builds a separate report that is thrown away afterwards. Closing only hides the form unless the
 * static FlagTuaClose is true.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using FastReport;
using FastReport.Data;
using FastReport.Preview;

namespace TruckSTD_weight
{
    public class frm_preview : frm_temp
    {
        /// <summary>
        /// Shared by every instance: while it is false, closing any preview hides it instead of
        /// closing it.
        /// </summary>
        public static bool FlagTuaClose;
        public string FileName { get; private set; }
        /// <summary>
        /// Parameter values queued by Addformula, keyed case-insensitively with a leading "@"
        /// removed. They stay across loads and are applied to every report this instance builds.
        /// </summary>
        private readonly Dictionary<string, string> formulaValues = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// Owned by this form: disposed when replaced by PrepareActiveReport or when the form is
        /// actually closed.
        /// </summary>
        private FastReport.Report activeReport;
        /// <summary>
        /// With _slipPaper, set by loadreport or print before building, because
        /// ApplySlipPaperSizeIfNeeded reads both while the report is built.
        /// </summary>
        private string _slipPrinter;
        private string _slipPaper;

        public frm_preview(string filename)
        {
            InitializeComponent();
            FileName = cs_appPaths.ResolveReportFile(filename);
            FormClosing += new FormClosingEventHandler(frm_preview_FormClosing);
            // Release happens on FormClosed rather than FormClosing, because FormClosing may
            // cancel the close and only hide the form.
            FormClosed += (sender, args) => DisposeActiveReport();
        }

        /// <summary>
        /// Declared with 'new', so calls made through a plain Form reference skip the owner
        /// handling below.
        /// </summary>
        public new void Show()
        {
            ShowReportPreview(null);
        }

        public new void Show(IWin32Window owner)
        {
            ShowReportPreview(owner as Form);
        }

        /// <summary>
        /// An explicit owner wins, otherwise one is looked up; with an owner the preview is centred
        /// on screen. A minimized window is reset to maximized so a reused, hidden preview comes
        /// back visible.
        /// </summary>
        private void ShowReportPreview(Form explicitOwner)
        {
            var owner = explicitOwner ?? ResolvePreviewOwner();
            if (owner != null)
            {
                Owner = owner;
                StartPosition = FormStartPosition.CenterScreen;
            }

            if (WindowState == FormWindowState.Minimized)
                WindowState = FormWindowState.Maximized;

            if (owner != null)
                base.Show(owner);
            else
                base.Show();

            BringToFront();
            Activate();
            Focus();
            // Switching TopMost on and off lifts the window above others once without pinning it
            // on top.
            TopMost = true;
            TopMost = false;
        }

        /// <summary>
        /// When the active form is a preview, its owner is used instead, so previews opened from a
        /// preview attach to the same form. An MDI child or a frm_main is taken as is. Otherwise
        /// the first open frm_main is returned, else the active form, which may be null.
        /// </summary>
        private static Form ResolvePreviewOwner()
        {
            var owner = Form.ActiveForm;
            if (owner is frm_preview preview && preview.Owner != null)
                owner = preview.Owner;

            if (owner?.MdiParent != null)
                return owner;

            if (owner is frm_main)
                return owner;

            foreach (Form form in Application.OpenForms)
            {
                if (form is frm_main)
                    return form;
            }

            return owner;
        }

        public void loadreport(DataTable dt)
        {
            loadreport(dt, null, null);
        }

        public void loadreport(DataTable dt, string printerName, string paperCode)
        {
            _slipPrinter = printerName;
            _slipPaper = paperCode;
            try
            {
                // If building throws, the old report has already been disposed and activeReport
                // stays null; the error goes to a message box.
                PrepareActiveReport(dt);
                // The preview control is attached before Prepare so ShowPrepared renders into this
                // form's control.
                activeReport.Preview = previewControl1;
                activeReport.Prepare();
                activeReport.ShowPrepared();
                WindowState = FormWindowState.Maximized;
                previewControl1.RefreshReport();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        public void print(DataTable dt)
        {
            print(dt, null, null);
        }

        /// <summary>
        /// Uses its own report, not activeReport, so printing leaves an open preview untouched; the
        /// report is disposed right after Print. The print dialog is turned off so output goes
        /// straight to the configured printer.
        /// </summary>
        public void print(DataTable dt, string printerName, string paperCode)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                _slipPrinter = printerName;
                _slipPaper = paperCode;
                using (var report = BuildReport(dt))
                {
                    cs_slipPrintSettings.ApplyPrintSettings(
                        report,
                        string.IsNullOrWhiteSpace(printerName) ? _slipPrinter : printerName,
                        string.IsNullOrWhiteSpace(paperCode) ? _slipPaper : paperCode);
                    report.PrintSettings.ShowDialog = false;
                    report.Print();
                }
            }
            catch (Exception ex)
            {
                 MessageBox.Show(ex.Message, "print");
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        public void showcaption(string caption)
        {
            this.Text = caption;
        }

        public void Addformula(string formulaName, string value)
        {
            try
            {
                string normalizedName = NormalizeParameterName(formulaName);
                string normalizedValue = value ?? string.Empty;
                if (normalizedValue.Contains("\r\n"))
                    normalizedValue = normalizedValue.Replace("\r\n", " ");

                formulaValues[normalizedName] = normalizedValue;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Addformula");
            }
        }

        private void PrepareActiveReport(DataTable dt)
        {
            DisposeActiveReport();
            activeReport = BuildReport(dt);
        }

        /// <summary>
        /// A missing file triggers one attempt to create the default reports before
        /// FileNotFoundException is thrown. Formula values are applied after RegisterReportData, so
        /// a queued parameter with the same name as a summary total, such as f_total_count,
        /// overrides the computed total.
        /// </summary>
        private FastReport.Report BuildReport(DataTable dt)
        {
            if (!File.Exists(FileName))
                cs_reportBootstrap.EnsureDefaultReports();

            if (!File.Exists(FileName))
                throw new FileNotFoundException("ไม่พบไฟล์รายงาน", FileName);

            var report = new FastReport.Report();
            try
            {
                report.Load(FileName);
                RegisterReportData(report, dt, FileName);
                ApplyFormulaValues(report);
                ApplySlipPaperSizeIfNeeded(report);
            }
            catch
            {
                // A report that fails to build is released here; the caller only gets the error.
                report.Dispose();
                throw;
            }
            return report;
        }

        /// <summary>
        /// With a null table nothing is registered, bound, grouped or totalled. The data is
        /// registered as "RptData"; if that name cannot be looked up afterwards, it is registered
        /// again as "Data". The source is enabled so the report reads it.
        /// </summary>
        private static void RegisterReportData(FastReport.Report report, DataTable dt, string reportFileName)
        {
            if (dt == null)
                return;

            const string dataSourceName = "RptData";
            DataTable normalized = cs_reportDataMapper.Normalize(dt);
            normalized = cs_reportGrouping.SortForGroupedReport(normalized, reportFileName);

            report.RegisterData(normalized, dataSourceName);
            DataSourceBase dataSource = report.GetDataSource(dataSourceName);
            if (dataSource == null)
            {
                report.RegisterData(normalized, "Data");
                dataSource = report.GetDataSource("Data");
            }

            if (dataSource != null)
                dataSource.Enabled = true;

            BindDataBands(report, dataSource);
            cs_reportGrouping.ApplyGroupedReport(report, reportFileName);
            ApplySummaryTotalsIfNeeded(report, normalized, reportFileName);
        }

        /// <summary>
        /// Runs only for file names containing "report_weight". For "report_weight_out.frx" all
        /// seven parameters are set; for "report_weight_in.frx" only the count, weight_in and net
        /// totals are set. Weights use "N0", so 12345.6 becomes "12,346". The average is the price
        /// total divided by the row count, for example 300 over 4 rows gives 75, and it is 0 when
        /// there are no rows.
        /// </summary>
        private static void ApplySummaryTotalsIfNeeded(FastReport.Report report, DataTable data, string reportFileName)
        {
            string fileName = Path.GetFileName(reportFileName) ?? string.Empty;
            if (fileName.IndexOf("report_weight", StringComparison.OrdinalIgnoreCase) < 0 || data == null)
                return;

            int totalCount = data.Rows.Count;
            decimal totalWeightIn = 0;
            decimal totalNetWeight = 0;
            decimal totalWeightTare = 0;
            decimal totalWeightTotal = 0;
            decimal totalPrice = 0;

            foreach (DataRow row in data.Rows)
            {
                totalWeightIn += GetRowDecimal(row, "weight_in");
                totalNetWeight += GetRowDecimal(row, "net_weight");
                totalWeightTare += GetRowDecimal(row, "weight_tare");
                totalWeightTotal += GetRowDecimal(row, "weight_total");
                totalPrice += GetRowDecimal(row, "price");
            }

            report.SetParameterValue("f_total_count", totalCount.ToString(System.Globalization.CultureInfo.InvariantCulture));
            report.SetParameterValue("f_total_weight_in", totalWeightIn.ToString("N0", System.Globalization.CultureInfo.InvariantCulture));
            report.SetParameterValue("f_total_net_weight", totalNetWeight.ToString("N0", System.Globalization.CultureInfo.InvariantCulture));

            if (fileName.IndexOf("report_weight_out", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                decimal avg = totalCount > 0 ? totalPrice / totalCount : 0m;
                report.SetParameterValue("f_total_weight_tare", totalWeightTare.ToString("N0", System.Globalization.CultureInfo.InvariantCulture));
                report.SetParameterValue("f_total_weight_total", totalWeightTotal.ToString("N0", System.Globalization.CultureInfo.InvariantCulture));
                report.SetParameterValue("f_total_price", cs_priceDisplay.FormatNetPrice(totalPrice));
                report.SetParameterValue("f_avg", cs_priceDisplay.FormatNetPrice(avg));
            }
        }

        /// <summary>
        /// A missing column, null or DBNull counts as 0, and a decimal is returned as is. Any other
        /// value is parsed from its string form with NumberStyles.Any in the invariant culture, so
        /// "1,234.5" gives 1234.5 and text that does not parse gives 0.
        /// </summary>
        private static decimal GetRowDecimal(DataRow row, string columnName)
        {
            if (row == null || !row.Table.Columns.Contains(columnName))
                return 0;

            object value = row[columnName];
            if (value == null || value == DBNull.Value)
                return 0;

            if (value is decimal)
                return (decimal)value;

            decimal parsed;
            return decimal.TryParse(Convert.ToString(value), System.Globalization.NumberStyles.Any,
                System.Globalization.CultureInfo.InvariantCulture, out parsed)
                ? parsed
                : 0;
        }

        /// <summary>
        /// AllObjects covers nested objects too, so every DataBand on every page is bound to the
        /// same source.
        /// </summary>
        private static void BindDataBands(FastReport.Report report, DataSourceBase dataSource)
        {
            if (dataSource == null)
                return;

            foreach (ReportPage page in report.Pages)
            {
                foreach (Base baseObj in page.AllObjects)
                {
                    if (baseObj is DataBand band)
                        band.DataSource = dataSource;
                }
            }
        }

        private void ApplyFormulaValues(FastReport.Report report)
        {
            foreach (var item in formulaValues)
                report.SetParameterValue(item.Key, item.Value);
        }

        /// <summary>
        /// A report is treated as a slip when a paper code was passed or the file name starts with
        /// "slip_". A passed code wins; otherwise the file name chooses the default, so
        /// "slip_out.frx" with no code gets pro_slip_paper_out.
        /// </summary>
        private void ApplySlipPaperSizeIfNeeded(FastReport.Report report)
        {
            bool isSlipReport = !string.IsNullOrWhiteSpace(_slipPaper) || IsSlipReportFile(FileName);
            if (!isSlipReport)
                return;

            string paper = !string.IsNullOrWhiteSpace(_slipPaper)
                ? _slipPaper
                : ResolveDefaultSlipPaper(FileName);

            string printerName = _slipPrinter ?? string.Empty;
            foreach (ReportPage page in report.Pages)
                cs_slipPrintSettings.ApplyPaperSize(page, paper, printerName);
        }

        /// <summary>
        /// "out" names are checked before "in" names. For example, "report_weight_out.frx" gets the
        /// out paper, and any name that matches neither falls back to the in paper.
        /// </summary>
        private static string ResolveDefaultSlipPaper(string reportPath)
        {
            string fileName = Path.GetFileName(reportPath) ?? string.Empty;
            if (fileName.IndexOf("slip_out", StringComparison.OrdinalIgnoreCase) >= 0
                || fileName.IndexOf("weight_out", StringComparison.OrdinalIgnoreCase) >= 0)
                return cs_projct.pro_slip_paper_out;
            if (fileName.IndexOf("slip_in", StringComparison.OrdinalIgnoreCase) >= 0
                || fileName.IndexOf("weight_in", StringComparison.OrdinalIgnoreCase) >= 0)
                return cs_projct.pro_slip_paper_in;
            return cs_projct.pro_slip_paper_in;
        }

        private static bool IsSlipReportFile(string reportPath)
        {
            string fileName = Path.GetFileName(reportPath) ?? string.Empty;
            return fileName.StartsWith("slip_", StringComparison.OrdinalIgnoreCase);
        }

        private static string NormalizeParameterName(string formulaName)
        {
            // Null and empty names are returned unchanged.
            if (string.IsNullOrEmpty(formulaName))
                return formulaName;
            return formulaName.StartsWith("@", StringComparison.Ordinal) ? formulaName.Substring(1) : formulaName;
        }

        private void DisposeActiveReport()
        {
            if (activeReport != null)
            {
                activeReport.Dispose();
                activeReport = null;
            }
        }

        /// <summary>
        /// While FlagTuaClose is false the close is cancelled and the form hidden, so FormClosed
        /// does not fire and activeReport stays alive for the next Show.
        /// </summary>
        private void frm_preview_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                if (!FlagTuaClose)
                {
                    e.Cancel = true;
                    this.Hide();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "frm_ShowReport_FormClosing");
            }
        }

        #region Designer

        private System.ComponentModel.IContainer components;
        private PreviewControl previewControl1;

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
            this.previewControl1 = new FastReport.Preview.PreviewControl();
            this.SuspendLayout();
            // 
            // previewControl1
            // 
            this.previewControl1.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.previewControl1.Buttons = ((FastReport.PreviewButtons)(((((((((((((((FastReport.PreviewButtons.Print | FastReport.PreviewButtons.Open) 
            | FastReport.PreviewButtons.Save) 
            | FastReport.PreviewButtons.Email) 
            | FastReport.PreviewButtons.Find) 
            | FastReport.PreviewButtons.Zoom) 
            | FastReport.PreviewButtons.Outline) 
            | FastReport.PreviewButtons.PageSetup) 
            | FastReport.PreviewButtons.Edit) 
            | FastReport.PreviewButtons.Watermark) 
            | FastReport.PreviewButtons.Navigator) 
            | FastReport.PreviewButtons.Close) 
            | FastReport.PreviewButtons.CopyPage) 
            | FastReport.PreviewButtons.DeletePage) 
            | FastReport.PreviewButtons.About)));
            this.previewControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.previewControl1.Font = new System.Drawing.Font("Tahoma", 8F);
            this.previewControl1.Location = new System.Drawing.Point(0, 0);
            this.previewControl1.Name = "previewControl1";
            this.previewControl1.Size = new System.Drawing.Size(800, 367);
            this.previewControl1.TabIndex = 0;
            this.previewControl1.UIStyle = (FastReport.Utils.UIStyle)10;
            // 
            // frm_preview
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 367);
            this.Controls.Add(this.previewControl1);
            this.Name = "frm_preview";
            this.Text = "แสดงรายงาน";
            this.ResumeLayout(false);
        }
    }
}
