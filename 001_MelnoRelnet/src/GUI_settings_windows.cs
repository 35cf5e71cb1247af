/*
 * Builds HTML fragments for the print web GUI by string concatenation: a job's certification view
 * (summary, result icon, optional score, gamut image and measurement data), a read-only appearance
 * popup for a queue, and the upload or job/queue settings popup with its form. The settings popup
 * is assembled in a fixed order: display_upload_settings_win resolves the target and printer list,
 * echo_setwin_top renders the printer, queue and copy rows and hands back the queue it selected,
 * and echo_setwin_wrapper_low_content builds a property sheet whose pages come from the target's
 * capabilities. The settings popup also writes shared session state, replacing
 * p_session_state.m_offered_settings and recording the job or queue it edits. Throughout,
 * Global.g_is_new_ui, or is_new_ui_active() when that is null, chooses between the newer tabbed
 * markup and the older layout.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Net;

#pragma warning disable 1591

namespace MelnoRel.net
{
	public partial class GUI
	{

		/// <summary>
		/// Loads the job's certificate once, then asks it for summary, status and measurement data.
		/// After each call a non-empty msg is logged and only an error div is returned, never a
		/// partial view. With the new UI and p_with_tab_html, the page built along the way is
		/// replaced at the end by three tab panes; otherwise it stays one long page with a link
		/// menu before each section.
		/// </summary>
		public static string get_job_certification_log_html(
			Session_state p_session_state,
			string p_path_to_root,
			Job_info p_job_info,
			bool p_with_tab_html = true)
		{
			// msg is reused as the out parameter of every certificate call, so each check reads
			// the message left by the most recent call; when cert is null those calls are skipped
			// and msg keeps the value from loading the certificate.
			string msg = null;

			Certification_info cert = p_job_info.get_job_proof_certificate(out msg);
			if (!string.IsNullOrEmpty(msg))
			{
				p_session_state.log_error("Unable to get certificate from database for jobId " + p_job_info.id + " --> " + msg);
				return "<div class=\"subheader tellError\">" + msg + "</div>";
			}

			// The job name is HTML-encoded before it goes into the addressee div.
			string job_name_html = WebUtility.HtmlEncode(p_job_info.job_name);
			string ct_tab_header_html = "";
			// In tabbed mode the buttons call changeCertificationTab with the ids of the panes
			// built at the end; otherwise the menu links jump to the cert_summary, cert_gamut and
			// measurement_data anchors placed before each section.
			if ((Global.g_is_new_ui ?? is_new_ui_active()) && p_with_tab_html)
			{
				ct_tab_header_html = "<div class=\"tab\">" +
					"<button class=\"certTablinks active\" onclick=\"changeCertificationTab(event, 'certification_summary')\">" + Dorvotro.Messages.get_message(134850691) + "</button>" +
					"<button class=\"certTablinks \" onclick=\"changeCertificationTab(event, 'certification_gamut')\">" + Dorvotro.Messages.get_message(134850699) + "</button>" +
					"<button class=\"certTablinks\" onclick=\"changeCertificationTab(event, 'certification_data')\">" + Dorvotro.Messages.get_message(134850707) + "</button> </div>";
			}
			else
			{
				ct_tab_header_html = "<div class=\"simpleMenu\" style=\"margin-bottom:1em\"> &rarr; <a href=\"#cert_summary\">" + Dorvotro.Messages.get_message(134850691) +
					"</a> | <a href=\"#cert_gamut\">" + Dorvotro.Messages.get_message(134850699) +
					"</a> | <a href=\"#measurement_data\">" + Dorvotro.Messages.get_message(134850707) + "</a></div>";
			}
			//summary of certification
			string html = " <a name=\"cert_summary\"></a>" + ct_tab_header_html;
			html += "<div class=\"ct_cert_addressee\">" + job_name_html + "</div><hr />";

			string results_html = null;
			if (cert != null)
			{
				results_html = cert.get_measurement_summary_html(out msg);
			}
			if (!string.IsNullOrEmpty(msg))
			{
				p_session_state.log_error("Unable to get certificate summary html for jobId " + p_job_info.id + " --> " + msg);
				return "<div class=\"subheader tellError\">" + msg + "</div>";
			}

			// "missing" stays the status when there is no certificate; it selects the waiting icon
			// below and the not-available placeholder for the gamut.
			string status_raw = "missing";
			float? opt_score = null;
			if (cert != null)
			{
				status_raw = cert.get_certificate_status(out msg, out opt_score);
			}
			if (!string.IsNullOrEmpty(msg))
			{
				p_session_state.log_error("Unable to get certificate status for jobId " + p_job_info.id + " --> " + msg);
				return "<div class=\"subheader tellError\">" + msg + "</div>";
			}

			string status = GUI_job_info.get_cert_status_msg(status_raw);
			if (opt_score.HasValue) status += " " + GUI_job_info.get_cert_score_msg(opt_score.Value);

			// These defaults apply to any status_raw the switch does not match: error icon and
			// empty result text.
			string state = "error";
			string state_text = "";
			string state_img = "ICO_error.png";
			switch (status_raw)
			{
				case "missing":
					state = "waiting";
					// For "missing" this gives ct_state_waiting.png with no result text.
					state_img = "ct_state_" + state + ".png";
					break;

				case "inside":
					state = "approved";
					state_img = "HistoryMeasOk.png";
					state_text = Dorvotro.Messages.get_message(134852539);/*passed*/
					break;

				case "warning":
					state = "critical";
					state_img = "HistoryMeasWarn.png";
					state_text = Dorvotro.Messages.get_message(134852547);/*passed&nbsp;with&nbsp;warning*/
					break;

				case "outside":
					state = "rejected";
					state_img = "HistoryMeasFailed.png";
					state_text = Dorvotro.Messages.get_message(134852555);/*failed*/
					break;
			}

			// The tooltip is chosen from the mapped state (for example "approved"), not from the
			// raw status.
			string state_tip = GUI_job_info.get_cert_state_toolip(state);

			int show_score = 0;
			string width_score_box = "40%";
			// Reads ShowCertificationScore from the Settings subkey of the OEM registry root; a
			// missing key gives null and a value that is not an int also gives null through the
			// as-cast, and both become 0. A positive value adds a score column and narrows the
			// result box from 40% to 25%.
			int? show_display = Microsoft.Win32.Registry.GetValue(Global.g_oem_config.m_winreg_rootkey + "\\Settings", "ShowCertificationScore", 0) as int?;
			if (show_display == null)
			{
				show_display = 0;
			}
			show_score = show_display.Value;
			if(show_score > 0)
			{
				width_score_box = "25%";
			}

			// The summary takes the left 45%, followed by the result box with its heading, icon
			// and text; the outer min-width div is closed only after the optional score column.
			results_html = "<div style=\"min-width: 700px;\"><div style='float:left; width:45%'>"+ results_html + "</div>" +
				"<div class=\"ct_cert_result\" style='float: left;width:"+ width_score_box + ";text-align:center;min-width: 100px;'>" +
				"<div>"+ Dorvotro.Messages.get_message(134852315) /*Result*/ +"</div><br><br>"+
				"<img  src=\"" + p_path_to_root + Global.g_img_root + "/img/" + state_img + "\" alt=\"" + state + " - icon\" title=\"" + state_tip + "\"" +
					" style=\"display:block; margin-left:auto; margin-right:auto;\"/>" +
				"<br><br><br>"+	
				"<div>" + state_text + "</div></div>";

			if(show_score > 0)
			{
				// In tabbed mode with no score a placeholder is shown; otherwise an image is
				// requested from imagehandler.ashx, with the current time to the second as the v
				// query value so the URL changes on each render and a cached picture is not
				// reused.
				results_html = results_html + "<div class='score'>"+
								"<div>"+ Dorvotro.Messages.get_message(134852323) /*Score*/ +"</div>"+
								((opt_score == null && (Global.g_is_new_ui ?? is_new_ui_active())&& p_with_tab_html) ?
								 	"<div class='certInfoNotAvailableScore'> <span>"+ Dorvotro.Messages.get_message(134853043) +"</span></div>":
									"<img src=\"" + p_path_to_root + "imagehandler.ashx/jobCertScore/" + p_job_info.id + "/score.png?v=" + DateTime.Now.ToString("yyyyMMddHHmmss") + "\"" +
										" alt=\"Score\" title=\"" + Dorvotro.Messages.get_message(134852355) + "\" />") +
								"</div><div style=\"clear:both;\"></div>";
			}
			results_html = results_html + "</div>";

			html += results_html + "<hr class=\"hideOnMediaPrint\" />";
			//gamut
			string html_gamut = "<div class=\"ct_cert_gamut\" style=\"text-align: center;\"><div class=\"ct_cert_gamut_figure_caption\">" + Dorvotro.Messages.get_message(134852355)/*Color Gamut*/ + "</div>"+
				(( status_raw == "missing" && (Global.g_is_new_ui ?? is_new_ui_active())&& p_with_tab_html) ?
					"<div class='certInfoNotAvailable'> <span>"+ Dorvotro.Messages.get_message(134853043) +"</span></div>":
						"<img src=\"" + p_path_to_root + "imagehandler.ashx/jobCertGamut/" + p_job_info.id + "/gamut.png?v=" + DateTime.Now.ToString("yyyyMMddHHmmss") + "\"" +
							" alt=\"Gamut\" title=\"" + Dorvotro.Messages.get_message(134852355)/*Color Gamut*/ + "\" />") +
				"</div>";
			// The navigation header is repeated before the gamut section so each section starts
			// with its own menu.
			html = html + "<a name=\"cert_gamut\"></a>" + ct_tab_header_html + html_gamut + "<hr class=\"hideOnMediaPrint\" />";

			string details_html = null;
			if (cert != null)
			{
				// The new-UI flag is passed on so the certificate can format its measurement table
				// for the active layout.
				details_html = cert.get_measurement_data_html(out msg, Global.g_is_new_ui ?? is_new_ui_active());
			}
			// The placeholder is used only in tabbed mode; otherwise details_html may stay null,
			// which string concatenation treats as empty.
			if (details_html == null && p_with_tab_html)
			{
				details_html =
					"<div style='line-height:29px;text-align:center;font-weight:bold;'>"+ Dorvotro.Messages.get_message(134850707) /*Measurement data*/ +"</div>" +
					"<div class='certInfoNotAvailable'> <span>"+ Dorvotro.Messages.get_message(134853043) +"</span></div>";
			}
			if (!string.IsNullOrEmpty(msg))
			{
				p_session_state.log_error("Unable to get certificate summary html for jobId " + p_job_info.id + " --> " + msg);
				return "<div class=\"subheader tellError\">" + msg + "</div>";
			}
			
			html += "<a name=\"measurement_data\"></a>" + ct_tab_header_html + details_html;
			html += ct_tab_header_html;
			
			// In tabbed mode the accumulated html is discarded and rebuilt from results_html,
			// html_gamut and details_html, each in a certTabContent div whose id matches a tab
			// button; only the summary pane starts visible, and the addressee line and anchors are
			// left out.
			if (Global.g_is_new_ui ?? is_new_ui_active())
			{
				if (p_with_tab_html)
				{
					html =
						ct_tab_header_html +
						"<div id=\"certification_summary\" class=\"certTabContent\" > " +
						 "<div class=\"paddingTopSmall\"></div>" + results_html +
						 "</div>" +
						"<div id=\"certification_gamut\" class=\"certTabContent\" style=\"display:none\">" + "<div class=\"paddingTopSmall\"></div>" + html_gamut + "</div>" +
						"<div id=\"certification_data\" class=\"certTabContent\" style=\"display:none\">" + "<div class=\"paddingTopSmall\"></div>" + details_html + "</div>";
				}
			}

			return html;
		}
    #region Print Settings
    /// <summary>
    /// Checks the target ids in the order job, queue, printer, and only a queue id yields content:
    /// the queue's customizing page inside a popup titled with its name. Job and printer ids yield
    /// an encoded notice, and with all ids zero a bare message is returned without a popup.
    /// </summary>
    public static string display_appearance_win(Session_state p_session_state, int p_cur_job_id, int p_cur_queue_id, int p_cur_printer_id)
		{
			string html = null;
			string title = null;
			// Always true here, so the customizing page is rendered read-only.
			bool readonly_listbox = true;

			if (p_cur_job_id != 0)
			{
				html = WebUtility.HtmlEncode("Editing appearance of CT_PrintJob is not implemented.");
			}
			else if (p_cur_queue_id != 0)
			{
				string msg;
				Queue_info queue = Queue_info.create_with_id(p_cur_queue_id, out msg);
				if (queue != null)
				{
					title = queue.printer_queue_name;
					html = echo_detail_page_queue_customizing(p_session_state, queue, readonly_listbox);
				}
				else
				{
					// On a failed load the title stays null, so the default title is used with the
					// error text as the body.
					html = "<div class=\"subheader tellError\">" + msg + "</div>";
				}
			}
			else if (p_cur_printer_id != 0)
			{
				html = WebUtility.HtmlEncode("Editing appearance of CT_Printer is not implemented.");
			}
			else
			{
				return Dorvotro.Messages.get_message(134851491);//tell_select_target_first
			}

			string win_title;
			if (!string.IsNullOrEmpty(title))
			{
				win_title = WebUtility.HtmlEncode(title);
			}
			else
			{
				win_title = Dorvotro.Messages.get_message(134848643);//Default;
			}

			// The message template takes the encoded queue name, or the default word, as its {0}
			// argument.
			win_title = string.Format(Dorvotro.Messages.get_message(134853051), win_title);//Appearance of {0}

			Gui_popup_window win = new Gui_popup_window(win_title, html);

			return win.toHtml(false);
		}

		/// <summary>
		/// One form serves both uploading a new file (p_for_upload) and editing an existing job's
		/// or queue's settings; it posts to uploadHandlerSingle.ashx. The title is chosen in the
		/// order upload, job id, queue id. Errors from loading the target or printers end in a
		/// popup holding only a message. On success the session's offered-settings state is
		/// replaced and records which job or queue the form edits.
		/// </summary>
		public static string display_upload_settings_win(
			Session_state p_session_state,
			int p_cur_job_id,
			int p_cur_queue_id,
			int p_cur_printer_id,
			bool p_for_upload)
		{
			Job_info job_info = null;
			Queue_info queue_info = null;

			//lets determine the title
			string title = null;
			string msg = null;//error msg
			// The upload title ignores the ids; any ids passed are still written into the hidden
			// fields below.
			if (p_for_upload)
			{
				if (Global.g_use_ct_msgs)
				{
					title = Dorvotro.Messages.get_message(134849003);//${variant.mixedcase(tell_upload_job_to)}";
				}
				else
				{
					title = Dorvotro.Messages.get_message(134849011);//${variant.mixedcase(tell_submission)}";
				}
			}
			else if (p_cur_job_id != 0)
			{
				job_info = Job_info.create_with_id(p_cur_job_id, out msg);
				if (job_info != null)
				{
					title = Dorvotro.Messages.get_message(134850931) + " '" + WebUtility.HtmlEncode(job_info.job_name) + "'";//${tell_job_title}
					// The job's own queue supplies the queue-level settings and capabilities used
					// further down.
					queue_info = job_info.printer_queue;
				}
				else
				{
					p_session_state.log_error("Unable to load job details for (JobID: " + p_cur_job_id + ") in job settings dialogue");
					// The failure text becomes the title, and msg keeps the error so the settings
					// branch below stops with an error popup.
					title = "(" + msg + " : " + p_cur_job_id + "))";
				}
			}
			else if (p_cur_queue_id != 0)
			{
				queue_info = Queue_info.create_with_id(p_cur_queue_id, out msg);
				if (queue_info != null)
				{
					title = Dorvotro.Messages.get_message(134850939) + " '" + WebUtility.HtmlEncode(queue_info.printer_queue_name) + "'";//${tell_queue_title}
				}
				else
				{
					p_session_state.log_error("Unable to load job details for (QueueID: " + p_cur_queue_id + ") in queue settings dialogue");
					title = "(" + msg + " : " + p_cur_queue_id + "))";
				}
			}
			else
			{
				p_session_state.log_warning("The settings dialogue was called while no job nor queue was selected");
				title = Dorvotro.Messages.get_message(134849027);// tell_select_target_first;
			}

			// Each opening replaces the previous dialog state, so no target from an earlier dialog
			// carries over.
			p_session_state.m_offered_settings = new Settings_dialog_state();

			string form_name = p_for_upload ? "fileUploadForm" : "fileSettingsForm";
			// The session rebuild query string is added to the action URL, and
			// target="uploadIFrame" loads the response into that frame rather than the page;
			// multipart encoding is set only for upload because only then is a file input present.
			string html = 
				"<form action=\"uploadHandlerSingle.ashx?" +
				p_session_state.get_query_string_for_session_rebuild() +
				 "\" method=\"POST\" id=\"" + form_name + "\" target=\"uploadIFrame\"" + (p_for_upload ? " enctype=\"multipart/form-data\"" : "") + ">";

			int cur_printer_id = p_cur_printer_id;

			// An error from loading the job or queue above stays in msg, so that it is shown below.
			string filter_msg;
			Printer_info.Printer_list_options printer_filter = p_session_state.get_printer_list_options(out filter_msg);
			// An earlier load error takes priority; the filter message is used only when there is
			// none.
			msg = string.IsNullOrEmpty(msg) ? filter_msg : msg;
			List<Printer_info> printer_list = null;
			int copy_count;

			if (p_for_upload)
			{
				printer_list = Printer_info.get_printer_list(printer_filter, out msg);

				// With no printer to choose, only a message popup is returned and no form is
				// built.
				if ((printer_list == null) || (printer_list.Count == 0))
				{
					if (Global.g_use_ct_msgs)
					{
						html = Dorvotro.Messages.get_message(134849251);//$variant.mixedcase(tell_upload_job_no_printer_found);
					}
					else
					{
						html = Dorvotro.Messages.get_message(134849259);//${variant.mixedcase(tell_no_printer_found)}";
					}
					return new Gui_popup_window(title, html).toHtml(false);
				}

				// Uploads start at one copy here; echo_setwin_top may replace it from the selected
				// queue's parameter.
				copy_count = 1;
			}
			else
			{
				if ((p_cur_job_id == 0) && (p_cur_queue_id == 0))
				{
					html = Dorvotro.Messages.get_message(134851483);//tell_select_job_or_queue_first;
					return new Gui_popup_window(title, html).toHtml(false);
				}

				// The printer list is fetched only when no error is pending, and any error at this
				// point, from loading, filtering or listing, ends in an error popup.
				if (string.IsNullOrEmpty(msg))
				{
					printer_list = Printer_info.get_printer_list(printer_filter, out msg);
				}

				if (!string.IsNullOrEmpty(msg))
				{
					html = Dorvotro.Messages.get_message(134850171) + ": " + msg;
					return new Gui_popup_window(title, html).toHtml(false);
				}

				copy_count = JT.get_param_copies_count(job_info, queue_info);

				// In settings mode the preselected printer is the queue's printer, replacing
				// p_cur_printer_id.
				cur_printer_id = queue_info.printer_id;

				// justSettings marks a submit that carries settings without a file.
				html = html + "<input id=\"justSettings\" type=\"hidden\" name=\"justSettings\" value=\"1\" />";
			}

			html = html + "<input type=\"hidden\" name=\"CURJOBID\" value=\"" + p_cur_job_id + "\" />";
			html = html + "<input type=\"hidden\" name=\"CURQUEID\" value=\"" + p_cur_queue_id + "\" />";
			// CURPRIID carries the resolved printer id, so in settings mode it is the queue's
			// printer rather than the id passed in.
			html = html + "<input type=\"hidden\" name=\"CURPRIID\" value=\"" + cur_printer_id + "\" />";

			// The window is created with an empty body and its header, buttons and footer are
			// emitted separately, so the form and property sheet can sit between them.
			Gui_popup_window win = new Gui_popup_window(title, "");

			//header of popup win + hidden variables and div for content
			Queue_info selected_queue;
			string panel_html = win.headerHtml(false) + html + "<div class=\"setwin_Wrapper_printwin\">";
			panel_html += echo_setwin_top(printer_list, cur_printer_id, p_cur_queue_id, copy_count, p_for_upload, out selected_queue);
			// In upload mode queue_info is still null, so the queue picked by the queue selector
			// becomes the target.
			if (queue_info == null)
			{
				queue_info = selected_queue;
			}

			if (job_info != null)
			{
				p_session_state.m_offered_settings.m_target_id = job_info.id;
				p_session_state.m_offered_settings.m_target_is_job = true;
			}
			else
			{
				// Without a job the queue is the target, and m_target_is_job records which kind of
				// id m_target_id holds.
				p_session_state.m_offered_settings.m_target_id = queue_info.queue_id;
				p_session_state.m_offered_settings.m_target_is_job = false;
			}
			html = panel_html + "<div class=\"setwin_Wrapper_low\" id=\"settingDialogSheet\">";
			html = html + echo_setwin_wrapper_low_content(p_session_state, job_info, queue_info);
			html = html + "</div>";

			win.addButton(Dorvotro.Messages.get_message(134850563), null);
			// The second button runs submitIfValidated with this form's id, so both upload and
			// settings forms use the same submit path; the first button has no script action.
			win.addButton(Dorvotro.Messages.get_message(134848587), "submitIfValidated('" + form_name + "');");
			html = html + win.buttonHtml(false);
			html = html + "</div></form>";
			html = html + win.footerHtml();

			return html;
		}

		/// <summary>
		/// Renders a table of rows: a file input in upload mode or an empty row otherwise, the
		/// printer selector, the queue selector and the copy counter. The printer chosen by the
		/// printer selector feeds the queue selector, and the queue that selector picks is passed
		/// back to the caller through p_selected_queue.
		/// </summary>
		private static string echo_setwin_top(List<Printer_info> p_printer_list, int p_cur_printer_id, int p_cur_queue_id, int p_copy_count, bool p_for_upload, out Queue_info p_selected_queue)
		{
			string html_fragment = "<div class=\"setwin_Top\">";

			html_fragment = html_fragment + "<table border=\"0\" class=\"setwin_table\" cellspacing=\"0\" cellpadding=\"0\"><tr>";

			// Here msg holds a message id, not text.
			int msg;

			Printer_info selected_printer;
			int copy_count;

			if (p_for_upload)//print upload
			{
				// The size attribute sets the visible width of the file input in characters.
				int up_size = 58;
				html_fragment = html_fragment +
					"<td class=\"setwin_col1\">" + Dorvotro.Messages.get_message(134851739) + "</td>" +//tell_file_to_submit
					"<td class=\"setwin_col2\"><input id=\"uploadInput\" class=\"setwin_Textinput\" name=\"userfile\" type=\"file\" size=\"" + up_size + "\"/></td>";
			}
			else
			{
				html_fragment = html_fragment +
					"<td class=\"setwin_col1\">&nbsp;</td>" +
					"<td class=\"setwin_col2\"></td>";
			}

			html_fragment = html_fragment + "</tr><tr>";

			msg = Global.g_use_ct_msgs ? 134851747 /*tell_printer_literal*/ : 134851755 /*printer*/;
			html_fragment = html_fragment + "<td>" + Dorvotro.Messages.get_message(msg) + "</td><td>";
			html_fragment = html_fragment + echo_printer_selector(p_printer_list, p_cur_printer_id, p_for_upload, out selected_printer);
			html_fragment = html_fragment + "</td>";

			html_fragment = html_fragment + "</tr><tr>";

			html_fragment = html_fragment +
				"<td>" + Dorvotro.Messages.get_message(134851763) + "</td><td>";

			html_fragment = html_fragment + echo_queue_selector(selected_printer, p_cur_queue_id, p_for_upload, out p_selected_queue);

			html_fragment = html_fragment + "</td>";

			copy_count = p_copy_count;

			if (p_for_upload && (p_selected_queue != null))
			{
				string val = null;
				// In upload mode the copy count comes from the queue's CT60_PROOF_COPIES
				// parameter; a failed parse leaves 0, and 0 or less becomes 1, so "3" gives 3
				// while "" gives 1.
				Int32.TryParse(p_selected_queue.get_print_queue_parameter("CT60_PROOF_COPIES", out val), out copy_count);
				if (copy_count <= 0)
				{
					copy_count = 1;
				}
			}

			html_fragment = html_fragment + "</tr><tr>";

			html_fragment = html_fragment +
				"<td id=\"copycounter_label\">" + Dorvotro.Messages.get_message(134851771) + "</td><td>";

			html_fragment = html_fragment + echo_copycounter(copy_count, true);
			html_fragment = html_fragment + "</td>";

			html_fragment = html_fragment + "</tr></table>";

			html_fragment = html_fragment + "</div>";

			return html_fragment;
		}

		/// <summary>
		/// Derives the queue capabilities for the job or queue and includes a page only when its
		/// capabilities allow it, except the workflow page, which is always present. The default
		/// page is the first present one in the order layout, positioning, separations, workflow;
		/// for example, with only centering supported, pagecount is 2 and setwinPagePos opens
		/// first. All tabs are emitted before all pages, in the same order.
		/// </summary>
		public static string echo_setwin_wrapper_low_content(Session_state p_session_state, Job_info p_job_info, Queue_info p_queue_info)
		{
			Queue_capabilities cap = JT.get_is_can_capabilities(Global.g_oem_config, p_job_info, p_queue_info);

			int copy_count = JT.get_param_copies_count(p_job_info, p_queue_info);

			// The inline script sets the copy counter again from JT.get_param_copies_count, after
			// the value written by the top section; when copies cannot be changed it also disables
			// the input and marks its parent readonly.
			string html_fragment = "<script type=\"text/javascript\">$Fset(\"copycounter\", " + copy_count + ");";
			if (!cap.m_can_copies_count)
			{
				html_fragment += "$(\"copycounter\").disabled=true;$($(\"copycounter\").parentNode).addClassName(\"readonly\");";
			}
			html_fragment += "</script>";

			bool present_pagelay = false;
			bool present_pagepos = false;
			bool present_pagesep = false;
			bool present_pagewrk = false;
			int pagecount = 0;
			string default_page_id = null;

			//page layout ? set relevant flags
			if (cap.m_can_scale || cap.m_can_orientation)
			{
				present_pagelay = true;
				pagecount++;
				if (default_page_id == null)
				{
					default_page_id = "setwinPageLay";
				}
			}

			//page positiotning ? set relevant flags
			if (cap.m_can_center || cap.m_can_mirror || cap.m_can_two_sided_printing)
			{
				present_pagepos = true;
				pagecount++;
				if (default_page_id == null)
				{
					default_page_id = "setwinPagePos";
				}
			}

			//separations ? set relevant flags
			if (cap.m_can_separation_select || cap.m_can_invert_separations)
			{
				present_pagesep = true;
				pagecount++;
				if (default_page_id == null)
				{
					default_page_id = "setwinPageSep";
				}
			}

			//workflow ? set relevant flags
			present_pagewrk = true;
			pagecount++;
			if (default_page_id == null)
			{
				default_page_id = "setwinPageWrk";
			}

			// pagecount must match the number of pages emitted below, and the default id must be
			// one of them.
			Gui_propsheet propsheet = new Gui_propsheet("settingDialogSheet", pagecount, default_page_id, false);

			// Adds a preview area next to the pages, with an element id scripts can fill.
			propsheet.set_extra_page_html("<div class=\"setwin_Preview\"><div class=\"setwin_Preview_Image\" id=\"setwin_Preview_Image\"></div></div>");

			html_fragment += propsheet.get_prolog_html();
			if (present_pagelay)
			{
				html_fragment = html_fragment + propsheet.get_tab_html("setwinPageLay", Dorvotro.Messages.get_message(134851779));
			}
			if (present_pagepos)
			{
				html_fragment = html_fragment + propsheet.get_tab_html("setwinPagePos", Dorvotro.Messages.get_message(134851787));
			}
			if (present_pagesep)
			{
				html_fragment = html_fragment + propsheet.get_tab_html("setwinPageSep", Dorvotro.Messages.get_message(134851795));
			}
			if (present_pagewrk)
			{
				html_fragment = html_fragment + propsheet.get_tab_html("setwinPageWrk", Dorvotro.Messages.get_message(134851803));
			}

			if (present_pagelay)
			{
				html_fragment = html_fragment + propsheet.get_page_html("setwinPageLay");
				html_fragment = html_fragment + echo_setwin_page_lay_html(p_job_info, p_queue_info, cap);
			}

			if (present_pagepos)
			{
				html_fragment = html_fragment + propsheet.get_page_html("setwinPagePos");
				html_fragment = html_fragment + echo_setwin_page_pos_html(p_session_state.m_units, p_job_info, p_queue_info, cap);
			}

			if (present_pagesep)
			{
				html_fragment = html_fragment + propsheet.get_page_html("setwinPageSep");
				html_fragment = html_fragment + echo_setwin_page_sep_html(p_job_info, p_queue_info, cap);
			}

			if (present_pagewrk)
			{
				html_fragment = html_fragment + propsheet.get_page_html("setwinPageWrk");
				html_fragment = html_fragment + echo_setwin_page_wrk_html(p_session_state, p_job_info, p_queue_info, cap);
			}

			html_fragment = html_fragment + propsheet.get_epilog_html();

			return html_fragment;
		}

		/// <summary>
		/// Builds the layout page: mode buttons, a scale table with a mode select, X and Y
		/// percentage inputs and a constrain checkbox, and a grid of orientation buttons. The
		/// chosen orientation travels in the hidden or_orientation field.
		/// </summary>
		private static string echo_setwin_page_lay_html(Job_info p_job_info, Queue_info p_queue_info, Queue_capabilities p_cap)
		{
			float scale_x;
			float scale_y;

			JT.get_param_scale_factor(p_job_info, p_queue_info, out scale_x, out scale_y);

			string scale_mode = JT.get_param_scale_mode(p_job_info, p_queue_info);

			// Named scale modes map to the select values 1, 2 and 3; any other value passes
			// through unchanged and then matches no option.
			if (scale_mode == "shrink_to_paper")
			{
				scale_mode = "1";
			}
			else if (scale_mode == "fit_to_paper")
			{
				scale_mode = "2";
			}
			else if (scale_mode == "use_factor")
			{
				scale_mode = "3";
			}
			string rotation_mode = JT.get_param_rotation_mode(p_job_info, p_queue_info);

			string check_scale;
			string lock_visibility;
			// Exactly equal factors mean the scale is constrained: the checkbox is checked, the Y
			// input is disabled and the lock image is visible.
			if (scale_x == scale_y)
			{
				check_scale = "checked=\"checked\"";
				lock_visibility = "visibility:inherit;";
			}
			else
			{
				check_scale = "";
				lock_visibility = "visibility:hidden;";
			}

			//scale percentage
			scale_x = scale_x * 100;
			scale_y = scale_y * 100;

			string html = null;

			if (p_cap.m_can_scale)
			{
				// The new UI puts the three mode buttons in a tab row in the order 1, 2, 3; the
				// old UI emits them as right-aligned divs in the order 3, 2, 1. Unsupported
				// buttons get visibility:hidden and still take up space.
				if(Global.g_is_new_ui ?? is_new_ui_active())
				{
					html += "<div class='setwin_Tab'>";
					html = html + "<button class=\"dialog_button \" id=\"orbtn_1\" style=\"min-width: auto;\" onclick=\"onClickSetwinLayoutMasterButton(1)\">" + Dorvotro.Messages.get_message(134851811) + "</button>";
					html = html + "<button" + (p_cap.m_can_orientation_to_paper ? " style=\"min-width: auto;\""
																				: " style=\"visibility:hidden;\"") +
								" class=\"dialog_button \" id=\"orbtn_2\" onclick=\"onClickSetwinLayoutMasterButton(2)\">" + Dorvotro.Messages.get_message(134851819) + "</button>";
					html = html + "<button" + (p_cap.m_can_scale_to_paper ? " style=\"min-width: auto;\""
																			: " style=\"visibility:hidden;\"") +
								" class=\"dialog_button \" id=\"orbtn_3\" onclick=\"onClickSetwinLayoutMasterButton(3)\">" + Dorvotro.Messages.get_message(134851827) + "</button>";

					html += "</div>";

				}
				else
				{
					html = html + "<div" + (p_cap.m_can_scale_to_paper ? "" : " style=\"visibility:hidden;\"") +
								" class=\"dialog_button pos_right\" id=\"orbtn_3\" onclick=\"onClickSetwinLayoutMasterButton(3)\">" + Dorvotro.Messages.get_message(134851827) + "</div>";

					html = html + "<div" + (p_cap.m_can_orientation_to_paper ? "" : " style=\"visibility:hidden;\"") +
								" class=\"dialog_button pos_right\" id=\"orbtn_2\" onclick=\"onClickSetwinLayoutMasterButton(2)\">" + Dorvotro.Messages.get_message(134851819) + "</div>";

					html = html + "<div class=\"dialog_button pos_right\" id=\"orbtn_1\" onclick=\"onClickSetwinLayoutMasterButton(1)\">" + Dorvotro.Messages.get_message(134851811) + "</div>";
				}
			}

			html = html + "<div style=\"clear:both;\"></div>";

			html = html + "<table border=\"0\" cellspacing=\"0\" class=\"setwin_Bottom_Table\">";

			if (p_cap.m_can_scale)
			{
				// Without scale-to-paper only the factor option exists, so the mode is forced to 3
				// and the mode row is hidden.
				if (!p_cap.m_can_scale_to_paper)
				{
					scale_mode = "3";
				}

				html = html +
					"<tr " + (p_cap.m_can_scale_to_paper ? "" : "style=\"visibility:hidden;\" ") +
					"><td class=\"setwin_table_bottom_col1\">" + Dorvotro.Messages.get_message(134851915) + "</td><td class=\"setwin_table_bottom_col2\"><select class=\"setwin_Textinput_small\" id=\"or_select\" name=\"or_select\" onchange=\"onChangeSetwinLayoutScaleMode()\">";
				if (p_cap.m_can_scale_to_paper)
				{
					html += gen_option_tag(scale_mode, "1", Dorvotro.Messages.get_message(134851923));
					html += gen_option_tag(scale_mode, "2", Dorvotro.Messages.get_message(134851931));
				}
				html += gen_option_tag(scale_mode, "3", Dorvotro.Messages.get_message(134851939));//setwinLayUseFactor

				html = html +
					"</select></td></tr>" +
					"<tr><td id=\"or_scaleX_label\">" + Dorvotro.Messages.get_message(134851947) + "</td><td><div style=\"position:relative;\">" +
					"<input class=\"setwin_Textinput_Small\" value=\"" + scale_x.ToString(System.Globalization.CultureInfo.InvariantCulture) + "\" name=\"or_scaleX\" id=\"or_scaleX\" name=\"or_scaleX\" onchange=\"onChangeSetwinLayoutFactor()\" ";
				// The factor inputs are editable only in factor mode, and Y also stays disabled
				// while the constraint is checked.
				if (scale_mode != "3")
				{
				   html = html + "disabled=\"disabled\"";
				}
				html = html + " />&nbsp;&nbsp;%";
				if(!(Global.g_is_new_ui ?? is_new_ui_active()))
				{
					html = html + "<img src=\"" + Global.g_img_root + "/img/factorlock.jpg\" id=\"or_lockimage\" class=\"setwin_lockimage\" style=\"" + lock_visibility + "\" />";
				}
				html = html + "</div></td></tr>";

				html = html + "<tr><td id=\"or_scaleY_label\">" + Dorvotro.Messages.get_message(134851955) + "</td><td><input class=\"setwin_Textinput_Small\" value=\"" + scale_y.ToString(System.Globalization.CultureInfo.InvariantCulture) + "\" name=\"or_scaleY\" id=\"or_scaleY\" name=\"or_scaleY\" onchange=\"onChangeSetwinLayoutFactor()\" ";
				if ((scale_mode != "3") || (check_scale != ""))
				{
					html = html + "disabled=\"disabled\"";
				}
				html = html + " />&nbsp;&nbsp;%";

				html += "</td></tr>";

				html = html + "<tr><td></td><td colspan=\"2\"><input type=\"checkbox\" id=\"or_constrain\" name=\"or_constrain\" " + check_scale + " onclick=\"onClickSetwinLayoutConstrain()\"" ;
				if (scale_mode != "3")
				{
					html += " disabled=\"disabled\"";
				}

				html = html + " /><label for=\"or_constrain\">" + Dorvotro.Messages.get_message(134851971) +"</label></td></tr>";
			}

			int current_orientation;
			// A numeric rotation mode is shifted by one to match the button numbers, so "0"
			// selects button 1; a non-numeric value such as fit_to_paper fails the parse and
			// leaves 0, the fit button's number.
			if (int.TryParse(rotation_mode, out current_orientation))
			{
				current_orientation = current_orientation + 1;
			}

			if (p_cap.m_can_orientation)
			{
				// If the stored mode is fit_to_paper but fitting is not supported, orientation 1
				// is selected instead.
				if((rotation_mode == "fit_to_paper") && !p_cap.m_can_orientation_to_paper)
				{
					current_orientation = 1;
				}

				html = html +
					"<tr><td class='orientation' valign=\"top\">" + Dorvotro.Messages.get_message(134851963) + "</td>" +//setwinLayOrientation
					"<td style=\"width:" + (p_cap.m_can_orientation_to_paper ? "185px" : "150px") + ";\"><div id=\"buttonWrapper\">";

				// Buttons are emitted in this fixed order; 0 is the fit button and is skipped when
				// fitting to paper is not supported. Only button 3 starts a new line with
				// clear:both.
				foreach (int i in (new int[] { 1, 6, 5, 2, 0, 3, 8, 7, 4 }))//the same order as in OP
				{
					if ((i != 0) || p_cap.m_can_orientation_to_paper)
					{
						if (i == 3)//linebreak
						{
							html += "<div style=\"float:left;clear:both;\">";
						}
						else
						{
							html += "<div style=\"float:left;\">";
						}

						string id_str;
						string btn_state;
						string param_val = i.ToString();
						// The fit button uses the image prefix orfit and the value fit_to_paper;
						// the others use "or" plus the number for both, so the current button 6
						// shows or6_down.jpg.
						if (i == 0)
						{
							id_str = "orfit";
							param_val = "fit_to_paper";
						}
						else
						{
							id_str = "or" + i;
						}

						html = html + "<img id=\"or_" + param_val + "\"";

						if (i == current_orientation)
						{
							btn_state = "_down";
						}
						else
						{
							btn_state = "_up";
						}

						html = html + " src=\"" + Global.g_img_root + "/img/" + id_str + btn_state + ".jpg\"";
						html = html + " onclick=\"onOrientationButtonClick('" + param_val + "');\" /></div>";
					}
				}
				html += "</div></td></tr>";
			}
			html += "</table>";
			// The hidden field writes 0 as fit_to_paper and any other orientation as its number,
			// the same values the buttons pass to onOrientationButtonClick.
			html = html + "<input type=\"hidden\" name=\"or_orientation\" id=\"or_orientation\" value=\"" + (current_orientation == 0 ? "fit_to_paper" : current_orientation.ToString()) + "\"></input>";

			return html;
		}
    #endregion
  }
}
