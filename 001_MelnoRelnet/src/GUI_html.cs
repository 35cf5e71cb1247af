/*
 * Builds HTML fragments for a job or queue settings window by string concatenation: a page
 * position panel, a separation selection panel and a workflow panel for soft-proofing,
 * certification and e-mail notification. Each panel reads current values through JT getters and
 * shows or hides controls according to Queue_capabilities and session privileges. Shared helpers
 * emit select and option tags, a click-to-open detail popup and a scrollable table with a pinned
 * header copy. Deep zoom preview rendering is started in the background through an external
 * maintenance executable. Job flags plus a content hash decide whether an image is current,
 * already being produced or failed. A view bag lists each job separation with its replacement
 * color and printed state.
 */
using Dorvotro;
using Dorvotro.Colors;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Security.Principal;
using System.Web;
using System.Web.UI;
using System.Web.Script.Serialization;
using System.Text;
using System.Linq;

namespace MelnoRel.net
{
	public partial class GUI
	{
		/// <summary>
		/// Returns one table. A row whose capability is off is still emitted but styled
		/// visibility:hidden, so it keeps its space and the column layout stays aligned. The rows
		/// hold centering, mirroring, two-sided printing and four odd/even offset rows.
		/// </summary>
		private static string echo_setwin_page_pos_html(Session_selected_units p_units, Job_info p_job_info, Queue_info p_queue_info, Queue_capabilities p_cap)
		{
			// Every control in this panel calls the same client callback, tagged 'setwinPagePos'.
			string l_callback = "setPreviewData('setwinPagePos')";
			string l_sel_center = JT.get_param_center_mode (p_job_info, p_queue_info);
			Two_sided_mode l_two_sided_mode = JT.get_param_two_sided_mode (p_job_info, p_queue_info);
			bool l_layout_mirror = JT.get_param_layout_mirror_mode (p_job_info, p_queue_info);
			// This value is used as a CSS class on the offset labels, not as an HTML attribute.
			// The numeric fields get the enabled flag separately through their helper.
			string l_disable_attr = l_two_sided_mode.m_enabled ? "" : "disabled";
			string l_html = null;
			l_html += "<table border=\"0\" class=\"setwin_Bottom_Table\">";
			l_html += "<tr" + (p_cap.m_can_center ? "" : " style=\"visibility:hidden;\"") + ">" +
					  "<td>" + Messages.get_message(134851867) + " :</td>" +
					  "<td colspan=\"2\">";
			l_html += "<select type=\"radio\" class=\"setwin_Textinput\" name=\"lp_center\" id=\"lp_center\" onclick=\"" + l_callback + "\">";
			l_html += gen_option_tag (l_sel_center, "center_none", Messages.get_message(134851875));
			// center_all is only listed when height centering is possible. If the stored value is
			// center_all and the option is absent, no option is marked selected.
			if (p_cap.m_can_center_height)
				l_html += gen_option_tag (l_sel_center, "center_all", Messages.get_message(134851883));
			l_html += gen_option_tag (l_sel_center, "center_width", Messages.get_message(134851891));
			l_html += "</select></td><td></td>";
			l_html += "</tr><tr" + (p_cap.m_can_mirror ? "" : " style=\"visibility:hidden;\"") + ">" +									// Mirror image
					  "<td><input type=\"checkbox\" name=\"lp_mirror\" id=\"lp_mirror\" onclick=\"" + l_callback + "\"" + (l_layout_mirror ? " checked=\"checked\"" : "") + " /></td>" +
					  "<td colspan=\"3\"><label for=\"lp_mirror\">" + Messages.get_message(134851899) + "</label></td>";
			// toogglePositionOptions runs before the preview callback, so the offset rows are
			// toggled on the client before the preview data is sent.
			l_html += "</tr><tr" + (p_cap.m_can_two_sided_printing ? "" : " style=\"visibility:hidden;\"") + ">" +							// Two-sided printing
					  "<td><input type=\"checkbox\" name=\"lp_2sided\" id=\"lp_2sided\" onclick=\"toogglePositionOptions();" + l_callback + "\"" + (l_two_sided_mode.m_enabled ? " checked=\"checked\"" : "") + "/></td>" +
					  "<td colspan=\"3\"><label for=\"lp_2sided\">" + Messages.get_message(134851979) + "</label></td>";
			// First of four rows with ids pos_row1 to pos_row4. The leading empty cell spans all
			// four rows, and the odd-page label spans the two rows holding its Y and X offsets.
			l_html += "</tr><tr" + (p_cap.m_can_two_sided_printing ? "" : " style=\"visibility:hidden;\"") + " id=\"pos_row1\">" +
					  "<td rowspan=\"4\"></td>" +           /* output position */
					  "<td rowspan=\"2\"><label for=\"ts_odd_top\" class=\"" + l_disable_attr + "\">" + Messages.get_message(134851987) + "</label></td>" + // Odd page position
					  "<td style=\"text-align:right; white-space:nowrap\"><label for=\"ts_odd_top\" class=\"" + l_disable_attr + "\">" + Messages.get_message(134852003) + ": </label> ";  // Y-offset
			// The helper gets the stored offset, the unit chosen in this session, the enabled flag
			// and the field id. The string concatenated next closes the cell this row left open.
			l_html += echo_numeric_field_with_unit_selector (l_two_sided_mode.m_offset_y_odd, p_units.m_offset_y_odd, l_two_sided_mode.m_enabled, "ts_odd_top", "</td><td>");
			l_html += "</td></tr><tr" + (p_cap.m_can_two_sided_printing ? "" : " style=\"visibility:hidden;\"") + " id=\"pos_row2\">" +
					  "<td style=\"text-align:right; white-space:nowrap\"><label for=\"ts_odd_left\" class=\"" + l_disable_attr + "\">" + Messages.get_message(134852011) + ": </label> ";  // X-offset
			l_html += echo_numeric_field_with_unit_selector (l_two_sided_mode.m_offset_x_odd, p_units.m_offset_x_odd, l_two_sided_mode.m_enabled, "ts_odd_left", "</td><td>");
			// The even-page rows reuse the same Y and X offset messages as the odd-page rows and
			// differ only in field ids and stored values.
			l_html += "</td></tr><tr" + (p_cap.m_can_two_sided_printing ? "" : " style=\"visibility:hidden;\"") + " id=\"pos_row3\">" +
					  "<td rowspan=\"2\"><label for=\"ts_even_top\" class=\"" + l_disable_attr + "\">" + Messages.get_message(134851995) + "</label></td>" +  	// Even page position
					  "<td style=\"text-align:right; white-space:nowrap\"><label for=\"ts_even_top\" class=\"" + l_disable_attr + "\">" + Messages.get_message(134852003) + ": </label> ";  	// Y-offset
			l_html += echo_numeric_field_with_unit_selector (l_two_sided_mode.m_offset_y_even, p_units.m_offset_y_even, l_two_sided_mode.m_enabled, "ts_even_top", "</td><td>");
			l_html += "</td></tr><tr" + (p_cap.m_can_two_sided_printing ? "" : " style=\"visibility:hidden;\"") + " id=\"pos_row4\">" +
					  "<td style=\"text-align:right; white-space:nowrap\"><label for=\"ts_even_left\" class=\"" + l_disable_attr + "\">" + Messages.get_message(134852011) + ": </label> ";  	// X-offset
			l_html += echo_numeric_field_with_unit_selector (l_two_sided_mode.m_offset_x_even, p_units.m_offset_x_even, l_two_sided_mode.m_enabled, "ts_even_left", "</td><td>");
			l_html += "</td></tr>";
			l_html += "</table>";

			return l_html;
		}

		/// <summary>
		/// Builds the separation panel: an optional invert checkbox and, when separation selection
		/// is supported, a master checkbox with dependent checkboxes for single inks, ink
		/// combinations, ALL, SPOT and print-gray. Checked state comes from the stored separation
		/// list.
		/// </summary>
		private static string echo_setwin_page_sep_html(Job_info p_job_info, Queue_info p_queue_info, Queue_capabilities p_cap)
		{
			string l_callback = "setPreviewData('setwinPageSep')";
			bool l_invert_mode = JT.get_param_layout_invert_mode(p_job_info, p_queue_info);
			string[] l_layout_sep = JT.get_param_layout_sep_select (p_job_info, p_queue_info);
			Dictionary<string, string> l_sep_checked = new Dictionary<string, string> ();
			// Maps each known separation name to a checked attribute or an empty string. The
			// lookups below index C, M, Y, K, SPOT, CMY, CMYK, the pairs, ALL and PRINTGRAY
			// directly, so each must be in known_sep_select or a KeyNotFoundException is thrown.
			foreach (string sep_name in JT.known_sep_select) {
				if (Array.IndexOf (l_layout_sep, sep_name) >= 0)
					l_sep_checked [sep_name] = " checked=\"checked\"";
				else
					l_sep_checked [sep_name] = "";
			}

			string l_all_sep_hasht = "";
			string l_all_sep_deps_str = "";
			string l_all_sep_deps_hasht = "";
			string l_cmyk_sep_deps_str = "";
			string l_cmyk_sep_deps_hasht = "";

			// The master checkbox is checked unless the selection is exactly ["ALL"]. Only in that
			// case are the dependent checkboxes and their labels disabled. For example, ["C","K"]
			// and ["ALL","SPOT"] give a checked master, and ["ALL"] gives an unchecked master. An
			// empty array also gives a checked master, and the Length test keeps [0] from being
			// read.
			if (l_layout_sep.Length != 1 || l_layout_sep [0] != "ALL") {
				l_all_sep_hasht = "checked=\"checked\"";
			} else {
				l_all_sep_deps_str = " disabled=\"disabled\"";
				l_all_sep_deps_hasht = "disabled";
			}
			// Print-gray is disabled when none of the single inks C, M, Y, K or SPOT is selected.
			// Combination entries such as CMY or CK do not count here.
			if (l_sep_checked ["C"] == "" && l_sep_checked ["M"] == "" && l_sep_checked ["Y"] == "" && l_sep_checked ["K"] == "" && l_sep_checked ["SPOT"] == "") {
				l_cmyk_sep_deps_str = " disabled=\"disabled\"";
				l_cmyk_sep_deps_hasht = "disabled";
			}

			string l_html = null;
			l_html += "<table border=\"0\" class=\"setwin_Bottom_Table\" id=\"setwin_sep_options\">";
			if (p_cap.m_can_invert_separations) {
				l_html += "<tr>" +
						  "<td><input type=\"checkbox\" name=\"lp_invert\" id=\"lp_invert\" onclick=\"" + l_callback + "\" " + (l_invert_mode ? " checked=\"checked\"" : "") + " /></td>" +
						  "<td colspan=\"6\"><label for=\"lp_invert\">" + Messages.get_message(134851907) + "</label></td>" +
						  "</tr>";
			}
			if (p_cap.m_can_separation_select) {
				// Shared attribute strings: the first goes on every dependent input, and the
				// second is the label class that greys out labels in the single-ALL case.
				string l_all_sep_deps_init = "type=\"checkbox\" " + l_all_sep_deps_str + " onclick=\"" + l_callback + "\"";
				string l_all_sep_deps_init_hasht = "class=\"" + l_all_sep_deps_hasht + "\"";
				string l_txt_C = Messages.get_message(134852043);
				string l_txt_M = Messages.get_message(134852051);
				string l_txt_Y = Messages.get_message(134852059);
				string l_txt_K = Messages.get_message(134852067);

				// The master checkbox runs the preview callback and then toggleSeparationOptions,
				// which is expected to switch the dependents on the client.
				l_html += "<tr>" +
						  "<td><input type=\"checkbox\" " + l_all_sep_hasht + " onclick=\"" + l_callback + ";toggleSeparationOptions();\" id=\"lp_hassep\" name=\"lp_hassep\" /></td>" +
						  "<td colspan=\"6\"><label for=\"lp_hassep\">" + Messages.get_message(134852035) + "</label></td>";
				// First grid row: the four single inks, then CMY and CMYK. Combination labels are
				// built by concatenating the localized single-ink letters.
				l_html += "</tr>" +
						  "<tr>" +
						  "<td></td>" +
						  "<td>" +
							  "<input " + l_all_sep_deps_init + " id=\"sep_c\"    name=\"sep_c\"    " + l_sep_checked ["C"] + "	/>" +
							  "<label for=\"sep_c\"	" + l_all_sep_deps_init_hasht + " >" + l_txt_C + "</label>" +
						  "</td>" +
						  "<td>" +
							  "<input " + l_all_sep_deps_init + " id=\"sep_m\"    name=\"sep_m\"    " + l_sep_checked ["M"] + "	/>" +
							  "<label for=\"sep_m\"	" + l_all_sep_deps_init_hasht + " >" + l_txt_M + "</label>" +
						  "</td>" +
						  "<td>" +
							  "<input " + l_all_sep_deps_init + " id=\"sep_y\"    name=\"sep_y\"    " + l_sep_checked ["Y"] + "	/>" +
						      "<label for=\"sep_y\"	" + l_all_sep_deps_init_hasht + " >" + l_txt_Y + "</label>" +
						  "</td>" +
						  "<td>" +
							  "<input " + l_all_sep_deps_init + " id=\"sep_k\"    name=\"sep_k\"    " + l_sep_checked ["K"] + "	/>" +
							  "<label for=\"sep_k\"	" + l_all_sep_deps_init_hasht + " >" + l_txt_K + "</label>" +
						  "</td>" +
						  "<td>" +
							  "<input " + l_all_sep_deps_init + " id=\"sep_cmy\"  name=\"sep_cmy\"  " + l_sep_checked ["CMY"] + "	/>" +
							  "<label for=\"sep_cmy\"	" + l_all_sep_deps_init_hasht + " >" + l_txt_C + l_txt_M + l_txt_Y + "</label>" +
						  "</td>" +
						  "<td>" +
							  "<input " + l_all_sep_deps_init + " id=\"sep_cmyk\" name=\"sep_cmyk\" " + l_sep_checked ["CMYK"] + "	/>" +
							  "<label for=\"sep_cmyk\"	" + l_all_sep_deps_init_hasht + " >" + l_txt_C + l_txt_M + l_txt_Y + l_txt_K + "</label>" +
						  "</td>";
				// Second grid row: the six two-ink pairs, labelled the same way from the
				// single-ink texts.
				l_html += "</tr>" +
						  "<tr>" +
						  "<td></td>" +
						  "<td>" +
							  "<input " + l_all_sep_deps_init + " id=\"sep_cm\"   name=\"sep_cm\"   " + l_sep_checked ["CM"] + " />" +
							  "<label for=\"sep_cm\"	" + l_all_sep_deps_init_hasht + " >" + l_txt_C + l_txt_M + "</label>" +
						  "</td>" +
						  "<td>" +
							  "<input " + l_all_sep_deps_init + " id=\"sep_cy\"   name=\"sep_cy\"   " + l_sep_checked ["CY"] + " />" +
							  "<label for=\"sep_cy\"	" + l_all_sep_deps_init_hasht + " >" + l_txt_C + l_txt_Y + "</label>" +
						  "</td>" +
						  "<td>" +
							  "<input " + l_all_sep_deps_init + " id=\"sep_ck\"   name=\"sep_ck\"   " + l_sep_checked ["CK"] + " />" +
							  "<label for=\"sep_ck\"	" + l_all_sep_deps_init_hasht + " >" + l_txt_C + l_txt_K + "</label>" +
						  "</td>" +
						  "<td>" +
							  "<input " + l_all_sep_deps_init + " id=\"sep_my\"   name=\"sep_my\"   " + l_sep_checked ["MY"] + " />" +
							  "<label for=\"sep_my\"	" + l_all_sep_deps_init_hasht + " >" + l_txt_M + l_txt_Y + "</label>" +
						  "</td>" +
						  "<td>" +
							  "<input " + l_all_sep_deps_init + " id=\"sep_mk\"   name=\"sep_mk\"   " + l_sep_checked ["MK"] + " />" +
							  "<label for=\"sep_mk\"	" + l_all_sep_deps_init_hasht + " >" + l_txt_M + l_txt_K + "</label>" +
						  "</td>" +
						  "<td>" +
							  "<input " + l_all_sep_deps_init + " id=\"sep_yk\"   name=\"sep_yk\"   " + l_sep_checked ["YK"] + " />" +
							  "<label for=\"sep_yk\"	" + l_all_sep_deps_init_hasht + " >" + l_txt_Y + l_txt_K + "</label>" +
						  "</td>";
				l_html += "</tr>";
				l_html += "<tr><td colspan=\"7\">&nbsp;</td>";
				l_html += "</tr>" +
						  "<tr>" +
						  "<td></td>" +
						  "<td colspan=\"6\">" +
							  "<input " + l_all_sep_deps_init + " id=\"sep_all\"  name=\"sep_all\"   " + l_sep_checked ["ALL"] + " />" +
							  "<label for=\"sep_all\"	" + l_all_sep_deps_init_hasht + " >" + Messages.get_message(134852019) + "</label>" +
						  "</td>";
				l_html += "</tr>" +
						  "<tr>" +
						  "<td></td>" +
						  "<td colspan=\"6\">" +
							  "<input " + l_all_sep_deps_init + " id=\"sep_spot\" name=\"sep_spot\"  " + l_sep_checked ["SPOT"] + " />" +
							  "<label for=\"sep_spot\"	" + l_all_sep_deps_init_hasht + " >" + Messages.get_message(134852027) + "</label>" +
						  "</td>";
				// Print-gray uses its own disable string, not l_all_sep_deps_init, so it follows
				// the single-ink rule above rather than the ALL rule.
				l_html += "</tr>" +
						  "<tr>" +
						  "<td></td>" +
						  "<td colspan=\"6\">" +
							  "<input type=\"checkbox\" " + l_cmyk_sep_deps_str + " onclick=\"" + l_callback + "\" id=\"sep_printgray\" name=\"sep_printgray\" " + l_sep_checked ["PRINTGRAY"] + "/>" +
							  "<label for=\"sep_printgray\" class=\"" + l_cmyk_sep_deps_hasht + "\">" + Messages.get_message(134852075) + "</label>" +
						  "</td>" +
						  "</tr>";
			}
			l_html += "</table>";

			return l_html;
		}

		/// <summary>
		/// Builds the workflow panel. It holds soft-proofing, certification when privileged and
		/// supported, e-mail notification with an event-selection popup, and a preview option that
		/// appears only when no job is given. As a side effect it resets and refills the session's
		/// list of shown notification events.
		/// </summary>
		private static string echo_setwin_page_wrk_html(Session_state p_session_state, Job_info p_job_info, Queue_info p_queue_info, Queue_capabilities p_cap)
		{
			string l_softproof_profile = JT.get_param_softproof_profile(p_job_info, p_queue_info);
			bool l_softproof_option = JT.get_param_softproof_option(p_job_info, p_queue_info);
			string l_softproof_valid = "";
			// Both attributes can be appended, so a stored option can render as checked yet
			// disabled when no profile is set.
			if (string.IsNullOrEmpty(l_softproof_profile))
				l_softproof_valid += " disabled=\"disabled\"";
			if (l_softproof_option)
				l_softproof_valid += " checked=\"checked\"";
			string l_html = null;
			l_html += "<table class=\"setwin_Bottom_Table\">" +
					  "<tr>" +
					  "<td><input type=\"checkbox\" id=\"gp_softproof\" name=\"gp_softproof\" " + l_softproof_valid + " /></td>" +
					  "<td colspan=\"2\"><label for=\"gp_softproof\">" + Messages.get_message(134851843) + "</label></td>";	// Enter soft-proofing mode
			// The certification row is only emitted for users with certify-edit privilege or in
			// super-user context, and only when the queue supports certification.
			if (p_session_state.m_has_privilege_certify_edit || p_session_state.m_is_super_user_context) {
				if (p_cap.m_can_certification) {
					bool l_gp_certif_disable = false;
					string l_grey_warning = null;
					// Each missing prerequisite sets the disable flag and adds a warning. Warnings
					// are joined with ";" and shown after the label in smaller text, for example
					// both missing gives "A;B".
					if (string.IsNullOrEmpty(JT.get_param_certify_job_print_object(p_job_info, p_queue_info))) {
						l_gp_certif_disable = true;
						l_grey_warning = Messages.get_message(134852795); // "no certificate selected"
					}
					bool is_measurement_auto = JT.get_param_is_automatic_measurement_on(p_job_info, p_queue_info);
					bool is_measurement_manual = JT.get_param_is_manual_measurement_on(p_job_info, p_queue_info);
					if (!is_measurement_auto && !is_measurement_manual) {
						l_gp_certif_disable = true;
						// The separator is only added when a first warning exists. Appending to a
						// null string in C# yields just the appended text.
						if (l_grey_warning != null)
							l_grey_warning += ";";
						l_grey_warning += Messages.get_message(134852811); // "no measurements selected"
					}
					string l_gp_certif_valid = l_gp_certif_disable ? "disabled=\"disabled\"" : "";
					if (JT.get_param_certify_job_option(p_job_info, p_queue_info))
						l_gp_certif_valid += " checked=\"checked\"";
					l_html += "</tr><tr>" +
					  "<td><input type=\"checkbox\" id=\"gp_cert\" name=\"gp_cert\" " + l_gp_certif_valid + " onchange=\"$('gp_certmin').disabled=!this.checked\" /></td>" +
					  "<td colspan=\"2\"><label for=\"gp_cert\">" + Messages.get_message(134851835) + "</label>" + (l_grey_warning != null ? (" <span style=\"font-size:smaller\">(" + l_grey_warning + ")</span>") : "") + "</td>";		// Create Certification
					l_html += "</tr><tr>";
					// The minimum-status select needs queue-control privilege and automatic
					// measurement. It is additionally disabled when the certify option itself is
					// off, even if the checkbox above is enabled.
					if (p_session_state.m_has_privilege_queue_control & is_measurement_auto) {
						if (!JT.get_param_certify_job_option(p_job_info, p_queue_info))
							l_gp_certif_disable = true;

						string l_certify_status_minimum;
						List<string> l_options_values = new List<string>();
						List<string> l_options_text_html = new List<string>();

						l_certify_status_minimum = JT.get_param_certify_status_minimum(p_job_info, p_queue_info);
						l_options_values.Add("GOOD");
						l_options_text_html.Add(Messages.get_message(134852763));
						l_options_values.Add("WARN");
						l_options_text_html.Add(Messages.get_message(134852771));
						// FAIL is only offered when it is already the stored minimum, so that
						// value can still show as selected. Otherwise the list is GOOD, WARN,
						// MISS.
						if (l_certify_status_minimum == "FAIL") {
							l_options_values.Add("FAIL");
							l_options_text_html.Add(Messages.get_message(134852779));
						}
						l_options_values.Add("MISS");
						l_options_text_html.Add(Messages.get_message(134852787));

						// The localized message is a format string. Its {0} is replaced by a cell
						// break plus the select, so text before the placeholder sits in one cell
						// and the select in the next.
						l_html += "<td></td><td>" + String.Format (Messages.get_message (134852755), "</td><td>" + gen_select_tag (l_certify_status_minimum, l_options_values, l_options_text_html, " id=\"gp_certmin\" name=\"gp_certmin\"" + (l_gp_certif_disable ? " disabled=\"disabled\"" : ""))) + "</td>";
					}
				}
			}

			string l_email_valid = "";
			// Notification is disabled when no SMTP server or system sender address is configured.
			// It is checked whenever a notification address is stored.
			if (JT.param_smtp_server == "" || JT.param_sys_email_addr == "")
				l_email_valid += "disabled=\"disabled\"";
			string email = JT.get_param_notification_email(p_job_info, p_queue_info);
			if (email != "")
				l_email_valid += "checked=\"checked\"";
			l_html += "</tr><tr>" +
					  "<td><input type=\"checkbox\" id=\"gp_notify\" name=\"gp_notify\" " + l_email_valid + " onclick=\"$('inptEmail').disabled=!this.checked;\" /></td>" +
					  "<td><label for=\"gp_notify\">" + Messages.get_message(134851851) + "</label></td>" +
					  "<td><input type=\"text\" id=\"inptEmail\" name=\"gp_notifyemail\" class=\"popWindowLargeInput\" value=\"" + WebUtility.HtmlEncode(email) + "\"" + (email == "" ? " disabled=\"disabled\"" : "") + " /></td>";
			OrderedDictionary notification_events = JT.get_param_notification_events_ex(p_job_info, p_queue_info);
			// Events named here are hidden unless already enabled, so an active event always stays
			// visible. Queues with a copies count hide the reconstruct events, and others hide the
			// print events.
			HashSet<string> reconstruct_event_hide_list = new HashSet<string>();
			reconstruct_event_hide_list.Add("fatal");
			reconstruct_event_hide_list.Add("copied_to_output_folder");
			reconstruct_event_hide_list.Add("copied_to_unknown_folder");
			if (!Global.g_oem_config.m_has_feature_scatterproof) reconstruct_event_hide_list.Add("added_to_scatterq");
			if (!p_cap.m_can_certification) reconstruct_event_hide_list.Add("requested_certification");
			if (p_cap.m_can_copies_count) {
				reconstruct_event_hide_list.Add("reconstruct_begin");
				reconstruct_event_hide_list.Add("reconstruct_end");
			} else {
				reconstruct_event_hide_list.Add("print_begin");
				reconstruct_event_hide_list.Add("print_end");
			}
			// Cleared before the loop, so after rendering it holds exactly the events that
			// received a checkbox in this output.
			p_session_state.m_offered_settings.m_shown_events.Clear();
			l_html += "</tr><tr>" +
					  "<td></td>" +
					  "<td>" + Messages.get_message(134852875) + "</td>" +
					  "<td>";
			String l_event_selection_html = "<div>" + Messages.get_message(134852891) + "</div>";
			string l_divider = "<div class=\"clearBoth\"></div><hr class=\"daintyDelim\" />";
			string l_next_divider = "";
			// Entries are cast to string keys and bool values. Any other types in the returned
			// dictionary throw InvalidCastException.
			foreach (DictionaryEntry entry in notification_events) {
				string event_name = (string) entry.Key;
				bool event_state = (bool) entry.Value;
				if (event_state || !reconstruct_event_hide_list.Contains(event_name)) {
					l_event_selection_html += l_next_divider; l_next_divider = "";
					p_session_state.m_offered_settings.m_shown_events.Add(event_name);
					string id = "notify_" + event_name;
					l_event_selection_html += "<div style=\"width:50%; float:left;\">";
					l_event_selection_html += "<input type=\"checkbox\" id=\"" + id + "\" name=\"" + id + "\"" + (event_state ? " checked=\"checked\"" : "") + " />&nbsp;<label for=\"" + id + "\">";
					l_event_selection_html += get_notification_event_label(event_name);
					l_event_selection_html += "</label></div>";
				}
				// A divider is queued after "fatal" or "all_events" even when that entry itself
				// was hidden. It is emitted before the next shown entry and then cleared, so at
				// most one divider appears per group.
				if (event_name == "fatal" || event_name == "all_events") l_next_divider = l_divider;
			}
			l_event_selection_html += "<div class=\"clearBoth\"></div>";
			// The checkbox list goes into a popup that stays open until its hide area is clicked,
			// because p_close_on_each_click is false.
			l_html += gen_detail_popup(l_event_selection_html, "centerSide", Messages.get_message(134852883), false);
			l_html += "</td>";
			// The preview option only appears for queue-level settings. JT is still asked for its
			// value with a null job.
			if (p_job_info == null) {
				l_html += "</tr><tr>" +
				  "<td><input type=\"checkbox\" id=\"gp_preview\" name=\"gp_preview\"" + (JT.get_param_preview_option(p_job_info, p_queue_info) ? " checked=\"checked\"" : "") + " /></td>" +
				  "<td colspan=2><label for=\"gp_preview\">" + Messages.get_message(134851859) + "</label></td>";
			}
			l_html += "</tr>" +
					  "</table>";
			return l_html;
		}

		/// <summary>
		/// Returns a button inside a div. Clicking the div adds the class 'show', or toggles it
		/// when p_close_on_each_click is set. The detail content sits in a nested div that CSS is
		/// expected to reveal under 'show'.
		/// </summary>
		private static string gen_detail_popup(string p_detail_html, string p_extra_class, string p_button_text, bool p_close_on_each_click)
		{
			string l_button_id = "detailButton";
			string l_button_html = null;
			string l_button_text_html = p_button_text;
			if (string.IsNullOrEmpty(l_button_html)) {
				// Falls back to the literal "Details..." when no button text is supplied. The text
				// is inserted into the value attribute without encoding.
				if (string.IsNullOrEmpty(l_button_text_html)) l_button_text_html = "Details...";
				l_button_html = "<input class=\"dialog_button\" type=\"button\" value=\"" + l_button_text_html + "\" />";
			}
			return "<div class=\"" + l_button_id + "\" " 
				+ (p_close_on_each_click ? "onclick=\"$(this).toggleClassName('show')\"" : "onclick=\"$(this).addClassName('show')\"") + ">"
				+ l_button_html
				+ "<div class=\"detailText " + p_extra_class + "\"" + (p_close_on_each_click ? " title=\"BUTTON_CLICK_TO_CLOSE\"" : "") + ">"
				+ "<div class=\"detailButtonHide\"" 
				+ (p_close_on_each_click ? "" : "onclick=\"Event.stop(event||window.event);$(this).up('." + l_button_id + "').removeClassName('show')\"") + "></div>" 
				+ p_detail_html + "</div></div>";
		}

		/// <summary>
		/// Maps a notification event name to its localized label. An unrecognized name is returned
		/// unchanged and is used as its own label.
		/// </summary>
		private static string get_notification_event_label(string p_event_name)
		{
			switch (p_event_name) {
			case "all_events": return Messages.get_message(134852899);
			case "info": return Messages.get_message(134852907);
			case "success": return Messages.get_message(134852915);
			case "warning": return Messages.get_message(134852923);
			case "error": return Messages.get_message(134852931);
			case "fatal": return Messages.get_message(134852939);
			case "reconstruct_begin": return Messages.get_message(134852947);
			case "reconstruct_end": return Messages.get_message(134852955);
			case "generate_softproof_begin": return Messages.get_message(134852963);
			case "generate_softproof_end": return Messages.get_message(134852971);
			case "print_begin": return Messages.get_message(134852979);
			case "print_end": return Messages.get_message(134852987);
			case "added_to_scatterq": return Messages.get_message(134852995);
			case "requested_certification": return Messages.get_message(134853003);
			case "copied_to_error_folder": return Messages.get_message(134853011);
			case "copied_to_success_folder": return Messages.get_message(134853019);
			case "copied_to_output_folder": return Messages.get_message(134853027);
			case "copied_to_unknown_folder": return Messages.get_message(134853035);
			default: return p_event_name;
			}
		}

		/// <summary>
		/// p_values and p_text_html are parallel lists. p_text_html needs at least as many entries
		/// as p_values, or indexing throws. p_select_attr is inserted raw into the opening tag.
		/// </summary>
		public static string gen_select_tag(string p_current_value, List<string> p_values, List<string> p_text_html, string p_select_attr = "")
		{
			string l_html = "<select " + p_select_attr + ">";
			for (int i = 0; i < p_values.Count; i++) {
				l_html += gen_option_tag (p_current_value, p_values [i], p_text_html [i]);
			}
			return l_html + "</select>";
		}

		public static string gen_option_tag(string p_current_value, string p_value, string p_text_html)
		{
			// Selection uses exact, case-sensitive string equality. The value and text are
			// inserted without encoding, so p_text_html is treated as HTML.
			return "<option " + ((p_current_value == p_value) ? "selected=\"selected\" " : "") + "value=\"" + p_value + "\">" + p_text_html + "</option>";
		}

		/// <summary>
		/// The first row is rendered as header cells and the rest as data cells inside a scrolling
		/// div. A second table holding only the header row is absolutely positioned at the top, so
		/// the header stays visible while the body scrolls. p_row_attr needs one entry per row and
		/// p_column_attr one per column.
		/// </summary>
		private static string gen_scrollable_table(string p_table_id, string p_table_class, List<List<string>> p_scrolled_list, List<string> p_column_attr, List<string> p_row_attr)
		{
			string l_html = "<div style=\"position:absolute; top:0; bottom:0;\">"
				+ "<div style=\"overflow-y:scroll; height:100%;\">"
				+ "<table id=\"" + p_table_id + "\" class=\"" + p_table_class + "\" style=\"table-layout:fixed;\">";

			string l_example_row_0 = null;
			string l_place_tag = "th";
			for (int i = 0; i < p_scrolled_list.Count; i++) {
				List<string> row = p_scrolled_list[i];
				string l_row_html = "<tr " + p_row_attr[i] + ">";
				for (int j = 0; j < row.Count; j++) {
					// "$1" in a column attribute is replaced with the cell text. For example,
					// 'title="$1"' with the cell text Cyan becomes 'title="Cyan"'.
					l_row_html += "<" + l_place_tag + " " + p_column_attr[j].Replace("$1", row[j]) + ">" + row[j] + "</" + l_place_tag + ">";
				}
				l_row_html += "</tr>";
				l_html += l_row_html;

				// After the first row is stored for the pinned copy, every later row uses td.
				if (l_example_row_0 == null) {
					l_example_row_0 = l_row_html;
					l_place_tag = "td";
				}
			}
			l_html += "</table>";
			// An empty list renders no header overlay. The 17px right margin keeps the overlay
			// clear of the scrollbar, and the grey background is added only outside the new UI.
			if (l_example_row_0 != null) {
				bool is_scrollbar_overlay = false;
				l_html += "<table class=\"" + p_table_class + "\" style=\"table-layout:fixed; position:absolute; top:0; left:0; " + (is_scrollbar_overlay ? "" : "margin-right:17px; ") + ((Global.g_is_new_ui.HasValue ? Global.g_is_new_ui.Value : is_new_ui_active()) ? "" : "background-color:#f0f0f0;") + "\">" + l_example_row_0 + "</table>";
			}
			return l_html + "</div></div>";
		}

		/// <summary>
		/// Ensures a deep zoom preview exists for a view and page. If the image is stale and no
		/// calculation is already running, ctw_maintenance.exe is launched in the background and
		/// its state is tracked in job flags named after the view.
		/// </summary>
		public static void start_pje_image_calc(Session_state p_session_state, Job_info p_job_info, string p_view_name, int p_page_number)
		{
			string l_view_name = sanitize_view_name(p_view_name);
			Dictionary<string, Pje_separation> l_modified_colors;
			// ORIGINALCMYK must match exactly, while any name whose part before the first
			// underscore is ORIGINAL also counts. Original views ignore color edits and use an
			// empty map.
			if (l_view_name == "ORIGINALCMYK" || equals_view_name(l_view_name, "ORIGINAL")) {
				l_modified_colors = new Dictionary<string, Pje_separation>();
			} else {
				l_modified_colors = p_job_info.modified_colors;
			}
			// Pages after the first get a three-digit suffix. For example, page 2 of view CUSTOM
			// becomes CUSTOM002, and page 12 becomes CUSTOM012.
			if (p_page_number > 1) {
				l_view_name += p_page_number.ToString("D3");
			}

			string l_flag_name = "JOBSEPARATIONS:" + l_view_name;
			string l_flag_name_2 = l_flag_name + "/examining-since";
			string l_flag_name_3 = l_flag_name + "/modify-hash-code";

			p_session_state.m_job_detail_preview_viewname = l_view_name;
			Dictionary<string, int> l_sc_view_sep = null;
			p_session_state.m_job_detail_preview_viewseps.TryGetValue(l_view_name, out l_sc_view_sep);
			double l_lpmm = 0;
			string l_lpmm_f = p_job_info.get_flag("deepZoomResolution", null);
			// The flag is parsed with invariant culture. When it is missing or unparsable, a
			// default string is written back to the job so the metadata holds a value.
			if (string.IsNullOrEmpty(l_lpmm_f) || !double.TryParse(l_lpmm_f, System.Globalization.NumberStyles.Float | System.Globalization.NumberStyles.AllowThousands, System.Globalization.NumberFormatInfo.InvariantInfo, out l_lpmm)) {
				l_lpmm_f = "2.8346456692913";
				p_job_info.set_flag("deepZoomResolution", l_lpmm_f);			// store LPMM in the metadata
            }
			string l_spoco_md5Hash = "";
			// The hash returned here is stored after a successful launch, so a later up-to-date
			// check can compare against it.
			if (!is_preview_dz_image_uptodate(p_job_info, l_view_name, l_modified_colors, out l_spoco_md5Hash)) {
				string l_folder = p_job_info.get_deep_zoom_image_folder(l_view_name);
				// A returned "examining" means a calculation is already in progress, so only the
				// timeout check runs and no second process is started.
				if (p_job_info.get_and_set_flag(l_flag_name, "unknown", "examining") == "examining") {
					check_pje_image_calc_for_timeout(p_job_info, l_view_name);
					return;
				}
				string l_maintenance_cli = Global.g_works_dir + "ctw_maintenance.exe";
				bool l_started = false;
				if (File.Exists(l_maintenance_cli)) {
					if (Directory.Exists(l_folder) || Directory.CreateDirectory(l_folder) != null) {
						l_lpmm_f = "7.874015748";
						string l_params = " pl_sub_create_deepzoom_image --force_all --verbose --debug "
								+ " --dsn \"DSN=" + Global.g_oem_config.m_odbc_dsn + "\""
								+ " --skip_intermediate"
								+ " --rip_devicen "
								+ " --target_name \"" + l_view_name + "\""
								+ " --flag_name \"" + l_flag_name + "\""
								+ " --lpmm \"" + l_lpmm_f + "\""
								+ " --jobid " + p_job_info.id
								;
						if (p_page_number > 1) {
							l_params += " --page " + p_page_number;
						}
						string l_result;
						string l_spoco_table = JT.get_param_spoco_table(p_job_info);
						if (File.Exists(l_spoco_table)) {
							l_params += " --spocotable \"" + l_spoco_table + "\"";
						}
						// stdout and stderr both go to the folder name plus ".log". A non-null
						// result counts as a successful background start.
						if (Xqt_program.cmd_execute_no_wait(l_maintenance_cli, l_params, l_folder + ".log", l_folder + ".log", out l_result) != null) {
							l_started = true;		// command started in background
						}
					}
				}
				// Reached when the executable is missing, the folder is unavailable or the launch
				// returned null. The view flag is set to "error".
				if (!l_started) {
					p_job_info.set_flag(l_flag_name, "error");
					return;
				}
				// Unix seconds when the launch happened, stored under "/examining-since" beside
				// the content hash.
				long l_seconds_since_epoch_begun = (long)(DateTime.UtcNow - new System.DateTime(1970, 1, 1)).TotalSeconds;
				p_job_info.set_flag(l_flag_name_2, l_seconds_since_epoch_begun.ToString());	// store time when calculation started
				p_job_info.set_flag(l_flag_name_3, l_spoco_md5Hash);						// store task hash code generated from data
			}
		}

		/// <summary>
		/// p_spoco_md5_hash is always set, even when false is returned. It is the MD5 of the spoco
		/// table file, plus, for views other than the originals, "-" and the MD5 of the
		/// JSON-serialized color edits sorted by key.
		/// </summary>
		public static bool is_preview_dz_image_uptodate(Job_info p_job_info, string p_view_name, 
			Dictionary<string, Pje_separation> p_modified_colors, out string p_spoco_md5_hash)
		{
			string l_flag_name = "JOBSEPARATIONS:" + p_view_name;
			string l_flag_name_3 = l_flag_name + "/modify-hash-code";
			string l_spoco_table = JT.get_param_spoco_table(p_job_info);
			p_spoco_md5_hash = Encrypt.md5_file(l_spoco_table);

			// StartsWith is used so paged names such as ORIGINALCMYK002 are also treated as
			// original.
			if (!p_view_name.StartsWith("ORIGINALCMYK") && !equals_view_name(p_view_name, "ORIGINAL")) {
				Dictionary<string, Pje_separation> sorted_view_separations = p_modified_colors.OrderBy(x => x.Key)
					.ToDictionary(x => x.Key, x => x.Value);
				JavaScriptSerializer serializer = new JavaScriptSerializer();
				string dict_str = serializer.Serialize(sorted_view_separations);
				p_spoco_md5_hash += "-" + Encrypt.md5_string(dict_str);
			}

			string l_state_result = p_job_info.get_flag(l_flag_name, "unknown");
			string l_state_spoco = p_job_info.get_flag(l_flag_name_3, "");
			// The image is current only if the flag is "available", the stored hash equals the one
			// just computed, and image info can be loaded for the view.
			if (l_state_result == "available" && l_state_spoco == p_spoco_md5_hash) {
				if (p_job_info.get_deep_zoom_image_info(p_view_name) != null) {
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Keeps only letters, digits and underscores, uppercased. For example, "Spot-1 view"
		/// becomes "SPOT1VIEW". char.IsLetterOrDigit also accepts non-Latin letters.
		/// </summary>
		private static string sanitize_view_name(string p_view_name)
		{
			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < p_view_name.Length; i++) {
				char ch = p_view_name[i];
				if (char.IsLetterOrDigit(ch) || ch == '_') {
					sb.Append(char.ToUpper(ch));
				}
			}
			return sb.ToString();
		}

		/// <summary>
		/// Compares only the text before the first underscore, case-sensitively. "ORIGINAL_X"
		/// equals "ORIGINAL", but "ORIGINALCMYK" does not.
		/// </summary>
		private static bool equals_view_name(string p_view_name_1, string p_view_name_2)
		{
			string l_dz_type_1 = p_view_name_1.Split('_')[0];
			string l_dz_type_2 = p_view_name_2.Split('_')[0];
			return l_dz_type_1 == l_dz_type_2;
		}

		private static string visual_color_box_html(string sep_visual, string attr = "")
		{	// the title is a crude tooltip for visual color name
			// attr is placed directly before title without a separator, so a non-empty attr must
			// end with a space.
			return "<div class=\"colorBox\"><div " + attr + "title=\"" + WebUtility.HtmlEncode(sep_visual) + "\" style=\"background-color:" + Utilities.cvt_visual_to_html_color(sep_visual) + ";\"></div></div>";
		}

		/// <summary>
		/// Returns early with only the error message set when separation info cannot be read.
		/// Otherwise it adds one view entry per separation, numbered from 1 in order, with the
		/// replacement color from p_modified_colors when one is keyed by the separation name.
		/// </summary>
		public static Job_sep_overview_view_bag generate_job_sep_overview_view_bag(Session_state p_session_state, Job_info p_job_info, Dictionary<string, Pje_separation> p_modified_colors, string p_command_html = "", bool p_show_edit_columns = false, bool p_show_view_column = false, int p_view_column_initial_checks = 0)
		{
			Job_sep_overview_view_bag l_retval = new Job_sep_overview_view_bag();
			var job_separations = p_job_info.get_separation_info(out l_retval.m_error_msg);
			if (!String.IsNullOrEmpty (l_retval.m_error_msg) || job_separations == null) {
				return l_retval;
			}
			l_retval.m_job_id = p_job_info.id;
			l_retval.m_command_html = p_command_html;
			l_retval.m_show_edit_columns = p_show_edit_columns;
			l_retval.m_show_view_column = p_show_view_column;
			l_retval.m_view_column_initial_checks = p_view_column_initial_checks;
			l_retval.m_on_click = get_preview_click_js(p_job_info.id);
			foreach (var item in job_separations) {
				bool l_sep_is_printed;
				View_separation l_item_view;
				Pje_separation l_rip_info = null;
				if (p_modified_colors != null) {
					p_modified_colors.TryGetValue (item.name, out l_rip_info);
				}
				if (l_rip_info != null) {
					string l_rip_name = l_rip_info.name;
					// Both replacement names are matched case-insensitively. OMIT marks the
					// separation as not printed, while CMYK and any other replacement leave it
					// printed. Only these two names get localized display text.
					if (l_rip_name.Equals ("OMIT", StringComparison.InvariantCultureIgnoreCase)) {
						l_rip_name = Messages.get_message (134853275); // "OMITTED"
						l_sep_is_printed = false;
					} else if (l_rip_name.Equals ("CMYK", StringComparison.InvariantCultureIgnoreCase)) {
						l_rip_name = Messages.get_message (134853283);  // "OPTIMAL SEPARATION";
						l_sep_is_printed = true;
					} else {
						l_sep_is_printed = true;
					}
					l_item_view = new View_separation(item.name, item.visual, l_rip_name, l_rip_info.visual);
				} else {
					l_item_view = new View_separation(item.name, item.visual);
					l_sep_is_printed = true;
				}
				string sep_notes = get_color_note(p_session_state, p_job_info, item.name, item.visual, l_rip_info);
				// Ids are sequential and 1-based because the count is read before this entry is
				// added.
				l_item_view.m_sep_id = l_retval.m_job_separations.Count + 1;
				l_item_view.m_edit_id = WebUtility.HtmlEncode("edit_" + item.name);
				l_item_view.m_sep_is_printed = l_sep_is_printed;
				l_item_view.m_notes_html = sep_notes;
				l_retval.m_job_separations.Add(l_item_view);
			}
			return l_retval;
		}
	}
}
