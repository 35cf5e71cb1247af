/*
 * Builds the HTML of the user manager page: a sortable user table with one checkbox column per
 * administration privilege, a printer and queue table, and the dialogs for one user, for a queue's
 * users and for confirming a deletion. Every list of users goes through get_gui_user_list, so
 * outside a super-user context each table and dialog shows only the logged-on user. Header cells,
 * row cells and dialog rows all come from the one g_um2_privileges array, so their order always
 * matches. Browsers post only checked checkboxes, so each list also posts hidden "inlist" ids;
 * these tell usermanager2.aspx which rows were shown, and so which unchecked boxes to clear.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using Dorvotro;

namespace MelnoRel.net
{
    /// <summary>
    /// The user manager (usermanager2.aspx): the user list with the administration privileges,
    /// the queue list, and the dialogs for a user, a queue's users and deleting a user. The forms
    /// post to usermanager2.aspx, whose process_form reads the field names used here.
    /// </summary>
    public partial class GUI
    {
        /// <summary>The privileges the user manager sets, in the order of usermanager2.setup_privileges.</summary>
        private static readonly Priv[] g_um2_privileges = {
            Priv.oration_access, Priv.printer_queue_change, Priv.printer_priv_change, Priv.information_access,
            Priv.replotting_access, Priv.queue_management, Priv.certify_print, Priv.super_user,
            Priv.allow_printer_admin, Priv.limit_print };

        /// <summary>
        /// Looks up a catalog text and HTML-encodes it, so a caption containing &lt;, &amp; or
        /// quotes is written out as entities rather than as markup.
        /// </summary>
        private static string um2_msg(int p_message_id)
        {
            return WebUtility.HtmlEncode(Messages.get_message(p_message_id));
        }

        /// <summary>
        /// The users this session may manage: all of them for a super user, else only itself.
        /// </summary>
        public static List<User_info> get_gui_user_list(Session_state p_session_state, out string p_error_msg)
        {
            List<User_info> users = User_info.get_user_list(out p_error_msg);
            // A null list goes straight back so the caller can show p_error_msg; a super-user
            // context keeps every user.
            if (users == null || p_session_state.m_is_super_user_context)
                return users;
            // Otherwise only the entry whose id equals the logged-on user's id is kept, so a
            // normal user gets one row, or none when that id is not in the list.
            return users.FindAll(u => u.id == p_session_state.m_logged_on_user_id);
        }

        private static IEnumerable<User_info> um2_sorted_users(Session_state p_session_state, List<User_info> p_users, Dictionary<int, int> p_job_counts)
        {
            // The column number the session last sorted by is turned into a method name, which
            // picks the sort key below.
            string method = get_user_view_sort_method(p_session_state.m_userlist_recent_sort_column);
            // A negative feedback value means descending; zero or positive sorts ascending.
            bool descending = ct_sortable_get_sort_feedback(p_session_state.m_userlist_current_sort_option, method) < 0;
            Func<User_info, object> key;
            switch (method)
            {
                // Null values get neutral keys so the comparer never sees null: "" for e-mail and
                // login, and DateTime.MinValue for a user who never logged in, which puts them
                // first in ascending order.
                case "getemailaddress": key = u => u.email_address ?? ""; break;
                case "getlastlogintime": key = u => u.m_user.m_LastLoginTime ?? DateTime.MinValue; break;
                // Users who own no job count as 0, the same value the job column displays.
                case "getjobcounts": key = u => p_job_counts.ContainsKey(u.id) ? p_job_counts[u.id] : 0; break;
                default: key = u => u.login_name ?? ""; break;
            }
            // The ordering is lazy and runs only when echo_um2_user_view enumerates it, by which
            // time job_counts is filled.
            return descending ? p_users.OrderByDescending(key) : p_users.OrderBy(key);
        }

        /// <summary>
        /// The user list: one row per user with login, e-mail, last login, job count and a
        /// checkbox per administration privilege, in the "usermain" form.
        /// </summary>
        public static string echo_um2_user_view(Session_state p_session_state)
        {
            string error;
            List<User_info> users = get_gui_user_list(p_session_state, out error);
            if (users == null)
                return "<div class=\"um_error\">" + WebUtility.HtmlEncode(error) + "</div>";
            // Counts jobs per owner over every job from find_list(""); jobs with no owner are
            // skipped. Example: three jobs owned by user 7 and one without an owner give {7: 3}. A
            // null job list leaves every count at 0.
            Dictionary<int, int> job_counts = new Dictionary<int, int>();
            foreach (var job in DB.g_db_context.Jobs.find_list("") ?? new List<Dorvotro.ColorTunerWeb.NJM_Job>())
            {
                if (job.m_OwnerUserID != null)
                    job_counts[job.m_OwnerUserID.Value] = (job_counts.ContainsKey(job.m_OwnerUserID.Value) ? job_counts[job.m_OwnerUserID.Value] : 0) + 1;
            }
            StringBuilder html = new StringBuilder();
            // The hidden "formname" value tells usermanager2.aspx's process_form which form it is
            // reading.
            html.Append("<form id=\"um_main_form\" method=\"post\" action=\"usermanager2.aspx\"><input type=\"hidden\" name=\"formname\" value=\"usermain\" />");
            html.Append("<table class=\"um_userlist\"><tr>");
            // Header i is sent to um2SortUsers as i + 1, so login, e-mail, last login and jobs are
            // columns 1 to 4.
            int[] headers = { Msgnums.UM2_HDR_LOGIN, Msgnums.UM2_HDR_EMAIL, Msgnums.UM2_HDR_LAST_LOGIN, Msgnums.UM2_HDR_JOBS };
            for (int i = 0; i < headers.Length; i++)
                html.Append("<th class=\"um_sortable\" onclick=\"um2SortUsers(" + (i + 1) + ");\" title=\""
                    + WebUtility.HtmlEncode(sorting_user_view_tooltip(p_session_state.m_userlist_current_sort_option, i + 1, p_session_state.m_userlist_recent_sort_column))
                    + "\">" + um2_msg(headers[i]) + "</th>");
            // Privilege headers show the internal privilege name, not a catalog text.
            foreach (Priv priv in g_um2_privileges)
                html.Append("<th class=\"um_priv\">" + WebUtility.HtmlEncode(User_info.get_priv_internal_name(priv)) + "</th>");
            html.Append("<th></th></tr>");
            foreach (User_info user in um2_sorted_users(p_session_state, users, job_counts))
            {
                // The hidden um_main_userinlist[] entry posts every listed user id, whether or not
                // any of that user's boxes are checked.
                html.Append("<tr id=\"um_user_" + user.id + "\"><td>" + WebUtility.HtmlEncode(user.login_name)
                    + "<input type=\"hidden\" name=\"um_main_userinlist[]\" value=\"" + user.id + "\" /></td>"
                    + "<td>" + WebUtility.HtmlEncode(user.email_address) + "</td>"
                    + "<td>" + WebUtility.HtmlEncode(user.get_last_login_time()) + "</td>"
                    + "<td>" + (job_counts.ContainsKey(user.id) ? job_counts[user.id] : 0) + "</td>");
                // Each privilege has its own array field, um_main_userlist_<name>[], and each
                // checked box posts the user's id into it.
                foreach (Priv priv in g_um2_privileges)
                    html.Append("<td><input type=\"checkbox\" name=\"um_main_userlist_" + User_info.get_priv_internal_name(priv) + "[]\" value=\"" + user.id + "\""
                        + (user.get_privilege(priv) ? " checked=\"checked\"" : "") + " /></td>");
                // "return false" stops the "#" link from navigating, so only the script runs.
                html.Append("<td><a href=\"#\" onclick=\"um2EditUser(" + user.id + ");return false;\">" + um2_msg(Msgnums.UM2_BTN_EDIT) + "</a>");
                // The delete link appears only for users this session is allowed to delete.
                if (p_session_state.get_can_delete_user(user))
                    html.Append(" <a href=\"#\" onclick=\"um2DeleteUser(" + user.id + ");return false;\">" + um2_msg(Msgnums.UM2_BTN_DELETE) + "</a>");
                html.Append("</td></tr>");
            }
            html.Append("</table><input type=\"submit\" value=\"" + um2_msg(Msgnums.UM2_BTN_SAVE) + "\" />");
            // Only a super-user context can create users.
            if (p_session_state.m_is_super_user_context)
                html.Append("<input type=\"button\" onclick=\"um2NewUser();\" value=\"" + um2_msg(Msgnums.UM2_BTN_NEW_USER) + "\" />");
            html.Append("</form>");
            return html.ToString();
        }

        /// <summary>
        /// The queue list: the printers the session sees and their queues, each opening the
        /// dialog of the queue's users.
        /// </summary>
        public static string echo_um2_queue_view(Session_state p_session_state)
        {
            string error;
            // The same error variable receives both out values; get_printer_list writes it last,
            // so its message is the one shown.
            List<Printer_info> printers = Printer_info.get_printer_list(p_session_state.get_printer_list_options(out error), out error);
            if (printers == null)
                return "<div class=\"um_error\">" + WebUtility.HtmlEncode(error) + "</div>";
            StringBuilder html = new StringBuilder("<table class=\"um_queuelist\">");
            foreach (Printer_info printer in printers)
            {
                html.Append("<tr class=\"um_printer\"><th colspan=\"2\">" + WebUtility.HtmlEncode(printer.display_name) + "</th></tr>");
                // The queue id goes into the row id and into um2EditUserQ, which opens that
                // queue's dialog.
                foreach (Queue_info queue in printer.m_queue_info_list)
                    html.Append("<tr id=\"um_queue_" + queue.queue_id + "\"><td>" + WebUtility.HtmlEncode(queue.printer_queue_name) + "</td>"
                        + "<td><a href=\"#\" onclick=\"um2EditUserQ(" + queue.queue_id + ");return false;\">" + um2_msg(Msgnums.UM2_BTN_EDIT) + "</a></td></tr>");
            }
            return html.Append("</table>").ToString();
        }

        /// <summary>
        /// The dialog of one user ("userform"): a new user when p_user_info is null. Login name,
        /// password, e-mail, the administration privileges and the queues the user may use.
        /// </summary>
        public static string echo_um2_user_details_dialog(Session_state p_session_state, User_info p_user_info)
        {
            // A null p_user_info means a new user: the fields start empty and every checkbox
            // starts unchecked.
            bool is_new = p_user_info == null;
            StringBuilder html = new StringBuilder("<form id=\"um_user_form\" method=\"post\" action=\"usermanager2.aspx\">");
            html.Append("<input type=\"hidden\" name=\"formname\" value=\"userform\" />");
            // "mode" and "userid" tell the form handler whether to create or update; a new user
            // posts an empty userid.
            html.Append("<input type=\"hidden\" name=\"mode\" value=\"" + (is_new ? "new_user" : "edit_user") + "\" />");
            html.Append("<input type=\"hidden\" name=\"userid\" value=\"" + (is_new ? "" : p_user_info.id.ToString()) + "\" />");
            html.Append("<table class=\"um_userform\">");
            // Outside a super-user context the login name is read-only, so users can edit their
            // own details but not rename themselves.
            html.Append("<tr><td>" + um2_msg(Msgnums.UM2_HDR_LOGIN) + "</td><td><input type=\"text\" name=\"um_input_name\" value=\""
                + (is_new ? "" : WebUtility.HtmlEncode(p_user_info.login_name)) + "\"" + (p_session_state.m_is_super_user_context ? "" : " readonly=\"readonly\"") + " /></td></tr>");
            html.Append("<tr><td>" + um2_msg(Msgnums.UM2_HDR_PASSWORD) + "</td><td><input type=\"password\" name=\"um_input_passwd\" value=\"" + (is_new ? "" : "password") + "\" /></td></tr>");
            html.Append("<tr><td>" + um2_msg(Msgnums.UM2_HDR_EMAIL) + "</td><td><input type=\"text\" name=\"um_input_email\" value=\""
                + (is_new ? "" : WebUtility.HtmlEncode(p_user_info.email_address)) + "\" /></td></tr>");
            foreach (Priv priv in g_um2_privileges)
            {
                // The privilege field is named um_input_<internal name> and posts "1" only when
                // checked.
                string name = User_info.get_priv_internal_name(priv);
                html.Append("<tr><td>" + WebUtility.HtmlEncode(name) + "</td><td><input type=\"checkbox\" name=\"um_input_" + name + "\" value=\"1\""
                    + (!is_new && p_user_info.get_privilege(priv) ? " checked=\"checked\"" : "") + " /></td></tr>");
            }
            html.Append("</table><div class=\"um_queues\">" + um2_msg(Msgnums.UM2_HDR_QUEUES) + "<br />");
            string error;
            // If the printer list cannot be read, the dialog shows no queues.
            List<Printer_info> printers = Printer_info.get_printer_list(p_session_state.get_printer_list_options(out error), out error);
            foreach (Printer_info printer in printers ?? new List<Printer_info>())
            {
                foreach (Queue_info queue in printer.m_queue_info_list)
                {
                    // As in the user table, the hidden um_queues_inlist[] ids list every queue
                    // shown, and um_queues_enabled[] holds only the checked ones.
                    html.Append("<label><input type=\"hidden\" name=\"um_queues_inlist[]\" value=\"" + queue.queue_id + "\" />"
                        + "<input type=\"checkbox\" name=\"um_queues_enabled[]\" value=\"" + queue.queue_id + "\""
                        + (!is_new && queue.get_printer_queue_privilege(p_user_info) ? " checked=\"checked\"" : "") + " />"
                        + WebUtility.HtmlEncode(printer.display_name + " / " + queue.printer_queue_name) + "</label><br />");
                }
            }
            html.Append("</div><input type=\"submit\" value=\"" + um2_msg(Msgnums.UM2_BTN_SAVE) + "\" />"
                + "<input type=\"button\" onclick=\"endModalDialog();\" value=\"" + um2_msg(Msgnums.UM2_BTN_CANCEL) + "\" /></form>");
            return html.ToString();
        }

        /// <summary>
        /// The dialog of a queue's users ("userqueueform"): a checkbox per user.
        /// </summary>
        public static string echo_um2_user_queue_details_dialog(Session_state p_session_state, Queue_info p_queue_info)
        {
            string error;
            StringBuilder html = new StringBuilder("<form id=\"um_user_queue_form\" method=\"post\" action=\"usermanager2.aspx\">");
            html.Append("<input type=\"hidden\" name=\"formname\" value=\"userqueueform\" />");
            html.Append("<input type=\"hidden\" name=\"queueid\" value=\"" + p_queue_info.queue_id + "\" />");
            html.Append("<div>" + um2_msg(Msgnums.UM2_HDR_USERS) + ": " + WebUtility.HtmlEncode(p_queue_info.printer_queue_name) + "</div>");
            // Users come through the same session filter as the user table; a failed lookup shows
            // no users.
            foreach (User_info user in get_gui_user_list(p_session_state, out error) ?? new List<User_info>())
            {
                // Same pattern as the user dialog: every shown user id goes in
                // um_user_queue_inlist[], and the checked ones in um_user_queue_enabled[].
                html.Append("<label><input type=\"hidden\" name=\"um_user_queue_inlist[]\" value=\"" + user.id + "\" />"
                    + "<input type=\"checkbox\" name=\"um_user_queue_enabled[]\" value=\"" + user.id + "\""
                    + (p_queue_info.get_printer_queue_privilege(user) ? " checked=\"checked\"" : "") + " />"
                    + WebUtility.HtmlEncode(user.login_name) + "</label><br />");
            }
            html.Append("<input type=\"submit\" value=\"" + um2_msg(Msgnums.UM2_BTN_SAVE) + "\" />"
                + "<input type=\"button\" onclick=\"endModalDialog();\" value=\"" + um2_msg(Msgnums.UM2_BTN_CANCEL) + "\" /></form>");
            return html.ToString();
        }

        /// <summary>
        /// Asks to confirm deleting a user; the button sends deleteUser.
        /// </summary>
        public static string echo_um2_delete_dialog(Session_state p_session_state, User_info p_user_info)
        {
            // The login name is encoded into the question; the delete button passes the user id to
            // um2DoDeleteUser, and cancel only closes the dialog.
            return "<div class=\"um_delete\">" + um2_msg(Msgnums.UM2_ASK_DELETE_USER) + " " + WebUtility.HtmlEncode(p_user_info.login_name)
                + "<br /><input type=\"button\" onclick=\"um2DoDeleteUser(" + p_user_info.id + ");\" value=\"" + um2_msg(Msgnums.UM2_BTN_DELETE) + "\" />"
                + "<input type=\"button\" onclick=\"endModalDialog();\" value=\"" + um2_msg(Msgnums.UM2_BTN_CANCEL) + "\" /></div>";
        }
    }
}
