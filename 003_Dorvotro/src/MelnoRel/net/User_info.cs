using System;
using System.Collections.Generic;
using System.Collections.Concurrent;


using Dorvotro;
using Dorvotro.ColorTunerWeb;
using MelnoRel;

namespace MelnoRel.net
{
    /// <summary>
    /// Information about Users
    /// </summary>
    public class User_info
    {
        /// <summary>
        /// Licence figures (printers, users). The licence data they come from is not part of this
        /// code, so there is no licence: -1, which no count fits (0 would mean unlimited).
        /// </summary>
        public int num_licensed_printers { get { return -1; } }
        public int lic_max_user_count { get { return -1; } }


        /// <summary>The ColorTunerWeb NJM_Users record for this User_info.</summary>
        public Ctw_User m_user;

        /*-------- CLASS (STATIC) MEMBERS -------*/

        /// <summary>The names of privileges internal use.</summary>
        private static string[] g_priv_internal_names = new string[] {
            "access_all_jobs"                       // 0
            ,   "priv_job_create"                   // 1
            ,   "priv_job_delete"                   // 2
            ,   "priv_job_control"                  // 3
            ,   "priv_job_jobticket_edit"           // 4
            ,   "priv_queue_jobticket_edit"         // 5
            ,   "priv_queue_control"                // 6
            ,   "priv_scatterproof_edit"            // 7
            ,   "priv_softproof_view"               // 8
            ,   "priv_softproof_edit"               // 9
            ,   "priv_certification_view"           // 10
            ,   "priv_certification_edit"           // 11
            ,   "priv_customizing_edit"             // 12
            ,   "priv_oration_access"               // 13
            ,   "priv_printer_queue_change"         // 14
            ,   "priv_printer_priv_change"          // 15
            ,   "priv_information_access"           // 16
            ,   "priv_replotting_access"            // 17
            ,   "priv_queue_management"             // 18
            ,   "priv_certify_print"                // 19
            ,   "priv_super_user"                   // 20
            ,   "priv_allow_printer_admin"          // 21
            ,   "priv_limit_print"                  // 22
        };

        /// <summary>The names of privileges used in forms.</summary>
        private static string[] g_priv_external_names = new string[] {
              "May access all jobs"                 // 0
            , "May create jobs"                     // 1
            , "May delete jobs"                     // 2
            , "May start/stop jobs"                 // 3
            , "May edit job settings"               // 4
            , "May edit queue settings"             // 5
            , "May start/stop queues"               // 6
            , "May edit and flush scatter proof forms"              // 7
            , "May view softproof status"           // 8
            , "May edit softproof status"           // 9
            , "May view certification"              // 10
            , "May edit certification"              // 11
            , "May edit custom UI appearance"       // 12
            , "May access orations"                 // 13
            , "May change printer queues"           // 14
            , "May change printer privileges"       // 15
            , "May access information"              // 16
            , "May replot"                          // 17
            , "May manage queues"                   // 18
            , "May print certifications"            // 19
            , "Super user"                          // 20
            , "May administer printers"             // 21
            , "Limited printing"                    // 22
        };

        /// <summary>The IDs of the user groups that manage these privileges.</summary>
        private static int[] g_priv_user_group_ids = new int[(int)Priv.k_num_privileges];

        /// <summary>The default settings for the privileges.</summary>
        private static bool[] g_priv_default_value = new bool[] {
            true                                    // 0
            ,   true                                // 1
            ,   true                                // 2
            ,   true                                // 3
            ,   true                                // 4
            ,   false                               // 5
            ,   false                               // 6
            ,   true                                // 7
            ,   true                                // 8
            ,   true                                // 9
            ,   true                                // 10
            ,   true                                // 11
            ,   false                               // 12
            ,   false, false, false, false, false   // 13-17
            ,   false, false, false, false, false   // 18-22
        };

        /// <summary>
        /// null means the privilege group ids have not been loaded yet. After any load it is
        /// non-null, either "" or a list like "5, 9".
        /// </summary>
        private static string g_priv_user_group_ids_for_in = null;

        /// <summary>User Name buffer -- improves performance.</summary>
        private static ConcurrentDictionary<int, string> g_user_id_map = new ConcurrentDictionary<int, string>();

        /*--------- CLASS METHODS --------*/

        public User_info(Ctw_User p_user)
        {
            // The record is kept by reference. Later setters change it in place, and a null p_user
            // fails only when a member is read.
            m_user = p_user;
        }

        /*---------- STATIC METHODS ---------*/

        

        /// <summary>
        /// Static method to create a User_info for the user ID provided.
        /// </summary>
        /// <param name="p_user_id">The ID of the user information being retrieved.</param>
        /// <param name="p_error_msg">Error message to be returned when error occurs.</param>
        /// <returns>The User_info for the provided ID, or null if there is no user with the provided ID.</returns>
        public static User_info create_with_id(int p_user_id,
                                               out string p_error_msg)
        {
            p_error_msg = null;
            /*
             * Get the ColorTunerWeb Ctw_User object from the DB,
             */
            Ctw_User ct_web_user = null;
            // Id 0 never reaches the database and ends in USER_NOT_FOUND.
            if (p_user_id != 0)
            {
                ct_web_user = DB.g_db_context.Users.find_id(p_user_id, out p_error_msg);
                if (!String.IsNullOrEmpty(p_error_msg))
                {
                    // A lookup error is reported with the GET_USER message prefix; a user who
                    // simply does not exist gets USER_NOT_FOUND instead.
                    p_error_msg = Messages.get_message(Message.GET_USER) + " " + p_error_msg;
                    return null;
                }
            }

            if (ct_web_user == null)
            {
                p_error_msg = Messages.get_message(Message.USER_NOT_FOUND);
                return null;
            }

            p_error_msg = null;
            return new User_info(ct_web_user);
        }


        /// <summary>
        /// Create a new user account, or returns a user account for the given name if one exists.
        /// </summary>
        /// <param name="p_login_name">The login name for the new user, or the generic name for an existing user.</param>
        /// <param name="p_password">The password for the new user to use, if created.</param>
        /// <param name="p_creator_user_id">The user ID of the user creating the new user.  The CT system identity is &quot;system&quot;.</param>
        /// <param name="p_error_msg">Error message if null is returned.</param>
        /// <returns>User_info for the user, or null if it can't be created or gotten.</returns>
        public static User_info create_new_user(string p_login_name,
                                                string p_password,
                                                int p_creator_user_id,
                                                out string p_error_msg)
        {
            Ctw_User web_user = new Ctw_User();
            web_user.m_LoginName = p_login_name;
            web_user.m_Password = p_password;
            web_user.m_Description = "User Account for Color Tuner 6.0";
            if (!DB.g_db_context.Users.insert_record(web_user, p_creator_user_id, out p_error_msg))
            {
                // Every insert failure is reported as a name already in use, replacing the
                // database message.
                p_error_msg = Messages.get_message(Message.USER_NAME_USED);
                return null;
            }
            // The plain password is cleared after the insert so the returned User_info does not
            // carry it. set_password follows the same pattern.
            web_user.m_Password = null;
            return new User_info(web_user);
        }



        /// <summary>
        /// Get a listing of all the users known by the system.
        /// </summary>
        /// <returns>The list of users, or null if it could not be retrieved.</returns>
        public static List<User_info> get_user_list(out string p_error_msg)
        {
            // The "system" account is excluded, so create_privilege_user_group never gives it
            // memberships.
            string constraints = "WHERE LoginName != \"system\"";
            List<Ctw_User> web_users = DB.g_db_context.Users.find_list(constraints, out p_error_msg);
            // null means the query failed; p_error_msg then holds the database message.
            if (web_users == null)
            {
                return null;
            }
            List<User_info> users = new List<User_info>(web_users.Count);
            foreach (Ctw_User user in web_users)
            {
                User_info user_info = new User_info(user);
                users.Add(user_info);
            }
            return users;
        }



        /// <summary>
        /// Get the user name for a user OR null if the user can&apos;t be found.
        /// </summary>
        /// <param name="p_user_id">The ID of the user.</param>
        /// <returns>User Login name or null.</returns>
        public static string get_user_name_for_id(int p_user_id)
        {
            // Id 0 is never looked up and always yields null.
            if (p_user_id == 0)
            {
                return null;
            }
            String user_name;
            // Names are cached for the life of the process; nothing in this class removes or
            // refreshes an entry.
            if (g_user_id_map.TryGetValue(p_user_id, out user_name))
            {
                return user_name;
            }
            string error_message;
            Ctw_User user = DB.g_db_context.Users.find_id(p_user_id, out error_message);
            // Failed lookups are not cached, so an unknown id queries the database on every call.
            // The error text is discarded.
            if (user == null)
            {
                return null;
            }
            // Two threads may both miss and query; the first TryAdd wins and both return the same
            // name.
            g_user_id_map.TryAdd(p_user_id, user.m_LoginName);
            return user.m_LoginName;
        }

        /*-------- OBJECT METHODS ---------*/

        /// <summary>
        /// Get the ID of the user.
        /// </summary>
        /// <returns></returns>
        public int id
        {
            get
            {
                // m_user is assumed non-null here and in all the instance members below.
                return m_user.m_ID;
            }
        }

        /// <summary>
        /// Get the email address for the user.
        /// </summary>
        /// <returns>The email address for the user.</returns>
        public string email_address
        {
            get
            {
                return m_user.m_eMail;
            }
        }

        /// <summary>
        /// Get the last login time for the user or returns null.
        /// </summary>
        /// <returns></returns>
        public string get_last_login_time()
        {
            if (m_user.m_LastLoginTime == null)
            {
                return null;
            }
            DateTime when = (DateTime)m_user.m_LastLoginTime;
            // Invariant culture keeps the output independent of the thread culture; only the
            // format string from Messages decides the layout.
            return when.ToString(Messages.get_message(Message.MS_TIMESTAMP_FORMAT), System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Get the login name of the user.
        /// </summary>
        public string login_name
        {
            get
            {
                return m_user.m_LoginName;
            }
        }

        /// <summary>
        /// Determine if the login name can be set to a particular value.
        /// </summary>
        /// <param name="p_login_name">The login name being considered</param>
        /// <returns>True if the login name may be changed to this value.</returns>
        public bool get_can_set_login_name(String p_login_name)
        {
            // A null name asks whether this user may be renamed at all. The "administrator" and
            // "operator" accounts may not; the comparison is case-sensitive.
            if (p_login_name == null)
            {
                if (login_name == "administrator" || login_name == "operator")
                {
                    return false;
                }
                return true;
            }

            string error_msg = null;
            Ctw_User user = DB.g_db_context.Users.find_single("WHERE LoginName = " + DB.db_quote(p_login_name), out error_msg);
            if (!String.IsNullOrEmpty(error_msg))
            {
                return false; // The request resulted in an error though may not have been serious.
            }
            // Any existing user with that name blocks it, including this user's own current name.
            return (user == null); // The login_name can be set to the provided name -- it is not in use...
        }
        /// <summary>
        /// Get the internal name for a privilege.
        /// </summary>
        public static string get_priv_internal_name(Priv p_privilege)
        {
            // The internal names, external names, defaults and group ids are parallel arrays
            // indexed by (int)Priv. They must keep the same order and length.
            return g_priv_internal_names[(int)p_privilege];
        }

        /// <summary>
        /// Determine the default setting for a privilege.
        /// </summary>
        /// <param name="p_privilege">Privilege selector</param>
        /// <returns>True if the privilege defaults to TRUE'.</returns>
        public static bool get_priv_default(Priv p_privilege)
        {
            return g_priv_default_value[(int)p_privilege];
        }

        /// <summary>Get and save the numeric user_group ids for the privileges.</summary>
        private static void get_priv_user_group_ids()
        {
            // Builds WHERE InternalName IN (<q0>, <q1>, ...) with each name quoted by DB.db_quote.
            string user_group_internal_names = null;
            int i;
            for (i = 0; i < g_priv_internal_names.Length; i++)
            {
                if (i != 0)
                {
                    user_group_internal_names = user_group_internal_names + ", ";
                }
                user_group_internal_names = user_group_internal_names + DB.db_quote(g_priv_internal_names[i]);
            }
            user_group_internal_names = "WHERE InternalName IN (" + user_group_internal_names + ")";
            List<Ctw_UserGroup> user_groups = DB.g_db_context.UserGroups.find_list(user_group_internal_names);
            // Starting at "" marks the ids as loaded even if no groups are found, so later calls
            // skip the reload.
            String user_group_ids_for_in = "";

            if (user_groups != null)
            {
                foreach (Ctw_UserGroup user_group in user_groups)
                {
                    // Maps each group back to its privilege slot; groups whose internal name is
                    // not in the list are ignored.
                    i = Array.IndexOf(g_priv_internal_names, user_group.m_InternalName);
                    if (i >= 0)
                    {
                        g_priv_user_group_ids[i] = user_group.m_ID;
                        if (!String.IsNullOrEmpty(user_group_ids_for_in))
                        {
                            user_group_ids_for_in = user_group_ids_for_in + ", ";
                        }
                        user_group_ids_for_in = user_group_ids_for_in + user_group.m_ID;

                    }
                }
            }

            g_priv_user_group_ids_for_in = user_group_ids_for_in;
        }

        /// <summary>Get the Privileges (groups) for the current user.</summary>
        /// <returns>The list of Ctw_UserGroupMemberships that pertain to privileges for a user or null.</returns>
        private List<Ctw_UserGroupMembership> get_user_privileges()
        {
            if (m_user_privileges == null)
            {
                // The memberships are read once per User_info and cached. set_privilege keeps the
                // cached list in step with its inserts and deletes.
                string constraints = "WHERE UserID = " + m_user.m_ID + " AND UserGroupID IN (" + g_priv_user_group_ids_for_in + ")";
                string error_msg;
                m_user_privileges = DB.g_db_context.UserGroupMemberships.find_list(constraints, out error_msg);
                if (m_user_privileges == null)
                {
                    // An empty list on error or no rows lets callers iterate and Add without null
                    // checks.
                    m_user_privileges = new List<Ctw_UserGroupMembership>(); // No privileges found.
                }
            }
            return m_user_privileges;
        }


        /// <summary>
        /// Class member to hold the list of Ctw_UserGroupMemberships
        /// </summary>
        public List<Ctw_UserGroupMembership> m_user_privileges;

        /// <summary>
        /// Provide privilege information about a user.
        /// </summary>
        /// <param name="p_privilege">The privilege being inquired.</param>
        /// <returns>True if the user has the privilege.</returns>
        public bool get_privilege(Priv p_privilege)
        {
            if (g_priv_user_group_ids_for_in == null)
            {
                get_priv_user_group_ids();
            }
            // Id 0 means no group exists for this privilege, so the built-in default applies to
            // every user.
            if (g_priv_user_group_ids[(int)p_privilege] == 0)
            {
                return g_priv_default_value[(int)p_privilege]; // User group for privilege doesn't exist. Return the default setting.
            }
            List<Ctw_UserGroupMembership> privileges = get_user_privileges();
            // Once the group exists, only membership grants the privilege. Groups whose default is
            // true are filled with all users when they are created.
            foreach (Ctw_UserGroupMembership membership in privileges)
            {
                if (membership.m_UserGroupID == g_priv_user_group_ids[(int)p_privilege])
                {
                    return true;
                }
            }
            return false;
        }



        /// <summary>
        /// Set a privilege for this user.  This creates or destroys a CT user group membership that has this privilege.
        /// </summary>
        /// <param name="p_privilege">The privilege being changed.</param>
        /// <param name="p_enable">The new state of the privilege. True to give it, False to take it away.</param>
        /// <param name="p_modifying_user_id">User ID of the user modifying the privileges.</param>
        /// <param name="p_error_msg">Variable catching the error returned during the execution.</param>
        /// <returns>True when setting/clearing the privilege succeeds.</returns>
        public bool set_privilege(Priv p_privilege,
                                  bool p_enable,
                                  int p_modifying_user_id,
                                  out string p_error_msg)
        {
            p_error_msg = null;
            if (g_priv_user_group_ids_for_in == null)
            {
                get_priv_user_group_ids();
            }
            /*
             * Is there a privilege group for this privilege?
             */
            if (g_priv_user_group_ids[(int)p_privilege] == 0)
            {
                /*
                 *  Privilege group for this privilege doesn't exist. Create it.
                 */
                m_user_privileges = null;
                // The cached memberships are cleared first so the next read picks up rows inserted
                // for a default-true group.
                if (!create_privilege_user_group(p_privilege, p_modifying_user_id, out p_error_msg))
                {
                    return false;
                }
                // A new group leaves every user at the default, so a request matching the default
                // needs no further change.
                if (p_enable == g_priv_default_value[(int)p_privilege])
                {
                    /*
                     * Privilege now = default for this privilege.
                     */
                    return true;
                }
            }

            /*
             * Enable or disable membership.
             */
            List<Ctw_UserGroupMembership> privileges = get_user_privileges();
            if (p_enable) // Enable this privilege
            {
                Ctw_UserGroupMembership ugm = new Ctw_UserGroupMembership();
                ugm.m_UserGroupID = User_info.g_priv_user_group_ids[(int)p_privilege];
                ugm.m_UserID = this.id;
                // Enable the privilege by creating a user_group_membership for this privilege.
                bool flag = DB.g_db_context.UserGroupMemberships.insert_record(ugm, p_modifying_user_id, out p_error_msg);
                if (flag)
                {
                    // m_user_privileges is non-null here because get_user_privileges just filled
                    // it.
                    m_user_privileges.Add(ugm);
                }
                return flag;
            }
            else // Disable this privilege by deleting associated user_group_memberships.
            {
                // Only the first matching membership is deleted before returning.
                foreach (Ctw_UserGroupMembership membership in privileges)
                {
                    if (membership.m_UserGroupID == User_info.g_priv_user_group_ids[(int)p_privilege])
                    {
                        bool flag = DB.g_db_context.UserGroupMemberships.delete_record(membership);
                        if (flag)
                        {
                            m_user_privileges.Remove(membership);
                        }
                        return flag;
                    }
                }
                // Otherwise nothing is needed -- privilege is already disabled.
            }
            // Disabling a privilege the user does not hold counts as success.
            return true;
        }


        /// <summary>
        /// Create a privilege group for a privilege.
        /// </summary>
        /// <param name="p_privilege">The privilege.</param>
        /// <param name="p_modifying_user_id">The USer ID of the use modifying the privileges.</param>
        /// <param name="p_error_msg">Variable to catch error returned by method.</param>
        /// <returns>Return true if the change succeeded.</returns>
        private static bool create_privilege_user_group(Priv p_privilege,
                                                        int p_modifying_user_id,
                                                        out string p_error_msg)
        {
            Ctw_UserGroup user_group = new Ctw_UserGroup();
            user_group.m_Name = User_info.g_priv_external_names[(int)p_privilege];
            user_group.m_InternalName = User_info.g_priv_internal_names[(int)p_privilege];
            user_group.m_Description = "Manages privilege for CT 6.0 user.";
            // Success is judged by the error text being empty; the insert's return value is not
            // used.
            DB.g_db_context.UserGroups.insert_record(user_group, p_modifying_user_id, out p_error_msg);
            if (!String.IsNullOrEmpty(p_error_msg))
            {
                return false;
            }
            // Reloads the ids to learn the new group's id and rebuild the IN list.
            User_info.get_priv_user_group_ids(); // Need to refetch this value from the DB
            // An id of 0 after the reload means the group could not be found by its internal name.
            if (g_priv_user_group_ids[(int)p_privilege] == 0 || g_priv_default_value[(int)p_privilege] == false)
            {
                return true; // The Ctw_UserGroup doesn't exist or the default value of the parameter is FALSE which is default
            }
            /*
             * The default value of the privilege history is TRUE -- all users get the privilege by default -- so this
             * Ctw_UserGroup must be populated by all current users.
             */
            List<User_info> users = User_info.get_user_list(out p_error_msg);
            if (users == null)
            {
                return false;
            }
            foreach (User_info user_info in users)
            {
                Ctw_UserGroupMembership user_group_membership = new Ctw_UserGroupMembership();
                user_group_membership.m_UserGroupID = User_info.g_priv_user_group_ids[(int)p_privilege];
                user_group_membership.m_UserID = user_info.id;
                // Stops at the first failed insert, leaving the memberships already inserted in
                // place.
                DB.g_db_context.UserGroupMemberships.insert_record(user_group_membership, p_modifying_user_id, out p_error_msg);

                if (!String.IsNullOrEmpty(p_error_msg))
                {
                    return false;
                }
            }
            return true;
        }  // end create_privilege_user_group()


        /// <summary>
        /// Create a printer access privilege.
        /// </summary>
        /// <param name="p_create_user_id">User ID of the user creating the printer access privilege.</param>
        /// <param name="p_printer_name">The CT printer name that the printer access privilege is associated with.</param>
        /// <param name="p_queue_name">The name of the queue with which the user group is associated.</param>
        /// <param name="p_workflow_internal_name">The CT workflow &quot;internal name.&quot;  This derives the UserGroup name.</param>
        /// <param name="p_new_user_group">The ID of the user group that was created for these privileges.</param>
        /// <returns>True if the execution succeded.</returns>
        public static bool create_printer_user_group(int p_create_user_id,
                                                     string p_printer_name,
                                                     string p_queue_name,
                                                     string p_workflow_internal_name,
                                                     out int p_new_user_group)
        {
            Ctw_UserGroup user_group;

            // Example: printer "P1" and queue "Q" try "Access P1 / Q", then "Access P1 / Q_2" up
            // to "_99", which is 99 attempts in all.
            string nominal_user_group_name = "Access " + p_printer_name + " / " + p_queue_name;
            string user_group_name = nominal_user_group_name;

            for (int ugindex = 1; ugindex < 100; ugindex++)
            {
                user_group = new Ctw_UserGroup();
                user_group.m_Name = user_group_name;
                user_group.m_Description = "This is a Color Tuner 6.0 user group to control access to printer queues.";
                user_group.m_InternalName = p_workflow_internal_name;
                string error_message;
                if (DB.g_db_context.UserGroups.insert_record(user_group, p_create_user_id, out error_message))
                {
                    p_new_user_group = user_group.m_ID;
                    return true;
                }
                else
                {
                    // Insert failed, perhaps because the record already exists? But maybe the name was wrong? Let's refetch the User_group...
                    user_group = DB.g_db_context.UserGroups.find_single("WHERE InternalName=" + DB.db_quote(p_workflow_internal_name), out error_message);
                    if (user_group != null)
                    {
                        // Name may have changed. Update the User_group
                        user_group.m_Name = user_group_name;
                        if (DB.g_db_context.UserGroups.update_record(user_group, p_create_user_id, out error_message))
                        {
                            p_new_user_group = user_group.m_ID;
                            return true;
                        }
                    }
                }
                // Otherwise the user_group wasn't found. This really shouldn't happen.
                // It *could* happen, if we had an existing UserGroup hanging around.
                // Choose a new name for the user_group, and try again.
                user_group = DB.g_db_context.UserGroups.find_single("WHERE Name=" + DB.db_quote(user_group_name), out error_message);
                if (user_group == null)
                {
                    // The insert failed and the name is free, so another suffix would not help.
                    break; // The name we are trying for the Ctw_UserGroup doesn't already exist -- we are in a bad state in the DB
                }
                user_group_name = nominal_user_group_name + "_" + (ugindex + 1);
            }
            // All attempts failed; 0 is returned as the group id.
            p_new_user_group = 0;
            return false;
        }



        /// <summary>
        /// Set the user login name to the provided string.
        /// </summary>
        /// <param name="p_login_name">The providnenw new login name for the user.</param>
        /// <param name="p_modifying_user_id">The user ID of the user modifying this record.</param>
        /// <param name="p_error_msg">Error message caught from calls to CT.</param>
        /// <returns>True if the user name was set.</returns>
        public bool set_login_name(String p_login_name,
                                   int p_modifying_user_id,
                                   out string p_error_msg)
        {

            // A null p_login_name throws here. Names with surrounding spaces, a double space or
            // any listed character are rejected; for example " bob" and "a  b" both fail.
            string trimmed_login_name = p_login_name.Trim();
            if (trimmed_login_name != p_login_name ||
                trimmed_login_name.IndexOf("  ") >= 0 ||
                trimmed_login_name.IndexOfAny(new char[] { '\'', '"', '/', '\\', '<', '|', '>', ':', '%', '^', '*', '?' }) >= 0)
            {
                p_error_msg = Messages.get_message(Message.INVALID_USER_NAME);
                return false; // The proviced user name is invalid.
            }

            if (!get_can_set_login_name(p_login_name))
            {
                p_error_msg = Messages.get_message(Message.USER_NAME_USED);
                return false; // The user name is already taken by some other user.
            }
            // The old name is kept so the object still matches the database if the update fails.
            string old_name = m_user.m_LoginName;

            m_user.m_LoginName = p_login_name;
            if (!DB.g_db_context.Users.update_record(m_user, p_modifying_user_id, out p_error_msg))
            {
                m_user.m_LoginName = old_name; // Restore the name -- the database isn't updated...
                p_error_msg = Messages.get_message(Message.USER_NAME_USED); // p_error_msg from the DB might not be helpful...
                return false; // Failed to create the login name.
            }

            return true; // User Login Updated.
        }

        /// <summary>
        /// Set the user password to the provided string.
        /// </summary>
        /// <param name="p_password">UNENCRYPTED PASSWORD FOR THE USER</param>
        /// <param name="p_modifying_user_id">The user ID of the user modifying this record.</param>
        /// <param name="p_error_msg">Error message caught from calls to CT.</param>
        /// <returns></returns>
        public bool set_password(string p_password,
                                 int p_modifying_user_id,
                                 out string p_error_msg)
        {
            // The password is set only for this update and cleared afterwards, whether or not the
            // update succeeds.
            m_user.m_Password = p_password;
            bool success = DB.g_db_context.Users.update_record(m_user, p_modifying_user_id, out p_error_msg);
            m_user.m_Password = null;
            return success;
        }

        /// <summary>
        /// Set the user's email address to the provided string.
        /// </summary>
        /// <param name="p_email">Provided email address</param>
        /// <param name="p_modifying_user_id">The user ID of the user modifying this record.</param>
        /// <param name="p_error_msg">Error message caught from calls to CT.</param>
        /// <returns></returns>
        public bool set_email_address(string p_email,
                                      int p_modifying_user_id,
                                      out string p_error_msg)
        {
            m_user.m_eMail = p_email;
            bool success = DB.g_db_context.Users.update_record(m_user, p_modifying_user_id, out p_error_msg);
            return success;
        }


        /// <summary>
        /// Delete the user -- delete the User's data from CT.
        /// </summary>
        /// <returns></returns>
        public bool delete_user()
        {
            return DB.g_db_context.Users.delete_record(m_user);
        }


    } // End of CT_WEB User_Info Class.
} // end of namespace.
