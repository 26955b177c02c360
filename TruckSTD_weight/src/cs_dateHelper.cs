/*
 * Converts dates between picker values, database cells, OLE Automation day numbers and display or
 * SQL text, always treating a year of 2400 or more as Buddhist Era and shifting it to Gregorian
 * first. Parsing goes through TryParseDisplayDateTime, which tries the day-first and ISO formats
 * before the US month-first ones. Display output depends on cs_dateDisplay.UseBuddhistYear, which
 * adds 543 back only at the last step. ApplyDisplayFormatToTable rewrites a DataTable's in/out
 * date and time columns in place, first copying the datetime columns into their text columns and
 * then reformatting each string column.
 */
using System;
using System.Data;
using System.Globalization;
using System.Windows.Forms;

namespace TruckSTD_weight
{
    /// <summary>
    /// แปลง DateTimePicker / ค่า DateTime → วันที่สำหรับแสดงผล (dd/MM/yyyy) และสำหรับ SQL
    /// </summary>
    internal static class cs_dateHelper
    {
        public const string DisplayDateFormat = "dd/MM/yyyy";
        public const string DisplayTimeFormat = "HH:mm:ss";
        public const string DisplayDateTimeFormat = "dd/MM/yyyy HH:mm:ss";

        /// <summary>
        /// Tried first, so an ambiguous value such as "03/04/2024" is read as 3 April, not March 4.
        /// </summary>
        private static readonly string[] DisplayParseFormats =
        {
            "dd/MM/yyyy HH:mm:ss", "dd/MM/yyyy HH:mm", "dd/MM/yyyy",
            "dd-MM-yyyy HH:mm:ss", "dd-MM-yyyy",
            "yyyy-MM-dd HH:mm:ss", "yyyy-MM-ddTHH:mm:ss", "yyyy-MM-dd"
        };

        /// <summary>
        /// Reached only when no display format matches, e.g. "12/25/2024" fails as dd/MM (month 25)
        /// and parses here as 25 December.
        /// </summary>
        private static readonly string[] LegacyUsParseFormats =
        {
            "MM/dd/yyyy HH:mm:ss", "M/d/yyyy HH:mm:ss",
            "MM/dd/yyyy h:mm:ss tt", "M/d/yyyy h:mm:ss tt",
            "MM/dd/yyyy", "M/d/yyyy"
        };

        public static int GetTodayOADateInt()
        {
            // Taking .Date leaves a whole OA day count (days since 30 December 1899), so the cast
            // drops nothing; e.g. 1 January 2024 gives 45292.
            return (int)DateTime.Now.Date.ToOADate();
        }

        /// <summary>DateTimePicker มักได้ปี พ.ศ. → แปลงเป็น ค.ศ. ก่อน</summary>
        public static DateTime NormalizePickerDateTime(DateTime value)
        {
            return NormalizeBuddhistYear(value);
        }

        /// <summary>วันที่สำหรับ SQL (yyyy-MM-dd) ปี ค.ศ.</summary>
        public static string ToSqlDate(DateTime value)
        {
            // Invariant culture keeps the Gregorian calendar and ASCII digits whatever the thread
            // culture is, so the SQL text never carries a Buddhist year.
            DateTime normalized = NormalizePickerDateTime(value).Date;
            return normalized.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
        }

        public static string ToSqlTime(DateTime value)
        {
            return NormalizePickerDateTime(value).ToString(DisplayTimeFormat, CultureInfo.InvariantCulture);
        }

        public static string ToSqlDateTime(DateTime value)
        {
            return NormalizePickerDateTime(value).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
        }

        public static int ToOADateIntFromPicker(DateTime value)
        {
            DateTime pickerTime = NormalizePickerDateTime(value);
            // The time of day is dropped before conversion, so any moment on the same date yields
            // the same integer.
            return (int)pickerTime.Date.ToOADate();
        }

        public static void SetOADateLabels(Label lblDateOaIn, Label lblDateOaOut)
        {
            // Both labels receive the same value, today's OA day number.
            string oaText = GetTodayOADateInt().ToString(CultureInfo.InvariantCulture);
            lblDateOaIn.Text = oaText;
            lblDateOaOut.Text = oaText;
        }

        public static int ParseOADateInt(string oaText)
        {
            // Blank input falls back to today rather than failing.
            if (string.IsNullOrWhiteSpace(oaText))
                return GetTodayOADateInt();

            double numeric = Convert.ToDouble(oaText.Trim().Replace(',', '.'), CultureInfo.InvariantCulture);
            // Math.Round uses banker's rounding by default, so 45292.5 becomes 45292 and 45293.5
            // becomes 45294.
            return (int)Math.Round(numeric);
        }

        /// <summary>อ่านค่าจาก DB — รองรับ dd/MM/yyyy (ไทย) และ MM/dd/yyyy (US เดิม)</summary>
        public static DateTime ParseDbDateTime(object value)
        {
            // Null, DBNull and blank text all come back as DateTime.MinValue, which callers treat
            // as "no date".
            if (value == null || value == DBNull.Value)
                return DateTime.MinValue;

            if (value is DateTime dt)
                return NormalizeBuddhistYear(dt);

            // Values that are neither DateTime nor null are read through their ToString text.
            string text = value.ToString().Trim();
            if (text.Length == 0)
                return DateTime.MinValue;

            if (TryParseDisplayDateTime(text, out DateTime parsed))
                return parsed;

            // Only unparseable non-empty text reaches here; the callers in this class catch the
            // exception.
            throw new FormatException("String was not recognized as a valid DateTime.");
        }

        public static bool TryParseDisplayDateTime(string text, out DateTime result)
        {
            result = DateTime.MinValue;
            if (string.IsNullOrWhiteSpace(text))
                return false;

            text = text.Trim();

            if (DateTime.TryParseExact(
                text,
                DisplayParseFormats,
                CultureInfo.InvariantCulture,
                DateTimeStyles.AllowWhiteSpaces,
                out result))
            {
                // Both format groups normalize the year, so "15/01/2567" returns 15 January 2024.
                result = NormalizeBuddhistYear(result);
                return true;
            }

            if (DateTime.TryParseExact(
                text,
                LegacyUsParseFormats,
                CultureInfo.InvariantCulture,
                DateTimeStyles.AllowWhiteSpaces,
                out result))
            {
                result = NormalizeBuddhistYear(result);
                return true;
            }

            return false;
        }

        public static DateTime NormalizeBuddhistYear(DateTime dt)
        {
            // 2400 is the cut-off between eras: 2567 becomes 2024, while 2399 or any Gregorian
            // year is returned unchanged.
            if (dt.Year >= 2400)
                return dt.AddYears(-543);

            return dt;
        }

        /// <summary>แปลงวันที่ → ข้อความ dd/MM/yyyy ปี ค.ศ.</summary>
        public static string FormatGregorianDate(DateTime dt)
        {
            dt = NormalizeBuddhistYear(dt);
            return dt.ToString(DisplayDateFormat, CultureInfo.InvariantCulture);
        }

        public static string FormatGregorianDateTime(DateTime dt)
        {
            dt = NormalizeBuddhistYear(dt);
            return dt.ToString(DisplayDateTimeFormat, CultureInfo.InvariantCulture);
        }

        /// <summary>dd/MM/yyyy หรือ dd/MM/yyyy (พ.ศ.) ตาม cs_dateDisplay.UseBuddhistYear</summary>
        public static string FormatDisplayDate(DateTime dt)
        {
            // Normalizing first means an input already in Buddhist Era is not shifted twice; with
            // the flag on, 2567 drops to 2024 here and is raised back to 2567 below.
            dt = NormalizeBuddhistYear(dt);
            if (cs_dateDisplay.UseBuddhistYear)
            {
                return dt.Day.ToString("00", CultureInfo.InvariantCulture) + "/" +
                       dt.Month.ToString("00", CultureInfo.InvariantCulture) + "/" +
                       (dt.Year + 543).ToString(CultureInfo.InvariantCulture);
            }

            return FormatGregorianDate(dt);
        }

        public static string FormatDisplayDateTime(DateTime dt)
        {
            dt = NormalizeBuddhistYear(dt);
            if (cs_dateDisplay.UseBuddhistYear)
            {
                // The date part goes through FormatDisplayDate so the Buddhist year rule is
                // applied in one place; only the time is appended here.
                return FormatDisplayDate(dt) + dt.ToString(" HH:mm:ss", CultureInfo.InvariantCulture);
            }

            return FormatGregorianDateTime(dt);
        }

        public static string FormatGregorianTime(DateTime dt)
        {
            return dt.ToString(DisplayTimeFormat, CultureInfo.InvariantCulture);
        }

        public static string FormatDateFromOAText(string oaText)
        {
            int oaInt = ParseOADateInt(oaText);
            // The integer day number has no fraction, so the resulting DateTime is at midnight.
            DateTime dt = DateTime.FromOADate(oaInt);
            return FormatDisplayDate(dt);
        }

        public static string FormatDisplayDateTime(object value)
        {
            if (value == null || value == DBNull.Value)
                return string.Empty;

            try
            {
                DateTime dt = ParseDbDateTime(value);
                // MinValue stands for an empty cell and is shown as an empty string, not as year
                // 0001.
                if (dt == DateTime.MinValue)
                    return string.Empty;

                return FormatDisplayDateTime(dt);
            }
            catch
            {
                // When parsing or formatting throws, the value is parsed once more as text, and if
                // that fails too the raw text is shown unchanged instead of being lost.
                string text = Convert.ToString(value) ?? string.Empty;
                if (TryParseDisplayDateTime(text, out DateTime parsed))
                    return FormatDisplayDateTime(parsed);

                return text;
            }
        }

        public static string NormalizeDateText(string text)
        {
            if (string.IsNullOrWhiteSpace(text))
                return string.Empty;

            if (TryParseDisplayDateTime(text, out DateTime parsed))
                return FormatDisplayDate(parsed);

            // Text that matches no known format is kept, only trimmed.
            return text.Trim();
        }

        public static string NormalizeTimeText(string text)
        {
            if (string.IsNullOrWhiteSpace(text))
                return string.Empty;

            text = text.Trim();
            // An exact HH:mm:ss value is returned in the same form; other input falls through to
            // the full date-time parse.
            if (DateTime.TryParseExact(text, DisplayTimeFormat, CultureInfo.InvariantCulture,
                    DateTimeStyles.None, out DateTime time))
            {
                return FormatGregorianTime(time);
            }

            try
            {
                // A full date-time string yields only its time part; a bare time such as "8:05"
                // matches no date format, throws, and is returned as typed.
                DateTime dt = ParseDbDateTime(text);
                if (dt != DateTime.MinValue)
                    return FormatGregorianTime(dt);
            }
            catch
            {
            }

            return text;
        }

        /// <summary>แปลงคอลัมน์วันที่จากฐานข้อมูล → แสดง dd/MM/yyyy</summary>
        public static void ApplyDisplayFormatToTable(DataTable table)
        {
            if (table == null)
                return;

            foreach (DataRow row in table.Rows)
            {
                // The text columns are filled from the datetime columns first, while those still
                // hold their raw values. The formatting below replaces datetime cells held as text
                // with display strings, so this order must stay.
                SyncTextFromDateTimeColumn(row, table, "datetime_in", "DateInText", "Timetext_in");
                SyncTextFromDateTimeColumn(row, table, "datetime_out", "DateOutText", "Timetext_out");

                FormatColumnValues(row, table, "datetime_in", FormatDisplayDateTime);
                FormatColumnValues(row, table, "datetime_out", FormatDisplayDateTime);
                FormatColumnValues(row, table, "DateInText", NormalizeDateText);
                FormatColumnValues(row, table, "DateOutText", NormalizeDateText);
                FormatColumnValues(row, table, "Timetext_in", NormalizeTimeText);
                FormatColumnValues(row, table, "Timetext_out", NormalizeTimeText);
            }
        }

        private static void SyncTextFromDateTimeColumn(DataRow row, DataTable table, string dateTimeColumn, string dateTextColumn, string timeTextColumn)
        {
            // Missing columns are skipped, so tables with only some of these columns are still
            // handled.
            if (!table.Columns.Contains(dateTimeColumn))
                return;

            object value = row[dateTimeColumn];
            if (value == null || value == DBNull.Value)
                return;

            try
            {
                // Any parse failure leaves the text columns as they were, because the catch below
                // is empty.
                DateTime dt = ParseDbDateTime(value);
                if (dt == DateTime.MinValue)
                    return;

                if (table.Columns.Contains(dateTextColumn))
                    row[dateTextColumn] = FormatDisplayDate(dt);

                if (table.Columns.Contains(timeTextColumn))
                    row[timeTextColumn] = FormatGregorianTime(dt);
            }
            catch
            {
            }
        }

        private static void FormatColumnValues(DataRow row, DataTable table, string columnName, Func<string, string> formatter)
        {
            // A typed (DateTime) column cannot hold display text, so its values stay as they are;
            // the grid shows them and the report mapper and the export format them.
            if (!table.Columns.Contains(columnName) || table.Columns[columnName].DataType != typeof(string))
                return;

            object value = row[columnName];
            if (value == null || value == DBNull.Value)
                return;

            // Columns whose names start with "datetime_" (text here) always go through the object
            // overload, whatever formatter was passed, so any stored date form is read.
            string formatted =
                columnName.StartsWith("datetime_", StringComparison.OrdinalIgnoreCase)
                    ? FormatDisplayDateTime(value)
                    : formatter(Convert.ToString(value));

            // A blank result never overwrites an existing value.
            if (!string.IsNullOrWhiteSpace(formatted))
                row[columnName] = formatted;
        }

        public static string FormatReportDateRange(DateTime start, DateTime stop)
        {
            // Both ends are normalized and formatted the same way, then joined with a fixed
            // separator; the order of start and stop is not checked.
            return FormatDisplayDate(NormalizePickerDateTime(start)) + "  ถึง  " + FormatDisplayDate(NormalizePickerDateTime(stop));
        }
    }
}
