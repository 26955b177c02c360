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
        public const string ProductId = "TruckSTD_weight";
        public const string AppSecret = "<APP_SECRET>";
        public const string LicenseTypeCustomerLegacy = "legacy_customer";
        public const int TrialDays = 15;

        public static string GetCustomerName()
        {
            return NormalizeCustomerName(cs_projct.VIP_customer_name);
        }

        public static string NormalizeCustomerName(string customerName)
        {
            return (customerName ?? string.Empty).Trim().ToUpperInvariant();
        }

        public static string GetMachineId()
        {
            string cpu = GetCpuId();
            string mac = GetMacAddress();
            string hdd = GetHddSerial();
            string raw = cpu + "|" + mac + "|" + hdd;
            using (MD5 md5 = MD5.Create())
            {
                byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(raw));
                StringBuilder sb = new StringBuilder(16);
                for (int i = 0; i < 8; i++)
                    sb.Append(hash[i].ToString("X2"));
                return sb.ToString();
            }
        }

        /// <summary>Payload ส่งให้ฝ่ายขาย — อ่านอย่างเดียว ไม่ใช่ช่องกรอก License</summary>
        public static string BuildRegistrationPayload()
        {
            return "CUSTOMER=" + GetCustomerName()
                + "|MACHINE=" + GetMachineId()
                + "|PRODUCT=TruckSTD_weight";
        }

        public static string BuildCustomerLegacyPayload(string machineId, string customerName)
        {
            string name = NormalizeCustomerName(customerName);
            if (string.IsNullOrEmpty(name))
                throw new ArgumentException("ยังไม่ได้ตั้งชื่อลูกค้าในระบบ");
            return name + "|" + NormalizeMachineId(machineId);
        }

        public static string GenerateCustomerLegacyKey(string machineId, string customerName)
        {
            string message = BuildCustomerLegacyPayload(machineId, customerName);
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
            string expected = GenerateCustomerLegacyKey(machineId, customerName);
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
            string key = GetStoredLicenseKey();
            if (string.IsNullOrWhiteSpace(key))
                return false;
            string ignored;
            return TryValidateCustomerLegacyKey(key, GetMachineId(), GetCustomerName(), out ignored);
        }

        public static int GetTrialDaysRemaining()
        {
            DateTime trialStart;
            if (!TryGetVerifiedTrialStartDate(out trialStart))
                return -1;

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
            return !string.IsNullOrEmpty(LoadTrialStart());
        }

        public static bool StartTrial()
        {
            if (!string.IsNullOrEmpty(LoadTrialStart()))
                return false;

            EnsureMachineIdRecorded();
            SaveTrialStartPayload(DateTime.Today);
            RefreshRegistrationStatus();
            return true;
        }

        /// <summary>เข้าใช้งานได้ถ้า License ตรง Machine หรืออยู่ในช่วงทดลอง</summary>
        public static bool IsAccessAllowed()
        {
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
            string machineId = GetMachineId();
            string customerName = GetCustomerName();
            if (!TryValidateCustomerLegacyKey(licenseKey, machineId, customerName, out error))
                return false;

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
            if (string.IsNullOrEmpty(cs_projct.LicenseMachineId)
                || !string.Equals(cs_projct.LicenseMachineId, machineId, StringComparison.OrdinalIgnoreCase))
                cs_systemConfig.UpdateLicenseMachineId(machineId);
        }

        public static void RefreshRegistrationStatus()
        {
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

        public static void RefreshHardwareStatus()
        {
            RefreshRegistrationStatus();
        }

        public static bool TryGetProgramStartDate(out DateTime startDate)
        {
            startDate = DateTime.MinValue;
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
            return startDate.ToString("dd/MM/yyyy HH:mm:ss", CultureInfo.InvariantCulture);
        }

        public static string GetProgramStartDateLabel()
        {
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
            normalized = (machineId ?? "").Trim().ToUpperInvariant();
            return normalized.Length == 16 && MachineIdPattern.IsMatch(normalized);
        }

        private static string GetCpuId()
        {
            try
            {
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
            return cs_projct.LicenseTrialStart ?? "";
        }

        private static string FormatTrialDate(DateTime date)
        {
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

            int separator = stored.LastIndexOf('|');
            if (separator < 0)
                return false;

            string dateStr = stored.Substring(0, separator).Trim();
            string sig = stored.Substring(separator + 1).Trim();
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

            string storedMachineId = cs_projct.LicenseMachineId;
            if (!string.IsNullOrWhiteSpace(storedMachineId)
                && string.Equals(sig, SignTrialDateLegacy(dateStr, storedMachineId), StringComparison.Ordinal))
                return true;

            return false;
        }

        private static void SaveTrialStartPayload(DateTime trialStart)
        {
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
            string normalized = (machineId ?? string.Empty).Trim().ToUpperInvariant();
            return ComputeTrialSignature(dateStr, AppSecret + normalized);
        }

        private static string ComputeTrialSignature(string dateStr, string secret)
        {
            using (HMACSHA256 hmac = new HMACSHA256(Encoding.UTF8.GetBytes(secret)))
            {
                byte[] hash = hmac.ComputeHash(Encoding.UTF8.GetBytes(dateStr));
                StringBuilder sb = new StringBuilder(16);
                for (int i = 0; i < 8; i++)
                    sb.Append(hash[i].ToString("X2"));
                return sb.ToString();
            }
        }

        private static readonly Regex MachineIdPattern = new Regex("^[0-9A-F]{16}$", RegexOptions.CultureInvariant);
    }

    /// <summary>Line accumulator ที่ต่อข้อมูลข้ามหลายครั้งของ DataReceived</summary>
    public sealed class SerialLineAccumulator
    {
        private readonly StringBuilder _pending = new StringBuilder();

        public void Reset()
        {
            _pending.Clear();
        }

        public string[] Append(string chunk, string typeW, string indicatorName)
        {
            if (string.IsNullOrEmpty(chunk))
                return Array.Empty<string>();

            char delimiter = cs_indicatorParser.UsesCarriageReturnDelimiter(typeW, indicatorName)
                ? '\r'
                : '\n';

            _pending.Append(chunk);
            string all = _pending.ToString();
            List<string> lines = new List<string>();
            int start = 0;
            for (int i = 0; i < all.Length; i++)
            {
                if (all[i] != delimiter)
                    continue;

                lines.Add(all.Substring(start, i - start));
                start = i + 1;
            }

            _pending.Clear();
            if (start < all.Length)
                _pending.Append(all, start, all.Length - start);

            return lines.Count > 0 ? lines.ToArray() : Array.Empty<string>();
        }
    }

    /// <summary>
    /// แปลงข้อความจากหน้าจอ indicator เป็นน้ำหนัก (kg)
    /// รองรับรูปแบบ Config เดิม และโหมด AUTO สำหรับจอฟอร์แมตตายตัว
    /// </summary>
    public static class cs_indicatorParser
    {
        public const string Auto1Name = "AUTO1";
        public const string Auto2Name = "AUTO2";
        private static readonly Regex AutoNumericPattern = new Regex(@"(-?\s*)(\d+)", RegexOptions.Compiled);
        private static readonly Regex DigitRunPattern = new Regex(@"\d+", RegexOptions.Compiled);

        public static bool IsAuto1(string indicatorName)
        {
            return string.Equals(NormalizeName(indicatorName), Auto1Name, StringComparison.OrdinalIgnoreCase);
        }

        public static bool IsAuto2(string indicatorName)
        {
            return string.Equals(NormalizeName(indicatorName), Auto2Name, StringComparison.OrdinalIgnoreCase);
        }

        public static bool IsBuiltInAuto(string indicatorName)
        {
            return IsAuto1(indicatorName) || IsAuto2(indicatorName);
        }

        public static bool UsesCarriageReturnDelimiter(string typeW, string indicatorName)
        {
            return typeW == "13";
        }

        public static string[] SplitWeightLines(string data, string typeW, string indicatorName)
        {
            if (UsesCarriageReturnDelimiter(typeW, indicatorName))
                return data.Split('\r');
            return data.Split('\n');
        }

        public static int ResolveLineIndex(string[] lines, int configuredIndex)
        {
            if (lines == null || lines.Length == 0)
                return -1;

            if (configuredIndex >= 0 && configuredIndex < lines.Length)
                return configuredIndex;

            // Newest line in serial buffer
            for (int i = lines.Length - 1; i >= 0; i--)
            {
                if (!string.IsNullOrWhiteSpace(lines[i]))
                    return i;
            }
            return 0;
        }

        /// <summary>Parse weight ตาม Name Indicator ปัจจุบัน (IndicatorConfig)</summary>
        public static bool TryParseWeightValue(
            string indicatorName,
            string[] arrayna,
            int arrayIndex,
            int code1,
            int code2,
            int pointTidlob,
            string lobNing,
            string lobMaining,
            out double weight,
            out string debugSegment)
        {
            weight = 0;
            debugSegment = "";
            if (arrayna == null || arrayna.Length == 0)
                return false;

            int lineIdx = ResolveLineIndex(arrayna, arrayIndex);
            if (lineIdx < 0)
                return false;

            string rawLine = arrayna[lineIdx] ?? "";

            if (IsAuto1(indicatorName))
                return TryParseAutoNumericBestLine(arrayna, lineIdx, out weight, out debugSegment);

            if (IsAuto2(indicatorName))
            {
                return TryParseAuto2BestLine(
                    arrayna, lineIdx, code1, code2, pointTidlob, lobNing, lobMaining,
                    out weight, out debugSegment);
            }

            try
            {
                string segment = rawLine.Substring(code1 - 1, code2);
                segment = segment.Replace("?", "");
                debugSegment = segment;
                string sideDot = segment.Substring(pointTidlob, 1);
                string numberPart = segment.Remove(pointTidlob, 1);
                string signed = (sideDot == lobNing || sideDot == lobMaining ? "-" : "") + numberPart.Trim();
                return double.TryParse(signed.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out weight);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// AUTO1: หน้าจอฟอร์แมตตายตัว (ไม่แก้ Config) — ค่าชั่ง = เลขน้ำหนักบนจอ (.Tag kg)
        /// ตัวอย่าง: STX ?ST,GS−0114   040,1   4 kg⏎ → อ่าน 0114 (ไม่ใช่ 040,1)
        /// ไม่ใช้สเกลสิบ/1000 และไม่รวมเลขสถานะหลัง kg
        /// </summary>
        public static bool TryParseAutoNumeric(string rawLine, out double weight)
        {
            weight = 0;
            if (string.IsNullOrWhiteSpace(rawLine))
                return false;

            string cleaned = rawLine.Replace("?", "").Trim();
            Match match = AutoNumericPattern.Match(cleaned);
            if (!match.Success)
                return false;

            bool negative = match.Groups[1].Value.IndexOf('-') >= 0;
            string digits = match.Groups[2].Value;
            return double.TryParse(
                (negative ? "-" : string.Empty) + digits,
                NumberStyles.Integer,
                CultureInfo.InvariantCulture,
                out weight);
        }

        /// <summary>Backward-compatible AUTO1 entry point.</summary>
        public static bool TryParseAuto1Numeric(string rawLine, out double weight)
        {
            return TryParseAutoNumeric(rawLine, out weight);
        }

        private static bool TryParseAutoNumericBestLine(string[] lines, int preferredIndex, out double weight, out string debugSegment)
        {
            weight = 0;
            debugSegment = "";

            if (TryParseAutoNumeric(lines[preferredIndex], out weight))
            {
                debugSegment = lines[preferredIndex].Trim();
                return true;
            }

            double best = 0;
            string bestRaw = "";
            bool found = false;
            for (int i = lines.Length - 1; i >= 0; i--)
            {
                double candidate;
                if (!TryParseAutoNumeric(lines[i], out candidate))
                    continue;
                string candidateRaw = lines[i].Trim();
                if (!found || candidateRaw.Length > bestRaw.Length)
                {
                    found = true;
                    best = candidate;
                    bestRaw = candidateRaw;
                }
            }

            if (!found)
                return false;

            weight = best;
            debugSegment = bestRaw;
            return true;
        }

        /// <summary>
        /// AUTO2: หน้าจอฟอร์แมตตายตัว (ไม่แก้ Config) — ค่าชั่ง = ตัวเลขน้ำหนักบนจอ (.Tag kg)
        /// ตัวอย่าง: STX?ST,GS,-0151   151,0   kg⏎ → อ่าน 0151 (ไม่ใช่ 151,0)
        /// สถานะ GS/ST/US และค่าขนย่อย (หน่วย,ขนย่อย) ถูกข้าม — บวก 0− แสดงเป็น -
        /// ลบหลัง STX กลาง (เช่น STX−−0099) → -0099
        /// </summary>
        public static bool TryParseAuto2Numeric(
            string rawLine,
            int code1,
            int code2,
            int pointTidlob,
            string lobNing,
            string lobMaining,
            out double weight,
            out string debugSegment)
        {
            weight = 0;
            debugSegment = "";
            if (string.IsNullOrWhiteSpace(rawLine))
                return false;

            string cleaned = SanitizeAuto2Line(rawLine);

            MatchCollection matches = DigitRunPattern.Matches(cleaned);
            if (matches.Count == 0)
                return false;

            string weightDigits = SelectAuto2WeightDigitRun(matches);
            Match weightMatch = FindSelectedWeightMatch(matches, weightDigits);
            string numeric = (IsAuto2Negative(cleaned, weightMatch, pointTidlob, lobNing, lobMaining, code1, code2)
                ? "-"
                : string.Empty) + weightDigits;
            debugSegment = weightDigits;
            return double.TryParse(numeric, NumberStyles.Integer, CultureInfo.InvariantCulture, out weight);
        }

        private static bool TryParseAuto2BestLine(
            string[] lines,
            int preferredIndex,
            int code1,
            int code2,
            int pointTidlob,
            string lobNing,
            string lobMaining,
            out double weight,
            out string debugSegment)
        {
            weight = 0;
            debugSegment = "";

            if (TryParseAuto2Numeric(
                lines[preferredIndex],
                code1,
                code2,
                pointTidlob,
                lobNing,
                lobMaining,
                out weight,
                out debugSegment))
            {
                debugSegment = lines[preferredIndex].Trim();
                return true;
            }

            for (int i = lines.Length - 1; i >= 0; i--)
            {
                double candidate;
                string seg;
                if (!TryParseAuto2Numeric(
                    lines[i],
                    code1,
                    code2,
                    pointTidlob,
                    lobNing,
                    lobMaining,
                    out candidate,
                    out seg))
                    continue;

                weight = candidate;
                debugSegment = lines[i].Trim();
                return true;
            }

            return false;
        }

        private static string SanitizeAuto2Line(string rawLine)
        {
            if (string.IsNullOrEmpty(rawLine))
                return rawLine;

            StringBuilder sb = new StringBuilder(rawLine.Length);
            foreach (char ch in rawLine)
            {
                // STX/ETX/EOT มักปนใน formula กลาง (เช่น STX−−0151)
                if (ch == 0x02 || ch == 0x03 || ch == 0x04)
                    continue;
                if (char.IsControl(ch) && ch != '\r' && ch != '\n')
                    continue;
                sb.Append(ch);
            }

            return sb.ToString().Replace("?", "").Trim();
        }

        /// <summary>เลือกกลุ่มเลขยาวสุด — สถานะ GS/ST มักสั้นกว่าน้ำหนัก</summary>
        private static string SelectAuto2WeightDigitRun(MatchCollection matches)
        {
            if (matches.Count == 1)
                return matches[0].Value;

            int maxLen = 0;
            for (int i = 0; i < matches.Count; i++)
            {
                if (matches[i].Length > maxLen)
                    maxLen = matches[i].Length;
            }

            List<Match> longest = new List<Match>();
            for (int i = 0; i < matches.Count; i++)
            {
                if (matches[i].Length == maxLen)
                    longest.Add(matches[i]);
            }

            if (longest.Count == 1)
                return longest[0].Value;

            if (longest.Count == matches.Count)
                return matches[matches.Count / 2].Value;

            // เลือกตัวสุดท้ายของกลุ่มยาว — กลุ่ม GS/ST มักอยู่ต้นประโยค
            Match last = longest[longest.Count - 1];
            return last.Value;
        }

        private static Match FindSelectedWeightMatch(MatchCollection matches, string weightDigits)
        {
            // เลือก match แรกที่ text ตรงกับ weightDigits
            for (int i = 0; i < matches.Count; i++)
            {
                if (matches[i].Value == weightDigits)
                    return matches[i];
            }
            return matches[0];
        }

        private static bool IsAuto2Negative(
            string cleaned,
            Match weightMatch,
            int pointTidlob,
            string lobNing,
            string lobMaining,
            int code1,
            int code2)
        {
            string formulaSegment = GetNegativeCheckSegment(cleaned, code1, code2);
            if (IsNegativeAtPosition(formulaSegment, pointTidlob, lobNing, lobMaining))
                return true;

            if (weightMatch == null || weightMatch.Index <= 0)
                return false;

            string statusPrefix = cleaned.Substring(0, weightMatch.Index);
            if (IsNegativeAtPosition(statusPrefix, pointTidlob, lobNing, lobMaining))
                return true;

            string statusTrimmed = statusPrefix.TrimStart('(', '[', ' ', '\t');
            if (IsNegativeAtPosition(statusTrimmed, pointTidlob, lobNing, lobMaining))
                return true;

            return ContainsNegativeFlag(statusPrefix, lobNing, lobMaining);
        }

        private static bool ContainsNegativeFlag(string statusPrefix, string lobNing, string lobMaining)
        {
            if (!string.IsNullOrEmpty(lobNing) && statusPrefix.IndexOf(lobNing, StringComparison.Ordinal) >= 0)
                return true;
            if (!string.IsNullOrEmpty(lobMaining) && statusPrefix.IndexOf(lobMaining, StringComparison.Ordinal) >= 0)
                return true;
            return false;
        }

        private static string GetNegativeCheckSegment(string cleaned, int code1, int code2)
        {
            if (code1 > 0 && code2 > 0 && cleaned.Length >= code1 - 1 + code2)
                return cleaned.Substring(code1 - 1, code2);
            return cleaned;
        }

        private static bool IsNegativeAtPosition(string segment, int pointTidlob, string lobNing, string lobMaining)
        {
            if (pointTidlob < 0 || pointTidlob >= segment.Length)
                return false;
            string dot = segment.Substring(pointTidlob, 1);
            return dot == lobNing || dot == lobMaining;
        }

        private static string NormalizeName(string indicatorName)
        {
            return (indicatorName ?? string.Empty).Trim();
        }
    }

    public static class cs_backgroundImage
    {
        public const string StoredFilePrefix = "custom_background";

        public static string GetConfiguredPath()
        {
            return cs_systemConfig.GetSetting(cs_systemConfig.KeyShowPicBackgroundFile, "") ?? "";
        }

        public static string ResolveExistingPath()
        {
            string path = GetConfiguredPath().Trim();
            if (!string.IsNullOrEmpty(path) && File.Exists(path))
                return path;
            return FindStoredFileInConfig();
        }

        public static bool HasCustomImage()
        {
            return !string.IsNullOrEmpty(ResolveExistingPath());
        }

        public static string CopySelectedImage(string sourcePath)
        {
            cs_appPaths.EnsureRuntimeFolders();
            // The picture is read before the stored files are cleared, so choosing the stored file
            // itself, or a file that cannot be read, keeps the current background.
            byte[] picture = File.ReadAllBytes(sourcePath);
            ClearStoredFiles();

            string ext = Path.GetExtension(sourcePath);
            if (string.IsNullOrEmpty(ext))
                ext = ".jpg";

            string dest = Path.Combine(cs_appPaths.ConfigPath, StoredFilePrefix + ext.ToLowerInvariant());
            File.WriteAllBytes(dest, picture);
            return dest;
        }

        public static void ClearCustomImage()
        {
            ClearStoredFiles();
        }

        public static void ApplyMainBackground(Form mainForm)
        {
            if (string.Equals(cs_projct.ShowBG, "N", StringComparison.OrdinalIgnoreCase))
            {
                Image shown = mainForm.BackgroundImage;
                mainForm.BackgroundImage = null;
                if (shown != null) shown.Dispose();
                return;
            }

            string path = ResolveExistingPath();
            if (string.IsNullOrEmpty(path))
                return;

            using (Image source = Image.FromFile(path))
            {
                // Copy into a Bitmap so the picture file is not kept locked; the one shown before
                // is released.
                Image shown = mainForm.BackgroundImage;
                mainForm.BackgroundImage = new Bitmap(source);
                if (shown != null) shown.Dispose();
            }
            mainForm.BackgroundImageLayout = ImageLayout.Center;
        }

        private static string FindStoredFileInConfig()
        {
            string cfg = cs_appPaths.ConfigPath;
            if (!Directory.Exists(cfg))
                return "";

            string[] names =
            {
                "custom_background.jpg",
                "custom_background.jpeg",
                "custom_background.png",
                "custom_background.bmp",
                "custom_background.gif"
            };
            foreach (string name in names)
            {
                string candidate = Path.Combine(cfg, name);
                if (File.Exists(candidate))
                    return candidate;
            }
            return "";
        }

        private static void ClearStoredFiles()
        {
            string cfg = cs_appPaths.ConfigPath;
            if (!Directory.Exists(cfg))
                return;

            foreach (string file in Directory.GetFiles(cfg, "custom_background.*"))
                File.Delete(file);
        }
    }
}
