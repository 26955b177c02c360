/*
 * Adds grouping to weigh-out reports, chosen by the report's file name. ResolveGroupSpec maps that
 * name to a GroupSpec holding the group field or fields, their labels and a prefix for total
 * names. SortForGroupedReport uses the spec to sort the data before it is registered, so the rows
 * of one group sit together. ApplyGroupedReport uses the same spec to build a group header and
 * footer around the first page's data band, with four totals that the footer text shows by name.
 * Both entry points return without changes when no spec matches, and ApplyGroupedReport needs the
 * data registered as RptData first.
 */
using FastReport;
using FastReport.Data;
using FastReport.Format;
using System;
using System.Data;
using System.Drawing;
using System.IO;

namespace TruckSTD_weight
{
    /// <summary>
    /// จัดกลุ่มรายงานชั่งออกตามลูกค้า / สินค้า / สถานที่ / ลูกค้า > สินค้า
    /// </summary>
    public static class cs_reportGrouping
    {
        /// <summary>
        /// เรียงข้อมูลก่อนส่ง RegisterData — รายงานที่ใช้ group band ต้องเรียง key ก่อน
        /// </summary>
        public static DataTable SortForGroupedReport(DataTable data, string reportFileName)
        {
            // A null table passes straight through, so callers get null back rather than an empty
            // table.
            if (data == null)
            {
                return null;
            }

            // If no spec matches, or the table lacks the main group column, the same table
            // instance is returned unsorted.
            GroupSpec spec = ResolveGroupSpec(reportFileName);
            if (spec == null || !HasColumn(data, spec.SortField))
            {
                return data;
            }

            // Example: a byproduct report gives "product_name ASC", and the by-date-customer
            // report gives "customer_name ASC, product_name ASC", so each customer/product pair is
            // contiguous. The second key is added only when that column exists.
            string sort = spec.SortField + " ASC";
            if (!string.IsNullOrEmpty(spec.SecondSortField) && HasColumn(data, spec.SecondSortField))
            {
                sort += ", " + spec.SecondSortField + " ASC";
            }

            // Setting Sort on DefaultView also leaves that sort on the caller's table. ToTable
            // then copies the rows in sorted order into a new table, and that new table is what
            // gets returned.
            DataView view = data.DefaultView;
            view.Sort = sort;
            return view.ToTable();
        }

        /// <summary>
        /// จัดกลุ่มรายงาน (สร้าง Total ใน Dictionary และ group band ก่อน DataBand)
        /// กรุณา RegisterData ชื่อ RptData ก่อนเรียก
        /// </summary>
        public static void ApplyGroupedReport(Report report, string reportFileName)
        {
            if (report == null)
            {
                return;
            }

            GroupSpec spec = ResolveGroupSpec(reportFileName);
            if (spec == null)
            {
                return;
            }

            // The group condition, header text and totals all refer to this data source name, so
            // if it is not registered the layout is left as it is.
            string dsName = "RptData";
            if (report.GetDataSource(dsName) == null)
            {
                return;
            }

            // Only the first page is altered.
            ReportPage page = report.Pages[0] as ReportPage;
            if (page == null)
            {
                return;
            }

            DataBand dataBand = FindDataBand(page);
            // If a group header with a condition is already on the page, nothing is added, so
            // calling this twice on one report does not stack a second group.
            if (dataBand == null || HasGroupedLayout(page))
            {
                return;
            }

            // A data band with no width falls back to the page width for the new bands.
            float bandWidth = dataBand.Width > 0 ? dataBand.Width : page.Width;
            GroupHeaderBand groupHeader = CreateGroupHeader(spec, dsName, bandWidth);
            GroupFooterBand groupFooter = groupHeader.GroupFooter;

            // Totals are created before the header is placed. They are evaluated on each data row,
            // reset at each group header and printed on the footer, whose text refers to them by
            // name.
            AddGroupTotals(report, dataBand, groupHeader, groupFooter, dsName, spec.TotalPrefix);

            // The header is inserted at the data band's position so it comes before the data band
            // in the band list. If the data band is not a direct child of the page (because it was
            // found among nested objects), the header is appended at the end instead.
            int insertIndex = page.Bands.IndexOf(dataBand);
            if (insertIndex >= 0)
            {
                page.Bands.Insert(insertIndex, groupHeader);
            }
            else
            {
                page.Bands.Add(groupHeader);
            }

            // Assigning Data links the data band to the new group header, so the header and footer
            // wrap that band's rows.
            groupHeader.Data = dataBand;
        }

        /// <summary>
        /// Builds the header (height 24) and footer (height 22) at the given width. The footer is
        /// reached only through the header's GroupFooter.
        /// </summary>
        private static GroupHeaderBand CreateGroupHeader(GroupSpec spec, string dsName, float bandWidth)
        {
            GroupHeaderBand groupHeader = new GroupHeaderBand();
            groupHeader.CreateUniqueName();
            groupHeader.Width = bandWidth;
            groupHeader.Height = 24;
            // The condition is the group key, and a new group starts whenever its value changes
            // from one row to the next. This is why SortForGroupedReport must order the rows by
            // the same fields.
            groupHeader.Condition = spec.Condition(dsName);
            groupHeader.KeepWithData = true;

            GroupFooterBand groupFooter = new GroupFooterBand();
            groupFooter.CreateUniqueName();
            groupFooter.Width = bandWidth;
            groupFooter.Height = 22;
            groupHeader.GroupFooter = groupFooter;

            // The header text embeds the field expressions, for example "สินค้า :
            // [RptData.product_name]", so each group prints its own key value.
            AddText(
                groupHeader,
                spec.HeaderText(dsName),
                0, 0, bandWidth, groupHeader.Height,
                new Font("Tahoma", 9, FontStyle.Bold),
                HorzAlign.Left,
                Color.FromArgb(255, 235, 156));

            TextObject footerText = AddText(
                groupFooter,
                spec.FooterText(),
                0, 0, bandWidth, groupFooter.Height,
                new Font("Tahoma", 7, FontStyle.Bold),
                HorzAlign.Center,
                Color.FromArgb(230, 230, 230));
            // The footer text contains four bracketed totals, and these formats are matched to
            // them in the same order.
            ApplyGroupFooterFormats(footerText);

            return groupHeader;
        }

        private static void AddGroupTotals(Report report, DataBand dataBand, GroupHeaderBand groupHeader, GroupFooterBand groupFooter,
            string dsName, string prefix)
        {
            // Four totals are created, each named with the prefix plus a fixed suffix, such as
            // GrpOutRowCount or GrpOutNetWeightSum; these names must match those used in
            // GroupSpec.FooterText. The count total has no expression and counts data rows.
            AddTotal(report, prefix + "RowCount", TotalType.Count, null, dataBand, groupHeader, groupFooter);
            AddTotal(report, prefix + "NetWeightSum", TotalType.Sum, "[" + dsName + ".net_weight]", dataBand, groupHeader, groupFooter);
            AddTotal(report, prefix + "WeightTotalSum", TotalType.Sum, "[" + dsName + ".weight_total]", dataBand, groupHeader, groupFooter);
            AddTotal(report, prefix + "PriceSum", TotalType.Sum, "[" + dsName + ".price]", dataBand, groupHeader, groupFooter);
        }

        private static void AddTotal(Report report, string name, TotalType totalType, string expression,
            DataBand dataBand, GroupHeaderBand resetBand, GroupFooterBand printBand)
        {
            // If a total with this name already exists, it is kept as is and no new one is added,
            // so the dictionary never holds two totals with one name.
            if (report.Dictionary.Totals.FindByName(name) != null)
            {
                return;
            }

            Total total = new Total();
            total.Name = name;
            total.TotalType = totalType;
            if (!string.IsNullOrEmpty(expression))
            {
                total.Expression = expression;
            }
            // Evaluator, Resetter and PrintOn tie the total to the data rows, the group header and
            // the footer. ResetAfterPrint restarts the total for the next group.
            total.Evaluator = dataBand;
            total.Resetter = resetBand;
            total.PrintOn = printBand;
            total.ResetAfterPrint = true;
            report.Dictionary.Totals.Add(total);
        }

        private static GroupSpec ResolveGroupSpec(string reportFileName)
        {
            // Only the file-name part is matched, as a case-insensitive substring. A null path
            // becomes empty, matches nothing and yields null. Every match uses the prefix GrpOut.
            string fileName = Path.GetFileName(reportFileName) ?? string.Empty;

            if (fileName.IndexOf("report_weight_out_byproduct", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                return GroupSpec.ForField("product_name", "สินค้า", "GrpOut");
            }
            if (fileName.IndexOf("report_weight_out_bycustomer", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                return GroupSpec.ForField("customer_name", "ลูกค้า", "GrpOut");
            }
            if (fileName.IndexOf("report_weight_out_byplace", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                return GroupSpec.ForField("place_name", "สถานที่", "GrpOut");
            }
            // This name does not contain "report_weight_out_bycustomer", so it reaches this check
            // and is grouped by customer, then product.
            if (fileName.IndexOf("report_weight_out_bydate_customer", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                return GroupSpec.ForCustomerProduct("GrpOut");
            }

            return null;
        }

        private static bool HasColumn(DataTable data, string columnName)
        {
            // A null or empty name counts as absent, which covers the null second field of
            // single-field specs.
            return !string.IsNullOrEmpty(columnName) && data.Columns.Contains(columnName);
        }

        private static bool HasGroupedLayout(ReportPage page)
        {
            // Only top-level bands are checked, and a group header with an empty condition does
            // not count as a grouped layout.
            foreach (object obj in page.Bands)
            {
                GroupHeaderBand group = obj as GroupHeaderBand;
                if (group != null && !string.IsNullOrEmpty(group.Condition))
                {
                    return true;
                }
            }
            return false;
        }

        private static DataBand FindDataBand(ReportPage page)
        {
            // Top-level bands are searched first; if none is a data band, any data band nested
            // anywhere on the page is taken. The first match wins.
            foreach (object obj in page.Bands)
            {
                DataBand band = obj as DataBand;
                if (band != null)
                {
                    return band;
                }
            }

            foreach (object obj in page.AllObjects)
            {
                DataBand band = obj as DataBand;
                if (band != null)
                {
                    return band;
                }
            }
            return null;
        }

        private static TextObject AddText(BandBase band, string text, float left, float top, float width, float height,
            Font font, HorzAlign align, Color fillColor)
        {
            TextObject textObject = new TextObject();
            band.Objects.Add(textObject);
            textObject.CreateUniqueName();
            textObject.Text = text;
            textObject.Left = left;
            textObject.Top = top;
            textObject.Width = width;
            textObject.Height = height;
            textObject.Font = font;
            textObject.HorzAlign = align;
            textObject.VertAlign = VertAlign.Center;
            textObject.Border.Lines = BorderLines.All;
            textObject.Border.Color = Color.FromArgb(180, 180, 180);
            // Passing Color.Empty leaves the text object without a fill.
            if (fillColor != Color.Empty)
            {
                textObject.Fill = new SolidFill(fillColor);
            }
            return textObject;
        }

        private static NumberFormat CreateNumberFormat(int decimalDigits)
        {
            NumberFormat format = new NumberFormat();
            // With UseLocale off, the separators are fixed whatever the machine's culture: for
            // example, 12345 with 0 decimals prints as 12,345.
            format.UseLocale = false;
            format.DecimalDigits = decimalDigits;
            format.GroupSeparator = ",";
            format.DecimalSeparator = ".";
            return format;
        }

        private static void ApplyGroupFooterFormats(TextObject text)
        {
            text.Formats.Clear();
            text.Formats.Add(CreateNumberFormat(0));             // RowCount
            text.Formats.Add(CreateNumberFormat(0));            // NetWeightSum
            text.Formats.Add(CreateNumberFormat(0));            // WeightTotalSum
            // Price decimals follow cs_priceDisplay.ShowDecimals at the moment the report is
            // built: 2 when it is set, otherwise 0.
            int priceDecimals = cs_priceDisplay.ShowDecimals ? 2 : 0;
            text.Formats.Add(CreateNumberFormat(priceDecimals)); // PriceSum
        }

        /// <summary>
        /// ข้อกำหนดการจัดกลุ่ม: field, ป้ายชื่อ และ prefix ของ Total
        /// </summary>
        private sealed class GroupSpec
        {
            /// <summary>
            /// field and label describe the outer group. secondField and secondLabel are null for
            /// single-field specs, and that null selects the one-field forms of Condition,
            /// HeaderText and FooterText.
            /// </summary>
            private readonly string field;
            private readonly string secondField;
            private readonly string label;
            private readonly string secondLabel;

            public string SortField { get; private set; }
            public string SecondSortField { get; private set; }
            public string TotalPrefix { get; private set; }

            private GroupSpec(string field, string secondField, string label, string secondLabel, string totalPrefix)
            {
                this.field = field;
                this.secondField = secondField;
                this.label = label;
                this.secondLabel = secondLabel;
                this.TotalPrefix = totalPrefix;
                this.SortField = field;
                this.SecondSortField = secondField;
            }

            public static GroupSpec ForField(string fieldName, string fieldLabel, string totalPrefix)
            {
                return new GroupSpec(fieldName, null, fieldLabel, null, totalPrefix);
            }

            public static GroupSpec ForCustomerProduct(string totalPrefix)
            {
                return new GroupSpec("customer_name", "product_name", "ลูกค้า", "สินค้า", totalPrefix);
            }

            public string Condition(string dsName)
            {
                if (string.IsNullOrEmpty(secondField))
                {
                    return "[" + dsName + "." + field + "]";
                }

                // Two fields are joined with " / " into one key, for example "A / Rice", so a new
                // group starts whenever either the customer or the product changes.
                return "[" + dsName + "." + field + "] + \" / \" + [" + dsName + "." + secondField + "]";
            }

            public string HeaderText(string dsName)
            {
                if (string.IsNullOrEmpty(secondField))
                {
                    return label + " : [" + dsName + "." + field + "]";
                }

                return label + " : [" + dsName + "." + field + "]    " + secondLabel + " : [" + dsName + "." + secondField + "]";
            }

            public string FooterText()
            {
                // The bracketed names must equal the totals that AddGroupTotals creates with the
                // same prefix, and they appear in the order the footer formats expect.
                return "รวม " + (string.IsNullOrEmpty(secondField) ? label : label + "/" + secondLabel)
                    + "  [" + TotalPrefix + "RowCount] ครั้ง    นน.สุทธิ  [" + TotalPrefix + "NetWeightSum]  กก."
                    + "    นน.คงเหลือ  [" + TotalPrefix + "WeightTotalSum]  กก."
                    + "    ราคาสุทธิ  [" + TotalPrefix + "PriceSum]  บาท";
            }
        }
    }
}
