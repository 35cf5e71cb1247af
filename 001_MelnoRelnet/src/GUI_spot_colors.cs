/*
 * Works out where a separation name or a manually entered color comes from, and builds the HTML
 * notes and Spoco_details records that report it. The possible sources are the job's own scgx
 * palette, that palette's colorant list, the system palette files and the job's separation list.
 * Every palette lookup goes through find_spot_color_by_name, which reads files through
 * get_spot_color_data_file. That method keeps a per-session cache keyed by normalized path and
 * rereads a file whenever its write time changes. Two session-held miss lists record the file and
 * name pairs where a search found nothing, so later searches can skip those files, and each list
 * is trimmed to its 30 newest entries. check_manual_color_input sorts the input into empty, omit,
 * CMYK, direct visual or name, and only a name reaches find_spot_color, which counts exact and
 * wildcard matches, picks a palette and composes the message.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Linq;

namespace MelnoRel.net
{
	/// <summary>
	/// GUI handling functions 
	/// </summary>
	public partial class GUI 
	{

// --------------------------------------------------------------------------------------------------------

		private static string get_color_note(Session_state p_session_state, Job_info p_job_info, string p_sep_name, string p_sep_visual, Dorvotro.Colors.Pje_separation p_changed_sep)
		{
			// Stays empty when no branch sets a note, for example for a process color whose visual
			// does not convert to "cxf".
			string note = "";
			// A changed separation takes precedence. Its name is wildcard-searched in the job
			// palette, and the note then reports whether it was found and whether it carries CXF
			// data.
			if (p_changed_sep!=null)
			{
				int note_id = (int)General_message_helper.Misc_phrase_identifier.CTUNEQUADDIO;
				var print_spots = find_spot_color_in_job_scgx(p_session_state, p_changed_sep.name, p_job_info, Find_spoco_flags.k_wildcard_search);
				if (print_spots.Count>0)
				{
					// m_has_cxf_data holds one flag per matching name in the first hit file, so
					// this branch needs exactly one matching name with its flag set. Several names
					// fall through to the non-CXF phrase.
					if (print_spots[0].m_has_cxf_data.Count==1 && print_spots[0].m_has_cxf_data[0] == true)
					{
						note_id = (int)General_message_helper.Misc_phrase_identifier.CTUNEQUADDIOCXF;
					}
					else
					{
						note_id = (int)General_message_helper.Misc_phrase_identifier.CTUNEQUADPSOL;
					}
				}

				note = "<span style=\"font-weight:bolder\">" + Dorvotro.Messages.get_message(note_id) + "</span>";
			}
			else if (is_process_color_name(p_sep_name))
			{
				string html_color;
				Utilities.cvt_visual_to_html_color(p_sep_visual, out html_color);
				// Only the converter result "cxf" gives a process separation a note; any other
				// result leaves the note empty.
				if (html_color=="cxf" )
				{
					note = "<span style=\"font-weight:bolder\">" + Dorvotro.Messages.get_message((int)General_message_helper.Misc_phrase_identifier.CTONLYCXF) + "</span>";
				}
			}
			else
			{
				// Mid-grey default. Here only the boolean result of the colorant lookup is used,
				// not the Lab value.
				Dorvotro.Colors.Lab_f_cs colorant_lab = new Dorvotro.Colors.Lab_f_cs{ l = 50, a = 0, b = 0 };
				// A name found in the job palette's colorant list is reported as a colorant before
				// any palette lookup is tried.
				if (find_spot_color_in_colorants(p_session_state, p_job_info, p_sep_name, ref colorant_lab))
				{
					note = "<span style=\"font-weight:bolder\">" + Dorvotro.Messages.get_message((int)General_message_helper.Misc_phrase_identifier.CTCOLORANT) + "</span>";
				}
				else
				{
					string html_color;
					Utilities.cvt_visual_to_html_color(p_sep_visual, out html_color);
					if (html_color=="cxf" )
					{
						note = "<span style=\"font-weight:bolder\">" + Dorvotro.Messages.get_message((int)General_message_helper.Misc_phrase_identifier.CTONLYCXF) + "</span>";
					}
					else
					{
						// Unlike the changed-separation branch, this is an exact search (flags 0),
						// so it can use and add to the session miss list.
						var print_spots = find_spot_color_in_job_scgx(p_session_state, p_sep_name, p_job_info, 0);
						if (print_spots.Count>0)
						{
							if (print_spots[0].m_has_cxf_data.Count==1 && print_spots[0].m_has_cxf_data[0] == true)
							{
								note = "<span style=\"font-weight:bolder\">" + Dorvotro.Messages.get_message((int)General_message_helper.Misc_phrase_identifier.CTPRINTSPOTCXF) + "</span>";
							}
							else
							{
								note = "<span style=\"font-weight:bolder\">" + Dorvotro.Messages.get_message((int)General_message_helper.Misc_phrase_identifier.CTPRINTSPOT) + "</span>";
							}
						}
						else
						{
							// No source matched, so the note is styled as an error rather than a
							// notice.
							note = "<span class=\"error spotColorNotice\">" + Dorvotro.Messages.get_message((int)General_message_helper.Misc_phrase_identifier.CTNONAME) + "</span>";
						}
					}
				}
			}

			return note;
		}

		/// <summary>
		/// Create the HTML to display the job separation info
		/// </summary>
		public static string echo_job_separation_table(Session_state p_session_state, Job_info p_job_info, Dictionary<string, Dorvotro.Colors.Pje_separation> p_modified_colors)
		{
			var view_bag = generate_job_sep_overview_view_bag(p_session_state, p_job_info, p_modified_colors, "", false, false, 0);

			// We'll process the ascx file to generate HTML and CSS and Javascript and etc
			Ascx_renderer renderer = new Ascx_renderer("job_separations_table.ascx");
			// If the loaded control is not a Job_separations_table, it is rendered without the
			// view bag.
			var ctrl3 = renderer.m_ascx_control as Job_separations_table;
			if (ctrl3!=null)
			{
				ctrl3.set_view_bag(view_bag);
			}
			return renderer.render();
		}

		/// <summary>
		/// Check manually entered color name
		/// </summary>
		public static Spoco_details check_manual_color_input(Session_state p_session_state, Job_info p_job_info, string p_sep_name, string p_sep_visual, string p_spot_color_name, string p_spot_visual)
		{
			// Every string field starts empty except m_color_visual, which holds the entered text
			// until a branch replaces it.
			Spoco_details result = new Spoco_details();
			result.m_canonical_name = "";
			result.m_html_message = "";
			result.m_palette_name = "";
			result.m_color_source = "";
			result.m_color_visual = p_spot_color_name;

			// The reserved words for omit and CMYK are localized message texts and are compared
			// case-insensitively with the invariant culture.
			string omit   = Dorvotro.Messages.get_message((int)General_message_helper.Misc_phrase_identifier.CTOMITCOLOR    );
			string cmyk   = Dorvotro.Messages.get_message((int)General_message_helper.Misc_phrase_identifier.CTCMYKCOLOR    );

			if (string.IsNullOrEmpty(p_spot_color_name))
			{
				result.m_color_html   = "transparent";
				result.m_color_source = "nope";
			}
			else if (p_spot_color_name.Equals(omit, StringComparison.InvariantCultureIgnoreCase))
			{
				result.m_canonical_name = omit;
				result.m_color_html     = "transparent";
				result.m_color_source   = "omit";
			}
			else if (p_spot_color_name.Equals(cmyk, StringComparison.InvariantCultureIgnoreCase))
			{
				// For a process separation, CMYK keeps the separation's own visual and records no
				// canonical name. Any other separation gets the CMYK word as its name.
				if (is_process_color_name(p_sep_name))
				{
					result.m_color_visual   = p_sep_visual;
					result.m_color_html     = Utilities.cvt_visual_to_html_color(p_sep_visual);
					result.m_color_source   = "process";
				}
				else
				{
					result.m_canonical_name = cmyk;
					result.m_color_html     = Utilities.cvt_visual_to_html_color(p_sep_visual);
					result.m_color_source   = "cmyk";
				}
			}
			else
			{
				// Text that converts to anything other than "transparent" is treated as a color
				// value, not a name.
				result.m_color_html = Utilities.cvt_visual_to_html_color(p_spot_color_name);
				if (result.m_color_html!="transparent")
				{
					// The canonical name is the text with spaces removed and upper-cased, so "ab
					// c" becomes "ABC".
					result.m_canonical_name = p_spot_color_name.Replace(" ", "").ToUpper();
					result.m_html_message = "<span class=\"notice spotColorNotice\">" + Dorvotro.Messages.get_message((int)General_message_helper.Misc_phrase_identifier.CTCOLORNOTICE) + "</span>";
					result.m_color_source = "visual";
				}
				else
				{
					// Only text that neither matches a keyword nor converts to a color is looked
					// up as a name.
					find_spot_color(p_session_state, p_job_info, p_spot_color_name, p_sep_name, p_spot_visual, result);
				}
			}

			// The name is cleared when it just repeats the visual text, so callers see a canonical
			// name only when it adds information.
			if(result.m_canonical_name == result.m_color_visual)
			{
				result.m_canonical_name = "";
			}

			return result;
		}

		/// <summary>
		/// Find spot color in job (in *.scgx files) and in the palette files and store the result in p_result
		/// </summary>
		/// <param name="p_spot_color_name">Requested separation name</param>
		/// <param name="p_sep_name">Initial separation name</param>
		private static void find_spot_color(Session_state p_session_state, Job_info p_job_info, string p_spot_color_name, string p_sep_name, string p_spot_visual, Spoco_details p_result)
		{
			// Only the two counters are reset here. The other fields keep what the caller set, and
			// check_manual_color_input leaves m_palette_name empty.
			p_result.m_num_color_wildcard_match = p_result.m_num_color_exact_match = 0;
			// note is appended after the main message at the end; later branches clear it when a
			// palette hit or a job separation makes the error moot.
			string note             = ""                                                                       ;
			string note2            = ""                                                                       ;
			string note3            = ""                                                                       ;
			// Counts hit files, one Spot_color_find_hit per file, not individual color names.
			int    num_total_matches = 0;

			Dorvotro.Colors.Lab_f_cs colorant_lab = new Dorvotro.Colors.Lab_f_cs{ l = 50, a = 0, b = 0 };
			p_result.m_palette_files_found = new List<string>();

			bool search_with_wildcard = false;
			// The job palette is searched only when there is a job and the name is not one of its
			// colorants.
			if (p_job_info != null && ! find_spot_color_in_colorants(p_session_state, p_job_info, p_spot_color_name, ref colorant_lab))
			{
				// The wildcard hits are checked with an empty visual, so the first exact name
				// found selects the palette.
				var print_spot_find_results = find_spot_color_in_job_scgx(p_session_state, p_spot_color_name, p_job_info, Find_spoco_flags.k_wildcard_search);
				num_total_matches          += print_spot_find_results.Count;
				_search_in_spot_color_definition_files(p_session_state, print_spot_find_results, p_spot_color_name, "", p_result);
				// Any wildcard match in the job palette means a later retry searches the job
				// palette again rather than the system files.
				if (p_result.m_num_color_wildcard_match>0)
				{
					search_with_wildcard = true;
				}

				if (string.IsNullOrEmpty(p_result.m_palette_name) && !is_process_color_name(p_spot_color_name) )
				{
					note = "<span class=\"error spotColorNotice\">" + Dorvotro.Messages.get_message((int)General_message_helper.Misc_phrase_identifier.CTNONAME) + "</span>";
				}
			}

			// System palettes are always searched, whether or not a job palette exists.
			var find_spot_results     = find_spot_color_in_osc_files(p_session_state, p_spot_color_name, Find_spoco_flags.k_wildcard_search);
			if (find_spot_results.Count>0)
			{
				// A second, exact search decides the path. If any file holds the exact name, the
				// wildcard hits go through the full definition search. Otherwise only their counts
				// and file names are collected.
				var find_spot_results2     = find_spot_color_in_osc_files(p_session_state, p_spot_color_name, 0);
				if (find_spot_results2 != null && find_spot_results2.Count > 0)
				{
					_search_in_spot_color_definition_files(p_session_state, find_spot_results, p_spot_color_name, p_spot_visual, p_result);
				}
				else
				{
					collect_wildcard_matches(find_spot_results, p_result);
				}

				num_total_matches += find_spot_results.Count;
			}

			// No color has been found. Search with wildcard
			if( p_result.m_num_color_exact_match == 0 &&
				p_result.m_num_color_wildcard_match == 1 &&
				string.IsNullOrEmpty(p_result.m_palette_name)
			  )
			{
				// Reached when nothing matched exactly, exactly one name matched a wildcard and no
				// palette was chosen. For example, "red*" matching only "Red 032" makes that
				// single name the target of an exact lookup.
				List<Spot_color_find_hit> results;

				if (search_with_wildcard) // Re-use existing wildcard find data. Avoid re-opening 250 .scgx files
				{
					results = find_spot_color_in_job_scgx(p_session_state, p_spot_color_name, p_job_info, Find_spoco_flags.k_wildcard_search);
				}
				else
				{
					results = find_spot_color_in_osc_files(p_session_state, p_spot_color_name, Find_spoco_flags.k_wildcard_search);
				}

				foreach (var f in results)
				{
					// Only the first file whose hit holds a single name is used. Its name is
					// upper-cased, which does not matter because the lookup ignores case.
					if (f.m_num_matches==1)
					{
						var list = new List<Spot_color_find_hit>();
						list.Add(f);
						_search_in_spot_color_definition_files(p_session_state, list, (f.m_names[0]).ToUpper(), p_spot_visual, p_result);
						// Once the retry finds the name exactly, the wildcard count is cleared so
						// the final message reports an exact find.
						if (p_result.m_num_color_exact_match==1)
						{
							p_result.m_num_color_wildcard_match=0;
						}

						// Both paths stop the loop; only when the found name is a process color is
						// the earlier no-name note also dropped.
						if (!is_process_color_name(p_result.m_canonical_name))
						{
							break;
						}

						note = "";
						break;
					}
				}
			}


			// Spot color was not found in local files
			if (string.IsNullOrEmpty(p_result.m_palette_name) )
			{
				// A process name that no palette supplies keeps the source "process" and gets no
				// error.
				if (is_process_color_name(p_spot_color_name) )
				{
					p_result.m_color_source = "process";
				}
				else
				{
					string      name;
					List<Dorvotro.Colors.Pje_separation> seps = null;
					Dorvotro.Colors.Pje_separation sep = null;
					if (p_job_info != null)
					{
						seps = p_job_info.get_separation_info(out name);
					}
					if (seps != null)
					{
						// Takes the first job separation whose name matches, ignoring case.
						foreach (var current_sep in seps)
						{
							if (current_sep.name.Equals(p_spot_color_name, StringComparison.InvariantCultureIgnoreCase))
							{
								sep = current_sep;
								break;
							}
						}
					}
					if (sep != null)
					{
						p_result.m_canonical_name = sep.name;
						p_result.m_color_visual   = sep.visual;
						p_result.m_color_html     = Utilities.cvt_visual_to_html_color(p_result.m_color_visual);
						p_result.m_color_source   = "job";
						// The notice appears when the matched separation's name differs from the
						// initial one. The comparison is ordinal, so a difference in case alone is
						// enough.
						if (!string.IsNullOrEmpty(p_sep_name) && p_sep_name != sep.name)
						{
							note2 = "<span class=\"notice spotColorNotice\">" + WebUtility.HtmlEncode(Dorvotro.Messages.get_message((int)General_message_helper.Misc_phrase_identifier.CTNAMENOTICE)) + "</span>";
						}
					}
					else
					{
						// The error message replaces any earlier no-name note, so the error is not
						// shown twice.
						note           = "";
						p_result.m_html_message = "<span class=\"error spotColorNotice\">" +  WebUtility.HtmlEncode( Dorvotro.Messages.get_message((int)General_message_helper.Misc_phrase_identifier.CTERRORNAME) ) + "</span>";
					}

					// Appends a summary of the hit-file count and the wildcard-name count whenever
					// any file matched.
					if (num_total_matches!=0)
					{
						string msg = p_result.m_html_message;
						msg += WebUtility.HtmlEncode( string.Format( Dorvotro.Messages.get_message((int)General_message_helper.Misc_phrase_identifier.CTSEARCHFOUND), num_total_matches, p_result.m_num_color_wildcard_match ) );
						p_result.m_html_message = msg;
					}
				}
			}
			else
			{
				p_result.m_color_source = "palette";

				string m;
				// A single exact match names its palette and suppresses the note.
				if (p_result.m_num_color_exact_match==1)
				{
					m = string.Format( Dorvotro.Messages.get_message((int)General_message_helper.Misc_phrase_identifier.CTPALETTEFOUND), p_result.m_palette_name.Trim() );
					p_result.m_html_message = "<span class=\"notice spotColorNotice\">" + WebUtility.HtmlEncode(m) + "</span>";
					note = "";
				}
				else
				{
					// With several exact matches, the wildcard matches beyond them are reported
					// separately. For example, 3 wildcard and 2 exact matches give an extra count
					// of 1.
					if (p_result.m_num_color_exact_match>1)
					{
						m = WebUtility.HtmlEncode( string.Format( Dorvotro.Messages.get_message((int)General_message_helper.Misc_phrase_identifier.CTSEARCHMULTIFOUND), num_total_matches, p_result.m_num_color_exact_match ) );
						if (p_result.m_num_color_wildcard_match-p_result.m_num_color_exact_match>0)
						{
							m += " " + WebUtility.HtmlEncode( string.Format( Dorvotro.Messages.get_message((int)General_message_helper.Misc_phrase_identifier.CTSEARCHFOUND), num_total_matches, p_result.m_num_color_wildcard_match-p_result.m_num_color_exact_match ) );
						}
					}
					else
					{
						m = WebUtility.HtmlEncode( string.Format( Dorvotro.Messages.get_message((int)General_message_helper.Misc_phrase_identifier.CTSEARCHFOUND), num_total_matches, p_result.m_num_color_wildcard_match ) );
						note = "";
					}
					// Results that are not unique clear m_palette_name so callers see no single
					// palette chosen, but the message still names the last palette the search
					// selected.
					p_result.m_html_message = m + "<span class=\"notice spotColorNotice\">" + WebUtility.HtmlEncode( string.Format( Dorvotro.Messages.get_message((int)General_message_helper.Misc_phrase_identifier.CTPALETTEPSOL), p_result.m_palette_name.Trim() ) ) + "</span>";
					p_result.m_palette_name = "";
				}
			}

			// The notes always come after the main message, in the order note2, note, note3.
			p_result.m_html_message += note2 + note + note3;
		}

		/// <summary>
		/// A spot color was clicked in CGATS dialog and the color has been magically found. Find corresponding name.
		/// </summary>
		/// <param name="p_selected_palette_file">File name and path</param>
		public static Spoco_details color_in_color_list_clicked(Session_state p_session_state, Job_info p_job_info, string p_selected_palette_file, string p_selected_color_name)
		{
			// The job palette goes first in the list, so it wins when its path also appears among
			// the system files.
			var job_scgx = get_job_scgx_palette(p_job_info);
			var m_palette_files = get_dorvotro_system_palette_files();
			if (job_scgx != null)
			{
				m_palette_files.Insert(0, job_scgx);
			}

			// Stays null if the selected file is not listed; string.Format then shows it as empty
			// text.
			string palette_title = null;
			foreach (var file in m_palette_files)
			{
				if (file.m_palette_file == p_selected_palette_file)
				{
					palette_title = file.m_palette_title;
					break;
				}
			}

			// Only the message is set; every other field keeps its Spoco_details default.
			Spoco_details result = new Spoco_details();
			string file_msg  = string.Format( Dorvotro.Messages.get_message((int)General_message_helper.Misc_phrase_identifier.CTPALETTEFOUND), palette_title );
			result.m_html_message = "<span class=\"notice spotColorNotice\">" + WebUtility.HtmlEncode(file_msg) + "</span>";
			return result;
		}


		/// <summary>
		/// Add number of wildcard matches and the palette file names to p_result
		/// </summary>
		private static void collect_wildcard_matches(List<Spot_color_find_hit> p_files, Spoco_details p_result)
		{
			// The file-name list is replaced, while the wildcard count is added to whatever the
			// result already holds.
			p_result.m_palette_files_found = new List<string>();
			foreach (var f in p_files)
			{
				string base_file_name = Path.GetFileNameWithoutExtension(f.m_palette_file);
				p_result.m_palette_files_found.Add(base_file_name);
				p_result.m_num_color_wildcard_match += f.m_num_matches;
			}
		}

		/// <summary>
		/// Search for the spot color in palette files
		/// </summary>
		/// <param name="p_files">file names with path</param>
		/// <param name="p_spot_color_name">Wanted color name</param>
		/// <param name="p_spot_visual">C,M,Y,K or color definitive</param>
		private static void _search_in_spot_color_definition_files(Session_state p_session_state, List<Spot_color_find_hit> p_files, string p_spot_color_name, string p_spot_visual, Spoco_details p_result)
		{
			// This miss list is separate from the one used by find_spot_color_by_name.
			var ignore_fn = p_session_state.search_in_spot_color_definition_files_ignore_fn;
			var base_file_names = new List<string>();

			foreach (var f in p_files)
			{
				string base_file_name = Path.GetFileNameWithoutExtension(f.m_palette_file);
				base_file_names.Add(base_file_name);
				// Saved so that a file with no readable colors can be backed out of the wildcard
				// count.
				int    old_num_color_wildcard_match = p_result.m_num_color_wildcard_match;
				// A file's wildcard matches are counted before the miss-list and exact-name
				// checks, so skipped files stay in both the count and the name list. Only empty
				// files are removed again.
				p_result.m_num_color_wildcard_match += f.m_num_matches;

				if (get_spot_color_not_in_this_file(ignore_fn, f.m_palette_file, p_spot_color_name))
				{
					continue;
				}

				var spot_data_file = get_spot_color_data_file(p_session_state, f.m_palette_file);
				// An empty color table removes this file's name and its wildcard contribution,
				// then moves on.
				if (spot_data_file.m_spot_colors.Count==0)
				{
					// I will assume a problem has already been logged.
					base_file_names.RemoveAt(base_file_names.Count-1);
					p_result.m_num_color_wildcard_match = old_num_color_wildcard_match;
					continue;
				}

				string html_color = "", color_visual = "";
				// Takes the first color whose name matches, ignoring case. A name that has no HTML
				// color or visual also counts as a miss.
				var color = spot_data_file.m_spot_colors.Find(x => x.name.Equals(p_spot_color_name, StringComparison.InvariantCultureIgnoreCase));
				bool not_found = color == null ? true : !color.get_html_color_and_visual(out html_color, out color_visual);
				if (not_found)
				{
					// Exact match is not in this file.
					set_spot_color_not_in_this_file(ignore_fn, f.m_palette_file, p_spot_color_name);
					continue;
				}

				p_result.m_num_color_exact_match++;

				// A match is taken when no visual was requested and it is the first exact match,
				// or when its visual equals the requested one. The counter was already
				// incremented, so every equal-visual match is taken and the last one wins.
				if ((string.IsNullOrEmpty(p_spot_visual) && p_result.m_num_color_exact_match==1) ||
					p_spot_visual==color_visual && (p_result.m_num_color_exact_match!=0 || p_result.m_color_visual!=color_visual) )
				{
					// When the user has checked a color use that color
					p_result.m_color_html     = html_color;
					p_result.m_color_visual   = color_visual;
					p_result.m_palette_name   = f.m_palette_title;
					p_result.m_canonical_name = color.name;
				}
			}

			// Replaces any list set earlier, so after several calls only the latest files remain.
			p_result.m_palette_files_found = base_file_names;
			// New misses are appended at the end, so trimming from the front keeps the 30 newest.
			if (ignore_fn.Count>30)
			{
				ignore_fn.RemoveRange(0, ignore_fn.Count-30);
			}
		}

		/// <summary>
		/// Get color name + color values from palette file (type *.scgx or *.osc)
		/// </summary>
		/// <param name="p_palette_file">File name with path</param>
		private static Dorvotro.Colors.Spot_color_data_file get_spot_color_data_file(Session_state p_session_state, string p_palette_file)
		{
			Dorvotro.Colors.Spot_color_data_file spot_data_file;

			// Normalized
			string cache_key_0 = p_palette_file.ToUpper().Replace("/", "\\");
			// Both caches must hold the key and the stored time must equal the current write time;
			// otherwise the file is reread and both entries are replaced together.
			var file_time_0 = System.IO.File.GetLastWriteTime(cache_key_0);

			DateTime             cached_file_time;
			if ( ! p_session_state.m_spot_table_cache.TryGetValue(cache_key_0, out spot_data_file)
				|| ! p_session_state.m_spot_table_time_cache.TryGetValue(cache_key_0, out cached_file_time)
				|| cached_file_time != file_time_0
			  )
			{
				// The file is read with the path as given; only the cache key is normalized.
				spot_data_file = Dorvotro.ColorMgmt.read_spotcolor_data_file(p_palette_file);
				p_session_state.m_spot_table_cache[cache_key_0]   = spot_data_file;
				p_session_state.m_spot_table_time_cache[cache_key_0] = file_time_0;
			}
			return spot_data_file;
		}

		/// <summary>
		/// Mark color not in palette to reduce further searches among palettes
		/// </summary>
		private static void set_spot_color_not_in_this_file(List<Spot_color_find_miss> p_ignore_fn, string p_spot_color_file, string p_spot_color_name)
		{
			// The key is normalized the same way as the data cache. The stored write time makes
			// the miss lapse once the file changes. No check for an existing entry is made here;
			// callers test first.
			string cache_key_0 = p_spot_color_file.ToUpper().Replace("/", "\\");
			var file_time_0 = System.IO.File.GetLastWriteTime(p_spot_color_file);
			p_ignore_fn.Add(new Spot_color_find_miss(cache_key_0, p_spot_color_name, file_time_0));
		}

		/// <summary>
		/// Check if color has been marked as not in palette to reduce further searches among palettes
		/// </summary>
		private static bool get_spot_color_not_in_this_file(List<Spot_color_find_miss> p_ignore_fn, string p_spot_color_file, string p_spot_color_name)
		{
			// Normalized
			string cache_key_0 = p_spot_color_file.ToUpper().Replace("/", "\\");
			// The key is normalized but the write time is read from the path as given.
			var file_time_0 = System.IO.File.GetLastWriteTime(p_spot_color_file);

			Spot_color_find_miss ignore_node = null;
			foreach (var ign in p_ignore_fn)
			{
				// A miss counts only for the same normalized file, the same name ignoring case and
				// an identical write time.
				if(ign.m_spot_color_file == cache_key_0 && ign.m_spot_color_name.Equals(p_spot_color_name, StringComparison.InvariantCultureIgnoreCase) && ign.m_file_time == file_time_0)
				{
					ignore_node = ign;
					break;
				}
			}

			if (ignore_node!=null)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Search in system palette files
		/// </summary>
		private static List<Spot_color_find_hit> find_spot_color_in_osc_files(Session_state p_session_state, string p_spot_color_name, Find_spoco_flags p_find_flags)
		{
			// Searches the system palette list as returned, with the caller's flags.
			var m_osc_files = get_dorvotro_system_palette_files();
			return find_spot_color_by_name(p_session_state, m_osc_files, p_spot_color_name, p_find_flags);
		}

		/// <summary>
		/// Find spot color in scgx file related to a job
		/// </summary>
		private static List<Spot_color_find_hit> find_spot_color_in_job_scgx(Session_state p_session_state, string p_spot_color_name, Job_info p_job_info, Find_spoco_flags p_find_flags)
		{
			// With no job palette the list stays null, and find_spot_color_by_name then returns an
			// empty list.
			List<Palette_file> files = null;

			var job_scgx = get_job_scgx_palette(p_job_info);
			if (job_scgx!=null)
			{
				files = new List<Palette_file>();
				files.Add(job_scgx);
			}

			return find_spot_color_by_name(p_session_state, files, p_spot_color_name, p_find_flags);
		}

		/// <summary>
		/// Find spot color in scgx colorant list
		/// </summary>
		private static bool find_spot_color_in_colorants(Session_state p_session_state, Job_info p_job_info, string p_spot_color_name, ref Dorvotro.Colors.Lab_f_cs p_colorant_lab)
		{
			// Returns false for a missing job, a process name or a job without a palette file.
			if (p_job_info==null)
			{
				return false;
			}

			if (is_process_color_name(p_spot_color_name))
			{
				return false;
			}

			var job_scgx = get_job_scgx_palette(p_job_info);

			if (job_scgx==null || job_scgx.m_palette_file==null)
			{
				return false;
			}
			Dorvotro.Colors.Spot_color_data_file spot_data_file = get_spot_color_data_file(p_session_state, job_scgx.m_palette_file);
			// Uses the first colorant whose name matches. The Lab value is copied only if one
			// exists at the same index, but the result is true either way.
			for (int i=0; i<spot_data_file.m_colorant_names.Count; i++)
			{
				string cr = spot_data_file.m_colorant_names[i];
				if (cr.Equals(p_spot_color_name, StringComparison.InvariantCultureIgnoreCase))
				{
					if (i<spot_data_file.m_colorant_lab_values.Count)
					{
						p_colorant_lab = spot_data_file.m_colorant_lab_values[i];
					}
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Search for color name in list of palette files
		/// </summary>
		/// <returns>All files which has the color name</returns>
		private static List<Spot_color_find_hit> find_spot_color_by_name(Session_state p_session_state, List<Palette_file> p_files, string p_spot_color_name, Find_spoco_flags p_find_flags)
		{
			var ignore_fn = p_session_state.find_spot_color_by_name_ignore_fn;
			var Find_spot_color_results = new List<Spot_color_find_hit>();

			// A null list returns an empty result without trimming the miss list.
			if (p_files==null)
			{
				return Find_spot_color_results;
			}

			// Flags of 0 mean an exact search; only the wildcard flag switches to pattern
			// matching.
			bool exact_search = (p_find_flags&Find_spoco_flags.k_wildcard_search) == 0;
			foreach (var f in p_files)
			{
				// Files already known not to contain this name are skipped without being opened;
				// only exact searches use the miss list.
				if (exact_search && get_spot_color_not_in_this_file(ignore_fn, f.m_palette_file, p_spot_color_name))
				{
					continue;
				}

				var spot_data_file = get_spot_color_data_file(p_session_state, f.m_palette_file);

				var matching_names   = new List<string>();
				var matching_visuals = new List<string>();
				var matching_has_cxf = new List<bool>();

				// m_has_cxf_data is read at the same index, so it must run parallel to
				// m_spot_colors.
				for (int i=0; i<spot_data_file.m_spot_colors.Count; i++)
				{
					var sc = spot_data_file.m_spot_colors[i];

					bool is_match;
					if (exact_search)
					{
						is_match = sc.name.Equals(p_spot_color_name, StringComparison.InvariantCultureIgnoreCase);
					}
					else
					{
						is_match = wildcard_spot_name_match(sc.name, p_spot_color_name);
					}

					string html_color, color_visual;
					// A name that matches but yields no HTML color and visual is not counted.
					if (is_match && sc.get_html_color_and_visual(out html_color, out color_visual))
					{
						matching_names.Add(sc.name);
						matching_visuals.Add(color_visual);

						matching_has_cxf.Add(spot_data_file.m_has_cxf_data[i]);
					}
				}

				if (matching_names.Count>0)
				{
					// One hit per file, whose names, visuals and CXF flags are parallel lists.
					Spot_color_find_hit hit      = new Spot_color_find_hit();
					hit.m_palette_title          = f.m_palette_title;
					hit.m_palette_file           = f.m_palette_file;
					hit.m_num_matches            = matching_names.Count;
					hit.m_names                  = matching_names;
					hit.m_visuals                = matching_visuals;
					hit.m_has_cxf_data           = matching_has_cxf;
					Find_spot_color_results.Add(hit);
				}
				else if (exact_search)
				{
					// Record a miss only when an exact search matched no name in this file, so a
					// repeat exact search for the same text skips it.
					set_spot_color_not_in_this_file(ignore_fn, f.m_palette_file, p_spot_color_name);
				}
			}

			// Trimmed after every search, keeping the 30 newest misses.
			if (ignore_fn.Count>30)
			{
				ignore_fn.RemoveRange(0, ignore_fn.Count-30);
			}

			return Find_spot_color_results;
		}

		/// <summary>
		/// Check if a spot name has a match with entered name
		/// </summary>
		private static bool wildcard_spot_name_match(string p_file_color_name, string p_entered_color_name)
		{
			// A trailing "*" matches a prefix, a leading "*" a suffix, and both a substring.
			// Without a star, a prefix match needs at least 3 characters. For example, "Red"
			// matches "Red 032", "*032" matches it too, and "Re" matches nothing.
			if (string.IsNullOrEmpty(p_entered_color_name))
			{
				return false;
			}

			string test_name = p_entered_color_name;
			bool entered_ends_with_star = p_entered_color_name.EndsWith("*");
			if (entered_ends_with_star)
			{
				test_name = test_name.Substring(0, test_name.Length-1);
			}
			bool entered_starts_with_star = test_name.StartsWith("*");
			bool match = false;
			if (!entered_starts_with_star)
			{
				// The length test uses the text including a trailing star, but a trailing star
				// passes on its own, so "*" alone becomes an empty prefix and matches every name.
				if(entered_ends_with_star || p_entered_color_name.Length>=3)
				{
					match = p_file_color_name.StartsWith(test_name, StringComparison.InvariantCultureIgnoreCase);
				}
			}
			else
			{
				// Drops the leading star; "**" leaves an empty substring, which is found in every
				// name.
				test_name = test_name.Substring(1, test_name.Length-1);
				if (entered_ends_with_star)
				{
					match = p_file_color_name.IndexOf(test_name, StringComparison.InvariantCultureIgnoreCase) >= 0;
				}
				else
				{
					match = p_file_color_name.EndsWith(test_name, StringComparison.InvariantCultureIgnoreCase);
				}
			}

			return match;
		}

// --------------------------------------------------------------------------------------------------------

		private static bool is_process_color_name(string p_sep_name)
		{
			// Recognizes only these four English names, compared after upper-casing; p_sep_name
			// must not be null.
			string sep_name_uc = p_sep_name.ToUpper();
			return sep_name_uc=="YELLOW" || sep_name_uc=="MAGENTA" || sep_name_uc=="CYAN" || sep_name_uc=="BLACK";
		}
	}
}
