/*
 * Wraps one job record and the queue it was printed on, and lazily loads and caches the related
 * database rows: the current proof task, the softproof tasks, the edition, job-ticket parameters,
 * uploaded files and a parsed command line. Instances come from the static create_* factories,
 * which load the job by ID, master-file path or record and, except for
 * create_Job_with_no_queue_info, resolve its Queue_info, which most members then dereference.
 * Status properties turn task rows, action-log rows and job-ticket values into short state
 * strings, and the can_* properties build on job_status. Mutating methods write through the shared
 * database context and report failures in an out error string, while the multi_* helpers build a
 * fresh Job_info per selected ID. Image members serve stored previews or scatter images scaled to
 * fit a box, draw placeholder images, and job removal runs from parking tasks through edition and
 * row deletion to the job root folder.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Dorvotro;
using Dorvotro.ColorTunerWeb;
using Dorvotro.DB_interface;
using Dorvotro.Colors;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Collections.Concurrent;
namespace MelnoRel.net
{
        /// <summary>
        /// The m_* caches are each filled on first use and then reused for the life of the
        /// instance, so a row changed in the database after the first lookup is not seen again by
        /// the same instance. Only g_file_attrib_id_map is shared between instances.
        /// </summary>
        public class Job_info
    {
        /// <summary>
        /// The states of a job's "JOBSEPARATIONS:<view>" flag (the preview calculation).
        /// </summary>
        public static class Job_sep_status
        {
            public const string c_unknown = "unknown";
            public const string c_available = "available";
            public const string c_examining = "examining";
            public const string c_error = "error";
        }

        /// <summary>
        /// These are the only keys that the public set_detail_info overload stores, and every other
        /// key is skipped. They are also the InternalName values that get_attribute_id looks up or
        /// creates in the file attribute type table.
        /// </summary>
        private const string k_file_attrib_pdf_version = "pdf_version";
        private const string k_file_attrib_file_creation_date = "file_creation_date";
        private const string k_file_attrib_pdf_has_tags = "pdf_has_tags";
        private const string k_file_attrib_file_creator_tool = "file_creator_tool";
        private const string k_file_attrib_file_type = "file_type";
        private const string k_file_attrib_file_colorspace = "file_colorspace";
        private const string k_file_attrib_file_title = "file_title";
        private const string k_file_attrib_page_count = "page_count";
        private const string k_file_attrib_page_width_mm = "page_width_mm";
        private const string k_file_attrib_file_subtype = "file_subtype";
        private const string k_file_attrib_file_author = "file_author";
        private const string k_file_attrib_page_height_mm = "page_height_mm";
        private const string k_file_attrib_page_width_px = "page_width_px";
        private const string k_file_attrib_page_height_px = "page_height_px";

        public NJM_Job m_job;
        public Queue_info m_queue_info;
        /// <summary>
        /// Current task on the queue's own workflow node, loaded by get_job_task on first need and
        /// then reused. While a lookup finds nothing it stays null, so members that need it repeat
        /// the query on each call.
        /// </summary>
        public Ctw_JobTask m_proof_task;
        /// <summary>
        /// Task on the workflow node named SOFTPROOF and, below, on the node named CREATESOFTPROOF.
        /// They are filled by get_softproof_job_task and get_create_softproof_job_task.
        /// </summary>
        public Ctw_JobTask m_softproof_task;
        public Ctw_JobTask m_create_softproof_task;
        /// <summary>
        /// Files rows under the job root's _uploaded_files_ folder, DeepZoom entries included,
        /// loaded once by get_file_list. It stays null until then, or when that query returns null.
        /// </summary>
        public List<Ctw_File> m_file_list;  // nullable

        /// <summary>
        /// Cache keyed by parameter name, holding the definition record and the edition's data
        /// record. It is created on the first get or set of a job-ticket parameter. Only parameters
        /// that have a definition are stored, so an unknown name is queried again on every call.
        /// </summary>
        private Dictionary<string, Jobticket_cache_entry> m_jobticket_cache;
        /// <summary>
        /// Edition row whose TJob_ID is this job, found by get_job_edition. A missing edition is
        /// looked up again on each later call that needs it.
        /// </summary>
        public Ctw_Edition m_edition_for_job;
        public Ctw_WorkflowNode m_wn_sp_record;
        public Ctw_WorkflowNode m_wn_csp_record;

        /// <summary>
        /// Parser for the 'print_proof' or 'reco_out' ticket value, built by get_cmdline_parser and
        /// written back by save_command_line.
        /// </summary>
        private Vms_cli m_cmd_line;

        /// <summary>
        /// Process-wide map from attribute InternalName to type ID, shared by all instances and
        /// threads. Entries are only ever added, so a cached ID stays for the life of the process.
        /// </summary>
        private static ConcurrentDictionary<string, int> g_file_attrib_id_map = new ConcurrentDictionary<string, int>();

        public Job_info(NJM_Job p_job, Queue_info p_queue_info)
        {
            // Stores the records as given, without any query. p_queue_info may be null, as
            // create_Job_with_no_queue_info passes it, and then every member that reaches
            // m_queue_info throws NullReferenceException.
            m_job = p_job;
            m_queue_info = p_queue_info;
        }

        public static Job_info create_with_id(int p_job_id, out string p_error_msg)
        {
            p_error_msg = null;

            // ID 0 is rejected before any query, with the same message as a job that cannot be
            // found.
            if (p_job_id == 0)
            {
                p_error_msg = Messages.get_message(134850411);
                return null;
            }

            if (DB.g_db_context == null)
            {
                p_error_msg = Messages.get_message(134853610);
                return null;
            }

            // The find error is handed on by ref so that create_with_job_record can prefix it and
            // return null rather than go on with a null record.
            NJM_Job job_record = DB.g_db_context.Jobs.find_id(p_job_id, out p_error_msg);
            Job_info jip = create_with_job_record(job_record, ref p_error_msg);

            return jip;
        }

        private static Job_info create_with_job_record(NJM_Job p_job_record, ref string p_error_msg)
        {
            // An incoming error takes precedence: it gets a generic prefix and null is returned
            // before the record is even inspected.
            if (!string.IsNullOrEmpty(p_error_msg))
            {
                p_error_msg = Messages.get_message(134850163) + " " + p_error_msg;
                return null;
            }

            if (p_job_record == null)
            {
                p_error_msg = Messages.get_message(134850411);
                return null;
            }

            // A job with no workflow type is looked up as queue 0. When Queue_info.create_with_id
            // returns null, its message is left in p_error_msg for the caller.
            Queue_info qip = Queue_info.create_with_id(p_job_record.m_WorkflowTypeID ?? 0, out p_error_msg);
            if (qip == null)
                return null;

            return new Job_info(p_job_record, qip);
        }

        /// <summary>
        /// Runs the same ID and record checks as create_with_id, but skips the database-context
        /// check and queue resolution. The result has a null m_queue_info, so only members that
        /// read m_job alone can be used on it, such as id, job_name, job_secret, the delete-time
        /// pair, the flag methods and delete_from_db.
        /// </summary>
        public static Job_info create_Job_with_no_queue_info(int p_job_id, out string p_error_msg)
        {
            p_error_msg = null;

            if (p_job_id == 0)
            {
                p_error_msg = Messages.get_message(134850411);
                return null;
            }

            NJM_Job job_record = DB.g_db_context.Jobs.find_id(p_job_id, out p_error_msg);

            if (!string.IsNullOrEmpty(p_error_msg))
            {
                p_error_msg = Messages.get_message(134850163) + " " + p_error_msg;
                return null;
            }

            if (job_record == null)
            {
                p_error_msg = Messages.get_message(134850411);
                return null;
            }

            return new Job_info(job_record, (Queue_info)null);
        }

        public static Job_info create_from_master_file(string p_filename, out string p_error_msg)
        {
            // The WHERE clause matches the job whose JobRootFolder is a prefix of the given path.
            // It compares the first CHAR_LENGTH(JobRootFolder) characters of the quoted file name
            // with the folder, so a root 'X\\J1' matches the name 'X\\J1\\a.pdf'.
            string where_clause = "WHERE LEFT(" + DB.db_quote(p_filename) + ", CHAR_LENGTH(JobRootFolder)) = JobRootFolder";
            NJM_Job job_record = DB.g_db_context.Jobs.find_single(where_clause, out p_error_msg);

            Job_info jip = Job_info.create_with_job_record(job_record, ref p_error_msg);
            return jip;
        }
        // Lookup of current edition object for this job:
        private Ctw_Edition get_job_edition(out string p_error_msg)
        {
            // Only one matching edition row is used. A null result with no error means the job has
            // no edition.
            string where_clause = "WHERE TJob_ID = " + m_job.m_ID + " LIMIT 1";
            Ctw_Edition edition = DB.g_db_context.Editions.find_single(where_clause, out p_error_msg);

            return edition;
        }

        /// <summary>
        /// Picks one of this job's tasks on the given node. Rows are ordered by History ascending
        /// (0 is the current run and repeat_job_ind pushes earlier runs to higher values), then by
        /// Priority descending. With p_previous the query fetches two rows and returns the second,
        /// the run before the newest; with only one row it falls back to that row. Example:
        /// Histories 0, 1 and 2 with p_previous give the History 1 task. A query error or an empty
        /// list returns null.
        /// </summary>
        private Ctw_JobTask get_job_task(int p_workflow_node_id, out string p_error_msg, bool p_previous = false, bool p_prefer_terminated = false)
        {
            // task history and priority needs to be taken into account here
            string where_clause = "WHERE JobID = " + m_job.m_ID + " AND WorkflowNodeID = " + p_workflow_node_id;
            where_clause += " ORDER BY ";
            
            // In SQL the comparison is 1 for terminated rows, and DESC puts them ahead of every
            // other status before History is considered. So this option returns the newest
            // terminated run, even when a newer run has not terminated.
            if (p_prefer_terminated) 
                where_clause += "Status=\"terminated\" DESC, ";

            where_clause += "History ASC, Priority DESC LIMIT " + (p_previous ? "2" : "1");

            List<Ctw_JobTask> task_list = DB.g_db_context.JobTasks.find_list(where_clause, out p_error_msg);
            if (!string.IsNullOrEmpty(p_error_msg))
                return null;

            if (task_list.Count == 0)
                return null;

            if (p_previous && task_list.Count > 1)
                return task_list[1];

            return task_list[0];
        }

        public void emergency_stop(out string p_error_msg)
        {
            p_error_msg = null;

            // The queue node ID comes from m_queue_info, so this needs a job created with queue
            // information.
            if (m_proof_task == null)
                m_proof_task = get_job_task(m_queue_info.m_wn_record.m_ID, out p_error_msg);

            // Only a current (History 0) task that is executing is flagged. Waiting, suspended or
            // finished tasks and older runs are left as they are, and the method returns without
            // an error.
            if (m_proof_task == null || (m_proof_task.m_History != 0 || m_proof_task.m_Status != Db_job_task_status.k_executing))
                return;

            // OR keeps the task's other flag bits. is_emergency_stop_requested reports this bit as
            // 1 for as long as k_kill_request_seen is not also set.
            m_proof_task.m_Flags = m_proof_task.m_Flags | Db_job_task_flags.k_kill_requested;

            DB.g_db_context.JobTasks.update_record(m_proof_task, out p_error_msg);
            return;
        }

        //============================================================================
        // Retrieve workflow node record that is in the same workflow type as the job
        // has been printed on, but uses a different action node.
        //============================================================================
        private static Ctw_WorkflowNode get_other_wn_record(int p_workflow_type_id, string p_internal_name, out string p_error_msg)
        {
            // The node is matched by workflow type and InternalName. Callers here pass 'SOFTPROOF'
            // and 'CREATESOFTPROOF' to reach the sibling nodes of the job's workflow type.
            string where_clause = "WHERE WorkflowTypeID = " + p_workflow_type_id + " AND InternalName = " + DB.db_quote(p_internal_name);
            Ctw_WorkflowNode record = DB.g_db_context.WorkflowNodes.find_single(where_clause, out p_error_msg);
            return record;
        }

        //=========================================================================
        // Get the job ID also called ticket number
        //=========================================================================
        public int id
        {
            get
        {
            return m_job.m_ID;
            }
        }

        //=========================================================================
        // Get the queue (workflow_type ID) on which the job has been printed.
        //=========================================================================
        public int printer_queue_id
        {
            get
        {
            // A job with no workflow type reports 0 here instead of null.
            return m_job.m_WorkflowTypeID ?? 0;
            }
        }

        //=========================================================================
        // Get the queue (workflow_type ID) on which the job has been printed.
        //=========================================================================
        public Queue_info printer_queue
        {
            get
        {
            return m_queue_info;
            }
        }

        //=========================================================================
        // Get the printer (and device) ID on which the job has been printed.
        //=========================================================================
        public int printer_id
        {
            get
            {
                return m_queue_info.printer_id;
            }
        }

        //=========================================================================
        // Check if the given job is printed on a special queue
        // (calibrator or special proof printer) where the job is restricted
        // to this one job.
        // When this is the case, the job can receive different status and looks
        // out slightly different on the web, e.g. in the scatter proof and the
        // images are shown filling up all available space.
        //=========================================================================
        public bool is_special_queue_bound_job
        {
            get
        {
            // True when the workflow type's timer job ID equals this job's ID. The multi_* hold,
            // release and priority helpers skip such jobs, and both scatter-proof time properties
            // return an empty string for any other job.
            if (m_queue_info.m_wt_record.m_WorkflowTimerJobID != m_job.m_ID)
                return false;
            return true;
            }
        }

        //=========================================================================
        // Check if the job is currently active, i.e. the latest task is not
        // terminated.
        //=========================================================================
        public bool get_is_job_active(out string p_error_msg)
        {
            p_error_msg = null;

            // An error from this lookup makes the method return false, and the message reaches the
            // caller.
            if (m_proof_task == null)
                m_proof_task = get_job_task(m_queue_info.m_wn_record.m_ID, out p_error_msg);

            if (!string.IsNullOrEmpty(p_error_msg))
                return false;

            // Older runs (History non-zero) and terminated tasks count as inactive. A current task
            // that is waiting, suspended or executing counts as active.
            if (m_proof_task == null || m_proof_task.m_History != 0 || m_proof_task.m_Status == Db_job_task_status.k_terminated)
                return false;

            return true;
        }

        //=========================================================================
        // Check if the job has been printed on the calibration queue / printer
        // to suppress display of massprint options.
        //=========================================================================
        public bool is_calib_job
        {
            get
        {
            // The comparison with the workflow class name is exact and case-sensitive.
            return m_queue_info.m_wt_record.m_WorkflowClass == "TALNENIX_CT60_CALIBRATOR";
            }
        }

        //=========================================================================
        // Get human readable job name.
        //=========================================================================
        public string job_name
        {
            get
        {
            // Only null falls back to m_Name, so an empty display name is returned as it is.
            if (m_job.m_DisplayName == null)
                return m_job.m_Name;
            return m_job.m_DisplayName;
            }
        }

        //=========================================================================
        // The job status is derived from the terminating job tasks, so search the
        // latest job task.
        //=========================================================================
        public string job_status
        {
            get
        { 
            // Yields one of 'done', 'warning', 'error', 'executing', 'hold' or 'wait', as mapped
            // by job_status_from_job_task.
            string error_msg = null;

            if (m_proof_task == null)
                m_proof_task = get_job_task(m_queue_info.m_wn_record.m_ID, out error_msg);

            // If the task lookup fails or finds nothing, "error" is returned and the database
            // message is dropped. The can_* members below build on this string.
            if (m_proof_task != null)
                return job_status_from_job_task(m_proof_task);
            else
                return "error";
        }
        }

        //=========================================================================
        // Get job secret (used to protect certain resources from being accessed
        // from outside)
        //=========================================================================
        public string job_secret
        {
            get
        {
            // Builds 'ID,createtime,workflowtypeID' and hashes it with Encrypt.md5_string, so job
            // 42 on type 7 hashes '42,<time>,7'. The time is formatted with the invariant culture,
            // so the secret does not vary with server locale. A null workflow type adds an empty
            // field, as in '42,<time>,'.
            string[] secret_components = new string[]
        { 
          ""+m_job.m_ID,
          ","+m_job.m_CreateTime.ToString("yyyy/MM/ss-HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture),
          ","+m_job.m_WorkflowTypeID,
        };
            string secret = secret_components[0] + secret_components[1] + secret_components[2];

            string err;
            // The lookup error is ignored. When the site parameter is null the secret just has no
            // site part, and when it is set ',site' is appended before hashing.
            string site = System_info.get_system_parameter("SITE_IDENT_INTERN", out err);
            if (site != null)
                secret = secret + "," + site;

            return Dorvotro.Encrypt.md5_string(secret);
        }
        }

        //=========================================================================
        // Get item secret (getting protected reosures, e.g. for PDF secret)
        //=========================================================================
        public string get_item_secret(string p_item)
        {
            // Hashes the item's last two characters, then the job ID, then the whole item: item
            // 'page01.pdf' on job 42 hashes 'df42page01.pdf'. An item shorter than two characters
            // makes Substring throw ArgumentOutOfRangeException.
            string hash_index_val = p_item.Substring(p_item.Length - 2);
            string pre_hash = hash_index_val + id + p_item;
            string secret_result = Dorvotro.Encrypt.md5_string(pre_hash); 
            return secret_result;
        }

        /// <summary>
        /// Hold and release act only through the current task's priority class. Hold sets k_idle.
        /// Release lifts a k_idle task to the job's own class, or to k_normal when the job itself
        /// is idle. Example: job class k_high and task k_idle give k_high on release, while job
        /// class k_idle gives k_normal. A task already in the wanted state is not written, and a
        /// missing task makes both a silent no-op.
        /// </summary>
        private void set_job_release_status(bool p_do_release, out string p_error_msg)
        {
            p_error_msg = null;

            if (m_proof_task == null)
                m_proof_task = get_job_task(m_queue_info.m_wn_record.m_ID, out p_error_msg);

            if (m_proof_task != null)
            {
                if (p_do_release && m_proof_task.m_PrioClass == Db_job_prio_class.k_idle)
                {
                    m_proof_task.m_PrioClass = m_job.m_PrioClass == Db_job_prio_class.k_idle ? Db_job_prio_class.k_normal : m_job.m_PrioClass;
                    DB.g_db_context.JobTasks.update_record(m_proof_task, out p_error_msg);
                }

                if (!p_do_release && m_proof_task.m_PrioClass != Db_job_prio_class.k_idle)
                {
                    m_proof_task.m_PrioClass = Db_job_prio_class.k_idle;
                    DB.g_db_context.JobTasks.update_record(m_proof_task, out p_error_msg);
                }
            }
        }

        private static void set_multi_job_release_status(List<int> p_selected_ids, bool p_do_release, out string p_error_msg)
        {
            p_error_msg = null;

            // A job that fails to load is skipped and its message dropped, and so is a queue-bound
            // job. The first update error stops the loop and is returned, so earlier IDs stay
            // changed and later ones are untouched.
            foreach (int job_id in p_selected_ids)
            {
                string create_error_msg;
                Job_info jip = Job_info.create_with_id(job_id, out create_error_msg);
                if (jip == null)
                    continue;
                if (jip.is_special_queue_bound_job)
                    continue;

                jip.set_job_release_status(p_do_release, out p_error_msg);
                if (!string.IsNullOrEmpty(p_error_msg))
                    break;
            }
        }

        public void hold_job(out string p_error_msg)
        {
            set_job_release_status(false, out p_error_msg);
        }

        public static void multi_hold_job(List<int> p_selected_ids, out string p_error_msg)
        {
            set_multi_job_release_status(p_selected_ids, false, out p_error_msg);
        }

        public void release_job(out string p_error_msg)
        {
            set_job_release_status(true, out p_error_msg);
        }

        public static void multi_release_job(List<int> p_selected_ids, out string p_error_msg)
        {
            set_multi_job_release_status(p_selected_ids, true, out p_error_msg);
        }

        /// <summary>
        /// Moves the current task one step along low, below_normal, normal, above_normal, high,
        /// urgent. A positive direction steps up, while zero or negative steps down. The ends
        /// clamp: low stays low going down and urgent stays urgent going up. Example: k_normal with
        /// -1 gives k_below_normal, and k_urgent with +1 is not written.
        /// </summary>
        public void change_job_prio_class(int p_direction, out string p_error_msg)
        {
            p_error_msg = null;

            if (m_proof_task == null)
                m_proof_task = get_job_task(m_queue_info.m_wn_record.m_ID, out p_error_msg);

            // Idle (held) tasks are left alone, so a held job has to be released before its class
            // can change.
            if (m_proof_task == null || m_proof_task.m_PrioClass == Db_job_prio_class.k_idle)
                return;

            // Values that no case matches keep their class, and the equality check below then
            // skips the write.
            Db_job_prio_class new_class = m_proof_task.m_PrioClass;

            switch (m_proof_task.m_PrioClass)
            {
                case Db_job_prio_class.k_low:
                    new_class = p_direction <= 0 ? Db_job_prio_class.k_low : Db_job_prio_class.k_below_normal;
                    break;
                case Db_job_prio_class.k_below_normal:
                    new_class = p_direction <= 0 ? Db_job_prio_class.k_low : Db_job_prio_class.k_normal;
                    break;
                case Db_job_prio_class.k_normal:
                    new_class = p_direction <= 0 ? Db_job_prio_class.k_below_normal : Db_job_prio_class.k_above_normal;
                    break;
                case Db_job_prio_class.k_above_normal:
                    new_class = p_direction <= 0 ? Db_job_prio_class.k_normal : Db_job_prio_class.k_high;
                    break;
                case Db_job_prio_class.k_high:
                    new_class = p_direction <= 0 ? Db_job_prio_class.k_above_normal : Db_job_prio_class.k_urgent;
                    break;
                case Db_job_prio_class.k_urgent:
                    new_class = p_direction <= 0 ? Db_job_prio_class.k_high : Db_job_prio_class.k_urgent;
                    break;
            }

            if (new_class == m_proof_task.m_PrioClass)
                return;

            m_proof_task.m_PrioClass = new_class;
            DB.g_db_context.JobTasks.update_record(m_proof_task, out p_error_msg);
        }

        public static void multi_change_job_prio_class(List<int> p_selected_ids, int p_direction, out string p_error_msg)
        {
            p_error_msg = null;
            // Uses the same skip and stop rules as set_multi_job_release_status.
            foreach (int job_id in p_selected_ids)
            {
                string create_error_msg;
                Job_info jip = Job_info.create_with_id(job_id, out create_error_msg);
                if (jip == null)
                    continue;
                if (jip.is_special_queue_bound_job)
                    continue;

                jip.change_job_prio_class(p_direction, out p_error_msg);
                if (!string.IsNullOrEmpty(p_error_msg))
                    break;
            }
        }

    public string last_scatter_form_status
    {
        get
    {
      string error_mesg;
      string p_scat_prf_queue;
      string state;
      // When the SCATTER_PROOF_QUEUE_MEMBER value starts with 'LAST_PREFLIGHT_LOG_ID=', the number
      // after it is a lower bound for action-log IDs. The newest MSG_LOG_VHFSVR_ACTION_END row
      // above it for this job and queue node decides the state. Example:
      // 'LAST_PREFLIGHT_LOG_ID=500' considers rows 501 and up.
      p_scat_prf_queue = get_jobticket_param("SCATTER_PROOF_QUEUE_MEMBER", out error_mesg);
      if (!string.IsNullOrEmpty(p_scat_prf_queue))
      {
        string last_pghts_id_tag = "LAST_PREFLIGHT_LOG_ID=";

        if(p_scat_prf_queue.StartsWith(last_pghts_id_tag))
        {
          int q_last_prf_log_id;
          // A tail that does not parse leaves 0, so every ACTION_END row of the node qualifies.
          int.TryParse(p_scat_prf_queue.Substring(last_pghts_id_tag.Length), out q_last_prf_log_id);

          string sql_p_log = "WHERE JobID = " + m_job.m_ID +
                " AND WorkflowNodeID = " + m_queue_info.m_wn_record.m_ID +
                " AND ID > " + q_last_prf_log_id +
                " AND MsgName = " + DB.db_quote("MSG_LOG_VHFSVR_ACTION_END") +
                " ORDER BY ID DESC LIMIT 1";

          List<Ctw_ActionLog> job_tasks = DB.g_db_context.ActionLogs.find_list(sql_p_log, out error_mesg);
          if (job_tasks != null && job_tasks.Count!=0)
          {
            // Severity bits are checked from most to least severe. A row with both warning and
            // error bits therefore gives 'error', and one with neither gives 'done'.
            if ((job_tasks[0].m_Severity & Db_job_task_severity.k_fatal) != 0)
              state = "error";
            else if ((job_tasks[0].m_Severity & Db_job_task_severity.k_error) != 0)
              state = "error";
            else if ((job_tasks[0].m_Severity & Db_job_task_severity.k_warning) != 0)
              state = "warning";
            else
              state = "done";

            return state;
          }
        }
      }

      // find last task status - used for repeat jobs
      Ctw_JobTask last_job_task = get_job_task(m_queue_info.m_wn_record.m_ID, out error_mesg, true, false);
      if (last_job_task != null)
      {
        state = job_status_from_job_task(last_job_task);
      }
      else
        state = "error";

      return state;
        }
    }

    private static string job_status_from_job_task(Ctw_JobTask p_job_task)
    {
      string state;
      // Older runs and terminated tasks are graded only by their severity bits, most severe first,
      // so fatal or error gives 'error' and warning gives 'warning'.
      if (p_job_task.m_History != 0 || p_job_task.m_Status == Db_job_task_status.k_terminated)
      {
        if ((p_job_task.m_Severity & Db_job_task_severity.k_fatal) != 0)
          state = "error";
        else if ((p_job_task.m_Severity & Db_job_task_severity.k_error) != 0)
          state = "error";
        else if ((p_job_task.m_Severity & Db_job_task_severity.k_warning) != 0)
          state = "warning";
        else
          state = "done";
      }
      else
      {
        // Current unfinished tasks are graded by status. Executing gives 'executing' and suspended
        // gives 'hold'. Any other status gives 'hold' when the class is idle, as after hold_job,
        // and 'wait' otherwise.
        switch (p_job_task.m_Status)
        {
          case Db_job_task_status.k_executing:
            state = "executing";
            break;
          case Db_job_task_status.k_suspended:
            state = "hold";
            break;
          default:
            state = p_job_task.m_PrioClass == Db_job_prio_class.k_idle ? "hold" : "wait";
            break;
        }
      }
      return state;
    }

    // Get any jobticket's (rich_client_job_setting) parameter:
    public string get_jobticket_param(string p_param_name, out string p_error_msg)
    {
      // Resolves a value in two steps: the definition record for the queue's workflow and the
      // edition's data record. The data value wins, and a null value falls back to the
      // definition's default. Returns null with no error when the job has no edition or the queue
      // defines no such parameter.
      p_error_msg = null;

      string param_value = null;

      Jobticket_cache_entry cache_entry = null;
      if (m_jobticket_cache != null)
      {
        // A cache hit returns without touching the database. With a null data record it returns
        // the default until set_jobticket_param fills that record in place.
        if (m_jobticket_cache.TryGetValue(p_param_name, out cache_entry))
        {
          if (cache_entry.m_param_data != null)
            param_value = cache_entry.m_param_data.m_Value;

          if (param_value == null && cache_entry.m_param_name != null)
            param_value = cache_entry.m_param_name.m_DefaultValue;

          return param_value;
        }
      }
      else
        m_jobticket_cache = new Dictionary<string, Jobticket_cache_entry>();

      if (m_edition_for_job == null)
      {
        m_edition_for_job = get_job_edition(out p_error_msg);
      }


      Ctw_ParameterName param_name_record = null;
      Ctw_ParameterData param_data_record = null;
      // Without an edition the definition is never looked up, so nothing is cached for such a job.
      if (m_edition_for_job != null && string.IsNullOrEmpty(p_error_msg))
      { 
        // param_name_record = "special" parameter folders belonging to the workflow type:
        param_name_record = m_queue_info.get_queue_param_name_record(p_param_name, out p_error_msg);
      }

      // param_data_record = "final" parameters (queue special parameters being edited on current edition):
      if (param_name_record != null && string.IsNullOrEmpty(p_error_msg))
      {
        param_data_record = System_info.get_parameter_data_record(m_edition_for_job.m_ID, param_name_record.m_ID, out p_error_msg);
      }

      // An error from any step suppresses the value, so a failed data lookup returns null even
      // when the definition was read.
      if (string.IsNullOrEmpty(p_error_msg))
      {
        if (param_data_record != null)
          param_value = param_data_record.m_Value;

        if (param_value == null && param_name_record != null)
          param_value = param_name_record.m_DefaultValue;
      }
      
      // Every parameter with a definition is cached, even when it has no data record yet, so that
      // set_jobticket_param can create that record.
      if (param_name_record != null && string.IsNullOrEmpty(p_error_msg))
        m_jobticket_cache[p_param_name] = new Jobticket_cache_entry(param_name_record, param_data_record);

      return param_value;
    }

    // Set any jobticket's (rich_client_job_setting) parameter: (does not create DB entry in ParameterData when doesn't exist)
    public Ctw_ParameterData set_jobticket_parameter_from_queue(string p_param_name, Job_ticket_collection p_new_jt_values, out string p_error_msg)
    {
      // Creates a data record for this edition holding the value that p_new_jt_values gives for
      // p_param_name. The definition's default is used when the collection is null or lacks the
      // key. The new record replaces any earlier cache entry. Returns null when the parameter is
      // undefined, the edition is missing or System_info.create_parameter_data_record returns
      // null.
      Ctw_ParameterName param_name = m_queue_info.get_queue_param_name_record(p_param_name, out p_error_msg);
      if (param_name == null)
      {
        return null;
      }

      if (m_edition_for_job == null)
      {
        m_edition_for_job = get_job_edition(out p_error_msg);
      }

      // if job who's edition needs to be updated doesn't exist, return null
      if (m_edition_for_job == null)
      {
        return null;
      }

      string param_name_value = param_name.m_DefaultValue;
      
      if (p_new_jt_values != null && p_new_jt_values.ContainsKey(p_param_name)) // contains the key of requested param name
      {
        param_name_value = p_new_jt_values[p_param_name];  
      }
      
      Ctw_ParameterData param_data = System_info.create_parameter_data_record(m_edition_for_job.m_ID, param_name.m_ID, param_name_value, out p_error_msg);
      if(param_data == null)
      { 
        return null;
      }
      
      if (m_jobticket_cache == null) 
        m_jobticket_cache = new Dictionary<string, Jobticket_cache_entry>();

      m_jobticket_cache[p_param_name] = new Jobticket_cache_entry(param_name, param_data);
      
      return param_data;
    }

    //  sets a jobticket through methods containing only parameter name and value, don't use when trying to change queue jobticket specific: use set_jobticket_param_by_list w/ value as dictionary list or set_jobticket_parameter_from_queue
    public void set_jobticket_param(string p_param_name, string p_new_value, out string p_error_msg)
    {
      // Called for its side effect: it loads the definition and data records into the cache, where
      // the lookup below finds them. Any error it reports stays in p_error_msg.
      get_jobticket_param(p_param_name, out p_error_msg);

      Jobticket_cache_entry cache_entry = null;
      if (m_jobticket_cache != null && m_jobticket_cache.TryGetValue(p_param_name, out cache_entry))
      {
      }

      // When no cache entry exists, which happens when the parameter has no definition,
      // nothing is written and no error is reported.
      if (cache_entry != null)
      {
        // A cache entry exists only if m_edition_for_job was non-null when it was stored, and the
        // create branch below relies on that edition.
        if (cache_entry.m_param_data != null)
        {
          // Writes only when the value differs: setting CT60_PROOF_COPIES to '2' while it holds
          // '2' leaves the database untouched. A changed record is written through
          // ParameterDatas.insert_record.
          if (cache_entry.m_param_data.m_Value != p_new_value)
          {
            cache_entry.m_param_data.m_Value = p_new_value;
            cache_entry.m_param_data.m_Log = 0; // not sure if modifications log will be needed as an option?

            DB.g_db_context.ParameterDatas.insert_record(cache_entry.m_param_data, out p_error_msg);
          }
        }
        else if (cache_entry.m_param_name != null)
        {
           // Without a data record a new one is created for the edition and kept in the same cache
           // entry, so the next get returns it.
           cache_entry.m_param_data = System_info.create_parameter_data_record(m_edition_for_job.m_ID, cache_entry.m_param_name.m_ID, p_new_value, out p_error_msg);
        }
      }
    }

    public void set_jobticket_param_by_list(Job_ticket_collection p_list, out string p_error_msg)
    {
      p_error_msg = null;
      // Stops at the first error, and the parameters written before it stay written. Undefined
      // names pass without error.
      foreach (KeyValuePair<string, string> pair in p_list)
      {
        set_jobticket_param(pair.Key, pair.Value, out p_error_msg);
        if (!string.IsNullOrEmpty(p_error_msg))
          return;
      }
    }

    // sets special case jobticket parameter from job ID when they are not present in the edition's ParameterFolder/queue (needed for AP to work for some reason)
    public static bool set_special_jobticket_param(int p_job_id, string p_param_name, string p_new_value, out string p_error_msg)
    {
      Ctw_ParameterName param_name;
      Ctw_ParameterData param_data;

      Ctw_Edition job_edition;
      Ctw_WorkflowType job_wt;

      // Works from a job ID alone and bypasses Queue_info. The definition is found by the workflow
      // type's class name, and nothing is cached on any instance.
      NJM_Job job_record = DB.g_db_context.Jobs.find_id(p_job_id, out p_error_msg);

      // Returns false when the job, its workflow type, its edition or the definition is missing.
      // Past that point it returns true even if creating or writing the data record left a message
      // in p_error_msg, so callers should check the message as well.
      if (job_record == null || job_record.m_WorkflowTypeID == null)
      {
        return false;
      }

      job_wt = DB.g_db_context.WorkflowTypes.find_id((int)job_record.m_WorkflowTypeID, out p_error_msg);
      if (job_wt == null)
      {
        return false;
      }

      job_edition = DB.g_db_context.Editions.find_single("WHERE TJob_ID = " + p_job_id + " LIMIT 1", out p_error_msg);
      if (job_edition == null)
      {
        return false;
      }

      param_name = System_info.get_parameter_name_record(job_wt.m_WorkflowClass, p_param_name, out p_error_msg);
      if (param_name == null)
      {
        return false;
      }

      param_data = System_info.get_parameter_data_record(job_edition.m_ID, param_name.m_ID, out p_error_msg);

      if (param_data == null)
      {
        param_data = System_info.create_parameter_data_record(job_edition.m_ID, param_name.m_ID, p_new_value, out p_error_msg);
      }
      else
      {
        param_data.m_Value = p_new_value;
        param_data.m_Log = 0; // not sure if modifications log will be needed as an option?   
        DB.g_db_context.ParameterDatas.insert_record(param_data, out p_error_msg);
      }

      return true;
    }

    public void get_delete_after_times(out int p_delete_success_after_seconds, out int p_delete_error_after_seconds,
    out bool p_del_on_success_is_specified, out bool p_del_on_error_is_specified)
    {
      // Each nullable column becomes a flag and a value. Null gives false and 0, so a stored 0 and
      // an unset value differ only in the flag.
      p_del_on_success_is_specified = m_job.m_Delete_Success_AfterSeconds != null;
      p_delete_success_after_seconds = m_job.m_Delete_Success_AfterSeconds != null ?  (int)m_job.m_Delete_Success_AfterSeconds : 0;
      
      p_del_on_error_is_specified = m_job.m_Delete_Error_AfterSeconds != null;
      p_delete_error_after_seconds = m_job.m_Delete_Error_AfterSeconds != null ?  (int)m_job.m_Delete_Error_AfterSeconds : 0;
    }

    public void set_delete_after_times(int p_delete_success_after_seconds, int p_delete_error_after_seconds,
    bool p_del_on_success_is_specified, bool p_del_on_error_is_specified, out string p_error_msg)
    {
      // A false flag stores null whatever the seconds argument holds. Both columns are then saved
      // in one update of the job row.
      if (p_del_on_success_is_specified)
        m_job.m_Delete_Success_AfterSeconds = p_delete_success_after_seconds;
      else
        m_job.m_Delete_Success_AfterSeconds = null;

      if (p_del_on_error_is_specified)
        m_job.m_Delete_Error_AfterSeconds = p_delete_error_after_seconds;
      else
        m_job.m_Delete_Error_AfterSeconds = null;

      DB.g_db_context.Jobs.update_record(m_job, out p_error_msg);
    }

    //==========================================================================
    // Release suspended print tasks (called when soft proof was approved).
    //==========================================================================
    public void release_suspended_tasks(int p_logged_on_user_id)
    {
      // FROM PHP-IMPLEMENTATION: This resets any user confirmation tasks and should be done only when started by a user action.
      // This happens e.g. by the softproof workflow or certification workflow.

      int logged_on_user_id = p_logged_on_user_id != 0 ? p_logged_on_user_id : 1;

      // The raw UPDATE moves every current (History 0) suspended task of the job back to waiting
      // in one statement, whatever node it is on. Its outcome is not reported. The priority class
      // is left as it is, so a task idled by suspend_and_idle_job_and_tasks stays idle.
      string where_clause;
      where_clause = "UPDATE TJobTask SET Status=\"waiting\", StatusModifyTime=NOW(), StatusModifyUserID=" + logged_on_user_id;
      where_clause += " WHERE JobID=" + m_job.m_ID + " AND Status=\"suspended\" AND History=0";
      DB.g_db_context.simple_non_query(where_clause);
    }

    // Get the first or latest softproof job task (needed by all queue providers)
    private Ctw_JobTask get_softproof_job_task(out string p_error_msg)
    {
      p_error_msg = null;
      
      // The workflow type ID is cast from a nullable, so a job with no type throws
      // InvalidOperationException here. The node and the task are each cached once found. With
      // both cached, p_error_msg stays null.
      if (m_wn_sp_record == null)
        m_wn_sp_record = get_other_wn_record((int)m_job.m_WorkflowTypeID, "SOFTPROOF", out p_error_msg);
      
      if (m_wn_sp_record != null && m_softproof_task == null)
        m_softproof_task = get_job_task(m_wn_sp_record.m_ID, out p_error_msg);
      
      return m_softproof_task;
    }

    private Ctw_JobTask get_create_softproof_job_task(out string p_error_msg)
    {
      p_error_msg = null;
      
      // Same caching and cast rule as get_softproof_job_task, applied to the CREATESOFTPROOF node.
      if (m_wn_csp_record == null)
        m_wn_csp_record = get_other_wn_record((int)m_job.m_WorkflowTypeID, "CREATESOFTPROOF", out p_error_msg);
      
      if (m_wn_csp_record != null && m_create_softproof_task == null)
        m_create_softproof_task = get_job_task(m_wn_csp_record.m_ID, out p_error_msg);
      
      return m_create_softproof_task;
    }

    public string job_softproof_status
    {
        get
    {
      string error_msg;

      // Find out whether the job needs a softproof (option CGATS.21 file upload in job ticket)
      if (get_jobticket_param("CT60_GENERATE_SOFTPROOF",out error_msg) != "1")
        return "none";

      get_softproof_job_task(out error_msg);
      if (m_softproof_task != null)
      {
        string softproof_approval = get_jobticket_param("softproof_approval3", out error_msg);
        // A null approval is treated like an empty one and reads as 'available'. Unknown values
        // are logged and give 'none'.
        if(softproof_approval == null)
          softproof_approval = "";

        switch (softproof_approval)
        {
          case "":
            return "available";

          case "reject":				// sets tab style as red
            return "rejected";

          case "release":				// sets tab style to default
            return "approved";

          case "release_but":		    // sets tab style to yellow
            return "critical";

          default:
            Logger.trigger_error("unknown status: softproof_approval3='" + softproof_approval + "'", 512);
            return "none";
        }
      }

      // This check sees the SOFTPROOF lookup error only when no task was found, because a found
      // task already returned above.
      if (!string.IsNullOrEmpty(error_msg))
        return "error";

      get_create_softproof_job_task(out error_msg);
      if (!string.IsNullOrEmpty(error_msg))
        return "error";

      if (m_create_softproof_task == null)
        return "creating";
        
      if (m_create_softproof_task.m_Status != Db_job_task_status.k_terminated)
        return "creating";
      
      return "failure";
    }
    }

    public string get_softproof_file_name(out string p_error_msg)
    {
      // The softproof file name is the SOFTPROOF task's TaskIdent, and null when that task is
      // missing.
      get_softproof_job_task(out p_error_msg);
      if(m_softproof_task == null)
        return  null;
        
      return m_softproof_task.m_TaskIdent;
    }

    //=======================================================================
    // Return a reference to a proof certificate's image, gamut and score
    // information. Returns null in case of any error.
    //=======================================================================
    public Certification_info get_job_proof_certificate(out string p_error_msg)
    {
      return Certification_info.create_with_job_id(m_job.m_ID, out p_error_msg);
    }

    public string job_certification_status
    {
        get
    {
      // Find out whether the job needs a certification (option CGATS.21 file upload in job ticket)
      string error_message;
      // A CT60_CERTIFY_JOB value other than '1', null included, gives 'none'.
      string last_param_value = get_jobticket_param("CT60_CERTIFY_JOB", out error_message);

      if (last_param_value != "1")
        return "none";

      // Check whether the job is already certified:
      Certification_info proof_cert = get_job_proof_certificate(out error_message);
      if (!string.IsNullOrEmpty(error_message))
        return "error";

      float? cert_score;
      // Certificate states map as missing to waiting, inside to approved, warning to critical and
      // outside to rejected. Anything else is logged below and gives 'none'.
      string oldStyle = proof_cert.get_certificate_status(out error_message, out cert_score);
      switch (oldStyle)
      {
        case "missing":
          return "waiting";

        case "inside":
          return "approved";

        case "warning":
          return "critical";

        case "outside":
          return "rejected";
      }

      Logger.trigger_error("unexpected certification status " + oldStyle, 512);
      return "none";
    }
    }

    public int job_progress
    {
        get
    {
      string error_msg = null;

      if (m_proof_task == null)
        m_proof_task = get_job_task(m_queue_info.m_wn_record.m_ID, out error_msg);

      // A missing task or a null percentage gives 0 instead of an error.
      if (m_proof_task != null && m_proof_task.m_PercentDone != null)
      {
        return (int)m_proof_task.m_PercentDone;
      }
      
      return 0;
    }
    }

    public bool is_scatter_queue_member
    {
        get
    {
      string error_msg = null;
      // A null list, as on a lookup error, counts as not a member, and the error text is dropped.
      List<int> pending_jobs = m_queue_info.get_scatter_proof_pending_job_ids(out error_msg);
      if (pending_jobs == null)
        return false;
      
      return pending_jobs.Contains(m_job.m_ID);
    }
    }

    public string job_scatter_proof_status
    {
        get
    {
      string job_scatter_proof_status, message, ticket_val;
      ticket_val = get_jobticket_param("SCATTER_PROOF_QUEUE_MEMBER", out message);
      if (ticket_val != null)
      {
        // Everything after 'PROOF_STATUS=' up to the end of the value is taken as the status.
        // 'X;PROOF_STATUS=success' gives 'done', but 'PROOF_STATUS=success;X' leaves 'success;X',
        // which is logged and read as 'wait'.
        int idx = ticket_val.IndexOf("PROOF_STATUS=");
        if (idx >= 0)
        {
          // 13 is the length of 'PROOF_STATUS='.
          message = ticket_val.Substring(idx + 13);
          switch(message)
          {
            case "success":
              job_scatter_proof_status = "done";
              break;
            case "warning":
              job_scatter_proof_status = "warning";
              break;
            default:
              job_scatter_proof_status = "wait";
              Logger.trigger_error("Unexpected PROOF_STATUS: '" + message + "'", 512);
              break;
          }
        }
        else
          job_scatter_proof_status = "wait";
      }
      else
        job_scatter_proof_status = "wait";
      
      return job_scatter_proof_status;
    }
    }

    public int is_emergency_stop_requested
    {
        get
    {
      string error_msg = null;
      if (m_proof_task == null)
        m_proof_task = get_job_task(m_queue_info.m_wn_record.m_ID, out error_msg);

      // Only an executing current task can report a non-zero value. The seen bit is tested first,
      // so a task with both flags reports 2.
      if (m_proof_task != null && m_proof_task.m_History == 0 && m_proof_task.m_Status == Db_job_task_status.k_executing)
      {
        if ((m_proof_task.m_Flags & Db_job_task_flags.k_kill_request_seen) != 0)
          return 2;

        if ((m_proof_task.m_Flags & Db_job_task_flags.k_kill_requested) != 0)
          return 1;
      }
      return 0;
    }
    }

    public string last_scatter_proof_time
    {
        get
        {
          // Only queue-bound jobs show a time. Any other job gets an empty string.
          if (!is_special_queue_bound_job)
        return "";

      string where_clause =
      "WHERE JobID = " + m_job.m_ID + " AND WorkflowNodeID = " + m_queue_info.m_wn_record.m_ID;

      string error_msg;
      Ctw_JobTimer job_timer = DB.g_db_context.JobTimers.find_single(where_clause, out error_msg);

      DateTime? proof_start_time;
      // The job's own timer row for the queue node is preferred. Without one, the node's timer
      // timestamp is used, and with neither the result is an empty string.
      if (job_timer != null)
        proof_start_time = job_timer.m_TimerTimestamp;
      else
        proof_start_time = m_queue_info.m_wn_record.m_TimerTimestamp;

      if (proof_start_time == null)
        return "";

      DateTime proof_start_time_value = (DateTime)proof_start_time;
      // The pattern comes from the message table and is applied with the invariant culture.
      return proof_start_time_value.ToString(Messages.get_message(134848875), CultureInfo.InvariantCulture);
        }
    }

    //============================================================================================
    // Get a custom flag value which is not part of the static database record nor a parameter
    // declared by the queue parameter module.
    //============================================================================================
    public string get_flag(string p_name, string p_default_value)
    {
      // A missing row or a lookup error returns the default. A row whose Value is null returns
      // null, not the default.
      string where_clause = "WHERE JobID=" + m_job.m_ID + " AND Name= " + DB.db_quote(p_name);
      string error_msg;
      Ctw_JobFlags flag_record = DB.g_db_context.JobFlags.find_single(where_clause, out error_msg);
      if (flag_record == null)
        return p_default_value;

      return flag_record.m_Value;
    }

    //============================================================================================
    // Store a custom flag value which is not part of the static database record nor a parameter
    // declared by the queue parameter module.
    //============================================================================================
    public bool set_flag(string p_name, string p_value)
    {
      // Builds a row keyed by job and name and passes 'Value' to add_record. The error text is
      // dropped, and only the boolean result is returned.
      Ctw_JobFlags flag_record = new Ctw_JobFlags();
      flag_record.m_JobID = m_job.m_ID;
      flag_record.m_Name = p_name;
      flag_record.m_Value = p_value;
      string error_msg;
      bool result = DB.g_db_context.JobFlags.add_record(flag_record, "Value", out error_msg);
      return result;
    }

    public string get_and_set_flag(string p_name, string p_default_value, string p_new_value)
    {
      // Returns the value held before the write, or the default when there was none. The write's
      // result is ignored.
      string old_value = get_flag(p_name, p_default_value);
      set_flag(p_name, p_new_value);
      return old_value;
    }

    public string next_scatter_proof_time
    {
        get
        {
          // A time is shown only when every check holds. The job must be queue-bound. Its current
          // task must come from the timer, be waiting or executing, and not be idle. Neither of
          // the two low bits of QueueIsHeld may be set, and an interval must exist.
          if (!is_special_queue_bound_job)
        return "";

      string error_msg = null;
      if (m_proof_task == null)
        m_proof_task = get_job_task(m_queue_info.m_wn_record.m_ID, out error_msg);

      if (m_proof_task == null)
        return "";

      if (m_proof_task.m_IssuedBy != Db_job_task_issued_by.k_time || m_proof_task.m_History != 0)
        return "";

      if (m_proof_task.m_Status != Db_job_task_status.k_executing && m_proof_task.m_Status != Db_job_task_status.k_waiting)
        return "";

      if (m_proof_task.m_PrioClass == Db_job_prio_class.k_idle)
        return "";

      if ((m_queue_info.m_wn_record.m_QueueIsHeld & 3) != 0
          || m_queue_info.m_wn_record.m_TimerIntervalSeconds == null )
        return "";

      // The next time is the node's timer timestamp, or the task's creation time without one, plus
      // the interval. A timestamp of 10:00:00 with 900 seconds gives 10:15:00.
      DateTime start_time;
      if (m_queue_info.m_wn_record.m_TimerTimestamp != null)
        start_time = (DateTime)m_queue_info.m_wn_record.m_TimerTimestamp;
      else
        start_time = m_proof_task.m_CreateTime;

      DateTime proof_start_time = start_time + new TimeSpan(0, 0, (int)m_queue_info.m_wn_record.m_TimerIntervalSeconds);
      return proof_start_time.ToString(Messages.get_message(134848875), CultureInfo.InvariantCulture);
    }
    }

    private List<Ctw_File> get_file_list(out string p_error_msg)
    {
      List<Ctw_File> file_list;
      string where_clause;
      // Builds a LIKE pattern from the job root's _uploaded_files_ path plus '*' through
      // DB.db_quote_for_like, then quotes it for SQL. The matched rows include DeepZoom entries,
      // which callers drop by looking for '\\.DeepZoom\\' in the name.
      string like_term = DB.db_quote_for_like(m_job.m_JobRootFolder + "\\_uploaded_files_\\*");
      where_clause = "WHERE Name LIKE " + DB.db_quote(like_term);
      file_list = DB.g_db_context.Files.find_list(where_clause, out p_error_msg);
      return file_list;
    }

    public string get_deep_zoom_image_folder(string p_view_name)
    {
      // Only builds the path, with backslash separators, and does not check that it exists. The
      // .xml descriptor and the .log file sit next to this folder under the same name.
      return m_job.m_JobRootFolder + "\\_uploaded_files_\\V1\\.DeepZoom\\" + p_view_name;
    }

    public Dz_image_info get_deep_zoom_image_info(string p_view_name)
    {
      Dz_image_info dzinfo = null;
      string deepzoom_folder_name = get_deep_zoom_image_folder(p_view_name);
      string deepzoom_data_file_name = deepzoom_folder_name + ".xml";
      // Both the folder and '<folder>.xml' must exist, or the result is null.
      if (deepzoom_folder_name == null || !Directory.Exists(deepzoom_folder_name) || !File.Exists(deepzoom_data_file_name))
        return null;

      var xml = new Xml_doc();
      string error_msg;
      if (xml.parse_file_to_xml_doc(deepzoom_data_file_name, out error_msg))
      { 
        // Example: <Image xmlns="http://schemas.microsoft.com/deepzoom/2008" TileSize="512" Overlap="0" Format="jpg">
        Xml_node img_node = xml.root;
        // A root element other than Image gives null without logging, while a parse failure is
        // logged below and also gives null.
        if (img_node.name == "Image")
        {
          dzinfo = new Dz_image_info();
          dzinfo.m_dz_image_folder = deepzoom_folder_name;
          // TryParse leaves 0 in a field whose attribute is missing or not a number, and the same
          // holds for Width and Height.
          int.TryParse(img_node.find_attr("TileSize"), out dzinfo.m_tile_size);
          int.TryParse(img_node.find_attr("Overlap"), out dzinfo.m_overlap);
          // Example: <Size Width="2384" Height="3370"/>
          for (int i = 0; i < img_node.num_nodes(); ++i)
          {
            Xml_node n = img_node.get_child(i);
            if (n.name == "Size")
            {
              int.TryParse(n.find_attr("Width"), out dzinfo.m_width);
              int.TryParse(n.find_attr("Height"), out dzinfo.m_height);
            }
            else if (n.name == "ArrayOfSeparation")
            {
              // Example: <Separation Name=\"Full Color\" CMYK_C=\"0\" CMYK_M=\"0\" CMYK_Y=\"0\" CMYK_K=\"0\"/>
              dzinfo.m_separations = new List<Image_separation>();
              for (int j = 0; j < n.num_nodes(); ++j)
              {
                Xml_node sn = n.get_child(j);
                if (sn.name == "Separation")
                {
                  Image_separation sep_info = new Image_separation();
                  sep_info.m_name = sn.find_attr("Name");
                  sep_info.m_cmyk_c = Basics.dds_parse_float(sn.find_attr("CMYK_C"));
                  sep_info.m_cmyk_m = Basics.dds_parse_float(sn.find_attr("CMYK_M"));
                  sep_info.m_cmyk_y = Basics.dds_parse_float(sn.find_attr("CMYK_Y"));
                  sep_info.m_cmyk_k = Basics.dds_parse_float(sn.find_attr("CMYK_K"));
                  dzinfo.m_separations.Add(sep_info);
                }
              }
            }
          }

          // get the nclr file name (ICC profile name to be sent along):
          bool icclog;
          string f0, f1, f2;
          // The call receives this job, and of its outputs only m_nclr_icc_profile is kept. The
          // other three strings and the flag are discarded.
          JT.get_param_icc_file(this, null, out f0, out f1, out f2, out dzinfo.m_nclr_icc_profile, out icclog);
        }
      }
      else
      {
        Logger.trigger_error("Bad file: " + deepzoom_data_file_name + " (" + error_msg + ")", 256);
      }

      return dzinfo;
    }

    public UInt64 job_file_size
    {
        get
    {
      string error_msg = null;

      // The list is fetched once per instance, so files added later are not counted. A null list
      // gives 0.
      if (m_file_list == null)
        m_file_list = get_file_list(out error_msg);
      if (m_file_list == null)
        return 0;

      UInt64 file_size_sum = 0;
      foreach (var file_record in m_file_list)
      {
        // exclude webserver's temporary files, e.g. DeepZoom image directory from adding up the "job size"
        if (file_record.m_Name.IndexOf("\\.DeepZoom\\") >= 0) 
          continue;

        // add up file sizes using 64-bit unsigned integer
        file_size_sum += file_record.m_Size;
      }

      return file_size_sum;
    }
    }

    public string job_file_type
    {
        get
    {
      // The job type is used to build the file name and determines the image
      // display machanism for the scatter proof (thumb, image, pdf).
      return m_job.m_TypeName;
    }
    }

    public string job_last_mod
    {
        get
    {
      // Formatted with a pattern from the message table, in the invariant culture.
      return m_job.m_ModifyTime.ToString(Messages.get_message(134848875), CultureInfo.InvariantCulture);
    }
    }

    public int job_owner_user_id
    {
        get
    {
      // A job without an owner reports 0.
      return m_job.m_OwnerUserID != null ? (int)m_job.m_OwnerUserID : 0;
        }
    }

    public string get_job_priority(ref List<int> p_job_prio_list)
    {
      string res;
      // Returns the job's 1-based place in the system-wide wait order. The query lists the JobIDs
      // of current waiting tasks issued by file or user, highest PrioClass first, then by the
      // printer's last print start (or, without a printer, the workflow type's last task start),
      // then by Priority.
      if (p_job_prio_list == null)
      { 
        // List not generated by caller - generate it now but there are 3 queries -> not performant
        string cmd = @"SELECT task2.JobID as job_id FROM TJobTask task2, TWorkflowNode wn2, TWorkflowType wt2, TPrinter printer2
WHERE task2.WorkflowNodeID = wn2.ID AND wn2.PrinterID = printer2.ID AND wt2.ID = wn2.WorkflowTypeID
AND task2.history = 0 AND task2.status = 'waiting' AND task2.IssuedBy IN ('file', 'user') 
ORDER BY task2.PrioClass+0 DESC, IF(ISNULL(printer2.ID), wt2.LastTaskStartTime, printer2.LastPrintStartTime) ASC, wt2.LastTaskStartTime ASC, task2.Priority ASC";
        string error_msg;
        // The filled list goes back through the ref, so a caller that ranks many jobs passes the
        // same list and the query runs only once.
        p_job_prio_list = DB.g_db_context.query_to_int_list(cmd, out error_msg);
      }

      if (p_job_prio_list == null)
      {
        res = null;
      }
      else
      {
        // IndexOf finds the job's first occurrence: list [17, 42, 5] gives '2' for job 42. A job
        // not in the list gets -1 and so '0', and a failed query gives null.
        int num = p_job_prio_list.IndexOf(m_job.m_ID);
        int iNum = num+1;
        res = iNum.ToString();
      }

      return res;
    }

    public string job_prio_class
    {
        get
    {
      string error_msg = null;

      if (m_proof_task == null)
        m_proof_task = get_job_task(m_queue_info.m_wn_record.m_ID, out error_msg);

      Db_job_prio_class prio_class;
      // The current task's class is used when it exists, and the job's own class otherwise.
      if (m_proof_task != null)
        prio_class = m_proof_task.m_PrioClass;
      else
        prio_class = m_job.m_PrioClass;

      int message_id = 0;
      switch (prio_class)
      {
        case Db_job_prio_class.k_idle:
          message_id = 134852867;
          break;
        case Db_job_prio_class.k_low:
          message_id = 134852859;
          break;
        case Db_job_prio_class.k_below_normal:
          message_id = 134852851;
          break;
        case Db_job_prio_class.k_normal:
          message_id = 134852843;
          break;
        case Db_job_prio_class.k_above_normal:
          message_id = 134852835;
          break;
        case Db_job_prio_class.k_high:
          message_id = 134852827;
          break;
        case Db_job_prio_class.k_urgent:
          message_id = 134852819;
          break;
      }

      // Each of the seven classes maps to a localized label. An unlisted value returns null.
      if (message_id != 0)
      {
        return Messages.get_message(message_id);
      }
      else
      {
        return null;
      }
    }
    }

    public bool get_can_increment_job_prio_class(int p_delta = 1)
    {
      string error_msg = null;
      if (m_proof_task == null)
        m_proof_task = get_job_task(m_queue_info.m_wn_record.m_ID, out error_msg);

      if (m_proof_task == null)
        return false;

      // Only waiting or executing tasks may change class, and a missing task gives false.
      if (m_proof_task.m_Status != Db_job_task_status.k_executing && m_proof_task.m_Status != Db_job_task_status.k_waiting)
        return false;

      Db_job_prio_class p = m_proof_task.m_PrioClass;

      // Upward needs any class other than urgent. Downward, meaning p_delta of zero or less, needs
      // a class other than idle or low.
      if (p_delta > 0)
      {
        return (p != Db_job_prio_class.k_urgent);
      }
      else
      {
        return (p != Db_job_prio_class.k_idle && p != Db_job_prio_class.k_low);
      }
    }

    public bool can_decrement_job_prio_class
    {
        get
    {
      return get_can_increment_job_prio_class(-1);
    }
    }

    public bool can_emergency_stop
    {
        get
        {
          // Built on job_status, so a failed task lookup, which reads as 'error', disables this.
          return job_status == "executing";
        }
    }

    public bool can_delete_job
    {
        get
        {
          // Every state except 'executing' allows deletion, hold and wait included.
          return job_status != "executing";
        }
    }

    public bool can_repeat_job
    {
        get
        {
          string status = job_status;

      // Only finished states allow a repeat. A failed task lookup reads as 'error' and so also
      // allows it.
      return status == "done" || status == "warning" || status == "error";
        }
    }

    private bool is_masterfile(Ctw_File p_file_record)
    {
      // Compares only the last path segment, after '/' becomes '\\', exactly and case-sensitively
      // with MasterFilename. 'a/b/Doc.pdf' matches 'Doc.pdf' but not 'doc.pdf'.
      string name = p_file_record.m_Name;
      name = name.Replace('/', '\\');

      int idx = name.LastIndexOf('\\');
      if (idx >= 0)
        name = name.Substring(idx + 1);

      if (name == m_job.m_MasterFilename)
      {
        return true;
      }

      return false;
    }

    public Ctw_FilePreview get_file_preview_record(int p_page_num, out string p_error_msg)
    {
      p_error_msg = null;

      if (m_file_list == null)
        m_file_list = get_file_list(out p_error_msg);
      if (m_file_list == null)
      {
        return null;
      }
        
      List<Ctw_FilePreview> preview_list;
      Ctw_FilePreview prev_record = null;
      // Walks the non-DeepZoom upload files, or only the master file when the job names one, and
      // queries the previews for the page. A later file with a preview replaces an earlier match,
      // so the last one wins. The returned error is the one left by the last query.
      foreach (var file_record in m_file_list)
      {
        if (file_record.m_Name.IndexOf("\\.DeepZoom\\") >= 0) 
          continue;

        if (!string.IsNullOrEmpty(m_job.m_MasterFilename))
        {
          if (!is_masterfile(file_record))
          {
            continue;
          }
        }
        string where_clause = "WHERE FileID = " + file_record.m_ID + " AND Page = " + p_page_num;
        preview_list = DB.g_db_context.FilePreviews.find_list(where_clause, out p_error_msg);
        if (preview_list != null && preview_list.Count > 0)
        {
          prev_record = preview_list[0];
        }
      }

      return prev_record;
    }

    public bool set_file_preview(int p_page_number, int p_size_pix_x, int p_size_pix_y, byte[] p_image_data, out string p_error_msg)
    {
      Ctw_FilePreview rec = new Ctw_FilePreview();
      // The preview is attached to the main file: the master file, or else the first non-DeepZoom
      // upload. Without any file the method returns false.
      rec.m_FileID = get_main_file_id(out p_error_msg);
      if (rec.m_FileID == 0)
        return false;

      rec.m_Page = p_page_number;
      rec.m_PreviewTime = DateTime.Now;
      // Every stored preview is labelled image/jpeg, whatever bytes are passed. replace_record
      // then stores the row.
      rec.m_MimeType = "image/jpeg";
      rec.m_PixelX = p_size_pix_x;
      rec.m_PixelY = p_size_pix_y;
      rec.m_Image = p_image_data;
      return DB.g_db_context.FilePreviews.replace_record(rec, out p_error_msg);
    }

    public bool get_automatic_preview_enabled()
    {
      // Automatic previews can be switched off at the job, the workflow type or the workflow node.
      // All three bits must be clear for true.
      if ((m_job.m_Options & Db_job_options.k_no_automatic_file_preview) != 0)
        return false;

      if ((m_queue_info.m_wt_record.m_Options & Db_workflow_type_options.k_no_automatic_file_preview) != 0)
        return false;

      if ((m_queue_info.m_wn_record.m_Options & Db_workflow_node_options.k_no_automatic_file_preview) != 0)
        return false;

      return true;
    }

    public bool multi_page_preview_enabled
    {
        get
    {
      // Only the workflow type's option decides this.
      if ((m_queue_info.m_wt_record.m_Options & Db_workflow_type_options.k_preview_for_all_pages) == 0)
        return false;

      return true;
        }
    }

    private string get_main_file_name(out string p_error_msg)
    {
      p_error_msg = null;

      if (m_file_list == null)
        m_file_list = get_file_list(out p_error_msg);
      if (m_file_list == null)
        return null;

      string fallback_file_name = null;
      // Prefers the master file. Without one it takes the first non-DeepZoom file in list order,
      // and null when there is none.
      foreach (var file_record in m_file_list)
      {
        if (file_record.m_Name.IndexOf("\\.DeepZoom\\") >= 0)
          continue;

        if (fallback_file_name == null)
          fallback_file_name = file_record.m_Name;

        if (is_masterfile(file_record))
        {
          fallback_file_name = file_record.m_Name;
          break;
        }
      }
      return fallback_file_name;
    }

    private UInt32 get_main_file_id(out string p_error_msg)
    {
      p_error_msg = null;

      if (m_file_list == null)
        m_file_list = get_file_list(out p_error_msg);
      if (m_file_list == null)
        return 0;

      UInt32 fallback_file_id = 0;
      foreach (var file_record in m_file_list)
      {
        if (file_record.m_Name.IndexOf("\\.DeepZoom\\") >= 0)
          continue;

        // ID 0 marks 'not chosen yet'. The choice matches get_main_file_name, with 0 returned when
        // no file qualifies.
        if (fallback_file_id == 0)
          fallback_file_id = file_record.m_ID;

        if (is_masterfile(file_record))
        {
          fallback_file_id = file_record.m_ID;
          break;
        }
      }
      return fallback_file_id;
    }

    public Ctw_JobFiles get_master_job_file(out string p_error_msg)
    {
      // The file with WorkflowNodeID = 0 is always the master file as set 
      // from Webservices (set_job_definition)
      string where_clause =
        "WHERE JobID = " + m_job.m_ID + " AND WorkflowNodeID = 0";

      List<Ctw_JobFiles> jf_list = DB.g_db_context.JobFiles.find_list(where_clause, out p_error_msg);

      if (jf_list == null)
        return null;

      Ctw_JobFiles result = null;
      // Among the JobFiles rows on node 0, the one whose PersistAsFilename has MasterFilename as
      // its last segment is returned. Rows with empty names are skipped, and null means no match.
      foreach (var jf_record in jf_list)
      {
        string fname = jf_record.m_PersistAsFilename;
        if (!string.IsNullOrEmpty(fname))
        {
          fname = fname.Replace('/', '\\');
          
          int i_delimiter = fname.LastIndexOf('\\');
          if (i_delimiter >= 0)
            fname = fname.Substring(i_delimiter + 1);
        
            if (fname == m_job.m_MasterFilename)
          {
            result = jf_record;
            break;
          }
        }
      }
      return result;
    }

    public List<Pje_separation> get_separation_info(out string p_error_msg)
    {
      p_error_msg = null;

      // Follows a chain: the master JobFiles row, then the Files row with the same full name after
      // slash normalisation, then that file's colour separation rows.
      Ctw_JobFiles jf_record = get_master_job_file(out p_error_msg);
      if (jf_record == null)
        return null;

      string where_clause;
      string full_file_name = jf_record.m_PersistAsFilename.Replace('/', '\\');
      where_clause = "WHERE Name = " + DB.db_quote(full_file_name);

      List<Ctw_File> file_list = DB.g_db_context.Files.find_list(where_clause, out p_error_msg);
      if (file_list == null || file_list.Count == 0)
        return null;

      where_clause = "WHERE FileID = " + file_list[0].m_ID;
      // Each 'SeparationVisual != v' is 0 for a match, and ascending order puts 0 first. So per
      // page the C255, M255, Y255, K255 and B255 visuals come first in that order, and the rest
      // follow by name.
      where_clause += " ORDER BY Page, SeparationVisual!=\"C255\", SeparationVisual!=\"M255\", SeparationVisual!=\"Y255\", SeparationVisual!=\"K255\", SeparationVisual!=\"B255\", SeparationName ASC";
      List<Ctw_FileColorSeparation> sep_list = DB.g_db_context.FileColorSeparations.find_list(where_clause, out p_error_msg);
      if (sep_list == null)
        return null;

      List<Pje_separation> sl = new List<Pje_separation>();
      foreach (var sep in sep_list)
      {
        sl.Add(new Pje_separation(sep.m_SeparationName, sep.m_SeparationVisual));
      }
      return sl;
    }

    public Vms_cli get_cmdline_parser()
    {
      // Parses the ticket value 'print_proof', or 'reco_out' for file-output printers, once and
      // keeps the parser. Later calls return it even if the ticket changes. A missing printer or a
      // null value gives null, and the next call then tries again.
      if (m_cmd_line == null)
      {
        string proof_type = "print_proof";

        string printer_device_type;
        Ctw_Printer printer = m_queue_info.get_printer_record(out printer_device_type);
        if (printer == null)
          return null;

        if (printer.m_DeviceKind == Db_printer_device_kind.k_fileout)
          proof_type = "reco_out";

        string error_message;
        string cmd_line = get_jobticket_param(proof_type, out error_message);
        if (cmd_line == null)
          return null;

        m_cmd_line = new Vms_cli();
        m_cmd_line.parse_cli_line(cmd_line);
      }

      return m_cmd_line;
    }

    private void save_command_line()
    {
      // Does nothing before get_cmdline_parser has built a parser. The parameter name is chosen
      // the same way as there, and the write error is discarded.
      if (m_cmd_line == null)
        return;

      string proof_type = "print_proof";
      string printer_device_type;
      Ctw_Printer printer = m_queue_info.get_printer_record(out printer_device_type);
      if (printer == null)
        return;

      if (printer.m_DeviceKind == Db_printer_device_kind.k_fileout)
        proof_type = "reco_out";

      string error_message;
      string cmd_line = m_cmd_line.build_cli_line();
      set_jobticket_param(proof_type, cmd_line, out error_message);
    }
    
    /// <summary>
    /// The job ticket's CT60_PROOF_COPIES; 0 when the job ticket holds no number there.
    /// </summary>
    public int job_copies_count
    {
      get
    {
      string error_msg;
        int count;
        int.TryParse(get_jobticket_param("CT60_PROOF_COPIES", out error_msg), out count);
        return count;
      }
      // Writes through set_jobticket_param, which does nothing and reports nothing when the
      // parameter has no definition.
      set
      {
        string error_msg;
        set_jobticket_param("CT60_PROOF_COPIES", value.ToString(), out error_msg);
      }
    }

    public Dictionary<string,Pje_separation> modified_colors
    {
        get
    {
      string error_message;
      string new_colors_list = get_jobticket_param("CT60_PROOF_MODIFY_COLOR", out error_message);


      // A lookup error gives null.
      if (!string.IsNullOrEmpty(error_message))
        return null;

      // An empty value falls back to the result of the JT call.
      if (string.IsNullOrEmpty(new_colors_list))
      {
        return JT.get_param_color_modifications(this);
      }

          // A value stored by save_modified_colors has the prefix "json:", which is removed before
      // parsing. An unprefixed value is parsed as it stands.
      if (new_colors_list.StartsWith(@"json:"))
        new_colors_list = new_colors_list.Substring(5);

      System.Web.Script.Serialization.JavaScriptSerializer ser = new System.Web.Script.Serialization.JavaScriptSerializer();
      // Expects a JSON object of objects. Malformed JSON makes DeserializeObject throw, while a
      // top level that is not an object gives null.
      Dictionary<string, object> d = ser.DeserializeObject(new_colors_list) as Dictionary<string, object>;
      if (d == null)
        return null;

      Dictionary<string, Pje_separation> res = new Dictionary<string, Pje_separation>();
      foreach (var modkey in d)
      {
        // Entries whose value is not an object are skipped. Missing keys become empty strings, and
        // non-string values become null.
        // '{"1":{"separationname":"Spot","separationvisual":"C255"}}' gives key '1' with ('Spot',
        // 'C255').
        Dictionary<string, object> e = modkey.Value as Dictionary<string, object>;
        if (e != null)
        {
          object val;
          string vis;
          string name;

          if (e.TryGetValue("separationname", out val))
            name = val as string;
          else
            name = string.Empty;

          if (e.TryGetValue("separationvisual", out val))
            vis = val as string;
          else
            vis = string.Empty;

          res.Add(modkey.Key, new Pje_separation(name, vis));
        }
      }
      return res;
    }
    }

    public string save_modified_colors(Dictionary<string, Pje_separation> p_modified_colors)
    {
      // Serialises the map as a JSON object keyed like the input, each value an object with
      // separationname and separationvisual. It is stored with the 'json:' prefix that
      // modified_colors strips.
      Dictionary<string, object> d = new Dictionary<string, object>();
      foreach (var mod in p_modified_colors)
      {
        Dictionary<string, object> m = new Dictionary<string, object>();
        m["separationname"] = mod.Value.name;
        m["separationvisual"] = mod.Value.visual;
        d.Add(mod.Key, m);
      }

      System.Web.Script.Serialization.JavaScriptSerializer ser = new System.Web.Script.Serialization.JavaScriptSerializer();       
      string text = ser.Serialize(d);

      // set the new colors modification:
      string error_message;
      set_jobticket_param("CT60_PROOF_MODIFY_COLOR", "json:"+text, out error_message);
      if (!string.IsNullOrEmpty(error_message))
        return error_message;

      // remove the old -modify_color command line option:
      Vms_cli cmd_line = get_cmdline_parser();
      // The qualifier is removed and the command line saved only when present("MODIFY") returns
      // 261401. The method returns null on success or the ticket error.
      if (cmd_line != null && cmd_line.present("MODIFY") == 261401)
      {
        cmd_line.delete_qualifier("MODIFY");
        save_command_line();
      }
      return error_message;
    }

    private int get_attribute_id(string p_attribute_name, bool p_create_if_not_exists, out string p_error_msg)
    {
      p_error_msg = null;

      int attrib_type;

      // The static map is checked first. Then the type is found by InternalName in the database.
      if (!g_file_attrib_id_map.TryGetValue(p_attribute_name, out attrib_type))
      {
        Ctw_FileAttribType ftype = DB.g_db_context.FileAttribTypes.find_single("WHERE InternalName = " + DB.db_quote(p_attribute_name), out p_error_msg);

        if (ftype == null)
        {
          if (!p_create_if_not_exists)
            return 0;
          
          // With p_create_if_not_exists a row is inserted and read back to learn the ID the
          // database assigned. 0 means unknown or failed.
          ftype = new Ctw_FileAttribType();
          ftype.m_InternalName = p_attribute_name;
          
          DB.g_db_context.FileAttribTypes.insert_ignore_record(ftype, out p_error_msg);
          if (!string.IsNullOrEmpty(p_error_msg))
            return 0;
      
          ftype = DB.g_db_context.FileAttribTypes.find_single("WHERE InternalName = " + DB.db_quote(p_attribute_name), out p_error_msg);
          if (ftype == null)
            return 0;
        }

        attrib_type = ftype.m_ID;
        
        // TryAdd keeps the first value when two threads add the same name.
        g_file_attrib_id_map.TryAdd(p_attribute_name, attrib_type);
      }

      return attrib_type;
    }

    private string get_detail_info(string p_attribute_name, int p_page_number)
    {
      string error_msg;
      // An unknown type gives null without creating it, and errors are swallowed throughout.
      int ft_id = get_attribute_id(p_attribute_name, false, out error_msg);
      if (ft_id == 0)
        return null;

      UInt32 mf_id = get_main_file_id(out error_msg);
      string where_clause =
        "WHERE FileID = " + mf_id + " AND TypeID = " + ft_id;

      List<Ctw_FileAttribData> attrib_list = null;
      // A non-zero page first looks for its own row, then falls back to the document-level row
      // stored as Page 0. Page 3 without its own page_width_mm row returns the Page 0 value.
      if (p_page_number != 0)
      {
        string where_clause_2 = where_clause + " AND Page = " + p_page_number;
        attrib_list = DB.g_db_context.FileAttribDatas.find_list(where_clause_2, out error_msg);
      }

      // If the Page-Constraint has not been found, look for a Document-Attribute
      if (attrib_list == null || attrib_list.Count == 0)
      {
        where_clause += " AND Page = 0";
        attrib_list = DB.g_db_context.FileAttribDatas.find_list(where_clause, out error_msg);
      }

      if (attrib_list == null || attrib_list.Count == 0)
        return null;
      else
        return attrib_list[0].m_Value;
    }

    private bool set_detail_info(string p_attribute_name, string p_attribute_value, int p_page_number, out string p_error_msg)
    {
      p_error_msg = null;

      // Creates the attribute type on demand, then stores the value for the main file through
      // replace_record. Page 0 holds the document-level value that get_detail_info falls back to.
      int ft_id = get_attribute_id(p_attribute_name, true, out p_error_msg);
      if (ft_id == 0)
        return false;

      UInt32 mf_id = get_main_file_id(out p_error_msg);
      if (mf_id == 0)
        return false;

      Ctw_FileAttribData new_rec = new Ctw_FileAttribData();
      new_rec.m_TypeID = ft_id;
      new_rec.m_FileID = mf_id;
      new_rec.m_Value = p_attribute_value;
      new_rec.m_Page = p_page_number;

      return DB.g_db_context.FileAttribDatas.replace_record(new_rec, out p_error_msg);
    }

    public bool set_detail_info(Dictionary<string, string> p_file_attributes, int p_page_number, out string p_error_msg)
    {
      p_error_msg = null;

      // All attributes go to one page number. The first failure returns false, and the attributes
      // written before it stay.
      foreach (var pair in p_file_attributes)
      {
        string key = pair.Key;
        switch (key)
        {
          case k_file_attrib_pdf_version:
          case k_file_attrib_file_creation_date:
          case k_file_attrib_pdf_has_tags:
          case k_file_attrib_file_creator_tool:
          case k_file_attrib_file_type:
          case k_file_attrib_file_colorspace:
          case k_file_attrib_file_title:
          case k_file_attrib_page_count:
          case k_file_attrib_page_width_mm:
          case k_file_attrib_file_subtype:
          case k_file_attrib_file_author:
          case k_file_attrib_page_height_mm:
          case k_file_attrib_page_width_px:
          case k_file_attrib_page_height_px:
            {
              bool v = set_detail_info(pair.Key, pair.Value, p_page_number, out p_error_msg);
              if (!v)
                return false;
              break;
            }
            
          default:
            break;
        }
      }

      return true;
    }

    public float get_detail_info_dimensions_w(int p_page_number)
    {
      // Width and height read page_width_mm and page_height_mm with get_detail_info's
      // page-then-document fallback.
      return Basics.dds_parse_float(get_detail_info(k_file_attrib_page_width_mm, p_page_number));
    }

    public float get_detail_info_dimensions_h(int p_page_number)
    {
      return Basics.dds_parse_float(get_detail_info(k_file_attrib_page_height_mm, p_page_number));
    }

    public string detail_info_title
    {
        get
    {
      // This and the detail_info_* properties below read document-level (page 0) values only.
      return get_detail_info(k_file_attrib_file_title, 0);
    }
    }

    public string detail_info_creator
    {
        get
    {
      return get_detail_info(k_file_attrib_file_creator_tool, 0);
    }
    }

    public string detail_info_creation_date
    {
        get
    {
      return get_detail_info(k_file_attrib_file_creation_date, 0);
    }
    }

    public string detail_info_author
    {
        get
    {
      return get_detail_info(k_file_attrib_file_author, 0);
    }
    }

    public string detail_info_pdf_version
    {
        get
    {
      return get_detail_info(k_file_attrib_pdf_version, 0);
    }
    }

    public string detail_info_page_count
    {
        get
    {
      return get_detail_info(k_file_attrib_page_count, 0);
        }
    }

    //=============================================================================================
    // Get the image pointed to by the DeepZoom or file preview image.
    // Option to resize it. When a cached copy of resized image is available, it can be given.

    // admin/job_list.php: For jobs whose work flow type is a local proof queue, output 
    // the scatter DeepZoom image (because there are no previews) instead and layout / 
    // size the image like it would be when recently printed on a special device (press proof queue, PRFOS)
    //=============================================================================================
    public Stream output_job_thumbnail_image(string p_scatter_image_path, int p_page_number, int p_img_w, int p_img_h)
    {
      // Queue-bound jobs read the scatter image file, and other jobs read the stored preview bytes
      // for the page. With a non-zero width and height the image is scaled to fit and returned as
      // PNG. With either one zero, or when scaling would not change the size, the original bytes
      // come back, either as a FileStream or as the preview MemoryStream. A missing file or
      // preview gives null. The caller owns and must dispose the returned stream.
      Image img;
      Image scimg = null;

      Stream output_stream = null;
      string error_msg;

      if (is_special_queue_bound_job) // local queue -> use scatter image rather than preview
      {
        if (!File.Exists(p_scatter_image_path))
          return null;

        if (p_img_w != 0 && p_img_h != 0)
        {
          // The native image loader takes the path as given: '\' become this system's separator.
          using (img = Image.FromFile(p_scatter_image_path.Replace('\\', Path.DirectorySeparatorChar)))
          {
            if (img == null)
              return null;
            // The source image is disposed by the using block, while the scaled bitmap is a
            // separate object and outlives it.
            scimg = image_resize_distortion_free(img, p_img_w, p_img_h);
          }
        }

        if (scimg == null)
        { 
          // no need to modify, snag the file directly:
          output_stream = new FileStream(p_scatter_image_path, FileMode.Open, FileAccess.Read);
        }
      }
      else
      {
        Stream pfs;
        Ctw_FilePreview pfp = get_file_preview_record(p_page_number, out error_msg);
        if (pfp == null)
          return null; 

        pfs = new MemoryStream(pfp.m_Image);

        if (p_img_w != 0 && p_img_h != 0) 
        {
          using (img = Image.FromStream(pfs))
          {
            if (img == null)
              return null;
            scimg = image_resize_distortion_free(img, p_img_w, p_img_h);
          }
        } 

        if (scimg == null)
        { 
          // no need to modify, snag the file directly:
          pfs.Position = 0;
          output_stream = pfs;
        }
        else
        {
          // The preview stream is disposed only when a scaled PNG replaces it.
          pfs.Dispose();
        }
      }

      if (scimg != null)
      {
        output_stream = new MemoryStream();
        // The scaled bitmap is written as PNG and disposed. The stream is rewound so the caller
        // reads from the start.
        scimg.Save(output_stream, ImageFormat.Png);
        scimg.Dispose();
        output_stream.Position = 0;
      }
      return output_stream;
    }

    public Stream output_job_detail_image(string p_scatter_image_path, int p_page_number, int p_img_w, int p_img_h)
    { 
      // The detail image uses the thumbnail path unchanged.
      return output_job_thumbnail_image(p_scatter_image_path, p_page_number, p_img_w, p_img_h);
    }

    private static Image image_resize_distortion_free(Image p_image, int p_new_w, int p_new_h)
    {
      // Fits the image into the box while keeping its aspect ratio. The scale is the smaller of
      // the width and height ratios, and each side is at least 1 pixel. 2000×1000 into 300×300
      // gives ratios 0.15 and 0.3, so 300×150. Enlarging works too: 100×50 into 300×300 gives
      // 300×150.
      int dw = p_image.Size.Width;
      int dh = p_image.Size.Height;

      float aspw = 1;
      float asph = 1;

      // A non-positive target side leaves its ratio at 1, so only the other side constrains the
      // scale.
      if (p_new_w > 0 && dw > 0)
        aspw = (float)p_new_w / (float)dw;

      if (p_new_h > 0 && dh > 0)
        asph = (float)p_new_h / (float)dh;

      float asp = Math.Min(aspw, asph);

      int img_ox = (int)(dw * asp);
      img_ox = Math.Max(1, img_ox);

      int img_oy = (int)(dh * asp);
      img_oy = Math.Max(1, img_oy);

      // Null means the size would not change, and callers read that as 'use the original bytes'.
      if(img_ox == dw && img_oy == dh) 
        return null;

      Bitmap out_image = new Bitmap(img_ox, img_oy, PixelFormat.Format32bppArgb);
      using (Graphics g = Graphics.FromImage(out_image))
      {
        g.DrawImage(p_image, new Rectangle(0, 0, img_ox, img_oy));
      }
      return out_image;
    }

    public static Stream generate_output_fallback_image(string p_kind, bool p_image_disabled)
    {
      int img_x=0, img_y=0;
      string line = null;
      Color background_color = Color.FromArgb(233, 14, 91);
      Color text_color = Color.FromArgb(255, 255, 255);
      string font_face = "MS Sans Serif";
      float font_size = 12;

      // Sizes by kind: preview 200×180, softproof 400×300, thumb 30×30 without text, certification
      // gamut 400×400 and score 128×128 in grey on black. Any other kind is 128×128 and shows the
      // kind string itself as its text.
      switch (p_kind)
      {
        case "preview":
          img_x = 200; img_y = 180;
          line = p_image_disabled ? Messages.get_message(134852115) : Messages.get_message(134852107);
          break;

        case "softproof":
          img_x = 400; img_y = 300;
          line = p_image_disabled ? Messages.get_message(134852115) : Messages.get_message(134852107);
          break;

        case "thumb":
          img_x = 30; img_y = 30;
          break;

        case "jobCertGamut":
          img_x = 400; img_y = 400;
          line = Messages.get_message(134853043); // Image Certification gamut diagram could not be found for this job
          background_color = Color.FromArgb(0, 0, 0);
          text_color = Color.FromArgb(147, 147, 147);
          font_face = "Helvetica";
          font_size = 10.25f;
          break;

        case "jobCertScore":
          img_x = 128; img_y = 128;
          line = Messages.get_message(134853043);
          background_color = Color.FromArgb(0, 0, 0);
          text_color = Color.FromArgb(147, 147, 147);
          font_face = "Helvetica";
          font_size = 10.25f;
          break;

        default:
          img_x = 128; img_y = 128;
          line = p_kind;
          break;
      }

      // background image:
      Bitmap img = new Bitmap(img_x, img_y, PixelFormat.Format32bppArgb);
      if (img == null)
        return null;

      // Without text, as for thumb or when the message lookup returns empty, the box is filled
      // reddish grey when disabled and greenish grey otherwise, then crossed by two black
      // diagonals.
      if (string.IsNullOrEmpty(line))
      {
        if (p_image_disabled) 
          text_color = Color.FromArgb(208, 192, 192);
        else
          text_color = Color.FromArgb(192, 208, 192);
        using (Graphics g = Graphics.FromImage(img))
        {
          using (SolidBrush br = new SolidBrush(text_color))
          {
            g.FillRectangle(br, 0, 0, img_x, img_y);
          }

          using (Pen pen = new Pen(Color.FromArgb(0, 0, 0), 1))
          {
            g.DrawLine(pen, 0, 0, img_x - 1, img_y - 1);
            g.DrawLine(pen, 0, img_y - 1, img_x - 1, 0);
          }
        }
      }
      else
      {
        // With text, the box is filled with text_color and the letters are drawn with
        // background_color.
        using (Graphics g = Graphics.FromImage(img))
        {
          using (SolidBrush br = new SolidBrush(text_color))
          {
            g.FillRectangle(br, 0, 0, img_x - 1, img_y - 1);
          }

          Font string_font = new Font(font_face, font_size, FontStyle.Regular);
          SolidBrush font_brush = new SolidBrush(background_color);
          StringFormat string_format = new StringFormat();
          string_format.Alignment = StringAlignment.Center;
          // The text's top is placed 8 pixels above the vertical centre, but never above y=2. A
          // height of 180 gives y=82, and 128 gives y=56.
          g.DrawString(line, string_font, font_brush, img_x / 2f, Math.Max(2f, img_y / 2f - 8f), string_format);
          string_format.Dispose();
          font_brush.Dispose();
          string_font.Dispose();
        }
      }
      
      // The image is encoded as PNG into a rewound MemoryStream that the caller owns.
      Stream output_stream = new MemoryStream();
      img.Save(output_stream, ImageFormat.Png);
      img.Dispose();
      output_stream.Position = 0;

      return output_stream;
    }

    /// <summary>
    /// Pairs a parameter's definition with this edition's data record. m_param_data stays null
    /// until a value is written, and set_jobticket_param then fills it in place.
    /// </summary>
    private class Jobticket_cache_entry
    {
      public Ctw_ParameterName m_param_name;
      public Ctw_ParameterData m_param_data;

      public Jobticket_cache_entry(Ctw_ParameterName p_param_name, Ctw_ParameterData p_param_data)
      {
        m_param_name = p_param_name;
        m_param_data = p_param_data;
      }
    }

    /// <summary>
    /// A log excerpt for display: when and on which host it was written, its text, and whether the
    /// task had seen a kill request.
    /// </summary>
    public class Job_log_info
    {
      public DateTime m_create_time;
      public string m_server_host_name;
      public string m_message;
      public bool m_was_probably_killed;

      public Job_log_info(DateTime p_create_time, string p_server_host_name, string p_message, bool p_was_probably_killed)
      {
        m_create_time = p_create_time;
        m_server_host_name = p_server_host_name;
        m_message = p_message;
        m_was_probably_killed = p_was_probably_killed;
      }
    }

    public Job_log_info get_job_preflight_log(out string p_error_msg)
    {
      List<Ctw_ActionLog> prelog_data;
      string msg;
      string sql_p_log;
      string sql_finalwhere;
      Ctw_JobTask last_job_task;

      get_jobticket_param("SCATTER_PROOF_QUEUE_MEMBER", out p_error_msg);

      // Takes the newest terminated run if one exists, and otherwise the newest run.
      last_job_task = get_job_task(m_queue_info.m_wn_record.m_ID, out p_error_msg, false, true);
      if(last_job_task !=null)
      {   
        sql_p_log = "WHERE JobID = " + m_job.m_ID +
            " AND WorkflowNodeID = " + m_queue_info.m_wn_record.m_ID +
            " AND TaskIdent = "+ DB.db_quote(last_job_task.m_TaskIdent) +
            " AND MsgName = ";
        sql_finalwhere = " ORDER BY ID DESC LIMIT 1";

        prelog_data = null;
        // The newest RAWLOG row of that task is preferred. Without one, the newest ACTION_END row
        // is used below.
        string sql_p_log2 = sql_p_log + DB.db_quote("MSG_LOG_VHFSVR_TASK_RAWLOG") +
            sql_finalwhere;
        string ostmp = null;
        prelog_data = DB.g_db_context.ActionLogs.find_list(sql_p_log2, out p_error_msg);
        if(prelog_data != null)
        {
          if(prelog_data.Count == 0) 
          {
            sql_p_log2 = sql_p_log + DB.db_quote("MSG_LOG_VHFSVR_ACTION_END") +
              sql_finalwhere;
            prelog_data = DB.g_db_context.ActionLogs.find_list(sql_p_log2, out p_error_msg);
            if (prelog_data != null && prelog_data.Count != 0)
            { 
              if((prelog_data[0].m_Severity & Db_job_task_severity.k_fatal)!=0)
              {
                ostmp = "-DORVOTRO-F, ";
              }
              else if((prelog_data[0].m_Severity & Db_job_task_severity.k_error)!=0)
              {
                ostmp = "-DORVOTRO-E, ";
              }
              else if((prelog_data[0].m_Severity & Db_job_task_severity.k_warning)!=0)
              {
                ostmp = "-DORVOTRO-W, ";
              }
              else if((prelog_data[0].m_Severity & Db_job_task_severity.k_success)!=0)
              {
                ostmp = "-DORVOTRO-S, ";
              }
              else 
              {
                ostmp = "-DORVOTRO-I, ";
              }
              ostmp += prelog_data[0].m_MsgParam5;
            }
          }
          else
          {
            ostmp = prelog_data[0].m_Message;
          }
        }

        // A null or empty result replaces any query error with the no-log message.
        if(prelog_data == null || prelog_data.Count == 0) 
        {
          p_error_msg = Messages.get_message(134850451);
          return null;
        }
        if(string.IsNullOrEmpty(p_error_msg))
        {
          bool job_was_probably_killed = (last_job_task.m_Flags & Db_job_task_flags.k_kill_request_seen) != 0;
          // The host is shown as 'name <ip>' when the IP is present and differs, with commas in
          // the IP list spaced: IP 'a,b' gives 'name <a, b>'.
          msg = prelog_data[0].m_ServerHostName;
          if(!string.IsNullOrEmpty(prelog_data[0].m_ServerHostIP))
          {
            if(msg != prelog_data[0].m_ServerHostIP)
               msg = msg + " <" + prelog_data[0].m_ServerHostIP.Replace(",",", ") + ">";
          }

          Job_log_info job_log_info = new Job_log_info(prelog_data[0].m_CreateTime, msg, ostmp, job_was_probably_killed);
          return job_log_info;
        }
      }
      else
      {
        if(string.IsNullOrEmpty(p_error_msg))
        {
          p_error_msg = Messages.get_message(134850411);
          return null;
        }
      }

      // Reached only on a task-lookup error, which is returned with a generic prefix.
      p_error_msg = Messages.get_message(134850163)+" "+p_error_msg;
      return null;
        
    }

    public Job_log_info get_job_softproof_log(out string p_error_msg)
    {
      p_error_msg = null;

      if (m_wn_csp_record == null)
        m_wn_csp_record = get_other_wn_record((int)m_job.m_WorkflowTypeID, "CREATESOFTPROOF", out p_error_msg);

      List<Ctw_ActionLog> prelog_data = null;
      // The newest RAWLOG row of the CREATESOFTPROOF node for this job is read, not tied to a
      // particular task. A missing node or row gives the no-log message.
      if(m_wn_csp_record != null)
      {
        string sql_p_log = "WHERE JobID = " + m_job.m_ID +
            " AND WorkflowNodeID = " + m_wn_csp_record.m_ID +
            " AND MsgName = " + DB.db_quote("MSG_LOG_VHFSVR_TASK_RAWLOG")+
            " ORDER BY ID DESC LIMIT 1";
        prelog_data = DB.g_db_context.ActionLogs.find_list(sql_p_log, out p_error_msg);
      }
      if(string.IsNullOrEmpty(p_error_msg))
      {
      if (prelog_data == null || prelog_data.Count == 0) 
      {
        p_error_msg = Messages.get_message(134850451);
        return null;
      }

      string msg = prelog_data[0].m_ServerHostName;
      if(!string.IsNullOrEmpty(prelog_data[0].m_ServerHostIP))
      {
        if(msg != prelog_data[0].m_ServerHostIP)
           msg = msg + " <" + prelog_data[0].m_ServerHostIP.Replace(",",", ") + ">";
      }

      Job_log_info job_log_info = new Job_log_info(prelog_data[0].m_CreateTime, msg, prelog_data[0].m_Message, false);
      return job_log_info;
      }

      p_error_msg = Messages.get_message(134850163) + " " + p_error_msg;
      return null;
    }

    public Job_log_info get_job_examination_log(string p_view_name, out string p_error_msg)
    {
      p_error_msg = null;

      // Log file is given as detail image name with the tensor data image (is an aplha map)
      // with the .log extension. This is generated by the Tensor image job action script, executed
      // in the admin/cgi/job action 'view_tensor' (JobRootPath/ijobaction.pl)
      string log_name = get_deep_zoom_image_folder(p_view_name) + ".log";

      string lv_log = null;
      try
      {
        // Any read failure, such as a missing file or denied access, leaves null and so gives the
        // no-log message.
        lv_log = File.ReadAllText(log_name);
      }
      catch
      {
        // nothing; lv_log = null
      }

      if (lv_log == null)
      {
        p_error_msg = Messages.get_message(134850451);
        return null;
      }

      // The time is the file system's creation time in local time, and the host is always reported
      // as 'localhost'.
      Job_log_info job_logging_info = new Job_log_info(File.GetCreationTime(log_name), "localhost", lv_log, false);

      return job_logging_info;
    }

    // Remove all files and database entries for NEW EDITION files of the current job.
    // The edition ID is the same as the job_id.
    public void unplan_works_job(out string p_error_msg)
    {
      // Database Removal for NEW EDITION system:
      Ctw_Edition job_edition;
      // Collects the whole object tree before deleting anything. That covers the edition's pages,
      // their separations, plates matching those separations' film codes, the data rows of each
      // level, and the ParameterData and ModificationLog rows whose kind or table codes tie them
      // to each level.
      job_edition = get_job_edition(out p_error_msg);
      if (!string.IsNullOrEmpty(p_error_msg))
        return;

      List<Ctw_Page> page_list = new List<Ctw_Page>();

      if (job_edition != null)
      {
        List<Ctw_Page> l = DB.g_db_context.Pages.find_list("where TEdition_ID=" + job_edition.m_ID);
        if (l != null)
          page_list.AddRange(l);
      }

      List<Ctw_Separation> sep_list = new List<Ctw_Separation>();

      foreach (Ctw_Page page_item in page_list)
      {
        List<Ctw_Separation> s = DB.g_db_context.Separation.find_list("where TPage_ID=" + page_item.m_ID);
        if (s != null)
          sep_list.AddRange(s);
      }

      List<Ctw_Plate> plate_list = new List<Ctw_Plate>();

      foreach (Ctw_Separation sep_item in sep_list)
      {
        List<Ctw_Plate> p = DB.g_db_context.Plate.find_list("where Filmcode=" + DB.db_quote(sep_item.m_FilmCode));
        if (p != null)
          plate_list.AddRange(p);
      }

      List<Ctw_PageData> page_data_list = new List<Ctw_PageData>();
      foreach (Ctw_Page page_data in page_list)
      {
        List<Ctw_PageData> s = DB.g_db_context.PageDatas.find_list("where TPage_ID=" + page_data.m_ID);
        if (s != null)
          page_data_list.AddRange(s);
      }

      List<Ctw_SeparationData> sep_data_list = new List<Ctw_SeparationData>();
      foreach (Ctw_Separation sep_data in sep_list)
      {
        List<Ctw_SeparationData> x = DB.g_db_context.SeparationData.find_list("where TSeparation_ID=" + sep_data.m_ID);
        if (x != null)
          sep_data_list.AddRange(x);
      }

      List<Ctw_PlateData> plate_data_list = new List<Ctw_PlateData>();
      foreach (Ctw_Plate plate_data in plate_list)
      {
        List<Ctw_PlateData> y = DB.g_db_context.PlateData.find_list("where TPlate_ID=" + plate_data.m_ID);
        if (y != null)
          plate_data_list.AddRange(y);
      }

      List<Ctw_ParameterData> param_data_list = new List<Ctw_ParameterData>();
      if (job_edition != null)
      {
        List<Ctw_ParameterData> z = DB.g_db_context.ParameterDatas.find_list("where Kind=3 and Object_ID=" + job_edition.m_ID);
        if (z != null)
          param_data_list.AddRange(z);
      }

      foreach (Ctw_Page param_data in page_list)
      {
        List<Ctw_ParameterData> z = DB.g_db_context.ParameterDatas.find_list("where Kind IN (4, 10) AND Object_ID = " + param_data.m_ID);
        if (z != null)
          param_data_list.AddRange(z);
      }

      foreach (Ctw_Separation param_data in sep_list)
      {
        List<Ctw_ParameterData> z = DB.g_db_context.ParameterDatas.find_list("where Kind IN (5, 11) AND Object_ID = " + param_data.m_ID);
        if (z != null)
          param_data_list.AddRange(z);
      }

      foreach (Ctw_Plate param_data in plate_list)
      {
        List<Ctw_ParameterData> z = DB.g_db_context.ParameterDatas.find_list("where Kind IN (6, 16) AND Object_ID = " + param_data.m_ID);
        if (z != null)
          param_data_list.AddRange(z);
      }

      List<Ctw_ModificationLog> mod_log_list = new List<Ctw_ModificationLog>();
      if (job_edition != null)
      {
        List<Ctw_ModificationLog> p = DB.g_db_context.ModificationLog.find_list("where TableID=3 and id=" + job_edition.m_ID);
        if (p != null)
          mod_log_list.AddRange(p);
      }

      foreach (Ctw_Page log_item in page_list)
      {
        List<Ctw_ModificationLog> z = DB.g_db_context.ModificationLog.find_list("where TableID IN (4, 10) AND ID = " + log_item.m_ID);
        if (z != null)
          mod_log_list.AddRange(z);
      }

      foreach (Ctw_Separation log_item in sep_list)
      {
        List<Ctw_ModificationLog> z = DB.g_db_context.ModificationLog.find_list("where TableID IN (5, 11) AND ID = " + log_item.m_ID);
        if (z != null)
          mod_log_list.AddRange(z);
      }

      foreach (Ctw_Plate log_item in plate_list)
      {
        List<Ctw_ModificationLog> z = DB.g_db_context.ModificationLog.find_list("where TableID IN (6, 16) AND ID = " + log_item.m_ID);
        if (z != null)
          mod_log_list.AddRange(z);
      }

      // && stops at the first failed delete and leaves the later lists in place. Any failure
      // becomes one generic message.
      if (
        // Delete in a backward direction
        (job_edition == null || DB.g_db_context.Editions.delete_record(job_edition))
            && DB.g_db_context.Pages.delete_record_list(page_list)
            && DB.g_db_context.Separation.delete_record_list(sep_list)
            && DB.g_db_context.Plate.delete_record_list(plate_list)
            && DB.g_db_context.PageDatas.delete_record_list(page_data_list)
            && DB.g_db_context.SeparationData.delete_record_list(sep_data_list)
            && DB.g_db_context.PlateData.delete_record_list(plate_data_list)
            && DB.g_db_context.ParameterDatas.delete_record_list(param_data_list)
            && DB.g_db_context.ModificationLog.delete_record_list(mod_log_list)
          )
        p_error_msg = null;
      else
        p_error_msg = Messages.get_message(134850435);
    }

    public bool delete_from_db(out string p_error_msg)
    {
      // Steps run in order: measurements of the job that have no measure values, then job files,
      // tasks, timers, flags and finally the job row. Each step runs only while no error has been
      // reported, so the first failure stops the chain with its message. Measurements that have
      // values are kept.
      DB.g_db_context.Measurements.delete_record_with_where_clause(" where Job_ID=" + id + " AND (SELECT COUNT(*) FROM TCPMeasureValue mv WHERE id = mv.CPMeasurement_ID)=0;", out p_error_msg);
      
      if (string.IsNullOrEmpty(p_error_msg)) DB.g_db_context.JobFiles.delete_record_with_where_clause(" where JobID=" + id, out p_error_msg);
      if (string.IsNullOrEmpty(p_error_msg)) DB.g_db_context.JobTasks.delete_record_with_where_clause(" where JobID=" + id, out p_error_msg);
      if (string.IsNullOrEmpty(p_error_msg)) DB.g_db_context.JobTimers.delete_record_with_where_clause("where JobID=" + id, out p_error_msg);
      if (string.IsNullOrEmpty(p_error_msg)) DB.g_db_context.JobFlags.delete_record_with_where_clause(" where JobID=" + id, out p_error_msg);
      if (string.IsNullOrEmpty(p_error_msg)) DB.g_db_context.Jobs.delete_record_with_where_clause(" where ID=" + id, out p_error_msg);

      return string.IsNullOrEmpty(p_error_msg);
    }

    private void suspend_and_idle_job_and_tasks(out string p_error_msg)
    {
      p_error_msg = null;

      // Parks every current waiting or suspended task. All of them become idle, and waiting ones
      // become suspended. Executing tasks are not touched.
      string task_query = "where JobID=" + m_job.m_ID + " AND History = 0 AND Status IN (\"waiting\",\"suspended\")";
      List<Ctw_JobTask> task_list = DB.g_db_context.JobTasks.find_list(task_query);

      foreach (var task_item in task_list)
      {
        task_item.m_PrioClass = Db_job_prio_class.k_idle;
        if (task_item.m_Status == Db_job_task_status.k_waiting)
          task_item.m_Status = Db_job_task_status.k_suspended;
        // After the first update error the remaining tasks are changed only in memory, and the job
        // row is then not idled.
        if (string.IsNullOrEmpty(p_error_msg))
          DB.g_db_context.JobTasks.update_record(task_item, out p_error_msg);
      }

      if (!string.IsNullOrEmpty(p_error_msg))
        return;

      string query = "where id=" + m_job.m_ID;
      List<NJM_Job> l = DB.g_db_context.Jobs.find_list(query);

      foreach (var job_item in l)
      {
        job_item.m_PrioClass = Db_job_prio_class.k_idle;
        DB.g_db_context.Jobs.update_record(job_item, out p_error_msg);
      }

    }
  
    public void delete_job(int p_logged_on_user_id, out string p_error_msg)
    {
      // Delegates to delete_job_no_log, so both behave the same.
      delete_job_no_log(p_logged_on_user_id, out p_error_msg);
    }

    public void delete_job_no_log(int p_logged_on_user_id, out string p_error_msg)
    {
      // The order is: park the tasks, remove the edition tree, delete the rows, then remove the
      // folder. Failures in the first two steps return their message unlogged. Failures in row or
      // folder deletion are logged with the user ID and replaced by a generic message.
      suspend_and_idle_job_and_tasks(out p_error_msg);

      if (string.IsNullOrEmpty(p_error_msg))
        unplan_works_job(out p_error_msg);

      if (string.IsNullOrEmpty(p_error_msg) && !delete_from_db(out p_error_msg))
      {
        Logger.log_error(p_logged_on_user_id, p_error_msg);
        p_error_msg = Messages.get_message(134850435);
      }

      if (!string.IsNullOrEmpty(p_error_msg))
        return;

      // The folder is deleted only when all database steps succeeded.
      bool success = delete_job_root_folder(out p_error_msg);
      if (!success)
      {
        Logger.log_error(p_logged_on_user_id, p_error_msg);
        p_error_msg = Messages.get_message(134850435);
      }
    }

    public static bool delete_edition_and_job(int p_job_id, out string p_error_msg)
    {
      p_error_msg = null;
      // Removes editions that reference the job and then the job row, leaving tasks, files and the
      // folder alone. ID 0 returns false with no message.
      if (p_job_id == 0)
        return false;

      DB.g_db_context.Editions.delete_record_with_where_clause(" WHERE TJob_ID=" + p_job_id, out p_error_msg);

      if (string.IsNullOrEmpty(p_error_msg))
        DB.g_db_context.Jobs.delete_record_with_where_clause(" WHERE ID=" + p_job_id, out p_error_msg);

      return string.IsNullOrEmpty(p_error_msg);
    }

    public bool delete_job_root_folder(out string p_error_msg)
    {
      p_error_msg = null; try
      {
        // Deletion is recursive. Any exception, a missing folder included, becomes its full text
        // with stack trace in p_error_msg, and the method returns false.
        Directory.Delete(m_job.m_JobRootFolder, true);
      }
      catch (Exception exc)
      {
        p_error_msg = exc.ToString();
        return false;
      }

      return true;
    }

    public void multi_delete_job(int p_logged_on_user_id, List<int> p_selected_ids, out string p_error_msg)
    {
      p_error_msg = null;

      foreach (int job_id in p_selected_ids)
      {
        // create_with_id resets the message on every ID, so an earlier failure does not stop later
        // deletes. The message returned is the one left by the last ID. This instance's own job is
        // not used.
        Job_info jip = Job_info.create_with_id(job_id, out p_error_msg);
        if (jip == null)
          continue;

        if (string.IsNullOrEmpty(p_error_msg))
          jip.delete_job_no_log(p_logged_on_user_id, out p_error_msg);
      }
    }

    public void multiple_emergency_stop(List<int> p_selected_ids, out string p_error_msg)
    {
      p_error_msg = null;

      foreach (int job_id in p_selected_ids)
      {
        // Same per-ID reset as multi_delete_job, so each job's stop is attempted on its own.
        Job_info jip = Job_info.create_with_id(job_id, out p_error_msg);
        if (jip == null)
          continue;

        if (string.IsNullOrEmpty(p_error_msg))
          jip.emergency_stop(out p_error_msg);
      }
    }

    public void repeat_job(int p_logged_on_user_id, out string p_error_msg)
    {
      repeat_job_ind(p_logged_on_user_id, out p_error_msg);
    }

    private void repeat_job_ind(int p_logged_on_user_id, out string p_error_msg)
    { 
      // Find out what the current proof task is.
      if (m_proof_task == null)
        m_proof_task = get_job_task(m_queue_info.m_wn_record.m_ID, out p_error_msg);

      // Builds a new current run of the proof task with the same TaskIdent and node. It gets the
      // job's class when the queue is released, and idle otherwise, so it starts held.
      Ctw_JobTask new_task = new Ctw_JobTask();
      new_task.m_JobID = m_job.m_ID;
      new_task.m_TaskIdent = m_proof_task.m_TaskIdent;
      new_task.m_WorkflowNodeID = m_proof_task.m_WorkflowNodeID;
      
      if (m_queue_info.is_queue_released)
        new_task.m_PrioClass = m_job.m_PrioClass;
      else 
        new_task.m_PrioClass = Db_job_prio_class.k_idle;

      // The boost time is now plus the job's PrioBoostAfterSeconds. A null value converts to 0 and
      // so gives now.
      new_task.m_PrioBoostAt = DateTime.Now.Add(TimeSpan.FromSeconds(Convert.ToDouble(m_job.m_PrioBoostAfterSeconds)));
      new_task.m_Status = Db_job_task_status.k_waiting;
      new_task.m_StatusModifyTime = DateTime.Now;
      new_task.m_StatusModifyUserID = p_logged_on_user_id;

      // The JobID index is unique over job, node, ident and History, and History 0 is the
      // current task: the earlier runs move one History step back, the highest first.
      List<Ctw_JobTask> earlier_tasks = DB.g_db_context.JobTasks.find_list("WHERE JobID = " + m_job.m_ID
          + " AND WorkflowNodeID = " + new_task.m_WorkflowNodeID + " AND TaskIdent = " + DB.db_quote(new_task.m_TaskIdent)
          + " ORDER BY History DESC", out p_error_msg);
      // A null list, as on a query error, is iterated as empty. Once an update fails, the
      // remaining rows are shifted only in memory.
      foreach (Ctw_JobTask earlier_task in earlier_tasks ?? new List<Ctw_JobTask>())
      {
        earlier_task.m_History++;
        if (string.IsNullOrEmpty(p_error_msg))
          DB.g_db_context.JobTasks.update_record(earlier_task, out p_error_msg);
      }

      // The new task is inserted only when every shift succeeded.
      if (string.IsNullOrEmpty(p_error_msg))
      DB.g_db_context.JobTasks.insert_record(new_task, p_logged_on_user_id, out p_error_msg);
      if (!string.IsNullOrEmpty(p_error_msg))
        return;

      // as in set_status of njm_job class  
      m_job.m_Status_Error_Time = null;
      m_job.m_Status_Success_Time = null;

      DB.g_db_context.Jobs.update_record(m_job, out p_error_msg);
    }

    public void multiple_repeat_job(List<int> p_selected_ids, int p_logged_on_user_id, out string p_error_msg)
    {
      p_error_msg = null;

      foreach (int job_id in p_selected_ids)
      {
        // Same per-ID reset as multi_delete_job. The message returned is the one left by the last
        // ID.
        Job_info jip = Job_info.create_with_id(job_id, out p_error_msg);
        if (jip == null)
          continue;

        if (string.IsNullOrEmpty(p_error_msg))
          jip.repeat_job_ind(p_logged_on_user_id, out p_error_msg);
      }
    }
    }
}
