// Stand-in for FastReport .NET (FastReport.dll), which no package registry here serves: display
// formats of text object values. Only what the program calls.
using System;
using System.Collections.ObjectModel;
using System.Globalization;

namespace FastReport.Format
{
    public abstract class FormatBase
    {
        /// <summary>The value as text; values this format does not apply to come back as plain text.</summary>
        public abstract string FormatValue(object value);
    }

    /// <summary>Numbers with group separators and a fixed count of decimals, e.g. 12345.5 as "12,345.50".</summary>
    public class NumberFormat : FormatBase
    {
        public bool UseLocale { get; set; } = true;
        public int DecimalDigits { get; set; } = 2;
        public string DecimalSeparator { get; set; } = ".";
        public string GroupSeparator { get; set; } = ",";

        public override string FormatValue(object value)
        {
            if (value == null || value == DBNull.Value)
                return string.Empty;
            if (!(value is decimal || value is double || value is float || value is int || value is long
                || value is short || value is byte || value is uint || value is ulong || value is ushort))
                return Convert.ToString(value);

            var info = (NumberFormatInfo)CultureInfo.CurrentCulture.NumberFormat.Clone();
            if (!UseLocale)
            {
                info.NumberDecimalSeparator = DecimalSeparator;
                info.NumberGroupSeparator = GroupSeparator;
            }
            info.NumberDecimalDigits = DecimalDigits;
            return ((IFormattable)value).ToString("N", info);
        }
    }

    public class FormatCollection : Collection<FormatBase>
    {
    }
}
