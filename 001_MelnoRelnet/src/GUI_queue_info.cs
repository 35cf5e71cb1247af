/*
 * Builds HTML fragments for the scatter-proof columns of a queue view, plus the inputs for
 * per-queue colors and a per-user list-coloring option. The scatter methods read
 * Queue_info.scatter_form_job and the pending scatter-proof job ids, reuse the GUI_job_info
 * tooltip and icon lookups, and return "" when nothing applies. Markup switches between div
 * elements for the new UI and img elements for the old one, with a non-null Global.g_is_new_ui
 * taking precedence over GUI.is_new_ui_active(). Both color inputs go through one private builder
 * that raises a caller-owned flag when a value is set.
 */
using System;
using System.Web;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using Dorvotro;

namespace MelnoRel.net
{

/////////////////////////////////
// GUI_queue_info - Contains static helper functions forthe queue
/////////////////////////////////
public class GUI_queue_info
{
	//
	// Enough stuff from job_info to display the scatter-proof form job status
	//

	public static String get_scatter_last_status_html(Queue_info p_queue_info)
	{
		// Without a scatter form job there is nothing to show, so the cell is empty.
		Job_info l_sp_job = p_queue_info.scatter_form_job;
		if (l_sp_job == null)
		{
			return "";
		}
		String l_sp_status = l_sp_job.job_status;
		// An executing job with an emergency stop requested is presented as "aborting".
		if (l_sp_status == "executing" && l_sp_job.is_emergency_stop_requested > 0)
		{
			l_sp_status = "aborting";
		}
		// For a hold or wait job, the displayed status is taken from last_scatter_form_status
		// instead of the job's own status.
		if (l_sp_status == "hold" || l_sp_status == "wait")
		{
			l_sp_status = l_sp_job.last_scatter_form_status;
		}
		// Always uses the plain variant "", so the tooltip and icon match ordinary job rows.
		String l_sp_tooltip = GUI_job_info.get_job_state_tooltip(l_sp_status, "");
		String l_sp_icon = GUI_job_info.get_job_state_icon_path(l_sp_status, "");
		String l_achar = GUI.StateLocalisedText(l_sp_status);
		// The new UI emits a div carrying the status as a job_<status> class plus localized text;
		// the old UI emits an img from the image root.
		if (Global.g_is_new_ui ?? GUI.is_new_ui_active())
			return "<div  class='jobStatus statusIcon job_"+l_sp_status+ "' title=\"" + l_sp_tooltip + "\">" + l_achar + "</div>";
		else
			return "<img class=\"statusIcon\" src=\"" + Global.g_img_root + l_sp_icon + "\" title=\"" + l_sp_tooltip + "\" />";
	}

	public static String get_scatter_queue_name_html(Queue_info p_queue_info)
	{
		// The queue name is HTML-encoded because it is inserted as text.
		return WebUtility.HtmlEncode(p_queue_info.printer_queue_name);
	}

	public static String get_scatter_enabled_html(Queue_info p_queue_info)
	{
		if (p_queue_info.is_scatter_proof_queue)
			return Messages.get_message(134852187);
		else
			return Messages.get_message(134852195);
	}

	public static String get_scatter_job_count_html(Queue_info p_queue_info)
	{
		// Count the pending jobs
		String l_barcode;
		int l_job_count = 0;
		int l_prepeated_count = 0;
		// l_prepeated_count counts every entry and l_job_count counts distinct ids. For example,
		// ids [5,5,7] give a count of 2 and a total of 3.
		List<int> l_sp_pending_jobs = p_queue_info.get_scatter_proof_pending_job_ids(out l_barcode);
		if (l_sp_pending_jobs != null)
		{
			l_prepeated_count = l_sp_pending_jobs.Count;
			l_job_count = l_sp_pending_jobs.Distinct().Count();
		}
		if (!p_queue_info.is_scatter_proof_queue && l_job_count == 0)
		{
			// Display the count only for scatter queues or when there are pending jobs
			return "";
		}
		// For [5,5,7] this yields "2 (3 " plus the plural word ")"; the singular message is used
		// only when the total is exactly 1.
		String l_slast_count = l_job_count + " (" + l_prepeated_count + " " + (l_prepeated_count==1 ? Messages.get_message(134849595) : Messages.get_message(134849603)) + ")";		
		String l_state;
		String l_state_icon;
		String l_classes;
		// With pending jobs the icon is the "_on_scatter" done state; with none, which here means
		// a scatter-proof queue, it is the "_is_scatter" wait state.
		if (l_job_count > 0)
		{
			l_state = GUI_job_info.get_job_state_tooltip("done", "_on_scatter");
			l_state_icon = GUI_job_info.get_job_state_icon_path("done", "_on_scatter");
			l_classes = "jobStatus job_done";
		}
		else
		{
			l_state = GUI_job_info.get_job_state_tooltip("wait", "_is_scatter");
			l_state_icon = GUI_job_info.get_job_state_icon_path("wait", "_is_scatter");
			l_classes = "jobStatus job_wait";
		}
		String l_last_count;
		if (Global.g_is_new_ui ?? GUI.is_new_ui_active())
			l_last_count = "<div class=\" statusIcon leftSide " + l_classes + "\" title=\"" + l_state + "\" />";
		else
			l_last_count = "<img class=\"statusIcon leftSide\" src=\"" + Global.g_img_root + l_state_icon + "\" title=\"" + l_state + "\" />";
		l_last_count = l_last_count + " " + l_slast_count;
		return l_last_count;
	}

	public static String get_scatter_last_time_info_html(Queue_info p_queue_info)
	{
		Job_info l_sp_job = p_queue_info.scatter_form_job;
		if (l_sp_job == null)
		{
			return ""; 
		}
		// Returns the job's last scatter-proof time text HTML-encoded, or "" without a job.
		return WebUtility.HtmlEncode(l_sp_job.last_scatter_proof_time);
	}

	public static String get_scatter_timer_info_html(Queue_info p_queue_info)
	{
		if (!p_queue_info.is_scatter_proof_queue)
		{
			return ""; 
		}
		// Shows the queue's timer as span text, and only for scatter-proof queues.
		return WebUtility.HtmlEncode(Utilities.get_time_span_text(p_queue_info.scatter_proof_timer));
	}

	public static String get_scatter_next_time_info_html(Queue_info p_queue_info)
	{
		Job_info l_sp_job = p_queue_info.scatter_form_job;
		// An executing job takes precedence and shows a progress bar, even on a queue that is not
		// scatter-proof.
		if (l_sp_job != null && l_sp_job.job_status == "executing")
		{
			return Utilities.get_progress_bar_html(l_sp_job.job_progress);
		}
		if (l_sp_job == null || !p_queue_info.is_scatter_proof_queue)
		{
			return ""; // No job yet to show then Or not even for the scatter proof queue
		}
		// First take into account the state:
		if ( (p_queue_info.scatter_proof_options & Queue_info.e_scatter_proof_flags.e_sp_is_paused) != 0)
		{
			return Messages.get_message(134849619);
		}
		String l_next_time = l_sp_job.next_scatter_proof_time;
		// A missing next time shows a placeholder message instead of an empty cell.
		if (String.IsNullOrEmpty(l_next_time))
		{
			return WebUtility.HtmlEncode(Messages.get_message(134849627));
		}
		return WebUtility.HtmlEncode(l_next_time);

	}

	public static String get_scatter_print_now_button_html(Queue_info p_queue_info)
	{
		Job_info l_sp_job = p_queue_info.scatter_form_job;
		if (l_sp_job != null && l_sp_job.job_status == "executing")
		{
			return ""; // current job must be finished
		}
		// Is there a pending job
		String l_barcode;
		int l_job_count = 0;
		// This count includes duplicate ids; only zero versus nonzero matters here.
		List<int> l_sp_pending_jobs = p_queue_info.get_scatter_proof_pending_job_ids(out l_barcode);
		if (l_sp_pending_jobs != null)
		{
			l_job_count = l_sp_pending_jobs.Count;
		}
		// The button needs both a pending job and can_scatter_proof_now.
		if (l_job_count == 0 || !p_queue_info.can_scatter_proof_now)
		{
			return ""; // then there is no job to schedule
		}

		// We are going to dispatch a job manually now, either form is Idle or Error but not Executing (see above)
		return "<div class=\"controlButton btnEnabled jqpContextFunc\" title=\"" + Messages.get_message(134849283) + "\" "
			+ "onclick=\"onControlButtonClick(this, 'fxnPrintNow');\""
			+ "><img src=\"" + Global.g_img_root + "/img/btnPrintNow.png\" class=\"cmd_icon\" />" 
			+ Messages.get_message(Global.g_use_ct_msgs ? 134850619 : 134850627)
			+ "</div>";
	}

	/// <summary>
	/// The job id is embedded in the onclick argument. The new UI adds a ShowLog class where the
	/// old UI uses an icon image.
	/// </summary>
	public static String get_scatter_show_log_button_html(Queue_info p_queue_info)
	{
		Job_info l_sp_job = p_queue_info.scatter_form_job;
		if (l_sp_job == null)
		{
			return "";
		}
		if (Global.g_is_new_ui ?? GUI.is_new_ui_active())
		{
			return "<div class=\"controlButton btnEnabled ShowLog\""
			+ " title=\"" + Messages.get_message(Global.g_use_ct_msgs ? 134849443 : 134849451) + "\""
			+ " onclick=\"onControlButtonClick(this, 'fxnShowLog', { jobid:" + l_sp_job.m_job.m_ID + "})\""
			+ ">" + Messages.get_message(134850651)
			+ "</div>";
		}
		else
			return "<div class=\"controlButton btnEnabled\""
			+ " title=\"" + Messages.get_message(Global.g_use_ct_msgs ? 134849443 : 134849451) + "\""
			+ " onclick=\"onControlButtonClick(this, 'fxnShowLog', { jobid:" + l_sp_job.m_job.m_ID + "})\""
			+ "><img src=\"" + Global.g_img_root + "/img/preflight.png\" class=\"cmd_icon\" />" + Messages.get_message(134850651)
			+ "</div>";
	}

	//
	// Queue customizing parameter (per queue)
	// 
	private static String get_queue_custom_color_html(Queue_info p_queue_info, String p_name, 
		bool p_enable_commands, ref bool p_non_default_seen)
	{
		String l_default;
		String l_value = p_queue_info.get_customizing_parameter(p_name, out l_default);

		String l_back_color = null;
		// Any non-empty value raises the caller's flag, and it is never cleared here, so one flag
		// can accumulate across several calls.
		if (!String.IsNullOrEmpty(l_value))
			p_non_default_seen = true;
		String l_emptybkg;
		// The empty-background color handed to onCustomizingStartEdit depends on the parameter:
		// dark for the text color and light for the background color.
		if (p_name == "css_color")
			l_emptybkg = "#101040";
		else
			l_emptybkg = "#ffffe8";
		// An empty value shows the default message with no inline style; a set value also becomes
		// the inline background color.
		if (String.IsNullOrEmpty(l_value))
			l_value = Messages.get_message(134852123);
		else
			l_back_color = "background-color:" + WebUtility.HtmlEncode(l_value);
		// The editable input sends the parameter name and its current value for this queue id when
		// focus leaves it.
		if (p_enable_commands)
		{
			return
			"<input style=\"" + l_back_color + "\" "
			+ "value=\"" + WebUtility.HtmlEncode(l_value) + "\" "
			+ "class=\"dialog_button_sized color {hash:true,caps:false,adjust:false}\" "
			+ "onfocus=\"onCustomizingStartEdit(this,'" + Messages.get_message(134852123) + "', '" + l_emptybkg + "')\" "
			+ "onblur=\"onCustomizingEndEdit(this, 'queue', " + p_queue_info.queue_id + ",{" + WebUtility.HtmlEncode(p_name) + ":this.value})\" "
			+ "/>";
		}
		else
		{
			// In read-only mode a set color is shown as a blank swatch instead of the color text.
			if (l_back_color != null)
				l_value = "&nbsp;";
			return
			"<div class=\"fakeInput\" style=\"min-width:8em; " + l_back_color + "\">"
			+ l_value + "</div>";
		}
	}

	public static String get_queue_css_background_color_html(Queue_info p_queue_info, 
		bool p_enable_commands, ref bool p_non_default_seen)
	{
		// Thin wrapper selecting the "css_background_color" parameter.
		return get_queue_custom_color_html(p_queue_info, "css_background_color", p_enable_commands, ref p_non_default_seen);
	}

	public static String get_queue_css_color_html(Queue_info p_queue_info, 
		bool p_enable_commands, ref bool p_non_default_seen)
	{
		// Thin wrapper selecting the "css_color" parameter.
		return get_queue_custom_color_html(p_queue_info, "css_color", p_enable_commands, ref p_non_default_seen);
	}
	//
	// No queue customizing parameter (per session, only)
	// 
	public static String get_queue_is_joblist_colored_html(int p_user_id, bool p_enable_commands)
	{
		String l_default;
		// Reads the per-user setting through System_info rather than through the queue.
		String l_value = System_info.get_customizing_parameter_by_session("is_joblist_colored", p_user_id, out l_default);

		List<String> l_vals = new List<String>();
		List<String> l_texts = new List<String>();
		l_vals.Add("0");
		l_texts.Add(Messages.get_message(134852211));
		l_vals.Add("mixedOnly");
		l_texts.Add(Messages.get_message(134853107));
		l_vals.Add("1");
		l_texts.Add(Messages.get_message(134852139));
	
		// A value not in the list, including null, selects the first option "0".
		int l_selected_idx = l_vals.IndexOf(l_value);
		if (l_selected_idx < 0)
			l_selected_idx = 0;
		if (p_enable_commands)
		{
			// The select sends changes for the given user id; focus and blur handlers bracket the
			// edit.
			return GUI.gen_select_tag(l_vals[l_selected_idx], l_vals, l_texts, 
			" onfocus=\"onCustomizingStartEdit(this)\" "
			+ " onchange=\"onCustomizingChange(this, 'user', " + p_user_id + ",{is_joblist_colored:this.value})\" "
			+ " onblur=\"onCustomizingEndEdit(this)\""
			+ " class=\"dialog_button_sized\"");
		}
		else
		{
			// Read-only mode shows the raw option value, not its localized text.
			return "<div class=\"fakeInput\">"
			+ l_vals[l_selected_idx] + "</div>";
		}
}

} // GUI_queue_info
} //Dns_MelnoRel
