/*
 * Turns the text a scale indicator sends over a serial port into a weight. SerialLineAccumulator
 * joins the pieces that arrive across reads into whole lines. The lines are split on '\r' when
 * typeW is "13" and on '\n' otherwise. cs_indicatorParser picks a line, either the configured
 * index or the newest non-blank line, then reads it in one of three ways. AUTO1 takes the first
 * digit run. AUTO2 takes the longest digit run and works out its sign. Any other indicator name
 * cuts a fixed segment by code1, code2 and pointTidlob. Each call returns success, the weight and
 * a debug text.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

namespace TruckSTD_weight
{
    /// <summary>Line accumulator ที่ต่อข้อมูลข้ามหลายครั้งของ DataReceived</summary>
    public sealed class SerialLineAccumulator
    {
        /// <summary>
        /// Holds the text after the last delimiter between calls, which is the start of a line that
        /// has not finished arriving.
        /// </summary>
        private readonly StringBuilder _pending = new StringBuilder();

        public void Reset()
        {
            _pending.Clear();
        }

        /// <summary>
        /// Returns only complete lines, without their delimiter. With '\n', the chunk "12\n3" gives
        /// ["12"] and keeps "3"; a following "4\n" then gives ["34"].
        /// </summary>
        public string[] Append(string chunk, string typeW, string indicatorName)
        {
            // An empty or null chunk returns nothing and leaves the pending text as it was.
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

            // The pending text is rebuilt from the remainder only, so it is empty when the chunk
            // ended on a delimiter.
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
            // Only the typeW value "13" chooses '\r'; every other value, null included, chooses
            // '\n'.
            return typeW == "13";
        }

        /// <summary>
        /// Only the one delimiter is removed, so "A\r\nB" split on '\n' gives "A\r" and "B".
        /// </summary>
        public static string[] SplitWeightLines(string data, string typeW, string indicatorName)
        {
            if (UsesCarriageReturnDelimiter(typeW, indicatorName))
                return data.Split('\r');
            return data.Split('\n');
        }

        /// <summary>
        /// -1 is returned only for a null or empty array. An index in range is used as given.
        /// Otherwise the newest non-blank line is taken, and 0 when all lines are blank. For
        /// example, ["a","b",""] with index 5 gives 1.
        /// </summary>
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

            // A null line is read as "", so the steps below do not need a null check.
            string rawLine = arrayna[lineIdx] ?? "";

            // The AUTO names are tested on the trimmed name in any letter case, so " auto1 "
            // counts, and they bypass the fixed segment.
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
                // code1 is a 1-based start and code2 a length, so code1=3 and code2=7 takes
                // characters 2 to 8. '?' is removed after the cut, and any index out of range
                // throws, which the catch turns into false.
                string segment = rawLine.Substring(code1 - 1, code2);
                segment = segment.Replace("?", "");
                debugSegment = segment;
                // The character at 0-based pointTidlob is removed. If it equals lobNing or
                // lobMaining, the number becomes negative: "-001234" with pointTidlob 0 and
                // lobNing "-" gives -1234.
                string sideDot = segment.Substring(pointTidlob, 1);
                string numberPart = segment.Remove(pointTidlob, 1);
                string signed = (sideDot == lobNing || sideDot == lobMaining ? "-" : "") + numberPart.Trim();
                // With the invariant culture '.' is the decimal point, so a segment that uses ','
                // does not parse.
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
            // The leftmost match includes a '-' and spaces placed directly before the first digit
            // run, so "ST,GS-0114" gives -114. Integer parsing drops leading zeros and never
            // yields a fraction.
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

            // The chosen line is tried first, and on success debugSegment is that trimmed line
            // rather than the digits.
            if (TryParseAutoNumeric(lines[preferredIndex], out weight))
            {
                debugSegment = lines[preferredIndex].Trim();
                return true;
            }

            double best = 0;
            string bestRaw = "";
            bool found = false;
            // The fallback scans from newest to oldest and keeps the parsable line with the
            // longest trimmed text. Because the test is a strict >, a tie keeps the newer line.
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

            // Removes STX, ETX, EOT and the other control characters except CR and LF, then
            // removes '?' and trims.
            string cleaned = SanitizeAuto2Line(rawLine);

            MatchCollection matches = DigitRunPattern.Matches(cleaned);
            if (matches.Count == 0)
                return false;

            // The first run whose text equals the chosen digits gives the position for the sign
            // check. If the same digits appear earlier in the line, that earlier position is the
            // one used.
            string weightDigits = SelectAuto2WeightDigitRun(matches);
            Match weightMatch = FindSelectedWeightMatch(matches, weightDigits);
            // The sign checks run in this order: the character at pointTidlob in the code1/code2
            // segment; the same position in the text before the weight; that text with leading
            // brackets, spaces and tabs trimmed; then any lobNing or lobMaining anywhere before
            // the weight.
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
                // The debug text is replaced with the trimmed line, as AUTO1 does.
                debugSegment = lines[preferredIndex].Trim();
                return true;
            }

            // Unlike AUTO1, this fallback takes the newest parsable line, not the longest one.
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
            // Runs are chosen by length. For "ST,GS,-0151 151,0 kg" the runs are "0151", "151" and
            // "0", so "0151" wins.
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

            // When all runs are the same length the middle one is taken: index 1 of three runs,
            // and also index 1, the second, of two.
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

            // A weight at index 0 has no text before it, so only the segment check above can make
            // it negative.
            if (weightMatch == null || weightMatch.Index <= 0)
                return false;

            string statusPrefix = cleaned.Substring(0, weightMatch.Index);
            if (IsNegativeAtPosition(statusPrefix, pointTidlob, lobNing, lobMaining))
                return true;

            string statusTrimmed = statusPrefix.TrimStart('(', '[', ' ', '\t');
            if (IsNegativeAtPosition(statusTrimmed, pointTidlob, lobNing, lobMaining))
                return true;

            // lobNing "-" with the prefix "ST,GS,-" returns true. Empty or null flags are skipped,
            // so they never match.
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
            // The segment is used only when both codes are positive and it fits. For example,
            // code1 3 and code2 8 need at least 10 characters; otherwise the whole text is
            // checked.
            if (code1 > 0 && code2 > 0 && cleaned.Length >= code1 - 1 + code2)
                return cleaned.Substring(code1 - 1, code2);
            return cleaned;
        }

        private static bool IsNegativeAtPosition(string segment, int pointTidlob, string lobNing, string lobMaining)
        {
            // An out-of-range position returns false instead of throwing.
            if (pointTidlob < 0 || pointTidlob >= segment.Length)
                return false;
            string dot = segment.Substring(pointTidlob, 1);
            return dot == lobNing || dot == lobMaining;
        }

        private static string NormalizeName(string indicatorName)
        {
            // Null becomes "", so the name comparisons never throw.
            return (indicatorName ?? string.Empty).Trim();
        }
    }
}
