/*
 * Declares data holders for the job detail page and a separation selection record. View_seps_info
 * groups an all-selected flag, a single id and a list of View_separation entries; of its reference
 * fields only that list starts non-null. detail's Page_Load does nothing, so every page field
 * keeps its default (null, false or 0) when the markup reads it.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Collections.Generic;
using Dorvotro;

using Zentetec;


namespace MelnoRel.net
{
public class View_seps_info
{
	public bool				 m_all_selected ;
	public int				 m_single_id ;
	public List<GUI.View_separation>	 m_separations =	new List<GUI.View_separation>() ;
}


public class detail : System.Web.UI.Page
{
	public string			 m_title_html ;
	public string			 m_session_browser ;
	public Session_state	 m_session_state ;
	public string			 m_path_info_killer ;
	public string			 m_body_attr ;

	public string			 m_detail_slice_html ;
	public string			 m_cert_data_print_html ;
	public bool				 m_for_cert_data_print ;

	public string			 m_error_msg ;

	public string			 m_job_id ;
	public string			 m_job_detail_data ;
	public string			 m_view_name ;

	public string			 m_preview_status ;	// "unknown" | "available"

	public string			 m_preview_url ;

	public string			 m_image_url ;
	public string			 m_image_width ;
	public string			 m_image_height ;
	public string			 m_image_tile_size ;
	public string			 m_image_overlap ;

	public string			 m_current_scroll ;
	public string			 m_cmd_fxn ;
	public string			 m_cmd_txt ;

	public View_seps_info	 m_view_seps_info ;
	protected Job_separations_table		 m_job_separations_table ;


//----- Page_Load() -------------------------------------------------------------------
	protected void Page_Load(object sender, EventArgs e)
	{
    }
}
}
