/*
 * Saves the project settings row in tblProject and, only when the write succeeds, copies the same
 * values into the static cs_projct fields that the rest of the program reads. Save fixes up the
 * start date, builds one named parameter per column with defaults for null strings, then picks
 * UPDATE or INSERT from the row count. ApplyToProject mirrors the arguments into cs_projct,
 * applying its own normalizing for slip files and papers, so a caller should use Save rather than
 * setting cs_projct alone.
 */
using System;
using System.Data;
using JallaRel;

namespace TruckSTD_weight
{
    public static class cs_projectSettings
    {
        public static bool Save(bool proWeightType, bool proPrint1, bool proPrint2, bool proPrintType,
            bool proTareWeight, bool proDateType, bool proPriceDecimal, bool proBuddhistEra, string weightTypeDefault,
            string slipLanguage, bool lineOpen, string lineToken, string licenseKeyForLegacyColumn,
            string slipFileIn, string slipFileOut, string slipPrinterIn, string slipPrinterOut,
            string slipPaperIn, string slipPaperOut)
        {
            DateTime proDateStart = cs_projct.pro_dateStartProgram;
            // SQL Server datetime cannot hold years before 1753, so an unset or too-early start
            // date is replaced by the current time and kept in cs_projct even if the write below
            // then fails.
            if (proDateStart == DateTime.MinValue || proDateStart.Year < 1753)
            {
                proDateStart = DateTime.Now;
                cs_projct.pro_dateStartProgram = proDateStart;
            }

            // The connection uses Program.SqlConnectionString and Program.PassDll.
            cs_sql mySql = new cs_sql(Program.SqlConnectionString, Program.PassDll);
            // Parameter names are the column names; null strings fall back to "", "TH" or
            // DefaultPaperCode, and pro_pass_HD is written as an empty string on every save.
            object[] insObj = new object[]
            {
                mySql.CreateParameter("pro_weightType", DbType.Boolean, proWeightType),
                mySql.CreateParameter("pro_print1", DbType.Boolean, proPrint1),
                mySql.CreateParameter("pro_print2", DbType.Boolean, proPrint2),
                mySql.CreateParameter("pro_printType", DbType.Boolean, proPrintType),
                mySql.CreateParameter("pro_tareWeight", DbType.Boolean, proTareWeight),
                mySql.CreateParameter("pro_dateType", DbType.Boolean, proDateType),
                mySql.CreateParameter("pro_pass_unlock", DbType.String, licenseKeyForLegacyColumn ?? ""),
                mySql.CreateParameter("pro_dateStartProgram", DbType.DateTime, proDateStart),
                mySql.CreateParameter("pro_slip_language", DbType.String, slipLanguage ?? "TH"),
                mySql.CreateParameter("pro_pass_HD", DbType.String, ""),
                mySql.CreateParameter("Line_OPEN", DbType.Boolean, lineOpen),
                mySql.CreateParameter("Line_TOKEN", DbType.String, lineToken ?? ""),
                mySql.CreateParameter("pro_slip_file_in", DbType.String, slipFileIn ?? ""),
                mySql.CreateParameter("pro_slip_file_out", DbType.String, slipFileOut ?? ""),
                mySql.CreateParameter("pro_slip_printer_in", DbType.String, slipPrinterIn ?? ""),
                mySql.CreateParameter("pro_slip_printer_out", DbType.String, slipPrinterOut ?? ""),
                mySql.CreateParameter("pro_slip_paper_in", DbType.String, slipPaperIn ?? cs_slipPrintSettings.DefaultPaperCode),
                mySql.CreateParameter("pro_slip_paper_out", DbType.String, slipPaperOut ?? cs_slipPrintSettings.DefaultPaperCode),
                mySql.CreateParameter("pro_price_decimal", DbType.Boolean, proPriceDecimal),
                mySql.CreateParameter("pro_weight_type_default", DbType.String,
                    cs_weightTypeSettings.NormalizeDefault(weightTypeDefault)),
                mySql.CreateParameter("pro_buddhist_era", DbType.Boolean, proBuddhistEra)
            };
            // The table is kept to a single row: a stored row is updated in one statement and only
            // an empty table gets an insert, so a failed write leaves the old row as it was. In that
            // case nothing is copied into cs_projct.
            DataTable rows = new DataTable();
            // COUNT(*) returns one row, so Rows[0][0] holds the number of stored rows.
            mySql.GetTable("SELECT COUNT(*) FROM tblProject", ref rows);
            if (!mySql.ExecuteParameterVerObrodex("tblProject", insObj, Convert.ToInt32(rows.Rows[0][0]) > 0
                ? cs_sql.SelectTypeVerObrodex.UPDATE : cs_sql.SelectTypeVerObrodex.INSERT, ""))
            {
                return false;
            }

            // Receives the raw arguments; licenseKeyForLegacyColumn goes only to the database and
            // is not copied into cs_projct.
            ApplyToProject(proWeightType, proPrint1, proPrint2, proPrintType, proTareWeight, proDateType,
                proPriceDecimal, proBuddhistEra, weightTypeDefault, slipLanguage, lineOpen, lineToken,
                slipFileIn, slipFileOut, slipPrinterIn, slipPrinterOut, slipPaperIn, slipPaperOut);
            return true;
        }

        /// <summary>
        /// Sets each in-memory setting from the saved arguments so later reads match what was just
        /// written.
        /// </summary>
        private static void ApplyToProject(bool proWeightType, bool proPrint1, bool proPrint2, bool proPrintType,
            bool proTareWeight, bool proDateType, bool proPriceDecimal, bool proBuddhistEra, string weightTypeDefault,
            string slipLanguage, bool lineOpen, string lineToken, string slipFileIn, string slipFileOut,
            string slipPrinterIn, string slipPrinterOut, string slipPaperIn, string slipPaperOut)
        {
            cs_projct.pro_weightType = proWeightType;
            cs_projct.pro_print1 = proPrint1;
            cs_projct.pro_print2 = proPrint2;
            cs_projct.pro_printType = proPrintType;
            cs_projct.pro_tareWeight = proTareWeight;
            cs_projct.pro_dateType = proDateType;
            cs_projct.pro_price_decimal = proPriceDecimal;
            cs_projct.pro_buddhist_era = proBuddhistEra;
            // Uses the same NormalizeDefault as the saved parameter, so memory and table hold the
            // same weight type.
            cs_projct.pro_weight_type_default = cs_weightTypeSettings.NormalizeDefault(weightTypeDefault);
            cs_projct.pro_slip_language = slipLanguage ?? "TH";
            // Cleared here just as pro_pass_HD is written empty in the table.
            cs_projct.pro_HDD_SN_UNLOCK = "";
            cs_projct.Line_OPEN = lineOpen;
            cs_projct.Line_TOKEN = lineToken ?? "";
            // The table received the raw slip file text, while cs_projct gets it after
            // NormalizeSlipSelection, with false for the in slip and true for the out slip.
            cs_projct.pro_slip_file_in = cs_slipPrintSettings.NormalizeSlipSelection(slipFileIn, false);
            cs_projct.pro_slip_file_out = cs_slipPrintSettings.NormalizeSlipSelection(slipFileOut, true);
            cs_projct.pro_slip_printer_in = slipPrinterIn ?? "";
            cs_projct.pro_slip_printer_out = slipPrinterOut ?? "";
            // Blank or whitespace paper also falls back to DefaultPaperCode here, whereas the
            // saved parameter falls back only on null.
            cs_projct.pro_slip_paper_in = string.IsNullOrWhiteSpace(slipPaperIn) ? cs_slipPrintSettings.DefaultPaperCode : slipPaperIn;
            cs_projct.pro_slip_paper_out = string.IsNullOrWhiteSpace(slipPaperOut) ? cs_slipPrintSettings.DefaultPaperCode : slipPaperOut;
            // pro_slip_paper follows the in-slip paper.
            cs_projct.pro_slip_paper = cs_projct.pro_slip_paper_in;
        }
    }
}
