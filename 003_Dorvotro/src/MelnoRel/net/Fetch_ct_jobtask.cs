/*
 * Selects the next waiting job task to run. query_job_tasks loads the waiting tasks and their
 * workflow nodes and counts executing tasks per job and per node. It then filters the waiting
 * tasks by hold flags, application ids, file stability and timer rules, sorts the survivors with
 * Jobtask_list_comparer, which calls is_higher_prio, and takes the best one through
 * get_best_task_with_checks. The static round robin state, guarded by s_lru_queue_lock, is shared
 * by every instance and by validate_and_setup_result, so recently served workflow types sort
 * behind the others. validate_and_setup_result re-reads a task under table locks, fills the result
 * through setup_fetch_result and writes the task back as executing through set_job_task_executing.
 */
using System;
using System.Collections.Generic;
using System.Data.Odbc;
using System.Data.SqlClient;
using System.Linq;
using System.Runtime.Serialization.Json;
using System.Web.Script.Serialization;
using Dorvotro;
using Dorvotro.DB_interface;
using Dorvotro.ColorTunerWeb;

namespace MelnoRel.net
{
    /// <summary>
    /// Holds per-call caches (nodes, types, printers, jobs, executing counts) that one
    /// query_job_tasks call fills and the comparer reads; each instance is bound to the single ODBC
    /// connection given to its constructor.
    /// </summary>
    public class Fetch_ct_jobtask
    {

        /********* Class variables *********/

        private OdbcConnection m_db                                      = null;
        /// <summary>
        /// Workflow nodes keyed by ID. After query_job_tasks, every waiting task's node id is a
        /// key, with null for id 0 and for ids the database did not return.
        /// </summary>
        public  Dictionary<int, Ctw_WorkflowNode> m_wn_nodes             = new Dictionary<int, Ctw_WorkflowNode>();
        /// <summary>
        /// Workflow types are loaded lazily and cached by ID, null results included, so a failed
        /// lookup is not repeated within the call.
        /// </summary>
        public  Dictionary<int, Ctw_WorkflowType> m_wt_records           = new Dictionary<int, Ctw_WorkflowType>();
        /// <summary>
        /// Printers cached by ID in the same way, filled while is_higher_prio compares tasks.
        /// </summary>
        public  Dictionary<int, Ctw_Printer>      m_printers             = new Dictionary<int, Ctw_Printer>();
        /// <summary>
        /// Jobs cached by ID during the time-trigger checks; setup_fetch_result reuses them for the
        /// chosen task.
        /// </summary>
        public  Dictionary<int, NJM_Job>          m_jobs                 = new Dictionary<int, NJM_Job>();
        /// <summary>
        /// Executing tasks per job ID; is_higher_prio ranks tasks of jobs with three or more
        /// running tasks lower.
        /// </summary>
        public  Dictionary<int, int>              m_job_task_count       = new Dictionary<int, int>();
        /// <summary>
        /// Executing tasks per workflow node ID, compared against each node's MaxTasksTotalCount.
        /// </summary>
        public  Dictionary<int, int>              m_wn_node_task_count   = new Dictionary<int, int>();

        /// <summary>
        /// Round robin stamps mapping a workflow type ID to the s_lru_cur_index value from when a
        /// task of that type was last picked. A type missing from the map reads as 0, so it counts
        /// as the least recently served.
        /// </summary>
        public static Dictionary<int, uint>       s_lru_queue_dict       = new Dictionary<int, uint>();
        public static object                      s_lru_queue_lock       = new object();
        /// <summary>
        /// Incremented before each stamp, so a later pick always gets a larger value than any
        /// earlier one.
        /// </summary>
        public static uint                        s_lru_cur_index        = 0;
        /// <summary>
        /// Whether the previous pick was an input task; while it is false,
        /// get_best_task_with_checks moves the first input task to the front.
        /// </summary>
        public static bool                        s_lru_jobtask_was_input = false;



        /********* Class definitions *********/

        public class Jobtask_list_comparer : IComparer<Eligible_job_task>
        {
            /// <summary>
            /// The owner whose caches and connection are read during the comparisons; a comparer
            /// lives for one sort only.
            /// </summary>
            private Fetch_ct_jobtask         m_ctx;
            private Fetch_ct_jobtask_input   m_parameters;
			
            public Jobtask_list_comparer(Fetch_ct_jobtask p_ctx, Fetch_ct_jobtask_input p_parameters)
            {
				m_ctx        = p_ctx;
                m_parameters = p_parameters;
            }

            /// <summary>
            /// Returns -1 when is_higher_prio puts x first and 1 otherwise, so two distinct tasks
            /// never compare as equal; null entries sort to the end.
            /// </summary>
            public int Compare(Eligible_job_task p_task_x, Eligible_job_task p_task_y)
            {
				if (p_task_x == p_task_y) {
					return 0;
				} else if (p_task_x == null) {
					return 1;
				} else if (p_task_y == null) {
					return -1;
				}	
				
				Ctw_JobTask     task_x    = p_task_x.m_job_task;
				Ctw_JobTask     task_y    = p_task_y.m_job_task;
				// These lookups rely on query_job_tasks having added every task's node id as a
				// key, 0 included; an absent key would throw KeyNotFoundException.
				Ctw_WorkflowNode task_wn  = m_ctx.m_wn_nodes[task_x.m_WorkflowNodeID];
				Ctw_WorkflowNode task_wnp = m_ctx.m_wn_nodes[task_y.m_WorkflowNodeID];
				
				if (is_higher_prio(task_x, task_wn, task_y, task_wnp, m_ctx.m_db, m_ctx.m_wt_records, m_ctx.m_printers, m_ctx.m_job_task_count, m_ctx.m_wn_node_task_count, m_parameters)) {
					return -1;
				}

				return 1;
            }
        }
		
		
		
        /********* Class functions *********/

        public Fetch_ct_jobtask(OdbcConnection p_db)
        {
            // The connection serves every query made by query_job_tasks and the comparer; the
            // instance neither opens nor closes it.
            m_db = p_db;	
        }

        public bool query_job_tasks(Fetch_ct_jobtask_input p_input, Fetch_ct_jobtask_result p_result)
        {
            // Candidates are waiting, non-history tasks whose PrioClass is neither idle nor empty.
            // With none, the method returns false and leaves p_result untouched.
            List<Ctw_JobTask>          task_list     = DB.g_db_context.JobTasks.find_list(m_db, "WHERE Status='waiting' AND History = 0 AND PrioClass NOT IN ('idle', '')");
			
            if (task_list == null || task_list.Count == 0) {
                return false;
            }

            foreach (Ctw_JobTask task in task_list) {
                // Node id 0 is never looked up. Such tasks are still indexed later, so the loop
                // below reads m_wn_nodes with key 0; that key is added with a null node after the
                // lookup.
                if (task.m_WorkflowNodeID != 0 && (! m_wn_nodes.ContainsKey(task.m_WorkflowNodeID))) {
                    m_wn_nodes[task.m_WorkflowNodeID] = null;
                }
            }

            // At this point only node ids of the waiting tasks are keys, so a single IN query
            // loads all of them.
            String           wn_ids_str    = string.Join(",", m_wn_nodes.Keys);
            List<Ctw_WorkflowNode> wn_list = DB.g_db_context.WorkflowNodes.find_list(m_db, "WHERE ID IN (" + wn_ids_str + ")");			

            // Returns false when none of the referenced nodes exist.
            if (wn_list == null || wn_list.Count == 0) {
                return false;
            }
            
            // Replaces the placeholders. Ids the query did not return stay null, and their tasks
            // are later handled like tasks without a node.
            foreach (Ctw_WorkflowNode wn_node in wn_list) {
                m_wn_nodes[wn_node.m_ID] = wn_node;	
            }
            if (! m_wn_nodes.ContainsKey(0)) {
                m_wn_nodes[0] = null;
            }
			
			// Executing tasks are counted, not ranked: each one adds 1 to its job's count and to
			// its node's count. Example: two executing tasks of job 7 on node 3 give job 7 → 2 and
			// node 3 → 2.
			List<Ctw_JobTask> exec_task_list = DB.g_db_context.JobTasks.find_list(m_db, "WHERE Status='executing' AND History = 0");

			foreach (Ctw_JobTask task in exec_task_list) {
				int count = 0;
				m_job_task_count.TryGetValue(task.m_JobID, out count);
				m_job_task_count[task.m_JobID] = count + 1;

				int wn_count = 0;
				m_wn_node_task_count.TryGetValue(task.m_WorkflowNodeID, out wn_count);
				m_wn_node_task_count[task.m_WorkflowNodeID] = wn_count + 1;
			}

            // Check hold queue flags and hold state of workflow node ---------------------------
            List<Eligible_job_task> eligible_list = new List<Eligible_job_task>();
            // Each waiting task is either skipped with continue, or, when throw_task_away ends up
            // set, added to eligible_list at the bottom of the loop.
            foreach (Ctw_JobTask task in task_list)
            {
                Ctw_WorkflowNode task_wn = m_wn_nodes[task.m_WorkflowNodeID];
                // A node with an execution lock code is skipped along with all of its waiting
                // tasks; set_job_task_executing sets such a code.
                if (task_wn != null && task_wn.m_ExecutionLockCode != null) {
                    continue;
                }
                bool throw_task_away = false;
                bool task_belongs_to_hold_queue = false;
                if (task_wn != null)
                {
                    // m_QueueIsHeld is a bit mask. The all-queues bit holds every task, and each
                    // issuer bit holds only tasks from that issuer.
                    if (task_wn.m_QueueIsHeld != 0)
                    {
                        // QUEUE IS HELD totally => does not matter what tasks and nodes and applications are allowed to take this task
                        if ((task_wn.m_QueueIsHeld & (int)Db_workflow_node_queue_is_held.k_all_queues_held) != 0)
                        {
                            task_belongs_to_hold_queue = true;
                        }
                        // QUEUE IS HELD for file trigger
                        else if ((task.m_IssuedBy == Db_job_task_issued_by.k_file) && ((task_wn.m_QueueIsHeld & (int)Db_workflow_node_queue_is_held.k_hold_issuedby_file) != 0))
                        {
                            task_belongs_to_hold_queue = true;
                        }
                        // QUEUE IS HELD for time trigger
                        else if ((task.m_IssuedBy == Db_job_task_issued_by.k_time) && ((task_wn.m_QueueIsHeld & (int)Db_workflow_node_queue_is_held.k_hold_issuedby_time) != 0))
                        {
                            task_belongs_to_hold_queue = true;
                        }
                        // QUEUE IS HELD for manual user or external process
                        else if ((task.m_IssuedBy == Db_job_task_issued_by.k_user) && ((task_wn.m_QueueIsHeld & (int)Db_workflow_node_queue_is_held.k_hold_issuedby_user) != 0))
                        {
                            task_belongs_to_hold_queue = true;
                        }
                        else if ((task_wn.m_Options & Db_workflow_node_options.k_timer_triggers_job_delete) == 0 && (task.m_IssuedBy == Db_job_task_issued_by.k_time) && (task_wn.m_QueueIsHeld & (int)Db_workflow_node_queue_is_held.k_hold_issuedby_file)!=0) {
                            task_belongs_to_hold_queue = true;
                        }
                        else if ((task_wn.m_Options & Db_workflow_node_options.k_timer_triggers_job_delete) == 0 && (task.m_IssuedBy == Db_job_task_issued_by.k_user) && (task_wn.m_QueueIsHeld & (int)Db_workflow_node_queue_is_held.k_hold_issuedby_file) != 0)
                        {
                            task_belongs_to_hold_queue = true;
                        }
                    }

                    // Tasks without a job, or on a node without a workflow type, skip these checks
                    // and are marked in the else branch below.
                    if ((task.m_JobID != 0) && (task_wn.m_WorkflowTypeID != 0))
                    {
                        // is there an valid application id
                        if ((task.m_IssuedBy == Db_job_task_issued_by.k_file) && ((task_wn.m_ApplicationID==null)||(task_wn.m_ApplicationID==0)))
                        {
                            throw_task_away = true;
                        }
                        else if ((task.m_IssuedBy == Db_job_task_issued_by.k_time) && ((task_wn.m_TimeIssuedApplicationID==null)||(task_wn.m_TimeIssuedApplicationID==0)))
                        {
                            throw_task_away = true;
                        }
                        else if ((task.m_IssuedBy == Db_job_task_issued_by.k_user) && ((task_wn.m_UserIssuedApplicationID==null)||(task_wn.m_UserIssuedApplicationID==0)))
                        {
                            throw_task_away = true;
                        }
                        else if (task_belongs_to_hold_queue)	// queue is held
                        {
                            // A held task is neither marked nor added, so it stays waiting for a
                            // later call.
                            continue;		// OK => look further...
                        }
                        else if (task.m_IssuedBy == Db_job_task_issued_by.k_file)
                        {
                            // The file is looked up by the name stored in m_TaskIdent.
                            Ctw_File file = DB.g_db_context.Files.find_single(m_db, "WHERE Name=" + DB.db_quote(task.m_TaskIdent), out string error_str);
                            if (file == null) {
                                // file does not exist anymore (most often caused by trigger task for jobedit file, who could not be in database)
                                if ((task_wn.m_Options & Db_workflow_node_options.k_task_requires_file) == 0) {
                                    // Without the requires-file option, a missing file does not
                                    // hold the task back.
                                    throw_task_away = true;
                                }
                            }
                            else if (task.m_FileUnstableBefore == null || DateTime.Now >= task.m_FileUnstableBefore.Value)
                            {
                                if (DateTime.Now >= file.m_ModDetectTime.AddSeconds(task_wn.m_FileStabilitySeconds)) {
                                    throw_task_away = true;
                                }                                    
                            }
                        }
                        else if (task.m_IssuedBy == Db_job_task_issued_by.k_time)
                        {
                            NJM_Job job = null;
                            // Each job is read once per call and cached, a null result included,
                            // so several time tasks of the same job cost one query.
                            if (! m_jobs.TryGetValue(task.m_JobID, out job))
                            {
                                job = DB.g_db_context.Jobs.find_id(m_db, task.m_JobID);
                                m_jobs[task.m_JobID] = job;
                            }
                            if (job != null)
                            {
                                ////////////////////////// for time task issued at successfull and now > job.deletetime ==> throw away /////////////////////////
                                if ((task_wn.m_Options & Db_workflow_node_options.k_timer_triggers_job_delete) != 0)
                                {
                                    Ctw_WorkflowType wt_node = null;
                                    // Same caching as get_wt_record, done inline.
                                    if (! m_wt_records.TryGetValue(task_wn.m_WorkflowTypeID, out wt_node))
                                    {
                                        wt_node = DB.g_db_context.WorkflowTypes.find_id(m_db, task_wn.m_WorkflowTypeID);
                                        m_wt_records[task_wn.m_WorkflowTypeID] = wt_node;
                                    }
                                    // Marked once job_delete_time_reached finds that the job's
                                    // latest outcome is older than its delete delay.
                                    if (job_delete_time_reached(job, wt_node)) {
                                        throw_task_away = true;
                                    }
                                }
                                else if ((task_wn.m_Options & Db_workflow_node_options.k_timer_triggers_on_startup) != 0 && (task.m_Flags & Db_job_task_flags.k_is_startup_timer_task) != 0) {
                                    // this is only possible once after startup 
                                    throw_task_away = true;
                                }
                                else if ((task_wn.m_Options & Db_workflow_node_options.k_only_workflowtype_timer) != 0) {
                                    // The node's timer timestamp, or else the task's creation
                                    // time, is taken as the last trigger. Example: a timestamp of
                                    // 08:00 with a 3600 second interval marks the task from 09:00;
                                    // without an interval the task is never marked here.
                                    DateTime last_trigger_time = task.m_CreateTime;
                                    if (task_wn.m_TimerTimestamp!=null) {
                                        last_trigger_time = task_wn.m_TimerTimestamp.Value;
                                    }

                                    if (task_wn.m_TimerIntervalSeconds != null && DateTime.Now >= last_trigger_time.AddSeconds((double)task_wn.m_TimerIntervalSeconds.Value))
                                    {
                                        throw_task_away = true;
                                    }
                                }
                                else
                                {
                                    // Looks up this job's timer for the node; a null timer makes
                                    // job_timer_time_reached fall back to the node's interval.
                                    Ctw_JobTimer job_timer = DB.g_db_context.JobTimers.find_single(m_db, "WHERE JobID=" + job.m_ID + " AND WorkflowNodeID=" + task_wn.m_ID, out string error_str);

                                    // See job_timer_time_reached for the three ways the due time
                                    // is derived.
                                    if (job_timer_time_reached(task, task_wn, job_timer))
                                    {
                                        throw_task_away = true;
                                    }
                                }
                            }
                        }
                        else if (task.m_IssuedBy == Db_job_task_issued_by.k_user)
                        {
                            // User-issued tasks that pass the application and hold checks are
                            // marked with no further conditions.
                            throw_task_away = true;
                        }
                    }
                    else
                    {
                        // Reached for tasks with job id 0 or on a node whose workflow type is 0.
                        throw_task_away = true;
                    }
                }
                else
                {
                    // Reached for tasks whose node id is 0 or was not found by the node query.
                    throw_task_away = true;
                }

                // ----------- Task belongs properly to a queue => remember as valid task ---------------------------
                if (throw_task_away) {
                    // Each entry receives its node and the per-node executing counts.
                    eligible_list.Add(new Eligible_job_task(task, task_wn, m_wn_node_task_count));
                }
            }		
            // ---------------------------- Now find a task with highest prio from eligible tasks ---------------------------
            if (eligible_list.Count == 0) {
                return false;
            }
			
			Ctw_JobTask cr_task = null;
			Ctw_WorkflowNode cr_wt_node = null;
			
            // The sort reads s_lru_queue_dict through is_higher_prio, and the pick then updates it
            // and s_lru_jobtask_was_input. Both run under the shared lock so that no other
            // thread's update can land between them.
            lock (s_lru_queue_lock)
            {
                // A single entry needs no sort.
                if (eligible_list.Count > 1) {
                    // Sort the list according to sorting rules
                    Jobtask_list_comparer comp = new Jobtask_list_comparer(this, p_input);
                    eligible_list.Sort(comp);   
                }
                // ---------------------------- Now take the best task and remove it from the list ---------------------------
                cr_task = get_best_task_with_checks(eligible_list, true);

				if (cr_task != null) {
				
					cr_wt_node = m_wn_nodes[cr_task.m_WorkflowNodeID];
					if (cr_wt_node != null) {
						// Stamps the chosen task's workflow type with a new, highest index, so
						// that type loses the next round robin comparison. Example: types A=5 and
						// B=7 put A first; picking A sets A to 8, and B wins after that.
						s_lru_queue_dict[cr_wt_node.m_WorkflowTypeID] = ++s_lru_cur_index;
					}
				}
            }
			
			
            if (cr_task == null) {
                return false;
            }
			
			// Receives the eligible tasks that remain, without the one just picked.
			System_info.save_work_items(eligible_list);
            // Passes the caches so the workflow type and the job are read from memory when they
            // are already present.
            setup_fetch_result(m_db, cr_task, cr_wt_node, m_wt_records, m_jobs, p_result);
            return true;
        }
		
		////////////////////////////////////////// 
		
		public static Ctw_JobTask get_best_task_with_checks(List<Eligible_job_task> p_task_list, bool p_check_for_max_total_count)
		{
			// An empty list returns null and leaves the input flag unchanged.
			if (p_task_list.Count == 0) {
				return null;
			}
			
			// --- We want to set at least ONE input task 
			if (! s_lru_jobtask_was_input)   // when we want an input already this run, we get the next best task...
			{	
				// Only when the last pick was not an input task is the first input task, in sorted
				// order, moved to index 0; the other entries keep their order behind it.
				if (p_task_list.Count > 1) {
					int input_index = -1;
					for (int i=0; i<p_task_list.Count; ++i) {
						if (p_task_list[i].m_is_input_jobtask) {
							input_index = i;
							break;
						}
					}
						
					// Do we have an input task and want to move it to index 0 to process this task next
					if (input_index > 0) {
						Eligible_job_task task = p_task_list[input_index];
						p_task_list.RemoveAt(input_index);
						p_task_list.Insert(0, task);
					}
				}
			}
				
			// --- Take the first task not exceeding the max total task count of its workflow node
			int task_index = 0;
			// With the check enabled, entries flagged as exceeding their node's max total count
			// are passed over; without it, index 0 is always taken.
			if (p_check_for_max_total_count) {
				task_index = -1;
				for (int i=0; i<p_task_list.Count; ++i) {
					if (! p_task_list[i].m_exceeds_max_total_count) {
						task_index = i;
						break;
					}
				}
			}
				
			// Do we have a valid task to return?
			if (task_index < 0) {
				// If every entry exceeds its limit, nothing is removed and null is returned.
				return null;
			}
				
			Eligible_job_task cr_task = p_task_list[task_index];
			p_task_list.RemoveAt(task_index);
				
			// Records the kind of this pick, so an input task is only moved forward when the
			// previous pick was not one. Example: right after an input pick, the next call takes
			// the sorted head as it stands.
			s_lru_jobtask_was_input = cr_task.m_is_input_jobtask;			
			return cr_task.m_job_task;
		}
		
        ////////////////////////////////////////// 
		
        private static bool is_higher_prio(Ctw_JobTask p_task, Ctw_WorkflowNode p_wn_node, Ctw_JobTask p_other_task, Ctw_WorkflowNode p_other_wn_node, OdbcConnection p_db, Dictionary<int, Ctw_WorkflowType> p_wt_records, Dictionary<int, Ctw_Printer> p_printers, Dictionary<int, int> p_job_task_count, Dictionary<int, int> p_wn_node_task_count, Fetch_ct_jobtask_input p_parameters)
        {
            // Works in stages, and the first stage that separates the two tasks gives the answer;
            // a full tie returns false. A null other task always loses.
            if (p_other_task == null) {
                return true;
            }
            int task_jobtask_count = 0;
            int other_task_jobtask_count = 0;
			p_job_task_count.TryGetValue(p_task.m_JobID, out task_jobtask_count);
			p_job_task_count.TryGetValue(p_other_task.m_JobID, out other_task_jobtask_count);
			
			// Jobs with three or more executing tasks go behind jobs with fewer, and between two
			// such jobs the one with fewer executing tasks goes first. Example: counts 4 and 3 put
			// the second task first, while counts 1 and 2 fall through to the next stage.
			if (task_jobtask_count >= 3 && other_task_jobtask_count < 3) {
				return false;
			} else if (task_jobtask_count < 3 && other_task_jobtask_count >= 3) {
				return true;
			} else if (task_jobtask_count >= 3 && other_task_jobtask_count >= 3) {
				if (task_jobtask_count > other_task_jobtask_count) {
					return false;
				} else if (task_jobtask_count < other_task_jobtask_count) {
					return true;
				}
			}
			
			// count for all concurrently started tasks the number of tasks exceeding MAX COUNT of workflow node
            int other_wn_job_task_count_exceeds = 0;
            int this_wn_job_task_count_exceeds = 0;
			
			if (p_wn_node != null && p_wn_node.m_MaxTasksTotalCount != null) {
				int task_count = 0;
				p_wn_node_task_count.TryGetValue(p_task.m_WorkflowNodeID, out task_count);
				if (task_count >= p_wn_node.m_MaxTasksTotalCount.Value) {
					// The overshoot is how far over its limit the node would be with one more
					// task. Example: MaxTasksTotalCount 2 with 3 executing gives 3 - 2 + 1 = 2,
					// while 1 executing gives no overshoot.
					this_wn_job_task_count_exceeds = task_count - ((int)p_wn_node.m_MaxTasksTotalCount.Value) + 1;
				}
			}

			if (p_other_wn_node != null && p_other_wn_node.m_MaxTasksTotalCount != null) {
				int other_task_count = 0;
				p_wn_node_task_count.TryGetValue(p_other_task.m_WorkflowNodeID, out other_task_count);
				if (other_task_count >= p_other_wn_node.m_MaxTasksTotalCount.Value) {
					other_wn_job_task_count_exceeds = other_task_count - ((int)p_other_wn_node.m_MaxTasksTotalCount.Value) + 1;
				}
			}

            // Same pattern as the job stage: no overshoot beats some, and a smaller overshoot
            // beats a larger one.
            if (this_wn_job_task_count_exceeds > 0 && other_wn_job_task_count_exceeds == 0) {
                return false;
            } else if (this_wn_job_task_count_exceeds == 0 && other_wn_job_task_count_exceeds > 0) {
                return true;
			} else if (this_wn_job_task_count_exceeds > 0 && other_wn_job_task_count_exceeds > 0) {
				if (this_wn_job_task_count_exceeds > other_wn_job_task_count_exceeds) {
					return false;
				} else if (this_wn_job_task_count_exceeds < other_wn_job_task_count_exceeds) {
					return true;
				}
			}
			
            Ctw_WorkflowType wt_node       = null;
            Ctw_WorkflowType other_wt_node = null;
			
			// Frst: Round Robin
			if (p_wn_node != null && p_other_wn_node != null && p_wn_node.m_WorkflowTypeID != p_other_wn_node.m_WorkflowTypeID) {
				uint task_lru = 0;
				uint other_task_lru = 0;
				s_lru_queue_dict.TryGetValue(p_wn_node.m_WorkflowTypeID, out task_lru);
				s_lru_queue_dict.TryGetValue(p_other_wn_node.m_WorkflowTypeID, out other_task_lru);
				
				if (task_lru < other_task_lru) {
					return true;
				} else {
					return false;
				}
			}

			
            // Within one workflow type, the greater PrioClass goes first.
            if (p_task.m_PrioClass > p_other_task.m_PrioClass) {
                return true;
            } else if (p_task.m_PrioClass < p_other_task.m_PrioClass) {
                return false;
            }		
			
            Ctw_Printer printer = null;
            Ctw_Printer other_prn = null;

            // Printers are cached in p_printers the same way as types, null results included. A
            // printer id of null or 0 means the node has no printer.
            if (p_wn_node != null && p_wn_node.m_PrinterID!=null && p_wn_node.m_PrinterID!=0) {
                if (! p_printers.TryGetValue(p_wn_node.m_PrinterID.Value, out printer)) {
                    printer = DB.g_db_context.Printers.find_id(p_db, p_wn_node.m_PrinterID.Value);
                    p_printers[p_wn_node.m_PrinterID.Value] = printer;
                }
            }			
			
            if (p_other_wn_node != null && p_other_wn_node.m_PrinterID!=null && p_other_wn_node.m_PrinterID!=0) {
                if (! p_printers.TryGetValue(p_other_wn_node.m_PrinterID.Value, out other_prn)) {
                    other_prn = DB.g_db_context.Printers.find_id(p_db, p_other_wn_node.m_PrinterID.Value);
                    p_printers[p_other_wn_node.m_PrinterID.Value] = other_prn;
                }
            }
			

			if (p_wn_node != null) {
				wt_node = get_wt_record(p_db, p_wn_node, p_wt_records);
			}
			
			if (p_other_wn_node != null) {
				other_wt_node = get_wt_record(p_db, p_other_wn_node, p_wt_records);
			}

            // A default DateTime is the minimum value, so a node with neither a printer time nor a
            // type time counts as started longest ago and goes first.
            DateTime task_start_stamp       = new DateTime();
            DateTime other_task_start_stamp = new DateTime();

            // The printer's last print start is used when present; otherwise the workflow type's
            // last task start is used.
            if (printer != null && printer.m_LastPrintStartTime != null) {
                task_start_stamp = printer.m_LastPrintStartTime.Value;
            } else if (wt_node != null && wt_node.m_LastTaskStartTime!=null) {
				task_start_stamp = wt_node.m_LastTaskStartTime.Value;
			}

            if (other_prn != null && other_prn.m_LastPrintStartTime != null) {
                other_task_start_stamp = other_prn.m_LastPrintStartTime.Value;
            } else if (other_wt_node != null && other_wt_node.m_LastTaskStartTime!=null) {
				other_task_start_stamp = other_wt_node.m_LastTaskStartTime.Value;
			}

            if (task_start_stamp < other_task_start_stamp) {
                return true;
            } else if (task_start_stamp > other_task_start_stamp) {
                return false;
            }
			
			///////////////
			
			DateTime wt_last_task_start       = new DateTime();
			DateTime other_wt_last_task_start = new DateTime();
			
			if (wt_node!=null && wt_node.m_LastTaskStartTime!=null) {
				wt_last_task_start = wt_node.m_LastTaskStartTime.Value;
			}

			if (other_wt_node!=null && other_wt_node.m_LastTaskStartTime!=null) {
				other_wt_last_task_start = other_wt_node.m_LastTaskStartTime.Value;
			}

			if (wt_last_task_start < other_wt_last_task_start) {
				return true;
			} else if (wt_last_task_start > other_wt_last_task_start) {
				return false;
			}

			
			////////
			
            if (p_task.m_Priority < p_other_task.m_Priority) {
                return true;
            } else if (p_task.m_Priority > p_other_task.m_Priority) {
                return false;
            }
			
			return false;
        }
		
		
		/// <summary>
		/// Returns the workflow type of the node from the cache, loading and caching it on first
		/// use with null results kept.
		/// </summary>
		private static Ctw_WorkflowType get_wt_record(OdbcConnection p_db, Ctw_WorkflowNode p_wn_node, Dictionary<int, Ctw_WorkflowType> p_wt_records)
		{
			Ctw_WorkflowType wt_node = null;
			if (! p_wt_records.TryGetValue(p_wn_node.m_WorkflowTypeID, out wt_node)) {
				wt_node = DB.g_db_context.WorkflowTypes.find_id(p_db, p_wn_node.m_WorkflowTypeID);
				p_wt_records[p_wn_node.m_WorkflowTypeID] = wt_node;
			}
			return wt_node;
		}
		
       
        /// <summary>
        /// Uses the job's latest outcome: success when its time is set and not earlier than the
        /// error time, otherwise error. The delete delay comes from the job, or else from the
        /// workflow type; with neither set, it returns false.
        /// </summary>
        private static bool job_delete_time_reached(NJM_Job p_job, Ctw_WorkflowType p_wt_node)
        {
            if (p_job == null || p_wt_node == null) {
                return false;
            }
            if (p_job.m_Status_Success_Time != null && (p_job.m_Status_Error_Time == null || p_job.m_Status_Success_Time >= p_job.m_Status_Error_Time)) {
                    int delete_seconds = -1;
                    if (p_job.m_Delete_Success_AfterSeconds != null) {
                        delete_seconds = p_job.m_Delete_Success_AfterSeconds.Value;
                    } else if (p_wt_node.m_Delete_Success_AfterSeconds != null) {
                        delete_seconds = p_wt_node.m_Delete_Success_AfterSeconds.Value;
                    }

                    // Example: success at 10:00 with a delay of 3600 seconds returns true only
                    // after 11:00, since the comparison is strict.
                    if (delete_seconds != -1 && DateTime.Now > p_job.m_Status_Success_Time.Value.AddSeconds((double)delete_seconds))
                    {
                        return true;
                    }
            } else if (p_job.m_Status_Error_Time != null && (p_job.m_Status_Success_Time == null || p_job.m_Status_Success_Time < p_job.m_Status_Error_Time)) {
                    int delete_seconds = -1;
                    if (p_job.m_Delete_Error_AfterSeconds != null) {
                        delete_seconds = p_job.m_Delete_Error_AfterSeconds.Value;
                    } else if (p_wt_node.m_Delete_Error_AfterSeconds != null) {
                        delete_seconds = p_wt_node.m_Delete_Error_AfterSeconds.Value;
                    }

                    if (delete_seconds != -1 && DateTime.Now > p_job.m_Status_Error_Time.Value.AddSeconds((double)delete_seconds))
                    {
                        return true;
                    }
            }
            return false;
        }
		
        /// <summary>
        /// Decides whether a time task is due, by one of three rules depending on whether a job
        /// timer exists and which calendar fields it sets.
        /// </summary>
        private static bool job_timer_time_reached(Ctw_JobTask p_task, Ctw_WorkflowNode p_wn_node, Ctw_JobTimer p_job_timer)
        {
            // With no job timer, the node's interval is counted from the task's timer timestamp,
            // or else from its creation time.
            if (p_job_timer == null)
            {
                DateTime last_trigger_time = p_task.m_CreateTime;
                if (p_task.m_TimerTimestamp!=null) {
                    last_trigger_time = p_task.m_TimerTimestamp.Value;
                }

                if (p_wn_node.m_TimerIntervalSeconds != null && DateTime.Now >= last_trigger_time.AddSeconds((double)p_wn_node.m_TimerIntervalSeconds.Value))
                {
                    return true;
                }
            }
            else if (p_job_timer.m_TimerAtHours == null && p_job_timer.m_TimerAtWDays == null && p_job_timer.m_TimerAtMDays == null && p_job_timer.m_TimerAtMonths == null)
            {
                DateTime last_trigger_time = p_task.m_CreateTime;
                if (p_job_timer.m_TimerTimestamp!=null) {
                    last_trigger_time = p_job_timer.m_TimerTimestamp.Value;
                }

                if (p_job_timer.m_TimerIntervalSeconds != null && DateTime.Now >= last_trigger_time.AddSeconds((double)p_job_timer.m_TimerIntervalSeconds.Value))
                {
                    return true;
                }
            }
            else if (p_job_timer.m_TimerIntervalSeconds != null)
            {
                // Calendar mode requires interval seconds, which supply the minute offset within
                // the hour and, without an hour mask, the hour as well. The reference time is the
                // timer's timestamp, or else its modify time.
                DateTime job_timer_timestamp = p_job_timer.m_ModifyTime;
                if (p_job_timer.m_TimerTimestamp!=null) {
                    job_timer_timestamp = p_job_timer.m_TimerTimestamp.Value;
                }

                int job_timer_timestamp_hour = job_timer_timestamp.Hour;
                // Seconds past the full hour of the reference time.
                int job_timer_timestamp_secs = (int)(job_timer_timestamp.TimeOfDay.TotalSeconds % 3600);
                
                int timer_totime_hh = -1;

                int timer_totime_secs = ((int)p_job_timer.m_TimerIntervalSeconds) % 3600;
                // When the reference is already past the offset in its own hour, the search starts
                // at the next hour. Example: a reference of 10:45:00 with an interval of 1800
                // (offset 30 minutes) searches from hour 11.
                if (job_timer_timestamp_secs > timer_totime_secs){
                    job_timer_timestamp_hour += 1;
                }
                
                if (p_job_timer.m_TimerAtHours != null)
                {
                    UInt64 hours = (UInt64)p_job_timer.m_TimerAtHours;
                    // Copies the 24-bit hour mask into bits 24 to 47 so the loop can wrap past
                    // midnight; an hour above 23 then lands on the next day through AddHours.
                    hours = hours | hours <<24;
                    // Example: a mask with bits 8 and 14, searching from 11, finds 14, so the due
                    // time is 14:30. With only bit 8 it finds 32, which is 08:30 the next day. An
                    // empty mask leaves -1, and the method returns false.
                    for (int hh = job_timer_timestamp_hour; hh < job_timer_timestamp_hour+24; hh++)
                    {
                        if ((hours & (((UInt64)1) << hh)) != 0)
                        {
                            timer_totime_hh = hh;
                            break;
                        }
                    }
                }
                else
                {
                    // Without an hour mask, the interval itself gives the hour. Example: 30600
                    // seconds gives hour 8 and offset 1800, which is 08:30.
                    timer_totime_hh = ((int)p_job_timer.m_TimerIntervalSeconds / 3600) % 24;
                }

                if (timer_totime_hh < 0)
                {
                    return false;
                }

                DateTime timer_datetime = job_timer_timestamp.Date.AddHours(timer_totime_hh);
                timer_datetime = timer_datetime.AddSeconds((double)timer_totime_secs);
                // Only without an hour mask is a due time at or before the reference moved one day
                // later.
                if (p_job_timer.m_TimerAtHours == null && timer_datetime <= job_timer_timestamp) {
                    timer_datetime = timer_datetime.AddDays(1);
                }

                // Zero-based weekday, month day and month serve as bit positions in the masks;
                // DayOfWeek counts Sunday as 0.
                int weekday = (int)timer_datetime.DayOfWeek;
                int monthday = timer_datetime.Day - 1;
                int month = timer_datetime.Month - 1;

                int dt_now_hh = DateTime.Now.Hour;
                int dt_now_weekday = (int)DateTime.Now.DayOfWeek;
                int dt_now_monthday = DateTime.Now.Day - 1;
                int dt_now_month = DateTime.Now.Month - 1;


                // The timer is due once now has reached the computed time and the current weekday,
                // month day and month are all allowed; a null mask allows every value.
                if (DateTime.Now >= timer_datetime &&
                    (p_job_timer.m_TimerAtWDays == null || (((int)p_job_timer.m_TimerAtWDays) & (1 << dt_now_weekday)) != 0) &&
                    (p_job_timer.m_TimerAtMDays == null || (((int)p_job_timer.m_TimerAtMDays) & (1 << dt_now_monthday)) != 0) &&
                    (p_job_timer.m_TimerAtMonths == null || (((int)p_job_timer.m_TimerAtMonths) & (1 << dt_now_month)) != 0))
                {
                    // It then fires when there is no hour mask or the current hour is in it.
                    if (p_job_timer.m_TimerAtHours == null || (((int)p_job_timer.m_TimerAtHours) & (1 << dt_now_hh)) != 0)
                    {
                        return true;
                    }

                    // Otherwise it still fires when the computed time's own day fields are
                    // allowed, so a due time that is checked later, in an hour outside the mask,
                    // is not lost.
                    if ((p_job_timer.m_TimerAtWDays == null || (((int)p_job_timer.m_TimerAtWDays) & (1 << weekday)) != 0) &&
                        (p_job_timer.m_TimerAtMDays == null || (((int)p_job_timer.m_TimerAtMDays) & (1 << monthday)) != 0) &&
                        (p_job_timer.m_TimerAtMonths == null || (((int)p_job_timer.m_TimerAtMonths) & (1 << month)) != 0))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Fills the result with the task, its node, the application id matching the issuer, and
        /// the workflow type and job, taken from the caches when they are given and from the
        /// database otherwise. A null node leaves the application id and the type unset.
        /// </summary>
        public static void setup_fetch_result(OdbcConnection p_db, Ctw_JobTask p_work_item, Ctw_WorkflowNode p_wn_node, Dictionary<int, Ctw_WorkflowType> p_wt_records, Dictionary<int, NJM_Job> p_jobs, Fetch_ct_jobtask_result p_result)
        {				
            p_result.m_jobtask  = p_work_item;
            p_result.m_wn_node  = p_wn_node;

            if (p_wn_node != null)
            {
                if (p_work_item.m_IssuedBy == Db_job_task_issued_by.k_file)
                {
                    p_result.m_appl_id = p_wn_node.m_ApplicationID;
                }
                else if (p_work_item.m_IssuedBy == Db_job_task_issued_by.k_time)
                {
                    p_result.m_appl_id = p_wn_node.m_TimeIssuedApplicationID;
                }
                else if (p_work_item.m_IssuedBy == Db_job_task_issued_by.k_user)
                {
                    p_result.m_appl_id = p_wn_node.m_UserIssuedApplicationID;
                }

                // TryGetValue writes straight into the result field; on a miss it stores null
                // there before the database lookup replaces it.
                if (p_wt_records == null || (! p_wt_records.TryGetValue(p_wn_node.m_WorkflowTypeID, out p_result.m_wt_record)))
                {
                    p_result.m_wt_record = DB.g_db_context.WorkflowTypes.find_id(p_db, p_wn_node.m_WorkflowTypeID);
                }
            }

            // A null p_jobs, as passed by validate_and_setup_result, means the job is always read
            // from the database.
            if (p_jobs == null || (! p_jobs.TryGetValue(p_work_item.m_JobID, out p_result.m_job))) {
                p_result.m_job = DB.g_db_context.Jobs.find_id(p_db, p_work_item.m_JobID);
            }


        }
		
		
        /**************
        * Under a table lock takes the first waiting job_task with the priority of the given task and sets it executing,
        * unless its workflow node is missing, holds an execution lock or (for PROOF) has reached its max task count
        **************/
        public static bool validate_and_setup_result(string p_database_dsn, Ctw_JobTask p_task, Fetch_ct_jobtask_input p_input, Fetch_ct_jobtask_result p_work_item)
        {
			// Takes a persistent connection for the DSN; without one, the method returns false and
			// fills no result.
			OdbcConnection db = Odbc_intf.get_persistent_connection(p_database_dsn, out string error_str);
			if (db == null) {
				return false;
			}

			bool ret      = false;
			try {
				// The MySQL LOCK TABLES statement keeps other fetchers from taking the same task
				// between the read and the update. The finally block releases the locks and
				// returns the connection even when an exception is thrown.
				string sql = "LOCK TABLE TJobTask WRITE,TJob READ,TWorkflowNode WRITE,TWorkflowType READ";
				DB.g_db_context.simple_non_query(db, sql);
				
				// Only p_task's priority is used. Candidates are re-read with the same filter as
				// query_job_tasks and the first row is taken, which may be a different task that
				// has the same priority.
				sql = "WHERE Priority=" + p_task.m_Priority.ToString();
                sql = sql + " AND Status='waiting' AND History = 0 AND PrioClass NOT IN ('idle', '')";
				List<Ctw_JobTask> task_list = DB.g_db_context.JobTasks.find_list(db, sql);
				
				if (task_list != null && task_list.Count >= 1) {
					// There might be more RECORDS with the same priority adjust the driver to set higher priorities for real batch jobs
					Ctw_JobTask cr_task    = task_list[0];

					Ctw_WorkflowNode cr_wn = DB.g_db_context.WorkflowNodes.find_id(db, cr_task.m_WorkflowNodeID);

					bool run_task          = true;
					if (cr_wn == null || cr_wn.m_ExecutionLockCode != null) {
						run_task = false;
					}
					
					////////////// Check here the maximum count of executing tasks for the PROOF node
					if (run_task && cr_wn.m_InternalName == "PROOF" && cr_wn.m_MaxTasksTotalCount != null) {
						sql           = "WHERE Status='executing' AND History = 0 AND WorkflowNodeID = " + cr_task.m_WorkflowNodeID.ToString();
						var exec_list = DB.g_db_context.JobTasks.find_list(db, sql);
						if (exec_list.Count>=cr_wn.m_MaxTasksTotalCount.Value) {
							run_task = false;
						}
					}

					if (run_task) {
						// Applies the same round robin stamp as query_job_tasks, under the same
						// lock.
						lock (s_lru_queue_lock)
						{
							s_lru_queue_dict[cr_wn.m_WorkflowTypeID] = ++s_lru_cur_index;
						}
						
						// Setup the result
						setup_fetch_result(db, cr_task, cr_wn, null, null, p_work_item);
						// Must follow setup_fetch_result, because it reads the task, the node and
						// the application id from p_work_item.
						set_job_task_executing(db, p_input, p_work_item);

						ret = true;
					}
				}
			} finally {
				// Runs on every path, including when no task was found or the task was refused.
				DB.g_db_context.simple_non_query(db, "UNLOCK TABLES");
				Odbc_intf.return_persistent_connection(db);
			}

			return ret;
        }

		
        /**************
        * Sets some fields of a job_task record for executing: <br/>
        * <br/>
        * - Server name, PID and ThreadID <br/>
        * - Boosting to NULL <br/>
        * - Severity to 0 and retry / application control flags cleared <br/>
        * - Status to executing <br/>
        * - Application ID from wf node service <br/>
        * - Status Modify user and time <br/>
        **************/
        public static void set_job_task_executing(OdbcConnection p_db, Fetch_ct_jobtask_input p_input, Fetch_ct_jobtask_result p_result)
        {
            // The task and node objects in the result are changed in place and then written back.
            Ctw_JobTask p = p_result.m_jobtask;
            Ctw_WorkflowNode node = p_result.m_wn_node;

            p.m_ExecutingServerName = p_input.m_server_name;
            p.m_ExecutingServerPID  = p_input.m_server_pid;
            p.m_ExecutingServerTID  = p_input.m_thread_id;


            p.m_PrioBoostAt     = null;
            // Clears the lock-retry and application-control flags and keeps all other flags.
            p.m_Flags          &= ~(Db_job_task_flags.k_is_lock_retry | Db_job_task_flags.k_is_applctrl_disconnected | Db_job_task_flags.k_is_applctrl_no_openresult | Db_job_task_flags.k_is_applctrl_needs_retry);
            p.m_Severity        = 0;
            p.m_Status          = Db_job_task_status.k_executing;
            p.m_ApplicationID   = p_result.m_appl_id;
            p.m_StatusModifyTime = DateTime.Now;
            p.m_StatusModifyUserID = null;


            // The task is written before any change to the node.
            DB.g_db_context.JobTasks.update_record(p_db, p, out string error_string);
			
			if (node != null) {
				// Only a file-issued task on a node with a countdown set consumes one step, and
				// the count never drops below 0. Example: a count of 1 becomes 0 and sets the file
				// hold bit, so query_job_tasks holds that node's later file tasks.
				if (p.m_IssuedBy == Db_job_task_issued_by.k_file && node.m_HoldQueueAfterTasks != null) {
					node.m_HoldQueueAfterTasks = Math.Max(node.m_HoldQueueAfterTasks.Value - 1, 0); 
					if (node.m_HoldQueueAfterTasks.Value == 0) {
						node.m_QueueIsHeld = (Byte)(node.m_QueueIsHeld | (Byte)Db_workflow_node_queue_is_held.k_hold_issuedby_file);
					}
					
					// Set whenever the countdown is present, even when it has not yet reached
					// zero.
					p_result.m_hold_queue_after_tasks = true;
					
					// Gives the node an execution lock code built from the current time and a
					// fixed suffix. While the code is set, query_job_tasks skips all of the node's
					// tasks and validate_and_setup_result refuses them; the node's ID is stored in
					// the result.
					node.m_ExecutionLockCode = DateTime.Now.ToString("yyyy'-'MM'-'dd' 'HH':'mm':'ss") + ",12345,user@dotnet";
					DB.g_db_context.WorkflowNodes.update_record(p_db, node, out error_string);
					p_result.m_execution_lock_code_wn_id = node.m_ID;
				}
			}
        }


    }
}
