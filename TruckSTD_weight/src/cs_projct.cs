/*
 * Holds the program's shared state as static fields: license and status values that cs_license
 * reads and sets, settings from tbl_system, company details, serial-port indicator settings,
 * project options, and the logged-in user with its rights. Nothing here loads or saves, so readers
 * see whatever was last written, and the defaults hold until other code fills the fields.
 */
using System;

namespace TruckSTD_weight
{
    /// <summary>
    /// Values shared by every form: registration, vendor settings (filled by cs_systemConfig), company,
    /// indicator, project settings and the logged-in user with its rights.
    /// </summary>
    public class cs_projct
    {
        // registration
        public static string StatusRegis = "";
        /// <summary>
        /// Display text set by cs_license.RefreshRegistrationStatus: a day count, "Infinity", "Free
        /// &amp;&amp; Infinity", "0" or "-".
        /// </summary>
        public static string day_remain = "";
        public static string HDD_Status = "";
        /// <summary>
        /// Set to true by RefreshRegistrationStatus when a locked project has neither a valid key
        /// nor a running trial.
        /// </summary>
        public static bool dateExprice;
        public static string LicenseProductId = "";
        /// <summary>
        /// Compared ignoring case with the live machine ID by EnsureMachineIdRecorded, and used as
        /// the key of one accepted trial signature.
        /// </summary>
        public static string LicenseMachineId = "";
        public static string LicenseType = "";
        public static string LicenseExpiry = "";
        /// <summary>
        /// Read back by cs_license.TryParseIssuedAt as the registration date when the key is valid.
        /// </summary>
        public static string LicenseIssuedAt = "";
        /// <summary>
        /// cs_license reads this, trimmed, as the stored license key.
        /// </summary>
        public static string LicensePayload = "";
        public static string LicenseSignature = "";
        /// <summary>
        /// Expected in the form "yyyy-MM-dd|signature"; any non-empty value counts as a started
        /// trial.
        /// </summary>
        public static string LicenseTrialStart = "";
        public static string HDD_SN_SAVE = "";
        public static string HDD_SN_UNLOCK = "";
        public static string pro_HDD_SN_UNLOCK = "";
        public static string pro_pass_unlock = "";

        // VIP (tbl_system)
        public static string VIP_versionproject = "";
        /// <summary>
        /// One input of the license key, so changing it stops an issued key from matching.
        /// </summary>
        public static string VIP_customer_name = "";
        public static string VIP_pass_customer = "";
        public static string VIP_pass_unlock = "";
        public static string VIP_ComputerNo = "1";
        public static string computer_no = "1";
        public static string TimerInterVal = "1000";
        public static string ShowBG = "Y";
        public static string ShowBGFile = "";
        /// <summary>
        /// True by default, so license and trial checks apply until settings turn the lock off.
        /// </summary>
        public static bool VIP_lock_project = true;
        public static bool VIP_StandAlone;
        public static bool VIP_DemoMode;
        public static bool VIP_editWeight;
        public static int VIP_give_date_demo;

        // company
        public static string Company_name = "";
        public static string Company_address = "";
        public static string Company_phone = "";
        public static string Company_fax = "";
        public static string Company_name_en = "";
        public static string Company_address_en = "";

        // indicator
        public static string Comname = "";
        public static string databit = "8";
        public static string ParityBit = "None";
        public static string stopbit = "One";
        public static string Indicator_name = "";
        public static string Indicator_type = "";
        public static string lob_ning = "";
        public static string lob_maining = "";
        public static int Buadrate = 9600;
        public static int code1;
        public static int code2;
        public static int point_tidlob;
        public static int stable_time;
        public static int time_sleep;
        public static int NumArrayUseReadWeight;
        public static long capacity_weight;

        // project (tblProject)
        public static bool pro_weightType;
        public static bool pro_print1;
        public static bool pro_print2;
        public static bool pro_printType;
        public static bool pro_tareWeight;
        public static bool pro_dateType;
        public static bool pro_price_decimal;
        public static bool pro_buddhist_era;
        public static bool Line_OPEN;
        public static string pro_weight_type_default = "ซื้อ";
        public static string pro_slip_language = "";
        public static string pro_slip_file_in = "";
        public static string pro_slip_file_out = "";
        public static string pro_slip_printer_in = "";
        public static string pro_slip_printer_out = "";
        public static string pro_slip_paper_in = "";
        public static string pro_slip_paper_out = "";
        public static string pro_slip_paper = "";
        public static string Line_TOKEN = "";
        /// <summary>
        /// An unset value has year 1 and is ignored by cs_license.TryGetProgramStartDate, which
        /// requires year 2000 or later.
        /// </summary>
        public static DateTime pro_dateStartProgram;

        // user
        public static string UserLogin_ID = "";
        public static string UserLogin_name = "";
        public static string UserLogin_level = "";
        internal static string UserLogin_password = "";
        public static bool use_save;
        public static bool use_edit;
        public static bool use_delete;
        public static bool use_weight;
        public static bool use_slip;
        public static bool use_report;
        public static bool use_vip;

        /// <summary>
        /// The vendor session: an empty login with the admin password.
        /// </summary>
        public static bool CanEditSystemConfig()
        {
            // True only when no user ID is set and the password equals the fixed value;
            // IsAccessAllowed then skips every license check.
            return string.IsNullOrEmpty(UserLogin_ID) && UserLogin_password == "<ADMIN_PASSWORD>";
        }

        /// <summary>
        /// This station's number, matched to tblSettingIndicator.Computer_name.
        /// </summary>
        public static string GetComputerNo()
        {
            return computer_no;
        }
    }
}
