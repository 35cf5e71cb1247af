/*
 * Builds the HTML for the job, queue and printer detail views and for the log and certification
 * popup windows, as static members of the partial class GUI. A job id is loaded into a Job_info.
 * Jobs bound to a special queue are sent to the queue view. Other jobs fill a
 * Job_detail_table_view_bag with the preview URL, click script, info table and separation data,
 * and an ascx control renders that bag. The queue and printer views wrap an optional Scatterproof
 * tab in a Gui_propsheet. The popup methods parse a job id, fetch a log and wrap either the log or
 * the error text in a Gui_popup_window. Throughout, Global.g_is_new_ui, or is_new_ui_active() when
 * that flag is null, chooses between new and old markup.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Security;
using System.Globalization;
using System.Web.Security;

namespace MelnoRel.net
{
public partial class GUI
{
	/// <summary>
	/// Entry point that works from a job id. If the job fails to load, it logs the error and
	/// returns an empty string, so callers must treat "" as "nothing to show".
	/// </summary>
	public static string echo_job_details( Session_state p_session_state, int p_cur_job_id, string p_preview_state )
	{
		string error;

		// create_with_id returns null on failure and puts the reason in error, which becomes part
		// of the log line.
		Job_info job = Job_info.create_with_id( p_cur_job_id, out error );
		if ( job == null ) {
			p_session_state.log_error( "Failed loading Job (ID:" + p_cur_job_id + ") " + error );
			return "";
		}
		else { // :JOB

			// A job bound to a special queue shows that queue's scatterproof detail page instead
			// of its own details: commands are on, queue and printer info is off, and the detail
			// page is forced.
			if ( job.is_special_queue_bound_job ) {
				return echo_queue_details( p_session_state, job.printer_queue_id, true, "detailPageScatterproof",
								 false, true);
			}
			else {
			string preview_num = p_preview_state;
			// The preview state is passed on unchanged as the page-number string; the overload
			// below parses it and checks its range.
			return echo_job_details( p_session_state, job, preview_num );
			}
		}
	}

	///////////////////////////////////////////////////////////////////////////
	public static string echo_job_details(Session_state p_session_state, Job_info p_job_info, string p_preview_page_num)
	{
		// First Ensure that the detail-PJE image is at least auto-computed to reduce user-wait-time for these thumbnails
		if (Global.g_is_new_ui ?? is_new_ui_active())
		{
			string sep_info;
			// A null result from get_separation_info is treated as "no separations yet". In the
			// new UI this starts the PJE image calculation for page 1 before rendering, so the
			// thumbnails are ready sooner; g_use_new_pje chooses the mode string.
			if (p_job_info.get_separation_info(out sep_info) == null)
			{
				if (Global.g_use_new_pje)
					start_pje_image_calc(p_session_state, p_job_info, "ORIGINALCMYK", 1);
				else
					start_pje_image_calc(p_session_state, p_job_info, "ORIGINAL", 1);
			}
		}

		// The view bag collects every value the job_detail_table control shows; it must be
		// complete before set_view_bag is called below.
		Job_detail_table_view_bag view_bag = new Job_detail_table_view_bag();
		view_bag.m_job_id = p_job_info.id.ToString();

		// detail_info_page_count is text. If it is not an integer, the job is treated as having
		// one page, which also sets the upper limit for the page check below.
		if (!Int32.TryParse(p_job_info.detail_info_page_count, out view_bag.m_num_pages))
			view_bag.m_num_pages = 1;

		// Page numbers are 1-based here. A missing or non-numeric preview page falls back to page
		// 1.
		if (string.IsNullOrEmpty(p_preview_page_num) || !Int32.TryParse(p_preview_page_num, out view_bag.m_current_page))
			view_bag.m_current_page = 1;

		// An out-of-range page resets to 1 rather than to the nearest valid page. Example: with 5
		// pages, "7" gives 1 and "0" gives 1, while "3" stays 3.
		if (view_bag.m_current_page <= 0 || view_bag.m_current_page > view_bag.m_num_pages)
			view_bag.m_current_page = 1;

		view_bag.m_use_multi_page_preview = p_job_info.multi_page_preview_enabled;
		// The preview URL takes the 1-based page number.
		view_bag.m_preview_url_for_page = gen_preview_url(p_job_info, view_bag.m_current_page);
		view_bag.m_preview_click_js = get_preview_click_js(p_job_info.id);
        // The info table gets the current page minus one, so page 1 becomes 0; gen_job_info_table
        // passes that value straight to the dimension getters. The false argument leaves out the
        // queue and printer rows.
        view_bag.m_job_info_table_html = gen_job_info_table(p_job_info, view_bag.m_current_page - 1, false);
        view_bag.m_job_title = p_job_info.detail_info_title;

		// In new detail page the separation overview switches to the 1st separation if current one was switched off
		if (Global.g_is_new_ui ?? is_new_ui_active())
		{
			var modified_colors = p_job_info.modified_colors;
			// Only the new UI gets separation overview data. It is built from the job's modified
			// colors, so the overview can switch to the first separation when the current one is
			// switched off.
			view_bag.m_job_sep_view_bag = generate_job_sep_overview_view_bag(p_session_state, p_job_info, modified_colors);
		}

		Ascx_renderer renderer = new Ascx_renderer("job_detail_table.ascx");
        Job_detail_table cur_control = renderer.m_ascx_control as Job_detail_table;
		// If the loaded control is not a Job_detail_table, no view bag is attached, but render()
		// is still called and its output returned.
		if (cur_control != null) {
			cur_control.set_view_bag(view_bag);
		}

		return renderer.render();
	}

	///////////////////////////////////////////////////////////////////////////
	public static string gen_preview_url( Job_info p_job_info, int p_page_number )
	{
		// Thumbnail availability has three states that map to the file-name suffix: null gives
		// "E", true gives "T" and false gives "W".
		bool? can_output_thumb_image = GUI_job_info.get_can_output_job_thumbnail_image(p_job_info, p_page_number);
		string suffix = "E";
		if (can_output_thumb_image != null)
			suffix = can_output_thumb_image.Value ? "T" : "W";  // don't cache in slow browsers (T)humbnails

		string jobname = p_job_info.job_name;
		// An empty job name is replaced by the localized untitled text, so the URL always has a
		// file-name segment.
		if (string.IsNullOrEmpty(jobname)) {
			jobname = Dorvotro.Messages.get_message(134850155 /* Untitled Job */ );
		}

		// When g_running_cassini is set, '%' characters are removed from the name before it is
		// URL-encoded.
		if (Global.g_running_cassini) {
			// Sometimes cassini doesn't call IsolateFilename(). We'll just remove the '%', which it can't handle.
			jobname = jobname.Replace("%","");   // for some reason CASSINI isn't urlencoding, even though NETWORK2 is
		}

		string url_stuff = "imagehandler.ashx/preview/" + p_job_info.id + "/";
		// Example: job 42, page 3, name "Flyer", thumbnail available gives
		// "imagehandler.ashx/preview/42/3/Flyer.preview.T.png", provided the encoding leaves
		// "Flyer" unchanged.
		string last_part = "/" + Dorvotro.Basics.url_encode(jobname) + ".preview." + suffix + ".png";
		return url_stuff + p_page_number + last_part;
	}

	///////////////////////////////////////////////////////////////////////////
	public static string gen_job_info_table( Job_info p_job_info, int p_page_number, bool p_show_queue_and_printer_info )
	{
		// The job's printer queue must be present. Its name and its printer's display name fall
		// back to "?" when empty, so the rows never show blanks.
		Queue_info queue_info  = p_job_info.printer_queue;
		string     queue_name  = queue_info.printer_queue_name;
		string     printer_name= queue_info.printer_get_display_name();
		if ( string.IsNullOrEmpty( queue_name ) ) {
			queue_name = "?";
		}
		if ( string.IsNullOrEmpty( printer_name ) ) {
			printer_name = "?";
		}

		// JOB INFOS FROM QUEUE AND PRINTER

		Detail_table detail_table = new Detail_table();

		// With queue and printer info on, the rows come first in this order: current server time,
		// spacer, printer, queue, larger spacer.
		if ( p_show_queue_and_printer_info ) {
            // The "Printer" label text comes from one of two message ids, chosen by g_use_ct_msgs.
            int printer_msg_id = 134850539 /* Printer */;
            if ( Global.g_use_ct_msgs ) {
                printer_msg_id = 134850531 /* Printer */;
            }

            // Now
            String now = System.DateTime.Now.ToString( Dorvotro.Messages.get_message( 134848875 ), CultureInfo.InvariantCulture );
            // The time format pattern comes from the message catalog and is applied with the
            // invariant culture; the result is HTML-encoded like every other value cell.
            detail_table.add_row(Dorvotro.Messages.get_message(134851211)/* Now: */, System.Net.WebUtility.HtmlEncode(now));

            // Empty Row
            detail_table.add_row_with_attr( "&nbsp;", "style=\"padding:1em\"" );

			// Printer
            detail_table.add_row(Dorvotro.Messages.get_message(printer_msg_id), System.Net.WebUtility.HtmlEncode(printer_name));

			// Queue
            detail_table.add_row( Dorvotro.Messages.get_message(134850547)/* Queue */, System.Net.WebUtility.HtmlEncode(queue_name));

			// Empty Row
			detail_table.add_row_with_attr( "&nbsp;", "style=\"padding:3em\"" );
		}


		//JOB INFOS FROM PDF

		bool    is_scatter_queue    = queue_info.is_scatter_proof_queue;
        // div_styled chooses the result format: div markup for the new UI, or the Detail_table for
        // the old UI. In the row below, the status image cell appears only in the old UI.
        bool    div_styled          = Global.g_is_new_ui ?? is_new_ui_active();
		string  colored_suffix      = "";
		string  jobstatus           = p_job_info.job_status;
		string  job_name            = p_job_info.job_name;

		////////// Compute Jobstatus Color
		if ( is_scatter_queue ) {
			////////////// First Display current JobStatus

			if ( jobstatus == "warning" || jobstatus == "done" ) {
				// On a scatter proof queue, a job status of "warning" or "done" is replaced by the
				// scatter proof status when that status is "error" or "warning". Example: job
				// "done" with scatter "error" gives "error"; any other scatter status leaves
				// "done".
				string on_scat_status = p_job_info.job_scatter_proof_status;
				if ( on_scat_status == "error" || on_scat_status == "warning" ) {
					jobstatus = on_scat_status;
				}
			}
		}

		// Queue membership takes precedence over the queue itself being a scatter queue, so the
		// image class becomes for example "job_error_on_scatter" or "job_done_is_scatter".
		if ( p_job_info.is_scatter_queue_member ) {
			colored_suffix = "_on_scatter";
		}
		else if ( is_scatter_queue ) {
			colored_suffix = "_is_scatter";
		}

		if ( string.IsNullOrEmpty( job_name ) ) {
			job_name = Dorvotro.Messages.get_message(134850155 /* Untitled Job */ );
		}
		else {
			// Only a real job name is HTML-encoded; the localized untitled fallback is inserted as
			// the message catalog returns it.
			job_name = System.Net.WebUtility.HtmlEncode( job_name );
		}


		////////////////
		// Display Job Status and Name, Tables are Ugly Hacks here but currently needed because of missing space
		detail_table.add_row_with_attr(

			 "<table cellspacing=\"0\" cellpadding=\"0\"><tr>" +
			 ( div_styled ? "" :
			   ( "<td><img class=\"jobStatus job_" + jobstatus + colored_suffix + "\" src=\""+Global.g_img_root+"/img/tpixel.gif\" /></td>")) +
			 "<td class=\"jobName\">" +
				job_name + "</td></tr></table>",
			 "style=\"padding:0\""
		);


		////////////
		// Determine dimensions in different units
		// Use floating point calculation, so rounding errors don't sum up
		float width_mm = p_job_info.get_detail_info_dimensions_w( p_page_number );
		float height_mm = p_job_info.get_detail_info_dimensions_h( p_page_number );
		// Both dimensions are divided by 25.4 and kept as float until formatting. Example: 210 x
		// 297 mm gives 8.2677 x 11.6929 in, shown as 8.27 x 11.69.
		float width_in = width_mm / 25.4f;
		float height_in = height_mm / 25.4f;


        ////////////
        // Now the texts
        // NOTE: The CultureInfo is fix for serverside usage to avoid different fromatting for doubles by different cultures.
        // see http://stackoverflow.com/questions/3994676/double-tostring-gives-different-result-on-different-systems
        // Fix for controller issues Mantis 42744
        string jobs_label = Dorvotro.Messages.get_message(134851587);
        // Each metadata value is HTML-encoded before it reaches the markup; the file size is made
        // readable by Utilities.convert_to_human_readable.
        string jobs_text = System.Net.WebUtility.HtmlEncode(p_job_info.detail_info_title);

        string creator_label = Dorvotro.Messages.get_message(134851595);
        string creator_text = System.Net.WebUtility.HtmlEncode(p_job_info.detail_info_creator);

        string create_label = Dorvotro.Messages.get_message(134851603);
        string create_text = System.Net.WebUtility.HtmlEncode(p_job_info.detail_info_creation_date);

        string author_label = Dorvotro.Messages.get_message(134851611);
        string author_text = System.Net.WebUtility.HtmlEncode(p_job_info.detail_info_author);

        string pdf_label = Dorvotro.Messages.get_message(134851619);
        string pdf_text = System.Net.WebUtility.HtmlEncode(p_job_info.detail_info_pdf_version);

        string size_label = Dorvotro.Messages.get_message(134851627);
        string size_text = Utilities.convert_to_human_readable(p_job_info.job_file_size);

        string dimension_label = Dorvotro.Messages.get_message(134851635);
        // Each number is formatted with "F2" in the invariant culture, so the decimal separator is
        // always '.'. The result has the form "210.00 U1 x 297.00 U1 (8.27 U2 x 11.69 U2)", where
        // U1 and U2 are the two unit messages. The whole string is then encoded.
        string dimension_text = System.Net.WebUtility.HtmlEncode(width_mm.ToString("F2", CultureInfo.InvariantCulture) + " " + Dorvotro.Messages.get_message(134852651) + " x " + height_mm.ToString("F2", CultureInfo.InvariantCulture) + " " + Dorvotro.Messages.get_message(134852651) + " (" + width_in.ToString("F2", CultureInfo.InvariantCulture) + " " + Dorvotro.Messages.get_message(134852667) + " x " + height_in.ToString("F2", CultureInfo.InvariantCulture) + " " + Dorvotro.Messages.get_message(134852667) + ")" );

        string pages_label = Dorvotro.Messages.get_message(134851651);
        string pages_text = System.Net.WebUtility.HtmlEncode(p_job_info.detail_info_page_count);

        // In the new UI only the div markup is returned, and detail_table is dropped. That
        // includes the status/name row and the queue and printer rows added above.
        if (div_styled)
        {
            // Without queue and printer info, a small padding div comes before the rows.
            string res = p_show_queue_and_printer_info ? "" : "<div class='paddingTopSmall'></div>";
            string divStyle = p_show_queue_and_printer_info ? "infoDivPJE" : "infoDiv";
            // divFormat is a composite format string with {0} as label and {1} as value. The
            // labels and values are passed as arguments, so braces inside them are not read as
            // placeholders.
            string divFormat = @" <div>
                                  <div class='"+ divStyle + @"'>
                                      <span class='infoDesc'>{0}
                                      </span>
                                      <span class='infoValue'>{1}                                         
                                      </span>
                                  </div>
                                </div>";

            // Title, author and PDF version appear only when queue and printer info is on.
            // Creator, creation date, size, dimensions and page count always appear.
            if (p_show_queue_and_printer_info) res += string.Format(divFormat, jobs_label, jobs_text);
            res += string.Format(divFormat, creator_label, creator_text);
            res += string.Format(divFormat,  create_label, create_text);
            if (p_show_queue_and_printer_info)
            {
                res += string.Format(divFormat, author_label, author_text);
                res += string.Format(divFormat, pdf_label, pdf_text);
            }
            res += string.Format(divFormat, size_label, size_text);
            res += string.Format(divFormat, dimension_label, dimension_text);
            // The page count is encoded again here; the result equals pages_text.
            res += string.Format(divFormat, pages_label, System.Net.WebUtility.HtmlEncode(p_job_info.detail_info_page_count));

            return res;
        }
        else
        {
            // The old UI appends all eight metadata rows after the header rows and the status/name
            // row already in the table.
            detail_table.add_row(jobs_label, jobs_text);
            detail_table.add_row(creator_label, creator_text);
            detail_table.add_row(create_label, create_text);
            detail_table.add_row(author_label, author_text);
            detail_table.add_row(pdf_label, pdf_text);
            detail_table.add_row(size_label, size_text);
            detail_table.add_row(dimension_label, dimension_text);
            detail_table.add_row(pages_label, pages_text);

            return detail_table.gen_table("");
        }
	}

	///////////////////////////////////////////////////////////////////////////
	public static string echo_queue_details( Session_state p_session_state, int p_cur_queue_id, bool p_enable_commands, string p_which_details, bool p_show_queue_and_printer_info = false, bool p_force_detail_page = false
		)
	{
		string error;
		// On a failed load the error is logged with the queue id and an empty string is returned.
		Queue_info queue_info = Queue_info.create_with_id( p_cur_queue_id, out error );
		if ( queue_info == null ) {
			p_session_state.log_error( "Failed loading queue(" + p_cur_queue_id + "): " + error );
			return "";
		}

		// The outer div carries the queue id as a queueid attribute; it is closed just before the
		// return.
		string html = "<div id=\"QueueDetails\" class=\"txText\" queueid=\"" + p_cur_queue_id + "\" >";
		{
			///////////////////

			bool is_scatter_proof_detail	= false;
			int prop_sheets_count			= 0;

			// The Scatterproof tab exists only when the OEM config has the scatterproof feature
			// and the session is either super user or has the scatterproof edit privilege.
			// prop_sheets_count is therefore 0 or 1.
			if ( Global.g_oem_config.m_has_feature_scatterproof ) {
				if ( p_session_state.m_is_super_user_context || p_session_state.m_has_privilege_scatterproof_edit ) {
					is_scatter_proof_detail	= true;
					prop_sheets_count++;
				}
			}

			///////////////////

			string cur_page;
			if ( string.IsNullOrEmpty( p_which_details ) ) {
				cur_page = "default";
			}
			else {
				// Overview page names are mapped to detail names by substring replacement.
				// Example: "overviewPageScatterproof" becomes "detailPageScatterproof".
				cur_page = p_which_details.Replace( "overview", "detail" );
			}

			string first_prop_page	= null;
			if ( is_scatter_proof_detail ) {
				// The first page of the sheet is the scatterproof page whenever that tab exists;
				// otherwise it stays null.
				if ( first_prop_page == null || cur_page == "detailPageScatterproof" ) {
					first_prop_page = "detailPageScatterproof";
				}
			}

			///////////////////

			Gui_propsheet ps = new Gui_propsheet( "DetailSlice", prop_sheets_count, first_prop_page, p_force_detail_page );
			// The sheet is assembled in this order: prolog, tab headers, page opening with its
			// content, epilog.
			html += ps.get_prolog_html();

			{
				if ( is_scatter_proof_detail )		html += ps.get_tab_html( "detailPageScatterproof", Dorvotro.Messages.get_message(134850955 /* Scatterproof */ ) );
			}

			{
				if ( is_scatter_proof_detail ) {
					html += ps.get_page_html( "detailPageScatterproof");
					// The scatterproof detail content follows directly after its page opening.
					html += echo_detail_page_scatterproof_html( p_session_state, queue_info, p_enable_commands );
				}
			}

			html += ps.get_epilog_html();
		}
		html += "</div>";
		return html;
	}

	///////////////////////////////////////////////////////////////////////////
	public static string echo_printer_details( Session_state p_session_state, int p_cur_printer_id, bool p_enable_commands, string p_which_details, bool p_show_queue_and_printer_info )
	{
		string error;
		// The printer is looked up through the shared DB context; a null result means failure,
		// with the reason in error.
		Dorvotro.ColorTunerWeb.Ctw_Printer printer = DB.g_db_context.Printers.find_id(p_cur_printer_id, out error);
		if (printer == null)
		{
			p_session_state.log_error("Failed loading printer(" + p_cur_printer_id + "): " + error);
			return "";
		}

		// Same structure as the queue view, but the outer div carries a printerid attribute.
		string html = "<div id=\"PrinterDetails\" class=\"txText\" printerid=\"" + p_cur_printer_id + "\" >";
		{
			///////////////////

			bool is_scatter_proof_overview	= false;
			int prop_sheets_count			= 0;

			if ( Global.g_oem_config.m_has_feature_scatterproof ) {
				if ( p_session_state.m_is_super_user_context || p_session_state.m_has_privilege_scatterproof_edit ) {
					is_scatter_proof_overview	= true;
					prop_sheets_count++;
				}
			}

			///////////////////

			string cur_page;
			if ( string.IsNullOrEmpty( p_which_details ) ) {
				cur_page = "default";
			}
			else {
				// This is the reverse of the queue view: "detail" becomes "overview" in the page
				// name.
				cur_page = p_which_details.Replace( "detail", "overview" );
			}

			string first_prop_page	= null;
			if ( is_scatter_proof_overview ) {
				if ( first_prop_page == null || cur_page == "overviewPageScatterproof" ) {
					first_prop_page = "overviewPageScatterproof";
				}
			}

			///////////////////

			Gui_propsheet ps = new Gui_propsheet( "DetailSlice", prop_sheets_count, first_prop_page, false );
			// The printer sheet is always built with forced detail page set to false.
			html += ps.get_prolog_html();

			{
				if ( is_scatter_proof_overview )	html += ps.get_tab_html( "overviewPageScatterproof", Dorvotro.Messages.get_message(134850955 /* Scatterproof */ ) );
			}

			{
				if ( is_scatter_proof_overview ) {
					html += ps.get_page_html( "overviewPageScatterproof" );
					// The overview content lists every queue of this printer.
					html += echo_overview_page_scatterproof_html( p_session_state, printer, p_enable_commands );
				}
			}

			html += ps.get_epilog_html();
		}
		html += "</div>";
		return html;
	}

	///////////////////////////////////////////////////////////////////////////
	public static void get_job_detail_window_open_args( out string p_url, out string p_name, out string p_features, string p_url_parameter = null )
	{
		// With the new PJE, the target is detail2.aspx with any parameter appended exactly as
		// given, in a larger window. Otherwise it is detail.aspx, and the parameter is ignored.
		if (Global.g_use_new_pje)
		{
			p_url = "detail2.aspx";
			p_url =  String.IsNullOrEmpty(p_url_parameter)? p_url: p_url + p_url_parameter;
            p_features = "height=960,width=900,resizable=yes,scrollbars=yes";
		}
		else
		{
			p_url = "detail.aspx";
            p_features = "height=550,width=770,resizable=yes,scrollbars=yes";
		}
		// The window name is the same for both targets; callers may add a suffix to keep windows
		// apart.
		p_name = "ctw_detail_job";
	}

	///////////////////////////////////////////////////////////////////////////
	static string get_preview_click_js( int p_job_id )
	{
		string job_id_suffix = p_job_id.ToString();

		string url, name, features;
		// The query string is built here. Example: job 42 with the new PJE gives url
		// "detail2.aspx?CURJOBID=42".
		get_job_detail_window_open_args(out url, out name, out features, "?CURJOBID=" + job_id_suffix);

		// The window name gets the job id appended, for example "ctw_detail_job42", so each job
		// opens in its own window. The string starts with a space so it can be dropped into a tag
		// as an attribute.
		string onclick =   " onclick=\"openExtraWindow('" + url + "','" + name + job_id_suffix + "','" + features + "')\"";

		return onclick;
	}

	///////////////////////////////////////////////////////////////////////////
	static string echo_overview_page_scatterproof_html( Session_state p_session_state,
		Dorvotro.ColorTunerWeb.Ctw_Printer p_printer, bool p_enable_commands )
	{
		string error;
		// One error variable serves both the option lookup and the printer lookup. A non-empty
		// value after the call logs the error and returns an empty string.
		Printer_info printer_info = Printer_info.get_printer_by_id( p_session_state.get_printer_list_options( out error ), p_printer.m_ID, out error );
		if ( !string.IsNullOrEmpty( error )) {
			p_session_state.log_error( "Failed to acquire printer queue list: " + error );
			return "";
		}

		///////////////////
		// Fill up table content with queue attributes

		List<List<string>> table_rows	= new List<List<string>>();
		// attr_row has one attribute string per column, seven in total, in caption order.
		// row_link_row has one entry per table row, starting with an empty one for the caption
		// row.
		List<string> attr_row			= new List<string>();
		List<string> row_link_row		= new List<string>();
		{
			List<string> caption_row = new List<string>();
			{
                caption_row.Add(Dorvotro.Messages.get_message(134852259)); // Status
                caption_row.Add(Dorvotro.Messages.get_message(134850547)); // Queue
                caption_row.Add(Dorvotro.Messages.get_message(134850971)); // Active
                caption_row.Add(Dorvotro.Messages.get_message(134851011)); // Anzahl
                caption_row.Add(Dorvotro.Messages.get_message(134850995)); // Letzter Start
                caption_row.Add(Dorvotro.Messages.get_message(134850979)); // Start
                caption_row.Add(Dorvotro.Messages.get_message(134850987)); // Nächster Start

                attr_row.Add("class=\"statusInfo\"");
                attr_row.Add("class=\"queueName\" title=\"$1\"");
                attr_row.Add("");
                attr_row.Add("class=\"itemCountInfo\"");
                attr_row.Add("class=\"timeInfo\"");
                attr_row.Add("class=\"scheduleInfo\"");
                attr_row.Add("class=\"timeInfo\"");

                row_link_row.Add("");
			}
			table_rows.Add( caption_row );
		}

		// Each queue of the printer adds one row, with its seven cells in the same order as the
		// captions.
		foreach (Queue_info queue_info in printer_info.m_queue_info_list)
		{
			//Status
			string status_html = GUI_queue_info.get_scatter_last_status_html(queue_info);

			//Queue
			string queue_name_html = GUI_queue_info.get_scatter_queue_name_html(queue_info);

			//Active
			string scatter_status_html	= GUI_queue_info.get_scatter_enabled_html( queue_info );

			//Items
			string job_count_html	= GUI_queue_info.get_scatter_job_count_html( queue_info );

			//Letzter Start
			string last_time_html = GUI_queue_info.get_scatter_last_time_info_html(queue_info);

			//Start
			string timer_info_html = GUI_queue_info.get_scatter_timer_info_html(queue_info);

			//Nächster Start
			string next_time_html	= GUI_queue_info.get_scatter_next_time_info_html( queue_info );

			List<string> row = new List<string>();
			{
				row.Add(status_html);
				row.Add(queue_name_html);
				row.Add(scatter_status_html);
				row.Add(job_count_html);
				row.Add(last_time_html);
				row.Add(timer_info_html);
				row.Add(next_time_html);

				// Details, see also ctw_device::echo_queue_table and make_queue_details_url
				row_link_row.Add( "onclick=\"onActivatableClick($('queueBox_'+" + queue_info.m_wt_record.m_ID + "))\"" );
			}
			// The click attribute added just before this keeps row_link_row aligned with
			// table_rows. It activates the element "queueBox_" plus the queue record ID through
			// onActivatableClick.
			table_rows.Add( row );
		}

		// The caption row, data rows, column attributes and row links go to the shared
		// scrollable-table builder.
		return gen_scrollable_table( "ScatterproofOverview", "overviewTable", table_rows, attr_row, row_link_row );
	}

	///////////////////////////////////////////////////////////////////////////
	static string echo_detail_page_queue_customizing(
		Session_state p_session_state, Queue_info p_queue_info, bool p_enable_commands )
	{
		bool is_queue_changing_able = p_session_state.m_is_super_user_context ||
									  p_session_state.m_has_privilege_customizing_edit;

		// table content
		bool is_changable_locally	= false;
		// is_changable_locally is passed by ref to both color getters, and either may set it.
		// After both calls it controls whether a Reset row is shown.
		string COKS = GUI_queue_info.get_queue_css_background_color_html( p_queue_info, p_enable_commands, ref is_changable_locally );
		string COKP = GUI_queue_info.get_queue_css_color_html( p_queue_info, p_enable_commands, ref is_changable_locally );
		// The "joblist colored" setting is built from the logged-on user id, not from the queue.
		string JCPS = GUI_queue_info.get_queue_is_joblist_colored_html( p_session_state.m_logged_on_user_id, p_enable_commands );

		Detail_table table = new Detail_table();
		table.add_row( Dorvotro.Messages.get_message(134853067 /* Background */ ), COKS );
		table.add_row( Dorvotro.Messages.get_message(134853075 /* Color */ ), COKP );

        if (is_changable_locally) {                 
                // Reset calls onCustomizingEndEdit with the queue id and an object literal that
                // clears both colors. The new UI uses css_background_color and css_color set to
                // empty strings; the old UI uses background_color and color set to 'null'. The
                // literal is HTML-encoded because it sits inside an attribute.
                table.add_row( Dorvotro.Messages.get_message(134853083 /* Customizing */ ),                   
                    "<input class=\"dialog_button dialog_button_sized\" value=\"" + Dorvotro.Messages.get_message(134853091 /* Reset */ ) + "\"" + 
                    " onfocus=\"onCustomizingStartEdit(this)\" onclick=\"onCustomizingEndEdit(this, 'queue', " + p_queue_info.queue_id + 
                        ",{" + 
                        ((Global.g_is_new_ui ?? is_new_ui_active()) ? 
                            System.Net.WebUtility.HtmlEncode("css_background_color:'',css_color:''") : 
                            System.Net.WebUtility.HtmlEncode("background_color:'null',color:'null'")) + "})\"" +
                    " />");
        }
		// A delimiter row and a centered section header separate the queue colors from the other
		// settings.
		table.add_row( "<hr class=\"daintyDelim\" />");
		
		table.add_row_with_attr(Dorvotro.Messages.get_message( 134848627 /* Sonstige */ ), "style=\"text-align:center\"");
		table.add_row(Dorvotro.Messages.get_message( 134853099 ), JCPS);


		// The script call jscolor.bind() is appended after the table so the color inputs in this
		// markup are bound once it is inserted.
		return    "<div class=\"detailInfo\">" +
							table.gen_table("") +
						"</div>" +
					"<script type=\"text/javascript\">jscolor.bind();</script>";
	}

	///////////////////////////////////////////////////////////////////////////
	static string echo_detail_page_scatterproof_html( Session_state p_session_state,
		Queue_info p_queue_info, bool p_enable_commands )
	{
		string status_html	        = GUI_queue_info.get_scatter_last_status_html( p_queue_info );
		string scatter_status_html	= GUI_queue_info.get_scatter_enabled_html( p_queue_info );
        string timer_info_html      = GUI_queue_info.get_scatter_timer_info_html( p_queue_info );
		string job_count_html	    = GUI_queue_info.get_scatter_job_count_html( p_queue_info );
		string next_time_html	    = GUI_queue_info.get_scatter_next_time_info_html( p_queue_info );
		string last_time_html	    = GUI_queue_info.get_scatter_last_time_info_html( p_queue_info );
		string print_button_html = "";
        string show_log_button_html = "";

		// Without command permission, both button strings stay empty, so the rows and divs below
		// show no buttons.
		if ( p_enable_commands ) {
			print_button_html	    = GUI_queue_info.get_scatter_print_now_button_html( p_queue_info );
			show_log_button_html	= GUI_queue_info.get_scatter_show_log_button_html( p_queue_info );
		}

		Detail_table table = new Detail_table();
		table.add_row(Dorvotro.Messages.get_message( 134850971 /* Active */ )    , scatter_status_html, "");
		table.add_row(Dorvotro.Messages.get_message( 134850979 /* Start */ )     , timer_info_html, "");
        // The new UI shows separate Status and Last Start rows and puts the log and print buttons
        // below the table. The old UI combines status with last time, puts the log button in a
        // third column and adds a Next Start row with the print button.
        if (Global.g_is_new_ui ?? is_new_ui_active())
        {
            table.add_row(Dorvotro.Messages.get_message( 134849483 /* Status */ ), status_html);
            table.add_row(Dorvotro.Messages.get_message( 134850995 /* Last Start */ ), last_time_html);
        } else {
            table.add_row(Dorvotro.Messages.get_message( 134850995 /* Last Start */ ), status_html + " " + last_time_html, show_log_button_html);
        }
        table.add_row(Dorvotro.Messages.get_message( 134851011 /* Number */ ), job_count_html, "" );
        if (!(Global.g_is_new_ui ?? is_new_ui_active())) {
		    table.add_row(Dorvotro.Messages.get_message( 134850987 /* Next Start */ ), next_time_html, print_button_html);
        }

		// Both UIs wrap the table in a detailInfo div and generate it with the "bigLines" class;
		// only the new UI adds the button divs.
		if (Global.g_is_new_ui ?? is_new_ui_active())
			return "<div class=\"detailInfo\">" + table.gen_table("bigLines") +
				"<div style='padding:0px 0px 16px 18px'>" + show_log_button_html + "</div>" +
				"<div style='padding-left:15px'>" + print_button_html + "</div>"+
				"</div>";
		else
			return "<div class=\"detailInfo\">" + table.gen_table("bigLines") + "</div>";
	}

	/**
	 * returns the html window containig the log and wrapping it
	 * should be called via ajax from gui_jobinfo.js
	 * @param p_session_state
	 * @param p_wrap_white_space
	 * @param p_job_id
	 * @return
	 ***/
	public static string display_preflight_log_win(Session_state p_session_state, Boolean p_wrap_white_space, string p_job_id)
	{
		string error;
		int jobId;
		// The parse result is ignored, so a non-numeric id is passed on as 0.
		Int32.TryParse(p_job_id, out jobId);

		string windowTitle = null;
		string windowContent = null;

		Job_info job = Job_info.create_with_id( jobId, out error );
		// The title depends on the job: calibration jobs get their own title, and other jobs get
		// one of two messages chosen by g_use_ct_msgs.
		if(job != null && job.is_calib_job)
		{
			windowTitle = Dorvotro.Messages.get_message(134850923 /* Prüfung */ );
		}
		else
        if ( Global.g_use_ct_msgs ) {
		    windowTitle = Dorvotro.Messages.get_message(134850899 /* ColorTuner */ );
        }
        else {
            windowTitle = Dorvotro.Messages.get_message(134850907 /* Eingangstest */ );
        }

		// A load error is shown as-is inside an error div and logged with the raw id text.
		if (!string.IsNullOrEmpty(error))
		{
			windowContent = "<div class=\"subheader tellError\">" + error + "</div>";
			p_session_state.log_error("Unable to fetch jobId : " + p_job_id + " for preflight creation");
		} else {
			// If a log comes back, it is rendered. A non-empty error afterwards replaces that
			// content with an error div. With neither a log nor an error, the content stays null.
			Job_info.Job_log_info info = job.get_job_preflight_log(out error);
			if (info != null) {
				windowContent = GUI_job_info.gen_preflight_log_html(p_session_state, info, p_wrap_white_space);
			}

			if (!string.IsNullOrEmpty(error))
			{
				windowContent = "<div class=\"subheader tellError\">" + error + "</div>";
				p_session_state.log_error("Unable create preflight log for jobid: " + p_job_id);
			}
		}

		// Title and content go into a popup window, which is returned as HTML through
		// toHtml(false).
		Gui_popup_window window_container = new Gui_popup_window(windowTitle, windowContent, null);

		return window_container.toHtml(false);
	}

	/// <summary>
	/// Follows the same load, log, error flow as the preflight window, but fetches the softproof
	/// log and always uses a single title.
	/// </summary>
	public static string display_softproof_log_win(Session_state p_session_state, Boolean p_wrap_white_space, string p_job_id)
	{
		string error;
		int jobId;
		Int32.TryParse(p_job_id, out jobId);

		string windowTitle = Dorvotro.Messages.get_message(134850915 /* Ausdruckstest (SoftProof) */ );
		string windowContent = null;

		Job_info job = Job_info.create_with_id( jobId, out error );

		if (!string.IsNullOrEmpty(error))
		{
			windowContent = "<div class=\"subheader tellError\">" + error + "</div>";
			p_session_state.log_error("Unable to fetch jobId : " + p_job_id + " for preflight creation");
		} else {
			Job_info.Job_log_info info = job.get_job_softproof_log(out error);
			if (info != null) {
				windowContent = GUI_job_info.gen_preflight_log_html(p_session_state, info, p_wrap_white_space);
			}

			if (!string.IsNullOrEmpty(error))
			{
				windowContent = "<div class=\"subheader tellError\">" + error + "</div>";
				p_session_state.log_error("Unable create preflight log for jobid: " + p_job_id);
			}
		}

		Gui_popup_window window_container = new Gui_popup_window(windowTitle, windowContent, null);

		return window_container.toHtml(false);
	}

    /// <summary>
    /// Shows the examination log selected by p_view_name. Errors while loading the job are logged;
    /// errors while reading the log are only shown in the dialog.
    /// </summary>
    public static string display_job_examination_log_win(Session_state p_session_state, Boolean p_wrap_white_space, string p_job_id,
	    string p_view_name)
    {
        string error;
        int jobId;
        Int32.TryParse(p_job_id, out jobId);

        string dialog_content = null;

	    Job_info job = Job_info.create_with_id( jobId, out error );

        if ( !string.IsNullOrEmpty( error ) ) {
			dialog_content = "<div class=\"subheader tellError\">" + error + "</div>";
			p_session_state.log_error("Unable to fetch jobId : " + p_job_id + " for examination log");
		} else {
		    Job_info.Job_log_info info = job.get_job_examination_log(p_view_name, out error );
		    if ( info != null ) {
			    dialog_content = GUI_job_info.gen_preflight_log_html(p_session_state, info, p_wrap_white_space);
		    }

		    if ( !string.IsNullOrEmpty( error ) ) {
			    dialog_content = "<div class=\"subheader tellError\">" + error + "</div>";
		    }
		}

		string s = Dorvotro.Messages.get_message( 134853179 /* Prüfprotokoll */ );
		Gui_popup_window window_container = new Gui_popup_window(
			s, dialog_content, null);
        // The frame gets the "modifyJobSeparationDialog" class, and the close button runs
        // endModalDialog(), so this window acts as a modal dialog rather than a plain popup.
        window_container.generateFrame("", /* class = p_dialog_id */ "modifyJobSeparationDialog", null);
        window_container.set_onCloseBtnJavaScript("endModalDialog();");

		return window_container.toHtml(false);
	}

	/// <summary>
	/// Unlike the log windows, this checks for a null job rather than a non-empty error string
	/// before choosing the error content.
	/// </summary>
	public static string display_certification_win(Session_state p_session_state, string p_job_id)
	{
		string error;
		int jobId;
		Int32.TryParse(p_job_id, out jobId);

		string child_win_parms = "height=510,width=770,resizable=yes,scrollbars=yes,menubar=no,locationbar=no";
		// Job_info: Using SoftProof logs only for now
		Job_info job = Job_info.create_with_id( jobId, out error );
		string dialog_content;
		if ( job == null ) {
			p_session_state.log_error("Unable to fetch jobId : " + p_job_id + " for viewing certify-window");
			dialog_content = "<div class=\"subheader tellError\">" + error + "</div>";
		}
		else {
			// The certification log HTML is built from the loaded job, with null and true as the
			// remaining arguments.
			dialog_content = get_job_certification_log_html( p_session_state, null, job, true );
		}

		string title;
		// In the new UI, and only when the job loaded, the HTML-encoded job name is added to the
		// title.
		if ((Global.g_is_new_ui ?? is_new_ui_active()) && job != null)
			title = Dorvotro.Messages.get_message(134852331 /* Softproof */ ) + ": " + System.Net.WebUtility.HtmlEncode(job.job_name);
		else
		   title = Dorvotro.Messages.get_message(134852331 /* Softproof */ );

		Gui_popup_window window_container = new Gui_popup_window(
			title, dialog_content, null );

		// CLOSE BUTTON
		window_container.addButton( Dorvotro.Messages.get_message(134848587 /* Schließen */ ), null );
		// view certify log in print.aspx
		window_container.addButton(Dorvotro.Messages.get_message(134850595 /* Zertifierung */), "openExtraWindow" +
						   "('print.aspx/job/" + jobId.ToString(CultureInfo.InvariantCulture) + "/certifiedLog', 'ctw_print_certlog_job" +
							jobId.ToString(CultureInfo.InvariantCulture) + "', '" + child_win_parms + "');");

		// Returns the window with its two buttons as HTML.
		return window_container.toHtml( false );
	}
}
}
