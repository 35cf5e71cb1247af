/*
 * Prepares the print page: it loads the session, sets the language, builds the title from the job
 * named by CURJOBID or by a /job/<id>/<func> path tail, and computes m_path_info_killer to climb
 * out of the extra path segments. Only the certifiedLog function produces content, either the
 * certification log or the error message. Any other request ends with just the title and the body
 * attribute set.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Collections.Specialized;
using System.Net;
using Dorvotro;


namespace MelnoRel.net
{
public class print : System.Web.UI.Page
{
	public string			 m_title_html ;
	public string			 m_session_browser ;
	public Session_state	 m_session_state ;
	public string			 m_path_info_killer ;
	public string			 m_body_attr ;

	public string			 m_cert_data_print_html ;
	public bool				 m_for_cert_data_print ;


//----- Page_Load() -------------------------------------------------------------------
    protected void Page_Load(object sender, System.EventArgs e)
    {
		NameValueCollection	qry_coll =	Request.QueryString ;
		NameValueCollection	srv_coll =	Request.ServerVariables ;
		int					job_id ;
		string				errmsg ;
		
		m_session_state =			Session_state.get_state(Context, true) ;
		Dorvotro.Messages.set_language(m_session_state.m_gldmsg_lang_code) ;
		
		m_session_browser =			Utilities.identify_browser(srv_coll["HTTP_USER_AGENT"]) ;
		m_title_html =				Messages.get_message(Msgnums.GUI_NAME_UNKNOWN) ;
		
		//----------
		int.TryParse(qry_coll.Get("CURJOBID"),
						out job_id) ;
		
		string[]		 path_parts =			Request.Path.Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries) ;
		int				 part_num =				0 ;
		
		// A leading application segment before print.aspx is skipped:
		// "/app/print.aspx/job/7/certifiedLog" gives part_num 1, three "../" and job 7.
		if (path_parts.Length > 1	&&
		    path_parts[1].Equals("print.aspx", StringComparison.InvariantCultureIgnoreCase))
		{
			part_num =			1 ;
		}
		string			 func_name =			null ;
		
		for (int i=1; i < path_parts.Length - part_num; i++)
		{
			m_path_info_killer +=			"../" ;
		}
		
		// The id from the path replaces the CURJOBID value; non-numeric text sets job_id to 0,
		// which leads to the error message below.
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
			m_title_html =			WebUtility.HtmlEncode(job_info.job_name) ;
		}
		// Without a job, the title stays the generic unknown-name message followed by the product
		// name.
		m_title_html +=			" @ " +
								Global.g_oem_config.m_product_name ;

		
		//----------
		if (func_name == "certifiedLog")
		{
			m_for_cert_data_print =			true ;
			
			if (errmsg != null)
				m_cert_data_print_html =	errmsg ;
			else
				m_cert_data_print_html =	GUI.get_job_certification_log_html(m_session_state,
																			   m_path_info_killer,
																			   job_info,
																			   false) ;
			return ;
		}
	}
}
}
