/*
 * Exports weigh-out rows to an Excel workbook built on Template.xlsx and saved wherever the user
 * chooses. ExportDetail picks one of two fixed column lists by WeightTableKind and writes a styled
 * header row, then one row per data row. Each value goes through GetCellText and ResolveCellValue,
 * and summed columns add into a parallel array. A shaded totals row follows the data, the columns
 * are auto-fitted, and the package is saved through a dialog. Missing data, a missing template or
 * any exception ends in a message box rather than a thrown error.
 */
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

namespace TruckSTD_weight
{
    public static class cs_weightOutExcelExport
    {
        public static void ExportDetail(DataTable data, WeightTableKind kind)
        {
            // A null or empty table stops here with a message, so no dialog opens and no file is
            // written.
            if (data == null || data.Rows.Count == 0)
            {
                MessageBox.Show("ไม่พบข้อมูล !!!!", "status", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            // The program's folder, as for the shipped Reports (cs_reportBootstrap).
            string templatePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Template.xlsx");
            // The template is required; without it nothing is exported.
            if (!File.Exists(templatePath))
            {
                MessageBox.Show("ไม่พบไฟล์ Template.xlsx", "Export Excel", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // sums runs parallel to columns: sums[i] accumulates column i whenever that column's
            // Sum flag is set.
            var columns = kind == WeightTableKind.Weight4 ? BuildWeight4Columns() : BuildWeight6Columns();
            decimal[] sums = new decimal[columns.Length];

            try
            {
                // The template is only read here. The result is written to the chosen path through
                // GetAsByteArray, so Template.xlsx itself is not saved over.
                using (var package = new ExcelPackage(new FileInfo(templatePath)))
                {
                    // The worksheet at index 1 is filled, and its cells are cleared first so that
                    // template content does not mix with the exported rows.
                    var ws = package.Workbook.Worksheets[1];
                    ws.Cells.Clear();

                    for (int ci = 0; ci < columns.Length; ci++)
                    {
                        var header = ws.Cells[1, ci + 1];
                        header.Value = columns[ci].Header;
                        header.Style.Font.Bold = true;
                        header.Style.Fill.PatternType = ExcelFillStyle.Solid;
                        header.Style.Fill.BackgroundColor.SetColor(Color.FromArgb(68, 114, 196));
                        header.Style.Font.Color.SetColor(Color.White);
                        header.Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
                        header.Style.Border.BorderAround(ExcelBorderStyle.Thin);
                    }

                    // Row 1 holds the headers, and data starts at row 2.
                    int rowIndex = 2;
                    foreach (DataRow row in data.Rows)
                    {
                        for (int ci = 0; ci < columns.Length; ci++)
                        {
                            var column = columns[ci];
                            var value = ResolveCellValue(row, column);

                            var cell = ws.Cells[rowIndex, ci + 1];
                            cell.Value = value;
                            ApplyCellStyle(cell, column.Kind);

                            if (column.Sum)
                            {
                                // The value written to the cell (a decimal, or formatted price
                                // text) is converted back to a decimal for the running total.
                                sums[ci] += ToDecimal(value);
                            }
                        }

                        rowIndex++;
                    }

                    // The totals row follows the last data row: with 3 data rows in rows 2 to 4,
                    // it is row 5.
                    int sumRow = rowIndex;
                    ws.Cells[sumRow, 1].Value = "รวม";
                    ws.Cells[sumRow, 1].Style.Font.Bold = true;
                    // Column 2 shows the row count, for example "3 ครั้ง". Neither column 1 nor
                    // column 2 is summed in either list, so no total overwrites these labels.
                    ws.Cells[sumRow, 2].Value = data.Rows.Count.ToString(CultureInfo.InvariantCulture) + " ครั้ง";
                    ws.Cells[sumRow, 2].Style.Font.Bold = true;

                    for (int ci = 0; ci < columns.Length; ci++)
                    {
                        if (!columns[ci].Sum)
                        {
                            continue;
                        }

                        var sumCell = ws.Cells[sumRow, ci + 1];
                        if (columns[ci].Kind == ExportValueKind.Price)
                        {
                            // Price totals are written as formatted text, like the price cells, so
                            // no number format is set on them.
                            sumCell.Value = cs_priceDisplay.FormatNetPrice(sums[ci]);
                        }
                        else
                        {
                            sumCell.Value = sums[ci];
                            // Integer totals show no decimals and Number totals show two, so
                            // 1234.5 appears as 1,234.50.
                            sumCell.Style.Numberformat.Format = columns[ci].Kind == ExportValueKind.Integer ? "#,##0" : "#,##0.00";
                        }

                        sumCell.Style.Font.Bold = true;
                        sumCell.Style.HorizontalAlignment = ExcelHorizontalAlignment.Right;
                    }

                    for (int ci = 1; ci <= columns.Length; ci++)
                    {
                        // Each column is auto-fitted, then capped at width 28 so that long names
                        // do not produce very wide columns.
                        ws.Column(ci).AutoFit();
                        if (ws.Column(ci).Width > 28)
                        {
                            ws.Column(ci).Width = 28;
                        }
                    }

                    // One border surrounds the whole block, from the header row to the totals row.
                    var box = ws.Cells[1, 1, sumRow, columns.Length];
                    box.Style.Border.BorderAround(ExcelBorderStyle.Thin);

                    var shade = ws.Cells[sumRow, 1, sumRow, columns.Length];
                    shade.Style.Fill.PatternType = ExcelFillStyle.Solid;
                    shade.Style.Fill.BackgroundColor.SetColor(Color.FromArgb(230, 230, 230));

                    using (var saveFileDialog1 = new SaveFileDialog())
                    {
                        saveFileDialog1.Title = "Save Excel sheet";
                        saveFileDialog1.Filter = "Excel files|*.xlsx|All files|*.*";
                        // The suggested file name depends on the table kind. Cancelling the dialog
                        // writes nothing and shows no message.
                        saveFileDialog1.FileName = kind == WeightTableKind.Weight4 ? "weight_out_4.xlsx" : "weight_out_6.xlsx";

                        if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                        {
                            File.WriteAllBytes(saveFileDialog1.FileName, package.GetAsByteArray());
                            MessageBox.Show("Export Excel complete....", "status", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure while building or saving the workbook is shown with its message and
                // is not rethrown.
                MessageBox.Show(ex.Message, "ExportExcelDetail", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Column list for the Weight6 table, 17 columns in sheet order. The five weight columns
        /// and the net price are summed; unit cost is not.
        /// </summary>
        private static ExportColumn[] BuildWeight6Columns()
        {
            return new[]
            {
                Col("เลขที่รวม", "weight_no", ExportValueKind.WeightNo, false),
                Col("เลขที่ต่อวัน", "sequence", ExportValueKind.Text, false),
                Col("ทะเบียนรถ", "car_register", ExportValueKind.Text, false),
                Col("รหัสลูกค้า", "customer_id", ExportValueKind.Text, false),
                Col("ลูกค้า", "customer_name", ExportValueKind.Text, false),
                Col("สินค้า", "product_name", ExportValueKind.Text, false),
                Col("วันที่ชั่งเข้า", "DateInText", ExportValueKind.Text, false),
                Col("เวลาชั่งเข้า", "Timetext_in", ExportValueKind.Text, false),
                Col("วันที่ชั่งออก", "DateOutText", ExportValueKind.Text, false),
                Col("เวลาชั่งออก", "Timetext_out", ExportValueKind.Text, false),
                Col("นน.เข้า", "weight_in", ExportValueKind.Integer, true),
                Col("นน.ออก", "weight_out", ExportValueKind.Integer, true),
                Col("นน.สุทธิ", "weight_net", ExportValueKind.Integer, true),
                Col("หัก นน.", "weight_tare", ExportValueKind.Integer, true),
                Col("นน.คงเหลือ", "weight_total", ExportValueKind.Integer, true),
                Col("ราคา/หน่วย", "product_cost", ExportValueKind.Number, false),
                Col("ราคาสุทธิ", "price", ExportValueKind.Price, true)
            };
        }

        /// <summary>
        /// Column list for the Weight4 table, 21 columns. It adds adulteration and humidity columns
        /// and price_remove. Percentages and unit cost are not summed, while the kilogram
        /// deductions and price_remove are.
        /// </summary>
        private static ExportColumn[] BuildWeight4Columns()
        {
            return new[]
            {
                Col("เลขที่รวม", "weight_no", ExportValueKind.WeightNo, false),
                Col("เลขที่/วัน", "sequence", ExportValueKind.Text, false),
                Col("ทะเบียนรถ", "car_register", ExportValueKind.Text, false),
                Col("ลูกค้า", "customer_name", ExportValueKind.Text, false),
                Col("สินค้า", "product_name", ExportValueKind.Text, false),
                Col("วันที่ชั่งเข้า", "DateInText", ExportValueKind.Text, false),
                Col("เวลาชั่งเข้า", "Timetext_in", ExportValueKind.Text, false),
                Col("วันที่ชั่งออก", "DateOutText", ExportValueKind.Text, false),
                Col("เวลาชั่งออก", "Timetext_out", ExportValueKind.Text, false),
                Col("นน.เข้า", "weight_in", ExportValueKind.Integer, true),
                Col("นน.ออก", "weight_out", ExportValueKind.Integer, true),
                Col("นน.สุทธิ", "weight_net", ExportValueKind.Integer, true),
                Col("หักภาชนะ", "weight_tare", ExportValueKind.Integer, true),
                Col("%เจือปน", "product_adulteration_per", ExportValueKind.Number, false),
                Col("หักเจือปน", "product_adulteration_kg", ExportValueKind.Integer, true),
                Col("%ชื้น", "product_humidity_per", ExportValueKind.Number, false),
                Col("หักชื้น", "product_humidity_kg", ExportValueKind.Integer, true),
                Col("นน.คงเหลือ", "weight_total", ExportValueKind.Integer, true),
                Col("หักเงิน", "price_remove", ExportValueKind.Number, true),
                Col("ราคา/หน่วย", "product_cost", ExportValueKind.Number, false),
                Col("ราคาสุทธิ", "price", ExportValueKind.Price, true)
            };
        }

        private static ExportColumn Col(string header, string field, ExportValueKind kind, bool sum)
        {
            return new ExportColumn { Header = header, Field = field, Kind = kind, Sum = sum };
        }

        private static object ResolveCellValue(DataRow row, ExportColumn column)
        {
            // The text comes from GetCellText, and the column kind then decides what type of value
            // is written to the cell.
            string raw = GetCellText(row, column.Field);

            switch (column.Kind)
            {
                case ExportValueKind.WeightNo:
                    // A numeric weight number is padded to seven digits, so 42 becomes "0000042",
                    // and it stays text so that Excel keeps the leading zeros. Anything that does
                    // not parse is written as it came.
                    if (long.TryParse(raw, NumberStyles.Any, CultureInfo.InvariantCulture, out long weightNo))
                    {
                        return weightNo.ToString("0000000", CultureInfo.InvariantCulture);
                    }
                    return raw;
                case ExportValueKind.Integer:
                case ExportValueKind.Number:
                    // Number and Integer cells are written as decimals so Excel can apply their format.
                    // Blank or unparsable text becomes 0.
                    return ToDecimal(raw);
                case ExportValueKind.Price:
                    // The price is parsed to a decimal and then formatted by
                    // cs_priceDisplay.FormatNetPrice.
                    return cs_priceDisplay.FormatNetPrice(ToDecimal(raw));
                default:
                    return raw;
            }
        }

        private static string GetCellText(DataRow row, string field)
        {
            if (row == null || row.Table == null)
            {
                return string.Empty;
            }

            // The date and time headers are computed fields: they are resolved through fallbacks
            // even when the table has no column of that name.
            if (field == "DateInText" || field == "DateOutText")
            {
                return ResolveDateText(row, field == "DateInText");
            }

            if (field == "Timetext_in" || field == "Timetext_out")
            {
                return ResolveTimeText(row, field == "Timetext_in");
            }

            // A DBNull value comes out of Convert.ToString as an empty string.
            if (row.Table.Columns.Contains(field))
            {
                return Convert.ToString(row[field]) ?? string.Empty;
            }

            // Otherwise an alternative column name is tried; for example, weight_net reads
            // net_weight when only that column exists.
            string alias = ResolveAliasField(field);
            if (!string.IsNullOrEmpty(alias) && row.Table.Columns.Contains(alias))
            {
                return Convert.ToString(row[alias]) ?? string.Empty;
            }

            return string.Empty;
        }

        private static string ResolveDateText(DataRow row, bool isIn)
        {
            // Sources are tried in order: the display column, the date column, the datetime
            // column, then the OA date columns. The first non-blank value wins, and if every
            // source is blank the result is an empty string.
            DataColumnCollection cols = row.Table.Columns;
            string displayColumn = isIn ? "DateInText" : "DateOutText";
            if (cols.Contains(displayColumn))
            {
                string display = Convert.ToString(row[displayColumn]);
                if (!string.IsNullOrWhiteSpace(display))
                {
                    return cs_dateHelper.NormalizeDateText(display);
                }
            }

            string dateColumn = isIn ? "date_in" : "date_out";
            if (cols.Contains(dateColumn))
            {
                string raw = Convert.ToString(row[dateColumn]);
                if (!string.IsNullOrWhiteSpace(raw))
                {
                    return cs_dateHelper.NormalizeDateText(raw);
                }
            }

            string datetimeColumn = isIn ? "datetime_in" : "datetime_out";
            if (cols.Contains(datetimeColumn))
            {
                DateTime dt = cs_dateHelper.ParseDbDateTime(row[datetimeColumn]);
                // A result of DateTime.MinValue from ParseDbDateTime is taken to mean there is no
                // usable value, so the search moves on to the next source.
                if (dt != DateTime.MinValue)
                {
                    return cs_dateHelper.FormatDisplayDate(dt);
                }
            }

            // For the out side, both listed column names are tried in the order shown.
            foreach (string oa in isIn ? new[] { "DateOA_In" } : new[] { "DAteOA_Out", "DateOA_Out" })
            {
                if (cols.Contains(oa))
                {
                    string oaText = Convert.ToString(row[oa]);
                    if (!string.IsNullOrWhiteSpace(oaText))
                    {
                        return cs_dateHelper.FormatDateFromOAText(oaText);
                    }
                }
            }

            return string.Empty;
        }

        private static string ResolveTimeText(DataRow row, bool isIn)
        {
            // Follows the same order as ResolveDateText, but without the OA step: the time text
            // column, then the time column, then the time part of the datetime column.
            DataColumnCollection cols = row.Table.Columns;
            string timeTextColumn = isIn ? "Timetext_in" : "Timetext_out";
            if (cols.Contains(timeTextColumn))
            {
                string timeText = Convert.ToString(row[timeTextColumn]);
                if (!string.IsNullOrWhiteSpace(timeText))
                {
                    return cs_dateHelper.NormalizeTimeText(timeText);
                }
            }

            string timeColumn = isIn ? "time_in" : "time_out";
            if (cols.Contains(timeColumn))
            {
                string raw = Convert.ToString(row[timeColumn]);
                if (!string.IsNullOrWhiteSpace(raw))
                {
                    return cs_dateHelper.NormalizeTimeText(raw);
                }
            }

            string datetimeColumn = isIn ? "datetime_in" : "datetime_out";
            if (cols.Contains(datetimeColumn))
            {
                DateTime dt = cs_dateHelper.ParseDbDateTime(row[datetimeColumn]);
                if (dt != DateTime.MinValue)
                {
                    return cs_dateHelper.FormatGregorianTime(dt);
                }
            }

            return string.Empty;
        }

        private static string ResolveAliasField(string field)
        {
            // Maps an export field to another column name that may hold the same data; null means
            // there is no alias.
            switch (field)
            {
                case "weight_net":
                    return "net_weight";
                case "car_register":
                    return "truck_no";
                default:
                    return null;
            }
        }

        private static decimal ToDecimal(object value)
        {
            // Null and DBNull both count as 0.
            if (value == null || value == DBNull.Value)
            {
                return 0m;
            }

            if (value is decimal decimalValue)
            {
                return decimalValue;
            }

            if (value is double doubleValue)
            {
                return Convert.ToDecimal(doubleValue);
            }

            if (value is float floatValue)
            {
                return Convert.ToDecimal(floatValue);
            }

            // Boxed int and long values go through Convert; any other type falls through to string
            // parsing below.
            if (value is int || value is long)
            {
                return Convert.ToDecimal(value);
            }

            string text = Convert.ToString(value) ?? string.Empty;
            // The invariant culture is tried first, so "1,234.5" reads as 1234.5. The current
            // culture is tried only if that fails, and text that parses in neither gives 0.
            if (decimal.TryParse(text, NumberStyles.Any, CultureInfo.InvariantCulture, out var parsed))
            {
                return parsed;
            }

            if (decimal.TryParse(text, NumberStyles.Any, CultureInfo.CurrentCulture, out parsed))
            {
                return parsed;
            }

            return 0m;
        }

        private static void ApplyCellStyle(ExcelRange cell, ExportValueKind kind)
        {
            // Text and weight-number cells are centred and numeric kinds are right-aligned. Every
            // cell, whatever its kind, gets a thin border.
            switch (kind)
            {
                case ExportValueKind.Text:
                case ExportValueKind.WeightNo:
                    cell.Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
                    break;
                case ExportValueKind.Number:
                case ExportValueKind.Integer:
                case ExportValueKind.Price:
                    cell.Style.HorizontalAlignment = ExcelHorizontalAlignment.Right;
                    // Price cells get no number format, because their value is already formatted
                    // text. Weights are whole numbers; percentages and money keep two decimals.
                    if (kind == ExportValueKind.Number || kind == ExportValueKind.Integer)
                    {
                        cell.Style.Numberformat.Format = kind == ExportValueKind.Integer ? "#,##0" : "#,##0.00";
                    }
                    break;
            }

            cell.Style.Border.BorderAround(ExcelBorderStyle.Thin);
        }

        /// <summary>
        /// Selects which column list ExportDetail uses, and which file name it suggests.
        /// </summary>
        public enum WeightTableKind
        {
            Weight4,
            Weight6
        }

        /// <summary>
        /// Decides how each cell value is converted (in ResolveCellValue) and styled (in
        /// ApplyCellStyle).
        /// </summary>
        private enum ExportValueKind
        {
            Text,
            WeightNo,
            Integer,
            Number,
            Price
        }

        /// <summary>
        /// One output column: its header text, its source field, its value kind and whether it is
        /// totalled.
        /// </summary>
        private sealed class ExportColumn
        {
            public string Header { get; set; }
            public string Field { get; set; }
            public ExportValueKind Kind { get; set; }
            public bool Sum { get; set; }
        }
    }
}
