/*
 * Builds the HTML for a print-job list, in two forms, from a sequence of Job_info records.
 * display_job_table appends a sortable header table and a body table straight into a
 * StringBuilder. display_job_table_new_ui instead fills one MainJobsVm per job with ready-made
 * cell markup. Both read the session state and the optional CURJOBID query value, and both skip
 * and limit rows the same way. Both derive the shown status with the same rules, which
 * ProcessJobStatus holds for the first method and the second repeats inline. The remaining helpers
 * localise state keys, build header cells, softproof links, the copy counter and a hidden printer
 * and queue title label.
 */
using Dorvotro;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Net;
using System.Text;
using System.Web;

namespace MelnoRel.net
{
    public partial class GUI
    {

        /// <summary>
        /// Returns the number of selectable jobs written, counting placeholder rows too, or null
        /// when p_error_msg already holds an error on entry. p_skip and p_limit only take effect
        /// when p_limit is positive; otherwise every valid job gets a full row.
        /// </summary>
        static public int? display_job_table(
            HttpContext p_context,
            IEnumerable<Job_info> p_job_info_list,
            bool p_is_mixed_queue_list,
            int p_skip,
            int p_limit,
            StringBuilder p_html_result,
            ref string p_error_msg)
        {
            // The session state supplies the logged-on user, the privilege flags that add the
            // softproof and certification columns, and the sort state used by the header cells.
            Session_state session_state = Session_state.get_state(p_context, false);

            int current_job_id = 0;

            // An error reported by whoever fetched the job list ends the method before any table
            // is built. The empty JobHeaderSlice and JobScrollSlice divs still keep the same
            // container layout, and the message takes the scroll area's place.
            if (!string.IsNullOrEmpty(p_error_msg))
            {
                session_state.log_error("Unable to get jobs : " + p_error_msg);
                p_html_result.Append("<div id=\"JobHeaderSlice\"></div><div id=\"JobScrollSlice\"><span class=\"txText\">" +
                                     p_error_msg + "</span></div>");
                return null;
            }

            // CURJOBID names the job to mark as active. When it is missing or not a number,
            // TryParse leaves current_job_id at 0, and since rows with job id 0 are dropped later,
            // no row is then marked active.
            NameValueCollection nvcoll = p_context.Request.QueryString;
            if (nvcoll.HasKeys())
            {
                // parsing optional parameter.
                int.TryParse(nvcoll.Get("CURJOBID"), out current_job_id);
            }

            // The fragment has no leading "<" on purpose. Each use writes "<" + emptyImage + "
            // class=... />", which makes a transparent pixel image whose CSS class carries the
            // visible status icon.
            string emptyImage = "img src=\"" + Global.g_img_root + "/img/tpixel.gif\" ";
            // skip_on_demand counts the leading rows still to be turned into placeholders, and
            // limit_on_demand counts the full rows still allowed, with -1 meaning no limit. With
            // p_limit 0 or less, both keep these defaults and every row is rendered in full.
            int skip_on_demand = 0;
            int limit_on_demand = -1;      // negative for no limit
            if (p_limit > 0)
            {
                skip_on_demand = p_skip;
                limit_on_demand = p_limit;
            }

            // This call writes its out value into the ref parameter p_error_msg, so any earlier
            // text there is replaced. The caller sees whatever this lookup reported, not the
            // list-fetch error checked above.
            string job_color = System_info.get_customizing_parameter_by_session("is_joblist_colored",
                                                                                 session_state.m_logged_on_user_id,
                                                                                 out p_error_msg);
            string jobtable_css_class = null;

            if (!string.IsNullOrEmpty(job_color))
            {
                // "1" colours every list. "mixedOnly" colours only lists built from mixed queues.
                // Any other value leaves the class null, and C# string concatenation then adds
                // nothing to the row's class attribute.
                if (job_color == "1" || (job_color == "mixedOnly" && p_is_mixed_queue_list))
                {
                    jobtable_css_class = "uiCustom";
                }
            }

            // Header columns 1 to 9 are sortable and their numbers match the jobColN classes of
            // the body cells. The unnumbered icon column sits between status and name, mirroring
            // the thumbnail cell of each row.
            string header_html_result = "<div id=\"JobHeaderSlice\"><table class=\"jobTable sortable txText\" id=\"jobTableTop\" cellspacing=\"0\">" +
                                        "<tr>" +
                                        get_job_list_table_header(session_state, 1, Messages.get_message(Message.MsgId.JG_HDR_STATUS)) +
                                        "<td class=\"jobColIcon\"></td>" +
                                        get_job_list_table_header(session_state, 2, Messages.get_message(Message.MsgId.JG_HDR_NAME)) +
                                        get_job_list_table_header(session_state, 3, Messages.get_message(Message.MsgId.JG_HDR_USER)) + // user
                                        get_job_list_table_header(session_state, 4, Messages.get_message(Message.MsgId.JG_HDR_PRIORITY)) + // prio
                                        get_job_list_table_header(session_state, 5, Messages.get_message(Message.MsgId.JG_HDR_COPIES)) + // copies
                                        get_job_list_table_header(session_state, 6, Messages.get_message(Message.MsgId.JG_HDR_SIZE)) + // size
                                        get_job_list_table_header(session_state, 7, Messages.get_message(Message.MsgId.JG_HDR_TYPE)) + // type
                                        get_job_list_table_header(session_state, 8, Messages.get_message(Message.MsgId.JG_HDR_LAST_MOD)) + // last_mod
                                        get_job_list_table_header(session_state, 9, Messages.get_message(Message.MsgId.JG_HDR_PROGRESS));
            // Columns 10 and 11 have no sort handler and appear only with the matching privilege.
            // The body rows test the same two flags, so header and body keep the same number of
            // columns.
            if (session_state.m_has_privilege_softproof_edit)
            {
                header_html_result += "<td class=\"jobCol10\">" + Messages.get_message(Message.MsgId.JG_HDR_SOPRO) + "</td>";
            }

            if (session_state.m_has_privilege_certify_edit)
            {
                header_html_result += "<td class=\"jobCol11\">" + Messages.get_message(Message.MsgId.JG_HDR_CERT) + "</td>";
            }

            header_html_result += "</tr></table></div>";
            // The header and the rows live in two separate tables, jobTableTop and jobTable, each
            // in its own div. Column alignment therefore rests only on each row emitting the same
            // jobColN cells, in the same order, as the header.
            p_html_result.Append(header_html_result + "<div id=\"JobScrollSlice\"><table class=\"jobTable txText\" id=\"jobTable\" cellspacing=\"0\">");

            // The same variable is passed by ref to get_job_priority for every row, so whatever
            // that call stores in it carries over from one job to the next.
            List<int> job_priorities = null;
            string empty_label = "";
            string empty_widened_label = "";
            // Placeholder rows put this message in their jobCol6 cell; full rows put the file size
            // there.
            string undeterminded_String = Messages.get_message(Message.MsgId.JG_INVALID_COPYCOUNT);

            int total_job_count = 0;
            // Rows come out in the order the enumerable yields them, and that order is what p_skip
            // and p_limit count against.
            foreach (Job_info print_job_info in p_job_info_list)
            {
                int job_id = print_job_info.id;
                int printer_id = print_job_info.printer_id;
                int queue_id = print_job_info.printer_queue_id;

                // A job missing any of its three ids is logged and dropped. It neither counts
                // toward total_job_count nor uses up a skip or limit slot, because the counters
                // change only further down.
                if (job_id == 0 || queue_id == 0 || printer_id == 0)
                {
                    Logger.trigger_error("one of job(" + job_id + ") queue(" + queue_id + ") printer(" + printer_id + ") is null", 512);
                    continue;
                }

                string job_name = print_job_info.job_name;
                string htmlJobName;
                // A nameless job shows the localised placeholder, unencoded. job_name is
                // overwritten too, so the softproof link below builds its file name from that
                // placeholder.
                if (string.IsNullOrEmpty(job_name))
                {
                    htmlJobName = job_name = Messages.get_message(Message.MsgId.JOB_NONAME);
                }
                else
                {
                    htmlJobName = WebUtility.HtmlEncode(job_name);
                }

                string selectable_css_class = "";

                // Jobs bound to a special queue get no uiSelectable class, are left out of the
                // returned count, and later show scatter-proof data instead of file data. Their
                // copy-count editing and their softproof and certification cells are also
                // suppressed.
                bool b_no_selection = print_job_info.is_special_queue_bound_job;
                if (!b_no_selection)
                {
                    selectable_css_class += "uiSelectable ";
                    total_job_count++;
                }

                // Every row except the active one adds " / " and the softproof-log message to its
                // status tooltip. The active row marked through CURJOBID gets the plain tooltip.
                string softproof_info = " / " + Messages.get_message(Message.MsgId.SOPRO_LOG);

                // Because an unparsed CURJOBID stays 0 and zero ids were skipped, this matches at
                // most the rows whose id equals a real query value.
                if (job_id == current_job_id)
                {
                    selectable_css_class += "objIsActive ";
                    softproof_info = "";
                }

                // make class name for job
                p_html_result.Append("<tr id=\"jobBox_" + job_id + "\" jobid=\"" + job_id +
                                                        "\" queueid=\"" + queue_id +
                                                        "\" printerid=\"" + printer_id +
                                                        "\" name=\"" + htmlJobName + "\" class=\"jobRow objActivatable "
                                                        + selectable_css_class + jobtable_css_class + "\">");
                // The decrement runs for every valid row, so rows 1 to p_skip become placeholders.
                // Example with p_skip 2 and p_limit 3: rows 1 and 2 give skip 1 and 0 and become
                // placeholders. Row 3 gives -1, so it is full and limit drops to 2. Rows 4 and 5
                // are full and limit reaches 0. Row 6 onward is a placeholder again.
                string job_status;

                //we are limiting the number of jobs we are listing, so if skip_on_demand is != 0)
                if (((--skip_on_demand) >= 0) || (limit_on_demand == 0))
                {
                    // we do not want to see the jobs from 0..t_skip_on_demand
                    // do not output the job

                    job_status = "unknown";
                    // A placeholder keeps the row element, its ids and the job name, but shows
                    // status "unknown" and leaves the other cells empty with the "updating" class.
                    // The table therefore still lists every job, while only the requested window
                    // carries full details.
                    p_html_result.Append("<td class=\"jobCol1 uiStatus\"><div class=\"jobStatus job_" + job_status + "\"></div></td>" +
                                         "<td class=\"jobColIcon\"></td>" +
                                         "<td class=\"jobCol2\">" + empty_label + htmlJobName + empty_widened_label + "</td>" +
                                         "<td class=\"jobCol3 updating\"></td>" +
                                         "<td class=\"jobCol4 updating\"></td>" +
                                         "<td class=\"jobCol5 updating\"></td>" +
                                         "<td class=\"jobCol6 updating\">" + undeterminded_String + "</td>" +     // type
                                         "<td class=\"jobCol7 updating\"></td>" +
                                         "<td class=\"jobCol8 updating\"></td>" +
                                         "<td class=\"jobCol9 updating\"></td>");

                    // The optional columns are added here too, so placeholder rows keep the same
                    // cell count as the header.
                    if (session_state.m_has_privilege_softproof_edit)
                    {
                        p_html_result.Append("<td class=\"jobCol10 updating\"></td>");
                    }
                    if (session_state.m_has_privilege_certify_edit)
                    {
                        p_html_result.Append("<td class=\"jobCol11 updating\"></td>");
                    }
                }
                else
                {
                    //limit the number of jobs we are listing
                    if (limit_on_demand > 0)
                    {
                        // The limit only counts down while positive. The no-limit value -1 never
                        // reaches 0, so the placeholder branch never triggers for it.
                        --limit_on_demand;
                    }

                    // The raw job status is adjusted here for scatter-proof results, emergency
                    // stops and finished special-queue waits before it becomes a CSS class and a
                    // tooltip key.
                    job_status = ProcessJobStatus(print_job_info);

                    string softproof_status = print_job_info.job_softproof_status;
                    string certification_status = print_job_info.job_certification_status;
                    int job_progress = print_job_info.job_progress;
                    bool b_is_scatter_queue_member = print_job_info.is_scatter_queue_member;
                    bool b_is_scatter_proof_queue = print_job_info.m_queue_info.is_scatter_proof_queue;

                    // When the list is non-null, its count is what the size column shows for
                    // special-queue jobs.
                    List<int> scp_pending_job_ids = print_job_info.m_queue_info.scatter_proof_pending_job_ids;

                    // open job rows
                    string scatter_status = "";

                    string file_size;
                    string file_type;
                    string status_last_mod;
                    // For special-queue jobs, the size, type and last-modified columns are reused
                    // to show scatter-proof data: how many jobs remain, whether the queue waits
                    // for the client or runs on its own, and the last scatter-proof time.
                    if (b_no_selection)
                    {
                        if (scp_pending_job_ids != null)
                        {
                            // A null pending list shows the indefinite text instead of a count, so
                            // a count of zero shows only when the list exists and is empty.
                            file_size = Utilities.get_counted_label(scp_pending_job_ids.Count, Message.MsgId.JG_SP_REMAINING_SINGULAR, Message.MsgId.JG_SP_REMAINING_PLURAL);
                        }
                        else
                        {
                            file_size = Messages.get_message(Message.MsgId.JG_SP_INDEFINITE);
                        }

                        // The WaitForClient bit of the queue's scatter-proof options selects the
                        // evaluation-mode label. Without that bit, the automatic-mode label is
                        // used.
                        if ((print_job_info.m_queue_info.scatter_proof_options & Dorvotro.Print.PrintJob.SPFlag.WaitForClient) != 0)
                        {
                            file_type = Messages.get_message(Message.MsgId.JG_SP_MODE_EVAL);
                        }
                        else
                        {
                            file_type = Messages.get_message(Message.MsgId.JG_SP_MODE_AUTO);
                        }
                        status_last_mod = print_job_info.last_scatter_proof_time;
                    }
                    else
                    {
                        // The suffix is added both to the status icon's CSS class and to the
                        // tooltip lookup. Membership of a scatter queue wins over the queue itself
                        // being a scatter-proof queue.
                        if (b_is_scatter_queue_member)
                        {
                            scatter_status = "_on_scatter";
                        }
                        else if (b_is_scatter_proof_queue)
                        {
                            scatter_status = "_is_scatter";
                        }

                        // The size is turned into human-readable text and then HTML-encoded like
                        // the other free-text values in the row.
                        ulong file_size_val = print_job_info.job_file_size;
                        if (file_size_val < 0)
                        {
                            file_size = Messages.get_message(Message.MsgId.JG_SP_INDEFINITE);
                        }
                        else
                        {
                            file_size = WebUtility.HtmlEncode(Utilities.convert_to_human_readable(file_size_val));
                        }

                        // Every job-supplied string in this row (type, last modified, user,
                        // priority, priority class) follows the same rule: empty shows the
                        // localised indefinite text, anything else is HTML-encoded.
                        file_type = print_job_info.job_file_type;
                        if (string.IsNullOrEmpty(file_type))
                        {
                            file_type = Messages.get_message(Message.MsgId.JG_SP_INDEFINITE);
                        }
                        else
                        {
                            file_type = WebUtility.HtmlEncode(file_type);
                        }
                        status_last_mod = print_job_info.job_last_mod;
                    }

                    if (string.IsNullOrEmpty(status_last_mod))
                    {
                        status_last_mod = Messages.get_message(Message.MsgId.JG_SP_INDEFINITE);
                    }
                    else
                    {
                        status_last_mod = WebUtility.HtmlEncode(status_last_mod);
                    }
                    // The owner name is looked up by user id on each row and encoded before it is
                    // used as both text and title.
                    string username = WebUtility.HtmlEncode(User_info.get_user_name_for_id(print_job_info.job_owner_user_id));
                    string priority = print_job_info.get_job_priority(ref job_priorities);
                    if (string.IsNullOrEmpty(priority))
                    {
                        priority = Messages.get_message(Message.MsgId.JG_SP_INDEFINITE);
                    }
                    else
                    {
                        priority = WebUtility.HtmlEncode(priority);
                    }
                    string job_prio_class = print_job_info.job_prio_class;
                    if (string.IsNullOrEmpty(job_prio_class))
                    {
                        job_prio_class = Messages.get_message(Message.MsgId.JG_SP_INDEFINITE);
                    }
                    else
                    {
                        job_prio_class = WebUtility.HtmlEncode(job_prio_class);
                    }
                    // The priority class and the priority value share one cell, split by a line
                    // break, for example "high<br/>(3)".
                    priority = job_prio_class + "<br/>(" + priority + ")";

                    // The letter chosen here becomes part of the thumbnail URL: E when
                    // availability is unknown (null), T when a thumbnail can be output, W when it
                    // cannot. The same image handler path serves all three.
                    bool? isThumbnailAvailable = GUI_job_info.get_can_output_job_thumbnail_image(print_job_info, 1);
                    string iststr = "E";
                    if (isThumbnailAvailable != null)
                    {
                        iststr = isThumbnailAvailable.Value ? "T" : "W";
                    }

                    string status_tooltipHint = GUI_job_info.get_job_state_tooltip(job_status, scatter_status);

                    // The jobCol5 cell is left open here so that the copy-counter markup can be
                    // appended inside it before it is closed below.
                    p_html_result.Append(
                        "<td class=\"jobCol1 uiStatus\" title=\"" + status_tooltipHint + softproof_info + "\">" +
                            "<" + emptyImage + " class=\"jobStatus job_" + job_status + scatter_status + "\" /></td>" +
                        "<td class=\"jobColIcon\">" +
                            "<img class=\"jobThumbImage\" src=\"imagehandler.ashx/thumb/" + job_id + "/" + job_id + "." + iststr + ".png\" /></td>" +
                        "<td class=\"jobCol2\" title=\"" + htmlJobName + empty_widened_label + "\">" + empty_label + htmlJobName + empty_widened_label + "</td>" +
                        "<td class=\"jobCol3\" title=\"" + username + "\">" + empty_label + username + empty_widened_label + "</td>" +
                        "<td class=\"jobCol4\">" + priority + "</td>" +
                        "<td class=\"jobCol5\">");

                    // Copy-count editing is offered only to selectable jobs, and only when the job
                    // itself allows it. Special-queue jobs still show their count, without the
                    // plus and minus controls.
                    bool bEnableEdit = false;
                    if (!b_no_selection)
                    {
                        bEnableEdit = JT.get_param_can_copies_count(print_job_info);
                    }
                    int cc_count = JT.get_param_copies_count(print_job_info);
                    p_html_result.Append(show_copy_box(job_id, cc_count, bEnableEdit));

                    // The progress value goes straight into the shared progress-bar helper. Size,
                    // type and last-modified were already resolved or encoded above.
                    p_html_result.Append(
                        "</td>" +
                        "<td class=\"jobCol6\">" + file_size + "</td>" +
                        "<td class=\"jobCol7\">" + file_type + "</td>" +
                        "<td class=\"jobCol8\" title=\"" + status_last_mod + "\">" + status_last_mod + "</td>" +   // job__last_mod
                        "<td class=\"jobCol9\">" + Utilities.get_progress_bar_html(job_progress) + "</td>");

                    // The softproof cell's markup depends on the status. Special-queue jobs get an
                    // empty cell. available, approved, critical and rejected link to the softproof
                    // PDF, and failure links to the log. Any other status shows only the icon.
                    if (session_state.m_has_privilege_softproof_edit)
                    {
                        string html_softproof;
                        string tooltip_sopro = GUI_job_info.get_sopro_state_toolip(softproof_status);
                        html_softproof = "<" + emptyImage + " class=\"soproStatus sopro_" + softproof_status + "\" />";
                        if (b_no_selection)
                        {
                            tooltip_sopro = html_softproof = "";
                        }
                        else if (softproof_status == "available" || softproof_status == "approved" || softproof_status == "critical" || softproof_status == "rejected")
                        {
                            // Linked states add the "open" hint to the tooltip, so the user can
                            // tell the icon is clickable.
                            tooltip_sopro += " " + Messages.get_message(Message.MsgId.JG_OPEN_LINK);
                            html_softproof = "<a " + softproof_anchor_attributes(session_state, job_id, job_name) + ">" + html_softproof + "</a>";
                        }
                        else if (softproof_status == "failure")
                        {
                            // A failed softproof has no PDF to open, so the icon calls the
                            // client's softproof-log function with the job id.
                            html_softproof = "<a href=\"#\" class=\"btnEnabled\" onclick=\"onControlButtonClick(this,'fxnSoftproofLog',{jobid:" + job_id + "})\">" + html_softproof + "</a>";
                        }

                        p_html_result.Append("<td class=\"jobCol10\" title=\"" + tooltip_sopro + "\">" + html_softproof + "</td>");
                    }

                    // The certification cell follows the softproof pattern. waiting, approved,
                    // critical and rejected open the certification log; other statuses show only
                    // the icon; special-queue jobs stay empty.
                    if (session_state.m_has_privilege_certify_edit)
                    {
                        string html_cert;
                        string tooltip_cert = GUI_job_info.get_cert_state_toolip(certification_status);
                        html_cert = "<" + emptyImage + " class=\"certStatus cert_" + certification_status + "\" />";
                        if (b_no_selection)
                        {
                            tooltip_cert = html_cert = "";
                        }
                        else if (certification_status == "waiting" || certification_status == "approved" || certification_status == "critical" || certification_status == "rejected")
                        {
                            tooltip_cert += " " + Messages.get_message(Message.MsgId.JG_OPEN_LINK);
                            html_cert = "<a href=\"#\" class=\"btnEnabled\" onclick=\"onControlButtonClick(this,'fxnCertifcationLog', {jobid:" + job_id + "})\">" + html_cert + "</a>";
                        }

                        p_html_result.Append("<td class=\"jobCol11\" title=\"" + tooltip_cert + "\">" + html_cert + "</td>");
                    }

                    // close job rows
                }

                // Both branches end here, so every valid job, placeholder or full, produces
                // exactly one closed row.
                p_html_result.Append("</tr>");
            }


            // The returned count includes selectable placeholder rows, so it is the total number
            // of selectable jobs in the list, not only the ones rendered in full.
            p_html_result.Append("</table></div>");
            return total_job_count;
        }



        /// <summary>
        /// Same row selection, skipping and status rules as display_job_table, but each job becomes
        /// a MainJobsVm whose properties hold separate td fragments, added to p_result. No header
        /// markup is produced here.
        /// </summary>
        static public int? display_job_table_new_ui(
           HttpContext p_context,
            IEnumerable<Job_info> p_job_info_list,
            bool p_is_mixed_queue_list,
            int p_skip,
            int p_limit,
            List<ViewModel.MainJobsVm> p_result,
            ref string p_error_msg)
        {
            Session_state session_state = Session_state.get_state(p_context, false);

            int current_job_id = 0;
            // On an incoming error, this variant only logs and returns null, adding nothing to
            // p_result.
            if (!string.IsNullOrEmpty(p_error_msg))
            {
                session_state.log_error("Unable to get jobs : " + p_error_msg);
                
                return null;
            }

            NameValueCollection nvcoll = p_context.Request.QueryString;
            if (nvcoll.HasKeys())
            {
                // parsing optional parameter.
                int.TryParse(nvcoll.Get("CURJOBID"), out current_job_id);
            }

            int skip_on_demand = 0;
            int limit_on_demand = -1;      // negative for no limit
            if (p_limit > 0)
            {
                skip_on_demand = p_skip;
                limit_on_demand = p_limit;
            }

            // As in the other method, the out argument replaces whatever p_error_msg held before.
            string jobColored = System_info.get_customizing_parameter_by_session("is_joblist_colored",session_state.m_logged_on_user_id,out p_error_msg);
            string jobtable_css_class = null;

            if (!string.IsNullOrEmpty(jobColored))
            {
                if (jobColored == "1" || (jobColored == "mixedOnly" && p_is_mixed_queue_list))
                {
                    jobtable_css_class = "uiCustom";
                }
            }

            

            // Shared by ref across all rows in this call, exactly as in display_job_table.
            List<int> job_priorities = null;
            string empty_label = "";
            string empty_widened_label = "";

            int total_job_count = 0;
            foreach (Job_info print_job_info in p_job_info_list)
            {
                // A fresh view model is created for each job, but it is added to p_result only
                // after the id check, so dropped jobs leave no entry.
                var result = new MelnoRel.net.ViewModel.MainJobsVm();
                int job_id = print_job_info.id;
                int printer_id = print_job_info.printer_id;
                int queue_id = print_job_info.printer_queue_id;

                if (job_id == 0 || queue_id == 0 || printer_id == 0)
                {
                    Logger.trigger_error("one of job(" + job_id + ") queue(" + queue_id + ") printer(" + printer_id + ") is null", 512);
                    continue;
                }

                string job_name = print_job_info.job_name;
                string htmlJobName;
                if (string.IsNullOrEmpty(job_name))
                {
                    htmlJobName = job_name = Messages.get_message(Message.MsgId.JOB_NONAME);
                }
                else
                {
                    htmlJobName = WebUtility.HtmlEncode(job_name);
                }

                string selectable_css_class = "";

                bool b_no_selection = print_job_info.is_special_queue_bound_job;
                if (!b_no_selection)
                {
                    selectable_css_class += "uiSelectable ";
                    total_job_count++;
                }

                // The active job's checkbox is rendered both checked and disabled; all other rows
                // get a plain checkbox.
                string checkBoxClass = "";
                if (job_id == current_job_id)
                {
                    selectable_css_class += "objIsActive ";
                    checkBoxClass = "checked disabled";
                }


                // Every valid row gets a checkbox cell, placeholder rows included, with an id
                // derived from the row id "jobBox_" plus the job id.
                result.CheckBox = "<td class=\"jobColCheckBox uiStatus\"><input id=checkBox_jobBox_" + job_id+ " onclick=toggleCheckBox(this,event) type='checkbox' "+checkBoxClass+"/>";
                // The placeholder rule matches the other method. Here a placeholder row only gets
                // the checkbox, attributes, classes and the Actions button; status, cells and
                // action menu stay unset.
                string jobStatus;

                //we are limiting the number of jobs we are listing, so if skip_on_demand is != 0)
                if (((--skip_on_demand) >= 0) || (limit_on_demand == 0))
                {
                    // we do not want to see the jobs from 0..t_skip_on_demand
                    // do not output the job

                    jobStatus = "unknown";
                }
                else
                {
                    //limit the number of jobs we are listing
                    if (limit_on_demand > 0)
                    {
                        --limit_on_demand;
                    }

                    // The next steps repeat ProcessJobStatus inline: scatter-proof error or
                    // warning replacing done or warning, aborting for executing jobs with an
                    // emergency stop, and done for special-queue waits with an empty pending list.
                    jobStatus = print_job_info.job_status;

                    string softproof_status = print_job_info.job_softproof_status;
                    string certification_status = print_job_info.job_certification_status;
                    int job_progress = print_job_info.job_progress;
                    bool b_is_scatter_queue_member = print_job_info.is_scatter_queue_member;
                    bool b_is_scatter_proof_queue = print_job_info.m_queue_info.is_scatter_proof_queue;

                    List<int> scp_pending_job_ids = print_job_info.m_queue_info.scatter_proof_pending_job_ids;
                    // open job rows
                    bool scatwaitOrParked = false;
                    if (scp_pending_job_ids != null &&  scp_pending_job_ids.Count > 0)
                    {
                        scatwaitOrParked = true;
                    }
                    // Example: a selectable job reported as "done", on a scatter-proof queue, with
                    // scatter-proof status "warning", is shown as "warning". The same job bound to
                    // the special queue keeps "done".
                    switch (jobStatus)
                    {
                        case "warning":
                        case "done":
                            {
                                if (b_is_scatter_proof_queue || scatwaitOrParked)
                                {
                                    if (!b_no_selection)
                                    {
                                        string scpStatus = print_job_info.job_scatter_proof_status;
                                        if (scpStatus == "error" || scpStatus == "warning")
                                        {
                                            jobStatus = scpStatus;
                                        }
                                    }
                                }
                                break;
                            }
                            case "executing":
                            {
                                // Any positive stop request turns an executing job into "aborting"
                                // for display; zero leaves it as "executing".
                                if (print_job_info.is_emergency_stop_requested > 0)
                                {
                                        jobStatus = "aborting";
                                }
                                break;
                            }
                    }


                    string scatter_status = "";
                    string file_size;
                    string file_type;
                    string status_last_mod;
                    if (b_no_selection)
                    {
                        // Only an existing but empty pending list counts as finished. A null list
                        // leaves the status at "wait".
                        if (jobStatus == "wait" && scp_pending_job_ids != null && scp_pending_job_ids.Count == 0)
                        {
                            jobStatus = "done";
                        }
                        

                        if (scp_pending_job_ids != null)
                        {
                            file_size = Utilities.get_counted_label(scp_pending_job_ids.Count, Message.MsgId.JG_SP_REMAINING_SINGULAR, Message.MsgId.JG_SP_REMAINING_PLURAL);
                        }
                        else
                        {
                            file_size = Messages.get_message(Message.MsgId.JG_SP_INDEFINITE);
                        }

                        if ((print_job_info.m_queue_info.scatter_proof_options & Dorvotro.Print.PrintJob.SPFlag.WaitForClient) != 0)
                        {
                            file_type = Messages.get_message(Message.MsgId.JG_SP_MODE_EVAL);
                        }
                        else
                        {
                            file_type = Messages.get_message(Message.MsgId.JG_SP_MODE_AUTO);
                        }
                        status_last_mod = print_job_info.last_scatter_proof_time;
                    }
                    else
                    {
                        if (b_is_scatter_queue_member)
                        {
                            scatter_status = "_on_scatter";
                        }
                        else if (b_is_scatter_proof_queue)
                        {
                            scatter_status = "_is_scatter";
                        }

                        ulong file_size_val = print_job_info.job_file_size;
                        if (file_size_val < 0)
                        {
                            file_size = Messages.get_message(Message.MsgId.JG_SP_INDEFINITE);
                        }
                        else
                        {
                            file_size = WebUtility.HtmlEncode(Utilities.convert_to_human_readable(file_size_val));
                        }

                        file_type = print_job_info.job_file_type;
                        if (string.IsNullOrEmpty(file_type))
                        {
                            file_type = Messages.get_message(Message.MsgId.JG_SP_INDEFINITE);
                        }
                        else
                        {
                            file_type = WebUtility.HtmlEncode(file_type);
                        }
                        status_last_mod = print_job_info.job_last_mod;
                    }
                    
                    if (string.IsNullOrEmpty(status_last_mod))
                    {
                        status_last_mod = Messages.get_message(Message.MsgId.JG_SP_INDEFINITE);
                    }
                    else
                    {
                        status_last_mod = WebUtility.HtmlEncode(status_last_mod);
                    }
                    string username = WebUtility.HtmlEncode(User_info.get_user_name_for_id(print_job_info.job_owner_user_id));
                    string priority = print_job_info.get_job_priority(ref job_priorities);
                    if (string.IsNullOrEmpty(priority))
                    {
                        priority = Messages.get_message(Message.MsgId.JG_SP_INDEFINITE);
                    }
                    else
                    {
                        priority = WebUtility.HtmlEncode(priority);
                    }
                    string job_prio_class = print_job_info.job_prio_class;
                    if (string.IsNullOrEmpty(job_prio_class))
                    {
                        job_prio_class = Messages.get_message(Message.MsgId.JG_SP_INDEFINITE);
                    }
                    else
                    {
                        job_prio_class = WebUtility.HtmlEncode(job_prio_class);
                    }
                    // Unlike the other method, class and value stay on one line, as in "high (3)",
                    // and the cell is marked nowrap.
                    priority =  job_prio_class +" (" + priority + ")";

                    // Same E, T or W thumbnail letter as in the other method.
                    bool? isThumbnailAvailable = GUI_job_info.get_can_output_job_thumbnail_image(print_job_info, 1);
                    string iststr = "E";
                    if (isThumbnailAvailable != null)
                    {
                        iststr = isThumbnailAvailable.Value ? "T" : "W";
                    }

                    string status_tooltipHint = GUI_job_info.get_job_state_tooltip(jobStatus, scatter_status);
                    // The localised state text is placed inside the status cell, and the whole
                    // cell opens the job log when clicked.
                    string tooltipState = StateLocalisedText(jobStatus);
                    result.Status = "<td  style='padding: 0 1px 0 1px ! important;' class=\"jobCol1 btnEnabled \" title=\"" + status_tooltipHint + "\" "+ "onclick=\"onControlButtonClick(this, 'fxnShowLog', { jobid:"+job_id+"})\">"+"<div style='width=100%' class='jobStatus jobCol1 job_"+ jobStatus+scatter_status+"'>"+ tooltipState+"</div></td>";

                    result.Thumbnail = "<td class=\"jobColIcon\"><img class=\"jobThumbImage\" src=\"imagehandler.ashx/thumb/" + job_id + "/" + job_id + "." + iststr + ".png\" /></td>";
                    // The name span keeps its jobCol2 class inside an unstyled td, so the column
                    // is matched by the span rather than the cell.
                    result.Name = "<td style=\"text-align: left; vertical-align: middle;     word-break: break-all;\"><span class=\"container jobCol2\" >\r\n    <span>" + empty_label + htmlJobName +  empty_widened_label + "</span>\r\n</span></span></td>";

                    result.User = "<td class=\"jobCol3\" title=\"" + username + "\">" + empty_label + username + empty_widened_label + "</td>";


                    result.Prio = "<td class=\"jobCol4\" nowrap>" + priority + "</td>";
                    string copyRes = "<td class=\"jobCol5\">";

                    bool bEnableEdit = false;
                    if (!b_no_selection)
                    {
                        bEnableEdit = JT.get_param_can_copies_count(print_job_info);
                    }
                    int cc_count = JT.get_param_copies_count(print_job_info);
                    // The copy box uses the same editing rule as the other method: editable only
                    // for selectable jobs that allow it.
                    result.Copies = copyRes+show_copy_box(job_id, cc_count, bEnableEdit) +"</td>";


                    result.Size = "<td class=\"jobCol6\" nowrap>" + file_size + "</td>";
                    result.Type = "<td class=\"jobCol7\"><div class='jobCol7'>" + file_type + "</div></td>";
                    result.LastModified = "<td class=\"jobCol8\" nowrap title=\"" + status_last_mod + "\">" + status_last_mod + "</td>"; // job__last_mod
                    result.Progress = "<td class=\"jobCol9\">" + Utilities.get_progress_bar_html(job_progress) + "</td>";



                   

                    

                    // Softproof states are shown as localised text here instead of an icon. The
                    // link rules match the other method, with a bordered box added around linked
                    // states.
                    if (session_state.m_has_privilege_softproof_edit)
                    {
                        string tooltip_sopro = GUI_job_info.get_sopro_state_toolip(softproof_status);

                        string html_softproof = StateLocalisedText(softproof_status);
                        if (b_no_selection)
                        {
                            tooltip_sopro = html_softproof = "";
                        }
                        else if (softproof_status == "available"  || softproof_status=="approved"||softproof_status=="critical" || softproof_status == "rejected")
                        {
                            tooltip_sopro += " " + Messages.get_message(Message.MsgId.JG_OPEN_LINK);
                            html_softproof = "<div style=\"border:1px solid \" class=\"sopro_"+softproof_status+"\" ><a class=\"sopro_"+softproof_status+"\" "+softproof_anchor_attributes(session_state, job_id, job_name) + ">" + html_softproof + "</a></div>";
                        }
                        else if (softproof_status == "failure")
                        {
                            // A failed softproof again opens the softproof log rather than a
                            // document.
                            html_softproof = "<a style=\"border:1px solid \" class=\"sopro_" + softproof_status + "\"   href=\"#\" class=\"btnEnabled\" onclick=\"onControlButtonClick(this,'fxnSoftproofLog',{jobid:"+ job_id+"})\">" + html_softproof + "</a>";
                        }

                        result.Softproof = "<td class=\"jobCol10\" title=\"" + tooltip_sopro + "\"><div class='jobCol10'>" + html_softproof + "</div></td>";
                    }

                    // Certification follows the same text-instead-of-icon pattern, with the linked
                    // states opening the certification log.
                    if (session_state.m_has_privilege_certify_edit)
                    {
                        string tooltip_cert = GUI_job_info.get_cert_state_toolip(certification_status);
                        string html_cert = StateLocalisedText(certification_status);
                        if (b_no_selection)
                        {
                            tooltip_cert = html_cert = "";
                        }
                        else if(certification_status=="waiting"|| certification_status == "approved" || certification_status == "critical" || certification_status == "rejected")
                        {
                            tooltip_cert += " " + Messages.get_message(Message.MsgId.JG_OPEN_LINK);
                            html_cert = "<div style=\"border:1px solid \" class=\"cert_" + certification_status + "\" " +"><a href=\"#\" class=\"btnEnabled certStatus displayInline cert_" +certification_status+"\" onclick=\"onControlButtonClick(this,'fxnCertifcationLog', {jobid:" + job_id + "})\">" + html_cert + "</a></div>";
                        }

                        result.Certified = "<td class=\"jobCol11 \" title=\"" + tooltip_cert + "\"><div class='jobCol11'>" + html_cert + "</div></td>";

                    }

                    // The dropdown is built only for fully rendered rows. Each entry is an empty
                    // div whose title carries the localised label and whose click calls the
                    // matching client function.
                    string actionMenu = "<div class=\"dropdown\">\r\n  <button class=\"dropbtn\">...</button>\r\n  <div class=\"dropdown-content\">\r\n    ";
                    {
                        if (session_state.m_is_super_user_context || session_state.m_has_privilege_job_control)
                        {
                            // Repeat needs super-user context or job-control privilege.
                            // Global.g_use_ct_msgs picks which of two message sets supplies its
                            // label.
                            actionMenu += "<div class=\"menubuttons jqpContextFunc \" id=\"btnRepeat\" onclick=\"onControlButtonClick(this, 'fxnRepeat');\"  title=" + Messages.get_message(Global.g_use_ct_msgs ? Message.MsgId.JCS_REPEAT_CT : Message.MsgId.JCS_REPEAT_ADMIN) + "></div>";
                        }



                        // Print-now is offered only for special-queue jobs, and only to super
                        // users or holders of the scatter-proof edit privilege.
                        if (b_no_selection) // special queue
                        {
                            if (session_state.m_is_super_user_context || session_state.m_has_privilege_scatterproof_edit)
                            {
                                actionMenu += "<div class=\"menubuttons jqpContextFunc\" id=\"btnPrintNow\" onclick=\"onControlButtonClick(this, 'fxnPrintNow');\"  title=" + Messages.get_message(Message.MsgId.JPQ_BTN_PRINTNOW) + "></div>";
                            }
                        }

                        // Delete is offered to super users, labelled as deleting any user's job,
                        // and to holders of the delete privilege, labelled as deleting their own
                        // jobs.
                        if (session_state.m_is_super_user_context || session_state.m_has_privilege_job_delete)
                        {
                            string titleString = "";
                            if (session_state.m_is_super_user_context)
                            {
                                if (Global.g_use_ct_msgs)
                                {
                                    titleString = Messages.get_message(Message.MsgId.JCS_DEL_ANY_USER_CT);
                                }
                                else
                                {
                                    titleString = Messages.get_message(Message.MsgId.JCS_DEL_ANY_USER_ADMIN);
                                }
                            }
                            else
                            {
                                titleString = Messages.get_message(Message.MsgId.JCS_DEL_OWN_JOBS);
                            }
                            actionMenu += "<div class=\"menubuttons jqpContextFunc btnEnabled\" id=\"btnDelete\" onclick=\"onControlButtonClick(this, 'fxnDelete');\" title=" + titleString + "></div>";
                        }

                        // The priority up and down entries carry no privilege check and are added
                        // to every full row's menu.
                        actionMenu += "<div class=\"menubuttons jqpContextFunc btnEnabled\" id=\"btnIncPrio\"  onclick=\"onControlButtonClick(this, 'fxnIncPrio');\" title=" + Messages.get_message(Message.MsgId.JCS_INC_PRIO) + "></div>";


                        actionMenu += "<div class=\"menubuttons jqpContextFunc btnEnabled\" id=\"btnDecPrio\" onclick=\"onControlButtonClick(this, 'fxnDecPrio');\" title=" + Messages.get_message(Message.MsgId.JCS_DEC_PRIO) + "></div>";


                        actionMenu += "</div>\r\n</div>";

                        result.ActionMenu = actionMenu;
                    }
                    // close job rows
                }

                


                // These attributes and classes are set for placeholder and full rows alike, so the
                // client gets the same row identity the old table wrote as tr attributes. A null
                // CSS class from the colour setting stays null here.
                result.IdAttribute = "jobBox_" + print_job_info.id;
                result.JobIdAttribute = job_id.ToString();
                result.QueueIdAttribute = queue_id.ToString();
                result.PrinterIdAttribute = printer_id.ToString();
                result.NameAttribute = htmlJobName;
                result.ClassName1 ="jobRow";
                result.ClassName2 ="objActivatable";
                result.ClassName3 = selectable_css_class;
                result.ClassName4 = jobtable_css_class;

                // The Actions button's id and its argument both derive from IdAttribute, for
                // example jobBox_42click for job 42.
                result.ActionItems = "<td ><button  class='Actions' id='" + result.IdAttribute + "click' onclick=\"actionMenuFunc(" + result.IdAttribute + "click)\">Actions</button></td>";
                p_result.Add(result);
            }


            
            // As in the other method, the count covers all selectable jobs, not only those
            // rendered in full.
            return total_job_count;
        }

        /// <summary>
        /// Maps job, softproof and certification state keys to localised labels for display.
        /// </summary>
        static public string StateLocalisedText(string status) {
            switch (status)
            {
                case "none": return Messages.get_message(Message.MsgId.JOB_STATE_NONE);
                    case "aborting": return Messages.get_message(Message.MsgId.JOB_STATE_ABORTING);
                case "approved": return Messages.get_message(Message.MsgId.JOB_STATE_CERT_APPROVED);
                case "available": return Messages.get_message(Message.MsgId.JG_SP_AVAILABLE);
                case "creating": return Messages.get_message(Message.MsgId.CREATING);
                case "critical": return Messages.get_message(Message.MsgId.JOB_STATE_CERT_CRITICAL);
                case "done": return Messages.get_message(Message.MsgId.JOB_STATE_DONE);
                case "error": return Messages.get_message(Message.MsgId.JOB_STATE_ERROR);
                case "executing": return Messages.get_message(Message.MsgId.JOB_STATE_EXECUTING);
                case "hold": return Messages.get_message(Message.MsgId.JOB_STATE_INACTIVE);
                case "rejected": return Messages.get_message(Message.MsgId.JOB_STATE_CERT_REJECTED);
                // "wait" and "waiting" both show the queued label, and "hold" shows the inactive
                // label.
                case "wait": case "waiting": return Messages.get_message(Message.MsgId.JOB_STATE_QUEUED);
                case "warning": return Messages.get_message(Message.MsgId.JOB_STATE_WARNING);
                case "unknown": return Messages.get_message(Message.MsgId.UNKOWN);
                // Unmapped keys come back unchanged, so a new state shows its raw key rather than
                // an empty cell.
                default:
                    return status;
            }
        }
        /// <summary>
        /// Computes the status shown for a job from its raw status, its queue's scatter-proof data
        /// and its emergency-stop request. display_job_table uses it, and display_job_table_new_ui
        /// repeats the same rules inline.
        /// </summary>
        static public string ProcessJobStatus(Job_info print_job_info)
        {
            string job_status = print_job_info.job_status;
            bool b_is_scatter_proof_queue = print_job_info.m_queue_info.is_scatter_proof_queue;
            List<int> scp_pending_job_ids = print_job_info.m_queue_info.scatter_proof_pending_job_ids;

            // open job rows
            bool scatwaitOrParked = false;
            // A non-empty pending list makes a done or warning job take its scatter-proof result,
            // even when the queue is not itself a scatter-proof queue.
            if (scp_pending_job_ids != null && scp_pending_job_ids.Count > 0)
            {
                scatwaitOrParked = true;
            }

            bool b_no_selection = print_job_info.is_special_queue_bound_job;
            // Only warning, done and executing are adjusted here; every other status passes
            // through to the final wait check unchanged.
            switch (job_status)
            {
                case "warning":
                case "done":
                    {
                        if (b_is_scatter_proof_queue || scatwaitOrParked)
                        {
                            if (!b_no_selection)
                            {
                                string scatterStatus = print_job_info.job_scatter_proof_status;
                                if (scatterStatus == "error" || scatterStatus == "warning")
                                {
                                    job_status = scatterStatus;
                                }
                            }
                        }
                        break;
                    }
                case "executing":
                    {
                        if (print_job_info.is_emergency_stop_requested > 0)
                        {
                            job_status = "aborting";
                        }
                        break;
                    }
            }

            // Example: a special-queue job in "wait" whose pending list exists with 0 entries
            // returns "done"; with a null list it stays "wait". This runs after the switch and
            // only ever sees "wait", which the switch never changes.
            if (b_no_selection && job_status == "wait")
            {
                if (scp_pending_job_ids != null && scp_pending_job_ids.Count == 0)
                {
                    job_status = "done";
                }
            }

            return job_status;
        }

        /// <summary>
        /// Produces a hidden label with the printer name, and optionally the queue name and a job
        /// count, each in its own span. The printer and queue names are HTML-encoded.
        /// </summary>
        static public string echo_real_printerlabel(string p_printer_name, string p_queue_name, bool p_is_running, int? p_job_count)
        {
            string real_printerLabel = "<div id=\"real_printerLabel\" style=\"display:none;\""
                + (p_is_running ? " class=\"queue_Running\"" : "") + ">"
                + "<span class=\"JoblistTitlePrinterName\">" + WebUtility.HtmlEncode(p_printer_name) + "</span>";

            // The queue part and its " - " separator appear only for a non-empty queue name.
            if (!string.IsNullOrEmpty(p_queue_name))
            {
                real_printerLabel += " - <span class=\"JoblistTitleQueueName\">" + WebUtility.HtmlEncode(p_queue_name) + "</span>";
            }

            // A null count leaves out both count spans, including the empty uiSelectInfo span.
            if (p_job_count != null)
            {
                real_printerLabel += " - <span class=\"JoblistTitleCountInfo\">" + Utilities.get_counted_label(p_job_count.Value, Message.MsgId.JG_COM_JOBS, Message.MsgId.JG_COM_SELECTED) + "</span><span class=\"JoblistTitleCountInfo\" id=\"uiSelectInfo\"></span>";
            }

            real_printerLabel += "</div>";

            return real_printerLabel;
        }

        /// <summary>
        /// Builds one clickable sortable header cell. The tooltip comes from the session's current
        /// sort option, and the link gets the "sorted" class only when this column is the most
        /// recently sorted one.
        /// </summary>
        static private string get_job_list_table_header(Session_state p_session_state, int p_column_number, string p_text)
        {
            int recent_column = p_session_state.m_recent_sort_column;
            string sort_tooltip = sorting_joblist_tooltip(p_session_state.m_current_sort_option, p_column_number, recent_column);

            // The column number serves both as the jobColN class and as the argument to
            // sorterHandler, so header and body cells share the same numbering.
            return "<td class=\"jobCol" + p_column_number + "\" title=\"" + sort_tooltip + "\"" +
                                         " onclick=\"sorterHandler(this," + p_column_number + ");\">" +
                    "<a href=\"#\"" + (recent_column == p_column_number ? " class=\"sorted\">" : ">") + p_text + "</a>" +
                  "</td>";
        }

        /// <summary>
        /// Builds attributes for a link that opens the job's softproof PDF in a new window. The job
        /// name is URL-encoded into the file name, and the session rebuild query string is appended
        /// so the image handler can restore the session.
        /// </summary>
        public static string softproof_anchor_attributes(Session_state p_session_state, int p_job_id, string p_job_name)
        {
            return "href=\"imagehandler.ashx/softproof/" + p_job_id + "/" + Dorvotro.Basics.url_encode(p_job_name) + ".softproof.pdf?" + p_session_state.get_query_string_for_session_rebuild() + "\" target=\"_blank\"";
        }

        /// <summary>
        /// Display the copy counter of a job.
        /// </summary>
        /// <param name="p_job_id">job_id</param>
        /// <param name="p_cc_count">number of copies</param>
        /// <param name="p_enable_edit">enable the edit buttons</param>
        public static string show_copy_box(int p_job_id, int p_cc_count, bool p_enable_edit)
        {
            // A setting in Global.g_is_new_ui takes precedence; only when it is null is
            // is_new_ui_active consulted.
            bool? is_new_ui = (Global.g_is_new_ui != null ? Global.g_is_new_ui : is_new_ui_active());
            if (is_new_ui.Value)
            {
                // Both layouts share the copycounter_id div and the changeCopyCount calls with
                // "inc" or "dec" and the job id. In the new UI the plus and minus controls show
                // "+" and "-" as text.
                string res_new_ui = "<div class='copycounter_id'>" + p_cc_count;
                if (p_enable_edit)
                {
                    res_new_ui += "<div class='copy_plus'  onclick='changeCopyCount(\"inc\",this.parentNode," + p_job_id + ");'>+</div>" +
                        "<div class='copy_minus' onclick='changeCopyCount(\"dec\",this.parentNode," + p_job_id + ");'>-</div>";
                }
                res_new_ui += "</div>";

                return res_new_ui;
            }

            // In the classic layout the plus and minus divs are empty, so their look comes only
            // from the copy_plus and copy_minus classes.
            string res = "<div class='copycounter_id'>" + p_cc_count;
            if (p_enable_edit)
            {
                res += "<div class='copy_plus'  onclick='changeCopyCount(\"inc\",this.parentNode," + p_job_id + ");'></div>" +
                    "<div class='copy_minus' onclick='changeCopyCount(\"dec\",this.parentNode," + p_job_id + ");'></div>";
            }
            res += "</div>";

            return res;
        }
    }
}
