/*
 * Works out what a proof job may do and reads or writes its job-ticket settings, for either a job
 * on disk or a queue's configuration. Every getter prefers the Job_info when it is non-null and
 * otherwise uses the Queue_info, so callers must pass at least one of them. Some settings come
 * from the job's command line through a Vms_cli parser: driver, paper, dot proof, profiles, tables
 * and color modifications. The others are named ticket or queue parameters that fall back to a
 * fixed default on a lookup error or an empty value. Each setter writes a value into a
 * Job_ticket_collection in a form its matching getter reads back, such as "1"/"0" flags or
 * invariant-culture numbers. get_is_can_capabilities combines the command-line flags, the printer
 * record and the OEM config into one Queue_capabilities, and all members are static with no shared
 * state.
 */
using System;
using System.Globalization;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;

namespace MelnoRel.net
{
	/// <summary>
	/// Job ticket stuff which is used in various places of two or more applications.
	/// </summary>
	public class JT
	{
		/// <summary>
		/// Returns capabilities for the job.
		/// 
		/// Arguments can either use the actual job ticket from the job server's disk (p_job_info) or from the queue configuration (p_queue_info).
		/// 
		/// </summary>
		/// <param name="p_oem_config">Oem config.</param>
		/// <param name="p_job_info">Job info.</param>
		/// <param name="p_queue_info">Queue info.</param>
		public static Queue_capabilities get_is_can_capabilities(Dorvotro.Oem_config p_oem_config, Job_info p_job_info, Queue_info p_queue_info)
		{
			// Capabilities are built in three passes. First come flags read from the command line
			// and fixed defaults, then restrictions from the printer kind and the OEM config, then
			// rules where one flag depends on another. Every step after the defaults only sets
			// flags to false, so a flag cleared early stays cleared.
			Queue_capabilities capabilities = new Queue_capabilities();
			
			// The job's own command line wins over the queue's. If both arguments are null this
			// dereference throws.
			Dorvotro.Vms_cli cmdline_parser = (p_job_info != null) ? p_job_info.get_cmdline_parser() : p_queue_info.get_cmdline_parser();
			
			// Each helper returns false when the parser is null, so a missing command line gives
			// no driver, no roll or endless paper and no dot proof.
			capabilities.m_is_jalretro_dotproof_driver = JT.get_param_is_jalretro_dotproof_driver(cmdline_parser);
			capabilities.m_is_win_printer_driver = JT.get_param_is_win_printer_driver(cmdline_parser);
			capabilities.m_is_roll_paper = JT.get_param_is_roll_paper(cmdline_parser);
			capabilities.m_is_endless_paper = JT.get_param_is_endless_paper(cmdline_parser);
			
			// Nothing below sets this back to true.
			capabilities.m_is_scatterproof = false;
			
			capabilities.m_is_dotproof = JT.get_param_is_dot_proof(cmdline_parser);
			
			capabilities.m_can_separation_select = true;
			capabilities.m_can_invert_separations = true;
			capabilities.m_can_mirror = true;
			capabilities.m_can_center = true;
			// The sub-flags only copy their parent's value at this point and do not follow it
			// later. The dependency rules at the end clear them again whenever the parent has been
			// cleared.
			capabilities.m_can_center_height = capabilities.m_can_center;
			capabilities.m_can_orientation = true;
			capabilities.m_can_orientation_to_paper = capabilities.m_can_orientation;
			capabilities.m_can_scale = true;
			capabilities.m_can_scale_to_paper = capabilities.m_can_scale;
			
			capabilities.m_can_two_sided_printing = true;
			
			// Unlike the other flags, this one depends on the ticket's main_action parameter, not
			// on the command line.
			capabilities.m_can_copies_count = get_param_can_copies_count(p_job_info, p_queue_info);
			
			capabilities.m_can_certification = true;
			
			string printer_error;
			// When a job is given, the printer record comes from that job's queue. printer_error
			// is not examined; a null record simply skips the fileout restrictions.
			Dorvotro.ColorTunerWeb.Ctw_Printer printer_record = (p_job_info != null) ? p_job_info.m_queue_info.get_printer_record(out printer_error) : p_queue_info.get_printer_record(out printer_error);
			
			// soft-disable some capabilities for uncommon modes... e.g. for the fileout printer...
			if (printer_record != null && printer_record.m_DeviceKind == Dorvotro.ColorTunerWeb.Db_printer_device_kind.k_fileout)
			{
				// For a fileout device these flags are cleared before the OEM checks, so the OEM
				// config cannot turn them back on.
				capabilities.m_can_orientation_to_paper = false;
				capabilities.m_can_scale_to_paper = false;
				capabilities.m_can_two_sided_printing = false;
				capabilities.m_can_separation_select = false;
				capabilities.m_can_invert_separations = false;
				capabilities.m_can_mirror = false; // OUT_POS_MIRROR, OUT_POS_INVERT...
				capabilities.m_can_center = false;
				capabilities.m_is_scatterproof = false;
				capabilities.m_can_certification = false;
			}
			
			// restrict features required by OEM config
			if (p_oem_config.m_has_feature_output_pos_mirror == false)
			{
				// gray out: OUT_POS_MIRROR, OUT_POS_INVERT
				capabilities.m_can_mirror = false;
			}
			// OEM feature flags can only remove a capability, never grant one. Each missing
			// feature clears its flag whatever the printer kind is.
			if (p_oem_config.m_has_feature_output_pos_center == false)
			{
				capabilities.m_can_center = false;
			}
			if (p_oem_config.m_has_feature_twosided_print == false)
			{
				// gray out: TWOSIDED radio group and all OFS_X_YYY entries
				capabilities.m_can_two_sided_printing = false;
			}
			if (p_oem_config.m_has_feature_separation_select == false)
			{
				// gray out: SEPARATION and SEPARATION_IMAGE
				capabilities.m_can_separation_select = false;
			}
			if (p_oem_config.m_has_feature_separation_invert == false)
			{
				capabilities.m_can_invert_separations = false;
			}
			if (p_oem_config.m_has_feature_certification == false)
			{
				// gray out: the whole stuff of the Certification daughter GUI...
				capabilities.m_can_certification = false;
			}
			
			// capabilities which are disabled due to a specific selection:
			
			if (capabilities.m_is_dotproof)
			{
				// Dot proof forbids scaling. This runs before the to-paper check below so that
				// m_can_scale_to_paper follows it.
				capabilities.m_can_scale = false;
			}
			// This must come after every step that can clear m_can_scale. Example: a job with
			// TARGET.DOTPROOF gets m_can_scale false here and therefore m_can_scale_to_paper
			// false.
			if (!capabilities.m_can_scale)
			{
				capabilities.m_can_scale_to_paper = false;
			}
			// m_can_orientation is never cleared in this method, but the rule keeps the sub-flag
			// tied to its parent if that changes.
			if (!capabilities.m_can_orientation)
			{
				capabilities.m_can_orientation_to_paper = false;
			}
			// Dot proof keeps centering only with the DP_TI driver. For example, TARGET.DOTPROOF
			// with DRIVER DP_TI keeps m_can_center, unless the OEM config or a fileout printer
			// already cleared it.
			if (capabilities.m_is_dotproof && !capabilities.m_is_jalretro_dotproof_driver)
			{
				capabilities.m_can_center = false;
			}
			// Center height is lost when centering is off, or when a roll bin (for example
			// BIN.ROLL) is combined with PSIZE.ENDLESS, or when a Windows driver is combined with
			// scatterproof.
			if (!capabilities.m_can_center || (capabilities.m_is_roll_paper && capabilities.m_is_endless_paper)
				|| (capabilities.m_is_win_printer_driver && capabilities.m_is_scatterproof))
			{
				capabilities.m_can_center_height = false;
			}
			if (capabilities.m_is_dotproof)
			{
				// Dot proof also clears two-sided printing, even when the OEM config offers it.
				capabilities.m_can_two_sided_printing = false;
			}

			return capabilities;
		}
		
		/// <summary>
		/// Returns the value of the first name in the list that yields a non-null value, so list
		/// order sets the priority. An empty list, or no match, returns null.
		/// </summary>
		private static string get_param_from_list(Dorvotro.Vms_cli p_cmdline_parser, List<string> p_params)
		{
			string result = null;
			foreach (string param in p_params)
			{
				result = get_cmdline_parameter_value(p_cmdline_parser, param);
				if (result != null)
					break;
			}
			return result;
		}
		private static bool get_param_is_jalretro_dotproof_driver(Dorvotro.Vms_cli p_cmdline_parser)
		{
			// The comparison is exact and case-sensitive. A missing DRIVER gives null and so
			// false.
			string driver = get_cmdline_parameter_value(p_cmdline_parser, "DRIVER");
			bool result = driver == "DP_TI";
			return result;
		}
		private static bool get_param_is_win_printer_driver(Dorvotro.Vms_cli p_cmdline_parser)
		{
			// PRINTER/WINDOWS_20XX vs. PRINTER/JALRETRO_ODII and PRINTER/file
			string printer = get_cmdline_parameter_value(p_cmdline_parser, "PRINTER");
			// Only the exact values WIN or WINDOWS count. Any other printer value, or none at all,
			// gives false.
			bool result = printer == "WIN" || printer == "WINDOWS";
			return result;
		}
		private static bool get_param_is_roll_paper(Dorvotro.Vms_cli p_cmdline_parser)
		{
			bool result;
			// Any one of five roll bin names makes the paper a roll. The order of the checks does
			// not change the result.
			if (is_cmdline_parameter_present(p_cmdline_parser, "BIN.ROLL"))
			{
				result = true;
			}
			else if (is_cmdline_parameter_present(p_cmdline_parser, "BIN.TRIMROLL"))
			{
				result = true;
			}
			else if (is_cmdline_parameter_present(p_cmdline_parser, "BIN.ROLL2"))
			{
				result = true;
			}
			else if (is_cmdline_parameter_present(p_cmdline_parser, "BIN.ROLL_MANUAL"))
			{
				result = true;
			}
			else if (is_cmdline_parameter_present(p_cmdline_parser, "BIN.ROLL_AUTO"))
			{
				result = true;
			}
			else
			{
				result = false;
			}
			return result;
		}
		private static bool get_param_is_endless_paper(Dorvotro.Vms_cli p_cmdline_parser)
		{
			// True only when the PSIZE.ENDLESS qualifier is present. get_param_paper_format
			// depends on this.
			bool result = is_cmdline_parameter_present(p_cmdline_parser, "PSIZE.ENDLESS");
			return result;
		}
		public static bool get_param_is_dot_proof(Dorvotro.Vms_cli p_cmdline_parser)
		{
			bool result;
			
			// Dot proof covers both DOTPROOF and DOTPLUS, under either TARGET or TARGET_PRINTMODE.
			if (is_cmdline_parameter_present(p_cmdline_parser, "TARGET.DOTPROOF"))
			{
				result = true;
			}
			else if (is_cmdline_parameter_present(p_cmdline_parser, "TARGET.DOTPLUS"))
			{
				result = true;
			}
			else if (is_cmdline_parameter_present(p_cmdline_parser, "TARGET_PRINTMODE.DOTPROOF"))
			{
				result = true;
			}
			else if (is_cmdline_parameter_present(p_cmdline_parser, "TARGET_PRINTMODE.DOTPLUS"))
			{
				result = true;
			}
			else
			{
				result = false;
			}
			return result;
		}
		
		/// <summary>
		/// Same as get_param_is_dot_proof but without the DOTPLUS variants. A job with only
		/// TARGET.DOTPLUS gives true there and false here.
		/// </summary>
		public static bool get_param_is_dot_proof_only(Dorvotro.Vms_cli p_cmdline_parser)
		{
			bool result;
			
			if (is_cmdline_parameter_present(p_cmdline_parser, "TARGET.DOTPROOF"))
			{
				result = true;
			}
			else if (is_cmdline_parameter_present(p_cmdline_parser, "TARGET_PRINTMODE.DOTPROOF"))
			{
				result = true;
			}
			else
			{
				result = false;
			}
			return result;
		}

		public static bool get_param_is_automatic_measurement_on(Job_info p_job_info, Queue_info p_queue_info)
		{
			Dorvotro.Vms_cli cmdline_parser = (p_job_info != null) ? p_job_info.get_cmdline_parser() : p_queue_info.get_cmdline_parser();
			
			// A null parser counts as not present, so a missing command line means automatic
			// measurement is off.
			bool result = is_cmdline_parameter_present(cmdline_parser, "MEASURE.ON");
			return result;
		}
		public static bool get_param_is_manual_measurement_on(Job_info p_job_info, Queue_info p_queue_info)
		{
			Dorvotro.Vms_cli cmdline_parser = (p_job_info != null) ? p_job_info.get_cmdline_parser() : p_queue_info.get_cmdline_parser();
			
			List<string> manual_measurement_params = new List<string>();
			manual_measurement_params.Add("TITLE.IMAGE.001.NAME");
			manual_measurement_params.Add("TITLE.IMAGE.002.NAME");
			
			// Manual measurement counts as on when title image 001, or failing that 002, has a
			// non-empty name. A present but empty 001 value still ends the search, so 002 is then
			// not consulted.
			string page1_measurement_image = get_param_from_list(cmdline_parser, manual_measurement_params);
			bool result = !string.IsNullOrEmpty(page1_measurement_image);
			return result;
		}
		
		public static string get_param_paper_format(Job_info p_job_info, Queue_info p_queue_info)
		{
			Dorvotro.Vms_cli cmdline_parser = (p_job_info != null) ? p_job_info.get_cmdline_parser() : p_queue_info.get_cmdline_parser();
			
			string result = null;
			// A paper format is reported only for endless paper. A job with BIN.ROLL but without
			// PSIZE.ENDLESS returns null.
			if (get_param_is_endless_paper(cmdline_parser))
			{
				List<string> paper_format_params = new List<string>();
				paper_format_params.Add("BIN.ROLL");
				paper_format_params.Add("BIN.TRIMROLL");
				paper_format_params.Add("BIN.ROLL2");
				paper_format_params.Add("BIN.ROLL_MANUAL");
				paper_format_params.Add("BIN.ROLL_AUTO");
				// The value of the first roll bin parameter found, in list order, is used as the
				// format string.
				result = get_param_from_list(cmdline_parser, paper_format_params);
			}
			return result;
		}
		
		public static string get_param_color_mode(Job_info p_job_info, Queue_info p_queue_info)
		{
			// Always returns null; the arguments are not read.
			string result = null;
			return result;
		}
		
		public static void get_param_printer_model(Job_info p_job_info, Queue_info p_queue_info, out string p_printer_type, out string p_printer_model)
		{
			Dorvotro.Vms_cli cmdline_parser = (p_job_info != null) ? p_job_info.get_cmdline_parser() : p_queue_info.get_cmdline_parser();
			
			// Both outputs are the raw command-line values. Either is null when the parameter or
			// the parser is missing.
			p_printer_type = get_cmdline_parameter_value(cmdline_parser, "PRINTER");
			p_printer_model = get_cmdline_parameter_value(cmdline_parser, "TYPE");
		}
		
		public static string get_param_print_resolution(Job_info p_job_info, Queue_info p_queue_info)
		{
			Dorvotro.Vms_cli cmdline_parser = (p_job_info != null) ? p_job_info.get_cmdline_parser() : p_queue_info.get_cmdline_parser();
			
			// Returned unparsed; null when PDPI is absent.
			string result = get_cmdline_parameter_value(cmdline_parser, "PDPI");
			return result;
		}
		
		public static string get_param_calibration_file(Job_info p_job_info, Queue_info p_queue_info)
		{
			Dorvotro.Vms_cli cmdline_parser = (p_job_info != null) ? p_job_info.get_cmdline_parser() : p_queue_info.get_cmdline_parser();
			
			// Returned unparsed; null when CALIB is absent.
			string result = get_cmdline_parameter_value(cmdline_parser, "CALIB");
			return result;
		}
		
		public static string get_param_dat_file(Job_info p_job_info, Queue_info p_queue_info)
		{
			Dorvotro.Vms_cli cmdline_parser = (p_job_info != null) ? p_job_info.get_cmdline_parser() : p_queue_info.get_cmdline_parser();
			
			// The priority order is COLTAB, then COL_SCALE.OUT, then COL_SCALE.EURO.OUT.
			List<string> dat_file_params = new List<string>();
			dat_file_params.Add("COLTAB");
			dat_file_params.Add("COL_SCALE.OUT");
			dat_file_params.Add("COL_SCALE.EURO.OUT");
			string result = get_param_from_list(cmdline_parser, dat_file_params);
			return result;
		}
		
		/// <summary>
		/// The return value is the main CMYK output profile. The out parameters give the
		/// per-color-space profiles and whether one of the DLP or device-link forms is in use.
		/// </summary>
		public static string get_param_icc_file(Job_info p_job_info, Queue_info p_queue_info, out string p_cmyk_profile, out string p_rgb_profile, out string p_gray_profile, out string p_nclr_profile, out bool p_is_dlp_icc)
		{
			Dorvotro.Vms_cli cmdline_parser = (p_job_info != null) ? p_job_info.get_cmdline_parser() : p_queue_info.get_cmdline_parser();
			
			List<string> icc_file_cmyk_params = new List<string>();
			icc_file_cmyk_params.Add("PICC.PROOF");
			icc_file_cmyk_params.Add("ICC.OUT");
			// COL_SCALE.OUT also appears in get_param_dat_file's list, so the same value can be
			// returned by both methods.
			icc_file_cmyk_params.Add("COL_SCALE.OUT");
			
			List<string> icc_file_cmyk_dlp_params = new List<string>();
			icc_file_cmyk_dlp_params.Add("PICC.CMYK");
			icc_file_cmyk_dlp_params.Add("ICC.CMYK");
			icc_file_cmyk_dlp_params.Add("COL_SCALE.CMYKDLP");
			icc_file_cmyk_dlp_params.Add("PDEVLINK.CMYK");
			
			List<string> icc_file_rgb_dlp_params = new List<string>();
			icc_file_rgb_dlp_params.Add("PICC.RGB");
			icc_file_rgb_dlp_params.Add("ICC.RGB");
			icc_file_rgb_dlp_params.Add("COL_SCALE.RGBDLP");
			
			List<string> icc_file_gray_dlp_params = new List<string>();
			icc_file_gray_dlp_params.Add("PICC.GRAY");
			icc_file_gray_dlp_params.Add("ICC.GRAY");
			icc_file_gray_dlp_params.Add("COL_SCALE.BWDLP");
			
			List<string> icc_file_nclr_dlp_params = new List<string>();
			icc_file_nclr_dlp_params.Add("PICC.NCLR");
			icc_file_nclr_dlp_params.Add("ICC.NCLR");
			icc_file_nclr_dlp_params.Add("COL_SCALE.NCOLORDLP");
			
			// Each list is searched on its own. An unset color space leaves its out parameter
			// null.
			string result = get_param_from_list(cmdline_parser, icc_file_cmyk_params);
			
			p_cmyk_profile = get_param_from_list(cmdline_parser, icc_file_cmyk_dlp_params);
			p_rgb_profile = get_param_from_list(cmdline_parser, icc_file_rgb_dlp_params);
			p_gray_profile = get_param_from_list(cmdline_parser, icc_file_gray_dlp_params);
			p_nclr_profile = get_param_from_list(cmdline_parser, icc_file_nclr_dlp_params);
			
			// Only the COL_SCALE DLP and PDEVLINK names count here. A job with only PICC.CMYK
			// fills p_cmyk_profile but leaves p_is_dlp_icc false.
			List<string> icc_file_dlp_params = new List<string>();
			icc_file_dlp_params.Add("COL_SCALE.CMYKDLP");
			icc_file_dlp_params.Add("PDEVLINK.CMYK");
			icc_file_dlp_params.Add("COL_SCALE.RGBDLP");
			icc_file_dlp_params.Add("COL_SCALE.BWDLP");
			icc_file_dlp_params.Add("COL_SCALE.NCOLORDLP");
			p_is_dlp_icc = get_param_from_list(cmdline_parser, icc_file_dlp_params) != null;
			
			return result;
		}
		
		/// <summary>
		/// p_queue_info defaults to null, so a call with only a null job throws.
		/// </summary>
		public static string get_param_spoco_table(Job_info p_job_info, Queue_info p_queue_info = null)
		{
			Dorvotro.Vms_cli cmdline_parser = (p_job_info != null) ? p_job_info.get_cmdline_parser() : p_queue_info.get_cmdline_parser();
			
			// SPOCOTABLE is checked first and SPOCO only when it yields null. If both are set,
			// SPOCOTABLE wins.
			string result = get_cmdline_parameter_value(cmdline_parser, "SPOCOTABLE");
			// No (!) longer recommended parameter name still supported for now...
			if (result == null)
			{
				result = get_cmdline_parameter_value(cmdline_parser, "SPOCO");
			}
			return result;
		}
		
		/// <summary>
		/// Color modifications of the job, keyed by the source separation name.
		/// </summary>
		/// <returns>
		/// null if there is no command line or a modification entry is invalid.
		/// </returns>
		/// <param name="p_job_info">P job info.</param>
		public static Dictionary<string, Dorvotro.Colors.Pje_separation> get_param_color_modifications(Job_info p_job_info)
		{
			// Only the job's own command line is used here, so p_job_info must not be null.
			Dorvotro.Vms_cli cmdline_parser = p_job_info.get_cmdline_parser();
			if (cmdline_parser == null)
			{
				return null;
			}
			string varname;
			string sep_subsep_or_default;
			Dictionary<string, Dorvotro.Colors.Pje_separation> colors = new Dictionary<string, Dorvotro.Colors.Pje_separation>();
			Dorvotro.Colors.Pje_separation pj_color;
			Dorvotro.Colors.Pje_separation pj_target = null;

			// Entries MODIFY.COLOR.001 to .999 are read in order, and the first missing index ends
			// the scan with what has been collected. The numbering must therefore be contiguous:
			// with only 001 and 003, entry 003 is ignored.
			for (int idx = 1; idx < 1000; idx++)
			{
				// D3 pads to three digits. For example, idx 7 gives MODIFY.COLOR.007.
				varname = string.Format("MODIFY.COLOR.{0:D3}", idx);
				// no further modifications...
				if ((cmdline_parser.present(varname) & 1) <= 0)
				{
					return colors;
				}
				// A present entry without a SOURCE value voids the whole result, not just this
				// entry.
				if ((cmdline_parser.get_value(varname + ".SOURCE", out sep_subsep_or_default) &
					1) <= 0)
				{
					return null;
				}
				pj_target = null;

				// A SOURCE value that parse_color_info cannot parse also makes the whole result
				// null.
				pj_color = Dorvotro.Colors.Pje_separation.parse_color_info(sep_subsep_or_default);
				if (pj_color == null)
				{
					return null;
				}

				// Only entries flagged SEPARATION or SEP add a mapping. Other entries are still
				// parsed and checked, but they add nothing.
				if ((cmdline_parser.present(varname + ".SEPARATION") & 1) > 0
					|| (cmdline_parser.present(varname + ".SEP") & 1) > 0)
				{
					// OMIT takes priority over CMYK, which takes priority over TARGET. A later
					// entry with the same source name overwrites an earlier one.
					if ((cmdline_parser.present(varname + ".OMIT") & 1) > 0)
					{
					  // The target is a placeholder named OMIT. set_param_color_modifications
					  // recognizes this name when writing the entry back.
					  colors[pj_color.name] = new Dorvotro.Colors.Pje_separation("OMIT", (string)null);
					}
					else if ((cmdline_parser.present(varname + ".CMYK") & 1) > 0)
					{
					  colors[pj_color.name] = new Dorvotro.Colors.Pje_separation("CMYK", (string)null);
					}
					else if ((cmdline_parser.get_value(varname + ".TARGET", out sep_subsep_or_default) &
						1) > 0)
					{
						pj_target = Dorvotro.Colors.Pje_separation.parse_color_info(sep_subsep_or_default);
						if (pj_target == null)
						{
							return null;
						}
						// A flagged entry that has no OMIT, CMYK or TARGET adds nothing and does
						// not void the result.
						colors[pj_color.name] = pj_target;
					}
				}
			}
			// Reached only when all 999 indices are present.
			return colors;
		}
		/// <summary>
		/// Writes each map entry back into the modify qualifier, which reverses
		/// get_param_color_modifications. Every value in the dictionary must be non-null, because
		/// its name is read.
		/// </summary>
		public static void set_param_color_modifications(Dictionary<string, Dorvotro.Colors.Pje_separation> p_modified_colors, Dorvotro.Xml_node p_modify_qualifier)
		{
			string tgt;
			bool omit = false;
			bool cmyk = false;
			int sep_idx = 1;
			string source;
			foreach (KeyValuePair<string, Dorvotro.Colors.Pje_separation> kvp in p_modified_colors)
			{
				source = kvp.Key;
				Dorvotro.Colors.Pje_separation color = kvp.Value;
				tgt = color.name;
				string visual = color.visual;
				omit = false;
				cmyk = false;
				// A null or empty target name, OMIT or NONE all mean omit. CMYK means conversion
				// to process colors, and any other name is treated as an explicit target.
				if (string.IsNullOrEmpty(tgt) || tgt == "OMIT" || tgt == "NONE")
				{
					omit = true;
				}
				else if (tgt == "CMYK")
				{
					cmyk = true;
				}
				// DEFAULT or ALL sources become one unnumbered COLOR ALL entry, and only for omit
				// or CMYK. An explicit target for these sources writes nothing.
				if (source == "DEFAULT" || source == "ALL")
				{
					if (omit)
					{
						Dorvotro.Vms_cli.add_to_qualifier(p_modify_qualifier, "COLOR", "ALL", "OMIT");
					}
					else  if (cmyk)
					{
						Dorvotro.Vms_cli.add_to_qualifier(p_modify_qualifier, "COLOR", "ALL", "CMYK");
					}
				}
				else
				{
					if (omit)
					{
						// The source is written in parentheses, and the flags SEP and OMIT carry
						// no value.
						Dorvotro.Vms_cli.add_to_qualifier(p_modify_qualifier, "COLOR",
							sep_idx.ToString("D3"), new string[] { "SEP", "OMIT", "SOURCE" },
							new string[] { null, null, "(" + source + ")" });
					}
					else if (cmyk)
					{
						Dorvotro.Vms_cli.add_to_qualifier(p_modify_qualifier, "COLOR",
							sep_idx.ToString("D3"), new string[] { "SEP", "CMYK", "SOURCE" },
							new string[] { null, null, "(" + source + ")" });
					}
					else
					{
						// Note the value order: the source in parentheses comes before the raw
						// target name.
						Dorvotro.Vms_cli.add_to_qualifier(p_modify_qualifier, "COLOR",
							sep_idx.ToString("D3"), new string[] { "SEP", "SOURCE", "TARGET" },
							new string[] { null, "(" + source + ")", tgt });
					}
					// The counter advances only for numbered entries, so the written indices stay
					// contiguous (001, 002, ...). The reader needs this, because it stops at the
					// first gap.
					sep_idx++;
				}
			}
		}

		/// <summary>
		/// A null parser yields null. The status returned by get_value is ignored, so whatever it
		/// stores in its out parameter is returned.
		/// </summary>
		private static string get_cmdline_parameter_value(Dorvotro.Vms_cli p_cmdline_parser, string p_parameter)
		{
			if (p_cmdline_parser == null)
			{
				return null;
			}
			string result;
			p_cmdline_parser.get_value(p_parameter, out result);
			return result;
		}
		
		/// <summary>
		/// A parameter counts as present only when the lowest bit of the status from present is
		/// set.
		/// </summary>
		private static bool is_cmdline_parameter_present(Dorvotro.Vms_cli p_cmdline_parser, string p_parameter)
		{
			if (p_cmdline_parser == null)
			{
				return false; // just assume not set, as useful as that is...
			}
			else if ((p_cmdline_parser.present(p_parameter) & 1) > 0)
			{
				return true;
			}
			return false;
		}
		
		/// <summary>
		/// Copies are allowed when main_action is missing, empty or exactly DIRECTPROOF. Any other
		/// value disables them; for example, a lowercase directproof does.
		/// </summary>
		public static bool get_param_can_copies_count(Job_info p_job_info, Queue_info p_queue_info = null)
		{
			string error;
			// The lookup error is ignored here. A failed lookup only matters if it also leaves the
			// action empty.
			string action = (p_job_info != null) ? p_job_info.get_jobticket_param("main_action", out error) : p_queue_info.get_print_queue_parameter("main_action", out error);
			if (string.IsNullOrEmpty(action) == false && action != "DIRECTPROOF")
			{
				return false;
			}
			return true;
		}
		/// <summary>
		/// Falls back to 1 on a lookup error or a non-integer value. A parsed 0 or a negative
		/// number is returned unchanged.
		/// </summary>
		public static int get_param_copies_count(Job_info p_job_info, Queue_info p_queue_info = null)
		{
			int copies_count;
			string error;
			string copies_count_as_string = (p_job_info != null) ? p_job_info.get_jobticket_param("CT60_PROOF_COPIES", out error) : p_queue_info.get_print_queue_parameter("CT60_PROOF_COPIES", out error);
			if (string.IsNullOrEmpty(error) == false)
			{
				copies_count = 1;
			}
			else
			{
				if (Int32.TryParse(copies_count_as_string, out copies_count) == false)
				{
					copies_count = 1;
				}
			}
			return copies_count;
		}
		/// <summary>
		/// Writes the count as a plain decimal string, which get_param_copies_count reads back.
		/// </summary>
		public static void set_param_copies_count(Job_ticket_collection p_list, int p_copies_count)
		{
			p_list.add_job_ticket_param("CT60_PROOF_COPIES", p_copies_count.ToString());
		}
		
		public static void get_param_scale_factor(Job_info p_job_info, Queue_info p_queue_info, out float p_scale_x, out float p_scale_y)
		{
			string error;
			string scale_xy_as_string = (p_job_info != null) ? p_job_info.get_jobticket_param("CT60_PROOF_DOC_SCALE_X", out error) : p_queue_info.get_print_queue_parameter("CT60_PROOF_DOC_SCALE_X", out error);
			string scale_y_as_string = null;
			// The Y value is read only when the X lookup succeeded, so an error on X skips Y
			// entirely.
			if (string.IsNullOrEmpty(error))
			{
				scale_y_as_string = (p_job_info != null) ? p_job_info.get_jobticket_param("CT60_PROOF_DOC_SCALE_Y", out error) : p_queue_info.get_print_queue_parameter("CT60_PROOF_DOC_SCALE_Y", out error);
			}
			
			// An error from either lookup, or an X value that does not parse, resets both factors
			// to 1. Parsing uses the invariant culture, so the decimal point is always a dot.
			if (string.IsNullOrEmpty(error) == false
				|| float.TryParse(scale_xy_as_string,
				                   NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite | NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint | NumberStyles.AllowThousands | NumberStyles.AllowExponent,
				                   System.Globalization.NumberFormatInfo.InvariantInfo,
				                   out p_scale_x) == false)
			{
				p_scale_x = p_scale_y = 1f;
			}
			else
			{
				// Might also not contain a valid value...
				if (float.TryParse(scale_y_as_string,
				                   NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite | NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint | NumberStyles.AllowThousands | NumberStyles.AllowExponent,
				                   System.Globalization.NumberFormatInfo.InvariantInfo,
				                   out p_scale_y) == false)
				{
					// An empty or unparseable Y copies X. For example, X "1.5" with Y "" gives 1.5
					// for both.
					p_scale_y = p_scale_x;
				}
			}
		}
		/// <summary>
		/// Y is written as an empty string when it equals X, and the reader then copies X into it.
		/// For example, 0.5 and 0.5 write X "0.5" and Y "".
		/// </summary>
		public static void set_param_scale_factor(Job_ticket_collection p_list, float p_scale_x, float p_scale_y)
		{
			p_list.add_job_ticket_param("CT60_PROOF_DOC_SCALE_X", p_scale_x.ToString(System.Globalization.CultureInfo.InvariantCulture));
			if (p_scale_x != p_scale_y)
			{
				p_list.add_job_ticket_param("CT60_PROOF_DOC_SCALE_Y", p_scale_y.ToString(System.Globalization.CultureInfo.InvariantCulture));
			}
			else
			{
				p_list.add_job_ticket_param("CT60_PROOF_DOC_SCALE_Y", "");
			}
		}

		/// <summary>
		/// A lookup error or an empty value gives shrink_to_paper. Any other string is returned
		/// without validation.
		/// </summary>
		public static string get_param_scale_mode(Job_info p_job_info, Queue_info p_queue_info)
		{
			string error;
			string scale_mode = (p_job_info != null) ? p_job_info.get_jobticket_param("CT60_PROOF_DOC_SCALE_MODE", out error) : p_queue_info.get_print_queue_parameter("CT60_PROOF_DOC_SCALE_MODE", out error);
			if (string.IsNullOrEmpty(error) == false || string.IsNullOrEmpty(scale_mode))
			{
				return "shrink_to_paper";
			}
			return scale_mode;
		}
		public static void set_param_scale_mode(Job_ticket_collection p_list, string p_value)
		{
			p_list.add_job_ticket_param("CT60_PROOF_DOC_SCALE_MODE", p_value);
		}

		/// <summary>
		/// A lookup error or an empty value gives fit_to_paper. Any other string is returned
		/// without validation.
		/// </summary>
		public static string get_param_rotation_mode(Job_info p_job_info, Queue_info p_queue_info)
		{
			string error;
			string p_value = (p_job_info != null) ? p_job_info.get_jobticket_param("CT60_PROOF_DOC_ORIENT_MODE", out error) : p_queue_info.get_print_queue_parameter("CT60_PROOF_DOC_ORIENT_MODE", out error);
			if (string.IsNullOrEmpty(error) == false || string.IsNullOrEmpty(p_value))
			{
				return "fit_to_paper";
			}
			return p_value;
		}
		public static void set_param_rotation_mode(Job_ticket_collection p_list, string p_value)
		{
			p_list.add_job_ticket_param("CT60_PROOF_DOC_ORIENT_MODE", p_value);
		}

		/// <summary>
		/// A lookup error or an empty value gives center_none. Any other string is returned without
		/// validation.
		/// </summary>
		public static string get_param_center_mode(Job_info p_job_info, Queue_info p_queue_info)
		{
			string error;
			string p_value = (p_job_info != null) ? p_job_info.get_jobticket_param("CT60_PROOF_LAYOUT_CENTER", out error) : p_queue_info.get_print_queue_parameter("CT60_PROOF_LAYOUT_CENTER", out error);
			if (string.IsNullOrEmpty(error) == false || string.IsNullOrEmpty(p_value))
			{
				return "center_none";
			}
			return p_value;
		}

		public static void set_param_center_mode(Job_ticket_collection p_list, string p_value)
		{
			p_list.add_job_ticket_param("CT60_PROOF_LAYOUT_CENTER", p_value);
		}

		/// <summary>
		/// The five parameters are read in a chain, and each lookup happens only while no error has
		/// occurred. The first error leaves the remaining fields at their Two_sided_mode defaults.
		/// </summary>
		public static Two_sided_mode get_param_two_sided_mode(Job_info p_job_info, Queue_info p_queue_info)
		{
			string param_value;
			string error;
			Two_sided_mode result = new Two_sided_mode();
			param_value = (p_job_info != null) ? p_job_info.get_jobticket_param("CT60_PROOF_LAYOUT_TWOSIDED", out error) : p_queue_info.get_print_queue_parameter("CT60_PROOF_LAYOUT_TWOSIDED", out error);
			if (string.IsNullOrEmpty(error))
			{
				// Any non-empty value other than "0" enables two-sided mode, for example "1" or
				// "yes".
				if (string.IsNullOrEmpty(param_value) == false && param_value != "0")
				{
					result.m_enabled = true;
				}
				
				param_value = (p_job_info != null) ? p_job_info.get_jobticket_param("CT60_PROOF_LAYOUT_TWOSIDED_OFS_X_ODD", out error) : p_queue_info.get_print_queue_parameter("CT60_PROOF_LAYOUT_TWOSIDED_OFS_X_ODD", out error);
			}
			
			if (string.IsNullOrEmpty(error))
			{
				result.m_offset_x_odd = Dorvotro.Basics.dds_parse_float(param_value);
				
				param_value = (p_job_info != null) ? p_job_info.get_jobticket_param("CT60_PROOF_LAYOUT_TWOSIDED_OFS_Y_ODD", out error) : p_queue_info.get_print_queue_parameter("CT60_PROOF_LAYOUT_TWOSIDED_OFS_Y_ODD", out error);
			}
			
			if (string.IsNullOrEmpty(error))
			{
				result.m_offset_y_odd = Dorvotro.Basics.dds_parse_float(param_value);
				
				param_value = (p_job_info != null) ? p_job_info.get_jobticket_param("CT60_PROOF_LAYOUT_TWOSIDED_OFS_X_EVEN", out error) : p_queue_info.get_print_queue_parameter("CT60_PROOF_LAYOUT_TWOSIDED_OFS_X_EVEN", out error);
			}
			
			if (string.IsNullOrEmpty(error))
			{
				result.m_offset_x_even = Dorvotro.Basics.dds_parse_float(param_value);

				param_value = (p_job_info != null) ? p_job_info.get_jobticket_param("CT60_PROOF_LAYOUT_TWOSIDED_OFS_Y_EVEN", out error) : p_queue_info.get_print_queue_parameter("CT60_PROOF_LAYOUT_TWOSIDED_OFS_Y_EVEN", out error);
			}
			
			if (string.IsNullOrEmpty(error))
			{
				result.m_offset_y_even = Dorvotro.Basics.dds_parse_float(param_value);
			}
			
			return result;
		}
		
		/// <summary>
		/// Always writes all five keys. The flag is written as "1" or "0" and the offsets in
		/// invariant culture, matching the getter's chain.
		/// </summary>
		public static void set_param_two_sided_mode(Job_ticket_collection p_list, Two_sided_mode p_two_s_mode)
		{
			if (p_two_s_mode.m_enabled)
			{
				p_list.add_job_ticket_param("CT60_PROOF_LAYOUT_TWOSIDED", "1");
			}
			else
			{
				p_list.add_job_ticket_param("CT60_PROOF_LAYOUT_TWOSIDED", "0");
			}
			p_list.add_job_ticket_param("CT60_PROOF_LAYOUT_TWOSIDED_OFS_X_ODD", p_two_s_mode.m_offset_x_odd.ToString(CultureInfo.InvariantCulture));
			p_list.add_job_ticket_param("CT60_PROOF_LAYOUT_TWOSIDED_OFS_Y_ODD", p_two_s_mode.m_offset_y_odd.ToString(CultureInfo.InvariantCulture));
			p_list.add_job_ticket_param("CT60_PROOF_LAYOUT_TWOSIDED_OFS_X_EVEN", p_two_s_mode.m_offset_x_even.ToString(CultureInfo.InvariantCulture));
			p_list.add_job_ticket_param("CT60_PROOF_LAYOUT_TWOSIDED_OFS_Y_EVEN", p_two_s_mode.m_offset_y_even.ToString(CultureInfo.InvariantCulture));
		}
		
		/// <summary>
		/// True only when there is no error and the value is non-empty and not "0". Any other text,
		/// even "no", counts as on.
		/// </summary>
		public static bool get_param_layout_mirror_mode(Job_info p_job_info, Queue_info p_queue_info)
		{
			string error;
			string param_value = (p_job_info != null) ? p_job_info.get_jobticket_param("CT60_PROOF_LAYOUT_MIRROR", out error) : p_queue_info.get_print_queue_parameter("CT60_PROOF_LAYOUT_MIRROR", out error);
			if (string.IsNullOrEmpty(error) && string.IsNullOrEmpty(param_value) == false && param_value != "0")
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Writes "1" or "0", which get_param_layout_mirror_mode reads back.
		/// </summary>
		public static void set_param_layout_mirror_mode(Job_ticket_collection p_list, bool p_on_or_off)
		{
			if (p_on_or_off)
			{
				p_list.add_job_ticket_param("CT60_PROOF_LAYOUT_MIRROR", "1");
			}
			else
			{
				p_list.add_job_ticket_param("CT60_PROOF_LAYOUT_MIRROR", "0");
			}
		}
		public static string[] known_sep_select
		{
		    get
		    {
    			// A new array is built on each access, so callers may change the result without
    			// affecting others.
    			string known_separations = "C,M,Y,K,CM,CY,CK,MY,MK,YK,CMY,CMYK,SPOT,ALL,PRINTGRAY";
    			string[] sep_select = known_separations.Split(',');
    			return sep_select;
		    }
		}
		public static string[] get_param_layout_sep_select(Job_info p_job_info, Queue_info p_queue_info)
		{
			string error;
			string param_value = (p_job_info != null) ? p_job_info.get_jobticket_param("CT60_PROOF_SEPSELECT", out error) : p_queue_info.get_print_queue_parameter("CT60_PROOF_SEPSELECT", out error);
			// A lookup error or an empty value means all separations. Entries are split on commas
			// without trimming or checking them against known_sep_select.
			if (string.IsNullOrEmpty(error) == false || string.IsNullOrEmpty(param_value))
			{
				return new string[] { "ALL" };
			}
			else
			{
				string[] separations = param_value.Split(',');
				return separations;
			}
		}
		/// <summary>
		/// An empty, null or finally empty list is written as ALL.
		/// </summary>
		public static void set_param_layout_sep_select(Job_ticket_collection p_list, List<string> p_separations)
		{
			string sep_select_value = null;

			if (p_separations != null && p_separations.Count > 0)
			{
	            // Matches are exact and case-sensitive. CM or CMYK entries do not count as process
	            // here, only the single letters C, M, Y and K do.
	            bool has_process = p_separations.Contains("C") || p_separations.Contains("M") || p_separations.Contains("Y") || p_separations.Contains("K");
	            bool has_spot = p_separations.Contains("SPOT");
				if (has_process == false && has_spot == false)
				{
					// This changes the caller's list, and List.Remove drops only the first
					// PRINTGRAY. For example, a list of only PRINTGRAY becomes empty, joins to ""
					// and is written as ALL.
					p_separations.Remove("PRINTGRAY");
				}
				sep_select_value = string.Join(",", p_separations.ToArray());
			}
			
			if (string.IsNullOrEmpty(sep_select_value))
			{
				sep_select_value = "ALL";
			}
			
			p_list.add_job_ticket_param("CT60_PROOF_SEPSELECT", sep_select_value);
		}

		/// <summary>
		/// Same on/off rule as the mirror flag: any non-empty value other than "0" means on.
		/// </summary>
		public static bool get_param_layout_invert_mode(Job_info p_job_info, Queue_info p_queue_info)
		{
			string error;
			string param_value = (p_job_info != null) ? p_job_info.get_jobticket_param("CT60_PROOF_LAYOUT_INVERT", out error) : p_queue_info.get_print_queue_parameter("CT60_PROOF_LAYOUT_INVERT", out error);
			if (string.IsNullOrEmpty(error) && string.IsNullOrEmpty(param_value) == false && param_value != "0")
			{
				return true;
			}
			return false;
		}

		public static void set_param_layout_invert_mode(Job_ticket_collection p_list, bool p_on_or_off)
		{
			if (p_on_or_off)
			{
				p_list.add_job_ticket_param("CT60_PROOF_LAYOUT_INVERT", "1");
			}
			else
			{
				p_list.add_job_ticket_param("CT60_PROOF_LAYOUT_INVERT", "0");
			}
		}

		/// <summary>
		/// Same on/off rule for the manual start flag. A lookup error means off.
		/// </summary>
		public static bool get_param_preview_option(Job_info p_job_info, Queue_info p_queue_info)
		{
			string error;
			string param_value = (p_job_info != null) ? p_job_info.get_jobticket_param("CT60_PROOF_MANUAL_START", out error) : p_queue_info.get_print_queue_parameter("CT60_PROOF_MANUAL_START", out error);
			if (string.IsNullOrEmpty(error) && string.IsNullOrEmpty(param_value) == false && param_value != "0")
			{
				return true;
			}
			return false;
		}

		public static void set_param_preview_option(Job_ticket_collection p_list, bool p_on_or_off)
		{
			if (p_on_or_off)
			{
				p_list.add_job_ticket_param("CT60_PROOF_MANUAL_START", "1");
			}
			else
			{
				p_list.add_job_ticket_param("CT60_PROOF_MANUAL_START", "0");
			}
		}
		
		/// <summary>
		/// A lookup error or an empty value gives "". Any other value is returned as the profile
		/// name.
		/// </summary>
		public static string get_param_softproof_profile(Job_info p_job_info, Queue_info p_queue_info)
		{
			string error;
			string param_value = (p_job_info != null) ? p_job_info.get_jobticket_param("reco_softproof_icc_out", out error) : p_queue_info.get_print_queue_parameter("reco_softproof_icc_out", out error);
			if (string.IsNullOrEmpty(error) == false || string.IsNullOrEmpty(param_value))
			{
				return "";
			}
			return param_value;
		}
		
		/// <summary>
		/// Same on/off rule for softproof generation. A lookup error means off.
		/// </summary>
		public static bool get_param_softproof_option(Job_info p_job_info, Queue_info p_queue_info)
		{
			string error;
			string param_value = (p_job_info != null) ? p_job_info.get_jobticket_param("CT60_GENERATE_SOFTPROOF", out error) : p_queue_info.get_print_queue_parameter("CT60_GENERATE_SOFTPROOF", out error);
			if (string.IsNullOrEmpty(error) && string.IsNullOrEmpty(param_value) == false && param_value != "0")
			{
				return true;
			}
			return false;
		}
		
		public static void set_param_softproof_option(Job_ticket_collection p_list, bool p_on_or_off)
		{
			if (p_on_or_off)
			{
				p_list.add_job_ticket_param("CT60_GENERATE_SOFTPROOF", "1");
			}
			else
			{
				p_list.add_job_ticket_param("CT60_GENERATE_SOFTPROOF", "0");
			}
		}

		/// <summary>
		/// A lookup error or an empty value gives "".
		/// </summary>
		public static string get_param_certify_job_print_object(Job_info p_job_info, Queue_info p_queue_info)
		{
			string error;
			string param_value = (p_job_info != null) ? p_job_info.get_jobticket_param("cp_certification_print_object", out error) : p_queue_info.get_print_queue_parameter("cp_certification_print_object", out error);
			if (string.IsNullOrEmpty(error) == false || string.IsNullOrEmpty(param_value))
			{
				return "";
			}
			return param_value;
		}

		/// <summary>
		/// Same on/off rule for job certification. A lookup error means off.
		/// </summary>
		public static bool get_param_certify_job_option(Job_info p_job_info, Queue_info p_queue_info)
		{
			string error;
			string param_value = (p_job_info != null) ? p_job_info.get_jobticket_param("CT60_CERTIFY_JOB", out error) : p_queue_info.get_print_queue_parameter("CT60_CERTIFY_JOB", out error);
			if (string.IsNullOrEmpty(error) && string.IsNullOrEmpty(param_value) == false && param_value != "0")
			{
				return true;
			}
			return false;
		}

		public static void set_param_certify_job_option(Job_ticket_collection p_list, bool p_on_or_off)
		{
			if (p_on_or_off)
			{
				p_list.add_job_ticket_param("CT60_CERTIFY_JOB", "1");
			}
			else
			{
				p_list.add_job_ticket_param("CT60_CERTIFY_JOB", "0");
			}
		}
		
		/// <summary>
		/// A lookup error or an empty value gives MISS. Any other value is returned unchanged.
		/// </summary>
		public static string get_param_certify_status_minimum(Job_info p_job_info, Queue_info p_queue_info)
		{
			string error;
			string param_value = (p_job_info != null) ? p_job_info.get_jobticket_param("CT60_CERTIFY_STATUS_MINIMUM", out error) : p_queue_info.get_print_queue_parameter("CT60_CERTIFY_STATUS_MINIMUM", out error);
			if (string.IsNullOrEmpty(error) == false || string.IsNullOrEmpty(param_value))
			{
				return "MISS";
			}
			return param_value;
		}
		
		public static void set_param_certify_status_minimum(Job_ticket_collection p_list, string p_value)
		{
			p_list.add_job_ticket_param("CT60_CERTIFY_STATUS_MINIMUM", p_value);
		}

		public static string param_smtp_server
		{
		    get
		    {
    			// The JobServer is the one communicating with the SMTP server,
    			// thus we should read a JobServer setting and NOT a queue
    			// setting which might differ per queue!!!
    			string named_value;
    			// A value is used only when named_value comes back empty and the value itself is
    			// non-empty. Otherwise the property returns "".
    			string value1 = System_info.get_system_parameter("SYSTEM_SMTP_SERVERNAME", out named_value, false);
    			if (string.IsNullOrEmpty(named_value) && string.IsNullOrEmpty(value1) == false)
    			{
    				return value1;
    			}
    			return "";
		    }
		}
		
		public static string param_sys_email_addr
		{
		    get
		    {
    			// The JobServer is the one communicating with the SMTP server,
    			// thus we should read a JobServer setting and NOT a queue
    			// setting which might differ per queue!!!
    			string named_value;
    			// Same rule as param_smtp_server, applied to the system email address parameter.
    			string value1 = System_info.get_system_parameter("SYSTEM_EMAIL_ADDRESS", out named_value, false);
    			if (string.IsNullOrEmpty(named_value) && string.IsNullOrEmpty(value1) == false)
    			{
    				return value1;
    			}
    			return "";
		    }
		}
		/// <summary>
		/// A lookup error or an empty value gives "".
		/// </summary>
		public static string get_param_notification_email(Job_info p_job_info, Queue_info p_queue_info)
		{
			string error;
			string param_value = (p_job_info != null) ? p_job_info.get_jobticket_param("mail_recipient", out error) : p_queue_info.get_print_queue_parameter("mail_recipient", out error);
			if (string.IsNullOrEmpty(error) == false || string.IsNullOrEmpty(param_value))
			{
				return "";
			}
			return param_value;
		}

		public static void set_param_notification_email(Job_ticket_collection p_list, string p_value)
		{
			p_list.add_job_ticket_param("mail_recipient", p_value);
		}
		
		/// <summary>
		/// Returns the raw comma-separated event list, or "" on an error or an empty value.
		/// </summary>
		public static string get_param_notification_events(Job_info p_job_info, Queue_info p_queue_info)
		{
			string error;
			string param_value = (p_job_info != null) ? p_job_info.get_jobticket_param("mail_on_events", out error) : p_queue_info.get_print_queue_parameter("mail_on_events", out error);
			if (string.IsNullOrEmpty(error) == false || string.IsNullOrEmpty(param_value))
			{
				return "";
			}
			return param_value;
		}
		
		/// <summary>
		/// A new dictionary is built on each access, with every event set to false in a fixed
		/// insertion order. Callers may therefore change it freely.
		/// </summary>
		public static OrderedDictionary known_notification_events
		{
		    get
		    {
    			OrderedDictionary result = new OrderedDictionary();
    			result["all_events"] = false;
    			result["info"] = false;
    			result["success"] = false;
    			result["warning"] = false;
    			result["error"] = false;
    			result["fatal"] = false;
    			result["generate_softproof_begin"] = false;
    			result["generate_softproof_end"] = false;
    			result["reconstruct_begin"] = false;
    			result["reconstruct_end"] = false;
    			result["print_begin"] = false;
    			result["print_end"] = false;
    			result["added_to_scatterq"] = false;
    			result["requested_certification"] = false;
    			result["copied_to_error_folder"] = false;
    			result["copied_to_success_folder"] = false;
    			result["copied_to_output_folder"] = false;
    			result["copied_to_unknown_folder"] = false;
    			return result;
		    }
		}

		public static OrderedDictionary get_param_notification_events_ex(Job_info p_job_info, Queue_info p_queue_info)
		{
			// Starts from every known event set to false and marks each listed event true. For
			// example, "info,error" sets those two keys true.
			OrderedDictionary result = known_notification_events;
			string param_value = "";
			param_value = get_param_notification_events(p_job_info, p_queue_info);
			if (!string.IsNullOrEmpty(param_value))
			{
				string[] notification_events = param_value.Split(new char[] { ',' });
			foreach (string key in notification_events)
			{
				// Entries are not trimmed or checked, and the OrderedDictionary indexer adds any
				// unknown name as a new key. For example, "info, error" creates the key " error".
				result[key] = true;
			}
			}
			return result;
		}

		/// <summary>
		/// Writes only entries whose value is a boolean true, comma-joined in dictionary order.
		/// Values of other types are skipped, and an empty selection writes "".
		/// </summary>
		public static void set_param_notification_events_ex(Job_ticket_collection p_list, OrderedDictionary p_event_select)
		{
			System.Text.StringBuilder value = new System.Text.StringBuilder();
			IDictionaryEnumerator event_iter = p_event_select.GetEnumerator();
			while (event_iter.MoveNext())
			{
				string param_name = event_iter.Entry.Key as string;
				bool? selected = event_iter.Entry.Value as bool?;
				if (selected != null && selected == true)
				{
					if (value.Length > 0)
					{
						value.Append(",");
					}
					value.Append(param_name);
				}
			}
			p_list.add_job_ticket_param("mail_on_events", value.ToString());
		}
		
		public static bool is_email_notification_desired(string p_event_list, Job_info p_job_info, Queue_info p_queue_info)
		{
			OrderedDictionary event_list = JT.get_param_notification_events_ex(p_job_info, p_queue_info);
			if (event_list.Count == 0)
			{ // nothing is selected...
				return false;
			}
			
			// Selecting all_events makes every event notify.
			if (event_list["all_events"] as bool? == true)
			{ // all is selected
				return true;
			}
			
			// process all selected events in the desired list...
			// split the input string into event list entries...
			string[] event_entries = p_event_list.Split(new char[] { ',' });
			foreach (string individual_entry in event_entries)
			{
				// A name missing from the dictionary reads as null, which is not true. The method
				// returns true as soon as one listed event is selected; for example, a ticket with
				// "warning,error" and p_event_list "error" returns true.
				if (event_list[individual_entry] as bool? == true)
				{ // this one is selected
					return true;
				}
			}
			return false;
		}
	}
}
