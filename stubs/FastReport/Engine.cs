// Stand-in for FastReport .NET (FastReport.dll), which no package registry here serves: the engine
// that turns a template into prepared pages, and the code that draws a prepared page.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Text;
using FastReport.Data;
using FastReport.Format;

namespace FastReport
{
    /// <summary>One text placed on a prepared page, in report pixels from the paper's corner.</summary>
    internal sealed class PreparedItem
    {
        public RectangleF Bounds;
        public string Text;
        public Font Font;
        public HorzAlign HorzAlign;
        public VertAlign VertAlign;
        public BorderLines BorderLines;
        public Color BorderColor;
        public float BorderWidth;
        public Color FillColor;
    }

    internal sealed class PreparedPage
    {
        public float WidthMm;
        public float HeightMm;
        public readonly List<PreparedItem> Items = new List<PreparedItem>();
    }

    /// <summary>
    /// Lays the bands of each page out from top to bottom: report title and page header first, the
    /// data bands once per row (group headers and footers around each run of rows whose Condition
    /// gives the same value), the report summary, and the page footer at the bottom of every sheet.
    /// A band that does not fit below the last one starts a new sheet.
    /// </summary>
    internal sealed class ReportEngine
    {
        private const string TotalPagesMark = "\u0001TotalPages\u0001";

        private readonly Report report;
        private readonly List<PreparedPage> pages = new List<PreparedPage>();
        private ReportPage page;
        private PreparedPage sheet;
        private PageHeaderBand pageHeader;
        private PageFooterBand pageFooter;
        private float curY;
        private float bodyTop;
        private DataBand firstDataBand;

        public ReportEngine(Report report)
        {
            this.report = report;
        }

        public List<PreparedPage> Run()
        {
            foreach (Total total in report.Dictionary.Totals)
                total.Reset();
            foreach (DataSourceBase source in report.Dictionary.DataSources)
                source.CurrentRowNo = -1;

            foreach (ReportPage reportPage in report.Pages)
                RunPage(reportPage);

            string totalPages = pages.Count.ToString(CultureInfo.InvariantCulture);
            foreach (PreparedPage prepared in pages)
            {
                foreach (PreparedItem item in prepared.Items)
                    item.Text = item.Text.Replace(TotalPagesMark, totalPages);
            }
            return pages;
        }

        private void RunPage(ReportPage reportPage)
        {
            page = reportPage;
            List<Base> all = page.AllObjects;
            pageHeader = page.Bands.OfType<PageHeaderBand>().FirstOrDefault();
            pageFooter = page.Bands.OfType<PageFooterBand>().FirstOrDefault();
            firstDataBand = all.OfType<DataBand>().FirstOrDefault();
            ResolveNames(all);

            var groupedData = new HashSet<BandBase>();
            foreach (GroupHeaderBand group in all.OfType<GroupHeaderBand>())
            {
                groupedData.Add(group.Data);
                groupedData.Add(group.GroupFooter);
            }

            StartSheet(page.Bands.OfType<ReportTitleBand>().FirstOrDefault());
            foreach (BandBase band in page.Bands.ToList())
            {
                if (band is ReportTitleBand || band is PageHeaderBand || band is PageFooterBand
                    || band is ReportSummaryBand || groupedData.Contains(band))
                    continue;

                if (band is GroupHeaderBand)
                    RunGroup((GroupHeaderBand)band);
                else if (band is DataBand)
                    RunData((DataBand)band);
                else
                    PrintBand(band, 0);
            }

            foreach (ReportSummaryBand summary in page.Bands.OfType<ReportSummaryBand>())
                PrintBand(summary, 0);
            FinishSheet();
        }

        /// <summary>Names a loaded .frx used for data sources and total bands become the objects.</summary>
        private void ResolveNames(List<Base> all)
        {
            foreach (DataBand band in all.OfType<DataBand>())
            {
                if (band.DataSource == null && !string.IsNullOrEmpty(band.DataSourceName))
                    band.DataSource = report.GetDataSource(band.DataSourceName);
            }

            foreach (Total total in report.Dictionary.Totals)
            {
                if (total.Evaluator == null)
                    total.Evaluator = all.OfType<DataBand>().FirstOrDefault(b => NameIs(b, total.EvaluatorName));
                if (total.PrintOn == null)
                    total.PrintOn = all.OfType<BandBase>().FirstOrDefault(b => NameIs(b, total.PrintOnName));
                if (total.Resetter == null)
                    total.Resetter = all.OfType<BandBase>().FirstOrDefault(b => NameIs(b, total.ResetterName));
            }
        }

        private static bool NameIs(Base obj, string name)
        {
            return !string.IsNullOrEmpty(name) && string.Equals(obj.Name, name, StringComparison.OrdinalIgnoreCase);
        }

        private void RunData(DataBand band)
        {
            DataSourceBase source = band.DataSource;
            if (source == null)
            {
                // A data band with no data prints once, showing what the template holds.
                PrintRow(band);
                return;
            }

            for (int i = 0; i < source.RowCount; i++)
            {
                source.CurrentRowNo = i;
                PrintRow(band);
            }
        }

        private void RunGroup(GroupHeaderBand group)
        {
            DataBand band = group.Data;
            DataSourceBase source = band != null ? band.DataSource : null;
            if (source == null)
            {
                PrintBand(group, 0);
                if (band != null)
                    PrintRow(band);
                PrintBand(group.GroupFooter, 0);
                return;
            }

            string lastKey = null;
            for (int i = 0; i < source.RowCount; i++)
            {
                source.CurrentRowNo = i;
                string key = ToText(Evaluate(group.Condition));
                if (i == 0 || key != lastKey)
                {
                    if (i > 0)
                    {
                        // The footer closes the previous group while its last row is current.
                        source.CurrentRowNo = i - 1;
                        PrintBand(group.GroupFooter, 0);
                        source.CurrentRowNo = i;
                    }
                    PrintBand(group, group.KeepWithData ? band.Height : 0);
                    lastKey = key;
                }
                PrintRow(band);
            }

            if (source.RowCount > 0)
            {
                source.CurrentRowNo = source.RowCount - 1;
                PrintBand(group.GroupFooter, 0);
            }
        }

        private void PrintRow(DataBand band)
        {
            foreach (Total total in report.Dictionary.Totals)
            {
                if ((total.Evaluator ?? firstDataBand) != band)
                    continue;
                if (total.TotalType == TotalType.Count || string.IsNullOrEmpty(total.Expression))
                    total.Add(0);
                else
                    total.Add(ToDecimal(Evaluate(total.Expression)));
            }
            PrintBand(band, 0);
        }

        private void PrintBand(BandBase band, float keepWith)
        {
            if (band == null)
                return;

            float bottom = PaperHeightPx - page.BottomMargin * Units.Millimeters - (pageFooter != null ? pageFooter.Height : 0);
            if (curY + band.Height + keepWith > bottom && curY > bodyTop)
            {
                FinishSheet();
                StartSheet(null);
            }
            Emit(band);
        }

        private float PaperHeightPx
        {
            get { return page.PaperHeight * Units.Millimeters; }
        }

        private void StartSheet(ReportTitleBand title)
        {
            sheet = new PreparedPage { WidthMm = page.PaperWidth, HeightMm = page.PaperHeight };
            pages.Add(sheet);
            curY = page.TopMargin * Units.Millimeters;
            if (title != null)
                Emit(title);
            if (pageHeader != null)
                Emit(pageHeader);
            bodyTop = curY;
        }

        private void FinishSheet()
        {
            if (pageFooter == null)
                return;
            curY = PaperHeightPx - page.BottomMargin * Units.Millimeters - pageFooter.Height;
            Emit(pageFooter);
        }

        private void Emit(BandBase band)
        {
            float left = page.LeftMargin * Units.Millimeters;
            foreach (ReportComponentBase obj in band.Objects)
            {
                var text = obj as TextObject;
                var fill = obj.Fill as SolidFill;
                sheet.Items.Add(new PreparedItem
                {
                    Bounds = new RectangleF(left + band.Left + obj.Left, curY + obj.Top, obj.Width, obj.Height),
                    Text = text != null ? EvaluateText(text.Text, text.Formats) : string.Empty,
                    Font = text != null ? text.Font : null,
                    HorzAlign = text != null ? text.HorzAlign : HorzAlign.Left,
                    VertAlign = text != null ? text.VertAlign : VertAlign.Top,
                    BorderLines = obj.Border.Lines,
                    BorderColor = obj.Border.Color,
                    BorderWidth = obj.Border.Width,
                    FillColor = fill != null ? fill.Color : Color.Empty
                });
            }
            curY += band.Height;

            foreach (Total total in report.Dictionary.Totals)
            {
                if (total.ResetAfterPrint && (total.PrintOn == band || total.Resetter == band))
                    total.Reset();
            }
        }

        /// <summary>
        /// Replaces each [expression] of the text with its value, formatted by the format of the
        /// same position; an expression that names nothing known stays as written.
        /// </summary>
        internal string EvaluateText(string text, FormatCollection formats)
        {
            if (string.IsNullOrEmpty(text))
                return string.Empty;

            var result = new StringBuilder();
            int position = 0;
            int index = 0;
            while (position < text.Length)
            {
                int open = text.IndexOf('[', position);
                int close = open < 0 ? -1 : FindClose(text, open);
                if (close < 0)
                {
                    result.Append(text, position, text.Length - position);
                    break;
                }

                result.Append(text, position, open - position);
                bool resolved;
                object value = Evaluate(text.Substring(open + 1, close - open - 1), out resolved);
                if (!resolved)
                {
                    // An [expression] that resolves to nothing is copied through with its
                    // brackets; FastReport itself compiles bracketed expressions as C# and stops
                    // with a compile error on a name it cannot resolve.
                    result.Append(text, open, close - open + 1);
                }
                else
                {
                    FormatBase format = formats != null && formats.Count > 0 ? formats[Math.Min(index, formats.Count - 1)] : null;
                    result.Append(format != null ? format.FormatValue(value) : ToText(value));
                }
                index++;
                position = close + 1;
            }
            return result.ToString();
        }

        private static int FindClose(string text, int open)
        {
            int depth = 0;
            bool quoted = false;
            for (int i = open; i < text.Length; i++)
            {
                char c = text[i];
                if (c == '"')
                    quoted = !quoted;
                else if (!quoted && c == '[')
                    depth++;
                else if (!quoted && c == ']' && --depth == 0)
                    return i;
            }
            return -1;
        }

        private object Evaluate(string expression)
        {
            bool resolved;
            return Evaluate(expression, out resolved);
        }

        /// <summary>
        /// An expression is one term or terms joined by "+" (joined as text): "quoted text",
        /// [name] or name, where a name is a parameter, a total, ds.column of a registered source,
        /// or Page, TotalPages, Date.
        /// </summary>
        private object Evaluate(string expression, out bool resolved)
        {
            List<string> terms = SplitTerms(expression ?? string.Empty);
            if (terms.Count == 1)
                return EvaluateTerm(terms[0], out resolved);

            var text = new StringBuilder();
            foreach (string term in terms)
            {
                object value = EvaluateTerm(term, out resolved);
                if (!resolved)
                    return null;
                // Terms joined by + are always concatenated as text here, so [a]+[b] with values 2
                // and 3 gives "23"; FastReport evaluates the expression as C#, where + between two
                // numbers adds them and gives 5.
                text.Append(ToText(value));
            }
            resolved = true;
            return text.ToString();
        }

        private static List<string> SplitTerms(string expression)
        {
            var terms = new List<string>();
            int depth = 0;
            bool quoted = false;
            int start = 0;
            for (int i = 0; i < expression.Length; i++)
            {
                char c = expression[i];
                if (c == '"')
                    quoted = !quoted;
                else if (!quoted && c == '[')
                    depth++;
                else if (!quoted && c == ']')
                    depth--;
                else if (!quoted && depth == 0 && c == '+')
                {
                    terms.Add(expression.Substring(start, i - start));
                    start = i + 1;
                }
            }
            terms.Add(expression.Substring(start));
            return terms;
        }

        private object EvaluateTerm(string term, out bool resolved)
        {
            term = term.Trim();
            resolved = true;
            if (term.Length >= 2 && term[0] == '"' && term[term.Length - 1] == '"')
                return term.Substring(1, term.Length - 2);
            if (term.Length >= 2 && term[0] == '[' && term[term.Length - 1] == ']')
                return Evaluate(term.Substring(1, term.Length - 2), out resolved);

            switch (term)
            {
                case "Page": return pages.Count;
                case "TotalPages": return TotalPagesMark;
                case "Date": return DateTime.Now;
            }

            Parameter parameter = report.Dictionary.Parameters.FindByName(term);
            if (parameter != null)
                return parameter.Value;

            Total total = report.Dictionary.Totals.FindByName(term);
            if (total != null)
                return total.Value;

            int dot = term.IndexOf('.');
            if (dot > 0)
            {
                DataSourceBase source = report.GetDataSource(term.Substring(0, dot));
                string column = term.Substring(dot + 1);
                if (source != null && source.Table != null && source.Table.Columns.Contains(column))
                {
                    var row = source.CurrentRow ?? (source.RowCount > 0 ? source.Table.Rows[0] : null);
                    return row == null || row[column] == DBNull.Value ? null : row[column];
                }
            }

            resolved = false;
            return null;
        }

        private static string ToText(object value)
        {
            return value == null || value == DBNull.Value ? string.Empty : Convert.ToString(value);
        }

        private static decimal ToDecimal(object value)
        {
            if (value == null || value == DBNull.Value)
                return 0;
            try
            {
                return Convert.ToDecimal(value, CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                return 0;
            }
        }
    }

    internal static class PageRenderer
    {
        /// <summary>Draws the page in report pixels; the caller sets the transform to the device.</summary>
        public static void Draw(Graphics g, PreparedPage page, bool paper, bool clip)
        {
            if (paper)
                g.FillRectangle(Brushes.White, 0, 0, page.WidthMm * Units.Millimeters, page.HeightMm * Units.Millimeters);

            using (var format = new StringFormat(clip ? 0 : StringFormatFlags.NoClip))
            {
                foreach (PreparedItem item in page.Items)
                {
                    RectangleF r = item.Bounds;
                    if (item.FillColor != Color.Empty && item.FillColor.A > 0)
                    {
                        using (var brush = new SolidBrush(item.FillColor))
                            g.FillRectangle(brush, r);
                    }

                    if (!string.IsNullOrEmpty(item.Text) && item.Font != null)
                    {
                        format.Alignment = item.HorzAlign == HorzAlign.Center ? StringAlignment.Center
                            : item.HorzAlign == HorzAlign.Right ? StringAlignment.Far : StringAlignment.Near;
                        format.LineAlignment = item.VertAlign == VertAlign.Center ? StringAlignment.Center
                            : item.VertAlign == VertAlign.Bottom ? StringAlignment.Far : StringAlignment.Near;
                        // Font sizes are points; in report pixels a point is 96/72 of a pixel.
                        using (var font = new Font(item.Font.FontFamily, item.Font.SizeInPoints * 96f / 72f, item.Font.Style, GraphicsUnit.World))
                            g.DrawString(item.Text, font, Brushes.Black, new RectangleF(r.X + 2, r.Y, Math.Max(1, r.Width - 4), r.Height), format);
                    }

                    if (item.BorderLines != BorderLines.None)
                    {
                        using (var pen = new Pen(item.BorderColor, item.BorderWidth))
                        {
                            if ((item.BorderLines & BorderLines.Left) != 0) g.DrawLine(pen, r.Left, r.Top, r.Left, r.Bottom);
                            if ((item.BorderLines & BorderLines.Right) != 0) g.DrawLine(pen, r.Right, r.Top, r.Right, r.Bottom);
                            if ((item.BorderLines & BorderLines.Top) != 0) g.DrawLine(pen, r.Left, r.Top, r.Right, r.Top);
                            if ((item.BorderLines & BorderLines.Bottom) != 0) g.DrawLine(pen, r.Left, r.Bottom, r.Right, r.Bottom);
                        }
                    }
                }
            }
        }
    }
}
