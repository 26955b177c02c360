// Stand-in for FastReport .NET (FastReport.dll), which no package registry here serves: reads and
// writes .frx templates, a plain subset of the FastReport XML format:
//   <Report>
//     <Dictionary><Parameter Name Value/> <Total Name TotalType Expression Evaluator PrintOn Resetter ResetAfterPrint/></Dictionary>
//     <ReportPage Name PaperWidth PaperHeight LeftMargin TopMargin RightMargin BottomMargin>
//       <ReportTitleBand|PageHeaderBand|DataBand DataSource|GroupHeaderBand Condition KeepWithData|
//        ReportSummaryBand|PageFooterBand Name Left Top Width Height>
//         <TextObject Name Left Top Width Height Text Font HorzAlign VertAlign Border.Lines Border.Color
//                     Border.Width Fill.Color Format="Number" Format.UseLocale Format.DecimalDigits
//                     Format.DecimalSeparator Format.GroupSeparator/>  (or <Formats><NumberFormat .../></Formats>)
//         a GroupHeaderBand holds its DataBand and GroupFooterBand as child elements
// Elements and attributes outside this subset are skipped when reading.
using System;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Xml;
using FastReport.Data;
using FastReport.Format;

namespace FastReport
{
    internal static class FrxFile
    {
        public static void Load(Report report, string fileName)
        {
            var document = new XmlDocument();
            document.Load(fileName);
            XmlElement root = document.DocumentElement;
            if (root == null || root.Name != "Report")
                throw new FormatException("Not a report file: " + fileName);

            foreach (XmlElement element in root.ChildNodes.OfType<XmlElement>())
            {
                if (element.Name == "Dictionary")
                    ReadDictionary(report.Dictionary, element);
                else if (element.Name == "ReportPage")
                    report.AddPage(ReadPage(element));
            }
        }

        private static void ReadDictionary(Dictionary dictionary, XmlElement element)
        {
            foreach (XmlElement child in element.ChildNodes.OfType<XmlElement>())
            {
                if (child.Name == "Parameter")
                {
                    dictionary.Parameters.Add(new Parameter { Name = Text(child, "Name"), Value = Text(child, "Value") });
                }
                else if (child.Name == "Total")
                {
                    dictionary.Totals.Add(new Total
                    {
                        Name = Text(child, "Name"),
                        TotalType = Enum<TotalType>(child, "TotalType", TotalType.Sum),
                        Expression = Text(child, "Expression"),
                        EvaluatorName = Text(child, "Evaluator"),
                        PrintOnName = Text(child, "PrintOn"),
                        ResetterName = Text(child, "Resetter"),
                        ResetAfterPrint = Bool(child, "ResetAfterPrint", true)
                    });
                }
            }
        }

        private static ReportPage ReadPage(XmlElement element)
        {
            var page = new ReportPage
            {
                Name = Text(element, "Name"),
                PaperWidth = Float(element, "PaperWidth", 210),
                PaperHeight = Float(element, "PaperHeight", 297),
                LeftMargin = Float(element, "LeftMargin", 10),
                TopMargin = Float(element, "TopMargin", 10),
                RightMargin = Float(element, "RightMargin", 10),
                BottomMargin = Float(element, "BottomMargin", 10)
            };
            foreach (XmlElement child in element.ChildNodes.OfType<XmlElement>())
            {
                BandBase band = ReadBand(child);
                if (band != null)
                    page.Bands.Add(band);
            }
            return page;
        }

        private static BandBase ReadBand(XmlElement element)
        {
            BandBase band;
            switch (element.Name)
            {
                case "ReportTitleBand": band = new ReportTitleBand(); break;
                case "PageHeaderBand": band = new PageHeaderBand(); break;
                case "DataBand": band = new DataBand { DataSourceName = Text(element, "DataSource") }; break;
                case "GroupHeaderBand":
                    band = new GroupHeaderBand { Condition = Text(element, "Condition"), KeepWithData = Bool(element, "KeepWithData", false) };
                    break;
                case "GroupFooterBand": band = new GroupFooterBand(); break;
                case "ReportSummaryBand": band = new ReportSummaryBand(); break;
                case "PageFooterBand": band = new PageFooterBand(); break;
                default: return null;
            }
            ReadComponent(band, element);

            var group = band as GroupHeaderBand;
            foreach (XmlElement child in element.ChildNodes.OfType<XmlElement>())
            {
                if (child.Name == "TextObject")
                    band.Objects.Add(ReadText(child));
                else if (group != null && child.Name == "DataBand")
                    group.Data = (DataBand)ReadBand(child);
                else if (group != null && child.Name == "GroupFooterBand")
                    group.GroupFooter = (GroupFooterBand)ReadBand(child);
            }
            return band;
        }

        private static void ReadComponent(ReportComponentBase obj, XmlElement element)
        {
            obj.Name = Text(element, "Name");
            obj.Left = Float(element, "Left", 0);
            obj.Top = Float(element, "Top", 0);
            obj.Width = Float(element, "Width", 0);
            obj.Height = Float(element, "Height", 0);
            obj.Border.Lines = Enum<BorderLines>(element, "Border.Lines", BorderLines.None);
            obj.Border.Color = ParseColor(Text(element, "Border.Color"), Color.Black);
            obj.Border.Width = Float(element, "Border.Width", 1);
            if (element.HasAttribute("Fill.Color"))
                obj.Fill = new SolidFill(ParseColor(Text(element, "Fill.Color"), Color.Transparent));
        }

        private static TextObject ReadText(XmlElement element)
        {
            var text = new TextObject
            {
                Text = Text(element, "Text"),
                HorzAlign = Enum<HorzAlign>(element, "HorzAlign", HorzAlign.Left),
                VertAlign = Enum<VertAlign>(element, "VertAlign", VertAlign.Top)
            };
            ReadComponent(text, element);
            if (element.HasAttribute("Font"))
                text.Font = ParseFont(Text(element, "Font"));

            if (Text(element, "Format") == "Number")
                text.Formats.Add(ReadNumberFormat(element, "Format."));
            XmlElement formats = element.ChildNodes.OfType<XmlElement>().FirstOrDefault(e => e.Name == "Formats");
            if (formats != null)
            {
                foreach (XmlElement child in formats.ChildNodes.OfType<XmlElement>().Where(e => e.Name == "NumberFormat"))
                    text.Formats.Add(ReadNumberFormat(child, string.Empty));
            }
            return text;
        }

        private static NumberFormat ReadNumberFormat(XmlElement element, string prefix)
        {
            var format = new NumberFormat();
            format.UseLocale = Bool(element, prefix + "UseLocale", true);
            format.DecimalDigits = (int)Float(element, prefix + "DecimalDigits", 2);
            if (element.HasAttribute(prefix + "DecimalSeparator"))
                format.DecimalSeparator = Text(element, prefix + "DecimalSeparator");
            if (element.HasAttribute(prefix + "GroupSeparator"))
                format.GroupSeparator = Text(element, prefix + "GroupSeparator");
            return format;
        }

        public static void Save(Report report, string fileName)
        {
            var settings = new XmlWriterSettings { Indent = true, IndentChars = "  ", Encoding = new System.Text.UTF8Encoding(false) };
            using (XmlWriter writer = XmlWriter.Create(fileName, settings))
            {
                writer.WriteStartElement("Report");
                writer.WriteStartElement("Dictionary");
                foreach (Parameter parameter in report.Dictionary.Parameters)
                {
                    writer.WriteStartElement("Parameter");
                    writer.WriteAttributeString("Name", parameter.Name);
                    string value = Convert.ToString(parameter.Value, CultureInfo.InvariantCulture);
                    if (!string.IsNullOrEmpty(value))
                        writer.WriteAttributeString("Value", value);
                    writer.WriteEndElement();
                }
                foreach (Total total in report.Dictionary.Totals)
                {
                    writer.WriteStartElement("Total");
                    writer.WriteAttributeString("Name", total.Name);
                    writer.WriteAttributeString("TotalType", total.TotalType.ToString());
                    Optional(writer, "Expression", total.Expression);
                    Optional(writer, "Evaluator", total.Evaluator != null ? total.Evaluator.Name : total.EvaluatorName);
                    Optional(writer, "PrintOn", total.PrintOn != null ? total.PrintOn.Name : total.PrintOnName);
                    Optional(writer, "Resetter", total.Resetter != null ? total.Resetter.Name : total.ResetterName);
                    writer.WriteAttributeString("ResetAfterPrint", total.ResetAfterPrint ? "true" : "false");
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();

                foreach (ReportPage page in report.Pages)
                    WritePage(writer, page);
                writer.WriteEndElement();
            }
        }

        private static void WritePage(XmlWriter writer, ReportPage page)
        {
            writer.WriteStartElement("ReportPage");
            writer.WriteAttributeString("Name", page.Name);
            writer.WriteAttributeString("PaperWidth", Number(page.PaperWidth));
            writer.WriteAttributeString("PaperHeight", Number(page.PaperHeight));
            writer.WriteAttributeString("LeftMargin", Number(page.LeftMargin));
            writer.WriteAttributeString("TopMargin", Number(page.TopMargin));
            writer.WriteAttributeString("RightMargin", Number(page.RightMargin));
            writer.WriteAttributeString("BottomMargin", Number(page.BottomMargin));

            // A data band or footer a group header holds is written inside that header.
            var held = page.Bands.OfType<GroupHeaderBand>().SelectMany(g => new BandBase[] { g.Data, g.GroupFooter }).ToList();
            foreach (BandBase band in page.Bands)
            {
                if (!held.Contains(band))
                    WriteBand(writer, band);
            }
            writer.WriteEndElement();
        }

        private static void WriteBand(XmlWriter writer, BandBase band)
        {
            if (band == null)
                return;
            writer.WriteStartElement(band.GetType().Name);
            WriteComponent(writer, band);
            var data = band as DataBand;
            if (data != null)
                Optional(writer, "DataSource", data.DataSource != null ? data.DataSource.Name : data.DataSourceName);
            var group = band as GroupHeaderBand;
            if (group != null)
            {
                Optional(writer, "Condition", group.Condition);
                if (group.KeepWithData)
                    writer.WriteAttributeString("KeepWithData", "true");
            }

            // Only text objects are written, so any other component in a band is lost on save.
            // FastReport's Save writes every object of the band.
            foreach (TextObject text in band.Objects.OfType<TextObject>())
                WriteText(writer, text);
            if (group != null)
            {
                WriteBand(writer, group.Data);
                WriteBand(writer, group.GroupFooter);
            }
            writer.WriteEndElement();
        }

        private static void WriteComponent(XmlWriter writer, ReportComponentBase obj)
        {
            writer.WriteAttributeString("Name", obj.Name);
            if (obj.Left != 0)
                writer.WriteAttributeString("Left", Number(obj.Left));
            if (obj.Top != 0)
                writer.WriteAttributeString("Top", Number(obj.Top));
            writer.WriteAttributeString("Width", Number(obj.Width));
            writer.WriteAttributeString("Height", Number(obj.Height));
            if (obj.Border.Lines != BorderLines.None)
            {
                writer.WriteAttributeString("Border.Lines", obj.Border.Lines.ToString());
                writer.WriteAttributeString("Border.Color", ColorTranslator.ToHtml(obj.Border.Color));
                if (obj.Border.Width != 1)
                    writer.WriteAttributeString("Border.Width", Number(obj.Border.Width));
            }
            var fill = obj.Fill as SolidFill;
            if (fill != null && fill.Color != Color.Transparent)
                writer.WriteAttributeString("Fill.Color", ColorTranslator.ToHtml(fill.Color));
        }

        private static void WriteText(XmlWriter writer, TextObject text)
        {
            writer.WriteStartElement("TextObject");
            WriteComponent(writer, text);
            writer.WriteAttributeString("Text", text.Text ?? string.Empty);
            writer.WriteAttributeString("Font", FormatFont(text.Font));
            if (text.HorzAlign != HorzAlign.Left)
                writer.WriteAttributeString("HorzAlign", text.HorzAlign.ToString());
            if (text.VertAlign != VertAlign.Top)
                writer.WriteAttributeString("VertAlign", text.VertAlign.ToString());

            var numbers = text.Formats.OfType<NumberFormat>().ToList();
            if (numbers.Count == 1)
            {
                writer.WriteAttributeString("Format", "Number");
                WriteNumberFormat(writer, numbers[0], "Format.");
            }
            else if (numbers.Count > 1)
            {
                writer.WriteStartElement("Formats");
                foreach (NumberFormat format in numbers)
                {
                    writer.WriteStartElement("NumberFormat");
                    WriteNumberFormat(writer, format, string.Empty);
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }

        private static void WriteNumberFormat(XmlWriter writer, NumberFormat format, string prefix)
        {
            writer.WriteAttributeString(prefix + "UseLocale", format.UseLocale ? "true" : "false");
            writer.WriteAttributeString(prefix + "DecimalDigits", format.DecimalDigits.ToString(CultureInfo.InvariantCulture));
            writer.WriteAttributeString(prefix + "DecimalSeparator", format.DecimalSeparator);
            writer.WriteAttributeString(prefix + "GroupSeparator", format.GroupSeparator);
        }

        private static void Optional(XmlWriter writer, string name, string value)
        {
            if (!string.IsNullOrEmpty(value))
                writer.WriteAttributeString(name, value);
        }

        private static string Text(XmlElement element, string name)
        {
            return element.GetAttribute(name);
        }

        private static string Number(float value)
        {
            return value.ToString("0.##", CultureInfo.InvariantCulture);
        }

        private static float Float(XmlElement element, string name, float defaultValue)
        {
            float value;
            return float.TryParse(element.GetAttribute(name), NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : defaultValue;
        }

        private static bool Bool(XmlElement element, string name, bool defaultValue)
        {
            bool value;
            return bool.TryParse(element.GetAttribute(name), out value) ? value : defaultValue;
        }

        private static T Enum<T>(XmlElement element, string name, T defaultValue) where T : struct
        {
            T value;
            return System.Enum.TryParse(element.GetAttribute(name), true, out value) ? value : defaultValue;
        }

        /// <summary>"Tahoma, 9pt, style=Bold, Italic".</summary>
        private static Font ParseFont(string text)
        {
            string[] parts = text.Split(',');
            float size = 10;
            if (parts.Length > 1)
                float.TryParse(parts[1].Trim().Replace("pt", string.Empty), NumberStyles.Float, CultureInfo.InvariantCulture, out size);
            FontStyle style = FontStyle.Regular;
            int styleAt = text.IndexOf("style=", StringComparison.OrdinalIgnoreCase);
            if (styleAt >= 0)
                System.Enum.TryParse(text.Substring(styleAt + 6), true, out style);
            return new Font(parts[0].Trim(), size > 0 ? size : 10, style);
        }

        private static string FormatFont(Font font)
        {
            if (font == null)
                return "Tahoma, 10pt";
            string text = font.OriginalFontName ?? font.Name;
            text += ", " + font.SizeInPoints.ToString("0.##", CultureInfo.InvariantCulture) + "pt";
            if (font.Style != FontStyle.Regular)
                text += ", style=" + font.Style;
            return text;
        }

        /// <summary>A colour name, "#RRGGBB", or "r, g, b".</summary>
        private static Color ParseColor(string text, Color defaultValue)
        {
            if (string.IsNullOrWhiteSpace(text))
                return defaultValue;
            try
            {
                string[] parts = text.Split(',');
                if (parts.Length >= 3)
                {
                    int[] v = parts.Select(p => int.Parse(p.Trim(), CultureInfo.InvariantCulture)).ToArray();
                    return v.Length == 4 ? Color.FromArgb(v[0], v[1], v[2], v[3]) : Color.FromArgb(v[0], v[1], v[2]);
                }
                return ColorTranslator.FromHtml(text.Trim());
            }
            catch (Exception)
            {
                return defaultValue;
            }
        }
    }
}
