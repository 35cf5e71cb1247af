/*
 * Maps job, soft-proof and certification status strings to localized tooltip messages and icon
 * paths, and renders a job's preflight log as a standalone HTML page. The tooltip and icon methods
 * are plain switch lookups. The job-state ones are keyed first by a scatter variant ("",
 * "_on_scatter" or "_is_scatter") and then by the status. An unmatched key leaves the message
 * number at 0 or the path null. gen_preflight_log_html parses dash-prefixed log lines, counts them
 * by severity letter, then filters and de-duplicates them. It fills the placeholders of the
 * embedded template and falls back to one summary message when no row survives.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlTypes;
using System.IO;
using System.Linq;
using System.Net;
using System.Web;
using System.Text;
using Dorvotro;
using Dorvotro.ColorTunerWeb;
using System.Globalization;
using MelnoRel.net;

namespace MelnoRel.net
{
/////////////////////////////////
// GUI_job_info - Contains static helper functions for communication between the server-side code
//                and the HTML user interface
/////////////////////////////////

public class GUI_job_info
{
	/// <summary>
	/// Chooses the message number by scatter variant, then by status. With the empty variant, the
	/// g_use_ct_msgs flag selects between two number sets, which share the same numbers for "hold"
	/// and "unknown". Any unknown variant or status leaves l_msgno at 0, and that 0 is still passed
	/// to Messages.get_message.
	/// </summary>
	public static String get_job_state_tooltip(String p_job_status, String p_job_scatter)
	{
		int l_msgno = 0;

		switch (p_job_scatter)
		{
		case "":
			if (Global.g_use_ct_msgs)
			{
				switch (p_job_status)
				{
				case "hold":
					l_msgno = 134849667;
					break;
				case "wait":
					l_msgno = 134849675;
					break;
				case "executing":
					l_msgno = 134849691;
					break;
				case "done":
					l_msgno = 134849707;
					break;
				case "error":
					l_msgno = 134849723;
					break;
				case "warning":
					l_msgno = 134849739;
					break;
				case "unknown":
					l_msgno = 134849755;
					break;
				case "aborting":
					l_msgno = 134849763;
					break;
				}
			}
			else
			{
				switch (p_job_status)
				{
				case "hold":
					l_msgno = 134849667;
					break;
				case "wait":
					l_msgno = 134849683;
					break;
				case "executing":
					l_msgno = 134849699;
					break;
				case "done":
					l_msgno = 134849715;
					break;
				case "error":
					l_msgno = 134849731;
					break;
				case "warning":
					l_msgno = 134849747;
					break;
				case "unknown":
					l_msgno = 134849755;
					break;
				case "aborting":
					l_msgno = 134849771;
					break;
				}
			}
			break;
		// The two scatter variants ignore g_use_ct_msgs and have their own number for each status.
		case "_on_scatter":
			switch (p_job_status)
			{
			case "hold":
				l_msgno = 134849779;
				break;
			case "wait":
				l_msgno = 134849787;
				break;
			case "executing":
				l_msgno = 134849795;
				break;
			case "done":
				l_msgno = 134849803;
				break;
			case "error":
				l_msgno = 134849811;
				break;
			case "warning":
				l_msgno = 134849819;
				break;
			case "unknown":
				l_msgno = 134849827;
				break;
			case "aborting":
				l_msgno = 134849835;
				break;
			}	
			break;
		case "_is_scatter":
			switch (p_job_status)
			{
			case "hold":
				l_msgno = 134849843;
				break;
			case "wait":
				l_msgno = 134849851;
				break;
			case "executing":
				l_msgno = 134849859;
				break;
			case "done":
				l_msgno = 134849867;
				break;
			case "error":
				l_msgno = 134849875;
				break;
			case "warning":
				l_msgno = 134849883;
				break;
			case "unknown":
				l_msgno = 134849891;
				break;
			case "aborting":
				l_msgno = 134849899;
				break;
			}	
			break;
		}

		return Messages.get_message (l_msgno);
	}

	/// <summary>
	/// Uses the same lookup pattern for the soft-proof status, with eight known values; an
	/// unmatched status passes 0 to Messages.get_message.
	/// </summary>
	public static String get_sopro_state_toolip(String p_job_sp_status)
	{
		int l_msgno = 0;

		switch (p_job_sp_status)
		{
		case "none":
			l_msgno = 134849907;
			break;
		case "creating":
			l_msgno = 134849915;
			break;
		case "failure":
			l_msgno = 134849923;
			break;
		case "available":
			l_msgno = 134849931;
			break;
		case "approved":
			l_msgno = 134849939;
			break;
		case "critical":
			l_msgno = 134849947;
			break;
		case "rejected":
			l_msgno = 134849955;
			break;
		case "error":
			l_msgno = 134849963;
			break;
		}

		return Messages.get_message (l_msgno);
	}

	/// <summary>
	/// Certification state has six known values; anything else asks for message 0.
	/// </summary>
	public static String get_cert_state_toolip(String p_job_cf_status)
	{
		int l_msgno = 0;

		switch (p_job_cf_status)
		{
		case "none":
			l_msgno = 134849971;
			break;
		case "waiting":
			l_msgno = 134849979;
			break;
		case "approved":
			l_msgno = 134849987;
			break;
		case "critical":
			l_msgno = 134849995;
			break;
		case "rejected":
			l_msgno = 134850003;
			break;
		case "error":
			l_msgno = 134850011;
			break;
		}

		return Messages.get_message (l_msgno);
	}

	public static String get_cert_status_msg (String p_cert_status)
	{
		int l_msgnr = 0;
		switch (p_cert_status)
		{
		case "inside":
			l_msgnr = 134852723;
			break;
		case "warning":
			l_msgnr = 134852731;
			break;
		case "outside":
			l_msgnr = 134852739;
			break;
		case "missing":
			l_msgnr = 134852747;
			break;
		}
		// Unlike the tooltip lookups, an unknown certification status is echoed back with "??"
		// appended, so "pending" gives "pending??" rather than a request for message 0.
		if (l_msgnr == 0)
			return p_cert_status + "??";
		return Messages.get_message(l_msgnr);
	}

	public static String get_cert_score_msg (float p_cert_score_value)
	{
		// The float is formatted with the current thread culture, so 87.5 gives "Score 87.5%" or
		// "Score 87,5%".
		return String.Format("Score {0}%", p_cert_score_value);
	}

	/// <summary>
	/// Returns a path under /img that callers prefix with Global.g_img_root. "unknown" has no icon
	/// in any variant, so it returns null like any unmatched key.
	/// </summary>
	public static String get_job_state_icon_path(String p_job_status, String p_job_scatter)
	{
		String l_path = null;

		switch (p_job_scatter)
		{
		case "":
			switch (p_job_status)
			{
			case "hold":
				l_path = "/img/ICO_hold.png";
				break;
			case "wait":
				l_path = "/img/ICO_waiting.png";
				break;
			case "executing":
				l_path = "/img/ICO_inpro.png";
				break;
			case "done":
				l_path = "/img/ICO_ok.png";
				break;
			case "error":
				l_path = "/img/ICO_error.png";
				break;
			case "warning":
				l_path = "/img/ICO_warning.png";
				break;
			case "aborting":
				l_path = "/img/ICO_aborting.png"; 
				break;
			}
			break;
		case "_on_scatter":
			switch (p_job_status)
			{
			case "hold":
				l_path = "/img/ICO_hold_scatter.png";
				break;
			case "wait":
				l_path = "/img/ICO_waiting_scatter.png";
				break;
			case "executing":
				l_path = "/img/ICO_inpro_scatter.png";
				break;
			case "done":
				l_path = "/img/ICO_ok_scatter.png";
				break;
			case "error":
				l_path = "/img/ICO_error_scatter.png";
				break;
			case "warning":
				l_path = "/img/ICO_warning_scatter.png";
				break;
			case "aborting":
				l_path = "/img/ICO_aborting_scatter.png";
				break;
			}
			break;
		case "_is_scatter":
			switch (p_job_status)
			{
			case "hold":
				l_path = "/img/ICO_hold_scatter.png";
				break;
			case "wait":
				l_path = "/img/ICO_waiting_scatter.png";
				break;
			case "executing":
				l_path = "/img/ICO_inpro_scatter.png";
				break;
			case "done":
				// In the "_is_scatter" variant only "done" has its own icon; every other status
				// reuses the "_on_scatter" icon.
				l_path = "/img/ICO_ok_on_scatter.png";
				break;
			case "error":
				l_path = "/img/ICO_error_scatter.png";
				break;
			case "warning":
				l_path = "/img/ICO_warning_scatter.png";
				break;
			case "aborting":
				l_path = "/img/ICO_aborting_scatter.png";
				break;
			}
			break;
		}

		return l_path;
	}
	// Returns TRUE if the thumbnail has already been extracted.
	// Returns FALSE it it has not yet been generated and an IMG tag should be generated anyway to query the
	// image from IoService,
	// returns null if it can never be generated.
	public static bool? get_can_output_job_thumbnail_image(Job_info p_job_info, int p_page_number)
	{
		// Jobs bound to a special queue are answered by whether the static scatterproof.png exists
		// on disk, so for them the result is true or false and never null.
		if (p_job_info.is_special_queue_bound_job)
		{
			return System.IO.File.Exists(HttpContext.Current.Server.MapPath(Global.g_img_root + "/img/scatterproof.png"));
		}
		String l_error;
		// l_error is not inspected. A missing preview record yields null, and a record whose MIME
		// type is still null yields false.
		Ctw_FilePreview l_file_preview = p_job_info.get_file_preview_record(p_page_number, out l_error);
		if (l_file_preview == null)
			return null;
		return l_file_preview.m_MimeType != null;
	}

	/// <summary>
	/// The first eight entries follow the letters of l_sev_chars ("FEWMISPD") by position, so index
	/// 0 is F and index 7 is D. The ninth entry styles rows whose severity letter is not in that
	/// string.
	/// </summary>
	private static string[] g_severity_to_css_class = new string[] {
		"fatal", "error","warning","notify","normal","success","progress","debug","unexpected"};

	/// <summary>
	/// Parses the log, keeps the displayable rows as paired CSS-class and HTML-text lists, adds
	/// summary or kill notices, and substitutes everything into g_log_template_text.
	/// </summary>
	public static String gen_preflight_log_html(Session_state p_session_state, Job_info.Job_log_info p_job_log_info, bool p_wrap_white_space)
	{
		bool l_dbg_info = p_session_state.m_is_super_user_context;
		String l_sev_chars = "FEWMISPD";
		// P and D entries are counted but never shown, because they are missing from this string.
		String l_shown_sev_chars = "FEWMIS";
		String l_html_text = g_log_template_text;	

		int[] l_severity_count = new int[8];	// number of log entries in this category

		// Splitting on both CR and LF produces empty entries for CRLF endings; the length check
		// below skips them.
		String[] l_lines = p_job_log_info.m_message.Split( new Char[] {'\r', '\n'} );

		List<String> l_html = new List<String>();
		List<String> l_html_classes = new List<String>();

		int l_log_lines = 0;
		String l_dup_skp = null;
		for (int i = 0; i < l_lines.Length; ++i)
		{
			String l_line = l_lines[i];
			// For example, "-DORVOTRO-W,Disk low" gives job "DORVOTRO", severity "W" and row "Disk
			// low".
			if (l_line.Length <= 0 || l_line[0] != '-')
				continue;
			int l_comma_pos;
			// A line with no comma, or with a comma at position 0, is skipped. The text before the
			// first comma is the header, and everything after it is the row text.
			if ((l_comma_pos = l_line.IndexOf(',')) <= 0)
				continue;
			String[] l_parts = l_line.Substring(0, l_comma_pos).Split(new Char[] {'-'});
			// A line is kept when its header has at least three dash-separated parts and either
			// fits the strict form (empty first part, letters-only job id, one-character severity)
			// or has a letters-only third part.
			if (l_parts.Length < 3
				|| !(l_parts.Length == 3 && l_parts[0].Length == 0 
				&& l_parts[2].Length == 1 && has_only_a_to_z(l_parts[1])
				|| has_only_a_to_z(l_parts[2])))
				continue;
			// Counts every line that passed the format check, including rows filtered out later.
			// This lets the empty-result branch tell "nothing parsable" apart from "nothing
			// shown".
			++l_log_lines;
			String l_jobid = l_parts[1];
			// Upper-casing makes "w" and "W" count alike.
			String l_sev = l_parts[2].ToUpperInvariant();
			// DORVOTRO lines are shown only in super-user context, and never at debug severity.
			if (l_jobid.Equals("DORVOTRO", StringComparison.InvariantCultureIgnoreCase) && !(l_dbg_info && l_sev != "D"))
				continue;
			int l_sev_nr;
			// A severity not found in l_sev_chars leaves l_sev_nr at -1. Such a row is not counted
			// but is still shown, styled with the last class.
			if ((l_sev_nr = l_sev_chars.IndexOf(l_sev)) >= 0)
			{
				l_severity_count[l_sev_nr]++;
				if (l_shown_sev_chars.IndexOf(l_sev) < 0)
					continue;
			}
			String l_log_row = l_line.Substring(l_comma_pos + 1);
			// Only consecutive identical rows are collapsed; the same text separated by another
			// shown row appears again.
			if (l_log_row == l_dup_skp)
				continue;
			l_dup_skp = l_log_row;

			String l_cssval;
			if (l_sev_nr >= 0)
				l_cssval = g_severity_to_css_class[l_sev_nr];
			else
				l_cssval = g_severity_to_css_class[g_severity_to_css_class.Length-1];
			l_html_classes.Add(l_cssval);
			// Class and text are added together, so both lists stay index-aligned for the output
			// loop.
			l_html.Add(Utilities.to_html_with_line_breaks(l_log_row));
		}
		if (l_html.Count == 0)
		{
			// Well-formed lines existed but all were filtered. The summary takes the class of the
			// first nonzero counter in F, E, W, M, I, S order, defaulting to index 4. For example,
			// counts E=2 and W=5 give "error".
			if (l_log_lines > 0)
			{
				int l_sev_nr = 4;	// "normal"
				for (int i = 0; i < l_shown_sev_chars.Length; ++i)
				{
					if (l_severity_count[i] != 0)
					{
						l_sev_nr = i;
						break;
					}
				}
				l_html_classes.Add(g_severity_to_css_class[l_sev_nr]);
				l_html.Add(Messages.get_message(134852219));
			}
			else
			{
				// No well-formed line at all gives an "error"-styled message.
				l_html_classes.Add(g_severity_to_css_class[1]);
				l_html.Add(Messages.get_message(134850451));
			}
		}
		// The warning notice is appended. If other rows precede it, the same notice is also
		// inserted at the top, so it frames the log; as the only row it appears once.
		if (p_job_log_info.m_was_probably_killed)
		{
			int l_msgid = Global.g_use_ct_msgs ? 134851539 : 134851547;
			l_html_classes.Add(g_severity_to_css_class[2]);
			l_html.Add(Messages.get_message(l_msgid));
			if (l_html.Count != 1)
			{
				l_html_classes.Insert(0, g_severity_to_css_class[2]);
				l_html.Insert(0, Messages.get_message(l_msgid));
			}
		}

		// The "wrap_white_space" class activates the template's white-space: normal rule for the
		// pre block.
		l_html_text = l_html_text.Replace("{preflight_log_classes}", p_wrap_white_space?"wrap_white_space":"");

		// The timestamp format string comes from a message, is applied with the invariant culture,
		// and the result is HTML-encoded.
		l_html_text = l_html_text.Replace("{info_time_value}", 
			"<tr><td>Log Timestamp</td><td>" + WebUtility.HtmlEncode(p_job_log_info.m_create_time.ToString (Messages.get_message (134848875), CultureInfo.InvariantCulture))
			+ "</td></tr>");
		// The server host row is added only in super-user context; the log-id placeholder is
		// emptied in both branches.
		if (l_dbg_info)
		{
			l_html_text = l_html_text.Replace("{info_server_value}", 
				"<tr><td>Server</td><td>" + WebUtility.HtmlEncode(p_job_log_info.m_server_host_name) + "</td></tr>");
			l_html_text = l_html_text.Replace("{info_log_id_value}", 
				"");
		}
		else
		{
			l_html_text = l_html_text.Replace("{info_server_value}", "");
			l_html_text = l_html_text.Replace("{info_log_id_value}", "");
			
		}

		StringBuilder l_sb = new StringBuilder();
		for (int i = 0; i < l_html.Count; ++i)
		{
			l_sb.Append("<p class=\"");
			l_sb.Append(l_html_classes[i]);
			l_sb.Append("\">");
			l_sb.Append(l_html[i]);
			l_sb.Append("</p>");
		}
		l_html_text = l_html_text.Replace("{lines_msg}", l_sb.ToString());

		// A non-null Global.g_is_new_ui overrides GUI.is_new_ui_active(). The legacy UI receives
		// the template unchanged.
		if (!(Global.g_is_new_ui ?? GUI.is_new_ui_active()))
			return l_html_text;

		// New_UI. Adapt to designs
		l_html_text = l_html_text.Replace("<pre class=", "<div class=");
		// Only the pre tags are swapped for div tags; the class attributes stay, so the severity
		// rules under .preflight_log still apply.
		l_html_text = l_html_text.Replace("</pre>", "</div>");

		return l_html_text;
	}

/////
///// UTILITIES
/////
	private static bool has_only_a_to_z(String p_string)
	{
		// Accepts ASCII letters only; an empty string returns true.
		for (int i = 0; i < p_string.Length; ++i)
		{
			Char l_ch = p_string[i];
			if ('a' > l_ch || l_ch > 'z') 
				if ('A' > l_ch || l_ch > 'Z') 
					return false;
		}
		return true;
	}

	
	/// <summary>
	/// Contains five placeholders, each replaced by gen_preflight_log_html; its CSS class names
	/// match the entries of g_severity_to_css_class.
	/// </summary>
	private const String g_log_template_text = @"<!DOCTYPE html PUBLIC ""-//W3C//DTD HTML 4.01 Transitional//EN"" ""http://www.w3.org/TR/html4/loose.dtd"">
<html>
<head>
<meta http-equiv=""Content-Type"" content=""text/html; charset=ISO-8859-1"">
<title>Insert title here</title>
</head>
<body>
<style type=""text/css"">
table.preflight_info    { border-spacing:0; border:1px solid black; width:100%; }
table.preflight_info td { border:1px solid black; }

pre.preflight_log.wrap_white_space { white-space: normal; }
.preflight_log .fatal		{ background-color: #FA0000; }
.preflight_log .error		{ background-color: #E29EA9; }
.preflight_log .warning		{ background-color: #E9E189; }
.preflight_log .notify		{ background-color: #C5D5F5; }
.preflight_log .normal		{ background-color: inherit; }
.preflight_log .success		{ background-color: #A0E29E; }
.preflight_log .progress	{ color: silver; }
.preflight_log .debug		{ background-color: #FFFF80; }
.preflight_log .unexpected	{ background-color: yellow; }
.preflight_log>P { margin:0; }
</style>
<table class=""preflight_info"">
	{info_time_value}
	{info_server_value}
	{info_log_id_value}
</table><
<pre class=""preflight_log {preflight_log_classes}"">{lines_msg}</pre>
</body>
</html>
";
}


} //Dns_MelnoRel
