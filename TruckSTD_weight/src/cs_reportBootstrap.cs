using System;
using System.Collections.Generic;
using System.IO;
using FastReport;

namespace TruckSTD_weight
{
    /// <summary>
    /// Puts the default report templates, which ship beside the program in Reports\version1 and
    /// Reports\version2, into cs_appPaths.ReportPath, and sets the paper of slip pages.
    /// </summary>
    public static class cs_reportBootstrap
    {
        /// <summary>The problems of the last EnsureDefaultReports, one a line; empty when there were none.</summary>
        public static string LastErrorSummary { get; private set; } = string.Empty;

        /// <summary>How many templates the last EnsureDefaultReports copied.</summary>
        public static int LastCreatedCount { get; private set; }

        /// <summary>
        /// Copies every shipped .frx that ReportPath does not have yet. A template already there is
        /// left as it is, so changes made in the designer are kept.
        /// </summary>
        public static void EnsureDefaultReports()
        {
            LastCreatedCount = 0;
            var errors = new List<string>();
            string source = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Reports");
            try
            {
                cs_appPaths.EnsureRuntimeFolders();
                if (!Directory.Exists(source))
                {
                    errors.Add("ไม่พบโฟลเดอร์รายงานเริ่มต้น " + source);
                }
                else
                {
                    foreach (string file in Directory.GetFiles(source, "*.frx", SearchOption.AllDirectories))
                    {
                        string relative = file.Substring(source.Length).TrimStart('\\', '/');
                        string target = Path.Combine(cs_appPaths.ReportPath, relative);
                        if (File.Exists(target))
                            continue;
                        try
                        {
                            Directory.CreateDirectory(Path.GetDirectoryName(target));
                            File.Copy(file, target);
                            LastCreatedCount++;
                        }
                        catch (Exception ex)
                        {
                            errors.Add(relative + ": " + ex.Message);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                errors.Add(ex.Message);
            }
            LastErrorSummary = string.Join(Environment.NewLine, errors);
        }

        /// <summary>
        /// A4 is 210 x 297 mm, HALF 210 x 148 mm, THIRD 210 x 99 mm, and a blank code means HALF. A
        /// "SYS:" code (a paper of the printer) and any other code leave the page as it is.
        /// </summary>
        public static void ApplySlipPaperSize(ReportPage page, string code)
        {
            if (page == null)
                return;

            switch ((code ?? string.Empty).Trim().ToUpperInvariant())
            {
                case cs_slipPrintSettings.PaperA4:
                    page.PaperWidth = 210;
                    page.PaperHeight = 297;
                    break;
                case cs_slipPrintSettings.PaperThird:
                    page.PaperWidth = 210;
                    page.PaperHeight = 99;
                    break;
                case "":
                case cs_slipPrintSettings.PaperHalf:
                    page.PaperWidth = 210;
                    page.PaperHeight = 148;
                    break;
            }
        }
    }
}
