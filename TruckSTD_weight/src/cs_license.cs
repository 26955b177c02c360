/*
 * Decides whether this install may run: a license key tied to the customer name and a hardware
 * fingerprint, or a signed trial start date within a 15-day window. GetMachineId hashes CPU, MAC
 * and disk identifiers into 16 hex characters. A key is the first 8 bytes of an HMAC-SHA256 of
 * "NAME|MACHINE" under AppSecret, written as four dashed blocks. Stored values and status text
 * live in cs_projct statics and are written through cs_systemConfig. StartTrial and TryActivate
 * save first and then call RefreshRegistrationStatus, so StatusRegis, day_remain, dateExprice and
 * HDD_Status match the new state. IsAccessAllowed is the gate, and it lets the vendor session and
 * unlocked projects through before any check.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Globalization;
using System.Management;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace TruckSTD_weight
{
    public static class cs_license
    {
        /// <summary>
        /// Saved as the product field with each activation; BuildRegistrationPayload writes the
        /// same text as its own literal.
        /// </summary>
        public const string ProductId = "TruckSTD_weight";
        /// <summary>
        /// HMAC key for license keys and for all three accepted trial signatures, so changing it
        /// stops every issued key and every stored trial date from matching.
        /// </summary>
        public const string AppSecret = "<APP_SECRET>";
        public const string LicenseTypeCustomerLegacy = "legacy_customer";
        /// <summary>
        /// Length of the trial and the upper bound that GetTrialDaysRemaining returns.
        /// </summary>
        public const int TrialDays = 15;

        public static string GetCustomerName()
        {
            // Goes through the same normalization as the key generator, so the name read from
            // settings and the name inside a key compare equal.
            return NormalizeCustomerName(cs_projct.VIP_customer_name);
        }

        public static string NormalizeCustomerName(string customerName)
        {
            // Null becomes empty, and case and outer spaces are removed; " ab co " becomes "AB
            // CO", so neither case nor padding changes a key.
            return (customerName ?? string.Empty).Trim().ToUpperInvariant();
        }

        public static string GetMachineId()
        {
            // A part that cannot be read becomes NOCPU, NOMAC or NOHDD, so the ID still has 16
            // characters. Any change in a part, such as a different adapter being chosen, changes
            // the ID and stops the stored key from matching.
            string cpu = GetCpuId();
            string mac = GetMacAddress();
            string hdd = GetHddSerial();
            string raw = cpu + "|" + mac + "|" + hdd;
            using (MD5 md5 = MD5.Create())
            {
                byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(raw));
                StringBuilder sb = new StringBuilder(16);
                // Only the first 8 of the 16 MD5 bytes are kept, each as two uppercase hex digits,
                // which gives exactly the 16-character form TryNormalizeMachineId requires.
                for (int i = 0; i < 8; i++)
                    sb.Append(hash[i].ToString("X2"));
                return sb.ToString();
            }
        }

        /// <summary>Payload ส่งให้ฝ่ายขาย — อ่านอย่างเดียว ไม่ใช่ช่องกรอก License</summary>
        public static string BuildRegistrationPayload()
        {
            // Carries the two inputs the key generator needs, already normalized, so a key can be
            // made from this text without further cleanup.
            return "CUSTOMER=" + GetCustomerName()
                + "|MACHINE=" + GetMachineId()
                + "|PRODUCT=TruckSTD_weight";
        }

        public static string BuildCustomerLegacyPayload(string machineId, string customerName)
        {
            // An empty name throws here, and NormalizeMachineId throws on a malformed ID, so no
            // key is built from an incomplete payload; for example " ab co " and
            // "0123456789abcdef" give "AB CO|0123456789ABCDEF".
            string name = NormalizeCustomerName(customerName);
            if (string.IsNullOrEmpty(name))
                throw new ArgumentException("ยังไม่ได้ตั้งชื่อลูกค้าในระบบ");
            return name + "|" + NormalizeMachineId(machineId);
        }

        public static string GenerateCustomerLegacyKey(string machineId, string customerName)
        {
            string message = BuildCustomerLegacyPayload(machineId, customerName);
            // The first 8 HMAC bytes become 16 uppercase hex characters grouped 4-4-4-4; hex
            // 0123456789ABCDEF would give 0123-4567-89AB-CDEF.
            using (HMACSHA256 hmac = new HMACSHA256(Encoding.UTF8.GetBytes(AppSecret)))
            {
                byte[] hash = hmac.ComputeHash(Encoding.UTF8.GetBytes(message));
                StringBuilder sb = new StringBuilder(16);
                for (int i = 0; i < 8; i++)
                    sb.Append(hash[i].ToString("X2"));
                string hex = sb.ToString();
                return hex.Substring(0, 4) + "-" + hex.Substring(4, 4)
                    + "-" + hex.Substring(8, 4) + "-" + hex.Substring(12, 4);
            }
        }

        public static bool TryValidateCustomerLegacyKey(
            string licenseKey, string machineId, string customerName, out string error)
        {
            error = null;
            if (string.IsNullOrWhiteSpace(licenseKey))
            {
                error = "กรุณากรอก License Key";
                return false;
            }
            if (string.IsNullOrEmpty(NormalizeCustomerName(customerName)))
            {
                error = "ยังไม่ได้ตั้งชื่อลูกค้าในระบบ — ติดต่อผู้ติดตั้ง";
                return false;
            }
            string normalizedMachine;
            if (!TryNormalizeMachineId(machineId, out normalizedMachine))
            {
                error = "Machine ID ไม่ถูกต้อง";
                return false;
            }
            // The raw machineId is passed on; the generator normalizes it again itself.
            string expected = GenerateCustomerLegacyKey(machineId, customerName);
            // The typed key is trimmed and upper-cased, so lower-case entry is accepted, but
            // dashes are not added or removed, so a key typed without them does not match.
            bool valid = string.Equals(
                licenseKey.Trim().ToUpperInvariant(),
                expected.ToUpperInvariant(),
                StringComparison.Ordinal);
            if (!valid)
                error = "License Key ไม่ตรงกับชื่อลูกค้าและ Machine ID ของระบบนี้";
            return valid;
        }

        public static string GetStoredLicenseKey()
        {
            if (!string.IsNullOrWhiteSpace(cs_projct.LicensePayload))
                return cs_projct.LicensePayload.Trim();
            return "";
        }

        public static bool IsLicensedOnThisMachine()
        {
            // The expected key is recomputed from live hardware and the current name on every
            // call, with nothing cached. Each call runs the WMI queries again, and the result
            // turns false as soon as the hardware or the name differs from what the key was made
            // for.
            string key = GetStoredLicenseKey();
            if (string.IsNullOrWhiteSpace(key))
                return false;
            string ignored;
            return TryValidateCustomerLegacyKey(key, GetMachineId(), GetCustomerName(), out ignored);
        }

        public static int GetTrialDaysRemaining()
        {
            // -1 means no usable trial: none stored, no "|" separator, an unparseable date or a
            // signature that fails. 0 means the trial has expired.
            DateTime trialStart;
            if (!TryGetVerifiedTrialStartDate(out trialStart))
                return -1;

            // A start 3 days ago gives 15 - 3 = 12; a start in the future is clamped to 0 elapsed
            // and gives 15; a start 20 days ago gives -5, which is returned as 0.
            int elapsed = (DateTime.Today - trialStart).Days;
            if (elapsed < 0)
                elapsed = 0;

            int remain = TrialDays - elapsed;
            if (remain > TrialDays)
                remain = TrialDays;
            if (remain <= 0)
                return 0;
            return remain;
        }

        public static bool IsTrialStarted()
        {
            // Only checks that something is stored, not that it parses or verifies, so a damaged
            // value counts as started while GetTrialDaysRemaining returns -1 for it.
            return !string.IsNullOrEmpty(LoadTrialStart());
        }

        public static bool StartTrial()
        {
            // A second call returns false and keeps the first date, so the trial cannot be
            // restarted through this method.
            if (!string.IsNullOrEmpty(LoadTrialStart()))
                return false;

            // The machine ID is recorded, then today's date is saved with its signature, then the
            // status fields are refreshed.
            EnsureMachineIdRecorded();
            SaveTrialStartPayload(DateTime.Today);
            RefreshRegistrationStatus();
            return true;
        }

        /// <summary>เข้าใช้งานได้ถ้า License ตรง Machine หรืออยู่ในช่วงทดลอง</summary>
        public static bool IsAccessAllowed()
        {
            // The checks run in this order: vendor session, unlocked project, valid key, running
            // trial. Both -1 and 0 from the trial deny access.
            if (cs_projct.CanEditSystemConfig())
                return true;
            if (!cs_projct.VIP_lock_project)
                return true;
            if (IsLicensedOnThisMachine())
                return true;
            return GetTrialDaysRemaining() > 0;
        }

        public static bool TryActivate(string licenseKey, out string error)
        {
            // Nothing is saved unless validation passes; issuedAt uses the invariant "yyyy-MM-dd
            // HH:mm:ss" form, which is the first format TryParseIssuedAt reads back.
            string machineId = GetMachineId();
            string customerName = GetCustomerName();
            if (!TryValidateCustomerLegacyKey(licenseKey, machineId, customerName, out error))
                return false;

            // This is the same trimming and upper-casing used in the comparison, so the stored key
            // equals the form that was validated.
            string normalized = licenseKey.Trim().ToUpperInvariant();
            string issuedAt = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
            cs_systemConfig.SaveLicenseActivation(
                ProductId, machineId, LicenseTypeCustomerLegacy, "", issuedAt, normalized, "");
            RefreshRegistrationStatus();
            return true;
        }

        public static void EnsureMachineIdRecorded()
        {
            string machineId = GetMachineId();
            // Writes only when the stored ID is missing or differs ignoring case, so an unchanged
            // ID causes no write.
            if (string.IsNullOrEmpty(cs_projct.LicenseMachineId)
                || !string.Equals(cs_projct.LicenseMachineId, machineId, StringComparison.OrdinalIgnoreCase))
                cs_systemConfig.UpdateLicenseMachineId(machineId);
        }

        public static void RefreshRegistrationStatus()
        {
            // Branches in priority order: unlocked project, valid key, running trial, expired
            // trial, never started. Each branch sets all four fields, so no text from an earlier
            // state is left behind.
            if (!cs_projct.VIP_lock_project)
            {
                cs_projct.StatusRegis = "ไม่จำเป็นต้องลงทะเบียน..";
                cs_projct.day_remain = "Free && Infinity";
                cs_projct.dateExprice = false;
                cs_projct.HDD_Status = "OK";
                return;
            }

            if (IsLicensedOnThisMachine())
            {
                cs_projct.StatusRegis = "ลงทะเบียนเรียบร้อย";
                cs_projct.day_remain = "Infinity";
                cs_projct.dateExprice = false;
                cs_projct.HDD_Status = "OK";
                return;
            }

            int remain = GetTrialDaysRemaining();
            if (remain > 0)
            {
                cs_projct.StatusRegis = "ทดลองใช้งาน";
                cs_projct.day_remain = remain.ToString(CultureInfo.InvariantCulture);
                cs_projct.dateExprice = false;
                cs_projct.HDD_Status = "OK";
                return;
            }

            // A remain of -1 or 0 reaches here; a stored trial value of any kind gives the expired
            // text, and none at all gives the "not registered" text.
            if (IsTrialStarted())
            {
                cs_projct.StatusRegis = "หมดอายุทดลองใช้งาน";
                cs_projct.day_remain = "0";
                cs_projct.dateExprice = true;
                cs_projct.HDD_Status = "ต้องใส่ License Key";
            }
            else
            {
                cs_projct.StatusRegis = "ยังไม่ได้ลงทะเบียน";
                cs_projct.day_remain = "-";
                cs_projct.dateExprice = true;
                cs_projct.HDD_Status = "ต้องใส่ License Key หรือเริ่มทดลองใช้งาน";
            }
        }

        /// <summary>
        /// Only forwards to RefreshRegistrationStatus.
        /// </summary>
        public static void RefreshHardwareStatus()
        {
            RefreshRegistrationStatus();
        }

        public static bool TryGetProgramStartDate(out DateTime startDate)
        {
            startDate = DateTime.MinValue;
            // Fallback order: activation time of a valid key, then the verified trial date, then
            // pro_dateStartProgram. That last one is accepted only from year 2000 on, which
            // rejects an unset DateTime (year 1).
            if (IsLicensedOnThisMachine()
                && TryParseIssuedAt(cs_projct.LicenseIssuedAt, out startDate))
                return true;

            if (TryGetVerifiedTrialStartDate(out startDate))
                return true;

            if (cs_projct.pro_dateStartProgram.Year >= 2000)
            {
                startDate = cs_projct.pro_dateStartProgram;
                return true;
            }
            return false;
        }

        public static string FormatProgramStartDate(DateTime startDate)
        {
            // Trial dates carry no time, so they print as 00:00:00.
            return startDate.ToString("dd/MM/yyyy HH:mm:ss", CultureInfo.InvariantCulture);
        }

        public static string GetProgramStartDateLabel()
        {
            // Follows the same order as TryGetProgramStartDate, so the label names the date that
            // method returns.
            if (IsLicensedOnThisMachine())
                return "วันที่ลงทะเบียน";
            if (IsTrialStarted())
                return "วันที่เริ่มทดลองใช้งาน";
            return "เริ่มใช้งานโปรแกรมวันที่";
        }

        private static string NormalizeMachineId(string machineId)
        {
            string normalized;
            if (!TryNormalizeMachineId(machineId, out normalized))
                throw new ArgumentException("Machine ID must be exactly 16 hexadecimal characters.");
            return normalized;
        }

        private static bool TryNormalizeMachineId(string machineId, out string normalized)
        {
            // Null becomes empty, and the text is trimmed and upper-cased before the pattern
            // check, so " 0123456789abcdef " passes as "0123456789ABCDEF".
            normalized = (machineId ?? "").Trim().ToUpperInvariant();
            return normalized.Length == 16 && MachineIdPattern.IsMatch(normalized);
        }

        private static string GetCpuId()
        {
            try
            {
                // Returns the first processor's ProcessorId, or NOCPU when that property is null,
                // when no processor is listed, or when the query throws.
                using (ManagementObjectSearcher s = new ManagementObjectSearcher("SELECT ProcessorId FROM Win32_Processor"))
                    foreach (ManagementObject m in s.Get())
                        return m["ProcessorId"] != null ? m["ProcessorId"].ToString() : "NOCPU";
            }
            catch { }
            return "NOCPU";
        }

        private static string GetMacAddress()
        {
            try
            {
                NetworkInterface selected = null;
                // Skips loopback adapters and empty or all-zero addresses, then keeps the adapter
                // with the smallest Id (ordinal, ignoring case). The choice therefore does not
                // depend on enumeration order, but adding or removing an adapter can change it.
                foreach (NetworkInterface nic in NetworkInterface.GetAllNetworkInterfaces())
                {
                    if (nic.NetworkInterfaceType == NetworkInterfaceType.Loopback)
                        continue;
                    string addr = nic.GetPhysicalAddress().ToString();
                    if (string.IsNullOrEmpty(addr) || addr == "000000000000")
                        continue;
                    if (selected == null
                        || string.Compare(nic.Id, selected.Id, StringComparison.OrdinalIgnoreCase) < 0)
                        selected = nic;
                }
                if (selected != null)
                    return selected.GetPhysicalAddress().ToString();
            }
            catch { }
            return "NOMAC";
        }

        private static string GetHddSerial()
        {
            try
            {
                // Returns the trimmed serial of the first disk that reports one; NOHDD when none
                // does or the query throws.
                using (ManagementObjectSearcher s = new ManagementObjectSearcher("SELECT SerialNumber FROM Win32_DiskDrive"))
                    foreach (ManagementObject m in s.Get())
                        if (m["SerialNumber"] != null)
                            return m["SerialNumber"].ToString().Trim();
            }
            catch { }
            return "NOHDD";
        }

        private static string LoadTrialStart()
        {
            // Null becomes empty, so callers only need an empty check.
            return cs_projct.LicenseTrialStart ?? "";
        }

        private static string FormatTrialDate(DateTime date)
        {
            // Invariant "yyyy-MM-dd", the exact format TryParseTrialDate requires when the value
            // is read back.
            return date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
        }

        private static bool TryParseTrialDate(string dateStr, out DateTime trialStart)
        {
            if (!DateTime.TryParseExact(
                dateStr,
                "yyyy-MM-dd",
                CultureInfo.InvariantCulture,
                DateTimeStyles.None,
                out trialStart))
                return false;

            // A parsed year that is more than one past the current year and at least 2400 has 543
            // subtracted, keeping the month and day; the text that was signed is not changed.
            int trialYear = trialStart.Year;
            int todayYear = DateTime.Today.Year;

            // Buddhist-era trial date (e.g., 2569) → convert to CE
            if (trialYear > todayYear + 1 && trialYear >= 2400)
            {
                trialStart = new DateTime(
                    trialYear - 543,
                    trialStart.Month,
                    trialStart.Day);
            }

            return true;
        }

        private static bool TryGetVerifiedTrialStartDate(out DateTime trialStart)
        {
            trialStart = DateTime.MinValue;
            string stored = LoadTrialStart();
            if (string.IsNullOrEmpty(stored))
                return false;

            // The stored form is "date|signature", split at the last bar; a value with no bar
            // fails.
            int separator = stored.LastIndexOf('|');
            if (separator < 0)
                return false;

            string dateStr = stored.Substring(0, separator).Trim();
            string sig = stored.Substring(separator + 1).Trim();
            // The date must parse before the signature is checked, and the signature is checked
            // against the trimmed date text as stored, not against a reformatted date.
            if (!TryParseTrialDate(dateStr, out trialStart))
                return false;

            if (IsTrialSignatureValid(dateStr, sig))
                return true;

            return false;
        }

        private static bool IsTrialPeriodActive(DateTime trialStart)
        {
            int elapsed = (DateTime.Today - trialStart).Days;
            if (elapsed < 0)
                elapsed = 0;
            return elapsed < TrialDays;
        }

        private static bool IsTrialSignatureValid(string dateStr, string sig)
        {
            // Primary scheme — signed with AppSecret only, no Machine-ID input.
            if (string.Equals(sig, SignTrialDate(dateStr), StringComparison.Ordinal))
                return true;

            // Backward compatibility for trial dates signed with the current or the stored Machine-ID.
            if (string.Equals(sig, SignTrialDateLegacy(dateStr, GetMachineId()), StringComparison.Ordinal))
                return true;

            // A blank stored ID is skipped, because with it the HMAC key would be AppSecret alone,
            // the case already tested first.
            string storedMachineId = cs_projct.LicenseMachineId;
            if (!string.IsNullOrWhiteSpace(storedMachineId)
                && string.Equals(sig, SignTrialDateLegacy(dateStr, storedMachineId), StringComparison.Ordinal))
                return true;

            return false;
        }

        private static void SaveTrialStartPayload(DateTime trialStart)
        {
            // New trial dates are always signed with the AppSecret-only scheme.
            string dateStr = FormatTrialDate(trialStart);
            cs_systemConfig.SaveTrialStart(dateStr + "|" + SignTrialDate(dateStr));
        }

        private static bool TryParseIssuedAt(string issuedAt, out DateTime issuedDate)
        {
            issuedDate = DateTime.MinValue;
            if (string.IsNullOrWhiteSpace(issuedAt))
                return false;

            string[] formats = new string[]
            {
                "yyyy-MM-dd HH:mm:ss",
                "yyyy-MM-dd",
                "dd/MM/yyyy HH:mm:ss",
                "dd/MM/yyyy"
            };
            // Tries the four fixed invariant formats on the trimmed text first, then falls back to
            // a parse that depends on the current culture.
            if (DateTime.TryParseExact(
                issuedAt.Trim(),
                formats,
                CultureInfo.InvariantCulture,
                DateTimeStyles.None,
                out issuedDate))
                return true;

            return DateTime.TryParse(issuedAt, out issuedDate);
        }

        /// <summary>
        /// Trial-date integrity marker is signed with AppSecret alone.
        /// Deliberately machine-independent: host changes, VM migration and
        /// driver updates must not change its value and invalidate an in-trial install.
        /// </summary>
        private static string SignTrialDate(string dateStr)
        {
            return ComputeTrialSignature(dateStr, AppSecret);
        }

        /// <summary>Legacy trial date format from older builds (AppSecret + Machine-ID) — accepted for compatibility.</summary>
        private static string SignTrialDateLegacy(string dateStr, string machineId)
        {
            // The ID is trimmed and upper-cased before being appended to AppSecret to form the
            // HMAC key.
            string normalized = (machineId ?? string.Empty).Trim().ToUpperInvariant();
            return ComputeTrialSignature(dateStr, AppSecret + normalized);
        }

        private static string ComputeTrialSignature(string dateStr, string secret)
        {
            // Gives 16 uppercase hex characters from the first 8 HMAC bytes; callers compare them
            // ordinally, so a stored signature in lower case does not match.
            using (HMACSHA256 hmac = new HMACSHA256(Encoding.UTF8.GetBytes(secret)))
            {
                byte[] hash = hmac.ComputeHash(Encoding.UTF8.GetBytes(dateStr));
                StringBuilder sb = new StringBuilder(16);
                for (int i = 0; i < 8; i++)
                    sb.Append(hash[i].ToString("X2"));
                return sb.ToString();
            }
        }

        /// <summary>
        /// Uppercase-only pattern; callers upper-case first, so lower-case input still passes.
        /// </summary>
        private static readonly Regex MachineIdPattern = new Regex("^[0-9A-F]{16}$", RegexOptions.CultureInvariant);
    }
}
