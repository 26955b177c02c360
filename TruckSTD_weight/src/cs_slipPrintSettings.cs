/*
 * Resolves which slip report template, printer and paper size to use for inbound and outbound
 * weighing slips, fills WinForms combo boxes for choosing them, and hands the chosen template and
 * data to frm_preview to print or load. Templates are found by scanning *.frx files under
 * cs_appPaths.ReportPath, skipping the top-level Master folder and keeping only names that begin
 * with "slip_". Saved choices from cs_projct are normalised and fall back to a per-direction
 * default. A paper code is either one of three fixed codes handled by cs_reportBootstrap, or
 * "SYS:" plus a printer's own paper name, whose size is read from the printer and converted to
 * millimetres.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing.Printing;
using System.IO;
using System.Linq;

namespace TruckSTD_weight
{
    /// <summary>
    /// ตั้งค่าพิมพ์ชิ้งไลป์ (เครื่องพิมพ์ / ขนาดกระดาษ / รายงาน)
    /// </summary>
    public static class cs_slipPrintSettings
    {
        public const string PaperA4 = "A4";
        public const string PaperHalf = "HALF";
        public const string PaperThird = "THIRD";
        /// <summary>
        /// Marks codes that name a paper size reported by the printer rather than a fixed code;
        /// e.g. a printer's "Letter" is stored as "SYS:Letter", and ApplyPaperSize strips the
        /// prefix before the lookup.
        /// </summary>
        private const string SystemPaperPrefix = "SYS:";

        #region ค่ากลาง VIP

        public static string DefaultSlipInPath => GetDefaultSlipPath(false);
        public static string DefaultSlipOutPath => GetDefaultSlipPath(true);

        /// <summary>
        /// The "version1" folder is used only when VIP_versionproject is exactly "4.4", and any
        /// other value gives "version2"; e.g. isOut true under 4.4 gives
        /// ReportPath\version1\slip_out.frx. The path is built without checking that the file
        /// exists.
        /// </summary>
        public static string GetDefaultSlipPath(bool isOut)
        {
            string folder = cs_projct.VIP_versionproject == "4.4" ? "version1" : "version2";
            string fileName = isOut ? "slip_out.frx" : "slip_in.frx";
            return Path.Combine(cs_appPaths.ReportPath, folder, fileName);
        }

        public static string DefaultPaperCode => PaperHalf;

        /// <summary>
        /// Only the file name is tested, not its folders, so a slip_ file in any subfolder counts;
        /// null becomes an empty name and returns false.
        /// </summary>
        public static bool IsSlipTemplateFile(string fullPath)
        {
            string fileName = Path.GetFileName(fullPath ?? string.Empty);
            return fileName.StartsWith("slip_", StringComparison.OrdinalIgnoreCase);
        }

        public static IEnumerable<string> EnumerateSlipReportFiles()
        {
            foreach (string file in EnumerateReportFiles())
            {
                if (IsSlipTemplateFile(file))
                    yield return file;
            }
        }

        /// <summary>
        /// Keeps the normalised path when it is an existing slip template, otherwise uses the
        /// direction's default if that file exists, otherwise returns the normalised path anyway,
        /// which may be empty or missing, so callers still check File.Exists.
        /// </summary>
        public static string NormalizeSlipSelection(string path, bool isOut)
        {
            string normalized = NormalizeReportPath(path);
            if (IsSlipTemplateFile(normalized) && File.Exists(normalized))
                return normalized;

            string fallback = isOut ? DefaultSlipOutPath : DefaultSlipInPath;
            return File.Exists(fallback) ? fallback : normalized;
        }

        /// <summary>
        /// Lazy iterator: Directory.GetFiles runs on first enumeration and walks all subfolders,
        /// and a missing root yields nothing instead of throwing.
        /// </summary>
        public static IEnumerable<string> EnumerateReportFiles()
        {
            string root = cs_appPaths.ReportPath;
            if (!Directory.Exists(root))
                yield break;

            foreach (string file in Directory.GetFiles(root, "*.frx", SearchOption.AllDirectories))
            {
                if (IsSkippedReportPath(file))
                    continue;
                yield return file;
            }
        }

        public static void FillReportCombo(
           System.Windows.Forms.ComboBox combo,
           string selectedPath,
           bool isOut)
        {
            if (combo == null)
                return;

            combo.BeginUpdate();
            combo.Items.Clear();
            // Sorting is by file name alone, ignoring case, so templates with the same name in
            // different folders end up next to each other.
            foreach (string file in EnumerateSlipReportFiles()
                .OrderBy(Path.GetFileName, StringComparer.OrdinalIgnoreCase))
            {
                combo.Items.Add(new ReportOption(file));
            }

            // The saved path goes through NormalizeSlipSelection first, so a missing saved file
            // falls back to the default template before matching.
            SelectReportCombo(combo, NormalizeSlipSelection(selectedPath, isOut), isOut);
            combo.EndUpdate();
        }

        public static void FillPrinterCombo(
            System.Windows.Forms.ComboBox combo,
            string selectedPrinter)
        {
            if (combo == null)
                return;

            combo.BeginUpdate();
            combo.Items.Clear();
            // The empty first entry stands for no printer; SelectComboText falls back to index 0,
            // so an unknown saved printer shows blank instead of some other printer.
            combo.Items.Add(string.Empty);
            foreach (string printer in PrinterSettings.InstalledPrinters)
                combo.Items.Add(printer);

            SelectComboText(combo, selectedPrinter ?? string.Empty);
            combo.EndUpdate();
        }

        public static void FillPaperCombo(
            System.Windows.Forms.ComboBox combo,
            string printerName,
            string selectedCode)
        {
            if (combo == null)
                return;

            combo.BeginUpdate();
            combo.Items.Clear();
            // The fixed options are added first and in this order; SelectPaperCombo's fallback to
            // index 1 depends on HALF being second.
            combo.Items.Add(new PaperOption(PaperA4, "A4 (210 x 297 mm)"));
            combo.Items.Add(new PaperOption(PaperHalf, "A5 / ครึ่ง A4 (210 x 148 mm)"));
            combo.Items.Add(new PaperOption(PaperThird, "DL / 1/3 A4 (210 x 99 mm)"));

            if (!string.IsNullOrWhiteSpace(printerName))
            {
                try
                {
                    var ps = new PrinterSettings { PrinterName = printerName };
                    var known = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
                    {
                        PaperA4,
                        PaperHalf,
                        PaperThird
                    };
                    foreach (PaperSize size in ps.PaperSizes)
                    {
                        if (size == null || string.IsNullOrWhiteSpace(size.PaperName))
                            continue;
                        string code = SystemPaperPrefix + size.PaperName;
                        // Add fails for a code already in the set, so a paper name the driver
                        // reports twice (ignoring case) is listed once.
                        if (!known.Add(code))
                            continue;
                        combo.Items.Add(new PaperOption(
                            code,
                            FormatSystemPaperLabel(size)));
                    }
                }
                catch
                {
                    // เครื่องพิมพ์บางเครื่องอ่าน PaperSizes ไม่ได้ ใช้เฉพาะตัวเลือก VIP ด้านบน
                }
            }

            SelectPaperCombo(combo, selectedCode);
            combo.EndUpdate();
        }

        public static string GetReportPathFromCombo(System.Windows.Forms.ComboBox combo)
        {
            var option = combo?.SelectedItem as ReportOption;
            return option?.FullPath ?? string.Empty;
        }

        /// <summary>
        /// When no PaperOption is selected, the trimmed combo text is returned, so a typed code
        /// passes through as is.
        /// </summary>
        public static string GetPaperCodeFromCombo(System.Windows.Forms.ComboBox combo)
        {
            var option = combo?.SelectedItem as PaperOption;
            if (option != null)
                return option.Code;
            return (combo?.Text ?? string.Empty).Trim();
        }

        /// <summary>
        /// Blank or whitespace input returns empty without calling ResolveReportFile.
        /// </summary>
        public static string NormalizeReportPath(string path)
        {
            string p = (path ?? string.Empty).Trim();
            if (string.IsNullOrEmpty(p))
                return string.Empty;
            return cs_appPaths.ResolveReportFile(p);
        }

        public static string ResolveSlipReportPath(bool isOut)
        {
            string saved = isOut ? cs_projct.pro_slip_file_out : cs_projct.pro_slip_file_in;
            return NormalizeSlipSelection(saved, isOut);
        }

        public static string ResolveSlipPrinter(bool isOut)
        {
            if (!isOut)
                return (cs_projct.pro_slip_printer_in ?? string.Empty).Trim();

            return (cs_projct.pro_slip_printer_out ?? string.Empty).Trim();
        }

        /// <summary>
        /// A saved value that is empty or only whitespace counts as unset and gives HALF.
        /// </summary>
        public static string ResolveSlipPaper(bool isOut)
        {
            string paper = isOut ? cs_projct.pro_slip_paper_out : cs_projct.pro_slip_paper_in;
            paper = (paper ?? string.Empty).Trim();
            if (!string.IsNullOrEmpty(paper))
                return paper;
            return DefaultPaperCode;
        }

        public static void ApplyPaperSize(
            FastReport.ReportPage page,
            string paperCode,
            string printerName)
        {
            if (page == null)
                return;

            // Only a null code is replaced by the default here; ApplyPrintSettings swaps blank
            // codes before calling. The prefix check ignores case, so "sys:Letter" also takes the
            // printer path.
            string code = (paperCode ?? DefaultPaperCode).Trim();
            if (code.StartsWith(SystemPaperPrefix, StringComparison.OrdinalIgnoreCase))
            {
                ApplySystemPaperSize(
                    page,
                    printerName,
                    code.Substring(SystemPaperPrefix.Length));
                return;
            }

            cs_reportBootstrap.ApplySlipPaperSize(page, code);
        }

        public static void ApplyPrintSettings(
            FastReport.Report report,
            string printerName,
            string paperCode)
        {
            if (report == null)
                return;

            string printer = (printerName ?? string.Empty).Trim();
            string paper = string.IsNullOrWhiteSpace(paperCode)
                ? DefaultPaperCode
                : paperCode.Trim();

            // Pages are sized even when no printer is given; the early return then leaves
            // PrintSettings untouched, while a named printer turns the dialog off so printing goes
            // straight to it.
            foreach (FastReport.ReportPage page in report.Pages)
                ApplyPaperSize(page, paper, printer);

            if (string.IsNullOrEmpty(printer))
                return;

            report.PrintSettings.ShowDialog = false;
            report.PrintSettings.Printer = printer;
        }

        public static bool ExecuteSlip(
           string reportPath,
           DataTable data,
           Action<frm_preview> applyFormulas,
           bool directPrint,
           bool showForm,
           string printerName,
           string paperCode)
        {
            string path = NormalizeReportPath(reportPath);
            // Returns false before any form is created when the path is blank or missing or the
            // data is null or has no rows.
            if (string.IsNullOrEmpty(path)
                || !File.Exists(path)
                || data == null
                || data.Rows.Count == 0)
            {
                return false;
            }

            var frm = new frm_preview(path);
            // Runs before print or loadreport so whatever the callback sets on the form is in
            // place when the report is built.
            applyFormulas?.Invoke(frm);
            if (directPrint)
            {
                frm.print(data, printerName, paperCode);
            }
            else
            {
                frm.loadreport(data, printerName, paperCode);
                // showForm is only looked at in the non-direct branch; true here means the form
                // was created and called, not that printing succeeded.
                if (showForm)
                    frm.Show();
            }
            return true;
        }

        private static void ApplySystemPaperSize(
            FastReport.ReportPage page,
            string printerName,
            string paperName)
        {
            // When the printer no longer offers that paper or cannot be read, the page falls back
            // to the HALF size through cs_reportBootstrap.
            PaperSize size = FindPrinterPaperSize(printerName, paperName);
            if (size == null)
            {
                cs_reportBootstrap.ApplySlipPaperSize(page, DefaultPaperCode);
                return;
            }

            page.PaperWidth = HundredthsInchToMm(size.Width);
            page.PaperHeight = HundredthsInchToMm(size.Height);
        }

        /// <summary>
        /// Returns the first case-insensitive name match; a blank printer or paper name returns
        /// null without querying the printer.
        /// </summary>
        private static PaperSize FindPrinterPaperSize(string printerName, string paperName)
        {
            if (string.IsNullOrWhiteSpace(printerName) || string.IsNullOrWhiteSpace(paperName))
                return null;

            try
            {
                var ps = new PrinterSettings { PrinterName = printerName };
                foreach (PaperSize size in ps.PaperSizes)
                {
                    if (size != null && string.Equals(
                        size.PaperName,
                        paperName,
                        StringComparison.OrdinalIgnoreCase))
                    {
                        return size;
                    }
                }
            }
            catch
            {
                // เครื่องพิมพ์ไม่ตอบ fallback กลับไป A5
            }

            return null;
        }

        /// <summary>
        /// Width and Height of PaperSize are hundredths of an inch; e.g. 827 gives 8.27 × 25.4 =
        /// 210.058 mm, the A4 width.
        /// </summary>
        private static float HundredthsInchToMm(int hundredthsInch)
        {
            return hundredthsInch / 100f * 25.4f;
        }

        private static string FormatSystemPaperLabel(PaperSize size)
        {
            float wMm = HundredthsInchToMm(size.Width);
            float hMm = HundredthsInchToMm(size.Height);
            // Rounded to whole millimetres; e.g. 850 x 1100 becomes "Letter (216 x 279 mm)" from
            // 215.9 and 279.4.
            return size.PaperName + " (" + wMm.ToString("0") + " x " + hMm.ToString("0") + " mm)";
        }
        #endregion

        #region internal

        private static bool IsSkippedReportPath(string fullPath)
        {
            // Assumes fullPath begins with ReportPath, as paths from EnumerateReportFiles do;
            // after stripping the root, anything under a top-level Master folder, e.g.
            // ReportPath\Master\x.frx, is skipped, ignoring case.
            string relative = fullPath.Substring(cs_appPaths.ReportPath.Length)
                .TrimStart(Path.DirectorySeparatorChar);
            return relative.StartsWith("Master" + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase)
                || relative.Equals("Master", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// A blank target becomes the direction's default, and when nothing matches the first item
        /// is chosen, so a non-empty list always ends with a selection.
        /// </summary>
        private static void SelectReportCombo(
            System.Windows.Forms.ComboBox combo,
            string selectedPath,
            bool isOut)
        {
            string target = NormalizeReportPath(selectedPath);
            if (string.IsNullOrEmpty(target))
                target = isOut ? DefaultSlipOutPath : DefaultSlipInPath;

            for (int i = 0; i < combo.Items.Count; i++)
            {
                var option = combo.Items[i] as ReportOption;
                if (option == null)
                    continue;
                if (string.Equals(option.FullPath, target, StringComparison.OrdinalIgnoreCase))
                {
                    combo.SelectedIndex = i;
                    return;
                }
            }

            if (combo.Items.Count > 0)
                combo.SelectedIndex = 0;
        }

        private static void SelectPaperCombo(
            System.Windows.Forms.ComboBox combo,
            string selectedCode)
        {
            string target = string.IsNullOrWhiteSpace(selectedCode)
                ? DefaultPaperCode
                : selectedCode.Trim();

            for (int i = 0; i < combo.Items.Count; i++)
            {
                var option = combo.Items[i] as PaperOption;
                if (option == null)
                    continue;
                if (string.Equals(option.Code, target, StringComparison.OrdinalIgnoreCase))
                {
                    combo.SelectedIndex = i;
                    return;
                }
            }

            // Index 1 is the HALF option from FillPaperCombo's fixed order, matching
            // DefaultPaperCode.
            if (combo.Items.Count > 1)
                combo.SelectedIndex = 1;
        }

        private static void SelectComboText(
            System.Windows.Forms.ComboBox combo,
            string value)
        {
            string target = value ?? string.Empty;
            for (int i = 0; i < combo.Items.Count; i++)
            {
                // Compares each item's string form ignoring case; the fallback to index 0 relies
                // on FillPrinterCombo always adding the empty entry first.
                if (string.Equals(Convert.ToString(combo.Items[i]), target, StringComparison.OrdinalIgnoreCase))
                {
                    combo.SelectedIndex = i;
                    return;
                }
            }

            combo.SelectedIndex = 0;
        }

        /// <summary>
        /// Code is what GetPaperCodeFromCombo returns and is saved, while ToString supplies the
        /// text shown in the combo.
        /// </summary>
        public sealed class PaperOption
        {
            public PaperOption(string code, string display)
            {
                Code = code ?? string.Empty;
                Display = display ?? string.Empty;
            }

            public string Code { get; private set; }

            public string Display { get; private set; }

            public override string ToString()
            {
                return Display;
            }
        }

        private sealed class ReportOption
        {
            public ReportOption(string fullPath)
            {
                // Normalised here so SelectReportCombo compares it against a target normalised the
                // same way.
                FullPath = NormalizeReportPath(fullPath);
            }

            public string FullPath { get; private set; }

            public override string ToString()
            {
                // Shows the path relative to the report root, e.g. "version2\slip_in.frx", so
                // same-named templates in different folders can be told apart; a path outside the
                // root shows just the file name.
                if (FullPath.StartsWith(cs_appPaths.ReportPath, StringComparison.OrdinalIgnoreCase))
                    return FullPath.Substring(cs_appPaths.ReportPath.Length).TrimStart('\\', '/');
                return Path.GetFileName(FullPath);
            }
        }
        #endregion
    }
}
