/*
 * Runs one-time application setup and holds process-wide settings as static fields that pages
 * read. Application_Start initializes logging from web.config and registers a catch-all route that
 * sends imagehandler.ashx/... to a fresh imagehandler. It then detects the OEM product two
 * directories above the application path, derives the message, works and common-files directories,
 * and initializes messages, the database DSN and the upload folder. g_oem_internal_name and
 * g_oem_config must be set before the log file name, cookie name, directories and DSN are derived.
 * Application_Error logs the last server error.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.SessionState;
using Dorvotro;
using System.Web.Routing;
using System.Web.Configuration;
using System.Diagnostics;
using System.IO;
using Zentetec;

// Global init routines and Application events
// WARNING: do not use, when the global application is started as webservice and not in the IIS context,
// because the global.asax.cs will not get called
namespace MelnoRel.net
{
    public class Global : System.Web.HttpApplication
	{

		public static Dorvotro.Oem_config				 g_oem_config =				null ;
		public static string					 g_oem_internal_name =			null ;
		public static string					 g_img_root =				"assets" ;
		public static string					 g_css_root =				"assets/css" ;
		/// <summary>
		/// Used only when neither web.config nor the app data lookup yields a folder;
		/// init_upload_folder overwrites g_upload_folder.
		/// </summary>
		public static string					 g_fallback_upload_folder =	@"C:\temp" ;
		public static string					 g_upload_folder =			@"C:\temp" ;
		public static string					 g_local_img_root;
		public static string					 g_works_dir;
		public static string					 g_common_files_dir;
		/// <summary>
		/// Upload directories are named as prefix plus number, e.g. "seq17"; at start
		/// init_upload_folder sets g_upload_sequence to the highest such number found.
		/// </summary>
		public static string					 g_upload_prefix =			"seq" ;
		public static int						 g_upload_sequence =		0 ;
		public static string					 g_forms_auth_cookie_name;
		public static bool						 g_running_cassini =		false ;
		public static bool						 g_is_x_gamut =				false ;
		public static bool						 g_use_ct_msgs =			false ;
		public static string					 g_candidates_only_cookie_name = "ColorSelectWidget_onlyCandidatesVisible" ;
		/// <summary>
		/// Null means no override, and pages then fall back to GUI.is_new_ui_active() through ??.
		/// </summary>
		public static bool?						 g_is_new_ui =				null ;
		public static bool						 g_use_new_pje =			true ;
		public static string					 g_theme_color =			null ;

		//----- Application_Start() ------------------------------------------
		void Application_Start(object sender, EventArgs e)
		{
			// A missing loggingMode converts to 0. Logging is first set up with the configured
			// path, then set up again below once the internal name is known.
			int logging_mode = Convert.ToInt32 (WebConfigurationManager.AppSettings ["loggingMode"]);
			string logfile_destination = WebConfigurationManager.AppSettings ["logFileDestination"];
			Logger.initialize (logfile_destination, logging_mode);

			g_running_cassini =		String.Equals(System.Diagnostics.Process.GetCurrentProcess().ProcessName,
												  "WebDev.WebServer40",
												  System.StringComparison.OrdinalIgnoreCase) ;

			// http://msdn.microsoft.com/en-us/library/dd329551.aspx
			Imagehandler_route_handler				 ihandler_route_handler =		new Imagehandler_route_handler("~/imagehandler.ashx") ;
			// {*pathInfo} is a catch-all, so every path below imagehandler.ashx reaches the
			// handler.
			Route ihandler_route = new Route ("imagehandler.ashx/{*pathInfo}", ihandler_route_handler);
			RouteTable.Routes.Add("imagehandler", ihandler_route);

			//-----
			string appdomain_appbase = HttpRuntime.AppDomainAppPath;
			// Trimming the trailing backslash makes GetDirectoryName return real parents:
			// "C:\a\b\web\" becomes "C:\a\b\web", and the product search then looks in "C:\a".
			if (appdomain_appbase.EndsWith ("\\"))
				appdomain_appbase = Path.GetDirectoryName (appdomain_appbase);
			g_oem_internal_name = Oem_config.find_product (Path.GetDirectoryName (Path.GetDirectoryName (appdomain_appbase)));

			string messages_dir = null;
			// Without a detected product, a default internal name is used, with messages one level
			// above the app base and fixed works and common-files directories.
			if (!String.IsNullOrEmpty (g_oem_internal_name)) {
				g_oem_config = new Oem_config (g_oem_internal_name);
				messages_dir = Path.Combine (appdomain_appbase, g_oem_config.m_melnorel_dir) + @"\";
				g_works_dir = Path.Combine (appdomain_appbase, g_oem_config.m_works_dir.Replace ('/', '\\')) + @"\";
				g_common_files_dir = Path.Combine (appdomain_appbase, g_oem_config.m_common_files_dir.Replace ('/', '\\')) + @"\";
				// The x-gamut flag needs both this internal name and XGamut.exe in the message
				// directory.
				if ((g_oem_internal_name == "pressmatcher") && File.Exists (Path.Combine (messages_dir, "XGamut.exe"))) {
					g_is_x_gamut = true;
				}
			} else {
				g_oem_internal_name = "colortuner";
				g_oem_config = new Oem_config (g_oem_internal_name);
				messages_dir = Path.Combine (appdomain_appbase, @"..\Messages\");
				g_works_dir = appdomain_appbase + @"\";
				g_common_files_dir = @"C:\Program Files (x86)\CGS\Common Files\";
			}

			if (!String.IsNullOrEmpty (logfile_destination)) {
				// Only the file name changes: "D:\logs\app.log" with internal name n becomes
				// "D:\logs\n.log".
				logfile_destination = Path.Combine (Path.GetDirectoryName (logfile_destination), g_oem_internal_name + Path.GetExtension (logfile_destination));
				Logger.initialize (logfile_destination, logging_mode);
			}
			// The forms auth cookie name differs per internal product name.
			g_forms_auth_cookie_name = ".DORVOTRO" + g_oem_internal_name;
			//-----

			if (g_oem_config.m_supported_device_kinds == "printer") {
				g_use_ct_msgs = true;
			}

			string init_msg = null;
			Dorvotro.Messages.initialize_multi_lang (messages_dir, ref init_msg) ;
			// The web-relative image root becomes a local path under the application directory,
			// with slashes turned into backslashes.
			g_local_img_root = HttpRuntime.AppDomainAppPath + g_img_root.Replace ('/', '\\');

			Dorvotro.Dds_basics.dll_load_path = g_works_dir;

			string		 dsn_str =			"DSN=" + g_oem_config.m_odbc_dsn ;
			
			// The same DSN string goes to the database layer and to Certification.
			DB.init_db(dsn_str) ;
			
			Certification.database_dsn =	dsn_str ;

			init_upload_folder() ;
		}
		
		//---------------------------------------------------------------------
		private	void init_upload_folder()
		{
			// Priority: upload_tmp_dir from web.config, then this product's app data Uploads
			// folder, then g_fallback_upload_folder.
			g_upload_folder =	WebConfigurationManager.AppSettings["upload_tmp_dir"];

			if (String.IsNullOrEmpty(g_upload_folder))
			{
				g_upload_folder =	Dorvotro.IO.get_app_data_folder_ex(g_oem_internal_name, "Uploads") ;
				if (String.IsNullOrEmpty(g_upload_folder))
					g_upload_folder =	g_fallback_upload_folder ;
			}
			
			try
			{
				DirectoryInfo			 di_upload =
												new DirectoryInfo(g_upload_folder) ;
				
				// Only top-level entries that start with the prefix are enumerated.
				IEnumerable<FileSystemInfo>
										 enum_of_fi_d =
												di_upload.EnumerateFileSystemInfos(
													g_upload_prefix + "*",
													System.IO.SearchOption.TopDirectoryOnly) ;
				
				List<string>			 to_delete = new List<string>() ;
				
				foreach (FileSystemInfo fi_d in enum_of_fi_d)
				{
					int					 cur_id ;
					// Only directories named as the prefix followed by an integer count, e.g.
					// "seq17" but not "seq" or "seqx"; g_upload_sequence ends as the highest such
					// number found.
					if ((fi_d.Attributes & FileAttributes.Directory) != 0	&&
						fi_d.Name.Length > g_upload_prefix.Length	&&
						int.TryParse(fi_d.Name.Substring(
												g_upload_prefix.Length),
									 out cur_id))
					{
						to_delete.Add(fi_d.FullName) ;
						if (cur_id > g_upload_sequence)
							g_upload_sequence =		cur_id ;
					}
				}
				
				// Deletion starts after enumeration has finished and removes each collected
				// directory with its contents; the first failure skips the rest through the catch
				// below.
				foreach (string dir_name in to_delete)
				{
					int					 cur_id ;
					if (int.TryParse(Path.GetFileName(dir_name).Substring(
											g_upload_prefix.Length),
									 out cur_id))
					{
						Directory.Delete(dir_name, true) ;
					}
				}
			}
			catch
			{
				// maybe some remaining files,
				// because some browsers/user windows still opened on "Uploads\*"!
			}
		}
		
		
		//----- Application_End() --------------------------------------------
		void Application_End(object sender, EventArgs e)
		{
		}


		//----- Application_Error() ------------------------------------------
        void Application_Error(object sender, EventArgs e)
        {
			// Only the exception message is logged, with the level argument 1.
			Exception	x =	Server.GetLastError() ;

			Logger.trigger_error("Application_Error: " + x.Message,
			                     1);  
        }

		
		//----- Session_Start() ----------------------------------------------
        void Session_Start(object sender, EventArgs e)
        {
        }

		
		//----- Session_End() ------------------------------------------------
        void Session_End(object sender, EventArgs e)
        {
        }


		//---------------------------------------------------------------------
		private class Imagehandler_route_handler : IRouteHandler
		{
			private		string			 m_virtual_path ;

			//-----------------------------------------------------------------
			public Imagehandler_route_handler(string p_virtual_path)
			{
				m_virtual_path =		p_virtual_path ;
			}

			//-----------------------------------------------------------------
			public System.Web.IHttpHandler GetHttpHandler(
												RequestContext requestContext)
			{
				// Creates a new imagehandler for each routed request.
				return new imagehandler() ;
			}
		}
    }
}
