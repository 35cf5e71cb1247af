/*
 * Static helpers that read and write parameters stored in the database, gather per-user job
 * figures, query file details through a routine found by reflection, and hand out job tasks to
 * worker threads and cooperating processes. System parameters go through a process-wide string
 * cache: reads fill it and writes refresh it. Customizing parameters merge system-wide rows with
 * per-user ones, and the per-user value wins. wait_for_work is the task entry point: it first
 * tries the short-lived list that save_work_items fills, then queries the database under table
 * locks while holding a process-wide lock. When neither finds a task, it sleeps on a machine-wide
 * named event that jobtask_was_scheduled, stop_work_item_retrieval and contending threads set. A
 * per-thread operation name lets each call charge the time spent on the previous task to a
 * per-operation counter.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Odbc;
using System.IO;
using System.Reflection;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Threading;
using Dorvotro;
using Dorvotro.ColorTunerWeb;

namespace MelnoRel.net
{
    /// <summary>
    /// All members are static, so the caches, locks, counters and event below are shared by every
    /// caller in the process.
    /// </summary>
    public class System_info
    {
        //-------------------------------------------------------------------------------
        // Static system wide ticket cache
        //-------------------------------------------------------------------------------
        public static ConcurrentDictionary<string, string> g_system_jobticket_cache = new ConcurrentDictionary<string, string>();

        /// <summary>
        /// Empties the shared parameter cache, so the next get_system_parameter call for each name
        /// reads the database again.
        /// </summary>
        public static void JobTicketCacheClear()
        {
            g_system_jobticket_cache.Clear();
        }

        /// <summary>
        /// Returns a system parameter's value (Kind -1, Object_ID 0). It looks in the cache first,
        /// then in the newest TParameterData row, then at the name record's default. Returns null
        /// when there is no database context or the name is not defined; p_error_msg then comes
        /// from the message table or from find_single.
        /// </summary>
        public static string get_system_parameter(string p_parameter_name, out string p_error_msg, bool p_no_cache = false)
        {
            // This check comes before the cache, so a disconnected database yields null even for
            // names already cached.
            if (DB.g_db_context == null)
            {
                p_error_msg = Messages.get_message(Messages.MSG_DATABASE_IS_NOT_CONNECTED);
                return null;
            }

            // first lets look up a system parameter cache
            string val = null;
            // A cached value is returned without touching the database unless p_no_cache is set.
            // set_system_parameter stores the value it writes in this cache.
            if (!p_no_cache && g_system_jobticket_cache.TryGetValue(p_parameter_name, out val))
            {
                p_error_msg = null;
                return val;
            }

            string args = "WHERE Kind = -1 AND Name = " + DB.db_quote(p_parameter_name);

            // find parameter in TParameterName
            Ctw_ParameterName parameter = DB.g_db_context.ParameterNames.find_single(args, out p_error_msg);
            if (parameter == null)
            {
                return null;
            }

            // find parameter in TParameterData
            args = "WHERE Object_ID = 0 AND Kind = -1 AND TParameterName_ID = " + parameter.m_ID.ToString();
            // With several stored rows, the highest Version wins and Log breaks ties; e.g. rows
            // (Version 2, Log 0) and (Version 2, Log 5) yield the Log 5 row.
            args += " ORDER BY Version DESC, Log DESC LIMIT 1";
            Ctw_ParameterData data = DB.g_db_context.ParameterDatas.find_single(args, out p_error_msg);

            string v;
            // A null data record selects the default value, whether no row exists or the lookup
            // failed, and the default is then cached like a stored value.
            if (data != null)
            {
                v = data.m_Value;
            }
            else
            {
                // no parameter yet defined - return default for parameter class
                v = parameter.m_DefaultValue;
            }

            // The cache entry is overwritten, so after a p_no_cache read the newer value is
            // returned and stored.
            g_system_jobticket_cache[p_parameter_name] = v;

            return v;
        }

        /// <summary>
        /// Writes a system parameter and refreshes the cache. The name must already exist in
        /// TParameterName. Returns false when it does not, when the context is missing, or when the
        /// insert fails.
        /// </summary>
        public static bool set_system_parameter(string p_parameter_name, string p_new_value, out string p_error_msg)
        {
            if (DB.g_db_context == null)
            {
                p_error_msg = Messages.get_message(Messages.MSG_DATABASE_IS_NOT_CONNECTED);
                return false;
            }
            string args = "WHERE Kind = -1 AND Name = " + DB.db_quote(p_parameter_name);

            // find parameter in TParameterName
            Ctw_ParameterName parameter = DB.g_db_context.ParameterNames.find_single(args, out p_error_msg);
            if (parameter == null)
            {
                return false;
            }

            // find parameter in TParameterData
            args = "WHERE Object_ID = 0 AND Kind = -1 AND TParameterName_ID = " + parameter.m_ID.ToString();
            args += " ORDER BY Version DESC, Log DESC LIMIT 1";
            Ctw_ParameterData data = DB.g_db_context.ParameterDatas.find_single(args, out p_error_msg);

            // A row is written only when none exists yet or the value differs; an equal value
            // skips the database and only touches the cache.
            if (data == null || data.m_Value != p_new_value)
            {
                // For a first value the record is built with Object_ID 0, Version 0, DataIndex 0
                // and the Kind of the name record. Otherwise the fetched newest row is reused and
                // keeps its Version and other fields.
                if (data == null)
                {
                    // create and setup new parameter data record
                    data = new Ctw_ParameterData();
                    data.m_Object_ID = 0;
                    data.m_Kind = parameter.m_Kind;
                    data.m_TParameterName_ID = parameter.m_ID;
                    data.m_Version = 0;
                    data.m_DataIndex = 0;
                }

                data.m_Value = p_new_value;
                // Log is reset to 0, and the record, new or reused, goes through insert_record
                // rather than an update.
                data.m_Log = 0;
                if (!DB.g_db_context.ParameterDatas.insert_record(data, out p_error_msg))
                {
                    return false;
                }
            }
            // Reached on both the changed and the unchanged path, so a later cached read returns
            // p_new_value without a query.
            g_system_jobticket_cache[p_parameter_name] = p_new_value;
            return true;
        }

        /// <summary>
        /// Looks up the name record of a workflow-class parameter (Kind 3), whose stored name joins
        /// both parts; e.g. parameter "Speed" in class "Offset" is searched as "Speed@Offset::".
        /// Returns null, with p_error_msg from find_single, when it is absent.
        /// </summary>
        public static Ctw_ParameterName get_parameter_name_record(string p_workflow_class, string p_parameter_name, out string p_error_msg)
        {
            string args = "WHERE Kind = 3 AND Name = " + DB.db_quote(p_parameter_name + "@" + p_workflow_class + "::");

            // find parameter names in TParameterName
            Ctw_ParameterName parameter = DB.g_db_context.ParameterNames.find_single(args, out p_error_msg);
            return parameter;
        }

        /// <summary>
        /// Fetches the newest Kind-3 data row for one object and parameter name. It is restricted
        /// to DataIndex 0 and ordered like the system lookup: Version, then Log, both descending.
        /// </summary>
        public static Ctw_ParameterData get_parameter_data_record(int p_object_id, int p_parametername_id, out string p_error_msg)
        {
            string args = "WHERE Object_ID = " + p_object_id + " AND Kind = 3";
            args += " AND TParameterName_ID = " + p_parametername_id;
            args += " AND DataIndex = 0 ORDER BY Version DESC, Log DESC LIMIT 1";
            Ctw_ParameterData data = DB.g_db_context.ParameterDatas.find_single(args, out p_error_msg);
            return data;
        }

        /// <summary>
        /// Inserts a Kind-3 value row for the given object id at Version 0 and DataIndex 0 and
        /// returns that record. Returns null, with p_error_msg from insert_record, if the insert
        /// fails.
        /// </summary>
        public static Ctw_ParameterData create_parameter_data_record(int p_edition_id, int p_parametername_id, string p_value, out string p_error_msg)
        {
            // create and setup new parameter data record
            Ctw_ParameterData data = new Ctw_ParameterData();
            data.m_Object_ID = p_edition_id;
            data.m_Kind = 3;
            data.m_TParameterName_ID = p_parametername_id;
            data.m_Version = 0;
            data.m_DataIndex = 0;
            data.m_Value = p_value;

            if (DB.g_db_context.ParameterDatas.insert_record(data, out p_error_msg))
            {
                return data;
            }
            return null;
        }

        /// <summary>
        /// Reads one customizing value for a user. The list call merges in system-wide entries, so
        /// a user entry of the same name takes the system-wide entry's place, and the system-wide
        /// value is returned when the user has none. With a '%' pattern, the first entry of the
        /// merged list is taken. Returns null on error or when nothing matches.
        /// </summary>
        public static string get_customizing_parameter_by_session(string p_name, int p_user_id, out string p_error_msg)
        {
            List<Ctw_CustomParameter> parameters = get_customizing_parameters("UserID", p_user_id, p_name, out p_error_msg);
            if (parameters == null || parameters.Count == 0)
            {
                return null;
            }
            return parameters[0].m_Value;
        }

        /// <summary>
        /// Stores a customizing parameter marked system-wide, with the given user recorded as
        /// creator and modifier and no UserID set.
        /// </summary>
        public static bool set_customizing_parameter_by_session(string p_name, string p_value, int p_by_user_id, out string p_error_msg)
        {
            Ctw_CustomParameter param = new Ctw_CustomParameter();
            param.m_Name = p_name;
            param.m_Value = p_value;
            param.m_ModifyUserID = p_by_user_id;
            param.m_CreateTime = DateTime.Now;
            param.m_CreateUserID = p_by_user_id;
            param.m_SystemWide = Db_custom_parameter_system_wide.k_yes;

            bool ret = DB.g_db_context.CustomParameters.add_record(param, "Value,ModifyUserID", out p_error_msg);

            return ret;
        }

        /// <summary>
        /// Like the system-wide setter, but binds the entry to the user through UserID and includes
        /// UserID in the column list given to add_record.
        /// </summary>
        public static bool set_customizing_parameter_by_user_id(string p_name, string p_value, int p_by_user_id, out string p_error_msg)
        {
            Ctw_CustomParameter param = new Ctw_CustomParameter();
            param.m_Name = p_name;
            param.m_Value = p_value;
            param.m_ModifyUserID = p_by_user_id;
            param.m_CreateTime = DateTime.Now;
            param.m_CreateUserID = p_by_user_id;
            param.m_UserID = p_by_user_id;

            bool ret = DB.g_db_context.CustomParameters.add_record(param, "Value,ModifyUserID,UserID", out p_error_msg);

            return ret;
        }

        /// <summary>
        /// Picks the column from the runtime type of p_object: a user's ID, a workflow node's
        /// workflow type ID, a printer's ID or a job's ID. Any other type, and null, returns null
        /// with an error message.
        /// </summary>
        public static List<Ctw_CustomParameter> get_customizing_parameters(object p_object, string p_name, out string p_error_msg)
        {
            if (p_object is Ctw_User)
            {
                return get_customizing_parameters("UserID", ((Ctw_User)p_object).m_ID, p_name, out p_error_msg);
            }
            else if (p_object is Ctw_WorkflowNode)
            {
                return get_customizing_parameters("WorkflowTypeID", ((Ctw_WorkflowNode)p_object).m_WorkflowTypeID, p_name, out p_error_msg);
            }
            else if (p_object is Ctw_Printer)
            {
                return get_customizing_parameters("PrinterID", ((Ctw_Printer)p_object).m_ID, p_name, out p_error_msg);
            }
            else if (p_object is NJM_Job)
            {
                return get_customizing_parameters("JobID", ((NJM_Job)p_object).m_ID, p_name, out p_error_msg);
            }

            p_error_msg = "Unknown object for customizing";
            return null;
        }

        /// <summary>
        /// Returns customizing entries whose p_column_name column equals p_id and whose name
        /// matches p_name. For UserID lookups, system-wide entries (SystemWide = 1) are fetched
        /// first and merged so per-user values replace them. That inner call uses column
        /// "SystemWide", so it does not fetch again. Returns null if either query reports an error.
        /// </summary>
        public static List<Ctw_CustomParameter> get_customizing_parameters(string p_column_name, int p_id, string p_name, out string p_error_msg, bool p_include_system_wide_parameter = true)
        {
            List<Ctw_CustomParameter> system_parameters = null;
            p_error_msg = null;

            if (p_column_name == "UserID" && p_include_system_wide_parameter)
            {
                system_parameters = get_customizing_parameters("SystemWide", 1, p_name, out p_error_msg);
                if (!string.IsNullOrEmpty(p_error_msg))
                {
                    return null;
                }
            }

            string args = "WHERE " + p_column_name + " = " + p_id.ToString();
            // A '%' in the name switches to a LIKE pattern, e.g. "Color%" matches every name
            // starting with Color; otherwise the name must match exactly.
            if (p_name.IndexOf('%') >= 0)
            {
                args += " AND (Name LIKE " + DB.db_quote(p_name) + ")";
            }
            else
            {
                args += " AND Name = " + DB.db_quote(p_name);
            }
            List<Ctw_CustomParameter> parameters = DB.g_db_context.CustomParameters.find_list(args, out p_error_msg);
            if (!string.IsNullOrEmpty(p_error_msg))
            {
                return null;
            }

            // system parameters not given, don't need to merge with system parameters
            if (system_parameters == null)
            {
                return parameters;
            }

            // merge system list with user parameter list
            for (int i = 0; i < system_parameters.Count; i++)
            {
                // The merge keeps the system-wide order. The first user entry with the same name
                // is put in that position and removed from the user list, and the remaining user
                // entries are appended; e.g. system [A, B] and user [B', C] give [A, B', C].
                int index = parameters.FindIndex(p => p.m_Name == system_parameters[i].m_Name);
                if (index >= 0)
                {
                    system_parameters[i] = parameters[index];
                    parameters.RemoveAt(index);
                }
            }
            system_parameters.AddRange(parameters);
            return system_parameters;
        }

        /// <summary>
        /// Returns the user's group memberships; user id 0 returns null and leaves p_error_msg
        /// null.
        /// </summary>
        public static List<Ctw_UserGroupMembership> get_allowed_groups_for_user(int p_user_id, out string p_error_msg)
        {
            p_error_msg = null;

            if (p_user_id == 0)
            {
                return null;
            }

            return DB.g_db_context.UserGroupMemberships.find_list("WHERE UserID = " + p_user_id, out p_error_msg);
        }

        /// <summary>
        /// Builds Job_info entries for the user's jobs that have a workflow type. A job is kept
        /// only when its workflow type id matches a queue in p_printer_list and the resulting
        /// Job_info is not special-queue-bound. Jobs whose queue is not in the list are dropped.
        /// Returns null if the query reports an error.
        /// </summary>
        private static List<Job_info> get_user_job_list(int p_user_id, List<Printer_info> p_printer_list, out string p_error_msg)
        {
            string args = "WHERE OwnerUserID = " + p_user_id + " AND WorkflowTypeID IS NOT NULL";
            var jobs = DB.g_db_context.Jobs.find_list(args, out p_error_msg);
            if (!string.IsNullOrEmpty(p_error_msg))
            {
                return null;
            }
            var arcJobs = new List<Job_info>(jobs.Count);

            if (jobs.Count > 0)
            {
                for (int i = 0; i < jobs.Count; i++)
                {
                    // The WHERE clause excludes a null WorkflowTypeID, so .Value has a value for
                    // every row returned.
                    Queue_info queue = Printer_info.find_queue_by_id(p_printer_list, jobs[i].m_WorkflowTypeID.Value);
                    if (queue != null)
                    {
                        Job_info job = new Job_info(jobs[i], queue);
                        if (!job.is_special_queue_bound_job)
                        {
                            arcJobs.Add(job);
                        }
                    }
                }
            }

            return arcJobs;
        }

        /// <summary>
        /// Counts the user's listed jobs and how many of them report themselves active. Both
        /// outputs stay -1 when the job list or any activity check reports an error, so callers can
        /// test for -1 instead of reading partial counts.
        /// </summary>
        public static void get_user_print_job_counts(int p_user_id, List<Printer_info> p_printer_list,
            out int p_active, out int p_total, out string p_error_msg)
        {
            p_active = p_total = -1;
            var jobList = get_user_job_list(p_user_id, p_printer_list, out p_error_msg);
            if (!string.IsNullOrEmpty(p_error_msg))
            {
                return;
            }

            int num_jobs = 0, num_active_jobs = 0;
            foreach (Job_info job in jobList)
            {
                num_jobs++;
                if (job.get_is_job_active(out p_error_msg))
                {
                    num_active_jobs++;
                }
                // Checked after each job, so the first failing check ends the count.
                if (!string.IsNullOrEmpty(p_error_msg))
                {
                    return;
                }
            }
            p_total = num_jobs;
            p_active = num_active_jobs;
        }

        // Have not more than x tasks
        public static int get_max_tasks_total_count(out string p_error_msg)
        {
            // Caps concurrent tasks by processor count and leaves some cores free on larger
            // machines. For example, 12 processors give 9, 8 give 6, 4 or 5 give 3, and fewer than
            // 4 give 2. p_error_msg is always empty.
            p_error_msg = "";
            int max_tasks_num = 2;
            int n_processors_avail = Environment.ProcessorCount;
            if (n_processors_avail >= 10)
            {
                max_tasks_num = n_processors_avail - 3;
            }
            else if (n_processors_avail >= 6)
            {
                max_tasks_num = n_processors_avail - 2;
            }
            else if (n_processors_avail >= 4)
            {
                max_tasks_num = 3;
            }
            return max_tasks_num;
        }

        /// <summary>
        /// Returns the id of the first existing user among the login names administrator, operator
        /// and system, tried in that order. Returns 0 when none exists; lookup errors count as not
        /// found.
        /// </summary>
        public static int get_default_admin_user_id()
        {
            string errorMsg;

            var user = DB.g_db_context.Users.find_single("WHERE LoginName=" + DB.db_quote("administrator"), out errorMsg);
            if (user != null)
            {
                return user.m_ID;
            }

            user = DB.g_db_context.Users.find_single("WHERE LoginName=" + DB.db_quote("operator"), out errorMsg);
            if (user != null)
            {
                return user.m_ID;
            }

            user = DB.g_db_context.Users.find_single("WHERE LoginName=" + DB.db_quote("system"), out errorMsg);
            if (user != null)
            {
                return user.m_ID;
            }
            return 0;
        }

        /// <summary>
        /// Result of a file query: names, detected type and subtype, colorspace, primary effective
        /// color, job search pattern and related files. dorvotro_query_file_info does not set the
        /// master and slave flags, so they stay false there.
        /// </summary>
        public class Upload_file_info
        {
            public string m_dorvotro_file_name;
            public string m_file_name;
            public string m_file_type;             // file type determined by file type finder
            public string m_file_effective_color;  // primary effective color
            public List<string> m_related_files_list;
            public bool m_is_master_file;
            public bool m_is_slave_file;
            public string m_local_name;
            public string m_file_subtype;
            public string m_file_colorspace;
            public string m_job_search_pattern;
        }

        /// <summary>
        /// Reflected handle to the file query routine, resolved on the first call that finds it
        /// null and reused afterwards.
        /// </summary>
        static MethodInfo g_query_file_routine_info;

        /// <summary>
        /// Runs the file-type routine found by reflection on p_file_name and copies its outputs
        /// into a new Upload_file_info. Returns null when the routine cannot be found;
        /// p_auto_error_msg stays null on every path.
        /// </summary>
        public static Upload_file_info dorvotro_query_file_info(string p_file_name, bool p_use_multi1bit_option, out string p_auto_error_msg)
        {
            p_auto_error_msg = null;

            if (g_query_file_routine_info == null)
            {
                g_query_file_routine_info = Win32_utilities.find_cpp_cli_func("Dorvotro.File_type_finder", "query_one_file");
            }

            if (g_query_file_routine_info == null)
            {
                return null;
            }

            Upload_file_info ret = new Upload_file_info();
            ret.m_dorvotro_file_name = p_file_name;
            string l_file_name = null;
            string ltype_of_file = null;
            string lsubtype_of_file = null;
            string lfile_colorspace = null;
            string lfile_primary_effective_color = null;
            string ljob_search_pattern_rule = null;

            ret.m_related_files_list = new List<string>();
            // The array order must match the routine's parameter list: input file name and
            // multi-1-bit flag, then six string outputs, then the related-files list.
            object[] inp_parms = new object[9];       // length of the param list
            inp_parms[0] = p_file_name;
            inp_parms[1] = p_use_multi1bit_option;
            inp_parms[2] = l_file_name; //output param    
            inp_parms[3] = ltype_of_file; //output param    
            inp_parms[4] = lsubtype_of_file; //output param    
            inp_parms[5] = lfile_colorspace; //output param
            inp_parms[6] = lfile_primary_effective_color;
            inp_parms[7] = ljob_search_pattern_rule;
            inp_parms[8] = ret.m_related_files_list;        // output param

            // Invoke writes by-reference and out results back into the same array slots, which is
            // why the outputs are read from inp_parms afterwards and not from the locals. The list
            // in slot 8 is a reference, so the routine can add to it in place and it needs no
            // copy-back.
            g_query_file_routine_info.Invoke(null, inp_parms);

            l_file_name = inp_parms[2] as string;
            ltype_of_file = inp_parms[3] as string;
            lsubtype_of_file = inp_parms[4] as string;
            lfile_colorspace = inp_parms[5] as string;
            lfile_primary_effective_color = inp_parms[6] as string;
            ljob_search_pattern_rule = inp_parms[7] as string;

            ret.m_file_name = l_file_name;
            ret.m_file_type = ltype_of_file;
            ret.m_file_subtype = lsubtype_of_file;
            ret.m_file_colorspace = lfile_colorspace;
            ret.m_file_effective_color = lfile_primary_effective_color;
            ret.m_job_search_pattern = ljob_search_pattern_rule;
            ret.m_local_name = null;

            return ret;
        }

        //-------------------------------------------------------------------------------
        // Query JobTasks with a bit of caching and cooperation so that multiple
        // exe instanced can work together efficiently in fetching their jobtasks
        // and to avoid senseless SQL queries if possible so that overall efficiency
        // is increase under high load.
        //-------------------------------------------------------------------------------

        // Lock objects for concurrent access to s_saved_work_items and MysqlAdvanceLock
        static object s_handle_work_sync_lock = new object();
        /// <summary>
        /// s_saved_work_items_lock guards the saved task list and its timestamp.
        /// s_handle_work_sync_lock lets only one thread of this process query the database or wait
        /// on the event at a time.
        /// </summary>
        static object s_saved_work_items_lock = new object();

        // Global event handle for synchronizing EXE instances, which are always
        // in a situation where the either execute or wait for a task.
        static EventWaitHandle s_global_event_handle = create_global_event_handle();

        // Task item saved here, so that they can be handed over to next EXE instances
        // waiting for a task.
        static List<Eligible_job_task> s_saved_work_items = new List<Eligible_job_task>();
        /// <summary>
        /// Time the current saved list was stored; get_from_saved_work_items discards entries older
        /// than 1000 ms.
        /// </summary>
        static DateTime s_saved_work_items_time;

        /// <summary>
        /// Volatile, so a waiting thread's loop sees the change made by stop_work_item_retrieval
        /// without taking a lock.
        /// </summary>
        static volatile bool s_work_item_retrieval_stopped = false;

        // Statistics
        static int s_num_jobtasks_via_query = 0;
        /// <summary>
        /// Diagnostic counts of tasks obtained by query, saved, superseded, timed out, taken from
        /// the saved list, and rejected on validation.
        /// </summary>
        static int s_num_jobtasks_saved = 0;
        static int s_num_jobtasks_superseded = 0;
        static int s_num_jobtasks_timed_out = 0;
        static int s_num_jobtasks_from_save = 0;
        static int s_num_jobtasks_from_save_ignored = 0;

        /// <summary>
        /// Per-thread name and start time of the task the thread last received. wait_for_work sets
        /// them when it hands out a task and reads them on the same thread's next call.
        /// </summary>
        static ThreadLocal<string> s_thread_jobtask_operation = new ThreadLocal<string>();
        static ThreadLocal<DateTime> s_thread_jobtask_operation_start = new ThreadLocal<DateTime>();

        /// <summary>
        /// Per-operation pairs of completed-task count and total milliseconds, updated with
        /// Interlocked. Time divided by count gives the mean; e.g. 3 PROOF tasks totalling 1500 ms
        /// average 500 ms.
        /// </summary>
        static int s_input_jobtasks_num = 0;
        static int s_input_jobtasks_time_ms = 0;

        static int s_planjob_jobtasks_num = 0;
        static int s_planjob_jobtasks_time_ms = 0;

        static int s_proof_jobtasks_num = 0;
        static int s_proof_jobtasks_time_ms = 0;

        static int s_createsoftproof_jobtasks_num = 0;
        static int s_createsoftproof_jobtasks_time_ms = 0;

        static int s_plancertification_jobtasks_num = 0;
        static int s_plancertification_jobtasks_time_ms = 0;

        static int s_createproofcertificationrequest_jobtasks_num = 0;
        static int s_createproofcertificationrequest_jobtasks_time_ms = 0;

        static int s_donewithsuccess_jobtasks_num = 0;
        static int s_donewithsuccess_jobtasks_time_ms = 0;

        static int s_donewitherror_jobtasks_num = 0;
        static int s_donewitherror_jobtasks_time_ms = 0;

        static int s_autocal_jobtasks_num = 0;
        static int s_autocal_jobtasks_time_ms = 0;

        // This call will block a caller until one of the following events occurs:
        //  *) no job tasks can be found (return value false)
        //  *) a job task with one of given task names has been found
        //     (return value true)
        //  *) until the maximum waiting time exceeded (return value false)

        public static bool wait_for_work(string p_database_dsn, Fetch_ct_jobtask_input p_input, Fetch_ct_jobtask_result p_work_item)
        {
            // Record statistics
            {
                // Charges the thread's previous task: the time from handing it out to this next
                // call counts as its duration. E.g. a PROOF task handed out 350 ms ago adds 1 to
                // the PROOF count and 350 to its time. Names not listed below are cleared without
                // being counted.
                var operation = s_thread_jobtask_operation.Value;
                if (!string.IsNullOrEmpty(operation))
                {
                    // Cleared before counting, so one task is never counted twice, even when this
                    // call finds no new work.
                    s_thread_jobtask_operation.Value = null;
                    var spent = DateTime.Now - s_thread_jobtask_operation_start.Value;
                    int msec = (int)spent.TotalMilliseconds;
                    if (operation == "input")
                    {
                        Interlocked.Increment(ref s_input_jobtasks_num);
                        Interlocked.Add(ref s_input_jobtasks_time_ms, msec);
                    }
                    else if (operation == "PlanJob")
                    {
                        Interlocked.Increment(ref s_planjob_jobtasks_num);
                        Interlocked.Add(ref s_planjob_jobtasks_time_ms, msec);
                    }
                    else if (operation == "PROOF")
                    {
                        Interlocked.Increment(ref s_proof_jobtasks_num);
                        Interlocked.Add(ref s_proof_jobtasks_time_ms, msec);
                    }
                    else if (operation == "CREATESOFTPROOF")
                    {
                        Interlocked.Increment(ref s_createsoftproof_jobtasks_num);
                        Interlocked.Add(ref s_createsoftproof_jobtasks_time_ms, msec);
                    }
                    else if (operation == "PlanCertifikation")
                    {
                        Interlocked.Increment(ref s_plancertification_jobtasks_num);
                        Interlocked.Add(ref s_plancertification_jobtasks_time_ms, msec);
                    }
                    else if (operation == "CreateProofCertificationRequest")
                    {
                        Interlocked.Increment(ref s_createproofcertificationrequest_jobtasks_num);
                        Interlocked.Add(ref s_createproofcertificationrequest_jobtasks_time_ms, msec);
                    }
                    else if (operation == "DoneWithSuccess")
                    {
                        Interlocked.Increment(ref s_donewithsuccess_jobtasks_num);
                        Interlocked.Add(ref s_donewithsuccess_jobtasks_time_ms, msec);
                    }
                    else if (operation == "DoneWithError")
                    {
                        Interlocked.Increment(ref s_donewitherror_jobtasks_num);
                        Interlocked.Add(ref s_donewitherror_jobtasks_time_ms, msec);
                    }
                    else if (operation == "AUTOCAL")
                    {
                        Interlocked.Increment(ref s_autocal_jobtasks_num);
                        Interlocked.Add(ref s_autocal_jobtasks_time_ms, msec);
                    }
                }
            }

            // Each pass of the loop below tries the saved list, then the locked query and wait,
            // until a task is obtained or retrieval is stopped.
            bool success = false;
            // We need to looop because some other EXE instance could consume the tasks
            // we inject into the work item queue.
            while (!success && !s_work_item_retrieval_stopped)
            {
                success = get_from_saved_work_items(p_database_dsn, p_input, p_work_item);
                if (success)
                {
                    break;
                }

                bool lock_taken = false;
                // A thread that finds the lock busy sets the event first. The holder, which may be
                // sleeping in WaitOne, then wakes and releases the lock sooner, and processes
                // waiting on the same event wake and recheck their saved lists.
                Monitor.TryEnter(s_handle_work_sync_lock, ref lock_taken);
                if (!lock_taken)
                {
                    // Wake up all waiting EXE instances to clean outdated
                    // entries from their saved work items
                    s_global_event_handle.Set();

                    // Now Wait for lock
                    Monitor.Enter(s_handle_work_sync_lock, ref lock_taken);
                }

                if (lock_taken)
                {
                    try
                    {
                    if (!s_work_item_retrieval_stopped)
                    {
                        // Maybe one of the entries of a saved work task has become eligible
                        // after another EXE instance has waited for this lock.
                        // So let's try it again.
                        success = get_from_saved_work_items(p_database_dsn, p_input, p_work_item);
                        // On a miss the event is reset before querying. A Set that arrives during
                        // the query therefore leaves it signalled, and the wait below returns at
                        // once instead of missing that Set.
                        if (!success)
                        {
                            //  Start of critical section:
                            //    s_global_event_handle is reset
                            s_global_event_handle.Reset();
                            //  End of critical section.

                            success = query_job_tasks(p_database_dsn, p_input, p_work_item);
                            if (success)
                            {
                                s_num_jobtasks_via_query++;
                            }
                            else
                            {
                                // Sleeps up to 2000 ms while still holding the lock. A Set from
                                // jobtask_was_scheduled, stop_work_item_retrieval or a contending
                                // thread ends the sleep early, and the outer loop tries again.
                                s_global_event_handle.WaitOne(2000);
                            }
                        }
                    }
                    }
                    finally
                    {
                        // Exit runs only after lock_taken is true, and also when query_job_tasks
                        // or the wait throws.
                        Monitor.Exit(s_handle_work_sync_lock);
                    }
                }
            }

            // Record that we are executing some task now
            // Single-threaded code - no sync needed
            if (success && p_work_item.m_wn_node != null)
            {
                // The workflow node's internal name becomes the operation label that the next call
                // uses for the statistics above.
                s_thread_jobtask_operation.Value = p_work_item.m_wn_node.m_InternalName;
                s_thread_jobtask_operation_start.Value = DateTime.Now;
            }
            else
            {
                // Nothing is charged for a failed or stopped wait, or for a result without a
                // workflow node.
                s_thread_jobtask_operation.Value = null;
            }

            return success;
        }

        /// <summary>
        /// Creates or opens a manual-reset event in the Global namespace, so every process on the
        /// machine using this name shares one event. The access rule grants the World SID full
        /// control, so processes under other accounts can open, set and wait on it. A newly created
        /// event starts non-signalled; an existing one keeps its state, and createdNew is not read.
        /// </summary>
        static EventWaitHandle create_global_event_handle()
        {
            bool createdNew = false;
            EventWaitHandleSecurity securitySettings = new EventWaitHandleSecurity();

            EventWaitHandleAccessRule rule = new EventWaitHandleAccessRule(
                new SecurityIdentifier(WellKnownSidType.WorldSid, null),
                EventWaitHandleRights.FullControl, AccessControlType.Allow);

            securitySettings.AddAccessRule(rule);

            EventWaitHandle globalEventHandle = new EventWaitHandle(false, EventResetMode.ManualReset,
                "Global\\de.talnenix.winhot.work_event", out createdNew, securitySettings);
            return globalEventHandle;
        }

        //  This is more a wake up feature than a work injector but it is
        //  useful at present since new jobs are by the ODBC ticket searcher
        //  and (old style mediahot ticket searcher) metadata files are
        //  regenerated only after a certain time.

        public static void jobtask_was_scheduled()
        {
            // Signals the shared event, so a thread waiting in wait_for_work in this or another
            // process wakes and queries again. Being manual-reset, the event stays set until the
            // Reset before the next query.
            s_global_event_handle.Set();
        }

        public static void stop_work_item_retrieval()
        {
            // The flag is set before the event, so a woken waiter sees it and leaves its loop with
            // false.
            s_work_item_retrieval_stopped = true;
            s_global_event_handle.Set();
        }

        public static void start_work_item_retrieval()
        {
            // Only clears the flag; the event keeps whatever state it has.
            s_work_item_retrieval_stopped = false;
        }

        //  If jobtask operations are sent round-robin to multiple EXE instances,
        //  only one of this will be eligible.
        static bool get_from_saved_work_items(string p_database_dsn, Fetch_ct_jobtask_input p_input, Fetch_ct_jobtask_result p_work_item)
        {
            // Returns true on the first saved candidate that validates. Returns false once no
            // candidate remains or the saved list has expired.
            while (true)
            {
                Ctw_JobTask best_task = null;

                lock (s_saved_work_items_lock)
                {
                    if (s_saved_work_items.Count > 0)
                    {
                        const int max_save_waiting_msec = 1000;     //  should be much smaller than 10 sec

                        // Saved tasks are usable for 1000 ms after save_work_items stored them.
                        // E.g. for a list saved at time T, a call at T+800 ms picks from it, while
                        // a call at T+1200 ms discards every entry and adds their count to the
                        // timed-out figure.
                        if (DateTime.Now < s_saved_work_items_time.AddMilliseconds(max_save_waiting_msec))
                        {
                            // s_lru_queue_lock is taken inside s_saved_work_items_lock; code that
                            // takes both has to keep this order so two threads cannot each hold
                            // one and wait for the other.
                            lock (Fetch_ct_jobtask.s_lru_queue_lock)
                            {
                                best_task = Fetch_ct_jobtask.get_best_task_with_checks(s_saved_work_items, false);
                            }

                            s_num_jobtasks_from_save++;
                        }
                        else
                        {
                            s_num_jobtasks_timed_out += s_saved_work_items.Count;
                            s_saved_work_items.Clear();
                        }
                    }
                }

                if (best_task == null)
                {
                    return false;
                }

                // Validate task based on input and get the other task information
                // and forward into result structure for the caller.
                if (Fetch_ct_jobtask.validate_and_setup_result(p_database_dsn, best_task, p_input, p_work_item))
                {
                    return true;
                }
                else
                {
                    // Not eligible ..then we do not return false to we need some kind of loop
                    s_num_jobtasks_from_save_ignored++;
                }
            }
        }

        // After we successfully queried tasks from the database, we store
        // "next" ones for other EXE instances waiting for a task, thus saving
        // database pressure.

        public static void save_work_items(List<Eligible_job_task> p_eligible_task_list)
        {
            // Replaces any previously saved tasks with the new eligible list and restarts the 1000
            // ms validity window. Tasks still saved at this point are counted as superseded.
            lock (s_saved_work_items_lock)
            {
                // First for statistics .. number lost unprocessed
                s_num_jobtasks_superseded += s_saved_work_items.Count;

                // .. then supersede
                s_saved_work_items.Clear();

                if (p_eligible_task_list.Count > 0)
                {
                    int n_tasks_save = p_eligible_task_list.Count;
                    // GetRange(0, Count - 1) keeps all but the last entry; e.g. 4 eligible tasks
                    // store 3, and a single task stores an empty list. The result is a new list,
                    // so later changes to the caller's list do not reach it.
                    s_saved_work_items = p_eligible_task_list.GetRange(0, n_tasks_save - 1);
                    s_saved_work_items_time = DateTime.Now;

                    s_num_jobtasks_saved += n_tasks_save;
                }
            }
        }

        /// <summary>
        /// Fetches one task from the database under table locks and marks it executing on the same
        /// connection before unlocking. Returns false when no persistent connection is available,
        /// in which case the error text is dropped, or when the fetch finds nothing.
        /// </summary>
        public static bool query_job_tasks(string p_database_dsn, Fetch_ct_jobtask_input p_input, Fetch_ct_jobtask_result p_result)
        {
            DB.init_db(p_database_dsn);

            OdbcConnection connection = Odbc_intf.get_persistent_connection(p_database_dsn, out string p_error_msg);
            if (connection == null)
            {
                return false;
            }
            try
            {
                // Ticket #796
                string query = "LOCK TABLE TJobTask WRITE,TJob READ,TJobTimer READ,TWorkflowNode WRITE,TPrinter READ,TWorkflowType READ,TFile READ";
                // MySQL-style table locks hold the task and node tables between choosing a task
                // and marking it executing. Under LOCK TABLES a session may only touch the listed
                // tables, so every table the fetch uses must appear in this list.
                DB.g_db_context.simple_non_query(connection, query);

                Fetch_ct_jobtask query_job_tasks = new Fetch_ct_jobtask(connection);

                bool success = query_job_tasks.query_job_tasks(p_input, p_result);
                if (success)
                {
                    Fetch_ct_jobtask.set_job_task_executing(connection, p_input, p_result);
                }
                return success;
            }
            finally
            {
                // Runs on every exit from the try block, including exceptions, so the tables are
                // unlocked before the connection goes back to the pool.
                DB.g_db_context.simple_non_query(connection, "UNLOCK TABLES");
                Odbc_intf.return_persistent_connection(connection);
            }
        }

        /// <summary>
        /// Creates a print job for one file on the queue of the given watching job, owned by the
        /// user from get_default_admin_user_id. Returns false when no queue id (0) or no queue is
        /// found, when the file query returns null, or when job creation returns null. Error
        /// messages are discarded.
        /// </summary>
        public static bool dotnet_winhot_create_job_from_file(string p_file_name,
            int p_watching_job_id, string p_server_name)
        {
            int queue_id = Queue_info.get_queue_id_from_job_watching_job(p_watching_job_id, out string error_message);
            if (queue_id == 0)
            {
                return false;
            }

            Queue_info queue_info = Queue_info.create_with_id(queue_id, out error_message);
            if (queue_info == null)
            {
                return false;
            }

            // Get file type..
            Upload_file_info upload_file_info = System_info.dorvotro_query_file_info(p_file_name, false, out error_message);
            if (upload_file_info != null)
            {
                List<string> file_list = new List<string>();
                List<string> filename_list = new List<string>();
                filename_list.Add(Path.GetFileName(p_file_name));
                file_list.Add(p_file_name);

                // The detected file type, lowercased, becomes the job type; e.g. a type "PDF"
                // gives "pdf".
                string job_type = upload_file_info.m_file_type.ToLowerInvariant();
                List<Ctw_UserGroupMembership> group_users = null;
                bool have_media_type = false;
                int by_user_id = System_info.get_default_admin_user_id();

                // One file only: file_list holds the full path and filename_list the bare name
                // from Path.GetFileName. No group users and no media type are passed.
                Job_info job = queue_info.create_print_job_ex(upload_file_info.m_job_search_pattern, job_type, by_user_id,
                                                               p_server_name, group_users, file_list,
                                                               filename_list, null, have_media_type,
                                                               null, out error_message);
                if (job != null)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Stamps a workflow node's timer with the current time and, when a job id is given, copies
        /// the same timestamp to that job's timer row for the node. A missing node ends the call
        /// with no change. A missing job timer row is skipped and the node is still updated. Update
        /// errors are not reported.
        /// </summary>
        public static void dotnet_winhot_advance_workflow_node_timer(bool p_have_job_id,
        int p_job_id, int p_workflow_node_id)
        {
            Ctw_WorkflowNode ref_workflow_node = DB.g_db_context.WorkflowNodes.find_id(p_workflow_node_id, out string error_message);
            if (ref_workflow_node == null)
            {
                return;
            }
            ref_workflow_node.m_TimerTimestamp = DateTime.Now;
            //  If we have a job context, we want to bookkeep a time stamp on the job too.
            Ctw_JobTimer ref_job_timer = null;
            if (p_have_job_id)
            {
                string args = "WHERE JobID = " + p_job_id.ToString() + " AND WorkflowNodeId = " + p_workflow_node_id.ToString();
                ref_job_timer = DB.g_db_context.JobTimers.find_single(args, out error_message);
                if (ref_job_timer != null)
                {
                    // The very same DateTime value as the node's, so the job and node timestamps
                    // match exactly.
                    ref_job_timer.m_TimerTimestamp = ref_workflow_node.m_TimerTimestamp;
                    DB.g_db_context.JobTimers.update_record(ref_job_timer, out error_message);
                }
            }

            DB.g_db_context.WorkflowNodes.update_record(ref_workflow_node, out error_message);
        }
    }
}
