using System;
using System.IO;
using System.Xml;
using System.Collections.Generic;
using System.Text;
using Dorvotro;
using Dorvotro.ColorTunerWeb;
using Dorvotro.DB_interface;

namespace MelnoRel.net
{
	/// <summary>
	/// Encapsulate a TWorkflowType record with a TPrinter and TWorkflowNode attached.
	/// </summary>
	public class Queue_info
	{
		/// <summary>
		/// Scatter-proof bits of the queue's print_extra_options.
		/// </summary>
		public static class e_scatter_proof_flags
		{
			public const Db_print_extra_options e_sp_is_paused = Db_print_extra_options.k_sp_is_paused;
		}

		public Ctw_WorkflowType m_wt_record;
		public Ctw_WorkflowNode m_wn_record;

		private Ctw_Printer m_printer;

		private Job_info m_scatter_form;
		private bool m_no_scatter_form_job;

		private Dictionary<string, Ctw_ParameterName> m_param_cache;
		private List<int> m_scatter_pending_job_ids;

		private List<Ctw_UserGroupMembership> m_allowed_users;

		private Vms_cli m_cmd_line;

		private static string[] s_hour_strings =
		{
			"H00", "H01", "H02", "H03", "H04", "H05", "H06", "H07",
			"H08", "H09", "H10", "H11", "H12", "H13", "H14", "H15",
			"H16", "H17", "H18", "H19", "H20", "H21", "H22", "H23"
		};

		private static Db_job_timer_hours[] s_hour_bits =
		{
			Db_job_timer_hours.k_H00, Db_job_timer_hours.k_H01, Db_job_timer_hours.k_H02, Db_job_timer_hours.k_H03,
			Db_job_timer_hours.k_H04, Db_job_timer_hours.k_H05, Db_job_timer_hours.k_H06, Db_job_timer_hours.k_H07,
			Db_job_timer_hours.k_H08, Db_job_timer_hours.k_H09, Db_job_timer_hours.k_H10, Db_job_timer_hours.k_H11,
			Db_job_timer_hours.k_H12, Db_job_timer_hours.k_H13, Db_job_timer_hours.k_H14, Db_job_timer_hours.k_H15,
			Db_job_timer_hours.k_H16, Db_job_timer_hours.k_H17, Db_job_timer_hours.k_H18, Db_job_timer_hours.k_H19,
			Db_job_timer_hours.k_H20, Db_job_timer_hours.k_H21, Db_job_timer_hours.k_H22, Db_job_timer_hours.k_H23
		};

		private static string[] s_wday_strings =
		{
			"sun", "mon", "tue", "wed", "thu", "fri", "sat"
		};

		private static Db_job_timer_weekdays[] s_wday_bits =
		{
			Db_job_timer_weekdays.k_sun, Db_job_timer_weekdays.k_mon, Db_job_timer_weekdays.k_tue,
			Db_job_timer_weekdays.k_wed, Db_job_timer_weekdays.k_thu, Db_job_timer_weekdays.k_fri,
			Db_job_timer_weekdays.k_sat
		};

		private static string[] s_mday_strings =
		{
			"D01", "D02", "D03", "D04", "D05", "D06", "D07", "D08",
			"D09", "D10", "D11", "D12", "D13", "D14", "D15", "D16",
			"D17", "D18", "D19", "D20", "D21", "D22", "D23", "D24",
			"D25", "D26", "D27", "D28", "D29", "D30", "D31"
		};

		private static Db_job_timer_monthdays[] s_mday_bits =
		{
			Db_job_timer_monthdays.k_D01, Db_job_timer_monthdays.k_D02, Db_job_timer_monthdays.k_D03,
			Db_job_timer_monthdays.k_D04, Db_job_timer_monthdays.k_D05, Db_job_timer_monthdays.k_D06,
			Db_job_timer_monthdays.k_D07, Db_job_timer_monthdays.k_D08, Db_job_timer_monthdays.k_D09,
			Db_job_timer_monthdays.k_D10, Db_job_timer_monthdays.k_D11, Db_job_timer_monthdays.k_D12,
			Db_job_timer_monthdays.k_D13, Db_job_timer_monthdays.k_D14, Db_job_timer_monthdays.k_D15,
			Db_job_timer_monthdays.k_D16, Db_job_timer_monthdays.k_D17, Db_job_timer_monthdays.k_D18,
			Db_job_timer_monthdays.k_D19, Db_job_timer_monthdays.k_D20, Db_job_timer_monthdays.k_D21,
			Db_job_timer_monthdays.k_D22, Db_job_timer_monthdays.k_D23, Db_job_timer_monthdays.k_D24,
			Db_job_timer_monthdays.k_D25, Db_job_timer_monthdays.k_D26, Db_job_timer_monthdays.k_D27,
			Db_job_timer_monthdays.k_D28, Db_job_timer_monthdays.k_D29, Db_job_timer_monthdays.k_D30,
			Db_job_timer_monthdays.k_D31
		};

		private static string[] s_month_strings =
		{
			"jan", "feb", "mar", "apr", "may", "jun",
			"jul", "aug", "sep", "oct", "nov", "dec"
		};

		private static Db_job_timer_months[] s_month_bits =
		{
			Db_job_timer_months.k_jan, Db_job_timer_months.k_feb, Db_job_timer_months.k_mar,
			Db_job_timer_months.k_apr, Db_job_timer_months.k_may, Db_job_timer_months.k_jun,
			Db_job_timer_months.k_jul, Db_job_timer_months.k_aug, Db_job_timer_months.k_sep,
			Db_job_timer_months.k_oct, Db_job_timer_months.k_nov, Db_job_timer_months.k_dec
		};

		public Queue_info (Ctw_WorkflowType p_wt_record, Ctw_WorkflowNode p_wn_record)
		{
			m_wt_record = p_wt_record;
			m_wn_record = p_wn_record;
		}

		public static Queue_info create_with_id (int p_queue_id, out string p_error_msg)
		{
			if (p_queue_id == 0)
			{
				p_error_msg = Messages.get_message (134850371);
				return null;
			}

			if (DB.g_db_context == null)
			{
				p_error_msg = Messages.get_message (134853610);
				return null;
			}

			Ctw_WorkflowType wt = DB.g_db_context.WorkflowTypes.find_id (p_queue_id, out p_error_msg);

			if (!string.IsNullOrEmpty (p_error_msg))
			{
				p_error_msg = Messages.get_message (134850163)
					+ " " + p_error_msg;
				return null;
			}

			if (wt == null)
			{
				p_error_msg = Messages.get_message (134850371);
				return null;
			}

			string where_clause = "WHERE " +
					"WorkflowTypeID = " + p_queue_id +
					" AND PrinterID IS NOT NULL";

			List<Ctw_WorkflowNode> wnodes;

			wnodes = DB.g_db_context.WorkflowNodes.find_list (where_clause, out p_error_msg);

			if (!string.IsNullOrEmpty (p_error_msg))
			{
				p_error_msg = Messages.get_message (134850163)
						+ " " + p_error_msg;
				return null;
			}

			if (wnodes.Count == 0)
			{
				p_error_msg = Messages.get_message (134850371);
				return null;
			}

			if (wnodes.Count > 1)
			{
				Logger.trigger_error ("Printer not unique for queue id=" + p_queue_id,
						512);
			}

			Queue_info qinfo = new Queue_info (wt, wnodes [0]);
			return qinfo;
		}

		public static Queue_info create_with_name (string p_printer_name, string p_queue_name, out string p_error_msg)
		{
			Ctw_Printer printer = DB.g_db_context.Printers.find_single (
				"WHERE DeviceName=" + DB.db_quote (p_printer_name), out p_error_msg);

			if (printer == null)
			{
				return null;
			}

			Ctw_WorkflowNode wnode = DB.g_db_context.WorkflowNodes.find_single (
				"WHERE PrinterID=" + printer.m_ID + " AND Name=" + DB.db_quote (p_queue_name), out p_error_msg);

			if (wnode == null)
			{
				return null;
			}

			Ctw_WorkflowType wt = DB.g_db_context.WorkflowTypes.find_id (
				wnode.m_WorkflowTypeID, out p_error_msg);

			if (wt == null)
			{
				return null;
			}

			Queue_info queue_info = new Queue_info (wt, wnode);
			queue_info.m_printer = printer;
			return queue_info;
		}

		/// <summary>
		/// Get the queues for the printer and return Queue_info objects for
		/// all queues to which the user has access.
		/// </summary>
		public static bool get_queues_for_printer (Ctw_Printer p_printer,
				List<Ctw_UserGroupMembership> p_allowed_groups,
				List<Queue_info> p_queue_info_list,
				out string p_error_msg)
		{
			string where_clause = "WHERE PrinterID = " + p_printer.m_ID + 
					" ORDER BY Name";

			List<Ctw_WorkflowNode> wnodes;
			wnodes = DB.g_db_context.WorkflowNodes.find_list (where_clause, out p_error_msg);

			if (!string.IsNullOrEmpty (p_error_msg))
			{
				return false;
			}

			foreach (Ctw_WorkflowNode wn in wnodes)
			{
				Ctw_WorkflowType wt = DB.g_db_context.WorkflowTypes.find_id (
						wn.m_WorkflowTypeID, out p_error_msg);

				if (wt == null)
				{
					if (string.IsNullOrEmpty (p_error_msg))
					{
						p_error_msg = "No TWorkflowType record for TWorkflowNode record "
								+ wn.m_ID + " : " + p_error_msg;
					}
					// The loop stops on the first missing record but still returns true, so
					// callers get a partial list with p_error_msg set.
					break;
				}

				if (access_allowed (wt, p_allowed_groups))
				{
					Queue_info qinfo = new Queue_info (wt, wn);
					qinfo.m_printer = p_printer;
					p_queue_info_list.Add (qinfo);
				}
			}
			return true;
		}

		private static bool access_allowed (Ctw_WorkflowType p_wt_record,
				List<Ctw_UserGroupMembership> p_allowed_groups)
		{
			{
				// A null allowed group list also grants access.
				bool access_ok = true;	/* a NULL means no restrictions */
				if (p_wt_record.m_AllowUserGroupID != null && p_allowed_groups != null)
				{
					access_ok = false;
					foreach (Ctw_UserGroupMembership ugm in p_allowed_groups)
					{
						if (p_wt_record.m_AllowUserGroupID.Value == ugm.m_UserGroupID)
						{
							access_ok = true;
							break;
						}
					}
				}
				return access_ok;
			}
		}

		/// <summary>
		/// Return the list of jobs that are in the queue. The queue has a fixed (single) 
		/// workflow type. So the SQL query is rather simple.
		/// APGSCS-1066 : We do not return the scatter form job, so it will not appear in the 
		/// list of jobs in the CTW.
		/// </summary>
		public List<Job_info> get_queue_job_list (string p_search_pattern, bool p_include_scatter_form,
				out string p_error_msg)
		{
			string where_clause = "WHERE WorkflowTypeID = " + m_wn_record.m_WorkflowTypeID;

			/* handle the search pattern in a very naive, unoptimized way */
			string like_string = null;
			if (!string.IsNullOrEmpty (p_search_pattern))
			{
				like_string = DB.db_quote_for_like (p_search_pattern);
				where_clause += " AND COALESCE(DisplayName,Name) LIKE " + DB.db_quote (like_string);
			}

			List<NJM_Job> jobs;
			jobs = DB.g_db_context.Jobs.find_list (where_clause, out p_error_msg);

			if (!string.IsNullOrEmpty (p_error_msg))
			{
				return null;
			}
			
			List<Job_info> job_list = new List<Job_info> (jobs.Count);
			if (jobs.Count > 0)
			{
				for (int i = 0 ; i < jobs.Count ; ++ i)
				{
					Job_info job_info = new Job_info (jobs[i], this);
					if (job_info.is_special_queue_bound_job)
					{
						m_scatter_form = job_info;
						if (p_include_scatter_form)
						{
							job_list.Add (job_info);
						}
					}
					else
					{
						job_list.Add (job_info);
					}
				}
			}
			return job_list;
		}

		/// <summary>
		/// Return the count of active and total (active + inactive) jobs in the queue.
		/// The number of active jobs is determined by evaluating all jobs in the
		/// queue.
		/// </summary>
		public void get_print_job_counts (out int p_active, out int p_total, out string p_error_msg)
		{
			// Both counts stay -1 when an error occurs.
			p_active = -1;
			p_total = -1;
			List<Job_info> job_list = get_queue_job_list (null, false, out p_error_msg);

			if (!string.IsNullOrEmpty (p_error_msg))
			{
				return;
			}

			int total_count = 0;
			int active_count = 0;
			foreach (Job_info job in job_list)
			{
				++ total_count;
				if (job.get_is_job_active (out p_error_msg))
				{
					++ active_count;
				}
				if (!string.IsNullOrEmpty (p_error_msg))
				{
					return;
				}
			}

			p_total = total_count;
			p_active = active_count;
		}

		/// <summary>
		/// Return the primary key ID of the workflow type record.
		/// </summary>
		public int queue_id
		{
		    get
		    {
    			int id = m_wt_record.m_ID;
    			return id;
		    }
		}

		/// <summary>
		/// Return the primary key ID of the workflow node (printer) record or return
		/// 0 if there is no match.
		/// </summary>
		public int printer_id
		{
		    get
		    {
    			int id = 0;
    			if (m_wn_record.m_PrinterID != null)
    			{
    				id = m_wn_record.m_PrinterID.Value;
    			}
    			return id;
		    }
		}

		/// <summary>
		/// Check if automatic preview of incoming print files is enabled.
		/// </summary>
		public bool get_automatic_preview_enabled()
		{
			if ((m_wt_record.m_Options & Db_workflow_type_options.k_no_automatic_file_preview) != 0)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Set whether automatic preview of incoming print files shall be enabled.
		/// </summary>
		public void set_automatic_preview_enabled (bool p_set_preview_enabled, out string p_error_msg)
		{
			p_error_msg = null;
			
			if (p_set_preview_enabled)
			{
				if ((m_wt_record.m_Options & Db_workflow_type_options.k_no_automatic_file_preview) == 0)
				{
					return;
				}
				m_wt_record.m_Options &= ~Db_workflow_type_options.k_no_automatic_file_preview;
			}
			else
			{
				if ((m_wt_record.m_Options & Db_workflow_type_options.k_no_automatic_file_preview) != 0)
				{
					return;
				}
				m_wt_record.m_Options |= Db_workflow_type_options.k_no_automatic_file_preview;
			}

			DB.g_db_context.WorkflowTypes.update_record (m_wt_record, out p_error_msg);
		}

		/// <summary>
		/// Check if automatic preview should render page 1 or all pages if automatic
		/// preview is enabled.
		/// </summary>
		public bool get_preview_for_all_pages()
		{
			if ((m_wt_record.m_Options & Db_workflow_type_options.k_preview_for_all_pages) != 0)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Set whether automatic preview should render page 1 or all pages if
		/// automatic preview is enabled.
		/// </summary>
		public void set_preview_for_all_pages (bool p_preview_for_all_pages, out string p_error_msg)
		{
			p_error_msg = null;
			
			if (p_preview_for_all_pages)
			{
				if ((m_wt_record.m_Options & Db_workflow_type_options.k_preview_for_all_pages) != 0)
				{
					return;
				}
				m_wt_record.m_Options |= Db_workflow_type_options.k_preview_for_all_pages;
			}
			else
			{
				if ((m_wt_record.m_Options & Db_workflow_type_options.k_preview_for_all_pages) == 0)
				{
					return;
				}
				m_wt_record.m_Options &= ~Db_workflow_type_options.k_preview_for_all_pages;
			}

			DB.g_db_context.WorkflowTypes.update_record (m_wt_record, out p_error_msg);
		}

		/// <summary>
		/// Check how long completed jobs are kept.
		/// </summary>
		public void get_delete_after_times (out int p_delete_success_after_seconds,
				out int p_delete_error_after_seconds)
		{
			if (m_wt_record.m_Delete_Success_AfterSeconds != null)
			{
				p_delete_success_after_seconds = m_wt_record.m_Delete_Success_AfterSeconds.Value;
			}
			else
			{
				p_delete_success_after_seconds = -1;	/* disable */
			}
			if (m_wt_record.m_Delete_Error_AfterSeconds != null)
			{
				p_delete_error_after_seconds = m_wt_record.m_Delete_Error_AfterSeconds.Value;
			}
			else
			{
				p_delete_error_after_seconds = -1;	/* disable */
			}
		}

		/// <summary>
		/// Set how long completed jobs are kept.
		/// </summary>
		public void set_delete_after_times (int p_delete_success_after_seconds,
				int p_delete_error_after_seconds, out string p_error_msg)
		{
			/* we do not expect that a (NULL) disable will be set here so we do not check for the
			   out-of-range -1 value
			*/
			m_wt_record.m_Delete_Success_AfterSeconds = p_delete_success_after_seconds;
			m_wt_record.m_Delete_Error_AfterSeconds = p_delete_error_after_seconds;

			DB.g_db_context.WorkflowTypes.update_record (m_wt_record, out p_error_msg);
		}

		/// <summary>
		/// Return a list of the jobs that belong to the queue and that need scatter proof generation.
		/// The list is read from the file and data may be missing (jobs may have been completed).
		/// 
		/// Page pool jobs might be in the list even though they have likely been scatter proofed
		/// together with the triggering job. This shall not cause any hiccups though APGSCS-1020
		/// has already been fixed to stop adding page pool jobs to this list in the first place.
		/// </summary>
		public List<int> scatter_proof_pending_job_ids
		{
		    get
		    {
    			string error_msg;

    			List<int> job_ids = get_scatter_proof_pending_job_ids (out error_msg);
    			return job_ids;
		    }
		}

		/// <summary>
		/// Return a list of the jobs that belong to the queue and that need scatter proof generation.
		/// The list is read from the file.
		/// </summary>
		public List<int> get_scatter_proof_pending_job_ids (out string p_error_msg)
		{
			p_error_msg = null;

			/* Return the FOREIGN_ID's of the jobs contained in the file indicated in -WAIT:FILE: 
			 * That file must exist and be in XML format suitable for an Dorvotro_PrintJob:load() call.
			 */
			if (m_scatter_pending_job_ids != null)
			{
				return m_scatter_pending_job_ids;
			}
			
			string scatter_jobs_file = get_scatter_queue_file_name (out p_error_msg);
			if (!string.IsNullOrEmpty (p_error_msg))
			{
				return null;
			}
			
			m_scatter_pending_job_ids = new List<int>();
			
			if (!File.Exists (scatter_jobs_file))
			{
				return m_scatter_pending_job_ids;	/* an empty list */
			}

			/* file does exist, but is it a valid file? Let's try to read it with XmlReader. */
			using (Stream fstream = File.OpenRead (scatter_jobs_file))
			{
				try
				{
					using (XmlReader reader = XmlReader.Create (fstream))
					{
						while (reader.Read())
						{
							switch (reader.NodeType)
							{
							case XmlNodeType.Element:
								if (reader.Name == "PrintJob")
								{
									int job_id = 0;
									string scatter_proof_state = reader["ScatterJobState"];
									string job_id_str = reader["JobForeignID"];

									// A missing ScatterJobState counts as pending; otherwise only
									// states below 3 count. job_id is reused here as a scratch
									// value for the state and is overwritten by the JobForeignID
									// parse just below.
									if (scatter_proof_state == null
											|| (int.TryParse(scatter_proof_state, out job_id)
											&& job_id < 3))
									{
										// An unparsable JobForeignID leaves job_id at 0, so a 0
										// entry can appear in the list.
										int.TryParse(job_id_str, out job_id);
										m_scatter_pending_job_ids.Add (job_id);
									}
								}
								break;
							}
						}
					}
				}
				catch (XmlException ex)
				{
					p_error_msg = ex.Message;
					return null;
				}
			}
			return m_scatter_pending_job_ids;
		}

		/// <summary>
		/// Compute the filename of the file containing the list of jobs that need
		/// scatter proof generation. The file is normally located in the watched 
		/// directory in ..\DORVOTRO_PRINT_QUEUES\queue_name\ . This accommodates the 
		/// concept such that a single JobProofPipe instance is watching/servicing multiple
		/// queues. 
		/// The file name is also dependent on the device name. This works around 
		/// APGSCS-1116.
		/// </summary>
		public string get_scatter_queue_file_name (out string p_error_msg)
		{
			const string default_scatter_queue_folder = "/DORVOTRO_PRINT_QUEUES/";

			string cmd_arg_printer_device = get_print_queue_parameter ("CT60_PRINTER_DEVICE", 
					out p_error_msg);
			if (!string.IsNullOrEmpty (p_error_msg))
			{
				return null;
			}

			// An error from this lookup is not checked; p_error_msg may then be overwritten by the
			// JOB_ROOT_FOLDER lookup or returned to the caller.
			string cmd_arg_scatterqueue_folder = get_print_queue_parameter ("SCATTER_PROOF_QUEUE_FOLDER", 
					out p_error_msg);
			
			string cmd_arg_wait_file = null;
			if (!string.IsNullOrEmpty (cmd_arg_printer_device))
			{
				cmd_arg_wait_file = "_DEV=" + Basics.get_cleaned_filename (
						cmd_arg_printer_device).Replace (' ', '_') + ".queue";
			}
			
			if (string.IsNullOrEmpty (cmd_arg_scatterqueue_folder))
			{
				string job_root_folder = System_info.get_system_parameter (
						"JOB_ROOT_FOLDER", out p_error_msg, false);
				
				if (!string.IsNullOrEmpty (p_error_msg))
				{
					return null;
				}
				
				if (string.IsNullOrEmpty (job_root_folder))
				{
					p_error_msg = "System JOB_ROOT_FOLDER not defined";
					return null;
				}
				
				cmd_arg_scatterqueue_folder = job_root_folder + default_scatter_queue_folder 
					+ Basics.get_cleaned_filename (m_wt_record.m_InternalName);
			}
			// When CT60_PRINTER_DEVICE is empty the wait file name is null and the result ends in
			// a bare backslash, i.e. a folder path rather than a file.
			return cmd_arg_scatterqueue_folder + @"\" + cmd_arg_wait_file;
		}

		/// <summary>
		/// Takes a parameter_name and looks up the parameter_value from the corresponding
		/// TParameterName. If getting parameter_value fails returns null.
		/// </summary>
		public string get_print_queue_parameter (string p_parameter_name, out string p_error_msg)
		{
			p_error_msg = null;

			Ctw_ParameterName tmnrec = get_queue_param_name_record (p_parameter_name, out p_error_msg);

			if (!string.IsNullOrEmpty (p_error_msg))
			{
				return null;
			}

			string value = "";
			if (tmnrec != null)
			{
				value = tmnrec.m_DefaultValue;
			}

			return value;
		}

		/// <summary>
		/// Get the TJob record of the watching job.
		/// </summary>
		public static NJM_Job get_watching_job_record (int p_queue_id, out string p_error_msg)
		{
			NJM_Job watch_job_record = get_special_job_record (p_queue_id, "job_workflow_type",
					"TALNENIX_CT60_JOBCREATOR", out p_error_msg);
			return watch_job_record;
		}

		/// <summary>
		/// Get the queue id from the watching job. The queue id is stored in the
		/// value part of the job variable with this format : "QUEUE_ID[,WF_NAME]".
		/// </summary>
		public static int get_queue_id_from_job_watching_job (int p_watching_job_id, out string p_error_msg)
		{
			int queue_id = get_param_from_special_job (p_watching_job_id, "job_workflow_type",
					"TALNENIX_CT60_JOBCREATOR", out p_error_msg);
			return queue_id;
		}

		/// <summary>
		/// Get the TJob record of the calibrator job. The calibrator job is system type job
		/// that schedules the calibrator workflow.
		/// </summary>
		public static NJM_Job get_calibrator_job_record (int p_queue_id, out string p_error_msg)
		{
			NJM_Job record = get_special_job_record (p_queue_id, "queue_id",
					"TALNENIX_CT60_CALIBRATOR", out p_error_msg);
			return record;
		}

		/// <summary>
		/// Get the TJob via the job variable whose value starts with the queue id.
		/// The parameter p_parameter_name either is "job_workflow_type" (for the CT60 watch job) or
		/// "queue_id" (for the CT60 calibrator job).
		/// </summary>
		private static NJM_Job get_special_job_record (int p_queue_id, string p_parameter_name,
				string p_workflow_class, out string p_error_msg)
		{
			Ctw_ParameterName parameter_name = null;
			Ctw_ParameterData parameter_data = null;
			Ctw_Edition edition = null;
			NJM_Job job_record = null;

			parameter_name = System_info.get_parameter_name_record (p_workflow_class,
				p_parameter_name, out p_error_msg);

			if (parameter_name != null)
			{
				// Only the newest matching parameter row is used, chosen by highest Version and
				// then Log; the value's text before the first comma must equal the queue id.
				string where_clause = "WHERE Kind = 3 " +
						"AND TParameterName_ID = " + parameter_name.m_ID + " " +
						"AND DataIndex = 0 " +
						"AND SUBSTRING_INDEX(Value,\",\",1) = " + p_queue_id
						+ " ORDER BY Version DESC, Log DESC LIMIT 1";
				parameter_data = DB.g_db_context.ParameterDatas.find_single (where_clause, out p_error_msg);
			}
			if (parameter_data != null)
			{
				edition = DB.g_db_context.Editions.find_id (parameter_data.m_Object_ID, out p_error_msg);
			}
			if (edition != null && edition.m_TJob_ID != null)
			{
				job_record = DB.g_db_context.Jobs.find_id (edition.m_TJob_ID.Value, out p_error_msg);
			}
			return job_record;
		}

		/// <summary>
		/// Get the aux parameter identifyed by p_parameter_name - which must be
		/// either "queue_id" or "job_workflow_type" - from the job environment of the job
		/// identified by p_watching_job_id. The job environment must be
		/// a calibrator job or watch job initialized by create_job_environment().
		/// </summary>
		private static int get_param_from_special_job (int p_watching_job_id,
				string p_parameter_name, string p_workflow_class, out string p_error_msg)
		{
			Ctw_ParameterName parameter_name = null;
			Ctw_Edition edition = null;
			Ctw_ParameterData parameter_data = null;

			parameter_name = System_info.get_parameter_name_record (p_workflow_class,
					p_parameter_name, out p_error_msg);

			edition = DB.g_db_context.Editions.find_single ("WHERE TJob_ID=" +
				p_watching_job_id, out p_error_msg);

			int param = 0;

			if (parameter_name != null && edition != null)
			{
				parameter_data = System_info.get_parameter_data_record (edition.m_ID,
					parameter_name.m_ID, out p_error_msg);

				if (parameter_data != null)
				{
					string value = parameter_data.m_Value;

					// The stored value has the form "QUEUE_ID[,WF_NAME]"; an unparsable id yields
					// 0.
					string[] cmd_items = value.Split (',');
					int.TryParse (cmd_items [0], out param);
				}
			}
			return param;
		}
		
		/// <summary>
		/// Return the first TWorkflowNode record of the watching job hierarchy.
		/// </summary>
		private static Ctw_WorkflowNode get_watch_job_wn_record (NJM_Job p_job_record, out string p_error_msg)
		{
			string where_clause = "WHERE InternalName = 'input'" +
					" AND WorkflowTypeID = " + p_job_record.m_WorkflowTypeID;
			
			Ctw_WorkflowNode wn_record = DB.g_db_context.WorkflowNodes.find_single (
					where_clause, out p_error_msg);
			return wn_record;
		}

		/// <summary>
		/// Return the path of the job root folder of the watch job. This is
		/// not necessarily the path to the scanned (watched) folder because
		/// the job root folder may be in CTUSER\WatchedFolders.
		/// No error checks are performed to assert that the folder exists.
		///
		/// Also returns the job id because it is read from database anyway
		/// and the caller might want it.
		/// </summary>
		public static bool get_queue_watched_folder(int p_queue_id,
				out string p_watched_folder, out int p_watching_job_id,
				out string p_error_msg)
		{
			p_watched_folder = null;
			p_watching_job_id = 0;

			NJM_Job watch_job_record = get_watching_job_record(p_queue_id, out p_error_msg);

			if (watch_job_record == null)
			{
				return false;
			}

			p_watched_folder = watch_job_record.m_JobRootFolder;
			p_watching_job_id = watch_job_record.m_ID;
			return true;
		}

		/// <summary>
		/// Check if the folder is part of another watched folder.
		/// 
		/// The query selects all jobs where
		///     left(JobRootFolder, len(watched_folder+'\')) = watched_folder+'\'
		/// (i.e. JobRootFolder starts with watched_folder+'\')
		/// or
		///     left(watched_folder, len(JobRootFolder+'\')) = JobRootFolder+'\'
		/// (i.e. watched_folder starts with JobRootFolder+'\')
		/// or JobRootFolder equals watched_folder.
		/// 
		/// If any such job exists the call returns true (conflict detected), 
		/// false otherwise (including DB errors).
		/// 
		/// Note that this fails if another tool (e.g. ctadmin) uses this function,
		/// because then the changed folder name is not yet committed to the database
		/// and will not cause a conflict.
		/// </summary>
		public static bool is_part_of_another_watched_folder (string p_watched_folder,
				int p_exclude_queue_id, out string p_error_msg)
		{
			p_error_msg = null;

			if (string.IsNullOrEmpty (p_watched_folder))
			{
				return false;
			}
			
			string where_clause;
			{
				string with_bs = p_watched_folder + @"\";
				where_clause = "WHERE (LEFT(JobRootFolder, CHAR_LENGTH(" + DB.db_quote (with_bs) 
						+ ")) = " + DB.db_quote (with_bs) + " OR "
						+ "LEFT(" + DB.db_quote (p_watched_folder) + ", CHAR_LENGTH(CONCAT(JobRootFolder, \"\\\\\"))) = CONCAT(JobRootFolder, \"\\\\\") OR "
						+ "JobRootFolder=" + DB.db_quote (p_watched_folder) + ")";
			}
			
			int exclude_watch_job_id = 0;
			if (p_exclude_queue_id != 0)
			{
				string exclude_wfolder;
				
				get_queue_watched_folder(p_exclude_queue_id,
						out exclude_wfolder, out exclude_watch_job_id,
						out p_error_msg);
			}
			
			if (exclude_watch_job_id != 0)
			{
				where_clause += " AND ID != " + exclude_watch_job_id;
			}
			
			List<NJM_Job> matching_jobs = DB.g_db_context.Jobs.find_list(where_clause, out p_error_msg);
			
			if (!string.IsNullOrEmpty (p_error_msg))
			{
				return false;
			}
			
			return matching_jobs.Count > 0;
		}

		/// <summary>
		/// Set the path of the job format folder of the watch job. This sets the
		/// root folder attribute. Amendments for sub folder scanning etc. are
		/// left to other methods.
		/// In case of errors returns a non-null p_error_msg.
		/// Returns a message id in case of errors or conflicting folders.
		/// Returns 1 in case of successful change.
		/// </summary>
		public static int set_queue_watched_folder(int p_queue_id, string p_watched_folder, out string p_error_msg)
		{
			NJM_Job watch_job_record = get_watching_job_record(p_queue_id, out p_error_msg);
			
			if (watch_job_record == null || watch_job_record.m_ID == 0)
			{
				return 134318554;
			}

			if (is_part_of_another_watched_folder (p_watched_folder, p_queue_id, out p_error_msg))
			{
				return 134318546;
			}

			if (!string.IsNullOrEmpty (p_error_msg))
			{
				return 134318554;
			}

			if (watch_job_record.m_DueDateTime == null)
			{
				watch_job_record.m_DueDateTime = DateTime.Now;
			}

			watch_job_record.m_JobRootFolder = p_watched_folder;

			bool success = DB.g_db_context.Jobs.update_record (watch_job_record, out p_error_msg);
			if (!success)
			{
				return 134318538;
			}
			
			return 1;
		}

		/// <summary>
		/// Create a watch job and a task so that each new object inside the folder
		/// p_hf_folder_name is injected once as a CT-6 print job.
		/// If p_hf_folder_name is null or empty then the watch job is dropped.
		/// 
		/// Returns false if the job creation failed.
		/// </summary>
		public static bool create_watched_folder_job (int p_queue_id, string p_hf_folder_name, out int p_watching_job_id,
				out string p_error_msg)
		{
			p_watching_job_id = 0;

			Queue_info queue_info = create_with_id (p_queue_id, out p_error_msg);
			if (queue_info == null)
			{
				return false;
			}
			
			/*
			 * Find the right TJob, i.e. the TJob of the watching Job, i.e.
			 * the watching Job and not the watched Job.
			 * The watching Job is linked with a variable, a so-called Job Ticket parameter,
			 * to the WorkflowType.
			 */
			NJM_Job watch_job = get_watching_job_record(p_queue_id, out p_error_msg);

			/*
			 * Empty sub-folder name => folder scanning disabled => drop the watching
			 * job (and its hierarchy)
			 */
			if (string.IsNullOrEmpty(p_hf_folder_name))
			{
				if (watch_job != null)
				{
					DB.g_db_context.Editions.delete_record_with_where (
						"WHERE TJob_ID = " + watch_job.m_ID);
					DB.g_db_context.Jobs.delete_record (watch_job);
				}
				
				return true;
			}
			
			int admin_user_id = System_info.get_default_admin_user_id ();

			if (watch_job == null)
			{
				watch_job = new NJM_Job();
				watch_job.m_PrioClass = Db_job_prio_class.k_high;
				watch_job.m_Options = Db_job_options.k_no_automatic_file_preview;
				watch_job.m_JobRootFolder = p_hf_folder_name;
				watch_job.m_Description = "This is a Color Tuner 6.0 Create Job standing order.";
				watch_job.m_DueDateTime = DateTime.Now;
				if (!DB.g_db_context.Jobs.insert_record (watch_job, admin_user_id, out p_error_msg))
				{
					return false;
				}
			}
			p_watching_job_id = watch_job.m_ID;

			/*
			 * Find the workflow type that creates the jobs from the watched folder.
			 */
			Ctw_WorkflowType jc_wt_record = DB.g_db_context.WorkflowTypes.find_single (
					"WHERE Name=" + DB.db_quote ("CT6.0 Proof Job Creator"), out p_error_msg);
			if (jc_wt_record == null || jc_wt_record.m_ID == 0)
			{
				return false;
			}

			string watching_job_basename = queue_info.m_wt_record.m_Name + " job creator";
			watch_job.m_Name = watching_job_basename;

			if (watch_job.m_DueDateTime == null)
			{
				watch_job.m_DueDateTime = DateTime.Now;
			}
			watch_job.m_JobRootFolder = p_hf_folder_name;
			if (!DB.g_db_context.Jobs.update_record (watch_job, admin_user_id, out p_error_msg))
			{
				return false;
			}

			/*
			 * Create a TNewspaper and TEdition with which the finished objects
			 * are going to be injected.
			 */
			if (!create_job_environment (watch_job.m_ID, jc_wt_record.m_ID, watching_job_basename, out p_error_msg))
			{
				return false;
			}

			// This value is what get_special_job_record later matches on its first comma-separated
			// part to find the watch job of the queue.
			string jobctx = p_queue_id.ToString() + "," + queue_info.m_wt_record.m_InternalName;
			Job_info.set_special_jobticket_param (watch_job.m_ID, "job_workflow_type", jobctx, out p_error_msg);
			
			return true;
		}
		
		/*
		 * Operations on Ctw_WorkflowNode :
		 *
		 * k_no_subfolder_schedule indicates no overriding of
		 * the request for sub folder scanning.
		 * k_delete_empty_subdir works in conjunction with sub folder scanning
		 * to toggle deletion of empty folders.
		 */

		/// <summary>
		/// Check if scanning subfolder mode is enabled. 
		/// See notes on Ctw_WorkflowNode operations above for details.
		/// </summary>
		public static bool get_scanning_subfolder_mode (int p_queue_id, out bool p_is_scanning_subfolder_enabled,
				out string p_error_msg)
		{
			p_is_scanning_subfolder_enabled = false;

			NJM_Job job_record = get_watching_job_record(p_queue_id, out p_error_msg);
			if (job_record == null)
			{
				return false;
			}

			Ctw_WorkflowNode wn_record = get_watch_job_wn_record(job_record, out p_error_msg);
			if (wn_record == null)
			{
				return false;
			}

			if ((job_record.m_Options & Db_job_options.k_def_subfolder_schedule) != 0)
			{
				// The job's own setting overrides the node's only when k_def_subfolder_schedule is
				// set on the job; otherwise the node flag decides.
				p_is_scanning_subfolder_enabled = (job_record.m_Options &
						Db_job_options.k_no_subfolder_schedule) == 0;
			}
			else
			{
				p_is_scanning_subfolder_enabled = (wn_record.m_Options &
						Db_workflow_node_options.k_no_subfolder_schedule) == 0;
			}

			return true;
		}

		/// <summary>
		/// Set whether scanning subfolder mode is enabled. Note that this is part of the
		/// operations of a database transaction that has been opened elsewhere. We don't
		/// know if there is a transaction or not so we cannot commit.
		/// See notes on Ctw_WorkflowNode operations above for details.
		/// </summary>
		public static bool set_scanning_subfolder_mode (int p_queue_id, bool p_set_scanning_subfolder_enabled,
				out string p_error_msg)
		{
			NJM_Job job_record = get_watching_job_record(p_queue_id, out p_error_msg);
			if (job_record == null)
			{
				return false;
			}

			Ctw_WorkflowNode wn_record = get_watch_job_wn_record(job_record, out p_error_msg);
			if (wn_record == null)
			{
				return false;
			}

			// Setting k_def_subfolder_schedule makes the job flag the one that counts from now on,
			// see get_scanning_subfolder_mode.
			job_record.m_Options |= Db_job_options.k_def_subfolder_schedule;
			if (p_set_scanning_subfolder_enabled)
			{
				job_record.m_Options &= ~Db_job_options.k_no_subfolder_schedule;
			}
			else
			{
				job_record.m_Options |= Db_job_options.k_no_subfolder_schedule;
			}

			if (!DB.g_db_context.Jobs.update_record (job_record, out p_error_msg))
			{
				return false;
			}

			/*
			 * Write back the node if empty folder removal was on.
			 */
			if ((wn_record.m_Options & Db_workflow_node_options.k_delete_empty_subdir) != 0)
			{
				// The flag is already set here, so this OR changes nothing and the node is only
				// written back unchanged.
				wn_record.m_Options |= Db_workflow_node_options.k_delete_empty_subdir;
				if (!DB.g_db_context.WorkflowNodes.update_record (wn_record, out p_error_msg))
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Check if the queue executes the scatter proof operation.
		/// </summary>
		public bool is_scatter_proof_queue
		{
		    get
		    {
    			string error_msg;
			
    			bool is_spq = get_is_scatter_proof_queue (out error_msg);
    			return is_spq;
		    }
		}

		/// <summary>
		/// Check if the queue executes the scatter proof operation, i.e.
		/// whether we have a scatter proof queue, not one that prints only
		/// an individual job. 
		/// </summary>
		public bool get_is_scatter_proof_queue (out string p_error_msg)
		{
			Db_print_extra_options print_extra_options = get_scatter_proof_options (out p_error_msg);
			
			if (!string.IsNullOrEmpty (p_error_msg))
			{
				return false;
			}

			bool	is_spq_queue = (print_extra_options & Db_print_extra_options.k_single) == 0;
			
			return is_spq_queue;
		}

		/// <summary>
		/// Retrieve the print_extra_options of the printer queue.
		/// </summary>
		public Db_print_extra_options scatter_proof_options
		{
		    get
		    {
    			string err_msg;

    			return get_scatter_proof_options (out err_msg);
		    }
		}

		/// <summary>
		/// Retrieve the print_extra_options of the printer queue.
		/// </summary>
		public Db_print_extra_options get_scatter_proof_options (out string p_error_msg)
		{
			string param_value = get_print_queue_parameter ("print_extra_options", out p_error_msg);
			
			if (!string.IsNullOrEmpty (p_error_msg))
			{
				return 0;
			}

			int val;
			int.TryParse (param_value, out val);

			return (Db_print_extra_options) val;
		}

		/// <summary>
		/// The release queue and uqueue queue operations work by toggling
		/// a flag bit in m_QueueIsHeld.
		/// </summary>
		public bool is_queue_released
		{
		    get
		    {
    			// Bit 0 of QueueIsHeld is the user hold; bit 0x80 is the master hold used by
    			// calibration, and the two are changed independently.
    			bool is_released = (m_wn_record.m_QueueIsHeld & 1) == 0;
    			return is_released;
		    }
		}

		public bool is_queue_hold_by_master_queue_hold
		{
		    get
		    {
    			bool	is_held = (m_wn_record.m_QueueIsHeld & 0x80) != 0;
    			return is_held;
		    }
		}
		
		/// <summary>
		/// Checks the status of queue being set to scatter proof timer.
		/// </summary>
		/// <returns>returns the timer of the queue</returns>
		public uint? scatter_proof_timer
		{
		    get
		    {
    			uint? scatter_proof_timer;
			
    			scatter_proof_timer = m_wn_record.m_TimerIntervalSeconds;
    			return scatter_proof_timer;
		    }
		}

		/// <summary>
		/// Sets the created timer to the queue.
		/// </summary>
		/// <param name="p_scatter_proof_timer">The new timer interval in seconds.</param>
		public void set_scatter_proof_timer(uint? p_scatter_proof_timer, out string p_error_msg)
		{
			p_error_msg = null;
			if (m_wn_record.m_TimerIntervalSeconds == p_scatter_proof_timer)
			{
				return;
			}
			
			m_wn_record.m_TimerIntervalSeconds = p_scatter_proof_timer;
			DB.g_db_context.WorkflowNodes.update_record (m_wn_record, out p_error_msg);
		}

		
		/// <summary>
		/// It sets the default Timer Interval Seconds to 1min, in case if any queue has a 
		/// value which is less than 60 seconds.
		/// </summary>
		/// <returns></returns>
		public static bool correct_scatter_queue_timer ()
		{
			List<Ctw_WorkflowNode> wnode_list;
			wnode_list = DB.g_db_context.WorkflowNodes.find_list("WHERE TimerIntervalSeconds<60 AND InternalName='PROOF' AND NOT ISNULL(PrinterID)",
				out string err_msg);

			if (wnode_list == null)
			{
				return false;
			}
			
			foreach (Ctw_WorkflowNode wnode in wnode_list)
			{
				wnode.m_TimerIntervalSeconds = 60;
				DB.g_db_context.WorkflowNodes.update_record (wnode, out err_msg);
			}
			return true;
		}
		
		/// <summary>
		/// The checks with the queue, whether it has scatter proof jobs
		/// ready for scatter form printing
		/// </summary>
		/// <returns></returns>
		public bool can_scatter_proof_now
		{
		    get
		    {
    			List<int> pending_job_ids;
			
    			Db_print_extra_options print_extra_options = scatter_proof_options;
    			if ((print_extra_options & Db_print_extra_options.k_manual) == 0)
    			{
    				return false;
    			}
			
    			pending_job_ids = scatter_proof_pending_job_ids;
			
    			return pending_job_ids.Count != 0;
		    }
		}

		/// <summary>
		/// Return the workflow node name of the printer queue.
		/// </summary>
		public string printer_queue_name
		{
		    get
		    {
    			string queue_name = m_wn_record.m_Name;
    			return queue_name;
		    }
		}

		/// <summary>
		/// Change the name of a print queue. Please note well that p_workflowtype_name is the
		/// name of the Ctw_WorkflowType record whereas p_new_display_queue_name is the Name attribute
		/// of the associated TWorkflowNode.
		/// </summary>
		public static bool change_queue_display_name (string p_workflowtype_name, string p_new_display_queue_name, out int p_queue_id,
					out string p_error_msg)
		{
			p_queue_id = 0;
			Ctw_WorkflowNode proof_wlnode;
			
			Ctw_WorkflowType watching_job_record = DB.g_db_context.WorkflowTypes.find_single (
					"WHERE Name=" + DB.db_quote (p_workflowtype_name), out p_error_msg);
			if (watching_job_record == null)
			{
				return false;
			}
			
			p_queue_id = watching_job_record.m_ID;
			
			proof_wlnode = DB.g_db_context.WorkflowNodes.find_single (
					"WHERE WorkflowTypeID=" + watching_job_record.m_ID + " AND InternalName = \"PROOF\"",
					out p_error_msg);
			if (proof_wlnode == null)
			{
				return false;
			}
			
			proof_wlnode.m_Name = p_new_display_queue_name;
			
			return DB.g_db_context.WorkflowNodes.update_record (proof_wlnode, out p_error_msg);
		}

		/// <summary>
		/// Return the display name of the printer of the queue.
		/// </summary>
		public string printer_get_display_name()
		{
			string error_msg;
			get_printer_record (out error_msg);
	
			if (m_printer == null)
			{
				return null;
			}

			return m_printer.m_DisplayName;
		}

		/// <summary>
		/// Returns the TPrinter record associated with the printer queue.
		/// </summary>
		public Ctw_Printer get_printer_record (out string p_error_msg)
		{
			p_error_msg = null;
			if (m_printer != null)
			{
				return m_printer;
			}
			if (m_wn_record.m_PrinterID == null)
			{
				return null;
			}
			m_printer = DB.g_db_context.Printers.find_id (m_wn_record.m_PrinterID.Value, out p_error_msg);

			return m_printer;
		}

		/// <summary>
		/// Return the parsed command line of the print (or file output) parameter of the queue.
		/// </summary>
		public Vms_cli get_cmdline_parser()
		{
			if (m_cmd_line == null)
			{
				string error_msg;
				get_printer_record (out error_msg);

				if (m_printer == null)
				{
					return null;
				}

				string param_name = "print_proof";
				if (m_printer.m_DeviceKind == Db_printer_device_kind.k_fileout)
				{
					param_name = "reco_out";
				}

				string cmd_line = get_print_queue_parameter (param_name, out error_msg);
				m_cmd_line = new Vms_cli();
				m_cmd_line.parse_cli_line (cmd_line);
			}
			return m_cmd_line;
		}

		/// <summary>
		/// Check if the queue prints dot proofs only.
		/// </summary>
		public bool queue_is_dot_proof_queue
		{
		    get
		    {
    			bool is_dot_proof_only = JT.get_param_is_dot_proof_only (get_cmdline_parser());
    			return is_dot_proof_only;
		    }
		}

		/// <summary>
		/// Check if the queue accepts dot proof jobs.
		/// </summary>
		public bool get_accepts_dot_proof_jobs()
		{
			bool is_dot_proof = JT.get_param_is_dot_proof (get_cmdline_parser());
			return is_dot_proof;
		}

		/// <summary>
		/// Return the scatter form job of the queue or null if there is none.
		/// </summary>
		public Job_info scatter_form_job
		{
		    get
		    {
    			if (m_no_scatter_form_job)
    			{
    				return null;
    			}

    			if (m_scatter_form != null)
    			{
    				return m_scatter_form;
    			}

    			if (m_wt_record.m_WorkflowTimerJobID != null && m_wt_record.m_WorkflowTimerJobID.Value != 0)
    			{
    				string error_msg;
    				NJM_Job job_record = DB.g_db_context.Jobs.find_id (m_wt_record.m_WorkflowTimerJobID.Value,
    						out error_msg);
    				if (job_record != null)
    				{
    					m_scatter_form = new Job_info (job_record, this);
    					return m_scatter_form;
    				}
    			}

    			// Remembers that there is no scatter form job so the database is not asked again.
    			m_no_scatter_form_job = true;
    			return null;
		    }
		}

		/// <summary>
		/// Return the TParameterName record of the queue's workflow class. The records
		/// are cached.
		/// </summary>
		public Ctw_ParameterName get_queue_param_name_record (string p_param_name, out string p_error_msg)
		{
			p_error_msg = null;
			Ctw_ParameterName param_name_record = null;

			if (m_param_cache != null)
			{
				if (m_param_cache.TryGetValue (p_param_name, out param_name_record))
				{
					return param_name_record;
				}
			}
			else
			{
				m_param_cache = new Dictionary<string, Ctw_ParameterName>();
			}

			param_name_record = System_info.get_parameter_name_record (m_wt_record.m_WorkflowClass,
					p_param_name, out p_error_msg);
			// Null results are cached too, so a missing parameter is not looked up again.
			m_param_cache [p_param_name] = param_name_record;
			return param_name_record;
		}

		/// <summary>
		/// Change the default value of a job ticket parameter of the queue.
		/// </summary>
		public void set_queue_jobticket_param (string p_param_name, string p_new_value, out string p_error_msg)
		{
			Ctw_ParameterName param_name_record = get_queue_param_name_record (p_param_name, out p_error_msg);

			if (!string.IsNullOrEmpty (p_error_msg))
			{
				return;
			}

			if (param_name_record == null)
			{
				return;
			}

			if (param_name_record.m_DefaultValue == p_new_value)
			{
				return;
			}

			param_name_record.m_DefaultValue = p_new_value;
			DB.g_db_context.ParameterNames.update_record (param_name_record, out p_error_msg);
		}

		/// <summary>
		/// Change the default values of all job ticket parameters in the list.
		/// </summary>
		public void set_queue_param_by_list (Job_ticket_collection p_list, out string p_error_msg)
		{
			p_error_msg = null;

			foreach (KeyValuePair<string, string> param in p_list)
			{
				set_queue_jobticket_param (param.Key, param.Value, out p_error_msg);
				if (!string.IsNullOrEmpty (p_error_msg))
				{
					break;
				}
			}
		}

		/// <summary>
		/// Return the memberships of the user group that is allowed to use the queue
		/// or null if there are no restrictions. A failed lookup allows no one.
		/// </summary>
		private List<Ctw_UserGroupMembership> get_allowed_users()
		{
			if (m_allowed_users == null && m_wt_record.m_AllowUserGroupID != null)
			{
				string error_msg;
				string where_clause = "WHERE UserGroupID = " + m_wt_record.m_AllowUserGroupID.Value;

				m_allowed_users = DB.g_db_context.UserGroupMemberships.find_list (where_clause, out error_msg);
				if (!string.IsNullOrEmpty (error_msg))
				{
					return new List<Ctw_UserGroupMembership>();
				}
			}
			return m_allowed_users;
		}

		/// <summary>
		/// Return those users of p_user_list that have access to the queue.
		/// </summary>
		public List<User_info> get_queue_privileged_user_ids (List<User_info> p_user_list)
		{
			List<Ctw_UserGroupMembership> allowed_users = get_allowed_users();
			List<User_info> privileged_users = new List<User_info>();

			foreach (User_info user_info in p_user_list)
			{
				if (allowed_users == null)
				{
					privileged_users.Add (user_info);
					continue;
				}

				foreach (Ctw_UserGroupMembership ugm in allowed_users)
				{
					if (user_info.id == ugm.m_UserID)
					{
						privileged_users.Add (user_info);
						break;
					}
				}
			}
			return privileged_users;
		}

		/// <summary>
		/// Check if the user has access to the queue.
		/// </summary>
		public bool get_printer_queue_privilege (User_info p_user_info)
		{
			if (p_user_info == null)
			{
				return false;
			}

			List<Ctw_UserGroupMembership> allowed_users = get_allowed_users();
			if (allowed_users == null)
			{
				return true;
			}

			foreach (Ctw_UserGroupMembership ugm in allowed_users)
			{
				if (p_user_info.id == ugm.m_UserID)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Grant or revoke the access of the user to the queue.
		/// </summary>
		public bool set_printer_queue_privilege (User_info p_user_info, bool p_enable, int p_modifying_user_id,
				out string p_error_msg)
		{
			p_error_msg = null;

			if (p_enable)
			{
				if (m_wt_record.m_AllowUserGroupID == null)
				{
					return true;
				}

				Ctw_UserGroupMembership ugm = new Ctw_UserGroupMembership();
				ugm.m_UserGroupID = m_wt_record.m_AllowUserGroupID.Value;
				ugm.m_UserID = p_user_info.id;

				bool success = DB.g_db_context.UserGroupMemberships.insert_record (ugm, p_modifying_user_id,
						out p_error_msg);
				if (success && m_allowed_users != null)
				{
					m_allowed_users.Add (ugm);
				}
				return success;
			}

			List<Ctw_UserGroupMembership> allowed_users = get_allowed_users();
			if (allowed_users == null)
			{
				return true;
			}

			foreach (Ctw_UserGroupMembership ugm in allowed_users)
			{
				if (p_user_info.id == ugm.m_UserID)
				{
					bool success = DB.g_db_context.UserGroupMemberships.delete_record (ugm);
					if (success)
					{
						// The match was found in the cached list, so it is removed from the same
						// list.
						m_allowed_users.Remove (ugm);
					}
					return success;
				}
			}
			return true;
		}

		/// <summary>
		/// Return the value of the customizing parameter of the queue or null.
		/// </summary>
		public string get_customizing_parameter (string p_name, out string p_error_msg)
		{
			List<Ctw_CustomParameter> custom_params = System_info.get_customizing_parameters ("WorkflowTypeID",
					m_wn_record.m_WorkflowTypeID, p_name, out p_error_msg, true);

			if (custom_params == null || custom_params.Count == 0)
			{
				return null;
			}
			return custom_params [0].m_Value;
		}

		/// <summary>
		/// Add or change the customizing parameter of the queue.
		/// </summary>
		public bool set_customizing_parameter (string p_name, string p_value, int p_by_user_id, out string p_error_msg)
		{
			Ctw_CustomParameter custom_param = new Ctw_CustomParameter();
			custom_param.m_Name = p_name;
			custom_param.m_Value = p_value;
			custom_param.m_ModifyUserID = p_by_user_id;
			custom_param.m_CreateTime = DateTime.Now;
			custom_param.m_CreateUserID = p_by_user_id;
			custom_param.m_WorkflowTypeID = m_wn_record.m_WorkflowTypeID;

			bool success = DB.g_db_context.CustomParameters.add_record (custom_param, "Value,ModifyUserID",
					out p_error_msg);
			return success;
		}

		/// <summary>
		/// Create a directory and return false with p_error_msg set if that fails.
		/// </summary>
		private static bool create_directory_nothrow (string p_path, ref string p_error_msg)
		{
			bool success = true;
			try
			{
				Directory.CreateDirectory (p_path);
			}
			catch (Exception ex)
			{
				p_error_msg = ex.Message;
				success = false;
			}
			return success;
		}

		/// <summary>
		/// Make sure that the calibrator job of the queue exists and create it if not.
		/// </summary>
		public bool ensure_calibration_job_exists (int p_printer_id, out int p_cal_job_id, bool p_auto_cal,
				out string p_error_msg)
		{
			NJM_Job job_record = get_calibrator_job_record (queue_id, out p_error_msg);
			if (job_record != null)
			{
				p_cal_job_id = job_record.m_ID;
				return true;
			}

			p_cal_job_id = 0;

			Ctw_Printer printer_rec = Printer_info.get_printer_record (p_printer_id, out p_error_msg);
			if (printer_rec == null)
			{
				return false;
			}

			string job_name = printer_rec.m_DeviceName + "_" + printer_queue_name + " calibrator";
			// This custom id is how add_calib_log_message finds the calibrator job again; the two
			// formats must match.
			string custom_job_id = "CALILB-P" + p_printer_id + "-Q" + queue_id;
			int admin_user_id = System_info.get_default_admin_user_id();

			Ctw_WorkflowType wt_record = null;
			Ctw_WorkflowNode wn_record = null;

			string where_clause = "WHERE WorkflowClass = 'TALNENIX_CT60_CALIBRATOR' AND Name = 'CT60_calibrator'";
			wt_record = DB.g_db_context.WorkflowTypes.find_single (where_clause, out p_error_msg);
			if (wt_record != null)
			{
				where_clause = "WHERE WorkflowTypeID = " + wt_record.m_ID + " AND InternalName = 'AUTOCAL'";
				wn_record = DB.g_db_context.WorkflowNodes.find_single (where_clause, out p_error_msg);
			}

			string root_folder = System_info.get_system_parameter ("JOB_ROOT_FOLDER", out p_error_msg, false);
			if (wn_record == null || string.IsNullOrEmpty (root_folder))
			{
				return false;
			}

			job_record = new NJM_Job();
			job_record.m_Name = job_name;
			job_record.m_DisplayName = job_name;
			job_record.m_CustomJobID = custom_job_id;
			job_record.m_TypeName = ".cal";
			job_record.m_PrioClass = Db_job_prio_class.k_high;
			job_record.m_Description = "This is a Color Tuner 6.0 time triggered calibration Job.";
			job_record.m_DueDateTime = DateTime.Now;
			job_record.m_CreateTime = DateTime.Now;
			job_record.m_ModifyTime = DateTime.Now;
			if (admin_user_id != 0)
			{
				job_record.m_CreateUserID = admin_user_id;
				job_record.m_OwnerUserID = admin_user_id;
				job_record.m_ModifyUserID = admin_user_id;
			}
			job_record.m_WorkflowTypeID = wt_record.m_ID;

			bool success = DB.g_db_context.Jobs.insert_record (job_record, out p_error_msg);
			if (!success)
			{
				return false;
			}

			/* find a folder name that is not in use yet */
			string job_root_folder = root_folder + "\\JOB" + job_record.m_ID + "(Calibration)";
			// The suffix grows until an unused folder name is found, e.g. "JOB42(Calibration$1)"
			// when "JOB42(Calibration)" exists.
			for (int suffix = 1 ; Directory.Exists (job_root_folder) ; ++ suffix)
			{
				job_root_folder = root_folder + "\\JOB" + job_record.m_ID + "(Calibration$" + suffix + ")";
			}
			success = create_directory_nothrow (job_root_folder, ref p_error_msg);

			if (success)
			{
				job_record.m_Name = fixup_string_for_internal_name (job_name, false) + "$" + job_record.m_ID;
				job_record.m_JobRootFolder = job_root_folder;
				success = DB.g_db_context.Jobs.update_record (job_record, out p_error_msg);
			}

			if (success)
			{
				success = create_job_environment (job_record.m_ID, wt_record.m_ID, job_name, out p_error_msg);
			}

			if (success)
			{
				Job_info.set_special_jobticket_param (job_record.m_ID, "queue_id",
						m_wt_record.m_ID + "," + m_wt_record.m_InternalName, out p_error_msg);

				Ctw_JobTimer timer_record = new Ctw_JobTimer();
				timer_record.m_JobID = job_record.m_ID;
				timer_record.m_WorkflowNodeID = wn_record.m_ID;
				timer_record.m_TimerIntervalSeconds = null;
				success = DB.g_db_context.JobTimers.insert_ignore_record (timer_record, out p_error_msg);
			}

			if (success)
			{
				if (p_auto_cal)
				{
					add_timer_job_task (wn_record.m_ID, job_record.m_ID, admin_user_id, out p_error_msg);
				}
				p_cal_job_id = job_record.m_ID;
			}

			// On any later failure the inserted job row is removed; folders and other records made
			// before it stay.
			if (!success)
			{
				DB.g_db_context.Jobs.delete_record (job_record);
			}
			return success;
		}

		/// <summary>
		/// Read the timer settings of the automatic calibration of the queue. The times are
		/// returned as comma separated lists.
		/// </summary>
		public bool get_auto_calibration_job_timer (int p_queue_id, out bool p_activate_auto_calib,
				out string p_timer_at_hours, out string p_timer_at_WDays, out string p_timer_at_MDays,
				out string p_timer_at_Months, out uint p_timer_interval_seconds, out string p_error_msg)
		{
			p_activate_auto_calib = false;
			p_timer_at_hours = "";
			p_timer_at_WDays = "";
			p_timer_at_MDays = "";
			p_timer_at_Months = "";
			p_timer_interval_seconds = 0;

			NJM_Job job_record = get_calibrator_job_record (queue_id, out p_error_msg);
			if (job_record == null)
			{
				return false;
			}

			Ctw_JobTimer timer_record = null;
			bool was_created = false;
			bool success = get_autocal_job_timer_record (job_record.m_ID, false, ref timer_record,
					ref was_created, out p_error_msg);
			if (!success || timer_record == null)
			{
				return success;
			}

			if (timer_record.m_TimerIntervalSeconds != null)
			{
				p_activate_auto_calib = true;
				p_timer_interval_seconds = timer_record.m_TimerIntervalSeconds.Value;
			}

			if (timer_record.m_TimerAtHours != null)
			{
				// The string and bit tables are parallel arrays of the same order; index i of one
				// matches index i of the other.
				for (int bit_index = 0 ; bit_index < s_hour_strings.Length ; ++ bit_index)
				{
					if ((timer_record.m_TimerAtHours.Value & s_hour_bits [bit_index]) != 0)
					{
						if (!string.IsNullOrEmpty (p_timer_at_hours))
						{
							p_timer_at_hours += ",";
						}
						p_timer_at_hours += s_hour_strings [bit_index];
					}
				}
			}

			if (timer_record.m_TimerAtWDays != null)
			{
				for (int bit_index = 0 ; bit_index < s_wday_strings.Length ; ++ bit_index)
				{
					if ((timer_record.m_TimerAtWDays.Value & s_wday_bits [bit_index]) != 0)
					{
						if (!string.IsNullOrEmpty (p_timer_at_WDays))
						{
							p_timer_at_WDays += ",";
						}
						p_timer_at_WDays += s_wday_strings [bit_index];
					}
				}
			}

			if (timer_record.m_TimerAtMDays != null)
			{
				for (int bit_index = 0 ; bit_index < s_mday_strings.Length ; ++ bit_index)
				{
					if ((timer_record.m_TimerAtMDays.Value & s_mday_bits [bit_index]) != 0)
					{
						if (!string.IsNullOrEmpty (p_timer_at_MDays))
						{
							p_timer_at_MDays += ",";
						}
						p_timer_at_MDays += s_mday_strings [bit_index];
					}
				}
			}

			if (timer_record.m_TimerAtMonths != null)
			{
				for (int bit_index = 0 ; bit_index < s_month_strings.Length ; ++ bit_index)
				{
					if ((timer_record.m_TimerAtMonths.Value & s_month_bits [bit_index]) != 0)
					{
						if (!string.IsNullOrEmpty (p_timer_at_Months))
						{
							p_timer_at_Months += ",";
						}
						p_timer_at_Months += s_month_strings [bit_index];
					}
				}
			}

			return true;
		}

		/// <summary>
		/// Find the TJobTimer record of the calibrator job. If p_create_if_none is set and
		/// there is no record, a new (not yet inserted) record is returned.
		/// </summary>
		private bool get_autocal_job_timer_record (int p_cal_job_id, bool p_create_if_none,
				ref Ctw_JobTimer p_job_timer, ref bool p_was_created, out string p_error_msg)
		{
			p_was_created = false;
			p_job_timer = null;

			NJM_Job job_record = DB.g_db_context.Jobs.find_id (p_cal_job_id, out p_error_msg);
			if (job_record == null)
			{
				return false;
			}

			string where_clause = "WHERE WorkflowTypeID = " + job_record.m_WorkflowTypeID
					+ " AND InternalName = 'AUTOCAL'";
			Ctw_WorkflowNode wn_record = DB.g_db_context.WorkflowNodes.find_single (where_clause, out p_error_msg);
			if (wn_record == null)
			{
				return false;
			}

			where_clause = "WHERE JobID = " + p_cal_job_id + " AND WorkflowNodeId = " + wn_record.m_ID;
			p_job_timer = DB.g_db_context.JobTimers.find_single (where_clause, out p_error_msg);

			if (p_job_timer == null && p_create_if_none)
			{
				p_was_created = true;
				p_job_timer = new Ctw_JobTimer();
				p_job_timer.m_JobID = p_cal_job_id;
				p_job_timer.m_WorkflowNodeID = wn_record.m_ID;
			}
			return true;
		}

		/// <summary>
		/// Change the timer settings of the automatic calibration of the queue. The times are
		/// passed as comma separated lists.
		/// </summary>
		public bool set_auto_calibration_job_timer (int p_printer_id, bool p_turn_on_auto_calib,
				string p_timer_at_hours, string p_timer_at_WDays, string p_timer_at_MDays,
				string p_timer_at_Months, uint p_timer_interval_seconds, out string p_error_msg)
		{
			int cal_job_id = 0;
			bool success = ensure_calibration_job_exists (p_printer_id, out cal_job_id, true, out p_error_msg);
			if (!success)
			{
				return success;
			}

			Ctw_JobTimer timer_record = null;
			bool was_created = false;
			success = get_autocal_job_timer_record (cal_job_id, true, ref timer_record, ref was_created,
					out p_error_msg);
			if (!success)
			{
				return success;
			}

			timer_record.m_TimerAtHours = null;
			timer_record.m_TimerAtWDays = null;
			timer_record.m_TimerAtMDays = null;
			timer_record.m_TimerAtMonths = null;
			timer_record.m_TimerIntervalSeconds = null;
			// Clearing the timestamp on enabling makes the timer start afresh rather than from the
			// last run.
			if (p_turn_on_auto_calib)
			{
				timer_record.m_TimerTimestamp = null;
			}

			Db_job_timer_hours at_hours = 0;
			if (!string.IsNullOrEmpty (p_timer_at_hours))
			{
				foreach (string item in p_timer_at_hours.Split (','))
				{
					// Items are compared exactly, so case or spaces, e.g. " H01" or "h01", are
					// silently ignored.
					for (int bit_index = 0 ; bit_index < s_hour_strings.Length ; ++ bit_index)
					{
						if (item == s_hour_strings [bit_index])
						{
							at_hours |= s_hour_bits [bit_index];
						}
					}
				}
			}

			Db_job_timer_weekdays at_wdays = 0;
			if (!string.IsNullOrEmpty (p_timer_at_WDays))
			{
				foreach (string item in p_timer_at_WDays.Split (','))
				{
					for (int bit_index = 0 ; bit_index < s_wday_strings.Length ; ++ bit_index)
					{
						if (item == s_wday_strings [bit_index])
						{
							at_wdays |= s_wday_bits [bit_index];
						}
					}
				}
			}

			Db_job_timer_monthdays at_mdays = 0;
			if (!string.IsNullOrEmpty (p_timer_at_MDays))
			{
				foreach (string item in p_timer_at_MDays.Split (','))
				{
					for (int bit_index = 0 ; bit_index < s_mday_strings.Length ; ++ bit_index)
					{
						if (item == s_mday_strings [bit_index])
						{
							at_mdays |= s_mday_bits [bit_index];
						}
					}
				}
			}

			Db_job_timer_months at_months = 0;
			if (!string.IsNullOrEmpty (p_timer_at_Months))
			{
				foreach (string item in p_timer_at_Months.Split (','))
				{
					for (int bit_index = 0 ; bit_index < s_month_strings.Length ; ++ bit_index)
					{
						if (item == s_month_strings [bit_index])
						{
							at_months |= s_month_bits [bit_index];
						}
					}
				}
			}

			if (at_hours != 0)
			{
				timer_record.m_TimerAtHours = at_hours;
			}
			if (at_wdays != 0)
			{
				timer_record.m_TimerAtWDays = at_wdays;
			}
			if (at_mdays != 0)
			{
				timer_record.m_TimerAtMDays = at_mdays;
			}
			if (at_months != 0)
			{
				timer_record.m_TimerAtMonths = at_months;
			}

			// The interval is stored whenever any schedule is set or the interval is nonzero; with
			// everything empty it stays null, which get_auto_calibration_job_timer reads as auto
			// calibration off.
			if (!(at_hours == 0 && at_wdays == 0 && at_mdays == 0 && at_months == 0
					&& p_timer_interval_seconds == 0))
			{
				timer_record.m_TimerIntervalSeconds = p_timer_interval_seconds;
			}

			if (was_created)
			{
				success = DB.g_db_context.JobTimers.insert_record (timer_record, out p_error_msg);
			}
			else
			{
				success = DB.g_db_context.JobTimers.update_record (timer_record, out p_error_msg);
			}
			return success;
		}

		/// <summary>
		/// Check if the printer is locked by a running calibration.
		/// </summary>
		public static bool is_printer_locked_by_calib (int p_printer_id, out string p_error_msg)
		{
			List<Ctw_WorkflowNode> wnodes = DB.g_db_context.WorkflowNodes.find_list (
					"WHERE PrinterID = " + p_printer_id, out p_error_msg);
			if (wnodes == null)
			{
				return false;
			}

			bool is_locked = false;
			foreach (Ctw_WorkflowNode wn_record in wnodes)
			{
				if ((wn_record.m_QueueIsHeld & 0x80) != 0)
				{
					is_locked = true;
					break;
				}
			}

			if (!is_locked)
			{
				// This lookup reports no error message.
				Ctw_Printer printer_rec = DB.g_db_context.Printers.find_id (p_printer_id);
				if (printer_rec != null
						&& printer_rec.m_CalibrationStartTime != null
						&& printer_rec.m_CalibrationEndTime != null
						&& printer_rec.m_CalibrationStartTime.Value > printer_rec.m_CalibrationEndTime.Value)
				{
					is_locked = true;
				}
			}
			return is_locked;
		}

		/// <summary>
		/// Mark the end of the calibration of the printer.
		/// </summary>
		public static bool set_printer_was_calibrated (int p_printer_id, out string p_error_msg)
		{
			Ctw_Printer printer_rec = DB.g_db_context.Printers.find_id (p_printer_id, out p_error_msg);
			if (printer_rec == null)
			{
				return false;
			}

			printer_rec.m_CalibrationEndTime = DateTime.Now;
			printer_rec.m_CalibrationWorkflowTypeID = null;
			return DB.g_db_context.Printers.update_record (printer_rec, out p_error_msg);
		}

		/// <summary>
		/// Mark the start of the calibration of the printer.
		/// </summary>
		public static bool set_printer_will_calibrate (int p_printer_id, int p_queue_id, out string p_error_msg)
		{
			Ctw_Printer printer_rec = DB.g_db_context.Printers.find_id (p_printer_id, out p_error_msg);
			if (printer_rec == null)
			{
				return false;
			}

			printer_rec.m_CalibrationStartTime = DateTime.Now;
			printer_rec.m_CalibrationWorkflowTypeID = p_queue_id;
			return DB.g_db_context.Printers.update_record (printer_rec, out p_error_msg);
		}

		/// <summary>
		/// Hold the queue by the master hold bit and mark the printer as calibrating.
		/// </summary>
		public static bool lock_printer_for_manual_calib (int p_printer_id, int p_queue_id, out string p_error_msg)
		{
			string where_clause = "WHERE PrinterID = " + p_printer_id + " AND WorkflowTypeID = " + p_queue_id;
			Ctw_WorkflowNode wn_record = DB.g_db_context.WorkflowNodes.find_single (where_clause, out p_error_msg);
			if (wn_record == null)
			{
				return false;
			}

			if ((wn_record.m_QueueIsHeld & 0x80) == 0)
			{
				wn_record.m_QueueIsHeld |= 0x80;
				if (!DB.g_db_context.WorkflowNodes.update_record (wn_record, out p_error_msg))
				{
					return false;
				}
			}

			return set_printer_will_calibrate (p_printer_id, p_queue_id, out p_error_msg);
		}

		/// <summary>
		/// Remove the master hold bit of the queue and mark the printer as calibrated.
		/// </summary>
		public static bool unlock_printer_for_manual_calib (int p_printer_id, int p_queue_id, out string p_error_msg)
		{
			string where_clause = "WHERE PrinterID = " + p_printer_id + " AND WorkflowTypeID = " + p_queue_id;
			Ctw_WorkflowNode wn_record = DB.g_db_context.WorkflowNodes.find_single (where_clause, out p_error_msg);
			if (wn_record == null)
			{
				return false;
			}

			if ((wn_record.m_QueueIsHeld & 0x80) != 0)
			{
				// XOR is applied only after the bit was checked set, so it always clears it.
				wn_record.m_QueueIsHeld ^= 0x80;
				if (!DB.g_db_context.WorkflowNodes.update_record (wn_record, out p_error_msg))
				{
					return false;
				}
			}

			return set_printer_was_calibrated (p_printer_id, out p_error_msg);
		}

		/// <summary>
		/// Remove the master hold bit of all queues of the printer of the queue and
		/// end the calibration state of the printer.
		/// </summary>
		public static bool release_and_unlock_from_calib (int p_queue_id, out string p_error_msg)
		{
			int printer_id = 0;

			Queue_info queue_info = create_with_id (p_queue_id, out p_error_msg);
			if (queue_info == null)
			{
				return false;
			}

			printer_id = queue_info.printer_id;

			List<Ctw_WorkflowNode> wnodes = DB.g_db_context.WorkflowNodes.find_list (
					"WHERE PrinterID = " + printer_id, out p_error_msg);
			foreach (Ctw_WorkflowNode wn_record in wnodes)
			{
				if ((wn_record.m_QueueIsHeld & 0x80) != 0)
				{
					wn_record.m_QueueIsHeld ^= 0x80;
					DB.g_db_context.WorkflowNodes.update_record (wn_record, out p_error_msg);
				}
			}

			Ctw_Printer printer_rec = DB.g_db_context.Printers.find_id (printer_id, out p_error_msg);
			if (printer_rec == null)
			{
				return false;
			}

			// A start time is kept only if it precedes the last end; otherwise it is cleared so
			// the printer no longer looks locked once the new end time is written.
			if (!(printer_rec.m_CalibrationStartTime != null
					&& printer_rec.m_CalibrationEndTime != null
					&& printer_rec.m_CalibrationStartTime.Value < printer_rec.m_CalibrationEndTime.Value))
			{
				printer_rec.m_CalibrationStartTime = null;
			}
			printer_rec.m_CalibrationEndTime = DateTime.Now;
			printer_rec.m_CalibrationWorkflowTypeID = null;
			return DB.g_db_context.Printers.update_record (printer_rec, out p_error_msg);
		}

		/// <summary>
		/// Create the time triggered task of the calibrator job.
		/// </summary>
		private static bool add_timer_job_task (int p_workflow_node_id, int p_job_id, int p_create_user_id,
				out string p_error_msg)
		{
			NJM_Job job_record = DB.g_db_context.Jobs.find_id (p_job_id, out p_error_msg);
			if (job_record == null)
			{
				return false;
			}

			Ctw_JobTask task_record = new Ctw_JobTask();
			task_record.m_JobID = p_job_id;
			task_record.m_WorkflowNodeID = p_workflow_node_id;
			task_record.m_TaskIdent = "timer task AUTOCAL";
			task_record.m_PrioClass = Db_job_prio_class.k_high;
			task_record.m_IssuedBy = Db_job_task_issued_by.k_time;
			if (job_record.m_PrioBoostAfterSeconds != null)
			{
				task_record.m_PrioBoostAt = DateTime.Now.AddSeconds (job_record.m_PrioBoostAfterSeconds.Value);
			}
			task_record.m_Status = Db_job_task_status.k_waiting;
			task_record.m_StatusModifyTime = DateTime.Now;
			task_record.m_StatusModifyUserID = p_create_user_id;
			task_record.m_CreateTime = DateTime.Now;
			task_record.m_CreateUserID = p_create_user_id;
			return DB.g_db_context.JobTasks.insert_ignore_record (task_record, out p_error_msg);
		}

		/// <summary>
		/// Create or update the terminated task that records a manual calibration.
		/// </summary>
		public static bool add_user_job_task (int p_workflow_node_id, int p_job_id, int p_create_user_id,
				int p_calib_status, out string p_error_msg)
		{
			string task_ident = "user task MANUALCAL";
			Db_job_task_severity severity = (p_calib_status == 0)
					? Db_job_task_severity.k_success : Db_job_task_severity.k_error;

			string where_clause = "WHERE JobID = " + p_job_id
					+ " AND WorkflowNodeID = " + p_workflow_node_id
					+ " AND TaskIdent = " + DB.db_quote (task_ident)
					+ " AND History = 1";
			Ctw_JobTask task_record = DB.g_db_context.JobTasks.find_single (where_clause, out p_error_msg);

			if (task_record != null)
			{
				task_record.m_Status = Db_job_task_status.k_terminated;
				task_record.m_Severity = severity;
				task_record.m_IssuedBy = Db_job_task_issued_by.k_user;
				task_record.m_StatusModifyTime = DateTime.Now;
				task_record.m_StatusModifyUserID = p_create_user_id;
				return DB.g_db_context.JobTasks.update_record (task_record, out p_error_msg);
			}

			task_record = new Ctw_JobTask();
			task_record.m_JobID = p_job_id;
			task_record.m_WorkflowNodeID = p_workflow_node_id;
			task_record.m_TaskIdent = task_ident;
			task_record.m_History = 1;
			task_record.m_Status = Db_job_task_status.k_terminated;
			task_record.m_Severity = severity;
			task_record.m_IssuedBy = Db_job_task_issued_by.k_user;
			task_record.m_StatusModifyTime = DateTime.Now;
			task_record.m_StatusModifyUserID = p_create_user_id;
			task_record.m_CreateTime = DateTime.Now;
			task_record.m_CreateUserID = p_create_user_id;
			return DB.g_db_context.JobTasks.insert_record (task_record, out p_error_msg);
		}

		/// <summary>
		/// Log a message of a manual calibration with the calibrator job of the printer and queue.
		/// </summary>
		public static bool add_calib_log_message (int p_printer_id, int p_queue_id, string log_message,
				int p_calib_status, out string p_error_msg)
		{
			string task_ident = "user task MANUALCAL";
			string custom_job_id = "CALILB-P" + p_printer_id + "-Q" + p_queue_id;

			string where_clause = "WHERE CustomJobID = " + DB.db_quote (custom_job_id);
			NJM_Job job_record = DB.g_db_context.Jobs.find_single (where_clause, out p_error_msg);
			if (job_record == null)
			{
				return false;
			}

			where_clause = "WHERE WorkflowTypeID = " + job_record.m_WorkflowTypeID + " AND InternalName = 'AUTOCAL'";
			Ctw_WorkflowNode wn_record = DB.g_db_context.WorkflowNodes.find_single (where_clause, out p_error_msg);
			if (wn_record == null)
			{
				return false;
			}

			int admin_user_id = System_info.get_default_admin_user_id();

			if (!add_user_job_task (wn_record.m_ID, job_record.m_ID, admin_user_id, p_calib_status, out p_error_msg))
			{
				return false;
			}

			Ctw_ActionLog log_record = new Ctw_ActionLog();
			log_record.m_JobID = job_record.m_ID;
			log_record.m_WorkflowNodeID = wn_record.m_ID;
			log_record.m_MsgName = "MSG_LOG_VHFSVR_TASK_RAWLOG";
			log_record.m_TaskIdent = task_ident;
			log_record.m_ClientHostName = "*not set*";
			log_record.m_ClientHostIP = "*not set*";
			log_record.m_ServerHostName = "*not set*";
			log_record.m_ServerHostIP = "*not set*";
			log_record.m_Message = log_message;
			log_record.m_MsgParam1 = "(ID=" + job_record.m_ID + ")";
			log_record.m_MsgParam2 = "MANUALCAL";
			log_record.m_MsgParam3 = task_ident;
			return DB.g_db_context.ActionLogs.insert_record (log_record, admin_user_id, out p_error_msg);
		}

		/// <summary>
		/// Delete the calibrator job of the queue with its files, tasks, timers and editions.
		/// </summary>
		public static bool delete_auto_calibration_job (int p_queue_id, out string p_error_msg)
		{
			NJM_Job job_record = get_calibrator_job_record (p_queue_id, out p_error_msg);
			if (job_record == null)
			{
				return false;
			}

			string where_clause = "WHERE JobID = " + job_record.m_ID;
			if (!DB.g_db_context.JobFiles.delete_record_with_where_clause (where_clause, out p_error_msg))
			{
				return false;
			}
			if (!DB.g_db_context.JobTasks.delete_record_with_where_clause (where_clause, out p_error_msg))
			{
				return false;
			}
			if (!DB.g_db_context.JobTimers.delete_record_with_where_clause (where_clause, out p_error_msg))
			{
				return false;
			}
			if (!DB.g_db_context.Jobs.delete_record (job_record, out p_error_msg))
			{
				return false;
			}

			where_clause = "WHERE TJob_ID = " + job_record.m_ID;
			if (!DB.g_db_context.Editions.delete_record_with_where_clause (where_clause, out p_error_msg))
			{
				return false;
			}

			return Job_info.delete_edition_and_job (job_record.m_ID, out p_error_msg);
		}

		/// <summary>
		/// Set the time stamp of the last run of the calibration timer.
		/// </summary>
		public static bool set_calibration_timer_last_run (int p_queue_id, bool p_ending_event, out string p_error_msg)
		{
			NJM_Job job_record = get_calibrator_job_record (p_queue_id, out p_error_msg);
			if (job_record == null)
			{
				return false;
			}

			string where_clause = "WHERE WorkflowTypeID = " + job_record.m_WorkflowTypeID + " AND InternalName = 'AUTOCAL'";
			Ctw_WorkflowNode wn_record = DB.g_db_context.WorkflowNodes.find_single (where_clause, out p_error_msg);
			if (wn_record == null)
			{
				return false;
			}

			if ((wn_record.m_Options & Db_workflow_node_options.k_timer_advance_on_user_issued_task) != 0)
			{
				bool advance_on_start = (wn_record.m_Options & Db_workflow_node_options.k_timer_advance_on_app_start) != 0;
				// The node timestamp is advanced either on start or on end, as the app-start
				// option selects; the job timer is stamped on both events.
				if (advance_on_start != p_ending_event)
				{
					wn_record.m_TimerTimestamp = DateTime.Now;
					DB.g_db_context.WorkflowNodes.update_record (wn_record, out p_error_msg);
				}

				where_clause = "WHERE WorkflowNodeID = " + wn_record.m_ID + " AND JobID = " + job_record.m_ID;
				Ctw_JobTimer timer_record = DB.g_db_context.JobTimers.find_single (where_clause, out p_error_msg);
				if (timer_record != null)
				{
					timer_record.m_TimerTimestamp = DateTime.Now;
					DB.g_db_context.JobTimers.update_record (timer_record, out p_error_msg);
				}
			}
			return true;
		}

		/// <summary>
		/// Create the TPublicationDate, TNewspaper and TEdition records of a watch or calibrator
		/// job and assign the job to the workflow type.
		/// </summary>
		public static bool create_job_environment (int p_watch_job_id, int p_job_creator_wt_id, string p_job_name,
				out string p_error_msg)
		{
			NJM_Job job_record = DB.g_db_context.Jobs.find_id (p_watch_job_id, out p_error_msg);
			if (job_record == null)
			{
				return false;
			}

			string insert_error_msg;

			Ctw_PublicationDate datetime_record = new Ctw_PublicationDate();
			if (job_record.m_DueDateTime == null)
			{
				job_record.m_DueDateTime = DateTime.Now;
			}
			datetime_record.m_PublicationDate = job_record.m_DueDateTime.Value.Date;
			datetime_record.m_Comment = "";
			/* unique index avoids concurrency problems */
			if (!DB.g_db_context.PublicationDates.insert_record (datetime_record, out insert_error_msg))
			{
				// The insert is expected to fail on the unique date index when another request
				// made the same record first; the existing row is then read back, which keeps
				// concurrent creators from duplicating it.
				datetime_record = DB.g_db_context.PublicationDates.find_single (
						"WHERE PublicationDate = " + job_record.m_DueDateTime.Value.Date.ToString("'\"'yyyy'-'MM'-'dd'\"'"),
						out p_error_msg);
			}
			if (datetime_record == null)
			{
				return false;
			}

			Ctw_Newspaper newspaper_record = new Ctw_Newspaper();
			newspaper_record.m_Name = "CT6.0 Job Creator";
			newspaper_record.m_Comment = "";
			newspaper_record.m_TPublicationDate_ID = datetime_record.m_ID;
			if (!DB.g_db_context.Newspapers.insert_record (newspaper_record, out insert_error_msg))
			{
				newspaper_record = DB.g_db_context.Newspapers.find_single (
						"WHERE Name = " + DB.db_quote ("CT6.0 Job Creator") + " AND TPublicationDate_ID = "
						+ datetime_record.m_ID, out p_error_msg);
			}
			if (newspaper_record == null)
			{
				return false;
			}

			Ctw_Edition edition_record = new Ctw_Edition();
			edition_record.m_Name = p_job_name;
			edition_record.m_Comment = "";
			edition_record.m_TNewspaper_ID = newspaper_record.m_ID;
			edition_record.m_TJob_ID = job_record.m_ID;
			if (!DB.g_db_context.Editions.insert_record (edition_record, out insert_error_msg))
			{
				edition_record = DB.g_db_context.Editions.find_single (
						"WHERE TNewspaper_ID=" + newspaper_record.m_ID + " AND Name=" + DB.db_quote (p_job_name)
						+ " AND TJob_ID=" + job_record.m_ID, out p_error_msg);
			}
			if (edition_record == null)
			{
				return false;
			}

			job_record.m_WorkflowTypeID = p_job_creator_wt_id;
			DB.g_db_context.Jobs.update_record (job_record, out p_error_msg);
			return string.IsNullOrEmpty (p_error_msg);
		}

		/// <summary>
		/// Find the accessible queue with the same load balancing ID that has the fewest
		/// active jobs. Returns null if this queue is the best one.
		/// </summary>
		private Queue_info find_load_balance_queue (List<Ctw_UserGroupMembership> p_allowed_groups,
				out string p_error_msg)
		{
			p_error_msg = null;

			if (m_wt_record.m_LoadBalanceID == 0)
			{
				return null;
			}

			string where_clause = "WHERE LoadBalanceID = " + m_wt_record.m_LoadBalanceID;
			List<Ctw_WorkflowType> wt_list = DB.g_db_context.WorkflowTypes.find_list (where_clause, out p_error_msg);
			if (!string.IsNullOrEmpty (p_error_msg))
			{
				return null;
			}

			// With one or no workflow type in the group there is nothing to balance against.
			if (wt_list.Count <= 1)
			{
				return null;
			}

			Queue_info best_queue = this;
			int min_active_count;
			int total_count;

			get_print_job_counts (out min_active_count, out total_count, out p_error_msg);
			if (!string.IsNullOrEmpty (p_error_msg))
			{
				return null;
			}

			foreach (Ctw_WorkflowType wt_record in wt_list)
			{
				if (!access_allowed (wt_record, p_allowed_groups))
				{
					continue;
				}
				if (wt_record.m_ID == m_wt_record.m_ID)
				{
					continue;
				}

				where_clause = "WHERE WorkflowTypeID = " + wt_record.m_ID + " AND PrinterID IS NOT NULL";
				Ctw_WorkflowNode wn_record = DB.g_db_context.WorkflowNodes.find_single (where_clause, out p_error_msg);
				if (!string.IsNullOrEmpty (p_error_msg))
				{
					return null;
				}
				if (wn_record == null)
				{
					continue;
				}

				Queue_info qinfo = new Queue_info (wt_record, wn_record);
				int active_count;
				int queue_total_count;
				qinfo.get_print_job_counts (out active_count, out queue_total_count, out p_error_msg);
				if (!string.IsNullOrEmpty (p_error_msg))
				{
					return null;
				}

				// Ties keep the earlier queue, so this queue wins unless another has strictly
				// fewer active jobs.
				if (active_count < min_active_count)
				{
					min_active_count = active_count;
					best_queue = qinfo;
				}
			}

			if (best_queue == this)
			{
				return null;
			}
			return best_queue;
		}

		/// <summary>
		/// Create a print job based on supplied information. The method
		/// is commonly called by a HTTP server inside a separate thread.
		/// The p_new_jt_values maps job ticket parameter names to new values.
		/// If p_do_load_balance is set and the queue supports load balancing
		/// the job may be injected into another queue.
		/// </summary>
		public Job_info create_print_job_ex (string p_job_name, string p_file_type, int p_for_user_id,
				string p_received_from_ip, List<Ctw_UserGroupMembership> p_allowed_groups,
				List<string> p_tmp_name, List<string> p_source_name, List<string> p_target_name,
				bool p_do_load_balance, Job_ticket_collection p_new_jt_values, out string p_error_msg)
		{
			if (p_do_load_balance && m_wt_record.m_LoadBalanceID != 0)
			{
				Queue_info load_bal_qinfo = find_load_balance_queue (p_allowed_groups, out p_error_msg);
				if (load_bal_qinfo != null)
				{
					// The redirected call passes null groups and false for load balancing, so the
					// target queue neither re-checks access nor balances again; this stops a chain
					// of redirects between queues.
					return load_bal_qinfo.create_print_job_ex (p_job_name, p_file_type, p_for_user_id, 
							p_received_from_ip, null, p_tmp_name, p_source_name, p_target_name, false, 
							p_new_jt_values, out p_error_msg);
				}
				if (!string.IsNullOrEmpty (p_error_msg))
				{
					return null;
				}
			}

			string root_folder = System_info.get_system_parameter ("JOB_ROOT_FOLDER", out p_error_msg, false);
			if (root_folder == null)
			{
				return null;
			}

			/* select all nodes of the workflow type */
			List<Ctw_WorkflowNode> wnodes;
			{
				string where_clause = "WHERE WorkflowTypeID = " + m_wt_record.m_ID +
						" ORDER BY ID";
				wnodes = DB.g_db_context.WorkflowNodes.find_list(where_clause, out p_error_msg);
			}
			if (wnodes == null)
			{
				return null;
			}

			/* The main job id depends on the storage device result. However, we need
			the name beforehand. */
			string target_name = build_job_internal_filename (p_job_name.Substring (Math.Max (p_job_name.LastIndexOf ('\\'), p_job_name.LastIndexOf ('/')) + 1));

			{
				string job_root_folder;
					
				NJM_Job job_record = new NJM_Job();
				job_record.m_Name = p_job_name;
				job_record.m_TypeName = p_file_type.ToLowerInvariant ();
				job_record.m_WorkflowTypeID = queue_id;
				job_record.m_OwnerUserID = p_for_user_id;
				job_record.m_PrioClass = Db_job_prio_class.k_normal;
				// "*" stands in until the job ID is known and the real master file name can be
				// set.
				job_record.m_MasterFilename = "*";	/* can't do more while insert not done */
				job_record.m_DueDateTime = DateTime.Now;

				DB.g_db_context.Jobs.insert_record (job_record, p_for_user_id, out p_error_msg);
				if (!string.IsNullOrEmpty (p_error_msg))
				{
					return null;
				}

				// The internal name gets "$" plus the new ID, which only exists after the insert;
				// the insert therefore uses a placeholder master file name.
				job_record.m_Name = target_name + "$" + job_record.m_ID;
				job_record.m_DisplayName = p_job_name;
				job_record.m_JobRootFolder = Path.Combine (root_folder,
					"JOB" + job_record.m_ID + "(" + Basics.get_cleaned_filename(job_record.m_Name) + ")");
				
				if (p_target_name != null)
				{
					job_record.m_MasterFilename = p_target_name [0];
				}
				else
				{
					job_record.m_MasterFilename = target_name;
				}
				
				job_root_folder = job_record.m_JobRootFolder;

				if (create_directory_nothrow(job_root_folder, ref p_error_msg))
				{
					DB.g_db_context.Jobs.update_record (job_record, p_for_user_id, out p_error_msg);
				}

				if (!string.IsNullOrEmpty (p_error_msg))
				{
					DB.g_db_context.Jobs.delete_record (job_record);
					return null;
				}

				const string version_folder_name = "_uploaded_files_";
				string page_data_folder = Path.Combine (job_root_folder, version_folder_name);
				page_data_folder = Path.Combine (page_data_folder, "V1");

				if (!create_directory_nothrow(page_data_folder, ref p_error_msg))
				{
					DB.g_db_context.Jobs.delete_record (job_record);
					return null;
				}
				
				int print_file_index;

				if (p_target_name == null)
				{
					p_target_name = new List<string>();
					p_target_name.Add (target_name);
				}

				List<Ctw_JobFiles> jobfile_list = new List<Ctw_JobFiles>();

				/*
				 * Move the additional job files to the source folder before they are registered as full job files
				 * because the file mover does kick in immediately after changing the TFile.
				 */
				for (print_file_index = p_target_name.Count-1; print_file_index >= 0; -- print_file_index)
				{
					Ctw_JobFiles jobfile_record = new Ctw_JobFiles();
					jobfile_record.m_ReceivedAtTime = DateTime.Now;
					jobfile_record.m_ReceivedFromUserID = p_for_user_id;
					jobfile_record.m_ReceivedFromHost = p_received_from_ip;
					jobfile_record.m_JobID = job_record.m_ID;
					jobfile_record.m_WorkflowNodeID = 0;		/* the source node, a.k.a. here */
					jobfile_record.m_Version = 1;
					jobfile_record.m_Filename = p_source_name[print_file_index];
					jobfile_record.m_Status = Db_job_files_status.k_receiving;
					jobfile_record.m_PersistAsFilename = null;

					// The record is inserted as receiving before the move so that nothing treats
					// the file as present until File.Move has succeeded and the status is set to
					// available.
					DB.g_db_context.JobFiles.insert_record (jobfile_record, p_for_user_id, out p_error_msg);

					string persist_to_file = null;
					if (string.IsNullOrEmpty (p_error_msg))
					{
						jobfile_list.Add (jobfile_record);

						persist_to_file = Path.Combine (page_data_folder,
								p_target_name [print_file_index]);
						
						/* we're in a server thread and nobody shall see the file when it's not ready */
						try
						{
							File.Move(p_tmp_name [print_file_index], persist_to_file);
						} catch (Exception ex)
						{
							p_error_msg = ex.Message;
						}
					}

					if (string.IsNullOrEmpty (p_error_msg))
					{
						jobfile_record.m_Status = Db_job_files_status.k_available;
						jobfile_record.m_PersistAsFilename = persist_to_file;
						DB.g_db_context.JobFiles.update_record (jobfile_record, p_for_user_id, out p_error_msg);
					}

					if (!string.IsNullOrEmpty (p_error_msg))
					{
						break;
					}
				}

				string page_name = Path.Combine (page_data_folder, p_target_name [0]);
				string source_filename = p_target_name [0];
				DateTime due_date_time = job_record.m_DueDateTime.Value.Date;
				Ctw_PublicationDate datetime_record = null;
				Ctw_Newspaper newspaper_record = null;
				Ctw_Edition edition_record = null;
				Ctw_Page page_record = null;
				Ctw_PageData pgdata_record = null;
				int page_index = 0;
				string user_name_win = "PRIVATE " + User_info.get_user_name_for_id (p_for_user_id);
				string job_folder_name = job_record.m_Name;
				string basename = Path.GetFileNameWithoutExtension (page_name);
				string insert_error_msg = null;
				bool PubDate_needs_update = false;
				bool Newspaper_needs_update = false;
				
				if (string.IsNullOrEmpty (p_error_msg))
				{
					datetime_record = new Ctw_PublicationDate();
					datetime_record.m_PublicationDate = due_date_time;
					datetime_record.m_Comment = "";
					/* unique index avoids concurrency problems */
					if (!DB.g_db_context.PublicationDates.insert_record (datetime_record, out insert_error_msg))
					{
						datetime_record = DB.g_db_context.PublicationDates.find_single (
								"WHERE PublicationDate = " + due_date_time.ToString("'\"'yyyy'-'MM'-'dd'\"'"), 
								out p_error_msg);
						// The shared publication date and newspaper rows found here were not
						// created by this call, so the cleanup below must not delete them; these
						// flags record that.
						PubDate_needs_update = true;
					}
				}

				if (string.IsNullOrEmpty (p_error_msg))
				{
					newspaper_record = new Ctw_Newspaper();
					newspaper_record.m_Name = user_name_win;
					newspaper_record.m_Comment = "";
					newspaper_record.m_TPublicationDate_ID = datetime_record.m_ID;
					/* unique index avoids concurrency problems */
					if (!DB.g_db_context.Newspapers.insert_record (newspaper_record, out insert_error_msg))
					{
						newspaper_record = DB.g_db_context.Newspapers.find_single (
								"WHERE Name = " + DB.db_quote(user_name_win) + " AND TPublicationDate_ID = " 
								+ datetime_record.m_ID, 
								out p_error_msg);
						Newspaper_needs_update = true;
					}
				}

				if (string.IsNullOrEmpty (p_error_msg))
				{
					edition_record = new Ctw_Edition();
					edition_record.m_Name = job_folder_name;
					edition_record.m_Comment = "";
					edition_record.m_TNewspaper_ID = newspaper_record.m_ID;
					edition_record.m_TJob_ID = job_record.m_ID;
					DB.g_db_context.Editions.insert_record (edition_record, out p_error_msg);
				}

				if (string.IsNullOrEmpty (p_error_msg))
				{
					page_record = new Ctw_Page();
					page_record.m_Pagination = basename;
					page_record.m_Comment = "";
					page_record.m_TEdition_ID = edition_record.m_ID;
					DB.g_db_context.Pages.insert_record (page_record, out p_error_msg);
				}

				if (string.IsNullOrEmpty (p_error_msg))
				{
					pgdata_record = new Ctw_PageData();
					pgdata_record.m_TPage_ID = page_record.m_ID;
					pgdata_record.m_Version = page_index;
					pgdata_record.m_Status = 0;
					pgdata_record.m_Message = "";
					DB.g_db_context.PageDatas.insert_record (pgdata_record, out p_error_msg);
				}

				/* Note : the tasks are created last such that the print job moves on
				only when all required files are there. */
				Ctw_WorkflowNode main_wfnode_obj = null;
				Ctw_WorkflowNode proof_wfnode_obj = null;
				string lnk_folder = null;
				string task_ident = null;
				Ctw_JobTask jobtask_record = null;
				Job_info job_info = null;

				if (string.IsNullOrEmpty (p_error_msg))
				{
					foreach (var wn_record in wnodes)
					{
						/* ignore nodes for bound jobs (scatter form) */
						if (string.IsNullOrEmpty (wn_record.m_InputFolder))
						{
							continue;
						}

						/* create or check for existence of the storage */
						string node_folder = Path.Combine (job_record.m_JobRootFolder, wn_record.m_InputFolder);

						if (!create_directory_nothrow(node_folder, ref p_error_msg))
						{
							break;
						}
						if (wn_record.m_InputFolder == "PlanJob")
						{
							/* this is the first section on the main path */
							main_wfnode_obj = wn_record;
							lnk_folder = node_folder;
						}

						if (wn_record.m_InternalName == "PROOF")
						{
							proof_wfnode_obj = wn_record;
						}
					}
				}
				
				if (string.IsNullOrEmpty (p_error_msg))
				{
					task_ident = Path.Combine(lnk_folder, source_filename+".lnk");
					jobtask_record = new Ctw_JobTask();
					jobtask_record.m_JobID = job_record.m_ID;
					jobtask_record.m_WorkflowNodeID = main_wfnode_obj.m_ID;
					jobtask_record.m_TaskIdent = task_ident;
					// The main task starts at idle priority and is raised to normal further down
					// only when the node has manual start set.
					jobtask_record.m_PrioClass = Db_job_prio_class.k_idle;
					jobtask_record.m_IssuedBy = Db_job_task_issued_by.k_file;
					jobtask_record.m_PrioBoostAt = null;
					jobtask_record.m_Status = Db_job_task_status.k_waiting;
					jobtask_record.m_StatusModifyTime = DateTime.Now;
					jobtask_record.m_StatusModifyUserID = p_for_user_id;
					DB.g_db_context.JobTasks.insert_record (jobtask_record, p_for_user_id, out p_error_msg);
				}
				
				if (string.IsNullOrEmpty (p_error_msg))
				{
					Win32_utilities.create_winlink (page_name, task_ident, out p_error_msg);
				}

				if (string.IsNullOrEmpty (p_error_msg))
				{
					job_info = new Job_info (job_record, this);
					job_info.m_edition_for_job = edition_record;
				}
				
				Ctw_JobTask			proofstart_task_record = null;
				List<Ctw_ParameterData>	job_ticket_records = new List<Ctw_ParameterData>();

				if (string.IsNullOrEmpty (p_error_msg))
				{
					foreach (Jobticket_param param in Jobticket_params.g_job_ticket_params)
					{
						Ctw_ParameterData param_data_record;

						param_data_record = job_info.set_jobticket_parameter_from_queue (
							param.m_name, p_new_jt_values, out p_error_msg);
						if (!string.IsNullOrEmpty (p_error_msg))
						{
							break;
						}
						if (param_data_record != null)
						{
							job_ticket_records.Add (param_data_record);
						}
					}
				}
				
				if (string.IsNullOrEmpty (p_error_msg))
				{
					string cmd_arg_manual_start = job_info.get_jobticket_param ("CT60_PROOF_MANUAL_START",
							out p_error_msg);
					proofstart_task_record = new Ctw_JobTask();
					proofstart_task_record.m_JobID = job_record.m_ID;
					proofstart_task_record.m_WorkflowNodeID = proof_wfnode_obj.m_ID;
					proofstart_task_record.m_TaskIdent = Path.Combine(
						job_record.m_JobRootFolder, m_wn_record.m_InputFolder,
						source_filename+".lnk");
					// Any non-empty CT60_PROOF_MANUAL_START other than "0" keeps the proof task
					// idle until started by hand.
					if (!string.IsNullOrEmpty (cmd_arg_manual_start) && cmd_arg_manual_start != "0")
					{
						proofstart_task_record.m_PrioClass = Db_job_prio_class.k_idle;
					}
					else
					{
						proofstart_task_record.m_PrioClass = Db_job_prio_class.k_normal; 
					}
					proofstart_task_record.m_IssuedBy = Db_job_task_issued_by.k_file;
					proofstart_task_record.m_PrioBoostAt = null;
					proofstart_task_record.m_Status = Db_job_task_status.k_waiting;
					proofstart_task_record.m_StatusModifyTime = DateTime.Now;
					proofstart_task_record.m_StatusModifyUserID = p_for_user_id;
					DB.g_db_context.JobTasks.insert_record (proofstart_task_record, p_for_user_id, out p_error_msg);
				}

				if (string.IsNullOrEmpty (p_error_msg))
				{
					if ((main_wfnode_obj.m_Options & Db_workflow_node_options.k_manual_start) != 0)
					{
						jobtask_record.m_PrioClass = Db_job_prio_class.k_normal;
						DB.g_db_context.JobTasks.update_record (jobtask_record, p_for_user_id, out p_error_msg);
					}
				}
				else
				{
					/* try to remove all partial stuff but only as best as one can do */
					if (proofstart_task_record != null)
					{
						DB.g_db_context.JobTasks.delete_record(proofstart_task_record);
					}

					/* delete session data */
					foreach (Ctw_ParameterData tmp_pramrec in job_ticket_records)
					{
						DB.g_db_context.ParameterDatas.delete_record (tmp_pramrec);
					}
					if (jobtask_record != null)
					{
						DB.g_db_context.JobTasks.delete_record(jobtask_record);
					}
					
					/* delete DB image */
					if (pgdata_record != null)
					{
						DB.g_db_context.PageDatas.delete_record (pgdata_record);
					}
					if (page_record != null)
					{
						DB.g_db_context.Pages.delete_record (page_record);
					}
					if (edition_record != null)
					{
						DB.g_db_context.Editions.delete_record (edition_record);
					}
					// Only rows inserted by this call are removed; shared rows found by lookup
					// stay because other jobs may point at them.
					if (newspaper_record != null && !Newspaper_needs_update)
					{
						DB.g_db_context.Newspapers.delete_record (newspaper_record);
					}
					if (datetime_record != null && !PubDate_needs_update)
					{
						DB.g_db_context.PublicationDates.delete_record (datetime_record);
					}
					
					foreach (Ctw_JobFiles job_file_record in jobfile_list)
					{
						DB.g_db_context.JobFiles.delete_record (job_file_record);
					}

					if (job_record != null)
					{
						DB.g_db_context.Jobs.delete_record (job_record);
					}

					job_info = null;
				}

				return job_info;
			}
		}

		/// <summary>
		/// Build an appropriate file name for the newcomming job such that
		/// VMS likes it. Names that were changed by escaping or truncation
		/// are marked with a trailing "~".
		/// </summary>
		private static string build_job_internal_filename (string p_filename)
		{
			// Total internal name length is capped at 30 characters including the suffix, and the
			// suffix at 16. Example: "abc.pdf" stays "abc.pdf"; a 40 character base with ".pdf"
			// becomes its first 25 characters plus "~" plus ".pdf".
			int max_base_len = 30;
			int suffix_max = 16;
			
			bool is_duplicate = true;

			/* remove the suffix before mangling */
			string orig_suffix = null;
			string orig_base = null;
			
			int point_index = p_filename.LastIndexOf ('.');
			
			if (point_index >= 0)
			{
				orig_base = p_filename.Substring (0, point_index);
				orig_suffix = p_filename.Substring (point_index);
			}
			else
			{
				orig_base = p_filename;
			}

			string escaped_fname = get_ascii_escaped (p_filename);

			string base_name = "";
			string suffix = "";
			
			/* work with escaped file name */
			point_index = escaped_fname.LastIndexOf ('.');
			
			if (point_index >= 0)
			{
				base_name = escaped_fname.Substring (0, point_index);
				suffix = escaped_fname.Substring (point_index);
			}
			else
			{
				base_name = escaped_fname;
			}

			if (suffix.Length > suffix_max)
			{
				suffix = suffix.Substring (0, suffix_max);
			}

			/* suffix was changed, mark it */
			if (is_duplicate && suffix != orig_suffix)
			{
				suffix = suffix.Substring (0, Math.Min (suffix.Length, suffix_max - 1)) + "~";
			}

			max_base_len -= suffix.Length;
			
			if (base_name.Length > max_base_len)
			{
				base_name = base_name.Substring (0, max_base_len);
			}

			/* base was changed, mark it */
			if (is_duplicate && base_name != orig_base)
			{
				base_name = base_name.Substring(0, Math.Min(base_name.Length, max_base_len - 1)) + "~";
			}
			
			string internal_name = base_name + suffix;
			return internal_name;
		}

		/// <summary>
		/// Convert non-ASCII characters to U+UUUU format. Note that we might
		/// get 8bit Latin1 encoded names here in raw-binary as .NET TCP server
		/// does not care at all about name encoding. However, we never call
		/// the string methods on 8bit LATIN1 string because we scan for non-ASCII
		/// only.
		/// </summary>
		private static string get_ascii_escaped (string p_filename)
		{
			int char_index;
			StringBuilder outbuf = new StringBuilder();
			
			for (char_index = 0 ; char_index < p_filename.Length ; ++ char_index)
			{
				bool is_non_ascii;
				char onechar = p_filename [char_index];
				is_non_ascii = onechar >= (char) 128;
				if (!is_non_ascii)
				{
					outbuf.Append (onechar);
				}
				else
				{
					outbuf.Append ("U+");
					// Each non-ASCII character becomes "U+" and its hexadecimal code without
					// padding, e.g. 'é' becomes "U+E9".
					outbuf.AppendFormat (((int) onechar).ToString ("X"));
				}
			}
			string escaped_string = outbuf.ToString();
			return escaped_string;
		}

		/// <summary>
		/// Return the TWorkflowNode.QueueIsHeld value, i.e. the current
		/// operational state of the queue.
		/// </summary>
		public int get_queue_is_held_value()
		{
			int queue_is_held = m_wn_record.m_QueueIsHeld;
			return queue_is_held;
		}

		/// <summary>
		/// Change the TWorkflowNode.QueueIsHeld value.
		/// </summary>
		public bool set_queue_is_held_value (int p_new_queue_is_held_value, out string p_error_msg)
		{
			m_wn_record.m_QueueIsHeld = (byte) p_new_queue_is_held_value;
			bool success = DB.g_db_context.WorkflowNodes.update_record (m_wn_record, out p_error_msg);
			return success;
		}

		/// <summary>
		/// Release a print queue.
		/// </summary>
		public void release_queue (out string p_error_msg)
		{
			/* clear the hold bit, retaining the other bits */
			m_wn_record.m_QueueIsHeld &= 0xFE;
			m_wn_record.m_HoldQueueAfterTasks = null;	/* reset the ONE piece counter */
			DB.g_db_context.WorkflowNodes.update_record (m_wn_record, out p_error_msg);
		}

		/// <summary>
		/// Release a print queue for a single piece printout. This is to support
		/// setting the queue back to the "print-one-single-piece-now" mode.
		/// </summary>
		public void release_queue_single_job (out string p_error_msg)
		{
			/* clear the hold bit, retaining the other bits */
			m_wn_record.m_QueueIsHeld &= 0xFE;

			/* next time another job is about to get released, re-hold the queue, i.e.
			start over with the println-1-piece-now procedure
			*/
			m_wn_record.m_HoldQueueAfterTasks = 1;
			DB.g_db_context.WorkflowNodes.update_record (m_wn_record, out p_error_msg);
		}

		/// <summary>
		/// Hold (a.k.a. lock) a print queue.
		/// </summary>
		public void hold_queue (out string p_error_msg)
		{
			// 0x7F & 1 is 1, so only the user hold bit is set and the master hold bit is left
			// alone.
			m_wn_record.m_QueueIsHeld |= 0x7F & 1;

			/* see release_queue_single_job for details */
			m_wn_record.m_HoldQueueAfterTasks = null;
			DB.g_db_context.WorkflowNodes.update_record (m_wn_record, out p_error_msg);
		}
		
		/// <summary>
		/// To start the scatter proof of pending jobs
		/// For this, creates a scatter-proof task and assigns to the queue.
		/// Note that this task is probaly of no use when the queue is not
		/// in manual mode.
		/// </summary>
		/// <param name="p_logged_on_user_id">To get user's id to proceed the process.</param>
		/// <param name="p_error_msg">To get the error message if any occured.</param>
		public void scatter_proof_now (int p_logged_on_user_id, out string p_error_msg)
		{
			List<int> pending_job_ids = get_scatter_proof_pending_job_ids (out p_error_msg);
			if (!string.IsNullOrEmpty (p_error_msg))
			{
				return;
			}
			
			if (pending_job_ids.Count == 0)
			{
				if (!get_is_scatter_proof_queue(out p_error_msg))
				{
					if (string.IsNullOrEmpty(p_error_msg))
					{
						p_error_msg = Messages.get_message (134850403);
					}
				}
				return;
			}
			
			List<Ctw_JobTask> jobtask_list;
			string where_clause = "WHERE JobID = " + m_wt_record.m_WorkflowTimerJobID.Value
					+ " AND WorkflowNodeID = " + m_wn_record.m_ID
					+ " AND TaskIdent IN (\"User-triggered scatter proof1\", \"User-triggered scatter proof2\")"
					+ " AND History = 0";
			string order_by = " ORDER BY Priority DESC LIMIT 1";

			jobtask_list = DB.g_db_context.JobTasks.find_list (where_clause + order_by, out p_error_msg);

			string task_ident = "User-triggered scatter proof1";
			
			// Two alternating task names let a new request be queued while the previous one still
			// exists; if the top one is proof1, proof2 is used.
			if (jobtask_list.Count == 1 && jobtask_list[0].m_TaskIdent == task_ident)
			{
				task_ident = "User-triggered scatter proof2";
			}

			Ctw_JobTask task_record = new Ctw_JobTask();
			task_record.m_JobID = m_wt_record.m_WorkflowTimerJobID.Value;
			task_record.m_WorkflowNodeID = m_wn_record.m_ID;
			task_record.m_TaskIdent = task_ident;
			task_record.m_IssuedBy = Db_job_task_issued_by.k_user;
			task_record.m_PrioClass = Db_job_prio_class.k_urgent;
			task_record.m_PrioBoostAt = null;
			task_record.m_Status = Db_job_task_status.k_waiting;
			task_record.m_StatusModifyTime = DateTime.Now;
			task_record.m_StatusModifyUserID = p_logged_on_user_id;
			DB.g_db_context.JobTasks.insert_record (task_record, out p_error_msg);
		}

		/*
		 * Fixup unicode description to make name for a TWorkflowType etc.
		 * ASCII characters other than letters, digits and '_' are dropped
		 * or replaced by '_'.
		 */
		public static string fixup_string_for_internal_name (string p_uni_desc, bool p_change_to_undescore = false)
		{
			if (p_uni_desc == null)
			{
				return null;
			}
			
			String	mangle_desc = "";
			
			for (int pos = 0 ; pos < p_uni_desc.Length ; ++ pos)
			{
				char char_at_pos = p_uni_desc [pos];
				// Characters at or above 128 are kept as they are; only ASCII other than letters,
				// digits and '_' is dropped or replaced.
				if ((char_at_pos < 'A' || char_at_pos > 'Z')
					&& (char_at_pos < 'a' || char_at_pos > 'z')
					&& (char_at_pos < '0' || char_at_pos > '9')
					&& char_at_pos != '_' && char_at_pos < (char) 128)
				{
					if (p_change_to_undescore)
					{
						mangle_desc += "_";
					}
					continue;
				}
				mangle_desc += char_at_pos;
			}
			return mangle_desc;
		}

		/// <summary>
		/// Create a new printer queue under the control of a TPrinter record.
		/// The method uses a skeleton TWorkflowType record with a job creator
		/// proof workflow.
		/// </summary>
		public static bool create_queue (int p_printer_id, bool p_is_press_matcher, string p_queue_name, out int p_queue_id, out int p_error_status,
						out string p_error_msg)
		{
			p_queue_id = 0;
			p_error_status = 1;
			
			Ctw_Printer printer_rec = Printer_info.get_printer_record (p_printer_id, out p_error_msg);
			if (printer_rec == null)
			{
				return false;
			}

			string device_name = printer_rec.m_DeviceName;
			string display_name = printer_rec.m_DisplayName;

			int   admin_user_id = System_info.get_default_admin_user_id();

			string user_grp_name = "CT_" + device_name + "_" + p_queue_name;

			user_grp_name = fixup_string_for_internal_name (user_grp_name, false);

			int	user_grp_id;

			if (!User_info.create_printer_user_group (
					admin_user_id, display_name, p_queue_name,
					user_grp_name, out user_grp_id))
			{
				return false;
			}

			/* this is a hacky way to find the next prototype record, each skeleton must have a unique new description */
			string proto_workflow_type_desc;
			
			if (!p_is_press_matcher)
			{
				proto_workflow_type_desc = "CT6.0 Proof Workflow";
			}
			else
			{
				proto_workflow_type_desc = "Press Matcher Workflow";
			}
			
			Ctw_WorkflowType prototype_wflow_record = DB.g_db_context.WorkflowTypes.find_single (
				"WHERE Name=" + DB.db_quote (proto_workflow_type_desc) + " AND WorkflowClass=" + DB.db_quote ("TALNENIX_CT60_WORKFLOW"),
				out p_error_msg);
			
			if (prototype_wflow_record == null)
			{
				return false;
			}
			
			Ctw_WorkflowType collide_check_wflow_record;
			{
				string cwhere_clause = "WHERE InternalName=" + DB.db_quote(user_grp_name);
				collide_check_wflow_record = DB.g_db_context.WorkflowTypes.find_single(cwhere_clause, out p_error_msg);
				if (collide_check_wflow_record != null)
				{
					p_error_status = 134329522;
					return false;
				}
			}

			Ctw_WorkflowType new_wflow_record = new Ctw_WorkflowType();
			new_wflow_record.m_InternalName = user_grp_name;
			new_wflow_record.m_Name = display_name + " / " + p_queue_name;
			new_wflow_record.m_Description = "This is a Color Tuner 6.0 printer queue.";
			new_wflow_record.m_WorkflowClass = new_wflow_record.m_InternalName;
			new_wflow_record.m_Options = prototype_wflow_record.m_Options;
			new_wflow_record.m_AllowUserGroupID = user_grp_id;
			new_wflow_record.m_JobTrackingDSN = prototype_wflow_record.m_JobTrackingDSN;
			new_wflow_record.m_Delete_Success_AfterSeconds =
					prototype_wflow_record.m_Delete_Success_AfterSeconds;
			new_wflow_record.m_Delete_Error_AfterSeconds = 
					prototype_wflow_record.m_Delete_Error_AfterSeconds;
			new_wflow_record.m_MaxTasksTotalCount = 
					prototype_wflow_record.m_MaxTasksTotalCount;
			new_wflow_record.m_MaxTasksPerJobCount = 
					prototype_wflow_record.m_MaxTasksPerJobCount;
			new_wflow_record.m_MaxServerHog =
					prototype_wflow_record.m_MaxServerHog;
			
			if (!DB.g_db_context.WorkflowTypes.insert_record (new_wflow_record, admin_user_id, out p_error_msg))
			{
				return false;
			}

			p_queue_id = new_wflow_record.m_ID;

			{
				/* copy all the TWorkflowNode & TWorkflowPath records -
				 * this is required as the records are assoc'd both with a
				 * TWorkflowType and a TPrinter.
				 */
				string where_clause = "WHERE WorkflowTypeID = " + prototype_wflow_record.m_ID;
				
				List<Ctw_WorkflowNode> wnodes;
				wnodes = DB.g_db_context.WorkflowNodes.find_list (where_clause, out p_error_msg);
				if (wnodes == null)
				{
					return false;
				}
				
				Dictionary<int, int> nodenr_map = new Dictionary<int, int>();
				
				Ctw_JobStatusCmd		jsc_record;
				foreach (Ctw_WorkflowNode wn_record in wnodes)
				{
					jsc_record = DB.g_db_context.JobStatusCmds.find_single (
						"WHERE WorkflowNodeID=" + wn_record.m_ID, out p_error_msg);
					if (!string.IsNullOrEmpty (p_error_msg))
					{
						return false;
					}
					
					int orig_id = wn_record.m_ID;
	
					/* let it create a new rec */
					wn_record.m_ID = 0;
					wn_record.m_WorkflowTypeID = new_wflow_record.m_ID;
					wn_record.m_PrinterID = null;
					if (wn_record.m_InternalName == "PROOF")
					{
						wn_record.m_Name = p_queue_name;
						wn_record.m_PrinterID = p_printer_id;
					}
					/* important : this is a system node that shall have no preexisting states */
					wn_record.m_QueueIsHeld = 0;
					wn_record.m_HoldQueueAfterTasks = null;
					wn_record.m_TimerTimestamp = null;
					wn_record.m_ExecutionLockCode = null;
	
					if (!DB.g_db_context.WorkflowNodes.insert_record (wn_record, admin_user_id, out p_error_msg))
					{
						return false;
					}
					nodenr_map [orig_id] = wn_record.m_ID;
	
					if (jsc_record != null)
					{
						jsc_record.m_WorkflowNodeID = wn_record.m_ID;
						if (!DB.g_db_context.JobStatusCmds.insert_record (jsc_record, admin_user_id, out p_error_msg))
						{
							return false;
						}
					}
				}
				
				List<Ctw_WorkflowPath> wpaths = null;
				
				foreach (KeyValuePair<int, int> kvpair in nodenr_map)
				{
					int orig_id = kvpair.Key;
					
					int obj_id;
					
					wpaths = DB.g_db_context.WorkflowPaths.find_list (
						"WHERE WorkflowNodeID=" + orig_id, out p_error_msg);
					if (!string.IsNullOrEmpty (p_error_msg))
					{
						return false;
					}
					foreach (Ctw_WorkflowPath tmp_wpath_record in wpaths)
					{
						tmp_wpath_record.m_WorkflowNodeID = kvpair.Value;
						if (tmp_wpath_record.m_NextWorkflowNodeID != 0)
						{
							// A target node missing from the map yields 0, which turns the link
							// into no link.
							nodenr_map.TryGetValue (tmp_wpath_record.m_NextWorkflowNodeID, out obj_id);
							tmp_wpath_record.m_NextWorkflowNodeID = obj_id;
						}
						if (tmp_wpath_record.m_LoadWorkflowNodeID != null
								&& tmp_wpath_record.m_LoadWorkflowNodeID != 0)
						{
							nodenr_map.TryGetValue (tmp_wpath_record.m_LoadWorkflowNodeID.Value, out obj_id);
							tmp_wpath_record.m_LoadWorkflowNodeID = obj_id;
						}
						if (tmp_wpath_record.m_LinkWorkflowNodeID != null
								&&
								tmp_wpath_record.m_LinkWorkflowNodeID.Value != 0)
						{
							nodenr_map.TryGetValue (tmp_wpath_record.m_LinkWorkflowNodeID.Value, out obj_id);
							tmp_wpath_record.m_LinkWorkflowNodeID = obj_id;
						}
	
						if (!DB.g_db_context.WorkflowPaths.insert_record (tmp_wpath_record, admin_user_id, out p_error_msg))
						{
							return false;
						}
					}
				}

				List<Ctw_ParameterName> param_name_list = DB.g_db_context.ParameterNames.find_list (
												"where INSTR(Name, '@TALNENIX_CT60_WORKFLOW::')", out p_error_msg);
				if (param_name_list == null)
				{
					return false;
				}
				
				foreach (Ctw_ParameterName param_name in param_name_list)
				{
					param_name.m_ID = 0;
					int idx = param_name.m_Name.IndexOf ('@');
					// Parameter names carry the workflow class after '@'; copies are renamed to
					// the new class so the queue has its own job ticket defaults.
					param_name.m_Name = param_name.m_Name.Substring (0, idx) + "@" + new_wflow_record.m_WorkflowClass
								+ "::";
					if (!DB.g_db_context.ParameterNames.insert_ignore_record (param_name, out p_error_msg))
					{
						return false;
					}
				}
			}

			return true;
		}

		/// <summary>
		/// Drop the print queue and thus all its (dependet) data.
		/// This is just a convenience method for construction of user
		/// friendly messages.
		/// The call will also delete any activitity that is live on the queue.
		/// </summary>
		public void delete_queue (int p_logged_on_user_id, out string error_msg)
		{
			delete_queue_nolog_impl (p_logged_on_user_id, out error_msg);
		}

		/// <summary>
		/// Delete the queue as requested and try to remove the folder associated.
		/// </summary>
		private void delete_queue_nolog_impl (int p_logged_on_user_id, out string p_error_msg)
		{
			List<Job_info> job_list = get_queue_job_list (null, false, out p_error_msg);

			if (!string.IsNullOrEmpty (p_error_msg))
			{
				return;
			}

			// A queue with jobs is never deleted; the caller must remove them first.
			if (job_list.Count > 0)
			{
				p_error_msg = Messages.get_message (134850379);
				return;
			}

			/* delete watching job that might be running */
			List<NJM_Job> found_job_list;
			found_job_list = DB.g_db_context.Jobs.find_list(
				"where name =" + DB.db_quote(m_wt_record.m_Name + " job creator"), out p_error_msg);
			
			if (string.IsNullOrEmpty (p_error_msg) && found_job_list.Count > 0)
			{
				foreach (NJM_Job job_record in found_job_list)
				{
					Job_info job_info = Job_info.create_Job_with_no_queue_info(job_record.m_ID, out p_error_msg);
					if (job_info != null)
					{
						if (!job_info.delete_job_root_folder( out p_error_msg))
						{
							Logger.log_error (p_logged_on_user_id, p_error_msg);
							p_error_msg = Messages.get_message (134850435);
						}
						job_info.unplan_works_job (out p_error_msg);
						if (!job_info.delete_from_db(out p_error_msg))
						{
							Logger.log_error (p_logged_on_user_id, p_error_msg);
							p_error_msg = Messages.get_message (134850435);
						}
					}
				}
			}
			
			if (!string.IsNullOrEmpty (p_error_msg))
			{
				return;
			}
			
			if (m_wt_record.m_WorkflowTimerJobID != null && m_wt_record.m_WorkflowTimerJobID != 0)
			{
				Job_info job_info = Job_info.create_Job_with_no_queue_info
					(m_wt_record.m_WorkflowTimerJobID.Value, out string err_msg);
				if (job_info != null)
				{
					job_info.delete_job_no_log (p_logged_on_user_id, out p_error_msg);
				}
			}
			
			if (!string.IsNullOrEmpty (p_error_msg))
			{
				return;
			}
			
			delete_empty_queue( out p_error_msg);
		}
		
		/// <summary>
		/// Similiar to delete_queue() but assumes to run under the control of MDI
		/// and ctuser.conf.
		/// !!! UTILITIES ONLY !!!
		/// If a watched folder was defined this one is deleted including the parent
		/// jobs.
		/// </summary>
		public bool delete_queue_for_melnorel (out string p_error_msg)
		{
			int watching_job_id = 0;		
			
			get_queue_watched_folder (queue_id, out string wf, out watching_job_id, out p_error_msg);

			bool success = delete_empty_queue (out p_error_msg);
			if (success && watching_job_id != 0)
			{
				success = Job_info.delete_edition_and_job (watching_job_id, out p_error_msg);
			}
			
			return success;
		}

		/// <summary>
		/// Similiar to delete_queue() but assume that there are no
		/// Jobs or JobTasks on the watching job. To remove the watching job
		/// use admin_cmd.delete_job (for sys admin console) or
		/// Job_info.delete_edition_and_job (from user defined code).
		/// </summary>
		public bool delete_empty_queue (out string p_error_msg)
		{
			// The prototype workflows that create_queue copies from must not be deleted.
			if (m_wt_record.m_Name == "Press Matcher Workflow"
					&& m_wt_record.m_WorkflowClass == "TALNENIX_CT60_WORKFLOW"
				|| m_wt_record.m_Name == "CT6.0 Proof Workflow"
					&& m_wt_record.m_WorkflowClass == "TALNENIX_CT60_WORKFLOW"
				|| m_wt_record.m_Name == "CT6.0 Proof Job Creator"
					&& m_wt_record.m_WorkflowClass == "TALNENIX_CT60_JOBCREATOR")
			{
				p_error_msg = "Cannot delete predefined workflow";
				return false;
			}

			DB.g_db_context.WorkflowTypes.delete_record (m_wt_record, out p_error_msg);
			if (!string.IsNullOrEmpty (p_error_msg))
			{
				p_error_msg = Messages.get_message (134850379);
				return false;
			}

			/*
			 * This pseudo table is application only
			 */
			List<Ctw_ParameterName> param_name_list;
			{
				string where_cond = "where INSTR(Name, '@" + m_wt_record.m_WorkflowClass + "::')";
				param_name_list = DB.g_db_context.ParameterNames.find_list (where_cond);
			}

			foreach (Ctw_ParameterName param_name in param_name_list)
			{
				DB.g_db_context.ParameterDatas.delete_record_with_where (
					"where TParameterName_ID = " + param_name.m_ID);
			}
			DB.g_db_context.ParameterNames.delete_record_list (param_name_list);

			DB.g_db_context.UserGroups.delete_record_with_where(
				"where id=" + m_wt_record.m_AllowUserGroupID +
				" and internalname=" + DB.db_quote(m_wt_record.m_InternalName));
				
			return true;
		}
		
		/// <summary>
		/// Get the value of watched folder wait time in which the job creator workflow waits for
		/// all files to arrive before creating a job. 
		/// FileStabilitySeconds of workflow node "input" will be checked.
		/// </summary>
		public static bool get_watched_folder_wait_time (out uint p_wf_wait_time, out string p_error_msg)
		{
			p_wf_wait_time = 5;
			
			List<Ctw_WorkflowNode> wn_list = DB.g_db_context.WorkflowNodes.find_list ("WHERE InternalName='input'",
				out p_error_msg);
			if (!string.IsNullOrEmpty (p_error_msg))
			{
				return false;
			}
				
			for (int ni=0 ; ni < wn_list.Count ; ni ++)
			{
				// The result is never below 5 seconds, the starting value.
				p_wf_wait_time = Math.Max (p_wf_wait_time, wn_list[ni].m_FileStabilitySeconds);
			}
			return true;
		}
		
		/// <summary>
		/// To store the new values for wait time for workflow.
		/// </summary>
		/// <param name="p_wf_wait_time">Takes the proposed wait time.</param>
		/// 
		/// <returns>Returns a bool value indicating it's status.</returns>
		public static bool set_watched_folder_wait_time (uint p_wf_wait_time, out string p_error_msg)
		{
			List<Ctw_WorkflowNode> wn_list = DB.g_db_context.WorkflowNodes.find_list ("WHERE InternalName='input'",
				out p_error_msg);
			if (!string.IsNullOrEmpty (p_error_msg))
			{
				return false;
			}

			for (int ni=0 ; ni < wn_list.Count ; ni++)
			{
				if (wn_list[ni].m_FileStabilitySeconds != p_wf_wait_time)
				{
					wn_list [ni].m_FileStabilitySeconds = p_wf_wait_time;
					DB.g_db_context.WorkflowNodes.update_record (wn_list [ni], out p_error_msg);
				}
			}
			return true;
		}
		
		/// <summary>
		/// Get the MaxTaskTotalCounts of the queue's type and node, i.e. workflow and print queue.
		/// </summary>
		public void get_use_max_tasks_total_count (out uint p_max_tasks_total_count_wt, out uint p_max_tasks_total_count_wn)
		{
			p_max_tasks_total_count_wt = 0;
			p_max_tasks_total_count_wn = 0;

			if (m_wt_record.m_MaxTasksTotalCount != null)
			{
				p_max_tasks_total_count_wt = m_wt_record.m_MaxTasksTotalCount.Value;
			}
			if (m_wn_record.m_MaxTasksTotalCount != null)
			{
				p_max_tasks_total_count_wn = m_wn_record.m_MaxTasksTotalCount.Value;
			}
		}
		
		/// <summary>
		/// Set the maximum task total count of the queue.
		/// </summary>
		public void set_use_max_tasks_total_count (uint p_max_tasks_total_count_wt, uint p_max_tasks_total_count_wn,
						out string p_error_msg)
		{
			if (p_max_tasks_total_count_wn == 0)
			{
				m_wn_record.m_MaxTasksTotalCount = null;
			}
			else
			{
				m_wn_record.m_MaxTasksTotalCount = p_max_tasks_total_count_wn;
			}
			DB.g_db_context.WorkflowNodes.update_record (m_wn_record, out p_error_msg);
			
			if (p_max_tasks_total_count_wn > p_max_tasks_total_count_wt)
			{
				/* +2 is a private protocol between ctadmin and CT60PROOFPRINTAGENT */
				m_wt_record.m_MaxTasksTotalCount = p_max_tasks_total_count_wn+2;
				// The workflow type limit is kept two above the node limit when the node's is
				// larger.
				DB.g_db_context.WorkflowTypes.update_record (m_wt_record, out p_error_msg);
			}
			else if (p_max_tasks_total_count_wn == 0)
			{
				m_wt_record.m_MaxTasksTotalCount = null;
				DB.g_db_context.WorkflowTypes.update_record (m_wt_record, out p_error_msg);
			}
		}
		
		/// <summary>
		/// Change the load balancing ID. If any other queue than the selected one supplies
		/// a job whereby the same load balancing ID is set then both queues will be used.
		/// The queue with the fewest active jobs will win.
		/// </summary>
		public bool set_load_balance_id (int p_load_balance_id, out string p_error_msg)
		{
			m_wt_record.m_LoadBalanceID = p_load_balance_id;
			bool success = DB.g_db_context.WorkflowTypes.update_record (m_wt_record, out p_error_msg);
			return success;
		}
	}
}
