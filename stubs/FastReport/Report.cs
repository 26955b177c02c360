// Stand-in for FastReport .NET (FastReport.dll), the report engine, preview and designer the program
// uses for its slips and reports; no package registry here serves it. It carries only the types and
// members the program calls: .frx templates (a plain subset of the format) are loaded and saved,
// filled from registered DataTables, parameters and totals, shown in PreviewControl and printed
// through System.Drawing.Printing. The designer is a plain property editor.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using FastReport.Data;

namespace FastReport
{
    public class PrintSettings
    {
        /// <summary>When true, Print asks for the printer first.</summary>
        public bool ShowDialog { get; set; } = true;

        /// <summary>The printer's name; empty means the default printer.</summary>
        public string Printer { get; set; } = string.Empty;
    }

    public class Report : Component
    {
        private List<PreparedPage> preparedPages = new List<PreparedPage>();

        public Report()
        {
            Pages = new List<ReportPage>();
            Dictionary = new Dictionary();
            PrintSettings = new PrintSettings();
        }

        public List<ReportPage> Pages { get; private set; }
        public Dictionary Dictionary { get; private set; }
        public PrintSettings PrintSettings { get; private set; }
        internal string FileName { get; private set; } = string.Empty;

        /// <summary>When set, ShowPrepared sends the pages to this control instead of opening a window.</summary>
        public FastReport.Preview.PreviewControl Preview { get; set; }

        internal List<PreparedPage> PreparedPages
        {
            get { return preparedPages; }
        }

        public void Load(string fileName)
        {
            Pages.Clear();
            Dictionary = new Dictionary();
            preparedPages = new List<PreparedPage>();
            FrxFile.Load(this, fileName);
            FileName = fileName;
        }

        public void Save(string fileName)
        {
            FrxFile.Save(this, fileName);
            FileName = fileName;
        }

        internal void AddPage(ReportPage page)
        {
            page.Report = this;
            Pages.Add(page);
        }

        /// <summary>Registers the table under the name (replacing a source of that name); it starts disabled.</summary>
        public void RegisterData(DataTable data, string name)
        {
            DataSourceBase source = Dictionary.DataSources.FindByName(name);
            if (source == null)
            {
                source = new DataSourceBase { Name = name };
                Dictionary.DataSources.Add(source);
            }
            source.Table = data;
        }

        public DataSourceBase GetDataSource(string alias)
        {
            return Dictionary.DataSources.FindByName(alias);
        }

        /// <summary>Sets the parameter, adding it when the template does not declare it.</summary>
        public void SetParameterValue(string complexName, object value)
        {
            Parameter parameter = Dictionary.Parameters.FindByName(complexName);
            if (parameter == null)
            {
                parameter = new Parameter { Name = complexName };
                Dictionary.Parameters.Add(parameter);
            }
            parameter.Value = value;
        }

        internal HashSet<string> CollectNames()
        {
            var names = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            foreach (ReportPage page in Pages)
            {
                names.Add(page.Name);
                foreach (Base obj in page.AllObjects)
                    names.Add(obj.Name);
            }
            return names;
        }

        /// <summary>Builds the pages from the template, the registered data, parameters and totals.</summary>
        public bool Prepare()
        {
            preparedPages = new ReportEngine(this).Run();
            return preparedPages.Count > 0;
        }

        public void ShowPrepared()
        {
            if (Preview != null)
            {
                Preview.SetReport(this);
                Preview.RefreshReport();
                return;
            }

            using (var form = new PreviewForm(this))
                form.ShowDialog();
        }

        /// <summary>Prepares the report and shows it in a modal preview window.</summary>
        public void Show()
        {
            Prepare();
            ShowPrepared();
        }

        public void Print()
        {
            Prepare();
            PrintPrepared();
        }

        /// <summary>
        /// The plain designer: bands and objects in a tree with their properties. Returns true when
        /// the user changed something and chose Save.
        /// </summary>
        public bool Design(bool modal)
        {
            var form = new DesignerForm(this);
            if (!modal)
            {
                form.Show();
                return false;
            }

            using (form)
                return form.ShowDialog() == DialogResult.OK && form.Modified;
        }

        /// <summary>
        /// Prints the prepared pages to PrintSettings.Printer, each page on paper of its own
        /// PaperWidth x PaperHeight.
        /// </summary>
        internal void PrintPrepared()
        {
            if (preparedPages.Count == 0)
                return;

            using (var document = new PrintDocument())
            {
                document.DocumentName = string.IsNullOrEmpty(FileName) ? "Report" : Path.GetFileNameWithoutExtension(FileName);
                if (!string.IsNullOrEmpty(PrintSettings.Printer))
                {
                    // Mono's PrinterSettings fails with a NullReferenceException on a name it does not
                    // know, so an unknown printer is reported here in Windows' words.
                    if (!PrinterSettings.InstalledPrinters.Cast<string>().Contains(PrintSettings.Printer))
                        throw new InvalidOperationException("Settings to access printer '" + PrintSettings.Printer + "' are not valid.");
                    document.PrinterSettings.PrinterName = PrintSettings.Printer;
                }

                if (PrintSettings.ShowDialog)
                {
                    using (var dialog = new PrintDialog { Document = document, UseEXDialog = true })
                    {
                        if (dialog.ShowDialog() != DialogResult.OK)
                            return;
                    }
                }

                if (!document.PrinterSettings.IsValid)
                    throw new InvalidPrinterException(document.PrinterSettings);

                int pageIndex = 0;
                document.PrintController = new StandardPrintController();
                ApplyPaper(document.DefaultPageSettings, preparedPages[0]);
                document.QueryPageSettings += (sender, e) =>
                {
                    if (pageIndex < preparedPages.Count)
                        ApplyPaper(e.PageSettings, preparedPages[pageIndex]);
                };
                document.PrintPage += (sender, e) =>
                {
                    var g = e.Graphics;
                    // The page is drawn in report pixels (1/96 inch) from the paper's corner; the
                    // device starts at the printable area's corner (hard margins in 1/100 inch).
                    // Points, because Mono's print surfaces place text in points whatever the unit.
                    g.PageUnit = System.Drawing.GraphicsUnit.Point;
                    g.TranslateTransform(-e.PageSettings.HardMarginX * 0.72f, -e.PageSettings.HardMarginY * 0.72f);
                    g.ScaleTransform(72f / 96f, 72f / 96f);
                    // Mono's print surfaces keep the clip of the first clipped text for the rest of
                    // the page, so text is not clipped to its box there.
                    PageRenderer.Draw(g, preparedPages[pageIndex], false, Type.GetType("Mono.Runtime") == null);
                    pageIndex++;
                    e.HasMorePages = pageIndex < preparedPages.Count;
                };
                document.Print();
            }
        }

        /// <summary>
        /// A printer paper of the same size is used when there is one (either way round); otherwise
        /// a custom size. Wider than high prints landscape.
        /// </summary>
        private static void ApplyPaper(PageSettings settings, PreparedPage page)
        {
            bool landscape = page.WidthMm > page.HeightMm;
            int width = MmToHundredthsInch(landscape ? page.HeightMm : page.WidthMm);
            int height = MmToHundredthsInch(landscape ? page.WidthMm : page.HeightMm);
            PaperSize paper = null;
            try
            {
                foreach (PaperSize size in settings.PrinterSettings.PaperSizes)
                {
                    if (Math.Abs(size.Width - width) <= 4 && Math.Abs(size.Height - height) <= 4)
                    {
                        paper = size;
                        break;
                    }
                }
            }
            catch (Exception)
            {
                // A printer that cannot list its papers gets the custom size.
            }

            settings.PaperSize = paper ?? new PaperSize("Custom", width, height);
            settings.Landscape = landscape;
        }

        private static int MmToHundredthsInch(float mm)
        {
            return (int)Math.Round(mm / 25.4f * 100f);
        }
    }
}
