/*
 * Builds the main page's server-side state and the HTML and JavaScript fragments that its markup
 * embeds. Page_Load loads the session state and sets the message language first, so every later
 * Messages.get_message call returns the session's language. It then fills public fields with body
 * attributes, job-detail window arguments, a kit info line and server time strings. The static
 * generators turn localized messages into JavaScript globals, welcome tips and upload area markup;
 * text that lands inside a single-quoted script literal passes through
 * Utilities.quote_javascript_string. set_UI_Layouts runs last and applies stored per-user pane
 * widths to server controls.
 */
using System;
using System.IO;
using System.Globalization;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using Dorvotro;


namespace MelnoRel.net
{
public class core : System.Web.UI.Page
{
	/// <summary>
	/// Browser identification taken from the HTTP_USER_AGENT server variable and recomputed on
	/// every load.
	/// </summary>
	public string			 m_session_browser ;
	public Session_state	 m_session_state ;
	/// <summary>
	/// Raw attribute text spliced into the body tag, starting with a space; the native GUI context
	/// adds a full-viewport absolute style and the extra nativeGUI class.
	/// </summary>
	public string			 m_body_attr ;
	/// <summary>
	/// Extra CSS declaration for the lower background div: "bottom:2px;" in the native GUI context,
	/// otherwise empty.
	/// </summary>
	public string			 m_lower_bgdiv_attr ;
	public string			 m_job_detail_url ;
	public string			 m_job_detail_features ;
	
	/// <summary>
	/// Footer text made from the first line of dorvotro_kitinfo.txt plus the request host, ending
	/// in " | " so more text can follow it.
	/// </summary>
	public string			 m_kitinfo_line ;

	/// <summary>
	/// Server local time in the fixed "yyyy-MM-dd HH:mm:ss" form, independent of language, unlike
	/// m_server_time, which uses the localized format.
	/// </summary>
	public string			 m_server_raw_time ;
	public string			 m_datetime_format ;
	public string			 m_date_only_format ;
	public string			 m_server_time ;


//----- Page_Load() ----------------------------------------------------
    protected void Page_Load(object sender, System.EventArgs e)
    {
		NameValueCollection	coll =			Request.ServerVariables ;
		
		// Must run before set_language, because the language code comes from the session; every
		// message lookup below depends on it.
		m_session_state =			Session_state.get_state(Context, false) ;
		Dorvotro.Messages.set_language(m_session_state.m_gldmsg_lang_code) ;
		
		m_session_browser =			Utilities.identify_browser(coll["HTTP_USER_AGENT"]) ;
		
		
		if (m_session_state.m_is_native_gui_context)
		{
			string			 sub_appinfo =			"border-top:1px solid darkgray;" ;
			// The style pins the body to all four viewport edges and adds a dark gray top border;
			// the string closes the style attribute's quote before adding the class.
			m_body_attr =			" style=\"position:absolute; top:0; bottom:0; left:0; right:0;"
									+						sub_appinfo +
									"\" class=\"nativeGUI sota\"" ;
			//	an additional css-class makes it easier for style-materialimpose to dis- and reapply the CSS
			
			m_lower_bgdiv_attr =			"bottom:2px;";
		}
		else
		{
			m_body_attr =			" class=\"sota\"" ;
			m_lower_bgdiv_attr =			"" ;
		}
		
		
		//----------
		GUI.get_job_detail_window_open_args(out m_job_detail_url, out string id_string, out m_job_detail_features,	null) ;
		
		
		//----------
		string			 dorvotro_kitinfo_path =			Path.Combine(HttpContext.Current.Server.MapPath(""),
																Global.g_oem_config.m_melnorel_dir,
																"dorvotro_kitinfo.txt") ;
		string[]		 kitinfo_lines =			null ;
		
		// Any read failure, such as a missing or inaccessible file, is swallowed; kitinfo_lines
		// then stays null and the line falls back to "-", as it also does for an empty file.
		// Example: a missing file on host "srv:8080" gives "- (.NET) @ srv:8080 | ".
		try
		{
			kitinfo_lines =			File.ReadAllLines(dorvotro_kitinfo_path) ;
        }
        catch
        {
        }
		if (kitinfo_lines != null	&&	kitinfo_lines.Length > 0)
		        m_kitinfo_line =			kitinfo_lines[0] ;
        else
        	m_kitinfo_line =			"-" ;
		m_kitinfo_line +=			" (.NET) @ " ;
		m_kitinfo_line +=			coll["HTTP_HOST"] ;
		m_kitinfo_line +=			" | " ;
		
		
		//-----
		m_server_raw_time =			DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") ;
		
		// The localized format strings are also exposed as fields for the markup; InvariantCulture
		// below keeps culture-dependent parts such as month names fixed, whatever the thread
		// culture is.
		m_datetime_format =			Messages.get_message(Msgnums.DATETIME_FORMAT) ;
		m_date_only_format =		Messages.get_message(Msgnums.DATE_ONLY_FORMAT) ;
		
		m_server_time =			DateTime.Now.ToString(m_datetime_format,
															CultureInfo.InvariantCulture) ;
		
		
		//-----
		m_session_state.m_appearance_css_rules =			null ;
		
		// The appearance rules are cleared on every load, but the default "getid" sort is seeded
		// only while the session holds no sort option, so a sort chosen earlier in the session
		// survives reloads.
		if (m_session_state.m_current_sort_option.Count == 0)
		{
			GUI.ct_sortable_build_sort_option(m_session_state.m_current_sort_option, "getid") ;
		}
        
        //----------
        if (Global.g_is_new_ui ?? GUI.is_new_ui_active())
            set_UI_Layouts(m_session_state);

    }
	

//----- generate_core_js_initialisation_code() ------------------------
	public static string generate_core_js_initialisation_code(Session_state p_session_state)
	{
		string			 html_str ;
		
		// A null session falls into the else branch, which produces the non-native defaults with
		// an empty gSID.
		if (p_session_state	!=	null	&&	p_session_state.m_is_native_gui_context)
		{
			html_str =			"gIsNativeGUIContext=true;\n" ;
			html_str +=			"gSID='" +
								p_session_state.get_query_string_for_session_rebuild() +
								"';\n" ;
		}
		else
		{
			html_str =			"gIsNativeGUIContext=false;\n" ;
			html_str +=			"gSID='';\n" ;
		}
		
		html_str +=			"gImgRoot='" +
							Global.g_img_root +
							"';\n" ;
		
		// One popup object yields two markups: toHtml before generateFrame gives the inner
		// content, and toHtml after it gives the framed version, so the inner HTML must be taken
		// before generateFrame is called.
		GUI.Gui_popup_window			 x =			new GUI.Gui_popup_window(Messages.get_message(Msgnums.GUI_UPDATING),
																			"",
																			"") ;
		html_str +=			"gPopWindowLoadingInnerHtml='" +
							Utilities.quote_javascript_string(x.toHtml(false)) +
							"';\n" ;
		x.generateFrame("", "", null) ;
		html_str +=			"gPopWindowLoadingHtml='" +
							Utilities.quote_javascript_string(x.toHtml(false)) +
							"';\n" ;
		
		
		// An existing RAWMSG object is reused, so entries defined by other scripts are kept; only
		// a missing or falsy RAWMSG is replaced by an empty object.
		html_str +=			"if (typeof RAWMSG == 'undefined' || ! RAWMSG) RAWMSG={};\n" ;
		
		html_str +=			"RAWMSG.TITLE_SEARCH_SEARCHING = '" +
							quote_msg(Msgnums.GUIJS_TITLE_SEARCH_SEARCHING) +
							"';\n" ;
		html_str +=			"RAWMSG.TITLE_SEARCH_RESULT = '" +
							quote_msg(Msgnums.GUIJS_TITLE_SEARCH_RESULT) +
							"';\n" ;
		// Where a message has _CT and _OL variants, Global.g_use_ct_msgs picks one;
		// Application_Start sets that flag when the OEM's supported device kind is "printer".
		html_str +=			"RAWMSG.TITLE_ALLPRINTERS = '" +
							quote_msg(Global.g_use_ct_msgs
													? Msgnums.GUIJS_TITLE_ALLPRINTERS_CT
													: Msgnums.GUIJS_TITLE_ALLPRINTERS_OL) +
							"';\n" ;
		html_str +=			"RAWMSG.TITLE_ALLQUEUES = '" +
							quote_msg(Msgnums.GUIJS_TITLE_ALLQUEUES) +
							"';\n" ;
		
		
		html_str +=			"RAWMSG.NOW_UPDATING = '" +
							quote_msg(Msgnums.GUI_UPDATING) +
							"';\n" ;
		
		html_str +=			"RAWMSG.NAME_UNKNOWN = '" +
							quote_msg(Msgnums.GUI_NAME_UNKNOWN) +
							"';\n" ;
		
		
		html_str +=			"RAWMSG.ERR_ENTER_USER = '" +
							quote_msg(Msgnums.GUIJS_ERR_ENTER_USER) +
							"';\n" ;
		html_str +=			"RAWMSG.ERR_ENTER_PASSWD = '" +
							quote_msg(Msgnums.GUIJS_ERR_ENTER_PASSWD) +
							"';\n" ;
		html_str +=			"RAWMSG.ERR_ENTER_PASSWDREP = '" +
							quote_msg(Msgnums.GUIJS_ERR_ENTER_PASSWDREP) +
							"';\n" ;
		html_str +=			"RAWMSG.ERR_ENTER_PASSNOMATCH = '" +
							quote_msg(Msgnums.GUIJS_ERR_ENTER_PASSNOMATCH) +
							"';\n" ;
		html_str +=			"RAWMSG.ERR_ENTER_EMAILNOTVALID = '" +
							quote_msg(Msgnums.GUIJS_ERR_ENTER_EMAILNOTVALID) +
							"';\n" ;
		
		html_str +=			"RAWMSG.ERR_ENTER_FILE = '" +
							quote_msg(Msgnums.GUIJS_ERR_ENTER_FILE) +
							"';\n" ;
		html_str +=			"RAWMSG.ERR_ENTER_NUMBER = '" +
							quote_msg(Msgnums.GUIJS_ERR_ENTER_NUMBER) +
							"';\n" ;
		html_str +=			"RAWMSG.ERR_FIELD_X_NEED_POSITIVE_NUMBER = '" +
							quote_msg(Msgnums.GUIJS_ERR_FIELD_X_NEED_POSITIVE_NUMBER) +
							"';\n" ;
		
		
		html_str +=			"RAWMSG.ERR_JOB_MUST_BE_SELECTED = '" +
							quote_msg(Msgnums.GUIJS_ERR_JOB_MUST_BE_SELECTED) +
							"';\n" ;
		html_str +=			"RAWMSG.ERR_SINGLE_UPLOAD_BIG_FILE = '" +
							quote_msg(Msgnums.GUIJS_ERR_SINGLE_UPLOAD_BIG_FILE) +
							"';\n" ;
		
		
		html_str +=			"RAWMSG.ASK_JOB_DELETE = '" +
							quote_msg(Global.g_use_ct_msgs
												? Msgnums.GUIJS_ASK_JOB_DELETE_CT
												: Msgnums.GUIJS_ASK_JOB_DELETE_OL) +
							"';\n" ;
		html_str +=			"RAWMSG.ASK_MULTI_JOB_DELETE = '" +
							quote_msg(Msgnums.GUIJS_ASK_MULTI_JOB_DELETE) +
							"';\n" ;
		html_str +=			"RAWMSG.ASK_QUEUE_DELETE = '" +
							quote_msg(Global.g_use_ct_msgs
												? Msgnums.GUIJS_ASK_QUEUE_DELETE_CT
												: Msgnums.GUIJS_ASK_QUEUE_DELETE_OL) +
							"';\n" ;
		html_str +=			"RAWMSG.ASK_PRINTER_DELETE = '" +
							quote_msg(Global.g_use_ct_msgs
												? Msgnums.GUIJS_ASK_PRINTER_DELETE_CT
												: Msgnums.GUIJS_ASK_PRINTER_DELETE_OL) +
							"';\n" ;
		
		html_str +=			"RAWMSG.ASK_DOTPROOF_UPLOAD_ONE_JOB = '" +
							quote_msg(Msgnums.GUIJS_ASK_DOTPROOF_UPLOAD_ONE_JOB) +
							"';\n" ;
		
		
		html_str +=			"RAWMSG.UISELECT_INFO_JOB = '" +
							quote_msg(Msgnums.GUIJS_UISELECT_INFO_JOB) +
							"';\n" ;
		html_str +=			"RAWMSG.UISELECT_INFO_JOBS = '" +
							quote_msg(Msgnums.GUIJS_UISELECT_INFO_JOBS) +
							"';\n" ;
		
		html_str +=			"RAWMSG.ASK_JOB_ABORT_PRINTING = '" +
							quote_msg(Global.g_use_ct_msgs
												? Msgnums.GUIJS_ASK_JOB_ABORT_PRINTING_CT
							                    : Msgnums.GUIJS_ASK_JOB_ABORT_PRINTING_OL) +
							"';\n" ;
		html_str +=			"RAWMSG.ASK_MULTI_JOB_ABORT_PRINTING = '" +
							quote_msg(Global.g_use_ct_msgs
												? Msgnums.GUIJS_ASK_MULTI_JOB_ABORT_PRINTING_CT
												: Msgnums.GUIJS_ASK_MULTI_JOB_ABORT_PRINTING_OL) +
							"';\n" ;
		html_str +=			"RAWMSG.TOOLTIP_UIMULTI_DELETE = '" +
							quote_msg(Msgnums.GUIJS_TOOLTIP_UIMULTI_DELETE) +
							"';\n" ;

		html_str +=			"RAWMSG.UPLOAD_FILE_HINT = '" +
							quote_msg(Msgnums.GUIJS_UPLOAD_FILE_HINT) +
							"';\n" ;
		html_str +=			"RAWMSG.UPLOAD_FILES_HINT = '" +
							quote_msg(Msgnums.GUIJS_UPLOAD_FILES_HINT) +
							"';\n" ;
		html_str +=			"RAWMSG.UPLOAD_BIG_FILE_HINT = '" +
							quote_msg(Msgnums.GUIJS_UPLOAD_BIG_FILE_HINT) +
							"';\n" ;
		
		// The result is plain script text with one assignment per line and no script tags.
		return html_str ;
	}


	//----- quote_msg() ------------------------------------------------
	private static string quote_msg(int p_msg_number)
	{
		// Looks the message up in the language chosen by set_language and escapes it for a
		// single-quoted JavaScript literal.
		return Utilities.quote_javascript_string(Messages.get_message(p_msg_number)) ;
	}
		
	
//----- generate_gui_welcome_tips() ------------------------------------
	public static string generate_gui_welcome_tips(Session_state p_session_state)
	{
		string			 list ;
		
		
		// Message texts are inserted as markup, not encoded, because they carry the <INTRO> and
		// <DETAILS> placeholders that are replaced below.
		list  =				"<li>" +
							Messages.get_message(Msgnums.GUIJS_WELCOME_TIPS_2) +
							"</li>" ;
		list +=				"<li>" +
							Messages.get_message(Msgnums.GUIJS_WELCOME_TIPS_3) +
							"</li>" ;
		// Tips 2, 3 and 5 are always listed; tip 4 is added only for super users or sessions with
		// the queue control privilege.
		if (p_session_state.m_is_super_user_context	||
		    p_session_state.m_has_privilege_queue_control)
		{
			list +=				"<li>" +
								Messages.get_message(Global.g_use_ct_msgs
														? Msgnums.GUIJS_WELCOME_TIPS_4_CT
														: Msgnums.GUIJS_WELCOME_TIPS_4_OL) +
								"</li>" ;
		}
		list +=				"<li>" +
							Messages.get_message(Msgnums.GUIJS_WELCOME_TIPS_5) +
							"</li>" ;
		
		// Placeholders are replaced once over the whole list, so any tip may use them; <DETAILS>
		// becomes a button holding a text block that the style below shows only on hover.
		list = list.Replace("<INTRO>",
							"<b>") ;
		list = list.Replace("</INTRO>",
							"</b>") ;
		list = list.Replace("<DETAILS>",
							"<div class=\"WdetailButton\">" +
							Messages.get_message(Msgnums.GUIJS_SHOW_DETAILS) +
							"<div class=\"WdetailText\">") ;
		list = list.Replace("</DETAILS>",
							"</div></div>") ;
		
		// This inline style is scoped to #welcomeTip; it hides .WdetailText and shows it while the
		// pointer is over the enclosing .WdetailButton.
		string			 complete =			"<style type=\"text/css\">" +
											"#welcomeTip .WdetailButton {" +
											"\tcursor: default;" +
											"}" +
											"#welcomeTip .WdetailButton .WdetailText {" +
											"\tdisplay: none;" +
											"}" +
											"#welcomeTip .WdetailButton:hover .WdetailText {" +
											"\tdisplay: block;" +
											"}" +
											"</style>" ;
		
		complete +=			"<div id=\"welcomeTip\">" +
							"\t<h4>" +
							Messages.get_message(Msgnums.GUIJS_WELCOME_TIPS_TITLE) +
							"</h4>" +
							"\t<ul>" +
							list +
							"</ul>" +
							"</div>" ;
		
		return complete ;
	}
	
	
//----- get_upload_area_html5() ------------------------------------
	public static string get_upload_area_html5()
	{
		// The whole markup is escaped as a JavaScript string literal; with all arguments null the
		// area shows the double-click tooltip and no message, status or errors.
		return Utilities.quote_javascript_string("<div id=\"talnenixHTMLUpload\">" +
													gui_get_upload_area_title() +
													gui_get_upload_area_content(null, null, null, null) +
													"</div>") ;
	}
	
	
//---------------------------------------------------------------------
	public static string gui_get_upload_area_title()
	{
		return "<div class=\"UploadSliceTitle\">" +
					Messages.get_message(Msgnums.GUIJS_UPLOAD_UPLOAD) +
					"</div>" ;
	}


//---------------------------------------------------------------------
	public static string gui_get_upload_area_content(
										string p_detail,
										string p_message,
										string p_status,
										List<string> p_error)
	{
		string			 html ;
		
		
		html =				"" ;
		// A non-empty detail replaces the tooltip and adds the has_details class; both null and ""
		// select the tooltip variant.
		if (! string.IsNullOrEmpty(p_detail))
			html +=				"<div class=\"upload_area has_details\">" +
								p_detail ;
		else
			html +=				"<div class=\"upload_area\" >" +
								"<div class=\"tooltip\">" +
								Messages.get_message(Msgnums.GUIJS_UPLOAD_DOUBLECLICK) +
								"</div>" ;
		
		
		// A null p_message or p_status concatenates as empty text.
		html +=				p_message ;
		
		html +=				"<div class=\"upload_progress_area\">" ;
		html +=					"<div class=\"upload_progress_hint\">" +
								"</div>" ;
		html +=					Utilities.get_progress_bar_html(-1) ;
		html +=				"</div>" ;
		// Closes upload_area; the status and the error hint follow in a sibling beautifier div.
		html +=			"</div>" ;
		
		html +=			"<div class=\"beautifier\">" ;
		
		
		html +=				p_status ;
		
		html +=				"<div class=\"upload_error_hint\">" ;
		// Errors are separated by <hr />, so ["a","b"] gives "a<hr />b"; a null or empty list
		// still emits the hint div, left empty.
		if (p_error !=	null	&&
			p_error.Count > 0)
		{
			html +=				string.Join("<hr />", p_error) ;
		}
		html +=				"</div>" ;
		
		html +=			"</div>" ;
		
		
		return html ;
	}
	
	
//-----	gui_get_icc_table_entry() ----------------------------------
	// generate a row markup - it relys on the global layout of printer & job report
	public static string gui_get_icc_table_entry(int p_label_msg_id, string p_profile_id, string p_date_id)
	{
        // The label and the creation-date caption come from messages; the profile cell and the
        // date span are left empty and carry the given ids.
        return "<tr><td>" +
					Messages.get_message(p_label_msg_id) + 
				"</td><td id=\"" + p_profile_id + "\"></td></tr>" +
				"<tr><td></td><td><span>" + Messages.get_message(Msgnums.GUIJS_ICC_CREATION_DATE) +
					": <span id=\"" + p_date_id + "\"></span></span></td></tr>" ;
	}


	//----- set_UI_Layouts() ----------------------------------
	// set widths of the left, middle and right parts.
	private void set_UI_Layouts(Session_state p_session_state)
	{
		// All five entries are read before any style is set, so a list with fewer than five
		// entries throws on indexing and the catch leaves every pane unstyled.
		try {
			float ms_left_width ;		// width of left portion in pixel
			float ms_middle_width ;		// width of  middle portion in pixel
			float ms_right_width ;		// width of right portion in pixel
			// Expected layout: [0] left width, [1] left display, [2] middle width, [3] middle
			// display, [4] right width.
			List<string> sizes = GUI.get_user_specific_informations ("uisettings", p_session_state) ;
			// TryParse leaves 0 on unparsable text, and a width of 0 skips that pane below.
			float.TryParse(sizes [0], out ms_left_width);
			float.TryParse(sizes [2], out ms_middle_width);
			float.TryParse(sizes [4], out ms_right_width);


			if (ms_left_width > 0) {
				// A pane whose control isn't found on the page is skipped without error.
				HtmlGenericControl leftside = this.Page.FindControl ("leftSideWrapper") as HtmlGenericControl;
				if (leftside != null) {
					// The raw string, not the parsed float, becomes the CSS value: "250.5" gives
					// "250.5px".
					leftside.Style.Add (HtmlTextWriterStyle.Width, sizes [0] + "px");
					leftside.Style.Add (HtmlTextWriterStyle.Display, sizes [1]);
				}
			}

			if (ms_middle_width > 0) {
				HtmlGenericControl middleside = this.Page.FindControl("LowsidePane") as HtmlGenericControl;

				if (middleside != null) {
					middleside.Style.Add (HtmlTextWriterStyle.Width, sizes [2] + "px");
					middleside.Style.Add (HtmlTextWriterStyle.Display, sizes [3]);
				}
			}
			if (ms_right_width > 0) {
				// The right pane gets only a width; no display value is read for it.
				HtmlGenericControl rightside = this.Page.FindControl("rightSideWrapper") as HtmlGenericControl;
				if (rightside != null) {
					rightside.Style.Add (HtmlTextWriterStyle.Width, sizes [4] + "px");
				}
			}
		} catch (Exception) {
		}
	}
}
}
