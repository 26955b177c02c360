/*
 * Caches one frm_preview per report template path in a case-insensitive dictionary, creating a
 * form on first request and replacing it once it has been disposed. Each property passes a fixed
 * .frx path under version1 or version2. rpm_customer, rpm_place and rpm_iso choose the folder from
 * VIP_versionproject on every read, so a later version change points them at the other file, which
 * has its own cache entry.
 */
using System;
using System.Collections.Generic;

namespace TruckSTD_weight
{
    /// <summary>
    /// The preview form of each report template. A form is made on first use and kept, because
    /// frm_preview hides instead of closing while FlagTuaClose is false and callers reach the same
    /// form several times in a row (Addformula, loadreport, Show). A form that was really closed
    /// is made again.
    /// </summary>
    public static class cs_report
    {
        /// <summary>
        /// Keys ignore case, so "Version1/slip_in.frx" and "version1/slip_in.frx" share one form.
        /// Entries are never removed; a disposed form is replaced on the next Get.
        /// </summary>
        private static readonly Dictionary<string, frm_preview> forms = new Dictionary<string, frm_preview>(StringComparer.OrdinalIgnoreCase);

        private static frm_preview Get(string reportFile)
        {
            frm_preview form;
            // A disposed form cannot be shown again, so it is rebuilt from the same path and
            // stored over the old entry.
            if (!forms.TryGetValue(reportFile, out form) || form.IsDisposed)
            {
                form = new frm_preview(reportFile);
                forms[reportFile] = form;
            }
            return form;
        }

        /// <summary>
        /// The shared master-data reports come from the folder of the running version, the same
        /// choice as cs_slipPrintSettings.GetDefaultSlipPath.
        /// </summary>
        private static string VersionFolder
        {
            // Only the exact text "4.4" selects version1; any other value, including empty,
            // selects version2.
            get { return cs_projct.VIP_versionproject == "4.4" ? "version1" : "version2"; }
        }

        /// <summary>
        /// Every read calls Get, so repeated reads return the same instance for as long as that
        /// form is not disposed.
        /// </summary>
        public static frm_preview ver1_slip_in { get { return Get("version1/slip_in.frx"); } }
        public static frm_preview ver1_slip_out { get { return Get("version1/slip_out.frx"); } }
        public static frm_preview ver2_slip_in { get { return Get("version2/slip_in.frx"); } }
        public static frm_preview ver2_slip_out { get { return Get("version2/slip_out.frx"); } }
        public static frm_preview ver2_slip_in_EN { get { return Get("version2/slip_in_EN.frx"); } }
        public static frm_preview ver2_slip_out_EN { get { return Get("version2/slip_out_EN.frx"); } }
        public static frm_preview ver2_slip_in_TE { get { return Get("version2/slip_in_TE.frx"); } }
        public static frm_preview ver2_slip_out_TE { get { return Get("version2/slip_out_TE.frx"); } }

        public static frm_preview rpm_customer { get { return Get(VersionFolder + "/rpm_customer.frx"); } }
        public static frm_preview rpm_place { get { return Get(VersionFolder + "/rpm_place.frx"); } }
        public static frm_preview rpm_iso { get { return Get(VersionFolder + "/rpm_iso.frx"); } }
        public static frm_preview ver1_rpm_product { get { return Get("version1/rpm_product.frx"); } }
        public static frm_preview ver2_rpm_product { get { return Get("version2/rpm_product.frx"); } }

        public static frm_preview ver1_report_weight_in_landscape { get { return Get("version1/report_weight_in_landscape.frx"); } }
        public static frm_preview ver1_report_weight_in_portrait { get { return Get("version1/report_weight_in_portrait.frx"); } }
        public static frm_preview ver2_report_weight_in { get { return Get("version2/report_weight_in.frx"); } }

        public static frm_preview ver1_report_weight_out { get { return Get("version1/report_weight_out.frx"); } }
        public static frm_preview ver1_report_weight_out_bycustomer { get { return Get("version1/report_weight_out_bycustomer.frx"); } }
        public static frm_preview ver1_report_weight_out_byplace { get { return Get("version1/report_weight_out_byplace.frx"); } }
        public static frm_preview ver1_report_weight_out_byproduct { get { return Get("version1/report_weight_out_byproduct.frx"); } }
        public static frm_preview ver1_report_weight_out_bydate_customer { get { return Get("version1/report_weight_out_bydate_customer.frx"); } }
        public static frm_preview ver2_report_weight_out { get { return Get("version2/report_weight_out.frx"); } }
        public static frm_preview ver2_report_weight_out_bycustomer { get { return Get("version2/report_weight_out_bycustomer.frx"); } }
        public static frm_preview ver2_report_weight_out_byplace { get { return Get("version2/report_weight_out_byplace.frx"); } }
        public static frm_preview ver2_report_weight_out_byproduct { get { return Get("version2/report_weight_out_byproduct.frx"); } }
        public static frm_preview ver2_report_weight_out_bydate_customer { get { return Get("version2/report_weight_out_bydate_customer.frx"); } }
    }
}
