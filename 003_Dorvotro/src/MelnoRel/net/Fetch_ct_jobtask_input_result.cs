using Dorvotro.ColorTunerWeb;

namespace MelnoRel.net
{
    /// <summary>
    /// Input for fetching the next CT job task.
    /// </summary>
    public class Fetch_ct_jobtask_input
    {
        /// <summary>
        /// Plain data carrier; unset fields stay 0 or null.
        /// </summary>
        public int m_last_job_id;
        public int m_same_job_count;
        public int m_last_wt_id;
        public int m_same_wt_count;
        public int m_server_pid;
        public int m_thread_id;
        public string m_server_name;
    }

    /// <summary>
    /// Result of fetching the next CT job task.
    /// </summary>
    public class Fetch_ct_jobtask_result
    {
        /// <summary>
        /// Reference fields stay null until filled in. m_appl_id is the only nullable value field,
        /// so callers must handle it being absent.
        /// </summary>
        public Ctw_JobTask m_jobtask;
        public Ctw_WorkflowNode m_wn_node;
        public Ctw_WorkflowType m_wt_record;
        public NJM_Job m_job;
        public int? m_appl_id;
        public bool m_hold_queue_after_tasks;
        public int m_execution_lock_code_wn_id;
    }
}
