using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Web.UI.WebControls;
using System.Web.UI;
using System.Web;
using System.Web.Configuration;
using Dorvotro.ColorTunerWeb;
using System.Runtime.Serialization.Json;
using System.Net;
using Dorvotro.Colors;

namespace MelnoRel.net
{
    /// <summary>
    /// Per-user state held in the ASP.NET session under the key "Ctw_net"; get_state creates and
    /// fills it on first access.
    /// </summary>
    public class Session_state
    {
        /// <summary>
        /// Cached client address and its resolved name, updated by setup_remote_addr on each
        /// get_state call.
        /// </summary>
        public string m_saved_remote_addr;
        public string m_saved_remote_name;

        public bool m_logout_on_close                                   = true;

        public string m_lang;

        public string m_theme;
        public bool m_is_new_ui;

        public string m_gldmsg_lang_code;

        public int m_logged_on_user_id;
        public string m_logged_on_user_name;
        public string m_appearance_css_rules;

        public int m_lic_max_user_count;
        public int m_num_licensed_printers;

        /// <summary>
        /// Privilege flags stay false until setup_for_user runs; a native context sets them all
        /// true.
        /// </summary>
        public bool m_is_native_gui_context             = false;
        public bool m_is_super_user_context             = false;
        public bool m_has_privilege_job_create          = false;
        public bool m_has_privilege_job_jobticket_edit  = false;
        public bool m_has_privilege_queue_jobticket_edit = false;
        public bool m_has_privilege_queue_control       = false;
        public bool m_has_privilege_job_control         = false;
        public bool m_has_privilege_scatterproof_edit   = false;
        public bool m_has_privilege_job_delete          = false;
        public bool m_has_privilege_softproof_edit      = false;
        public bool m_has_privilege_certify_edit        = false;
        public bool m_has_privilege_customizing_edit    = false;

        public bool m_show_detail_pane = true;
        

        public int m_recent_sort_column = 0;
        public int m_userlist_recent_sort_column = 0;
        public Session_selected_units m_units = new Session_selected_units();
        
        public Settings_dialog_state m_offered_settings;

        public string m_cookie_name;
        public string m_cookie_id;

        // scenario context
        public List<KeyValuePair<string, int>> m_current_sort_option = new List<KeyValuePair<string, int>>();
        public List<KeyValuePair<string, int>> m_userlist_current_sort_option = new List<KeyValuePair<string, int>>();

        // sepedit context
        public string m_job_detail_preview_viewname;
        public Pje_view_cache m_job_detail_preview_viewseps = new Pje_view_cache();

        public int m_all_color_info_cache_jobid;
        public Dictionary<string, GUI.Spoco_details> m_all_color_info_cache_sepname;

        public Palette_file m_modify_job_separation_dialog_selected_palette;

        // q_view_device context
        // keep track of details view collapse state, for restoring after page refresh
        //  key = int  : printer_id
        // value = bool: true = device details (or list) is expanded, false = device details is collapsed
        public Dictionary<int, bool> m_q_view_device_expanded = new Dictionary<int, bool>(); 

        // dist_render context
        public string m_map_state_for_reload;
        public int m_map_page_num_for_reload;

        // spot color lookup context
        public List<Spot_color_find_miss> search_in_spot_color_definition_files_ignore_fn = new List<Spot_color_find_miss>();
        public List<Spot_color_find_miss> find_spot_color_by_name_ignore_fn = new List<Spot_color_find_miss>();
        public Dictionary<string, Spot_color_data_file> m_spot_table_cache = new Dictionary<string, Spot_color_data_file>();
        public Dictionary<string, DateTime> m_spot_table_time_cache = new Dictionary<string, DateTime>();

        public Dictionary<string, Dz_image_info> m_dz_image_info = new Dictionary<string, Dz_image_info>();
        public Dictionary<string, Dictionary<string, Pje_separation>> m_mod_id_cache = new Dictionary<string, Dictionary<string, Pje_separation>>();

        /// <summary>
        /// The session id is kept with the cookie name so get_query_string_for_session_rebuild can
        /// emit them as a pair.
        /// </summary>
        public Session_state(string p_session_id)
        {
            // which session cookie name
            m_cookie_name = get_cookie_name();

            // which session
            m_cookie_id = p_session_id;
        }

        /// <summary>
        /// Reads the session cookie name from the sessionState section of the web configuration.
        /// </summary>
        public static string get_cookie_name()
        {
            SessionStateSection sessionStateSection =
                (SessionStateSection)WebConfigurationManager.GetSection("system.web/sessionState");

            return sessionStateSection.CookieName;
        }

        /// <summary>
        /// Returns the session's state. On the first request of a session it builds the state from
        /// the forms-auth ticket, or, when p_may_rebuild_from_query_string is set and no ticket is
        /// present, from the query string. The ticket is renewed when old and the client address
        /// refreshed on every call.
        /// </summary>
        public static Session_state get_state(HttpContext p_http_context, bool p_may_rebuild_from_query_string = false)
        {
            // access incoming forms auth ticket if any
            HttpCookie authenticated_user_cookie = p_http_context.Request.Cookies[Global.g_forms_auth_cookie_name];
            System.Web.Security.FormsAuthenticationTicket ticket = null;
            if (null != authenticated_user_cookie && !string.IsNullOrEmpty(authenticated_user_cookie.Value))
            {
                // Decrypt throws on a malformed value; that case is treated the same as having no
                // ticket.
                try
                {
                    ticket = System.Web.Security.FormsAuthentication.Decrypt(authenticated_user_cookie.Value);
                }
                catch
                {
                    ticket = null;
                }
            }
            

            // see if there is an http session object
            Session_state state = p_http_context.Session["Ctw_net"] as Session_state;

            if (null == state)
            {
                state = new Session_state(p_http_context.Session.SessionID);
                // The state is stored before authentication is parsed, so a failed login still
                // leaves a state object with user id 0 in the session. Later requests then skip
                // this whole block.
                p_http_context.Session.Add("Ctw_net", state); // Create new session object.

                // is user authenticated? (i.e. does user have forms authentication ticket?)
                bool is_authenticated = false;
                if (null != ticket)
                {
                    // yes, ticket exists
                    // extract user_id, lang, is-native from ticket userdata
                    is_authenticated = state.parse_authentication_data(ticket.UserData);
                }
                else if (p_may_rebuild_from_query_string)
                {
                    // no, use user_id, lang, is-native sent with query string
                    is_authenticated = state.parse_query_string_for_session_rebuild(p_http_context);
                }

                // A parsed id still has to resolve to a User_info; otherwise the session stays
                // logged out with id 0.
                if (is_authenticated)
                {
                    string error_msg;
                    User_info user_info = User_info.create_with_id(state.m_logged_on_user_id, out error_msg);

                    if (null != user_info)
                    {
                        // This passes the native flag parsed from the ticket or query string, so a
                        // native context gets every privilege.
                        state.setup_for_user(user_info, state.m_is_native_gui_context, p_http_context.Request.Cookies);
                    }
                    else
                    {
                        state.m_logged_on_user_id = 0; // not logged in
                    }
                }
                else
                {
                    state.m_logged_on_user_id = 0; // not logged in
                }

                // if user id is non 0 and no client authentication ticket, then we must create one
                if ((null == ticket) && (0 != state.m_logged_on_user_id))
                {
                    // A session rebuilt from the query string gets its own ticket here, so later
                    // requests can rebuild from the cookie instead.
                    state.create_authentication_ticket(p_http_context.Response);
                }
            }

            // This runs on every call, not only when the state is new, so sliding renewal also
            // covers established sessions.
            if (null != ticket)
            {
                // if old, set cookie.value anew - forms auth library handles rollover
                System.Web.Security.FormsAuthenticationTicket newTicket =
                      System.Web.Security.FormsAuthentication.RenewTicketIfOld(ticket);

                // RenewTicketIfOld returns the same instance when no renewal is due, so a
                // reference comparison detects a renewal.
                if (newTicket != ticket)
                {
                    // ticket restamped with new lifetime
                    authenticated_user_cookie.Value = System.Web.Security.FormsAuthentication.Encrypt(newTicket);

                    // Remove first so the response carries only one cookie of that name.
                    p_http_context.Response.Cookies.Remove(authenticated_user_cookie.Name);
                    p_http_context.Response.Cookies.Add(authenticated_user_cookie);
                }
            }

            // This is re-evaluated per request because the client address can change within a
            // session.
            state.setup_remote_addr(p_http_context);

            // refresh state to reflect current remote address
            return state;
        }

        /// <summary>
        /// Copies identity, licence counts and privileges from p_user_info. A native context gets
        /// super-user status and every privilege regardless of the user's own. Unit offsets are
        /// then read from client cookies when present.
        /// </summary>
        public void setup_for_user(User_info p_user_info, bool p_is_native, HttpCookieCollection p_cookies)
        {
            this.m_logged_on_user_id            = p_user_info.id;
            this.m_logged_on_user_name          = p_user_info.login_name;

            // user count
            this.m_lic_max_user_count           = p_user_info.lic_max_user_count;
            this.m_num_licensed_printers        = p_user_info.num_licensed_printers;

            // theme CSS modifier
            this.m_is_new_ui                    = GUI.is_new_ui_active();

            // privileges
            if (p_is_native)
            {
                // user is accessing via loopback into sys.ctw 
                // - treat user as logged in as superuser
                m_is_native_gui_context            = true;
                m_is_super_user_context            = true;
                m_has_privilege_job_create         = true;
                m_has_privilege_job_jobticket_edit = true;
                m_has_privilege_queue_jobticket_edit = true;
                m_has_privilege_queue_control      = true;
                m_has_privilege_job_control        = true;
                m_has_privilege_scatterproof_edit  = true;
                m_has_privilege_job_delete         = true;
                m_has_privilege_softproof_edit     = true;
                m_has_privilege_certify_edit       = true;
                m_has_privilege_customizing_edit   = true;
            }
            else
            {
                m_is_native_gui_context            = false;
                m_is_super_user_context            = false;
                m_has_privilege_job_create         = p_user_info.get_privilege(Priv.job_create);
                m_has_privilege_job_jobticket_edit = p_user_info.get_privilege(Priv.job_jobticket_edit);
                m_has_privilege_queue_jobticket_edit = p_user_info.get_privilege(Priv.queue_jobticket_edit);
                m_has_privilege_queue_control      = p_user_info.get_privilege(Priv.queue_control);
                m_has_privilege_job_control        = p_user_info.get_privilege(Priv.job_control);
                m_has_privilege_scatterproof_edit  = p_user_info.get_privilege(Priv.job_scatterproof_edit);
                m_has_privilege_job_delete         = p_user_info.get_privilege(Priv.job_delete);
                m_has_privilege_softproof_edit     = p_user_info.get_privilege(Priv.job_softproof_edit);
                m_has_privilege_certify_edit       = p_user_info.get_privilege(Priv.job_certify_edit);
                m_has_privilege_customizing_edit   = p_user_info.get_privilege(Priv.customizing_edit);
            }

            // client cookies
            if (p_cookies["ts_odd_top_unit"] != null)
            {
                // When the cookie value is not an integer, TryParse writes 0, so a bad cookie
                // resets that offset to 0.
                Int32.TryParse(p_cookies["ts_odd_top_unit"].Value, out m_units.m_offset_y_odd);
            }

            if (p_cookies["ts_odd_left_unit"] != null)
            {
                Int32.TryParse(p_cookies["ts_odd_left_unit"].Value, out m_units.m_offset_x_odd);
            }

            if (p_cookies["ts_even_top_unit"] != null)
            {
                Int32.TryParse(p_cookies["ts_even_top_unit"].Value, out m_units.m_offset_y_even);
            }

            if (p_cookies["ts_even_left_unit"] != null)
            {
                Int32.TryParse(p_cookies["ts_even_left_unit"].Value, out m_units.m_offset_x_even);
            }
        }

        /// <summary>
        /// Issues a persistent forms-auth ticket valid for 120 minutes carrying lang, the native
        /// flag and the user id. It replaces any cookie of the same name already in the response.
        /// </summary>
        public void create_authentication_ticket(HttpResponse p_http_response)
        {
            string application_path = "/";

            // ticket user data is named value list - client driven rebuild of session state has prerequisites:
            string userdata = get_authentication_data();
            //      1. display language - preserve during session rebuilding
            //      2. native/remote access - native access is loopback/crash recovery and sends optional session id with request
            //      3. logged in user id - persist too
            // other session data members will be reconstructed as required e.g. scenario paging settings revert to defaults


            // expiration length: NN minutes from now
            System.Web.Security.FormsAuthenticationTicket ticket = new
                          System.Web.Security.FormsAuthenticationTicket(1,
                                                 m_logged_on_user_name,
                                                 System.DateTime.Now,
                                                 System.DateTime.Now.AddMinutes(120),
                                                 true, // persistence
                                                 userdata,
                                                 application_path
                                                );
            string strEncTicket = System.Web.Security.FormsAuthentication.Encrypt(ticket);
            
            HttpCookie authenticated_user_cookie = new HttpCookie(Global.g_forms_auth_cookie_name, strEncTicket );

            p_http_response.Cookies.Remove(Global.g_forms_auth_cookie_name); // cookie could be rebuilt, avoid duplicate cookies to same name
            p_http_response.Cookies.Add(authenticated_user_cookie);
        }

        /// <summary>
        /// The format is "lang=&lt;code&gt;&amp;n=&lt;0|1&gt;&amp;id=&lt;user id&gt;", e.g.
        /// "lang=en&amp;n=0&amp;id=42". parse_authentication_data reads the same keys, so the two
        /// must change together.
        /// </summary>
        public string get_authentication_data()
        {
            string userdata = "lang=" + m_gldmsg_lang_code;
            if (m_is_native_gui_context)
            {
                userdata += "&n=1";
            }
            else
            {
                userdata += "&n=0";
            }
            userdata += "&id=" + m_logged_on_user_id.ToString();

            return userdata;
        }

        /// <summary>
        /// Returns false when n is anything but "0" or "1", or when id is not an integer. Unlike
        /// the query-string path, n=1 needs no local-request check here; the value comes from the
        /// decrypted ticket.
        /// </summary>
        private bool parse_authentication_data(string p_query_string)
        {
            NameValueCollection parameters = HttpUtility.ParseQueryString(p_query_string);
            m_gldmsg_lang_code = parameters["lang"];
            string native_string = parameters["n"];
            if (native_string == "0")
            {
                m_is_native_gui_context = false;
            }
            else if (native_string == "1")
            {
                m_is_native_gui_context = true;
            }
            else
            {
                return false;
            }

            // On failure TryParse leaves the id at 0, which get_state treats as logged out.
            return Int32.TryParse(parameters["id"], out m_logged_on_user_id);
        }

        /// <summary>
        /// Uses the same keys as the ticket data, plus the session cookie pair first and "nm" for
        /// the user name, e.g. "&lt;cookie name&gt;=&lt;session
        /// id&gt;&amp;lang=en&amp;n=0&amp;id=42&amp;nm=operator".
        /// parse_query_string_for_session_rebuild reads it back.
        /// </summary>
        public string get_query_string_for_session_rebuild()
        {
            string rebuild_string = m_cookie_name + "=" + m_cookie_id;
            rebuild_string += "&lang=" + m_gldmsg_lang_code;
            if (m_is_native_gui_context)
            {
                rebuild_string += "&n=1";
            }
            else
            {
                rebuild_string += "&n=0";
            }
            rebuild_string += "&id=" + m_logged_on_user_id.ToString();
            rebuild_string += "&nm=" + m_logged_on_user_name;

            return rebuild_string;
        }

        /// <summary>
        /// Rebuilds identity from the request's query string. It returns false, leaving the session
        /// logged out, unless n is "0", or "1" on a local request, and id is an integer.
        /// </summary>
        public bool parse_query_string_for_session_rebuild(HttpContext p_http_context)
        {
            NameValueCollection parameters = p_http_context.Request.QueryString;
            m_gldmsg_lang_code = parameters["lang"];
            string native_string = parameters["n"];
            if (native_string == "0")
            {
                m_is_native_gui_context = false;
            }
            else if (native_string == "1" && p_http_context.Request.IsLocal)
            {
                // only the native host, on this machine, opens a super-user context
                m_is_native_gui_context = true;
            }
            else
            {
                return false;
            }

            if (!Int32.TryParse(parameters["id"], out m_logged_on_user_id))
            {
                return false;
            }
            // The name is taken as given; when the user resolves, setup_for_user overwrites it
            // from User_info.
            m_logged_on_user_name = parameters["nm"];

            return true;
        }

        public List<Ctw_UserGroupMembership> get_allowed_groups(out string p_error_msg)
        {
            // A super-user context passes user id 0 rather than its own id.
            int user_id = m_is_super_user_context ? 0 : m_logged_on_user_id;
            return System_info.get_allowed_groups_for_user(user_id, out p_error_msg);
        }

        public Printer_info.Printer_list_options get_printer_list_options(out string p_error_msg)
        {
            Printer_info.Printer_list_options options = new Printer_info.Printer_list_options
                {
                    m_allowed_groups = get_allowed_groups(out p_error_msg),
                    m_supported_device_kinds = Global.g_oem_config.m_supported_device_kinds
                };

            return options;
        }

        public Printer_info.Job_list_options get_job_list_options(out string p_error_msg)
        {
            Printer_info.Job_list_options options = new Printer_info.Job_list_options();

            if (m_is_super_user_context || m_has_privilege_scatterproof_edit)
            {
                options.m_may_see_scatter_form = true;
            }

            //
            // sort: per-user sort column and direction
            //
            //  one sort column is named: visible, active, stored
            string sort_method = GUI.get_job_list_sort_method(m_recent_sort_column);
            //  search for name, return sort order
            KeyValuePair<string, int> kv = m_current_sort_option.Find(x => x.Key == sort_method); 
            // sort direction is DB sort order -1 or +1
            options.m_sort_order = kv.Value * -1;    // NOTE: need to flip sign - UI becomes reverse of DB so sorted result displayed is as expected by user
                                                     //  NOTE: browser client clicking colname reverses and preserves sort order for next toggle
            options.m_sort_column = m_recent_sort_column;


            // printer filter
            options.m_printer_list_options = get_printer_list_options(out p_error_msg);


            return options;
        }

        /// <summary>
        /// Only a super user may delete, never their own entry nor the built-in logins
        /// "administrator", "operator" and "system". The name match is case-sensitive.
        /// </summary>
        public bool get_can_delete_user(User_info p_user_info)
        {
            // super users can delete user
            if (!m_is_super_user_context) 
            {
                return false;
            }

            // may not delete your own user entry (you would lose connection to this process while it runs)
            if (m_logged_on_user_id == p_user_info.id)
            {
                return false;
            }

            // may not delete default user entries
            string login_name = p_user_info.login_name;
            if ((login_name == "administrator") ||
                (login_name == "operator") || 
                (login_name == "system"))
            {
                return false;
            }

            return true;
        }

        public void log_warning(string p_warning_msg)
        {
            Logger.log_warning(m_logged_on_user_id, p_warning_msg);
        }

        public void log_info(string p_info_msg)
        {
            Logger.log_info(m_logged_on_user_id, p_info_msg);
        }

        public void log_error(string p_error_msg)
        {
            Logger.log_error(m_logged_on_user_id, p_error_msg);
        }

        /// <summary>
        /// Reads another session's stored data by id. It reaches the store provider through the
        /// non-public "_store" field of SessionStateModule by reflection, so it depends on that
        /// field name inside System.Web. Returns null when the module or the store cannot be found.
        /// </summary>
        private static System.Web.SessionState.SessionStateStoreData get_session_by_id(HttpContext p_context, string p_session_id)
        {
            System.Web.SessionState.SessionStateModule sessionStateModule = p_context.ApplicationInstance.Modules["Session"] as System.Web.SessionState.SessionStateModule;
            if (null == sessionStateModule)
            {
                return null;
            }

            // Get _store from Session module
            System.Reflection.FieldInfo field = typeof(System.Web.SessionState.SessionStateModule).GetField("_store", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            System.Web.SessionState.SessionStateStoreProviderBase store = field.GetValue(sessionStateModule) as System.Web.SessionState.SessionStateStoreProviderBase;
            if (null == store)
            {
                return null;
            }

            // Create dummy data that can be used to accept the GetItem method's out parameters
            HttpContext dummy_context = new HttpContext(new System.Web.Hosting.SimpleWorkerRequest("dummy.html", null, new StringWriter()));
            bool locked;
            TimeSpan lockAge;
            object lockId;
            System.Web.SessionState.SessionStateActions actions;

            // Finally, get session by ID
            return store.GetItem(dummy_context, p_session_id, out locked, out lockAge, out lockId, out actions);
        }

        /// <summary>
        /// Works out the client address and a name for it, caching both so a repeat request from
        /// the same address skips the DNS lookup.
        /// </summary>
        private void setup_remote_addr(HttpContext p_http_context)
        {
            // remote address
            NameValueCollection serverVariables = p_http_context.Request.ServerVariables;
            string db_name = serverVariables["REMOTE_NAME"];
            string remote_addr = serverVariables["REMOTE_ADDR"];
            if (remote_addr == null)
            {
                remote_addr = p_http_context.Request.UserHostAddress;
            }

            // if a load balancer supplies an HTTP_X_FORWARDED_FOR we will use it (which trumps RemoteAddress)
            string forwarded = p_http_context.Request.ServerVariables["HTTP_X_FORWARDED_FOR"];
            // A non-empty X-Forwarded-For replaces the socket address and discards REMOTE_NAME,
            // which forces a name lookup for the forwarded address.
            if(!string.IsNullOrEmpty(forwarded))
            {
                // the ending client address is the client presented itsel via TCP to the outermost load balancer
                // see e.g. http://en.wikipedia.org/wiki/X-Forwarded-For
                int comma_pos = forwarded.LastIndexOf(',');
                if (comma_pos > 0 && (comma_pos + 1) < forwarded.Length)
                {
                    forwarded = forwarded.Substring(comma_pos + 1);
                }
                forwarded = forwarded.Trim();
                remote_addr = forwarded;

                // empty db name entry, we will do reverse DNS lookup
                db_name = null;
            }

            // the database name attached to the client ip
            if (m_saved_remote_addr == remote_addr && !string.IsNullOrEmpty(m_saved_remote_name))
            {
                // if saved ip is the current ip use the saved db name
                db_name = m_saved_remote_name;
            }

            // prepare response value
            if (string.IsNullOrEmpty(db_name))
            {
                try
                {
                    // we have no database name 
                    System.Net.IPHostEntry hostEntry = System.Net.Dns.GetHostEntry(remote_addr);
                    if (null != hostEntry)
                    {
                        // rarely can ask DNS for client address and find DB name for that client address
                        db_name = hostEntry.HostName;
                    }
                    else
                    {
                        // could be low level LAN coupling between client on an internal LAN and this self-same machine
                        db_name = remote_addr; // no name for the source binding - refer to client by his own address then
                    }
                }
                catch
                {
                    // absent/bad database name always gets substitution by client IP
                    // there is a PERF penalty paid for using remote_addr as db_name
                    // client can render this good
                    db_name = remote_addr; // no name for the source binding - refer to client by his own address then
                }
            } // else db_name is already set

            // setup for next time
            m_saved_remote_name = db_name;
            m_saved_remote_addr = remote_addr;
        }

    }
}
