/*
 * Formats and parses net prices, choosing whole baht or two decimals from
 * cs_projct.pro_price_decimal on every call. Output uses the invariant culture, so thousands use
 * commas and decimals a dot.
 */
using System;
using System.Globalization;

namespace TruckSTD_weight
{
    public static class cs_priceDisplay
    {
        /// <summary>true = มีทศนิยม (pro_price_decimal) | false = บาทล้วน</summary>
        public static bool ShowDecimals
        {
            get { return cs_projct.pro_price_decimal; }
        }

        public static string UiFormat
        {
            get { return ShowDecimals ? "#,##0.00" : "#,##0"; }
        }

        public static string FormatNetPrice(decimal amount)
        {
            // Zero returns "0" even when decimals are on, not "0.00".
            if (amount == 0)
            {
                return "0";
            }

            if (ShowDecimals)
            {
                return amount.ToString("N2", CultureInfo.InvariantCulture);
            }

            // Rounds halves away from zero before formatting: 2.5 gives "3" and -2.5 gives "-3".
            amount = Math.Round(amount, 0, MidpointRounding.AwayFromZero);
            return amount.ToString("N0", CultureInfo.InvariantCulture);
        }

        public static string FormatNetPrice(double amount)
        {
            if (double.IsNaN(amount) || double.IsInfinity(amount))
            {
                return "0";
            }

            // A double outside the decimal range cannot be cast, so it is formatted directly.
            if (amount > (double)decimal.MaxValue || amount < (double)decimal.MinValue)
            {
                return amount.ToString(ShowDecimals ? "N2" : "N0", CultureInfo.InvariantCulture);
            }

            return FormatNetPrice((decimal)amount);
        }

        public static double ParseNetPrice(string text)
        {
            if (string.IsNullOrWhiteSpace(text))
            {
                return 0;
            }

            // Commas are removed first, so "1,234.50" parses as 1234.5; text that fails both
            // parses returns 0.
            text = text.Replace(",", "").Trim();
            double value;
            if (double.TryParse(text, NumberStyles.Any, CultureInfo.InvariantCulture, out value))
            {
                return value;
            }

            if (double.TryParse(text, NumberStyles.Any, CultureInfo.CurrentCulture, out value))
            {
                return value;
            }

            return 0;
        }
    }
}
