/*
 * Pairs a printer database record with the queues a caller may see on it, and offers static
 * helpers that query, add and update printer records through the shared DB.g_db_context.
 * get_printer_list reads printers filtered by device kind and asks Queue_info for each printer's
 * queues under the allowed groups. When groups are given, it drops printers left without queues.
 * The job-list methods build on that list: they gather each selected queue's jobs, chain them
 * lazily and order them with Sort_job_list_comparer. Errors come back through out strings, and
 * several methods return null together with such a message.
 */
namespace MelnoRel.net
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Dorvotro;
    using Dorvotro.ColorTunerWeb;

    public class Printer_info
	{
		/// <summary>
		/// A null m_allowed_groups keeps printers even when no queue is found for them;
		/// m_supported_device_kinds is a comma-separated list of kinds, and null means any kind.
		/// </summary>
		public class Printer_list_options
		{
            public List<Ctw_UserGroupMembership> m_allowed_groups;
            public string m_supported_device_kinds;
		}

        /// <summary>
        /// m_sort_column selects one of the cases 0 to 9 in Sort_job_list_comparer and m_sort_order
        /// multiplies most results; m_may_see_scatter_form only takes effect when a single queue is
        /// requested.
        /// </summary>
        public class Job_list_options
        {
            public bool m_may_see_scatter_form;
            public int m_sort_column;
            public int m_sort_order;
            public Printer_list_options m_printer_list_options;
        }

        public Printer_info(Ctw_Printer p_printer, List<Queue_info> p_queue_info_list)
        {
            m_printer = p_printer;
            m_queue_info_list = p_queue_info_list;
        }

        /// <summary>
        /// p_device_kinds must already be joined as kind','kind with its quotes doubled, because
        /// this method only adds the outer ('...'); get_printer_list prepares it that way. Returns
        /// null with a message when no database context exists.
        /// </summary>
        public static List<Ctw_Printer> get_printer_list_for_device_kind(string p_device_kinds, out string p_error_msg)
        {
            if (DB.g_db_context == null)
            {
                p_error_msg = Messages.get_message(134853610); // not connected to active Database
                return null;
            }

            string where_cond;
            if (!string.IsNullOrEmpty(p_device_kinds))
            {
                where_cond = "WHERE DeviceKind IN ('" + p_device_kinds + "') ORDER BY DisplayName";
            }
            else
            {
                where_cond = "ORDER BY DisplayName";
            }
            return DB.g_db_context.Printers.find_list(where_cond, out p_error_msg);
        }

        public static List<Ctw_Printer> get_printer_list_for_model(string p_model_name, out string p_error_msg)
        {
	        if ( DB.g_db_context == null )
	        {
		        p_error_msg = Messages.get_message( 134853610 ); // not connected to active Database
		        return null;
	        }
        	
	        var where_cond = "WHERE Model=" + DB.db_quote( p_model_name) + " ORDER BY DisplayName";
            return DB.g_db_context.Printers.find_list(where_cond, out p_error_msg);
        }

        /// <summary>
        /// Returns 0 both on failure and when no printer matches, so callers tell them apart by
        /// p_error_msg.
        /// </summary>
        public static int get_num_printers_for_kind(string p_device_kinds, out string p_error_msg)
        {
            List<Ctw_Printer> printer_list = get_printer_list_for_device_kind(p_device_kinds, out p_error_msg);
            if (printer_list == null)
            {
                return 0;
            }
            return printer_list.Count;
        }

        public static List<Printer_info> get_printer_list(Printer_list_options p_options, out string p_error_msg)
        {
	        var printer_list = new List<Printer_info>();
        	
	        string list_of_device_kinds = null;
	        if ( p_options.m_supported_device_kinds != null )
	        {
		        // Example: "printer,fileout" becomes printer','fileout, which
		        // get_printer_list_for_device_kind wraps into IN ('printer','fileout'); single
		        // quotes inside a kind are doubled. An empty string joins to empty and so applies
		        // no kind filter.
		        list_of_device_kinds = string.Join( "','", p_options.m_supported_device_kinds.Split( new[]{','} ).Select( kind => kind.Replace( "'", "''" )));
	        }
        	
	        var db_printer_list = get_printer_list_for_device_kind( list_of_device_kinds, out p_error_msg);
	        if ( !string.IsNullOrEmpty( p_error_msg ))
	        {
		        return null;
	        }

            if (db_printer_list.Count == 0)
	        {
		        return printer_list;
	        }

	        foreach ( var printer in db_printer_list)
	        {
		        var queue_info_list = new List<Queue_info>();

		        // p_error_msg is overwritten for each printer and not checked here, so the caller
		        // sees only the result of the last queue lookup.
		        Queue_info.get_queues_for_printer(printer, p_options.m_allowed_groups, queue_info_list, out p_error_msg);
        	
		        // With a group filter, printers on which no queue was found for those groups are
		        // left out; without one, every printer is kept even with an empty queue list.
		        if (p_options.m_allowed_groups != null && queue_info_list.Count <= 0)
		        {
			        continue;
		        }

		        var printer_info = new Printer_info(printer, queue_info_list);
		        printer_list.Add(printer_info);
	        }

	        return printer_list;
        }

        /// <summary>
        /// No group filter is set, so every printer of the given kinds is visited and each of its
        /// queues is held. p_error_msg ends up holding the outcome of the last hold_queue call, and
        /// earlier failures do not stop the loop.
        /// </summary>
        public static void stop_all_printer_queues( string p_device_kinds, out string p_error_msg)
        {
	        var printer_options = new Printer_list_options();
	        printer_options.m_supported_device_kinds = p_device_kinds;
	        var printer_list = get_printer_list( printer_options, out p_error_msg);

            if (printer_list == null)
            {
                return;
            }

	        foreach ( var printer_info in printer_list)
	        {
		        foreach ( var queue_info in printer_info.m_queue_info_list)
		        {
			        queue_info.hold_queue(out p_error_msg);
		        }
	        }
        }

        public static Printer_info get_printer_by_id(Printer_list_options p_options, int p_printer_id, out string p_error_msg)
        {
	        var where_cond = "WHERE ID=" + p_printer_id;
	        if ( p_options.m_supported_device_kinds != null )
	        {
		        // Builds the same quoted kind list as get_printer_list, inline here, and appends
		        // it to the ID condition.
		        where_cond += " AND DeviceKind IN ('" + string.Join("','", p_options.m_supported_device_kinds.Split( new[] {','}).Select( kind => kind.Replace( "'", "''" )))  + "')";
	        }
        	
	        var db_printer = DB.g_db_context.Printers.find_single( where_cond, out p_error_msg);
	        // Null is returned when no record matches, when a lookup fails, or, further down, when
	        // a group filter leaves no queue on the printer.
	        if ( db_printer == null || !string.IsNullOrEmpty( p_error_msg ))
	        {
		        return null;
	        }
        	
	        var queue_info_list = new List<Queue_info>();
	        Queue_info.get_queues_for_printer(db_printer, p_options.m_allowed_groups, queue_info_list, out p_error_msg);
	        if ( !string.IsNullOrEmpty( p_error_msg ))
	        {
		        return null;
	        }

	        Printer_info printer_info = null;
	        if (p_options.m_allowed_groups != null && queue_info_list.Count <= 0)
	        {
		        // do not add any queues and printer to list
	        }
	        else
	        {
		        printer_info = new Printer_info( db_printer, queue_info_list);
	        }

	        return printer_info;
        }

        public static Ctw_Printer get_printer_record( int p_printer_id, out string p_error_msg)
        {
            return DB.g_db_context.Printers.find_single("WHERE ID=" + p_printer_id, out p_error_msg);
        }

        public static Ctw_Printer get_printer_record_by_name( string p_printer_name, out string p_error_msg)
        {
            return DB.g_db_context.Printers.find_single( "WHERE DeviceName=" + DB.db_quote( p_printer_name), out p_error_msg);
        }

        public static Ctw_Printer get_printer_record_by_display_name(string p_printer_display_name, out string p_error_msg)
        {
            return DB.g_db_context.Printers.find_single("WHERE DisplayName=" + DB.db_quote(p_printer_display_name), out p_error_msg);
        }

        /// <summary>
        /// The record is looked up by DeviceName, not by display name, and only its DisplayName is
        /// changed before the update.
        /// </summary>
        public static bool update_printer_display_name( string p_printer_name, string p_display_name, out string p_error_msg)
        {
	        var printer_rec = get_printer_record_by_name( p_printer_name, out p_error_msg);
	        if ( printer_rec == null )
	        {
		        return false;
	        }

	        printer_rec.m_DisplayName = p_display_name;
	        return DB.g_db_context.Printers.update_record( printer_rec, out p_error_msg);
        }

        public static bool update_printer_model_name(int p_printer_id, string p_model, out string p_error_msg)
        {
	        var printer_rec = get_printer_record( p_printer_id, out p_error_msg);
	        if ( printer_rec == null )
	        {
		        return false;
	        }

            printer_rec.m_Model = p_model;
            return DB.g_db_context.Printers.update_record(printer_rec, out p_error_msg);
        }

        public static bool add_printer(string p_manufacturer, string p_model, string p_device_name, string p_display_name, string p_device_kind,
            out int p_printer_id, out string p_error_msg)
        {
	        p_printer_id = 0;
        	
	        // A printer whose display name already exists is not added: false is returned with
	        // p_printer_id 0 and whatever message the lookup produced.
	        var printer_rec = get_printer_record_by_display_name( p_display_name, out p_error_msg);
	        if ( printer_rec != null )
	        {
		        return false;
	        }

	        printer_rec = new Ctw_Printer();
	        printer_rec.m_Manufacturer = p_manufacturer;
	        printer_rec.m_Model = p_model;
	        printer_rec.m_DeviceName = p_device_name;
	        printer_rec.m_DisplayName = p_display_name;
	        // Kind is matched case-insensitively; any other value leaves m_DeviceKind at the value
	        // a new Ctw_Printer starts with.
	        if ( string.Equals( p_device_kind, "printer", StringComparison.InvariantCultureIgnoreCase ))
	        {
		        printer_rec.m_DeviceKind = Db_printer_device_kind.k_printer;
	        }
	        else if ( string.Equals( p_device_kind, "fileout", StringComparison.InvariantCultureIgnoreCase ))
	        {
		        printer_rec.m_DeviceKind = Db_printer_device_kind.k_fileout;
	        }

            var success = DB.g_db_context.Printers.insert_record(printer_rec, out p_error_msg);
	        if ( success )
	        {
		        p_printer_id = printer_rec.m_ID;	// set by insert_record()
	        }
	        return success;
        }

        public void emergency_stop(out string p_error_msg)
        {
	        emergency_stop_no_log( out p_error_msg);
        }

        /// <summary>
        /// For each queue, finds the workflow node that ties the queue's workflow type to this
        /// printer and sets bit 0 of its m_QueueIsHeld, keeping the other bits. A lookup error
        /// stops the loop and a missing node is skipped. The next lookup overwrites any
        /// update_record error, so only the last queue's error survives.
        /// </summary>
        void emergency_stop_no_log(out string p_error_msg)
        {
	        p_error_msg = null;
        	
	        foreach ( var info in m_queue_info_list)
	        {
		        var wn_rec = DB.g_db_context.WorkflowNodes.find_single("where workflowtypeid=" + info.m_wt_record.m_ID + " and printerid=" + m_printer.m_ID, out p_error_msg);
		        if ( !string.IsNullOrEmpty( p_error_msg ))
		        {
			        break;
		        }
		        if ( wn_rec == null )
		        {
			        continue;
		        }
		        wn_rec.m_QueueIsHeld |= 1;
		        DB.g_db_context.WorkflowNodes.update_record( wn_rec, out p_error_msg);
	        }
        }

		public bool delete_printer(out string p_error_msg)
		{
			var success = delete_printer_no_log( out p_error_msg);
			return success;
		}

		/// <summary>
		/// Refuses deletion while m_queue_info_list holds any queue. p_error_msg stays null on
		/// every path, so a false result carries no message.
		/// </summary>
		bool delete_printer_no_log(out string p_error_msg)
		{
			p_error_msg = null;

            if (m_queue_info_list.Count > 0)
            {
                // cannot be deleted, because queue objects refer to it
                return false;
            }

			var success = DB.g_db_context.Printers.delete_record(m_printer);
			return success;
		}

        /// <summary>
        /// Linear search returning the first queue with the given id, or null.
        /// </summary>
        public Queue_info find_queue_by_id(int p_queue_id)
        {
            foreach (var queue_info in m_queue_info_list)
            {
                if (p_queue_id == queue_info.queue_id)
                {
                    return queue_info;
                }
            }

            return null;
        }

        /// <summary>
        /// Searches printers in list order and returns the first match; the list must not be null.
        /// </summary>
        public static Queue_info find_queue_by_id(List<Printer_info> p_printer_list, int p_queue_id)
        {
            foreach (var printer in p_printer_list)
            {
                var queue_info = printer.find_queue_by_id(p_queue_id);
                if (queue_info != null)
                {
                    return queue_info;
                }
            }

            return null;
        }

        public int id
        {
            get
            {
                return m_printer.m_ID;
            }
        }

        public Db_printer_device_kind device_kind
        {
            get
            {
                return m_printer.m_DeviceKind;
            }
        }

        public string device_name
        {
            get
            {
                return m_printer.m_DeviceName;
            }
        }

        public string display_name
        {
            get
            {
                return m_printer.m_DisplayName;
            }
        }

        /// <summary>
        /// Returns the start time while a calibration is running, meaning it has started and either
        /// has no end time or the end is earlier than the start. Example: start 10:00 with end
        /// 09:00 returns 10:00; start 08:00 with end 09:00 returns null.
        /// </summary>
        public DateTime? is_calibration_active
        {
            get
            {
                if (m_printer.m_CalibrationStartTime == null)
                {
                    return null;
                }
                if (m_printer.m_CalibrationEndTime == null)
                {
                    return m_printer.m_CalibrationStartTime;
                }
                if (m_printer.m_CalibrationStartTime > m_printer.m_CalibrationEndTime)
                {
                    return m_printer.m_CalibrationStartTime;
                };
                return null;
            }
        }

        /// <summary>
        /// Used with OrderByDescending in get_jobs_for_printer_list, so a positive result places x
        /// earlier in the final list.
        /// </summary>
        public class Sort_job_list_comparer : IComparer<Job_info>
        {
            private readonly int m_recentSortColumn;
            private readonly int m_sort_order;

            public Sort_job_list_comparer(int p_sort_column, int p_sort_order)
            {
                m_recentSortColumn = p_sort_column;
                m_sort_order = p_sort_order;
            }

            public int Compare(Job_info x, Job_info y)
            {
                // Reference check only; equal jobs held in distinct objects go through the full
                // comparison.
                if (x == y)
                {
                    return 0;
                }

                var is_special_queue_bound_job_x = x.is_special_queue_bound_job;
                var is_special_queue_bound_job_y = y.is_special_queue_bound_job;
                // Jobs bound to a special queue come first, ahead of every other job. Among
                // themselves they are ordered by printer display name and then workflow node name,
                // and only on a tie does the chosen column decide.
                if (is_special_queue_bound_job_x && is_special_queue_bound_job_y)
                {
                    var cmp = string.Compare(x.m_queue_info.printer_get_display_name(), y.m_queue_info.printer_get_display_name(), StringComparison.InvariantCultureIgnoreCase);
                    if (cmp != 0)
                    {
                        return cmp * m_sort_order;
                    }

                    cmp = string.Compare(x.m_queue_info.m_wn_record.m_Name, y.m_queue_info.m_wn_record.m_Name, StringComparison.InvariantCultureIgnoreCase);
                    if (cmp != 0)
                    {
                        return cmp * m_sort_order;
                    }
                }
                else if (is_special_queue_bound_job_x)
                {
                    return 1;
                }
                else if (is_special_queue_bound_job_y)
                {
                    return -1;
                }

                // Columns other than 0 multiply by m_sort_order: with 1 the descending sort puts
                // larger values first (Z before A, bigger files first), and with -1 the order
                // flips. A column outside 0 to 9 returns 0 for such pairs.
                switch (m_recentSortColumn)
                {
                    // ID order ignores m_sort_order: a larger ID compares lower, so after the
                    // descending sort IDs run in ascending order, e.g. 5 before 7.
                    case 0:
                        if (x.m_job.m_ID > y.m_job.m_ID)
                        {
                            return -1;
                        }
                        if (x.m_job.m_ID < y.m_job.m_ID)
                        {
                            return 1;
                        }
                        break;

                    case 1:
                        {
                            var cmp = string.Compare(x.job_status, y.job_status, StringComparison.InvariantCultureIgnoreCase);
                            if (cmp != 0)
                            {
                                return cmp * m_sort_order;
                            }
                            break;
                        }
                    case 2:
                        {
                            var cmp = string.Compare(x.m_job.m_Name, y.m_job.m_Name, StringComparison.InvariantCultureIgnoreCase);
                            if (cmp != 0)
                            {
                                return cmp * m_sort_order;
                            }
                            break;
                        }
                    case 3:
                        {
                            // Both owner names are resolved on every comparison, so sorting by
                            // owner calls User_info.get_user_name_for_id twice per comparison.
                            var cmp = string.Compare(User_info.get_user_name_for_id(x.job_owner_user_id), User_info.get_user_name_for_id(y.job_owner_user_id), StringComparison.InvariantCultureIgnoreCase);
                            if (cmp != 0)
                            {
                                return cmp * m_sort_order;
                            }
                            break;
                        }
                    case 4:
                        {
                            var cmp = string.Compare(x.job_prio_class, y.job_prio_class, StringComparison.InvariantCultureIgnoreCase);
                            if (cmp != 0)
                            {
                                return cmp * m_sort_order;
                            }
                            break;
                        }
                    case 5:
                        if (JT.get_param_copies_count(x) > JT.get_param_copies_count(y))
                        {
                            return m_sort_order;
                        }
                        if (JT.get_param_copies_count(x) < JT.get_param_copies_count(y))
                        {
                            return -1 * m_sort_order;
                        }
                        break;
                    case 6:
                        if (x.job_file_size > y.job_file_size)
                        {
                            return m_sort_order;
                        }
                        if (x.job_file_size < y.job_file_size)
                        {
                            return -1 * m_sort_order;
                        }
                        break;
                    case 7:
                        {
                            var cmp = string.Compare(x.job_file_type, y.job_file_type, StringComparison.InvariantCultureIgnoreCase);
                            if (cmp != 0)
                            {
                                return cmp * m_sort_order;
                            }
                            break;
                        }
                    case 8:
                        if (x.m_job.m_ModifyTime > y.m_job.m_ModifyTime)
                        {
                            return m_sort_order;
                        }
                        if (x.m_job.m_ModifyTime < y.m_job.m_ModifyTime)
                        {
                            return -1 * m_sort_order;
                        }
                        break;
                    case 9:
                        if (x.job_progress > y.job_progress)
                        {
                            return m_sort_order;
                        }
                        if (x.job_progress < y.job_progress)
                        {
                            return -1 * m_sort_order;
                        }
                        break;
                }

                return 0;
            }
        }

        /// <summary>
        /// Searches every printer the options admit; queue id 0 means no queue filter, so
        /// scatter-form jobs are never requested on this path.
        /// </summary>
        public static IEnumerable<Job_info> search_print_job_list(Job_list_options p_options, string p_search_pattern, out string p_error_msg)
        {
	        var printer_list = get_printer_list( p_options.m_printer_list_options, out p_error_msg);
	        if ( !string.IsNullOrEmpty( p_error_msg ))
	        {
		        return null;
	        }

	        const int p_specific_queue_id = 0;
	        var job_list = get_jobs_for_printer_list(p_options, printer_list, p_search_pattern, p_specific_queue_id, out p_error_msg);

	        return job_list;
        }

        /// <summary>
        /// Lists jobs of one printer without a search pattern, limited to the queue with
        /// p_specific_queue_id unless that id is 0.
        /// </summary>
        public static IEnumerable<Job_info> get_print_job_list(Job_list_options p_options, Printer_info p_printer, int p_specific_queue_id, out string p_error_msg)
        {
            var printer_list = new List<Printer_info>();
            printer_list.Add(p_printer);

            const string p_search_pattern = null;
            var job_list = get_jobs_for_printer_list(p_options, printer_list, p_search_pattern, p_specific_queue_id, out p_error_msg);

            return job_list;
        }

		static IEnumerable<Job_info> get_jobs_for_printer_list( Job_list_options p_options,
            List<Printer_info> p_printer_list, string p_search_pattern, int p_specific_queue_id, out string p_error_msg)
		{
			p_error_msg = null;

			IEnumerable<Job_info> job_list = null;
			var may_see_scatter_form = false;
			// Scatter-form jobs are only considered when a single queue is asked for and the
			// options allow it.
			if ( p_specific_queue_id != 0 && p_options.m_may_see_scatter_form )
			{
				may_see_scatter_form = true;
			} 

			foreach ( var printer_info in p_printer_list)
			{
				for ( var i = 0; i < printer_info.m_queue_info_list.Count; i++ )
				{
					var queue_info = printer_info.m_queue_info_list[ i ];

					if ( p_specific_queue_id != 0 && p_specific_queue_id != queue_info.queue_id )
					{
						continue;
					}

					var may_see_scatter_form_job = false;
					if ( may_see_scatter_form )
					{
						// if it's a scatter queue, then display all jobs, because also jobs are displayed that are detected modified by rip ahead
						may_see_scatter_form_job = queue_info.is_scatter_proof_queue;
			        }

                    // p_error_msg is replaced by each queue's call and not checked, so only the
                    // last queue's message reaches the caller; a null or empty list just skips
                    // that queue.
                    var job_list_in_queue = queue_info.get_queue_job_list(p_search_pattern, may_see_scatter_form_job, out p_error_msg);
					if ( job_list_in_queue == null || job_list_in_queue.Count <= 0 )
					{
						continue;
					}
					if ( job_list == null )
					{
						job_list = job_list_in_queue;
					}
					else
					{
                        // Concat chains lazily, so the per-queue lists are only read when the
                        // result is enumerated.
                        job_list = job_list.Concat(job_list_in_queue);
					}
				}
			}

			if ( job_list != null )
			{
                var comparer = new Sort_job_list_comparer(p_options.m_sort_column, p_options.m_sort_order);
                // OrderByDescending is also deferred: comparisons, including owner name lookups,
                // run when the caller enumerates the result, and each enumeration sorts again.
                job_list = job_list.OrderByDescending(job_info => job_info, comparer);
			}
			else
			{
                // No jobs at all yields an empty list rather than null.
                job_list = new List<Job_info>();
			}
			return job_list;
		}

		#region fields

		/// <summary>
		/// Database record behind the id, name and calibration properties; public, so other code
		/// can read or change it directly.
		/// </summary>
		public Ctw_Printer m_printer;
        /// <summary>
        /// Queues found for this printer under the allowed groups used when it was loaded;
        /// delete_printer refuses while the list is non-empty.
        /// </summary>
        public List<Queue_info> m_queue_info_list;
		#endregion

	}

}
