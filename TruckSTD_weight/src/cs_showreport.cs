/*
 * Shows on screen or prints weighbridge slips and list reports, using rows read from the database.
 * Each slip method first tries the slip layout that cs_slipPrintSettings resolves. When that finds
 * no row or returns false, it falls back to a fixed cs_report preview, chosen by
 * cs_projct.VIP_versionproject and pro_slip_language. The list reports check that there are rows,
 * stamp document numbers through LoadISO_to_report, set header formulas, then call loadreport and
 * Show. Each path sets its formulas before loadreport and shows or prints after it. All methods
 * share the instance connection cnn and the settings in cs_projct, and report failures through
 * ShowError.
 */
using System;
using System.Data;
using System.Globalization;
using System.Windows.Forms;
using JallaRel;

namespace TruckSTD_weight
{
	public class cs_showreport
	{
		/// <summary>
		/// Each instance opens its own cs_sql from Program.SqlConnectionString and Program.PassDll.
		/// Every instance query in this class goes through it; the static MigrateIsoReportIds
		/// builds a separate one.
		/// </summary>
		public cs_sql cnn = new cs_sql(Program.SqlConnectionString, Program.PassDll);

		/// <summary>
		/// Shows exNa with the Hand (error) icon. If MessageBox.Show itself throws, the exception's
		/// message is shown instead, captioned "ShowError", so a failing dialog does not escape the
		/// caller's catch block.
		/// </summary>
		public void ShowError(string exNa, string capNa)
		{
			try
			{
				MessageBox.Show(exNa, capNa, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "ShowError");
			}
		}

		/// <summary>
		/// Version "4.4" reads tblWeight_4 and any other value, including null, reads tblWeight_6.
		/// The fallback slip paths repeat this same test inline, so changing it here does not
		/// change them.
		/// </summary>
		private string GetWeightTableName()
		{
			return cs_projct.VIP_versionproject == "4.4" ? "tblWeight_4" : "tblWeight_6";
		}

		/// <summary>
		/// Turns weight_no into an integer literal for SQL. For example, " 0042 " trims and parses
		/// to 42 and returns "42", while "12a", "" or null return "NULL".
		/// </summary>
		private static string ToSqlNumber(string value)
		{
			long number;
			if (value != null && long.TryParse(value.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out number))
			{
				return number.ToString(CultureInfo.InvariantCulture);
			}

			// weight_no = NULL is never true in SQL, so a bad number gives an empty table and the
			// slip methods show nothing rather than erroring.
			return "NULL";
		}

		/// <summary>
		/// Returns false only when no weight row exists or ExecuteSlip reports false; either way
		/// the caller goes on to the fixed layouts and queries the row again. An exception thrown
		/// here reaches the caller's catch block, so the fallback is skipped.
		/// </summary>
		private bool TryConfiguredSlipIn(string weightNo, bool directPrint, int showHeader, bool isPrintTemp)
		{
			DataTable dt = new DataTable();
			cnn.GetTable("SELECT * FROM " + GetWeightTableName() + " WHERE weight_no = " + ToSqlNumber(weightNo), ref dt);
			// No row means nothing to print; returning false lets the fallback run, which then
			// also finds no row and exits quietly.
			if (dt.Rows.Count == 0)
			{
				return false;
			}

			// The formula lambda runs later, once ExecuteSlip hands it the preview, so header text
			// is filled after the layout exists. The fifth argument is the negation of isPrintTemp
			// here, while the slip-out variant always passes true. Path, printer and paper are all
			// resolved with isOut false.
			return cs_slipPrintSettings.ExecuteSlip(
				cs_slipPrintSettings.ResolveSlipReportPath(isOut: false),
				dt,
				preview => ApplyConfiguredSlipInFormulas(preview, showHeader),
				directPrint,
				!isPrintTemp,
				cs_slipPrintSettings.ResolveSlipPrinter(isOut: false),
				cs_slipPrintSettings.ResolveSlipPaper(isOut: false));
		}

		/// <summary>
		/// Same lookup as TryConfiguredSlipIn but for the out slip. It has no isPrintTemp
		/// parameter, and it resolves path, printer and paper with isOut true.
		/// </summary>
		private bool TryConfiguredSlipOut(string weightNo, bool directPrint, int showHeader)
		{
			DataTable dt = new DataTable();
			cnn.GetTable("SELECT * FROM " + GetWeightTableName() + " WHERE weight_no = " + ToSqlNumber(weightNo), ref dt);
			if (dt.Rows.Count == 0)
			{
				return false;
			}

			// This argument is fixed at true, where the slip-in variant passes !isPrintTemp.
			return cs_slipPrintSettings.ExecuteSlip(
				cs_slipPrintSettings.ResolveSlipReportPath(isOut: true),
				dt,
				preview => ApplyConfiguredSlipOutFormulas(preview, showHeader),
				directPrint,
				true,
				cs_slipPrintSettings.ResolveSlipPrinter(isOut: true),
				cs_slipPrintSettings.ResolveSlipPaper(isOut: true));
		}

		private void ApplyConfiguredSlipInFormulas(frm_preview preview, int showHeader)
		{
			// The path is resolved again here instead of being passed in. The layout chosen
			// therefore depends on the path still resolving the same way it did for ExecuteSlip.
			// Only the file name is tested, so a folder such as C:\truck_test does not choose it.
			string reportId = System.IO.Path.GetFileName(cs_slipPrintSettings.ResolveSlipReportPath(isOut: false));
			// A showHeader of 0 hides the header and any other value, including negatives, shows
			// it.
			bool showHeaderText = showHeader != 0;
			// Computed up front but read only when the "_TE" test fails. Because it is a substring
			// test, a file name such as SLIP_ENTRY.frx also counts as English.
			bool isEn = reportId.IndexOf("_EN", StringComparison.OrdinalIgnoreCase) >= 0;

			// The bilingual check comes before the English one. A file name that contains both
			// "_TE" and "_EN" therefore gets the bilingual formulas. Both checks ignore case.
			if (reportId.IndexOf("_TE", StringComparison.OrdinalIgnoreCase) >= 0)
			{
				// With the header hidden, each formula still receives an empty string rather than
				// being skipped, so the layout gets a value for every header field it is given.
				preview.Addformula("@f_head", showHeaderText ? cs_projct.Company_name : "");
				preview.Addformula("@f_address", showHeaderText ? cs_projct.Company_address : "");
				preview.Addformula("@f_head_en", showHeaderText ? cs_projct.Company_name_en : "");
				preview.Addformula("@f_address_en", showHeaderText ? cs_projct.Company_address_en : "");
				// The bilingual phone line joins the Thai and English labels with " / ", using the
				// same phone and fax values as the other layouts.
				preview.Addformula("@f_phone", showHeaderText ? "โทรศัพท์ / Tel. " + cs_projct.Company_phone + "  แฟกซ์ / Fax. " + cs_projct.Company_fax : "");
				return;
			}

			if (isEn)
			{
				preview.Addformula("@f_head", showHeaderText ? cs_projct.Company_name_en : "");
				preview.Addformula("@f_address", showHeaderText ? cs_projct.Company_address_en : "");
				preview.Addformula("@f_phone", showHeaderText ? "Tel. " + cs_projct.Company_phone + "  Fax. " + cs_projct.Company_fax : "");
				return;
			}

			// The Thai layout is the default whenever the file name has neither marker.
			preview.Addformula("@f_head", showHeaderText ? cs_projct.Company_name : "");
			preview.Addformula("@f_address", showHeaderText ? cs_projct.Company_address : "");
			preview.Addformula("@f_phone", showHeaderText ? "โทรศัพท์ " + cs_projct.Company_phone + "  แฟกซ์ " + cs_projct.Company_fax : "");
		}

		/// <summary>
		/// Picks the formula set from the out slip's file name using the same "_TE"-before-"_EN"
		/// order as the slip-in method. The layout therefore follows the file name, not
		/// pro_slip_language, which only the fixed fallback layouts read.
		/// </summary>
		private void ApplyConfiguredSlipOutFormulas(frm_preview preview, int showHeader)
		{
			// Resolved again with isOut true, so the result must match the path that
			// TryConfiguredSlipOut passed to ExecuteSlip.
			string reportId = System.IO.Path.GetFileName(cs_slipPrintSettings.ResolveSlipReportPath(isOut: true));
			bool showHeaderText = showHeader != 0;
			bool isEn = reportId.IndexOf("_EN", StringComparison.OrdinalIgnoreCase) >= 0;

			if (reportId.IndexOf("_TE", StringComparison.OrdinalIgnoreCase) >= 0)
			{
				preview.Addformula("@f_head", showHeaderText ? cs_projct.Company_name : "");
				preview.Addformula("@f_address", showHeaderText ? cs_projct.Company_address : "");
				preview.Addformula("@f_head_en", showHeaderText ? cs_projct.Company_name_en : "");
				preview.Addformula("@f_address_en", showHeaderText ? cs_projct.Company_address_en : "");
				preview.Addformula("@f_phone", showHeaderText ? "โทรศัพท์ / Tel. " + cs_projct.Company_phone + "  แฟกซ์ / Fax. " + cs_projct.Company_fax : "");
				return;
			}

			if (isEn)
			{
				preview.Addformula("@f_head", showHeaderText ? cs_projct.Company_name_en : "");
				preview.Addformula("@f_address", showHeaderText ? cs_projct.Company_address_en : "");
				preview.Addformula("@f_phone", showHeaderText ? "Tel. " + cs_projct.Company_phone + "  Fax. " + cs_projct.Company_fax : "");
				return;
			}

			preview.Addformula("@f_head", showHeaderText ? cs_projct.Company_name : "");
			preview.Addformula("@f_address", showHeaderText ? cs_projct.Company_address : "");
			preview.Addformula("@f_phone", showHeaderText ? "โทรศัพท์ " + cs_projct.Company_phone + "  แฟกซ์ " + cs_projct.Company_fax : "");
		}

		/// <summary>
		/// Shows the weigh-in slip for one weight_no. ShowHeader controls the company header,
		/// except in the version 4.4 layout. isPrintTemp stops the preview window from opening, but
		/// the report is still loaded.
		/// </summary>
		public void show_slip_in(string weight_no, int ShowHeader, bool isPrintTemp)
		{
			try
			{
				// A configured layout that succeeds ends the call here, so none of the fixed
				// layouts below are touched.
				if (TryConfiguredSlipIn(weight_no, directPrint: false, showHeader: ShowHeader, isPrintTemp: isPrintTemp))
				{
					return;
				}

				DataTable dt = new DataTable();
				// Version "4.4" has a single Thai layout; every other version chooses among EN,
				// TH-EN and Thai layouts on tblWeight_6.
				if (cs_projct.VIP_versionproject == "4.4")
				{
					cnn.GetTable("SELECT * FROM tblWeight_4 WHERE weight_no = " + ToSqlNumber(weight_no), ref dt);
					if (dt.Rows.Count > 0)
					{
						// This branch ignores ShowHeader and always fills the header.
						cs_report.ver1_slip_in.Addformula("@f_head", cs_projct.Company_name);
						cs_report.ver1_slip_in.Addformula("@f_address", cs_projct.Company_address);
						cs_report.ver1_slip_in.Addformula("@f_phone", "โทรศัพท์ " + cs_projct.Company_phone + "  แฟกซ์ " + cs_projct.Company_fax);
						cs_report.ver1_slip_in.loadreport(dt);
						// With isPrintTemp set, loadreport still runs and only Show is skipped.
						if (!isPrintTemp)
						{
							cs_report.ver1_slip_in.Show();
						}
					}
				}
				else
				{
					cnn.GetTable("SELECT * FROM tblWeight_6 WHERE weight_no = " + ToSqlNumber(weight_no), ref dt);
					if (dt.Rows.Count <= 0)
					{
						return;
					}

					// The comparison is exact and case-sensitive, so "en", "EN " or null all fall
					// through to the Thai layout.
					if (cs_projct.pro_slip_language == "EN")
					{
						if (ShowHeader != 0)
						{
							cs_report.ver2_slip_in_EN.Addformula("@f_head", cs_projct.Company_name_en);
							cs_report.ver2_slip_in_EN.Addformula("@f_address", cs_projct.Company_address_en);
							cs_report.ver2_slip_in_EN.Addformula("@f_phone", "Tel. " + cs_projct.Company_phone + "  Fax. " + cs_projct.Company_fax);
						}
						else
						{
							cs_report.ver2_slip_in_EN.Addformula("@f_head", "");
							cs_report.ver2_slip_in_EN.Addformula("@f_address", "");
							cs_report.ver2_slip_in_EN.Addformula("@f_phone", "");
						}

						cs_report.ver2_slip_in_EN.loadreport(dt);
						if (!isPrintTemp)
						{
							cs_report.ver2_slip_in_EN.Show();
						}
						return;
					}

					// Only the bilingual layout also receives @f_head_en and @f_address_en.
					if (cs_projct.pro_slip_language == "TH-EN")
					{
						if (ShowHeader != 0)
						{
							cs_report.ver2_slip_in_TE.Addformula("@f_head", cs_projct.Company_name);
							cs_report.ver2_slip_in_TE.Addformula("@f_address", cs_projct.Company_address);
							cs_report.ver2_slip_in_TE.Addformula("@f_head_en", cs_projct.Company_name_en);
							cs_report.ver2_slip_in_TE.Addformula("@f_address_en", cs_projct.Company_address_en);
							cs_report.ver2_slip_in_TE.Addformula("@f_phone", "โทรศัพท์ / Tel. " + cs_projct.Company_phone + "  แฟกซ์ / Fax. " + cs_projct.Company_fax);
						}
						else
						{
							// Hiding the header blanks all five formulas, including the two
							// English ones that the single-language layouts do not have.
							cs_report.ver2_slip_in_TE.Addformula("@f_head", "");
							cs_report.ver2_slip_in_TE.Addformula("@f_address", "");
							cs_report.ver2_slip_in_TE.Addformula("@f_phone", "");
							cs_report.ver2_slip_in_TE.Addformula("@f_address_en", "");
							cs_report.ver2_slip_in_TE.Addformula("@f_head_en", "");
						}

						cs_report.ver2_slip_in_TE.loadreport(dt);
						if (!isPrintTemp)
						{
							cs_report.ver2_slip_in_TE.Show();
						}
						return;
					}

					// Reached for any pro_slip_language other than "EN" or "TH-EN".
					if (ShowHeader != 0)
					{
						cs_report.ver2_slip_in.Addformula("@f_head", cs_projct.Company_name);
						cs_report.ver2_slip_in.Addformula("@f_address", cs_projct.Company_address);
						cs_report.ver2_slip_in.Addformula("@f_phone", "โทรศัพท์ " + cs_projct.Company_phone + "  แฟกซ์ " + cs_projct.Company_fax);
					}
					else
					{
						cs_report.ver2_slip_in.Addformula("@f_head", "");
						cs_report.ver2_slip_in.Addformula("@f_address", "");
						cs_report.ver2_slip_in.Addformula("@f_phone", "");
					}

					cs_report.ver2_slip_in.loadreport(dt);
					if (!isPrintTemp)
					{
						cs_report.ver2_slip_in.Show();
					}
				}
			}
			catch (Exception ex)
			{
				ShowError(ex.Message, "show_slip_1");
			}
		}

		/// <summary>
		/// Loads + prints the SLIP_IN report directly to printer, no preview shown.
		/// </summary>
		public void print_slip_in(string weight_no)
		{
			try
			{
				// Printing passes showHeader 1, so the configured layout always gets the company
				// header, and the fixed layouts below fill it unconditionally as well.
				if (TryConfiguredSlipIn(weight_no, directPrint: true, showHeader: 1, isPrintTemp: false))
				{
					return;
				}

				DataTable dt = new DataTable();
				if (cs_projct.VIP_versionproject == "4.4")
				{
					cnn.GetTable("SELECT * FROM tblWeight_4 WHERE weight_no = " + ToSqlNumber(weight_no), ref dt);
					if (dt.Rows.Count > 0)
					{
						cs_report.ver1_slip_in.Addformula("@f_head", cs_projct.Company_name);
						cs_report.ver1_slip_in.Addformula("@f_address", cs_projct.Company_address);
						cs_report.ver1_slip_in.Addformula("@f_phone", "โทรศัพท์ " + cs_projct.Company_phone + "  แฟกซ์ " + cs_projct.Company_fax);
						cs_report.ver1_slip_in.loadreport(dt);
						// The rows go to both loadreport and print; no preview window is opened on
						// this path.
						cs_report.ver1_slip_in.print(dt);
					}
				}
				else
				{
					cnn.GetTable("SELECT * FROM tblWeight_6 WHERE weight_no = " + ToSqlNumber(weight_no), ref dt);
					if (dt.Rows.Count <= 0)
					{
						return;
					}

					// Same language selection as show_slip_in: an exact, case-sensitive match,
					// with the Thai layout as the default.
					if (cs_projct.pro_slip_language == "EN")
					{
						cs_report.ver2_slip_in_EN.Addformula("@f_head", cs_projct.Company_name_en);
						cs_report.ver2_slip_in_EN.Addformula("@f_address", cs_projct.Company_address_en);
						cs_report.ver2_slip_in_EN.Addformula("@f_phone", "Tel. " + cs_projct.Company_phone + "  Fax. " + cs_projct.Company_fax);
						cs_report.ver2_slip_in_EN.loadreport(dt);
						cs_report.ver2_slip_in_EN.print(dt);
						return;
					}

					if (cs_projct.pro_slip_language == "TH-EN")
					{
						cs_report.ver2_slip_in_TE.Addformula("@f_head", cs_projct.Company_name);
						cs_report.ver2_slip_in_TE.Addformula("@f_address", cs_projct.Company_address);
						cs_report.ver2_slip_in_TE.Addformula("@f_head_en", cs_projct.Company_name_en);
						cs_report.ver2_slip_in_TE.Addformula("@f_address_en", cs_projct.Company_address_en);
						cs_report.ver2_slip_in_TE.Addformula("@f_phone", "โทรศัพท์ / Tel. " + cs_projct.Company_phone + "  แฟกซ์ / Fax. " + cs_projct.Company_fax);
						cs_report.ver2_slip_in_TE.loadreport(dt);
						cs_report.ver2_slip_in_TE.print(dt);
						return;
					}

					cs_report.ver2_slip_in.Addformula("@f_head", cs_projct.Company_name);
					cs_report.ver2_slip_in.Addformula("@f_address", cs_projct.Company_address);
					cs_report.ver2_slip_in.Addformula("@f_phone", "โทรศัพท์ " + cs_projct.Company_phone + "  แฟกซ์ " + cs_projct.Company_fax);
					cs_report.ver2_slip_in.loadreport(dt);
					cs_report.ver2_slip_in.print(dt);
				}
			}
			catch (Exception ex)
			{
				ShowError(ex.Message, "show_slip_1");
			}
		}

		/// <summary>
		/// Shows the weigh-out slip for one weight_no. Unlike show_slip_in it has no isPrintTemp,
		/// so whenever a row is found the preview always opens.
		/// </summary>
		public void show_slip_out(string weight_no, int ShowHeader)
		{
			try
			{
				// As on the in side, a configured layout that succeeds skips every fixed layout
				// below.
				if (TryConfiguredSlipOut(weight_no, directPrint: false, showHeader: ShowHeader))
				{
					return;
				}

				DataTable dt = new DataTable();
				if (cs_projct.VIP_versionproject == "4.4")
				{
					cnn.GetTable("SELECT * FROM tblWeight_4 WHERE weight_no = " + ToSqlNumber(weight_no), ref dt);
					if (dt.Rows.Count > 0)
					{
						cs_report.ver1_slip_out.Addformula("@f_head", cs_projct.Company_name);
						cs_report.ver1_slip_out.Addformula("@f_address", cs_projct.Company_address);
						cs_report.ver1_slip_out.Addformula("@f_phone", "โทรศัพท์ " + cs_projct.Company_phone + "  แฟกซ์ " + cs_projct.Company_fax);
						cs_report.ver1_slip_out.loadreport(dt);
						// The version 4.4 out slip also ignores ShowHeader and always fills the
						// header.
						cs_report.ver1_slip_out.Show();
					}
				}
				else
				{
					cnn.GetTable("SELECT * FROM tblWeight_6 WHERE weight_no = " + ToSqlNumber(weight_no), ref dt);
					if (dt.Rows.Count <= 0)
					{
						return;
					}

					// The ShowHeader handling per language mirrors show_slip_in, using the
					// ver2_slip_out_* previews.
					if (cs_projct.pro_slip_language == "EN")
					{
						if (ShowHeader != 0)
						{
							cs_report.ver2_slip_out_EN.Addformula("@f_head", cs_projct.Company_name_en);
							cs_report.ver2_slip_out_EN.Addformula("@f_address", cs_projct.Company_address_en);
							cs_report.ver2_slip_out_EN.Addformula("@f_phone", "Tel. " + cs_projct.Company_phone + "  Fax. " + cs_projct.Company_fax);
						}
						else
						{
							cs_report.ver2_slip_out_EN.Addformula("@f_head", "");
							cs_report.ver2_slip_out_EN.Addformula("@f_address", "");
							cs_report.ver2_slip_out_EN.Addformula("@f_phone", "");
						}

						cs_report.ver2_slip_out_EN.loadreport(dt);
						cs_report.ver2_slip_out_EN.Show();
						return;
					}

					if (cs_projct.pro_slip_language == "TH-EN")
					{
						if (ShowHeader != 0)
						{
							cs_report.ver2_slip_out_TE.Addformula("@f_head", cs_projct.Company_name);
							cs_report.ver2_slip_out_TE.Addformula("@f_address", cs_projct.Company_address);
							cs_report.ver2_slip_out_TE.Addformula("@f_head_en", cs_projct.Company_name_en);
							cs_report.ver2_slip_out_TE.Addformula("@f_address_en", cs_projct.Company_address_en);
							cs_report.ver2_slip_out_TE.Addformula("@f_phone", "โทรศัพท์ / Tel. " + cs_projct.Company_phone + "  แฟกซ์ / Fax. " + cs_projct.Company_fax);
						}
						else
						{
							cs_report.ver2_slip_out_TE.Addformula("@f_head", "");
							cs_report.ver2_slip_out_TE.Addformula("@f_address", "");
							cs_report.ver2_slip_out_TE.Addformula("@f_head_en", "");
							cs_report.ver2_slip_out_TE.Addformula("@f_address_en", "");
							cs_report.ver2_slip_out_TE.Addformula("@f_phone", "");
						}

						cs_report.ver2_slip_out_TE.loadreport(dt);
						cs_report.ver2_slip_out_TE.Show();
						return;
					}

					if (ShowHeader != 0)
					{
						cs_report.ver2_slip_out.Addformula("@f_head", cs_projct.Company_name);
						cs_report.ver2_slip_out.Addformula("@f_address", cs_projct.Company_address);
						cs_report.ver2_slip_out.Addformula("@f_phone", "โทรศัพท์ " + cs_projct.Company_phone + "  แฟกซ์ " + cs_projct.Company_fax);
					}
					else
					{
						cs_report.ver2_slip_out.Addformula("@f_head", "");
						cs_report.ver2_slip_out.Addformula("@f_address", "");
						cs_report.ver2_slip_out.Addformula("@f_phone", "");
					}

					cs_report.ver2_slip_out.loadreport(dt);
					cs_report.ver2_slip_out.Show();
				}
			}
			catch (Exception ex)
			{
				ShowError(ex.Message, "show_slip_2");
			}
		}

		/// <summary>
		/// Loads + prints the SLIP_OUT report directly to printer, no preview.
		/// </summary>
		public void print_slip_out(string weight_no)
		{
			try
			{
				// showHeader is fixed at 1 for printing, matching print_slip_in.
				if (TryConfiguredSlipOut(weight_no, directPrint: true, showHeader: 1))
				{
					return;
				}

				DataTable dt = new DataTable();
				if (cs_projct.VIP_versionproject == "4.4")
				{
					cnn.GetTable("SELECT * FROM tblWeight_4 WHERE weight_no = " + ToSqlNumber(weight_no), ref dt);
					if (dt.Rows.Count > 0)
					{
						cs_report.ver1_slip_out.Addformula("@f_head", cs_projct.Company_name);
						cs_report.ver1_slip_out.Addformula("@f_address", cs_projct.Company_address);
						cs_report.ver1_slip_out.Addformula("@f_phone", "โทรศัพท์ " + cs_projct.Company_phone + "  แฟกซ์ " + cs_projct.Company_fax);
						cs_report.ver1_slip_out.loadreport(dt);
						// print receives the same rows that loadreport was given.
						cs_report.ver1_slip_out.print(dt);
					}
				}
				else
				{
					cnn.GetTable("SELECT * FROM tblWeight_6 WHERE weight_no = " + ToSqlNumber(weight_no), ref dt);
					if (dt.Rows.Count <= 0)
					{
						return;
					}

					if (cs_projct.pro_slip_language == "EN")
					{
						cs_report.ver2_slip_out_EN.Addformula("@f_head", cs_projct.Company_name_en);
						cs_report.ver2_slip_out_EN.Addformula("@f_address", cs_projct.Company_address_en);
						cs_report.ver2_slip_out_EN.Addformula("@f_phone", "Tel. " + cs_projct.Company_phone + "  Fax. " + cs_projct.Company_fax);
						cs_report.ver2_slip_out_EN.loadreport(dt);
						cs_report.ver2_slip_out_EN.print(dt);
						return;
					}

					if (cs_projct.pro_slip_language == "TH-EN")
					{
						cs_report.ver2_slip_out_TE.Addformula("@f_head", cs_projct.Company_name);
						cs_report.ver2_slip_out_TE.Addformula("@f_address", cs_projct.Company_address);
						cs_report.ver2_slip_out_TE.Addformula("@f_head_en", cs_projct.Company_name_en);
						cs_report.ver2_slip_out_TE.Addformula("@f_address_en", cs_projct.Company_address_en);
						cs_report.ver2_slip_out_TE.Addformula("@f_phone", "โทรศัพท์ / Tel. " + cs_projct.Company_phone + "  แฟกซ์ / Fax. " + cs_projct.Company_fax);
						cs_report.ver2_slip_out_TE.loadreport(dt);
						cs_report.ver2_slip_out_TE.print(dt);
						return;
					}

					cs_report.ver2_slip_out.Addformula("@f_head", cs_projct.Company_name);
					cs_report.ver2_slip_out.Addformula("@f_address", cs_projct.Company_address);
					cs_report.ver2_slip_out.Addformula("@f_phone", "โทรศัพท์ " + cs_projct.Company_phone + "  แฟกซ์ " + cs_projct.Company_fax);
					cs_report.ver2_slip_out.loadreport(dt);
					cs_report.ver2_slip_out.print(dt);
				}
			}
			catch (Exception ex)
			{
				ShowError(ex.Message, "print_slip_2");
			}
		}

		/// <summary>
		/// Lists every customer row. An empty table shows a warning box instead of an empty report,
		/// and any exception goes to ShowError.
		/// </summary>
		public void report_customer()
		{
			try
			{
				DataTable dataTable = new DataTable();
				cnn.GetTable("SELECT * FROM tblCustomer", ref dataTable);
				if (dataTable.Rows.Count > 0)
				{
					// Document numbers are stamped before @f_head is set. LoadISO_to_report only
					// touches the @f_number_* formulas, so the two steps do not overwrite each
					// other.
					LoadISO_to_report("rpm_customer.frx", cs_report.rpm_customer);
					cs_report.rpm_customer.Addformula("@f_head", "รายงานข้อมูลลูกค้า");
					cs_report.rpm_customer.loadreport(dataTable);
					cs_report.rpm_customer.Show();
				}
				else
				{
					MessageBox.Show("ไม่พบข้อมูลที่จะพิมพ์", "แจ้งให้ทราบ", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				}
			}
			catch (Exception ex)
			{
				ShowError(ex.Message, "report_customer");
			}
		}

		/// <summary>
		/// Same flow as report_customer, over tblPlace, with its own ISO row "rpm_place.frx".
		/// </summary>
		public void report_place()
		{
			try
			{
				DataTable dataTable = new DataTable();
				cnn.GetTable("SELECT * FROM tblPlace", ref dataTable);
				if (dataTable.Rows.Count > 0)
				{
					LoadISO_to_report("rpm_place.frx", cs_report.rpm_place);
					cs_report.rpm_place.Addformula("@f_head", "รายงานข้อมูลสถานที่ส่ง");
					cs_report.rpm_place.loadreport(dataTable);
					cs_report.rpm_place.Show();
				}
				else
				{
					MessageBox.Show("ไม่พบข้อมูลที่จะพิมพ์", "แจ้งให้ทราบ", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				}
			}
			catch (Exception ex)
			{
				ShowError(ex.Message, "report_place");
			}
		}

		/// <summary>
		/// The ISO list report is itself stamped from the tblISO row with id "rpm_iso.frx".
		/// </summary>
		public void report_iso()
		{
			try
			{
				DataTable dataTable = new DataTable();
				cnn.GetTable("SELECT * FROM tblISO", ref dataTable);
				if (dataTable.Rows.Count > 0)
				{
					LoadISO_to_report("rpm_iso.frx", cs_report.rpm_iso);
					cs_report.rpm_iso.Addformula("@f_head", "รายงานข้อมูลเลขที่เอกสาร");
					cs_report.rpm_iso.loadreport(dataTable);
					cs_report.rpm_iso.Show();
				}
				else
				{
					MessageBox.Show("ไม่พบข้อมูลที่จะพิมพ์", "แจ้งให้ทราบ", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				}
			}
			catch (Exception ex)
			{
				ShowError(ex.Message, "report_iso");
			}
		}

		/// <summary>
		/// Reads tblProduct_4 for the version 1 product list. It uses the ISO id "rpm_product.frx",
		/// as report_product_ver2 does, so both share one set of document numbers.
		/// </summary>
		public void report_product_ver1()
		{
			try
			{
				DataTable dataTable = new DataTable();
				cnn.GetTable("SELECT * FROM tblProduct_4", ref dataTable);
				if (dataTable.Rows.Count > 0)
				{
					LoadISO_to_report("rpm_product.frx", cs_report.ver1_rpm_product);
					cs_report.ver1_rpm_product.Addformula("@f_head", "รายงานข้อมูลสินค้า");
					cs_report.ver1_rpm_product.loadreport(dataTable);
					cs_report.ver1_rpm_product.Show();
				}
				else
				{
					MessageBox.Show("ไม่พบข้อมูลที่จะพิมพ์", "แจ้งให้ทราบ", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				}
			}
			catch (Exception ex)
			{
				ShowError(ex.Message, "report_product_ver1");
			}
		}

		/// <summary>
		/// The rows come from the caller, and typeweight is appended to the title unchanged. A null
		/// dtreport throws on Rows.Count, which the catch block turns into an error box.
		/// </summary>
		public void report_weight_in_landscape(DataTable dtreport, string typeweight)
		{
			try
			{
				if (dtreport.Rows.Count > 0)
				{
					LoadISO_to_report("report_weight_in_landscape.frx", cs_report.ver1_report_weight_in_landscape);
					cs_report.ver1_report_weight_in_landscape.Addformula("@f_head", "รายงานการชั่งน้ำหนักรถค้างชั่ง  ประเภทชั่ง" + typeweight);
					cs_report.ver1_report_weight_in_landscape.loadreport(dtreport);
					cs_report.ver1_report_weight_in_landscape.Show();
				}
				else
				{
					MessageBox.Show("ไม่พบข้อมูลที่จะพิมพ์", "แจ้งให้ทราบ", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				}
			}
			catch (Exception ex)
			{
				ShowError(ex.Message, "report_weight_in_landscape");
			}
		}

		/// <summary>
		/// Portrait counterpart of the landscape report, with the same title text and its own ISO
		/// id.
		/// </summary>
		public void report_weight_in_portrait(DataTable dtreport, string typeweight)
		{
			try
			{
				if (dtreport.Rows.Count > 0)
				{
					LoadISO_to_report("report_weight_in_portrait.frx", cs_report.ver1_report_weight_in_portrait);
					cs_report.ver1_report_weight_in_portrait.Addformula("@f_head", "รายงานการชั่งน้ำหนักรถค้างชั่ง  ประเภทชั่ง" + typeweight);
					cs_report.ver1_report_weight_in_portrait.loadreport(dtreport);
					cs_report.ver1_report_weight_in_portrait.Show();
				}
				else
				{
					MessageBox.Show("ไม่พบข้อมูลที่จะพิมพ์", "แจ้งให้ทราบ", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				}
			}
			catch (Exception ex)
			{
				ShowError(ex.Message, "report_weight_in_portrait");
			}
		}

		public void report_weight_out_ver1(DataTable dtreport, string typeweight, string datetime)
		{
			try
			{
				if (dtreport.Rows.Count > 0)
				{
					LoadISO_to_report("report_weight_out.frx", cs_report.ver1_report_weight_out);
					// datetime is inserted into the title as given, with no formatting, so the
					// caller decides how the date range reads.
					ApplyWeightOutReportHeader(cs_report.ver1_report_weight_out, "รายงานการชั่งน้ำหนักรถชั่งแล้ว  ประเภทชั่ง" + typeweight + "   จากวันที่ " + datetime);
					cs_report.ver1_report_weight_out.loadreport(dtreport);
					cs_report.ver1_report_weight_out.Show();
				}
				else
				{
					MessageBox.Show("ไม่พบข้อมูลที่จะพิมพ์", "แจ้งให้ทราบ", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				}
			}
			catch (Exception ex)
			{
				ShowError(ex.Message, "report_weight_out");
			}
		}

		/// <summary>
		/// Same flow as report_weight_out_ver1, with the by-customer title and ISO id.
		/// </summary>
		public void report_weight_out_bycustomer_ver1(DataTable dtreport, string typeweight, string datetime)
		{
			try
			{
				if (dtreport.Rows.Count > 0)
				{
					LoadISO_to_report("report_weight_out_bycustomer.frx", cs_report.ver1_report_weight_out_bycustomer);
					ApplyWeightOutReportHeader(cs_report.ver1_report_weight_out_bycustomer, "รายงานการชั่งน้ำหนักรถชั่งแล้ว แยกตามลูกค้า  ประเภทชั่ง" + typeweight + "   จากวันที่ " + datetime);
					cs_report.ver1_report_weight_out_bycustomer.loadreport(dtreport);
					cs_report.ver1_report_weight_out_bycustomer.Show();
				}
				else
				{
					MessageBox.Show("ไม่พบข้อมูลที่จะพิมพ์", "แจ้งให้ทราบ", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				}
			}
			catch (Exception ex)
			{
				ShowError(ex.Message, "report_weight_out_bycustomer_ver1");
			}
		}

		/// <summary>
		/// Same flow as report_weight_out_ver1, with the by-place title and ISO id.
		/// </summary>
		public void report_weight_out_byplace_ver1(DataTable dtreport, string typeweight, string datetime)
		{
			try
			{
				if (dtreport.Rows.Count > 0)
				{
					LoadISO_to_report("report_weight_out_byplace.frx", cs_report.ver1_report_weight_out_byplace);
					ApplyWeightOutReportHeader(cs_report.ver1_report_weight_out_byplace, "รายงานการชั่งน้ำหนักรถชั่งแล้ว แยกตามสถานที่ส่ง  ประเภทชั่ง" + typeweight + "   จากวันที่ " + datetime);
					cs_report.ver1_report_weight_out_byplace.loadreport(dtreport);
					cs_report.ver1_report_weight_out_byplace.Show();
				}
				else
				{
					MessageBox.Show("ไม่พบข้อมูลที่จะพิมพ์", "แจ้งให้ทราบ", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				}
			}
			catch (Exception ex)
			{
				ShowError(ex.Message, "report_weight_out_byplace_ver1");
			}
		}

		/// <summary>
		/// Same flow as report_weight_out_ver1, with the by-product title and ISO id.
		/// </summary>
		public void report_weight_out_byproduct_ver1(DataTable dtreport, string typeweight, string datetime)
		{
			try
			{
				if (dtreport.Rows.Count > 0)
				{
					LoadISO_to_report("report_weight_out_byproduct.frx", cs_report.ver1_report_weight_out_byproduct);
					ApplyWeightOutReportHeader(cs_report.ver1_report_weight_out_byproduct, "รายงานการชั่งน้ำหนักรถชั่งแล้ว แยกตามสินค้า  ประเภทชั่ง" + typeweight + "   จากวันที่ " + datetime);
					cs_report.ver1_report_weight_out_byproduct.loadreport(dtreport);
					cs_report.ver1_report_weight_out_byproduct.Show();
				}
				else
				{
					MessageBox.Show("ไม่พบข้อมูลที่จะพิมพ์", "แจ้งให้ทราบ", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				}
			}
			catch (Exception ex)
			{
				ShowError(ex.Message, "report_weight_out_byproduct_ver1");
			}
		}

		/// <summary>
		/// Same flow as report_weight_out_ver1; the title groups by both customer and product even
		/// though the ISO id names date and customer.
		/// </summary>
		public void report_weight_out_bydate_customer_ver1(DataTable dtreport, string typeweight, string datetime)
		{
			try
			{
				if (dtreport.Rows.Count > 0)
				{
					LoadISO_to_report("report_weight_out_bydate_customer.frx", cs_report.ver1_report_weight_out_bydate_customer);
					ApplyWeightOutReportHeader(cs_report.ver1_report_weight_out_bydate_customer, "รายงานการชั่งน้ำหนักรถชั่งแล้ว แยกตามลูกค้าและสินค้า  ประเภทชั่ง" + typeweight + "   จากวันที่ " + datetime);
					cs_report.ver1_report_weight_out_bydate_customer.loadreport(dtreport);
					cs_report.ver1_report_weight_out_bydate_customer.Show();
				}
				else
				{
					MessageBox.Show("ไม่พบข้อมูลที่จะพิมพ์", "แจ้งให้ทราบ", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				}
			}
			catch (Exception ex)
			{
				ShowError(ex.Message, "report_weight_out_bydate_customer_ver1");
			}
		}

		/// <summary>
		/// Version 2 product list over tblProduct_6. It shares the ISO id "rpm_product.frx" with
		/// report_product_ver1.
		/// </summary>
		public void report_product_ver2()
		{
			try
			{
				DataTable dataTable = new DataTable();
				cnn.GetTable("SELECT * FROM tblProduct_6", ref dataTable);
				if (dataTable.Rows.Count > 0)
				{
					LoadISO_to_report("rpm_product.frx", cs_report.ver2_rpm_product);
					cs_report.ver2_rpm_product.Addformula("@f_head", "รายงานข้อมูลสินค้า");
					cs_report.ver2_rpm_product.loadreport(dataTable);
					cs_report.ver2_rpm_product.Show();
				}
				else
				{
					MessageBox.Show("ไม่พบข้อมูลที่จะพิมพ์", "แจ้งให้ทราบ", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				}
			}
			catch (Exception ex)
			{
				ShowError(ex.Message, "report_product_ver2");
			}
		}

		/// <summary>
		/// Version 2 counterpart of the ver1 landscape and portrait reports, with the same title
		/// text and its own ISO id "report_weight_in.frx".
		/// </summary>
		public void report_weight_in(DataTable dtreport, string typeweight)
		{
			try
			{
				if (dtreport.Rows.Count > 0)
				{
					LoadISO_to_report("report_weight_in.frx", cs_report.ver2_report_weight_in);
					cs_report.ver2_report_weight_in.Addformula("@f_head", "รายงานการชั่งน้ำหนักรถค้างชั่ง  ประเภทชั่ง" + typeweight);
					cs_report.ver2_report_weight_in.loadreport(dtreport);
					cs_report.ver2_report_weight_in.Show();
				}
				else
				{
					MessageBox.Show("ไม่พบข้อมูลที่จะพิมพ์", "แจ้งให้ทราบ", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				}
			}
			catch (Exception ex)
			{
				ShowError(ex.Message, "report_weight_in");
			}
		}

		/// <summary>
		/// Each ver2 weigh-out report uses the same ISO id as its ver1 twin, so both versions print
		/// the same document numbers.
		/// </summary>
		public void report_weight_out_ver2(DataTable dtreport, string typeweight, string datetime)
		{
			try
			{
				if (dtreport.Rows.Count > 0)
				{
					LoadISO_to_report("report_weight_out.frx", cs_report.ver2_report_weight_out);
					ApplyWeightOutReportHeader(cs_report.ver2_report_weight_out, "รายงานการชั่งน้ำหนักรถชั่งแล้ว  ประเภทชั่ง" + typeweight + "   จากวันที่ " + datetime);
					cs_report.ver2_report_weight_out.loadreport(dtreport);
					cs_report.ver2_report_weight_out.Show();
				}
				else
				{
					MessageBox.Show("ไม่พบข้อมูลที่จะพิมพ์", "แจ้งให้ทราบ", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				}
			}
			catch (Exception ex)
			{
				ShowError(ex.Message, "report_weight_out");
			}
		}

		/// <summary>
		/// Same flow as report_weight_out_ver2, with the by-customer title.
		/// </summary>
		public void report_weight_out_bycustomer_ver2(DataTable dtreport, string typeweight, string datetime)
		{
			try
			{
				if (dtreport.Rows.Count > 0)
				{
					LoadISO_to_report("report_weight_out_bycustomer.frx", cs_report.ver2_report_weight_out_bycustomer);
					ApplyWeightOutReportHeader(cs_report.ver2_report_weight_out_bycustomer, "รายงานการชั่งน้ำหนักรถชั่งแล้ว แยกตามลูกค้า  ประเภทชั่ง" + typeweight + "   จากวันที่ " + datetime);
					cs_report.ver2_report_weight_out_bycustomer.loadreport(dtreport);
					cs_report.ver2_report_weight_out_bycustomer.Show();
				}
				else
				{
					MessageBox.Show("ไม่พบข้อมูลที่จะพิมพ์", "แจ้งให้ทราบ", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				}
			}
			catch (Exception ex)
			{
				ShowError(ex.Message, "report_weight_out_bycustomer_ver2");
			}
		}

		/// <summary>
		/// Same flow as report_weight_out_ver2, with the by-place title.
		/// </summary>
		public void report_weight_out_byplace_ver2(DataTable dtreport, string typeweight, string datetime)
		{
			try
			{
				if (dtreport.Rows.Count > 0)
				{
					LoadISO_to_report("report_weight_out_byplace.frx", cs_report.ver2_report_weight_out_byplace);
					ApplyWeightOutReportHeader(cs_report.ver2_report_weight_out_byplace, "รายงานการชั่งน้ำหนักรถชั่งแล้ว แยกตามสถานที่ส่ง  ประเภทชั่ง" + typeweight + "   จากวันที่ " + datetime);
					cs_report.ver2_report_weight_out_byplace.loadreport(dtreport);
					cs_report.ver2_report_weight_out_byplace.Show();
				}
				else
				{
					MessageBox.Show("ไม่พบข้อมูลที่จะพิมพ์", "แจ้งให้ทราบ", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				}
			}
			catch (Exception ex)
			{
				ShowError(ex.Message, "report_weight_out_byplace_ver2");
			}
		}

		/// <summary>
		/// Same flow as report_weight_out_ver2, with the by-product title.
		/// </summary>
		public void report_weight_out_byproduct_ver2(DataTable dtreport, string typeweight, string datetime)
		{
			try
			{
				if (dtreport.Rows.Count > 0)
				{
					LoadISO_to_report("report_weight_out_byproduct.frx", cs_report.ver2_report_weight_out_byproduct);
					ApplyWeightOutReportHeader(cs_report.ver2_report_weight_out_byproduct, "รายงานการชั่งน้ำหนักรถชั่งแล้ว แยกตามสินค้า  ประเภทชั่ง" + typeweight + "   จากวันที่ " + datetime);
					cs_report.ver2_report_weight_out_byproduct.loadreport(dtreport);
					cs_report.ver2_report_weight_out_byproduct.Show();
				}
				else
				{
					MessageBox.Show("ไม่พบข้อมูลที่จะพิมพ์", "แจ้งให้ทราบ", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				}
			}
			catch (Exception ex)
			{
				ShowError(ex.Message, "report_weight_out_byproduct_ver2");
			}
		}

		/// <summary>
		/// Same flow as report_weight_out_ver2, with the customer-and-product title.
		/// </summary>
		public void report_weight_out_bydate_customer_ver2(DataTable dtreport, string typeweight, string datetime)
		{
			try
			{
				if (dtreport.Rows.Count > 0)
				{
					LoadISO_to_report("report_weight_out_bydate_customer.frx", cs_report.ver2_report_weight_out_bydate_customer);
					ApplyWeightOutReportHeader(cs_report.ver2_report_weight_out_bydate_customer, "รายงานการชั่งน้ำหนักรถชั่งแล้ว แยกตามลูกค้าและสินค้า  ประเภทชั่ง" + typeweight + "   จากวันที่ " + datetime);
					cs_report.ver2_report_weight_out_bydate_customer.loadreport(dtreport);
					cs_report.ver2_report_weight_out_bydate_customer.Show();
				}
				else
				{
					MessageBox.Show("ไม่พบข้อมูลที่จะพิมพ์", "แจ้งให้ทราบ", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				}
			}
			catch (Exception ex)
			{
				ShowError(ex.Message, "report_weight_out_bydate_customer_ver2");
			}
		}

		private static void ApplyWeightOutReportHeader(frm_preview preview, string reportTitle)
		{
			preview.Addformula("@f_head", cs_projct.Company_name);
			preview.Addformula("@f_Head2", reportTitle);
		}

		/// <summary>
		/// Normalises an ISO report id to the .frx form. For example, "rpm_iso" becomes
		/// "rpm_iso.frx", " rpm_iso.RPT " becomes "rpm_iso.frx", and "A.FRX" is returned as is,
		/// keeping its case.
		/// </summary>
		public static string ToFrxReportId(string reportId)
		{
			// A null, empty or all-blank id is returned unchanged and untrimmed, so a later
			// Replace on a null result throws.
			if (string.IsNullOrWhiteSpace(reportId))
			{
				return reportId;
			}

			reportId = reportId.Trim();
			if (reportId.EndsWith(".frx", StringComparison.OrdinalIgnoreCase))
			{
				return reportId;
			}

			// Only the last four characters are swapped, so any earlier ".rpt" in the name is
			// kept.
			if (reportId.EndsWith(".rpt", StringComparison.OrdinalIgnoreCase))
			{
				return reportId.Substring(0, reportId.Length - 4) + ".frx";
			}

			return reportId + ".frx";
		}

		/// <summary>
		/// Static, so it builds its own cs_sql rather than using an instance connection. It can run
		/// more than once: after the first pass no id matches LIKE '%.rpt'.
		/// </summary>
		public static void MigrateIsoReportIds()
		{
			try
			{
				cs_sql sql = new cs_sql(Program.SqlConnectionString, Program.PassDll);
				// LIKE limits the update to ids ending in ".rpt", but REPLACE rewrites every
				// ".rpt" inside a matched id, not just the last one.
				sql.ExecuteData("UPDATE tblISO SET iso_id = REPLACE(iso_id, '.rpt', '.frx') WHERE iso_id LIKE '%.rpt'");
			}
			catch
			{
				// ignore migration failures
			}
		}

		public void LoadISO_to_report(string ID, frm_preview preview)
		{
			try
			{
				// All four corners are set empty first. A missing row, iso_visible false, or a
				// parse failure below therefore still leaves each corner with a value.
				preview.Addformula("@f_number_1", string.Empty);
				preview.Addformula("@f_number_2", string.Empty);
				preview.Addformula("@f_number_3", string.Empty);
				preview.Addformula("@f_number_4", string.Empty);
				DataTable dataTable = new DataTable();
				string frxReportId = ToFrxReportId(ID);
				// Also matching the ".rpt" form lets lookups find rows that MigrateIsoReportIds
				// has not yet rewritten. The Replace is case-sensitive, so for "A.FRX" both ids
				// are the same.
				string legacyReportId = frxReportId.Replace(".frx", ".rpt");

				// Single quotes are doubled for the string literals. If rows exist under both ids,
				// the query has no ORDER BY, so which one becomes Rows[0] is not fixed.
				cnn.GetTable("SELECT * FROM tblISO WHERE iso_id = '" + frxReportId.Replace("'", "''") + "' OR iso_id = '" + legacyReportId.Replace("'", "''") + "'", ref dataTable);
				// bool.Parse accepts "True" or "False" in any case. A DBNull column turns into ""
				// and throws FormatException, which ends here in ShowError with whichever corners
				// had been set so far.
				if (dataTable.Rows.Count != 0 && bool.Parse(dataTable.Rows[0]["iso_visible"].ToString()))
				{
					string value = dataTable.Rows[0]["iso_number"].ToString();
					if (bool.Parse(dataTable.Rows[0]["iso_up_left"].ToString()))
					{
						preview.Addformula("@f_number_1", value);
					}
					if (bool.Parse(dataTable.Rows[0]["iso_up_right"].ToString()))
					{
						preview.Addformula("@f_number_2", value);
					}
					if (bool.Parse(dataTable.Rows[0]["iso_down_left"].ToString()))
					{
						preview.Addformula("@f_number_3", value);
					}
					if (bool.Parse(dataTable.Rows[0]["iso_down_right"].ToString()))
					{
						preview.Addformula("@f_number_4", value);
					}
				}
			}
			catch (Exception ex)
			{
				ShowError(ex.Message, "LoadISO_to_report");
			}
		}
	}
}
