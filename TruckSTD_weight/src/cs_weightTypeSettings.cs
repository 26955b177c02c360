/*
 * Maps the weighing type among three text constants, stored values and a form's radio buttons.
 * NormalizeDefault folds any unknown value to TypeBuy; ResolveSelectedType and GetWhereType read
 * the checked button's Text; ApplyFromRecord checks the button whose Text matches a stored value,
 * and ApplyProjectDefault does so with the saved project default.
 */
using System;
using System.Windows.Forms;

namespace TruckSTD_weight
{
    /// <summary>UI helpers for ประเภทการชั่ง (ซื้อ / ขาย / อื่น)</summary>
    public static class cs_weightTypeSettings
    {
        public const string TypeBuy = "ซื้อ";
        public const string TypeSale = "ขาย";
        public const string TypeOther = "ทั่วไป";

        /// <summary>
        /// Exact ordinal match, so null, "" or a value with extra spaces becomes TypeBuy.
        /// </summary>
        public static string NormalizeDefault(string value)
        {
            if (string.Equals(value, TypeSale, StringComparison.Ordinal))
            {
                return TypeSale;
            }

            if (string.Equals(value, TypeOther, StringComparison.Ordinal))
            {
                return TypeOther;
            }

            return TypeBuy;
        }

        /// <summary>
        /// Returns button Text rather than the constants; if neither buy nor sale is checked, the
        /// other type is returned even when rdoOther is unchecked or null.
        /// </summary>
        public static string ResolveSelectedType(RadioButton rdoBuy, RadioButton rdoSale, RadioButton rdoOther)
        {
            if (rdoBuy != null && rdoBuy.Checked)
            {
                return rdoBuy.Text;
            }

            if (rdoSale != null && rdoSale.Checked)
            {
                return rdoSale.Text;
            }

            return (rdoOther != null) ? rdoOther.Text : TypeOther;
        }

        /// <summary>
        /// With no third button, an unchecked rdoBuy returns rdoSale.Text whether or not rdoSale is
        /// checked, and both buttons must be non-null.
        /// </summary>
        public static string GetWhereType(RadioButton rdoBuy, RadioButton rdoSale, RadioButton rdoOther = null)
        {
            if (rdoOther == null)
            {
                return (!rdoBuy.Checked) ? rdoSale.Text : rdoBuy.Text;
            }

            return ResolveSelectedType(rdoBuy, rdoSale, rdoOther);
        }

        public static void ApplyFromRecord(string weightType, RadioButton rdoBuy, RadioButton rdoSale, RadioButton rdoOther)
        {
            // Trims the stored value, then compares it to rdoSale.Text and rdoOther.Text, falling
            // back to buy; rdoSale and rdoBuy must be non-null.
            string value = (weightType ?? string.Empty).Trim();
            if (value == rdoSale.Text)
            {
                rdoSale.Checked = true;
                return;
            }

            if (rdoOther != null && value == rdoOther.Text)
            {
                rdoOther.Checked = true;
                return;
            }

            rdoBuy.Checked = true;
        }

        public static void ApplyProjectDefault(RadioButton rdoBuy, RadioButton rdoSale, RadioButton rdoOther)
        {
            // pro_weight_type_default is already normalized when cs_projectSettings sets it.
            ApplyFromRecord(cs_projct.pro_weight_type_default, rdoBuy, rdoSale, rdoOther);
        }
    }
}
