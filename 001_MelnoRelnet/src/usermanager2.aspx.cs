/*
 * Serves a user manager page that applies any posted form before building its HTML. Page_Load
 * loads the session, sets the message language and records the browser. It then runs process_form,
 * so the tabbed panel built afterwards reflects the changes just saved. process_form branches on
 * the "formname" field: privilege edits from the main user list, creating or editing one user,
 * privileges of many users on one queue, or storing a licensed user count. Every change goes
 * through an unchanged-or-not check, a super-user gate (a user may also change their own password
 * and email), and an info or warning log entry on the session.
 */
using System;
using System.Collections.Specialized;
using System.Web;
using System.Web.UI;

using Dorvotro;

namespace MelnoRel.net
{

  public partial class usermanager2 : System.Web.UI.Page
  {
    /// <summary>
    /// Browser identifier derived from the User-Agent header on each load.
    /// </summary>
    public string m_session_browser;
    /// <summary>
    /// Session loaded at the start of Page_Load; process_form loads its own copy separately.
    /// </summary>
    public Session_state m_session_state;
    /// <summary>
    /// Attributes for the page body element, chosen by whether the session is in native GUI
    /// context.
    /// </summary>
    public string m_body_attr;
    /// <summary>
    /// Full tabbed panel HTML, rebuilt on every load after posted changes are applied.
    /// </summary>
    public string m_panel_area_html;

    protected void Page_Load(object sender, EventArgs e)
    {
      NameValueCollection env = Request.ServerVariables;
      NameValueCollection url_params = this.Context.Request.QueryString;

      m_session_state = Session_state.get_state(this.Context, false);
      Messages.set_language(m_session_state.m_gldmsg_lang_code);
      m_session_browser = Utilities.identify_browser(env["HTTP_USER_AGENT"]);
      // Runs before the panel HTML is assembled, so the queue view is rendered from data that
      // already includes this request's changes.
      process_form(this.Context);

      // Native GUI context adds absolute positioning with zero offsets, which stretches the body
      // to the window edges, and an extra nativeGUI class.
      if (m_session_state.m_is_native_gui_context)
      {
        m_body_attr = " style=\"position:absolute; margin:2px; top:0; bottom:0; left:0; right:0;\" " +
          "class=\"um_body nativeGUI sota\" onload=\"showUmMainDlg();\"";
      }
      else
      {
        m_body_attr = " class=\"um_body sota\" onload=\"showUmMainDlg();\"";
      }
      string default_tab;
      // Only the presence of the queueview parameter matters; its value is never read.
      if (url_params.Get("queueview") != null)
      {
        default_tab = "queueview";
      }
      else
      {
        default_tab = "userview";
      }

      // Starting from null is harmless because string concatenation treats null as empty.
      string html = null;
      // Pieces are appended in a fixed order: prolog, both tab headers, each page opener followed
      // by its content, then epilog. The tab keys must match across get_tab_html, get_page_html
      // and default_tab.
      GUI.Gui_propsheet pla_props = new GUI.Gui_propsheet("um2_panelarea", 2, default_tab, false);
      html += pla_props.get_prolog_html();
      html += pla_props.get_tab_html("userview", Messages.get_message(134851187));
      html += pla_props.get_tab_html("queueview", Messages.get_message(134851195));
      html += pla_props.get_page_html("userview");
      html += echo_userview(m_session_state);
      html += pla_props.get_page_html("queueview");
      html += echo_queueview(m_session_state);
      html += pla_props.get_epilog_html();
      m_panel_area_html = html;
    }

    /// <summary>
    /// Contributes no content, so the userview page holds only the markup from get_page_html.
    /// </summary>
    private string echo_userview(Session_state p_session_state)
    {
      return "";
    }

    private string echo_queueview(Session_state p_session_state)
    {
      return GUI.echo_um2_queue_view(p_session_state);
    }


    /// <summary>
    /// Reads the posted fields and applies them through the session, logging each attempted change.
    /// The request is never rejected; unauthorized changes are logged as failed warnings.
    /// </summary>
    private void process_form(HttpContext p_context)
    {
      // Check request method and that we're logged on, otherwise just reload...
      Session_state session = Session_state.get_state(p_context, false);
      NameValueCollection post_data = p_context.Request.Form;
      string form_name = post_data.Get("formname");
      if (form_name == "usermain")
      {
        // A comma-joined list of user IDs that matches against each user's id string exactly, so
        // "12,7" selects users 12 and 7 but not 712.
        string in_list_select = post_data.Get("um_main_userinlist[]");
        if (!string.IsNullOrEmpty(in_list_select))
        {
          string[] sel_user_id = in_list_select.Split(',');
          string err;
          // If the list cannot be loaded it is null, and no privileges are touched; err is not
          // logged.
          System.Collections.Generic.List<User_info> userlist= GUI.get_gui_user_list(session, out err);
          if (userlist != null)
          {
            foreach (User_info user_info in userlist)
            {
              if (Array.IndexOf<string>(sel_user_id, user_info.id.ToString()) >= 0)
              {
                // Passing the post data as the main-form argument makes process_user_privilege
                // read the per-privilege list fields instead of single checkboxes.
                setup_privileges(session, user_info, null, post_data);
              }
            }
          }
        }
      }
      else if (form_name == "userform")
      {
        User_info user_info = null;
        string error_message;
        string form_user_login_name = post_data.Get("um_input_name");
        string form_user_passwd = post_data.Get("um_input_passwd");
        string op_mode = post_data.Get("mode");
        if (op_mode == "new_user")
        {
          string user_name = "user '" + form_user_login_name + "' (ID=new)";
          string new_user_err_msg = "Create " + user_name + " by user '" + session.m_logged_on_user_name + "'";
          // Only a super user calls create_new_user; anyone else gets the not-permitted message
          // and user_info stays null.
          if (session.m_is_super_user_context)
          {
            user_info = User_info.create_new_user(form_user_login_name, form_user_passwd, session.m_logged_on_user_id, out error_message);
          }
          else
          {
            error_message = Messages.get_message(134850219);
          }

          if (user_info != null)
          {
            session.log_info(new_user_err_msg);
          }
          else
          {
            session.log_error(new_user_err_msg + " failed -->" + error_message);
            string error_info = "<div style='margin-left:50px;margin-top:50px;'>" +
              "<span style='color:red;font-weight:bold;'>" + error_message + "</span><br />" +
              "<a href='usermanager.aspx'>" + Messages.get_message(134848587) + "</a>" +
              "</div>";
          }
          // Clearing these makes the later login-name and password steps skip a freshly created
          // user, because both steps require a non-empty value.
          form_user_login_name = null;
          form_user_passwd = null;
        }
        else if (op_mode == "edit_user")
        {
          int form_user_id;
          // A missing or non-numeric userid leaves form_user_id at 0, so the load is attempted
          // with ID 0.
          int.TryParse(post_data.Get("userid"), out form_user_id);
          user_info = User_info.create_with_id(form_user_id, out error_message);
          if (user_info == null)
          {
            session.log_warning("Loading user (ID=" + post_data.Get("userid") + ") failed --> " + error_message);
            string error_info = "<div style='margin-left:50px;margin-top:50px;'>" +
              "<span style='color:red;font-weight:bold;'>" + error_message + "</span><br />" +
              "<a href='usermanager.aspx'>" + Messages.get_message(134848587) + "</a>" +
              "</div>";

          }
        }

        // Shared by both modes. If the mode is neither value or loading failed, user_info is null
        // and nothing further is changed.
        if (user_info != null)
        {
          string user_ident = "user '" + user_info.login_name + "' (ID=" + user_info.id + ")";

          // Only a non-empty name that differs from the stored one is applied; renaming requires a
          // super user.
          if (!string.IsNullOrEmpty(form_user_login_name) && form_user_login_name != user_info.login_name)
          {
            string set_log_name_attempt = "Set login name for " + user_ident + " to '" + form_user_login_name + "'";
            if (session.m_is_super_user_context)
            {
              user_info.set_login_name(form_user_login_name, session.m_logged_on_user_id, out error_message);
            }
            else
            {
              error_message = Messages.get_message(134850219);
            }
            if (string.IsNullOrEmpty(error_message))
            {
              session.log_info(set_log_name_attempt);
            }
            else
            {
              session.log_warning(set_log_name_attempt + " failed --> " + error_message);
            }
          }

          // A submitted value equal to the literal "password" counts like an empty field and
          // leaves the password unchanged.
          if (!string.IsNullOrEmpty(form_user_passwd) && form_user_passwd != "password")
          {
            string set_passwd_attempt = "Set password for " + user_ident;
            // A user may change their own password without super-user rights.
            if (session.m_is_super_user_context || user_info.id == session.m_logged_on_user_id)
            {
              user_info.set_password(form_user_passwd, session.m_logged_on_user_id, out error_message);
            }
            else
            {
              error_message = Messages.get_message(134850219);
            }
            if (string.IsNullOrEmpty(error_message))
            {
              session.log_info(set_passwd_attempt);
            }
            else
            {
              session.log_warning(set_passwd_attempt + " failed --> " + error_message);
            }
          }

          string form_user_email = post_data.Get("um_input_email");
          // Follows the password rules: only a changed, non-empty value is applied, by a super
          // user or by the user themselves.
          if (!string.IsNullOrEmpty(form_user_email) && form_user_email != user_info.email_address)
          {
            string set_mail_attempt = "Set email address for " + user_ident;
            if (session.m_is_super_user_context || user_info.id == session.m_logged_on_user_id)
            {
              user_info.set_email_address(form_user_email, session.m_logged_on_user_id, out error_message);
            }
            else
            {
              error_message = Messages.get_message(134850219);
            }
            if (string.IsNullOrEmpty(error_message))
            {
              session.log_info(set_mail_attempt);
            }
            else
            {
              session.log_warning(set_mail_attempt + " failed --> " + error_message);
            }
          }


          // Printer queue privileges...
          string in_queue_select = post_data.Get("um_queues_inlist[]");
          // The in-list names the queues shown to the user and the enabled list names those to
          // switch on. For example, in-list "3,5" and enabled "5" set queue 5 on and queue 3 off,
          // while unlisted queues are left alone.
          if (!string.IsNullOrEmpty(in_queue_select))
          {
            string[] sel_queue_id = in_queue_select.Split(',');
            string def_queue_id = post_data.Get("um_queues_enabled[]");
            string[] owned_queues;
            if (!string.IsNullOrEmpty(def_queue_id))
            {
              owned_queues = def_queue_id.Split(',');
            }
            else
            {
              owned_queues = new string[0];
            }
            // Both out arguments write error_message, and it is not checked; a null list just
            // skips the queue step.
            System.Collections.Generic.List<Printer_info> plist = Printer_info.get_printer_list(session.get_printer_list_options(out error_message), out error_message);
            if (plist != null)
            {
              foreach (Printer_info pi in plist)
              {
                foreach (Queue_info qi in pi.m_queue_info_list)
                {
                  if (Array.IndexOf<string>(sel_queue_id, qi.queue_id.ToString()) >= 0)
                  {
                    bool has_priv = Array.IndexOf<string>(owned_queues, qi.queue_id.ToString()) >= 0;
                    update_printer_queue_user_priv(session, qi, user_info, has_priv);
                  }
                }
              }
            }
          }

          // Passing the post data as the user-form argument makes each privilege follow a single
          // um_input_ checkbox.
          setup_privileges(session, user_info, post_data, null);
        }
      }
      else if (form_name == "userqueueform")
      {
        // Printer queue privileges...
        string in_queue_select = post_data.Get("um_user_queue_inlist[]");
        int target_queue_id;
        // An invalid queueid parses to 0. If no queue loads for it, queueinfo is null and the
        // whole branch does nothing.
        int.TryParse(post_data.Get("queueid"), out target_queue_id);
        string err_msg;
        Queue_info queueinfo = Queue_info.create_with_id(target_queue_id, out err_msg);
        if (!string.IsNullOrEmpty(in_queue_select) && queueinfo != null)
        {
          string[] sel_queue_id = in_queue_select.Split(',');
          string def_queue_id = post_data.Get("um_user_queue_enabled[]");
          string[] owned_queues;
          if (!string.IsNullOrEmpty(def_queue_id))
          {
            owned_queues = def_queue_id.Split(',');
          }
          else
          {
            owned_queues = new string[0];
          }
          System.Collections.Generic.List<User_info> userlist = GUI.get_gui_user_list(session, out err_msg);
          if (userlist != null)
          {
            foreach (User_info ui in userlist)
            {
              if (Array.IndexOf<string>(sel_queue_id, ui.id.ToString()) >= 0)
              {
                // Listed users found in the enabled list get the privilege; the other listed users
                // lose it.
                bool has_priv = Array.IndexOf<string>(owned_queues, ui.id.ToString()) >= 0;
                update_printer_queue_user_priv(session, queueinfo, ui, has_priv);
              }
            }
          }
        }
      }
      else
      {
        // This branch also runs when no form name was posted. A missing or unparsable "n" gives 0,
        // and negative values are clamped to 0.
        int max_user_num;
        int.TryParse(post_data.Get("n"), out max_user_num);
        session.m_lic_max_user_count = Math.Max(0, max_user_num);
      }
    }

    /// <summary>
    /// Sets one user's privilege on one queue and logs the attempt. It returns silently when the
    /// stored value already matches, so unchanged entries produce no log line.
    /// </summary>
    private void update_printer_queue_user_priv(Session_state p_session_state, Queue_info p_queue_info, User_info p_user_info, bool p_enable)
    {
      string user_ident = "user '" + p_user_info.login_name + "' (ID=" + p_user_info.id + ")";
      string log_line = "Set 'printer queue privilege' for printer '" + p_queue_info.printer_get_display_name() + "' queue '" + p_queue_info.printer_queue_name + "' to '" + (p_enable ? "on" : "off") + "' for " + user_ident;
      if (p_queue_info.get_printer_queue_privilege(p_user_info) == p_enable)
      {
        // no change, no change, no change...
        return;
      }
      string error_msg;
      // Queue privileges can only be changed by a super user; the user's own ID does not count
      // here.
      if (p_session_state.m_is_super_user_context)
      {
        p_queue_info.set_printer_queue_privilege(p_user_info, p_enable, p_session_state.m_logged_on_user_id, out error_msg);
      }
      else
      {
        error_msg = Messages.get_message(134850219);
      }

      if (!string.IsNullOrEmpty(error_msg))
      {
        p_session_state.log_warning(log_line + " failed --> " + error_msg);
      }
      else
      {
        p_session_state.log_info(log_line);
      }
    }


    /// <summary>
    /// Applies a fixed list of privileges in order. printer_priv_change is handled only when the
    /// scatterproof feature flag is set. Exactly one of the two collections is non-null at each
    /// call site, and that choice decides how every privilege is read.
    /// </summary>
    private void setup_privileges(Session_state p_session_state, User_info p_user_info, NameValueCollection p_user_form_params, NameValueCollection p_main_form_params)
    {
      process_user_privilege(p_session_state, p_user_info, Priv.oration_access, p_user_form_params, p_main_form_params);
      process_user_privilege(p_session_state, p_user_info, Priv.printer_queue_change, p_user_form_params, p_main_form_params);
      if (Global.g_oem_config.m_has_feature_scatterproof)
      {
        process_user_privilege(p_session_state, p_user_info, Priv.printer_priv_change, p_user_form_params, p_main_form_params);
      }
      process_user_privilege(p_session_state, p_user_info, Priv.information_access, p_user_form_params, p_main_form_params);
      process_user_privilege(p_session_state, p_user_info, Priv.replotting_access, p_user_form_params, p_main_form_params);
      process_user_privilege(p_session_state, p_user_info, Priv.queue_management, p_user_form_params, p_main_form_params);
      process_user_privilege(p_session_state, p_user_info, Priv.certify_print, p_user_form_params, p_main_form_params);
      process_user_privilege(p_session_state, p_user_info, Priv.super_user, p_user_form_params, p_main_form_params);
      process_user_privilege(p_session_state, p_user_info, Priv.allow_printer_admin, p_user_form_params, p_main_form_params);
      process_user_privilege(p_session_state, p_user_info, Priv.limit_print, p_user_form_params, p_main_form_params);
    }

    /// <summary>
    /// Derives the wanted on/off value for one privilege and applies it only if it differs from the
    /// stored value. The main-form path reads a comma list of user IDs for that privilege. The
    /// user-form path treats any non-empty um_input_ value as on and an absent field as off.
    /// </summary>
    private void process_user_privilege(Session_state p_session_state, User_info p_user_info, Priv p_privilege, NameValueCollection p_user_form_params, NameValueCollection p_main_form_params)
    {
      string priv_name = User_info.get_priv_internal_name(p_privilege);
      bool new_setting = false;
      if (p_main_form_params != null)
      {
        string onForms = p_main_form_params.Get("um_main_userlist_" + priv_name + "[]");
        if (!string.IsNullOrEmpty(onForms))
        {
          // For example, a field of "4,9" turns the privilege on for users 4 and 9 and off for
          // every other user processed.
          if (Array.IndexOf<string>(onForms.Split(','), p_user_info.id.ToString()) >= 0)
          {
            new_setting = true;
          }
        }
      }
      else
      {
        new_setting = !string.IsNullOrEmpty(p_user_form_params.Get("um_input_" + priv_name));
      }

      // Unchanged privileges return before any permission check or logging.
      if (p_user_info.get_privilege(p_privilege) == new_setting)
      {
        // no change, no change, no change...
        return;
      }

      string user_ident = "user '" + p_user_info.login_name + "' (ID=" + p_user_info.id + ")";
      string log_line = "Set '" + priv_name + "' privilege to '" + (new_setting ? "on" : "off") + "'  for " + user_ident;
      string error_msg;
      // Unlike password and email, privileges cannot be changed on one's own account without
      // super-user rights.
      if (p_session_state.m_is_super_user_context)
      {
        p_user_info.set_privilege(p_privilege, new_setting, p_session_state.m_logged_on_user_id, out error_msg);
      }
      else
      {
        error_msg = Messages.get_message(134850219);
      }

      if (!string.IsNullOrEmpty(error_msg))
      {
        p_session_state.log_warning(log_line + " failed --> " + error_msg);
      }
      else
      {
        p_session_state.log_info(log_line);
      }
    }

  }

}
