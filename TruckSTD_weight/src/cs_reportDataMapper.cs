/*
 * Turns a raw weighing-record table into a report table named RptData. Normalize picks a path by
 * column names: weighing data is remapped, and anything else comes back as a renamed copy.
 * MapWeightData builds a fixed schema from the two column lists. It fills each output row through
 * GetCellValue, which falls back to the alias map when a report column is missing from the source.
 * Date and time text comes from a chain of resolvers that try a DateTime column, then text
 * columns, then OA-date columns. Numeric text that fails to parse becomes zero rather than
 * raising.
 */
using System;
using System.Data;
using System.Globalization;

namespace TruckSTD_weight
{
    /// <summary>
    /// ใช้ชื่อคอลัมน์แบบ report กลาง + คำนวณฟิลด์เอกสาร
    /// </summary>
    public static class cs_reportDataMapper
    {
        /// <summary>
        /// Core report columns, in output order; the names listed in IsNumericWeightColumn become
        /// decimal columns and the rest become strings.
        /// </summary>
        private static readonly string[] WeightReportColumns = new string[]
        {
            "weight_no","sequence","truck_no","date_in","time_in","weight_in",
            "date_out","time_out","weight_out","net_weight","weight_tare","weight_total",
            "product_cost","price",
            "product_humidity_per","product_humidity_kg","product_adulteration_per",
            "product_adulteration_kg","price_remove",
            "customer_id","customer_name","product_name","place_name","remark",
            "datetime_out"
        };

        /// <summary>
        /// Preformatted slip text columns, added after the core columns; "sequence" and
        /// "datetime_out" also appear in WeightReportColumns, so they are created only once.
        /// </summary>
        private static readonly string[] SlipDisplayColumns = new string[]
        {
            "weight_no_pad","sequence","weight_type",
            "customer_text","product_text","price_label","price_text","price_suffix","place_text",
            "datetime_in","weight_in_text","weight_tare_text",
            "datetime_out","weight_out_text","net_weight_text","net_price_text",
            "weight_tare_total_text","weight_total_text",
            "adulteration_per_text","adulteration_kg_text",
            "humidity_per_text","humidity_kg_text","price_remove_text"
        };

        /// <summary>
        /// Maps a report column name to source column names tried in order when the report name
        /// itself is not in the source, e.g. truck_no is read from car_register.
        /// </summary>
        private static readonly System.Collections.Generic.Dictionary<string, string[]> SourceColumnAliases =
            new System.Collections.Generic.Dictionary<string, string[]>(StringComparer.OrdinalIgnoreCase)
            {
                { "truck_no", new string[] { "car_register", "truck_no" } },
                { "date_in", new string[] { "DateInText", "date_in" } },
                { "time_in", new string[] { "Timetext_in", "time_in" } },
                { "date_out", new string[] { "DateOutText", "date_out" } },
                { "time_out", new string[] { "Timetext_out", "time_out" } },
                { "net_weight", new string[] { "weight_net", "net_weight" } },
                { "remark", new string[] { "weight_desc", "remark" } }
            };

        /// <summary>
        /// A null input gives null; any other input gives a new table, so the caller's table is
        /// never modified.
        /// </summary>
        public static DataTable Normalize(DataTable source)
        {
            if (source == null) return null;
            if (IsWeightData(source)) return MapWeightData(source);
            return CopyNamed(source, "RptData");
        }

        /// <summary>
        /// Weighing data is recognised either by a car_register column or by weight_no present
        /// without truck_no; a table that already has truck_no is treated as already shaped.
        /// </summary>
        private static bool IsWeightData(DataTable source)
        {
            if (source.Columns.Contains("car_register")) return true;
            return source.Columns.Contains("weight_no") && !source.Columns.Contains("truck_no");
        }

        /// <summary>
        /// Builds the schema once, then writes one target row per source row; no source row is
        /// skipped or merged.
        /// </summary>
        private static DataTable MapWeightData(DataTable source)
        {
            DataTable dt = new DataTable("RptData");
            foreach (string name in WeightReportColumns)
            {
                if (IsNumericWeightColumn(name)) dt.Columns.Add(name, typeof(decimal));
                else dt.Columns.Add(name, typeof(string));
            }
            // The Contains check is required because the two lists share names, and adding a
            // duplicate column name to a DataTable throws.
            foreach (string name in SlipDisplayColumns)
            {
                if (!dt.Columns.Contains(name))
                    dt.Columns.Add(name, typeof(string));
            }

            foreach (DataRow row in source.Rows)
            {
                DataRow target = dt.NewRow();
                // These are kept from the numeric pass so the display text below reuses the
                // already parsed values instead of reading the cells again.
                decimal weightIn = 0, weightOut = 0, netWeight = 0;

                foreach (string name in WeightReportColumns)
                {
                    if (IsNumericWeightColumn(name))
                    {
                        // A missing column, a null cell or unparsable text all store 0, so numeric
                        // cells in the output are never DBNull.
                        decimal value = ParseDecimal(GetCellValue(row, source.Columns, name));
                        target[name] = value;
                        if (name == "weight_in") weightIn = value;
                        if (name == "weight_out") weightOut = value;
                        if (name == "net_weight") netWeight = value;
                    }
                    else
                    {
                        target[name] = GetCellValue(row, source.Columns, name);
                    }
                }

                // Resolved after the copy loop on purpose, because the lines below overwrite the
                // plain date_in, date_out, time_in and time_out values copied above.
                string datetimeIn = ResolveDisplayDateTime(row, source.Columns, true);
                string datetimeOut = ResolveDisplayDateTime(row, source.Columns, false);
                // date_in and date_out end up holding the combined date-and-time display text, the
                // same value as datetime_in and datetime_out.
                target["date_in"] = datetimeIn;
                target["date_out"] = datetimeOut;
                // The time fields are cut from the combined text, so they agree with whatever
                // source the resolver picked.
                target["time_in"] = ExtractTimePart(datetimeIn);
                target["time_out"] = ExtractTimePart(datetimeOut);
                target["weight_no_pad"] = PadWeightNo(row, source.Columns);
                target["sequence"] = GetCellValue(row, source.Columns, "sequence");
                target["weight_type"] = GetCellValue(row, source.Columns, "weight_type");
                target["customer_text"] = CombineIdName(row, source.Columns, "customer_id", "customer_name");
                target["product_text"] = CombineIdName(row, source.Columns, "product_id", "product_name");
                target["place_text"] = CombineIdName(row, source.Columns, "place_id", "place_name");

                // Without a product id or name, the price label, unit price, suffix and net price
                // are all left empty, so a slip with no product shows no price block.
                bool hasProduct = HasProduct(row, source.Columns);
                target["price_label"] = BuildPriceLabel(row, source.Columns, hasProduct);
                target["price_text"] = BuildUnitPriceText(row, source.Columns, hasProduct);
                target["price_suffix"] = hasProduct ? "บาท" : string.Empty;
                target["net_price_text"] = BuildNetPriceText(row, source.Columns, hasProduct);
                target["datetime_in"] = datetimeIn;
                target["weight_in_text"] = FormatWeightNumber(weightIn);
                target["weight_tare_text"] = FormatWeightNumber(ParseDecimal(GetCellValue(row, source.Columns, "weight_tare")));
                target["datetime_out"] = datetimeOut;
                target["weight_out_text"] = FormatWeightNumber(weightOut);
                target["net_weight_text"] = FormatWeightNumber(netWeight);
                // weight_tare_total is read straight from the source even though it is not a core
                // report column; if it is absent the text is "0".
                target["weight_tare_total_text"] = FormatWeightNumber(ParseDecimal(GetCellValue(row, source.Columns, "weight_tare_total")));
                target["weight_total_text"] = FormatWeightNumber(ParseDecimal(GetCellValue(row, source.Columns, "weight_total")));
                target["adulteration_per_text"] = FormatPercentText(GetCellValue(row, source.Columns, "product_adulteration_per"));
                target["adulteration_kg_text"] = FormatWeightNumber(ParseDecimal(GetCellValue(row, source.Columns, "product_adulteration_kg")));
                target["humidity_per_text"] = FormatPercentText(GetCellValue(row, source.Columns, "product_humidity_per"));
                target["humidity_kg_text"] = FormatWeightNumber(ParseDecimal(GetCellValue(row, source.Columns, "product_humidity_kg")));
                target["price_remove_text"] = FormatMoneyText(GetCellValue(row, source.Columns, "price_remove"));

                dt.Rows.Add(target);
            }

            return dt;
        }

        /// <summary>
        /// Exact, case-sensitive match against the core names that hold quantities, money or
        /// percentages.
        /// </summary>
        private static bool IsNumericWeightColumn(string columnName)
        {
            return columnName == "weight_in" || columnName == "weight_out" || columnName == "net_weight"
                || columnName == "weight_tare" || columnName == "weight_total" || columnName == "product_cost"
                || columnName == "price" || columnName == "product_humidity_per" || columnName == "product_humidity_kg"
                || columnName == "product_adulteration_per" || columnName == "product_adulteration_kg" || columnName == "price_remove";
        }

        /// <summary>
        /// Tries invariant culture first, then the current culture, so "1,234.5" parses as 1234.5
        /// whatever the machine settings are; blank or unparsable text gives 0.
        /// </summary>
        private static decimal ParseDecimal(string value)
        {
            if (string.IsNullOrWhiteSpace(value)) return 0;

            decimal result;
            if (decimal.TryParse(value, NumberStyles.Any, CultureInfo.InvariantCulture, out result)) return result;
            if (decimal.TryParse(value, NumberStyles.Any, CultureInfo.CurrentCulture, out result)) return result;
            return 0;
        }

        /// <summary>
        /// A numeric weight_no is zero-padded to seven digits, e.g. "42" becomes "0000042";
        /// non-numeric text is left-padded with zeros the same way, and values longer than seven
        /// characters stay as they are.
        /// </summary>
        private static string PadWeightNo(DataRow row, DataColumnCollection columns)
        {
            string raw = GetCellValue(row, columns, "weight_no");
            int number;
            if (int.TryParse(raw, NumberStyles.Any, CultureInfo.InvariantCulture, out number))
                return number.ToString("0000000", CultureInfo.InvariantCulture);
            if (!string.IsNullOrEmpty(raw)) return raw.PadLeft(7, '0');
            return string.Empty;
        }

        /// <summary>
        /// Example: id "C01" and name "Farm" give "C01 Farm". If one part is blank the other part
        /// is returned alone, and the name is returned untrimmed in that case.
        /// </summary>
        private static string CombineIdName(DataRow row, DataColumnCollection columns, string idColumn, string nameColumn)
        {
            string id = GetCellValue(row, columns, idColumn);
            string name = GetCellValue(row, columns, nameColumn);
            if (string.IsNullOrWhiteSpace(id)) return name ?? string.Empty;
            if (string.IsNullOrWhiteSpace(name)) return id;
            return id.Trim() + " " + name.Trim();
        }

        private static bool HasProduct(DataRow row, DataColumnCollection columns)
        {
            return !string.IsNullOrWhiteSpace(GetCellValue(row, columns, "product_id"))
                || !string.IsNullOrWhiteSpace(GetCellValue(row, columns, "product_name"));
        }

        /// <summary>
        /// The label includes the trimmed product_unit when there is one; otherwise the fixed text
        /// keeps the slash with nothing after it.
        /// </summary>
        private static string BuildPriceLabel(DataRow row, DataColumnCollection columns, bool hasProduct)
        {
            if (!hasProduct) return string.Empty;

            string unit = GetCellValue(row, columns, "product_unit").Trim();
            if (string.IsNullOrEmpty(unit))
                return "ราคา / :";
            return "ราคา / " + unit + " :";
        }

        private static string BuildUnitPriceText(DataRow row, DataColumnCollection columns, bool hasProduct)
        {
            if (!hasProduct) return string.Empty;
            return FormatMoneyText(GetCellValue(row, columns, "product_cost"));
        }

        /// <summary>
        /// The net price formatting is left to cs_priceDisplay; this method only gates it on the
        /// product check and parses "price".
        /// </summary>
        private static string BuildNetPriceText(DataRow row, DataColumnCollection columns, bool hasProduct)
        {
            if (!hasProduct) return string.Empty;
            return cs_priceDisplay.FormatNetPrice(ParseDecimal(GetCellValue(row, columns, "price")));
        }

        /// <summary>
        /// Whole values are shown without decimals and fractional ones with two, e.g. "1500"
        /// becomes "1,500" and "1500.5" becomes "1,500.50". Blank input gives empty text, while
        /// unparsable text gives "0".
        /// </summary>
        private static string FormatMoneyText(string rawValue)
        {
            if (string.IsNullOrWhiteSpace(rawValue)) return string.Empty;

            decimal value = ParseDecimal(rawValue);
            if (value == 0) return "0";
            if (value == decimal.Truncate(value))
                return value.ToString("N0", CultureInfo.InvariantCulture);
            return value.ToString("N2", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Both parts are trimmed and a single space is added only when both are present, which is
        /// the separator ExtractTimePart later splits on.
        /// </summary>
        private static string CombineDateTime(string dateText, string timeText)
        {
            dateText = (dateText ?? string.Empty).Trim();
            timeText = (timeText ?? string.Empty).Trim();

            if (string.IsNullOrEmpty(dateText)) return timeText;
            if (string.IsNullOrEmpty(timeText)) return dateText;
            return dateText + " " + timeText;
        }

        /// <summary>
        /// Date text is taken from the datetime_in value if it parses, then from date_in text or
        /// its DateInText alias, and finally from the OA-date fallback.
        /// </summary>
        private static string ResolveDateIn(DataRow row, DataColumnCollection columns)
        {
            if (columns.Contains("datetime_in") && row["datetime_in"] != null && row["datetime_in"] != DBNull.Value)
            {
                DateTime dt = cs_dateHelper.ParseDbDateTime(row["datetime_in"]);
                if (dt != DateTime.MinValue) return cs_dateHelper.FormatDisplayDate(dt);
            }

            string text = GetCellValue(row, columns, "date_in");
            if (!string.IsNullOrWhiteSpace(text))
                return cs_dateHelper.NormalizeDateText(text);

            // This step re-checks datetime_in and adds the DateOA_In column as a last source.
            return ResolveDateFromDateTimeOrOa(row, columns, "datetime_in", "DateOA_In");
        }

        private static string ResolveDateOut(DataRow row, DataColumnCollection columns)
        {
            if (columns.Contains("datetime_out") && row["datetime_out"] != null && row["datetime_out"] != DBNull.Value)
            {
                DateTime dt = cs_dateHelper.ParseDbDateTime(row["datetime_out"]);
                if (dt != DateTime.MinValue) return cs_dateHelper.FormatDisplayDate(dt);
            }

            string text = GetCellValue(row, columns, "date_out");
            if (!string.IsNullOrWhiteSpace(text))
                return cs_dateHelper.NormalizeDateText(text);

            // The OA columns are tried in the order given, and the first one with non-blank text
            // wins.
            return ResolveDateFromDateTimeOrOa(row, columns, "datetime_out", "DAteOA_Out", "DateOA_Out");
        }

        /// <summary>
        /// Uses time_in text or its Timetext_in alias first; otherwise the time is taken from
        /// datetime_in.
        /// </summary>
        private static string ResolveTimeIn(DataRow row, DataColumnCollection columns)
        {
            string text = GetCellValue(row, columns, "time_in");
            if (!string.IsNullOrWhiteSpace(text))
                return cs_dateHelper.NormalizeTimeText(text);

            return ResolveTimeFromDateTime(row, columns, "datetime_in");
        }

        private static string ResolveTimeOut(DataRow row, DataColumnCollection columns)
        {
            string text = GetCellValue(row, columns, "time_out");
            if (!string.IsNullOrWhiteSpace(text))
                return cs_dateHelper.NormalizeTimeText(text);

            return ResolveTimeFromDateTime(row, columns, "datetime_out");
        }

        /// <summary>
        /// A non-blank formatted DateTime column wins outright; otherwise the separate date and
        /// time resolvers are combined and normalised again.
        /// </summary>
        private static string ResolveDisplayDateTime(DataRow row, DataColumnCollection columns, bool isIn)
        {
            string dtCol = isIn ? "datetime_in" : "datetime_out";
            if (columns.Contains(dtCol) && row[dtCol] != null && row[dtCol] != DBNull.Value)
            {
                string formatted = cs_dateHelper.FormatDisplayDateTime(row[dtCol]);
                if (!string.IsNullOrWhiteSpace(formatted))
                    return formatted;
            }

            string dateText = isIn ? ResolveDateIn(row, columns) : ResolveDateOut(row, columns);
            string timeText = isIn ? ResolveTimeIn(row, columns) : ResolveTimeOut(row, columns);
            return CombineDateTime(cs_dateHelper.NormalizeDateText(dateText), cs_dateHelper.NormalizeTimeText(timeText));
        }

        /// <summary>
        /// Takes the text after the last space, e.g. text ending in " 08:30" yields "08:30". Text
        /// with no space, or with a trailing space, gives empty.
        /// </summary>
        private static string ExtractTimePart(string dateTimeText)
        {
            if (string.IsNullOrWhiteSpace(dateTimeText)) return string.Empty;

            int spaceIndex = dateTimeText.LastIndexOf(' ');
            if (spaceIndex < 0 || spaceIndex >= dateTimeText.Length - 1)
                return string.Empty;

            return cs_dateHelper.NormalizeTimeText(dateTimeText.Substring(spaceIndex + 1));
        }

        /// <summary>
        /// Unlike GetCellValue, a blank OA cell here does not stop the search; the loop moves on to
        /// the next listed column.
        /// </summary>
        private static string ResolveDateFromDateTimeOrOa(DataRow row, DataColumnCollection columns, string dateTimeColumn, params string[] oaColumns)
        {
            if (columns.Contains(dateTimeColumn))
            {
                DateTime dt = cs_dateHelper.ParseDbDateTime(row[dateTimeColumn]);
                if (dt != DateTime.MinValue)
                    return cs_dateHelper.FormatDisplayDate(dt);
            }

            foreach (string oaColumn in oaColumns)
            {
                if (columns.Contains(oaColumn))
                {
                    string text = Convert.ToString(row[oaColumn]);
                    if (!string.IsNullOrWhiteSpace(text))
                        return cs_dateHelper.FormatDateFromOAText(text);
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// An absent column, or a value that ParseDbDateTime returns as MinValue, gives empty text.
        /// </summary>
        private static string ResolveTimeFromDateTime(DataRow row, DataColumnCollection columns, string dateTimeColumn)
        {
            if (!columns.Contains(dateTimeColumn)) return string.Empty;

            DateTime dt = cs_dateHelper.ParseDbDateTime(row[dateTimeColumn]);
            if (dt == DateTime.MinValue) return string.Empty;
            return cs_dateHelper.FormatGregorianTime(dt);
        }

        /// <summary>
        /// Weights are shown as whole numbers with thousands separators, so 12345.6 displays as
        /// "12,346".
        /// </summary>
        private static string FormatWeightNumber(decimal weight)
        {
            return weight.ToString("N0", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Blank input gives "0". Whole values show no decimals and others show at most two, e.g.
        /// 12.50 gives "12.5" and 3.456 gives "3.46".
        /// </summary>
        private static string FormatPercentText(string rawValue)
        {
            if (string.IsNullOrWhiteSpace(rawValue)) return "0";

            decimal value = ParseDecimal(rawValue);
            if (value == decimal.Truncate(value))
                return value.ToString("0", CultureInfo.InvariantCulture);
            return value.ToString("0.##", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Always returns a string, never null for missing data. A missing column, or a null or
        /// DBNull cell, gives empty text, and DateTime cells are formatted as display date-time
        /// text.
        /// </summary>
        private static string GetCellValue(DataRow row, DataColumnCollection columns, string reportColumn)
        {
            if (columns.Contains(reportColumn))
            {
                object directValue = row[reportColumn];
                if (directValue == null || directValue == DBNull.Value) return string.Empty;
                if (directValue is DateTime) return cs_dateHelper.FormatDisplayDateTime(directValue);
                return Convert.ToString(directValue);
            }

            string[] aliases;
            // Only the first alias column that exists is read; if that cell is null the result is
            // empty even when a later alias has a value.
            if (SourceColumnAliases.TryGetValue(reportColumn, out aliases))
            {
                foreach (string alias in aliases)
                {
                    if (columns.Contains(alias))
                    {
                        object value = row[alias];
                        if (value == null || value == DBNull.Value) return string.Empty;
                        if (value is DateTime) return cs_dateHelper.FormatDisplayDateTime(value);
                        return Convert.ToString(value);
                    }
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Copy takes both schema and rows, so renaming it leaves the source table's name
        /// untouched.
        /// </summary>
        private static DataTable CopyNamed(DataTable source, string tableName)
        {
            DataTable copy = source.Copy();
            copy.TableName = tableName;
            return copy;
        }
    }
}
