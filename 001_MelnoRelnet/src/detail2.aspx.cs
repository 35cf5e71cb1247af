/*
 * Prepares the job detail preview page. It finds the job from the CURJOBID query or a
 * /job/<id>/<func> path tail, then renders the certification log, reports an error, or sets up a
 * deep-zoom viewer. For the viewer it makes sure the ORIGINALCMYK image is calculated and caches
 * the job's modified colors and image info in the session under a key of job id plus page. It then
 * builds the separation table's view bag and derives tile counts, zoom levels and the image
 * center. A reload state saved in the session overrides the level and center once and is then
 * cleared, and set_pje_ui_infomation runs last to load per-user graphic sizes.
 */
using System;
using System.IO;
using System.Web;
using System.Web.UI;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.Net;
using Dorvotro;


namespace MelnoRel.net
{
public class detail2 : System.Web.UI.Page
{
	public string			 m_title_html ;
	public string			 m_session_browser ;
	public Session_state	 m_session_state ;
	public string			 m_path_info_killer ;
	public string			 m_body_attr ;
	
	public string			 m_error_msg ;
	public string			 m_view_name ;

	public string			 m_cert_data_print_html ;
	public bool				 m_for_cert_data_print ;
	
	public string			 m_preview_status ;	// "unknown" | "available"
	public string			 m_preview_url ;
	
	/// <summary>
	/// 1 means the modified view is shown, 3 means the original is shown while modifications exist,
	/// and 4 means the original with no modifications; it is set near the end of Page_Load.
	/// </summary>
	public int				 m_showing_original_state ;
	/// <summary>
	/// Parsed from the second part of the reload state; stays 0 when no valid state is given.
	/// </summary>
	public int				 m_initial_disabled_seps ;
	public string			 m_modification_id ;
	public string			 m_initial_level ;
	public string			 m_maximum_level ;
	/// <summary>
	/// Viewport in pixels that the initial zoom level must fit into, set to 600x400 in Page_Load.
	/// </summary>
	public int				 m_tile_layer_width ;
	public int				 m_tile_layer_height ;

	public string			 m_job_id ;
	public string			 m_job_id_with_page ;
	public string			 m_job_detail_data ;
	public int				 m_current_page ;
	public int				 m_num_pages ;
	public bool				 m_use_multi_page_preview ;
	
	public int				 m_tile_size ;
	/// <summary>
	/// Tile counts of the initial level; y is stored negated, like the center y.
	/// </summary>
	public int				 m_bounds_x ;
	public int				 m_bounds_y ;
	/// <summary>
	/// Center coordinates as invariant-culture strings, with y negated.
	/// </summary>
	public string			 m_center_x ;
	public string			 m_center_y ;
	protected Job_separations_table		 m_job_separations_table ;
	public float			 m_use_changedjobdetail_gfx_height ;
	public float			 m_use_changedjobdetail_gfx_width ;


//----- Page_Load() -------------------------------------------------------------------
    protected void Page_Load(object sender, System.EventArgs e)
    {
		NameValueCollection	qry_coll =	Request.QueryString ;
		NameValueCollection	srv_coll =	Request.ServerVariables ;
		int					job_id =	0 ;
		string				errmsg =	null ;
		
		// The language is set from the session before the default title message is read.
		m_session_state =			Session_state.get_state(Context, true) ;
		Dorvotro.Messages.set_language(m_session_state.m_gldmsg_lang_code) ;
		
		m_session_browser =			Utilities.identify_browser(srv_coll["HTTP_USER_AGENT"]) ;
		m_title_html =				Messages.get_message(Msgnums.GUI_NAME_UNKNOWN) ;
		
		//----------
		int.TryParse(qry_coll.Get("CURJOBID"),
						out job_id) ;
		
		// For "/app/detail2.aspx/job/42/certifiedLog" the parts are app, detail2.aspx, job, 42 and
		// certifiedLog; part_num becomes 1 to skip the leading application segment.
		string[]		 path_parts =			Request.Path.Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries) ;		
		int				 part_num =				0 ;
		
		if (path_parts.Length > 1	&&
		    path_parts[1].Equals("detail2.aspx", StringComparison.InvariantCultureIgnoreCase))
		{
			part_num =			1 ;
		}
		string			 func_name =			null ;
		
		// Adds one "../" for each segment after the page name, three in the example, so relative
		// links resolve from the page's own directory despite the extra path info.
		for (int i=1; i < path_parts.Length - part_num; i++)
		{
			m_path_info_killer +=			"../" ;
		}
		
		// Needs the page, "job", id and function segments. The id from the path replaces any
		// CURJOBID value, and TryParse sets job_id to 0 on non-numeric text; in the example job_id
		// becomes 42 and func_name "certifiedLog".
		if (path_parts.Length - part_num >= 4	&&
			path_parts[part_num + 1] == "job"	&&
			int.TryParse(path_parts[part_num + 2], out job_id) &&
			job_id != 0)
		{
			func_name =			path_parts[part_num + 3] ;
		}
		
		//----------
		if (m_session_state.m_is_native_gui_context)
		{
			m_body_attr =			" class=\"nativeGUI sota\"" ;
		}
		else
		{
			m_body_attr =			" class=\"sota\"" ;
		}
		
		Job_info		 job_info =		null ;
		// Without an id, errmsg gets the body-render message and job_info stays null; otherwise
		// create_with_id reports through errmsg.
		if (job_id != 0)
		{
			job_info =			Job_info.create_with_id(job_id, out errmsg) ;
		}
		else
		{
			errmsg =			Messages.get_message(Msgnums.HTTP_MSG_IS_BODYRENDER_URL) ;
		}
		
		if (job_info != null)
		{
			// The job name is HTML-encoded before it becomes the title; the product name suffix is
			// added in every case.
			m_title_html =			WebUtility.HtmlEncode(job_info.job_name) ;
		}
		m_title_html +=			" @ " +
								Global.g_oem_config.m_product_name ;

		
		//----------
		if (func_name == "certifiedLog")
		{
			// The certification log branch ends the load whether or not there was an error; an
			// error message takes the place of the log HTML.
			m_for_cert_data_print =			true ;
			
			if (errmsg != null)									// by "HTTP_MSG_IS_BODYRENDER_URL"
				m_cert_data_print_html =	errmsg ;
			else
				m_cert_data_print_html =	GUI.get_job_certification_log_html(m_session_state,
																			   m_path_info_killer,
																			   job_info,
																			   false) ;
			return ;
		}
		
		
		//----------
		if (errmsg != null)
		{
			m_error_msg =		errmsg ;
			return ;
		}
		
		// Special queue bound jobs get only the title and body attribute; no preview fields are
		// set for them.
		if (job_info.is_special_queue_bound_job)
			return ;


		//--------
		if (! int.TryParse(job_info.detail_info_page_count, out m_num_pages))  m_num_pages =	1 ;
		m_use_multi_page_preview =	job_info.multi_page_preview_enabled ;
		
		string			 page_num_str =			"" ;
		
		m_job_id =					job_info.id.ToString() ;
		m_job_id_with_page =		m_job_id ;
		// The page comes from the session and is raised to at least 1. Pages above 1 add a
		// three-digit suffix: page 2 gives "42_002" and view "ORIGINALCMYK002", while page 1 uses
		// plain "42" and "ORIGINALCMYK".
		m_current_page =		m_session_state.m_map_page_num_for_reload ;
		if (m_current_page < 1)
			m_current_page =	1 ;
		
		if (m_current_page > 1)
		{
			page_num_str =			m_current_page.ToString("D3") ;
			m_job_id_with_page +=		"_" + page_num_str ;
		}
		
		m_view_name = m_session_state.m_job_detail_preview_viewname =				// always "ORIGINALCMYK...."
												"ORIGINALCMYK" + page_num_str ;
		
		string		 job_sep_key =		"JOBSEPARATIONS:" + m_view_name ;
		
		// The flag key is per view, e.g. "JOBSEPARATIONS:ORIGINALCMYK002". Unless the image is
		// available or being examined, calculation is started and the flag is read again, because
		// starting it can change the status.
		m_preview_status =			job_info.get_flag(job_sep_key, Job_info.Job_sep_status.c_unknown) ;
		if (m_preview_status != Job_info.Job_sep_status.c_available	&&
			m_preview_status != Job_info.Job_sep_status.c_examining)
		{
			GUI.start_pje_image_calc(m_session_state, job_info, "ORIGINALCMYK", m_current_page) ;
			
			m_preview_status =		job_info.get_flag(job_sep_key, Job_info.Job_sep_status.c_unknown) ;
		}
		
		//----------
		Dz_image_info		 original_dz_image_info =		null ;
		
		// An available preview is downgraded to error when the separation info or the deep-zoom
		// info is missing. Image info without separations gets Cyan, Magenta, Yellow and Black
		// entries, each at 100 in its own channel.
		if (m_preview_status == Job_info.Job_sep_status.c_available)
		{
			string			 sep_info ;
			if (job_info.get_separation_info(out sep_info) == null)
			{
				m_preview_status =		Job_info.Job_sep_status.c_error ;
			}
			else
			{
				original_dz_image_info =	job_info.get_deep_zoom_image_info(m_view_name);
				if (original_dz_image_info == null)
					m_preview_status =	Job_info.Job_sep_status.c_error ;
				else
				if (original_dz_image_info.m_separations == null)
				{
					original_dz_image_info.m_separations =		new List<Image_separation>() ;
					original_dz_image_info.m_separations.Add(new Image_separation()
                                                             {
                                                                 m_name=        "Cyan",
                                                                 m_cmyk_c=      100f
                                                             }) ;
					original_dz_image_info.m_separations.Add(new Image_separation()
                                                             {
                                                                 m_name=        "Magenta",
                                                                 m_cmyk_m=      100f
                                                             }) ;
					original_dz_image_info.m_separations.Add(new Image_separation()
                                                             {
                                                                 m_name=        "Yellow",
                                                                 m_cmyk_y=      100f
                                                             }) ;
					original_dz_image_info.m_separations.Add(new Image_separation()
                                                             {
                                                                 m_name=        "Black",
                                                                 m_cmyk_k=      100f
                                                             }) ;
				}
			}
		}
		
		// The info table is built for every outcome below, unavailable previews included.
		m_job_detail_data =			GUI.gen_job_info_table(job_info,
														   m_current_page - 1,		// must be zero based
														   true) ;
		
		// When the image isn't available, the page uses a plain preview URL and stops; an
		// examining calculation is checked for timeout on each such load.
		if (m_preview_status != Job_info.Job_sep_status.c_available)
		{
			m_preview_url =		GUI.gen_preview_url(job_info, m_current_page) ;
			
			if (m_preview_status == Job_info.Job_sep_status.c_examining)
			{
				GUI.check_pje_image_calc_for_timeout(job_info, m_view_name) ;
			}
			
			return ;
		}
		
		
		//----------
		System.Collections.Generic.Dictionary<string, Dorvotro.Colors.Pje_separation>
					 mod_colors =	job_info.modified_colors ;
		if (mod_colors != null)
		{
			// A new id made of the current time (down to tenths of a second) and the job id; the
			// modified colors are stored under it in the session's cache.
			m_modification_id =			DateTime.Now.ToString("yMMddHHmmssf") +
										"-" + m_job_id ;
			
			m_session_state.m_mod_id_cache[m_modification_id] =	mod_colors ;
		}

		// Stored even when no modifications exist, keyed by the job id with its page suffix.
		m_session_state.m_dz_image_info[m_job_id_with_page] =		original_dz_image_info ;

		
		//----------
		bool				 show_original =		true ;
		bool				 use_json_without_dzi ;
		//		DEFAULT: true, unless a state is passed (either as native GUI or in a link)
		
		string				 handle_state =			m_session_state.m_map_state_for_reload ;
		// The reload state is consumed here, so it applies to this load only.
		m_session_state.m_map_state_for_reload =	null ;
		
		m_initial_disabled_seps =	0 ;
		use_json_without_dzi =		false ;
		
		string				 initial_diff_level=	null ;
		string				 initial_y=				null ;		// zoomer is upside down, therefore NEGATIVE
		string				 initial_x=				null ;

		
		if (handle_state != null)
		{
			// Accepted only with exactly five '_'-separated parts: original flag, disabled
			// separations, level, y and x. Example: "1_3_9_-0.34_0.48" hides the original and sets
			// 3 disabled, level "9", y "-0.34" and x "0.48"; other lengths are ignored.
			string[]		 params_array =			handle_state.Split('_') ;
			
			if (params_array		!=	null	&&
				params_array.Length == 5)
			{
				if (params_array[0] != "0")
					show_original =		false ;
		
				int.TryParse(params_array[1], out m_initial_disabled_seps) ;
				
				use_json_without_dzi =	true ;
				initial_diff_level =	params_array[2] ;
				initial_y =				params_array[3] ;
				initial_x =				params_array[4] ;
			}
		}
		else
		if (mod_colors != null)
		{
			show_original =		false ;
		}

		// Without a state, existing modifications show the modified view (1); with a state whose
		// first part is "0", modifications give 3; with no modifications and nothing hidden the
		// result is 4.
		if (! show_original)
			m_showing_original_state =	1 ;
		else
		if (mod_colors != null)
			m_showing_original_state =	3 ;
		else
			m_showing_original_state =	4 ;
		
		//-----
		GUI.Job_sep_overview_view_bag		 sep_bag =	
										GUI.generate_job_sep_overview_view_bag(
																	m_session_state,
																	job_info,
																	mod_colors,
																	"",	
																	true, true,
																	m_initial_disabled_seps) ;
		
		// Hands the view bag, built with the disabled separations from the reload state, to the
		// table control.
		m_job_separations_table.set_view_bag(sep_bag);
        
		//----------
		m_tile_layer_width =	600 ;		
		m_tile_layer_height =	400 ;
		
		m_tile_size =			original_dz_image_info.m_tile_size ;
		
		int				 maximum_zoom_factor, dim_exp;
		
		dim_exp =	1 ;
		// dim_exp ends one above the exponent of the smallest power of two covering both
		// dimensions. For 1000x700 the factor doubles up to 1024 and dim_exp reaches 11, so the
		// maximum level is "10".
		for (maximum_zoom_factor=1; maximum_zoom_factor < original_dz_image_info.m_width  ||
									maximum_zoom_factor < original_dz_image_info.m_height; maximum_zoom_factor <<= 1)
		{
			dim_exp++ ;
		}
		
		m_maximum_level =	(dim_exp - 1).ToString() ;
		m_initial_level =	m_maximum_level ;

		int				 tile_count_x =	1,
						 tile_count_y =	1,
						 zoomed_width =			original_dz_image_info.m_tile_size,
						 zoomed_height =		original_dz_image_info.m_tile_size,
						 current_level_is =		8 ;
		// Walks from full size downward, halving per step and rounding up, and stops at the first
		// level that fits 600x400. For 1000x700 with tile size 256, level 10 is 1000x700 (too
		// big), while level 9 is 500x350, giving 2x2 tiles and initial level 9.
		for (int diff_level=dim_exp - 1; diff_level >= 0; diff_level--)
		{
			int				 diff_level_zoom_div =		dim_exp - 1 - diff_level ;
			int				 diff_level_zoom_factor =	1 << diff_level_zoom_div ;
						 
			// (size + factor - 1) >> div is a ceiling division by 2^div: (1000 + 1) >> 1 = 500 and
			// (700 + 1) >> 1 = 350.
			zoomed_width =	(original_dz_image_info.m_width + diff_level_zoom_factor - 1) >>
															diff_level_zoom_div ;
			zoomed_height =	(original_dz_image_info.m_height + diff_level_zoom_factor - 1) >>
															diff_level_zoom_div ;
			
			if (zoomed_width  <= m_tile_layer_width	&&
				zoomed_height <= m_tile_layer_height)
			{
				tile_count_x =			(zoomed_width + original_dz_image_info.m_tile_size - 1) /
												original_dz_image_info.m_tile_size;
				tile_count_y =			(zoomed_height + original_dz_image_info.m_tile_size - 1) /
												original_dz_image_info.m_tile_size;

				current_level_is =		diff_level ;
				break ;
			}
		}
		
		m_initial_level =	current_level_is.ToString() ;

		m_bounds_x =		tile_count_x ;
		m_bounds_y =		-tile_count_y ;

		// unzoomed_dim_is becomes 2^(dim_exp-1), and the center is a fraction of it. For 1000x700
		// it is 1024, giving center x 0.48828125 and y 0.341796875, stored as "-0.341796875".
		float			 unzoomed_dim_is =	1.0f ;
		for (int i=0; i < (dim_exp - 1); i++)
		{
			unzoomed_dim_is *=	2f ;
		}
		
		float			 center_x =		0.5f * original_dz_image_info.m_width /  unzoomed_dim_is ;
		float			 center_y =		0.5f * original_dz_image_info.m_height / unzoomed_dim_is ;

		m_center_x =	center_x.ToString(CultureInfo.InvariantCulture) ;
		m_center_y =	(-center_y).ToString(CultureInfo.InvariantCulture) ;

		
		//----------
		if (use_json_without_dzi)
		{
			// A valid reload state overrides the computed level and center with its raw strings.
			m_initial_level =	initial_diff_level ;
			m_center_y =		initial_y ;
			m_center_x =		initial_x ;
		}
		set_pje_ui_infomation() ;
	}

	//----------
	private void set_pje_ui_infomation()
	{
		// Entries are [0] height and [1] width; missing or unparsable entries leave the field at
		// 0.
		List<string> sizes = GUI.get_user_specific_informations ("pjesettings", m_session_state) ;
		if (sizes.Count > 0) {
			float.TryParse(sizes [0], out m_use_changedjobdetail_gfx_height);
			if (sizes.Count > 1)  float.TryParse(sizes [1], out m_use_changedjobdetail_gfx_width);
		}
	}


}
}
