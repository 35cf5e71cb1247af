/*
 * Serves the front end's asynchronous query-string requests. ProcessRequest reads REQTYPE and
 * hands the request to one private method per type. Most of these methods parse the printer, queue
 * and job ids (CURPRIID, CURQUEID, CURJOBID), load the matching records and return an HTML
 * fragment. That fragment is often followed by a script that refreshes the control buttons from
 * the JSON built in get_fxn_properties. When the new UI is active, the printerjobs, queuejobs,
 * doSearch and jobdetails requests build view models instead, which are serialized to JSON. State
 * that must outlive one request lives in Session_state: tree expansion, sort options, custom queue
 * CSS and reload page numbers.
 */
namespace MelnoRel.net
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.IO;
    using System.Linq;
    using System.Text;
    using System.Web;
    using System.Web.SessionState;
    using System.Net;

    using MelnoRel.net.ViewModel;

    /// <summary>
    /// The handler has no fields, so everything that must survive between requests is kept in
    /// Session_state or in Global. IRequiresSessionState makes ASP.NET load and lock the session
    /// for each request, which the session reads and writes below rely on.
    /// </summary>
    public class async : IHttpHandler, IRequiresSessionState
    {
        /// <summary>
        /// Each request goes through the same steps. It loads the session and sets the message
        /// language, then applies an optional SORTBYCOL change. Next it dispatches on REQTYPE and
        /// turns caching off. Last it writes either the JSON of a view model or the HTML string.
        /// Every REQTYPE that has no case, and every case that leaves html null, ends in the
        /// plain-text placeholder at the bottom.
        /// </summary>
        public void ProcessRequest(HttpContext p_context)
        {
            // The Session_state obtained here is passed to every handler method below. Privileges,
            // the logged-on user and all per-user view state are read from it and written back to
            // it.
            Session_state session_state = Session_state.get_state(p_context, false);

            // Reading duplicated query parameter names (e.g. SORTBYCOL) is a piece of cake. If you want to determine
            // if there was a duplicate you need to process the raw query string using HttpUtility.ParseQueryString().
            var query_parameters = p_context.Request.QueryString;

            // get the request type and read remaining request params
            string s_request_type = query_parameters.Get("REQTYPE");

            // This must run before any handler calls get_message, so that every text put together
            // in this request comes from the session's language.
            Dorvotro.Messages.set_language(session_state.m_gldmsg_lang_code);

            // html stays null for the save requests, for the no-op request types, for an unknown
            // REQTYPE and for every new-UI branch. The output code below tells these cases apart.
            string html = null;

            // check if it is allowed to sort the job list.
            if (!string.IsNullOrEmpty(query_parameters.Get("SORTBYCOL"))) {
                // When SORTBYCOL is not numeric, TryParse leaves 0, and that 0 is still looked up,
                // stored in the session and passed on.
                int sort_by_col;
                int.TryParse(query_parameters.Get("SORTBYCOL"), out sort_by_col);
                var sort_method = GUI.get_job_list_sort_method(sort_by_col);
                // store the sorting method in the session
                session_state.m_recent_sort_column = sort_by_col;
                // This update runs before the dispatch. A list request that carries SORTBYCOL is
                // therefore handled only after the session's sort option has been changed.
                GUI.ct_sortable_build_sort_option(session_state.m_current_sort_option, sort_method);

            }

            // models starts as an empty list, so a new-UI list request that never assigns it
            // serializes as "[]". show_queue_jobs_for_new_ui can replace it with null, which
            // serializes as "null".
            List<MainJobsVm> models = new List<MainJobsVm>();
            // infoVm remains null when show_job_details_for_new_ui is not called or returns null.
            // In that case the JSON body is the literal null.
            InfoVm infoVm = null;

            // A null or unrecognised REQTYPE matches no case and leaves html null.
            switch (s_request_type) {
                case "rebuildQueueView":
                    html = rebuild_queue_view(p_context, session_state);
                    break;
                case "setSelectedObject":
                    html = set_selected_object(p_context, session_state);
                    break;
                case "printerjobs":
                    // The ?? uses Global.g_is_new_ui whenever that flag has a value and asks
                    // GUI.is_new_ui_active() only when it is null. The break inside the if skips
                    // the HTML path of this case.
                    if (Global.g_is_new_ui ?? GUI.is_new_ui_active()) {
                        models = show_printer_jobs_for_new_ui(p_context, session_state);
                        break;
                    }
                    html = show_printer_jobs(p_context, session_state);
                    break;
                case "queuejobs":
                    if (Global.g_is_new_ui ?? GUI.is_new_ui_active()) {
                        models = show_queue_jobs_for_new_ui(p_context, session_state);
                        break;
                    }
                    html = show_queue_jobs(p_context, session_state);
                    break;
                case "jobdetails":
                    if (Global.g_is_new_ui ?? GUI.is_new_ui_active()) {
                        infoVm = show_job_details_for_new_ui(p_context, session_state);
                        break;
                    }
                    html = show_job_details(p_context, session_state);
                    break;
                case "getJQPContextMenu":
                    html = get_jqp_context_menu(p_context, session_state);
                    break;
                case "getWindowContent":
                    html = get_window_content(p_context, session_state);
                    break;
                case "setCustomizingParameter":
                    html = set_customizing_parameter(p_context, session_state);
                    break;
                case "changeCopyCount":
                    html = change_copy_count(p_context, session_state);
                    break;
                case "doJQPContextFunc":
                    html = do_jqp_context_func(p_context, session_state);
                    break;
                case "getUm2UserView":
                    html = get_um2_user_view(p_context, session_state);
                    break;
                case "um2NewUser":
                    html = get_um2_new_user(p_context, session_state);
                    break;
                case "um2EditUser":
                    html = get_um2_edit_user(p_context, session_state);
                    break;
                case "um2EditUserQ":
                    html = get_um2_edit_user_queue(p_context, session_state);
                    break;
                case "jobMethod":
                    html = do_rpc_job_method(p_context, session_state);
                    break;
                case "doSearch":
                    if (Global.g_is_new_ui ?? GUI.is_new_ui_active()) {
                        models = search_for_jobs_for_new_ui(p_context, session_state);
                        break;
                    }
                    html = search_for_jobs(p_context, session_state);
                    break;
                case "getQueuesForPrinter":
                    html = get_queues_for_printer(p_context, session_state);
                    break;
                case "getParamsForQueue":
                    html = get_params_for_queue(p_context, session_state);
                    break;
                case "alljobs":
                    html = show_all_jobs(p_context, session_state);
                    break;
                case "nojobs":
                    html = show_no_jobs(p_context, session_state);
                    break;
                case "um2DeleteUser":
                    html = get_um2_delete_user(p_context, session_state);
                    break;
                case "deleteUser":
                    html = do_rpc_delete_user(p_context, session_state);
                    break;
                case "saveUIElements":
                    save_UI_informations(p_context, session_state);
                    break;
                case "savePJEElements":
                    save_PJE_informations(p_context, session_state);
                    break;
                // These three request types are accepted but do nothing here. The response then
                // falls through to the placeholder text.
                case "queueMethod":
                case "setSortCriteria":
                case "setTuningParameter":
                    break;
            }

            // remove/disable caching.
            p_context.Response.Cache.SetCacheability(HttpCacheability.NoCache);

            // The JSON path is taken for the same three request types that filled models in the
            // switch, and under the same new-UI test. The two conditions must stay in step.
            if ( (Global.g_is_new_ui ?? GUI.is_new_ui_active())
                 && (s_request_type == "queuejobs" || 
                    s_request_type == "printerjobs" || s_request_type == "doSearch")) {
                // MaxJsonLength is raised above JavaScriptSerializer's default. Without it, a
                // large job list makes Serialize throw InvalidOperationException instead of
                // returning text.
                string res = (new System.Web.Script.Serialization.JavaScriptSerializer { MaxJsonLength = 104857600 }).Serialize(models);
                p_context.Response.Write(res);
            }
            else if( (Global.g_is_new_ui ?? GUI.is_new_ui_active())
                    &&  s_request_type == "jobdetails") {
                // On this path infoVm may be null, for example when REQPARAM1 is "init", and the
                // client then receives the JSON literal null.
                string res = (new System.Web.Script.Serialization.JavaScriptSerializer { MaxJsonLength = 104857600 }).Serialize(infoVm);
                p_context.Response.Write(res);
            }
            else {
                // Only a null html leads to the text/plain placeholder. Methods that return ""
                // produce an empty body that keeps the default content type.
                if (html == null) {
                    p_context.Response.ContentType = "text/plain";
                    p_context.Response.Write("Hello World");
                }
                else {
                    p_context.Response.Write(html);
                }
            }

        }

        /// <summary>
        /// Builds the HTML of the printer/queue tree that the queue view polls. There is one
        /// printerBoxWrapper per printer, showing its pending/total job counts. Queue boxes are
        /// drawn only for printers marked as expanded in the session. A style script is added when
        /// the queues' custom colours have changed since the last rebuild.
        /// </summary>
        private string rebuild_queue_view(HttpContext p_context, Session_state p_session_state)
        {
            string html = "";

            // check state for job list, printer box tree expansion state, object border highlight state
            // and keep the state for tree expansion and current selection object in printer / queue / job table
            #region get query paramaters
            NameValueCollection query_parameters = p_context.Request.QueryString;

            // REQPARAM1 selects the action: "init" and "refresh" only redraw, while
            // "expandPrinter" and "collapsePrinter" change the expansion state. REQPARAM2 may
            // carry the printer id for those two actions.
            string s_req_param1 = query_parameters.Get("REQPARAM1");
            string s_req_param2 = query_parameters.Get("REQPARAM2");

            // A missing or non-numeric id parses to 0. For all three ids, 0 means that nothing of
            // that kind is selected.
            int cur_job_id = 0; // db id
            int.TryParse(query_parameters.Get("CURJOBID"), out cur_job_id);
            int cur_queue_id = 0; // db id
            int.TryParse(query_parameters.Get("CURQUEID"), out cur_queue_id);
            int cur_printer_id = 0; // db id
            int.TryParse(query_parameters.Get("CURPRIID"), out cur_printer_id);


            // target_printer_id ends up non-zero only when a printer has actually changed state in
            // this request. It later adds the animateBegin class to that printer's queue
            // container.
            int target_printer_id = 0;
            switch (s_req_param1) {
                case "init":
                case "refresh":
                    break;
                case "expandPrinter":

                    //if printer id exist, use it
                    if (!int.TryParse(s_req_param2, out target_printer_id))
                        target_printer_id = cur_printer_id;

                    //select kind of action
                    if (target_printer_id != 0) {  //if printer Id is 0, should be skip
                        bool expanded_printer = false;
                        p_session_state.m_q_view_device_expanded.TryGetValue(target_printer_id, out expanded_printer);
                        // Expanding a printer that is already expanded changes nothing in the
                        // session. The target is only cleared, so no animation is triggered.
                        if (expanded_printer == true) { //if target printer expanded, then becase collapsed, initiallize
                            target_printer_id = 0;
                            break;
                        }

                        // Expansion is stored per printer id in the session dictionary. Every
                        // later rebuild in this session therefore keeps the printer open until a
                        // collapsePrinter request sets it to false.
                        p_session_state.m_q_view_device_expanded[target_printer_id] = true;
                    }
                    break;

                case "collapsePrinter":

                  //if printer id exist, use it
                    if (!int.TryParse(s_req_param2, out target_printer_id))
                        target_printer_id = cur_printer_id;

                    //select kind of action (but came as expand mistakenly!)
                    if (target_printer_id != 0) {  //if printer Id is 0, should be skip
                        bool expanded_printer = false;
                        p_session_state.m_q_view_device_expanded.TryGetValue(target_printer_id, out expanded_printer);
                        // Only a printer that is currently expanded is switched to false and keeps
                        // its id as target, so its container animates. A printer that is already
                        // collapsed or unknown just clears the target.
                        if (expanded_printer == true) {
                            p_session_state.m_q_view_device_expanded[target_printer_id] = false;
                        }
                        else { //if target printer collapsed, what else we can do in target printer?
                            target_printer_id = 0;
                        }
                    }
                    break;
            }
            #endregion

            #region display selection on each printer, queue box

            string error = null;
            // This flag controls whether calibration status and master-hold markers are shown.
            // Superusers and users with queue-control privilege both qualify.
            bool has_scatterproof_edit = p_session_state.m_is_super_user_context || p_session_state.m_has_privilege_queue_control;
            // The same error variable receives the output of both calls. The test below therefore
            // sees only what get_printer_list reported.
            List<Printer_info> printer_list = Printer_info.get_printer_list(p_session_state.get_printer_list_options(out error), out error);
            // An empty or missing list yields a single placeholder box with a catalog message. An
            // error is logged only when one was reported, so a plainly empty list is not logged.
            if (printer_list == null || printer_list.Count == 0) {
                html =
                    "<div class=\"printerBoxWrapper\">" +
                    "<div class=\"printerBox\"><span style=\"background-color:#e2e6ef;position:absolute;left:0px;right:0px;padding-left:5px;padding-top:5px;\" class=\"txSubhead\">" +
                    Dorvotro.Messages.get_message(Global.g_use_ct_msgs ? 134853634 : 134853642) + "</span></div>" +
                    "</div>";
                if (!string.IsNullOrEmpty(error)) {
                    p_session_state.log_error("Could not get list of available printers: " + error);
                }
            } else {
                // Collects one CSS rule per expanded queue that has custom colours, across all
                // printers. It stays null when no visible queue defines colours, and it is
                // compared with the session copy after the loop.
                string appearance_rules = null;

                //> set custom printer tree image
                foreach (Printer_info printer_info in printer_list) {

                    Dorvotro.ColorTunerWeb.Ctw_Printer printer = printer_info.m_printer; //for clarity

                    int p_id = printer_info.id;
                    string hover_behvavior = "";
                    string box_image = ""; //NOTE: does not work like a CSS style string! looks like a style string, but is the name of a specific css class which is applied to the element
                    // Only file-output devices receive a device-specific image. Every other device
                    // kind keeps box_image and hover_behvavior empty.
                    switch (printer_info.device_kind) {
                        case Dorvotro.ColorTunerWeb.Db_printer_device_kind.k_fileout:
                            // use specific file output device images
                            if ((Global.g_is_new_ui ?? GUI.is_new_ui_active())) {
                                // The new UI turns the device name into a lower-cased class
                                // suffix, so a device named "PDF" gets the class "fileout_pdf".
                                box_image = "fileout_" + printer_info.device_name.ToLower();
                            }
                            else {
                                // The legacy UI looks on disk for <img root>/img/fileout_<device
                                // name>.png and an _over.png variant. The style attribute is set
                                // only when the first file exists.
                                string image_file_root = Global.g_img_root + "/img/fileout_" + printer_info.device_name;
                                string image_file_hover = image_file_root + "_over.png";
                                image_file_root += ".png";
                                if (File.Exists(p_context.Request.MapPath(image_file_root))) {
                                    // set image using 'style' attribute
                                    string image_url = "url(" + image_file_root + ")";
                                    box_image = "style=\"background-image:" + image_url + ";\"";

                                    // check if hover file exists and define mouseover behavior accordingly
                                    if (File.Exists(p_context.Request.MapPath(image_file_hover))) {
                                        string hover_url = "url(" + image_file_hover + ")";
                                        hover_behvavior = " onmouseover=\"$(this).select('.printerBoxIcon')[0].style.backgroundImage='" + hover_url + "'\"";
                                        hover_behvavior += " onmouseout=\" $(this).select('.printerBoxIcon')[0].style.backgroundImage='" + image_url + "'\"";
                                    }
                                }
                            }
                            break;
                    }

                    string active_state = null;
                    // The selected printer is semi-active when one of its queues is also selected,
                    // and fully active otherwise. The queue boxes apply the same rule, with a
                    // selected job in place of the queue.
                    if (p_id == cur_printer_id) {
                        if (cur_queue_id != 0) {
                            active_state = "objIsSemiActive";
                        } else {
                            active_state = "objIsActive";
                        }
                    }

                    string printer_name_raw = printer_info.display_name;
                    // The display name is HTML-encoded because it is placed into both attribute
                    // values and element text below.
                    string printer_name = WebUtility.HtmlEncode(printer_name_raw);

                    #region count the number of jobs in the printer
                    // These totals are summed over all queues of the printer, whether it is
                    // expanded or not. The collapsed box can therefore still show its
                    // pending/total counts.
                    int num_printed_jobs = 0, num_total_jobs = 0, num_pending_jobs = 0;
                    bool is_expanded_printer = false;
                    string tree_node_state = null;
                    p_session_state.m_q_view_device_expanded.TryGetValue(p_id, out is_expanded_printer);
                    if (is_expanded_printer == true)
                        tree_node_state = "treeIsExpanded";


                    DateTime? print_cal_wf_created;
                    string printer_status_css = null;
                    string printer_status_string = null;

                    #region define printer status ccs and string
                    // Users without has_scatterproof_edit never see calibration state. For them
                    // the timestamp is forced to null, which suppresses both the printer status
                    // and the queue calibrating marker.
                    if (has_scatterproof_edit == false) {
                        print_cal_wf_created = null;
                    } else {
                        print_cal_wf_created = printer_info.is_calibration_active;
                    }

                    if (print_cal_wf_created.HasValue) {
                        printer_status_css = "printer_Calibrating";
                        // The calibration start time is formatted with a pattern taken from the
                        // message catalog and the invariant culture, so the digits do not depend
                        // on the server's culture.
                        printer_status_string = "/ " + string.Format(Dorvotro.Messages.get_message(134849419),
                            print_cal_wf_created.Value.ToString(Dorvotro.Messages.get_message(134848875), System.Globalization.CultureInfo.InvariantCulture));
                    }
                    #endregion

                    // animateBegin is added only for the printer whose expansion changed in this
                    // request (see target_printer_id above).
                    string queue_html = "<div class=\"printerQueueBoxes" + (((p_id == target_printer_id)) ? " animateBegin" : "") + "\">";
                    foreach (Queue_info queue_info in printer_info.m_queue_info_list) {
                        int q_id = queue_info.queue_id;
                        int c_pages, t_pages;
                        int w_pages = 0;
                        // c_pages and t_pages are job counts, added to num_printed_jobs and
                        // num_total_jobs. w_pages, the waiting count, is derived from them.
                        queue_info.get_print_job_counts(out c_pages, out t_pages, out error);
                        // When the counts fail, the queue adds nothing to the printer totals and
                        // its own waiting count stays 0.
                        if (!string.IsNullOrEmpty(error)) {
                            p_session_state.log_error("Could not determine job counts for queue ID=" + q_id + ": " + error);
                        } else {
                            List<int> scatter_proof_jobs = queue_info.get_scatter_proof_pending_job_ids(out error);
                            if (scatter_proof_jobs != null) {
                                // Pending scatter-proof job ids are de-duplicated before they are
                                // added to the completed count. For example, ids [11, 11, 12] add
                                // 2.
                                int num_scatter_proof_pending_jobs = scatter_proof_jobs.Distinct().Count();
                                c_pages += num_scatter_proof_pending_jobs;
                                // The decrement applies only when no job is pending, the count is
                                // positive and the queue is a scatter-proof queue. Because of
                                // short-circuit evaluation, get_is_scatter_proof_queue is called
                                // only when the first two conditions hold.
                                if (num_scatter_proof_pending_jobs == 0 && c_pages > 0 && queue_info.get_is_scatter_proof_queue(out error)) {
                                    // due to this queue's last job pending for scatterproof, the last job might be counted twice
                                    c_pages -= 1;
                                }
                                // Raising the total to at least the completed count keeps the
                                // waiting count non-negative. For example, c=3, t=5 plus 2 pending
                                // gives c=5, t=5, w=0. As a second case, c=3, t=3 with no pending
                                // jobs on a scatter-proof queue gives c=2, t=3, w=1.
                                t_pages = Math.Max(t_pages, c_pages);
                            }

                            w_pages = t_pages - c_pages;
                            num_printed_jobs += c_pages;
                            num_total_jobs += t_pages;
                            num_pending_jobs += w_pages;
                            // error at this point holds whatever the last scatter-proof call
                            // reported. The counts above have already been added even when it is
                            // set.
                            if (!string.IsNullOrEmpty(error)) {
                                p_session_state.log_error("Could not determine scatter q info for queue ID=" + q_id + ": " + error);
                            }
                        }
                        #endregion

                        // Queue boxes are emitted only for expanded printers. Colour rules are
                        // also collected only for those queues, so a collapsed printer adds
                        // nothing to appearance_rules.
                        if (is_expanded_printer == true) {
                            #region display queue widget
                            string queue_active_state = null;
                            if (q_id == cur_queue_id) {
                                if (cur_job_id != 0) {
                                    queue_active_state = "objIsSemiActive";
                                } else {
                                    queue_active_state = "objIsActive";
                                }
                            }
                            string queue_name = WebUtility.HtmlEncode(queue_info.printer_queue_name);
                            string queue_name_hint = queue_name;
                            // queue_active_state may still be null here. Appending to null in C#
                            // yields the appended text alone, so a queue that is not selected gets
                            // just " queue_Running" or " queue_Stopped".
                            if (queue_info.is_queue_released != false) {
                                queue_active_state += " queue_Running";
                            } else {
                                queue_active_state += " queue_Stopped";
                            }

                            // Master-hold and calibration markers and their hint texts are added
                            // only for these users. The hint becomes the title tooltip of the
                            // queue box.
                            if (has_scatterproof_edit || p_session_state.m_is_super_user_context) {
                                if (queue_info.is_queue_hold_by_master_queue_hold) {
                                    queue_active_state += " queue_MasterStopped";
                                    queue_name_hint += " / " + Dorvotro.Messages.get_message(134849427);
                                }

                                if (print_cal_wf_created != null) {
                                    // Among all queues of a calibrating printer, only the queue
                                    // whose id equals the printer's m_CalibrationWorkflowTypeID is
                                    // marked as calibrating.
                                    if (printer.m_CalibrationWorkflowTypeID == q_id) {
                                        queue_active_state += " queue_Calibrating";
                                        queue_name_hint += " / " + string.Format(Dorvotro.Messages.get_message(134849435),
                                            print_cal_wf_created.Value.ToString(Dorvotro.Messages.get_message(134848875),
                                            System.Globalization.CultureInfo.InvariantCulture));
                                    }
                                }
                            }

                            string multi_file = null;
                            string dotproof_queue = null;
                            {
                                multi_file = " multiFileJobs=\"true\""; // all queues or the first parent queue of each printer (to enable multiple drops)
                                if (queue_info.queue_is_dot_proof_queue == true) {  //this is dot proof queue
                                    dotproof_queue = " dotProofQueue=\"true\"";
                                }
                            }

                            // Both variants show the (waiting/total) counts for the queue. The
                            // new-UI markup adds fixed 35px heights and no icon image.
                            if (Global.g_is_new_ui ?? GUI.is_new_ui_active()) {
                                queue_html +=
                               "<div style='height:35px;' id='queueBox_" + q_id + "' name='" + queue_name + "' queueid='" + q_id + "' printerid='" + p_id + "' class='queueBox objActivatable "
                               + queue_active_state + " uiCustom'" + multi_file + dotproof_queue + " title='" + queue_name_hint + "'>";
                                queue_html += "<div class=\"queueBoxRunStopStatus\" style='height:35px;'></div>" + ((Global.g_is_new_ui ?? GUI.is_new_ui_active()) ? "" : "<img class=\"queueBoxIcon\" src=\"" + Global.g_img_root + "/img/tpixel.gif\" />")
                                    + "<div class=\"queueBoxQueueName style='height:35px;'\">" + queue_name + "</div>"
                                    + "<span class=\"queueBoxJobCount\" style='height:35px;'>(" + w_pages + "/" + t_pages + ")</span>"
                                    + "</div>";

                            }
                            else {
                                queue_html +=
                               "<div  id='queueBox_" + q_id + "' name='" + queue_name + "' queueid='" + q_id + "' printerid='" + p_id + "' class='queueBox objActivatable "
                               + queue_active_state + " uiCustom'" + multi_file + dotproof_queue + " title='" + queue_name_hint + "'>";
                                queue_html += "<div class=\"queueBoxRunStopStatus\" ></div>"
                                    + "<img class=\"queueBoxIcon\" src=\"" + Global.g_img_root + "/img/tpixel.gif\" />"
                                    + "<div class=\"queueBoxQueueName \">" + queue_name + "</div>"
                                    + "<span class=\"queueBoxJobCount\">(" + w_pages + "/" + t_pages + ")</span>"
                                    + "</div>";
                            }


                            // Custom colours come from the queue's customizing parameters
                            // "css_background_color" and "css_color". Either value alone is enough
                            // to produce a rule.
                            string css_background_color = queue_info.get_customizing_parameter("css_background_color", out error);
                            string css_color = queue_info.get_customizing_parameter("css_color", out error);
                            if (!string.IsNullOrEmpty(css_background_color) || !string.IsNullOrEmpty(css_color)) {
                                string css_rule = null;
                                if (!string.IsNullOrEmpty(css_background_color)) {
                                    css_rule = "background-color:" + css_background_color;
                                }
                                if (!string.IsNullOrEmpty(css_color)) {
                                    if (css_rule != null) {
                                        css_rule += ";";
                                    }
                                    css_rule += "color:" + css_color;
                                }
                                // For example, queue 12 with background #eee and colour #333 adds
                                // `.uiCustom[queueid="12"] {background-color:#eee;color:#333}`.
                                // The rule matches the uiCustom class put on each queue box.
                                appearance_rules += ".uiCustom[queueid=\"" + q_id + "\"] {" + css_rule + "}";
                            }
                        }
                    }
                    // The queue container is closed for every printer. A collapsed printer
                    // therefore still outputs an empty container right after its box.
                    queue_html += "</div>";
                    #endregion

                    html += "<div class=\"printerBoxWrapper\">";
                    //for printer
                    html += "<div id='printerBox_" + p_id + "' name='" + printer_name + "' printerid='" + p_id + "' class='printerBox treeExpandable " + tree_node_state + " objActivatable " + active_state + " " +  printer_status_css + "' title='" + printer_name + " " + printer_status_string + "' " + hover_behvavior + ">";
                    html += ((Global.g_is_new_ui ?? GUI.is_new_ui_active())) ? "<div class=\"expandIndicator AngleRight\"  ></div>" : "<img class=\"expandIndicator\" src=\"" + Global.g_img_root + "/img/tpixel.gif\" />";
                    // In the new UI, box_image is appended to the name div's class list. In the
                    // legacy UI it is placed inside the img tag as a style attribute, matching the
                    // two ways it was built above.
                    html += ((Global.g_is_new_ui ?? GUI.is_new_ui_active()))
                        ? "<div class=\"NewJob printerBoxPrinterName txTextBold " + box_image + "\">" + printer_name + "</div>"
                        : "<img class=\"printerBoxIcon\" src=\"" + Global.g_img_root + "/img/tpixel.gif\" " + box_image + " /><div class=\"printerBoxPrinterName txTextBold\">" + printer_name + "</div>";
                    html += "<span class=\"printerBoxJobCount txTextBold\">(" + num_pending_jobs + "/" + num_total_jobs + ")</span>";
                    html += "</div>";
                    //for queue
                    html += queue_html;
                    html += "</div>";

                }       // foreach (Printer_info printer_info in printer_list)

                // The style-sheet script is emitted only when the rules differ from those last
                // sent in this session, and the new rules are stored first. Unchanged polls
                // therefore do not resend the stylesheet.
                if (p_session_state.m_appearance_css_rules != appearance_rules) {
                    p_session_state.m_appearance_css_rules = appearance_rules;
                    // The rules are escaped with quote_javascript_string because they are embedded
                    // in a JavaScript string literal. That literal replaces the stylesheet titled
                    // "customColors".
                    string curStylesheet = "<script>document.setStyleSheetByTitle(\"customColors\",\"" + Utilities.quote_javascript_string(appearance_rules) + "\");</script>";
                    html += curStylesheet;
                }
            }          // else - if (printer_list != null && printer_list.Count != 0)
            #endregion

            return html;
        } // END - private string rebuild_queue_view(HttpContext p_context, Session_state p_session_state)
        
        /// <summary>
        /// Records the current selection and returns the control-button script for it. For
        /// native-GUI superusers, the selection spec is also stored in the ParameterNames row named
        /// CT60_CURRENT_OBJECT.
        /// </summary>
        private string set_selected_object(HttpContext p_context, Session_state p_session_state)
        {
            int cur_job_id = 0; // db id
            int cur_queue_id = 0; // db id
            int cur_printer_id = 0; // db id
            {
                NameValueCollection query_parameters = p_context.Request.QueryString;
                int.TryParse(query_parameters.Get("CURJOBID"), out cur_job_id);
                int.TryParse(query_parameters.Get("CURQUEID"), out cur_queue_id);
                int.TryParse(query_parameters.Get("CURPRIID"), out cur_printer_id);

            }
            string error;
            string obj_spec = null;
            // The overload appends to obj_spec only in the native-GUI superuser context. In every
            // other case obj_spec stays null.
            set_selected_object(p_session_state, cur_job_id, cur_queue_id, cur_printer_id, ref obj_spec, out error);

            if (p_session_state.m_is_native_gui_context && p_session_state.m_is_super_user_context) {
                // A null spec is turned into "" so that a selection which could not be resolved
                // clears the stored value. The text goes through db_quote before it is spliced
                // into the update statement.
                if (obj_spec == null) {
                    obj_spec = "";
                }
                DB.g_db_context.ParameterNames.update_by_sql("DefaultValue = " + DB.db_quote(obj_spec) + " WHERE Kind = -1 AND Name = \"CT60_CURRENT_OBJECT\"", out error);
            }

            // The button script is built whatever happened above. Any error, whether from the
            // overload or from the update, is only logged.
            string cp = echo_control_button_update(p_session_state, cur_job_id, cur_queue_id, cur_printer_id);
            if (!string.IsNullOrEmpty(error)) {
                p_session_state.log_error("Failed to set current object: " + error);
            }
            return cp;
        }

        /// <summary>
        /// Reads the three selection ids and the LISTSKIP/LISTLIMIT paging values shared by the
        /// job-list methods. Any missing or non-numeric value becomes 0.
        /// </summary>
        private static void get_infos_from_request(HttpContext p_context, out int p_cur_printer_id, out int p_cur_queue_id, out int p_cur_job_id, out int p_n_skip, out int p_n_limit)
        {
            NameValueCollection query_parameters = p_context.Request.QueryString;
            int.TryParse(query_parameters.Get("CURPRIID"), out p_cur_printer_id);
            int.TryParse(query_parameters.Get("CURQUEID"), out p_cur_queue_id);
            int.TryParse(query_parameters.Get("CURJOBID"), out p_cur_job_id);
            int.TryParse(query_parameters.Get("LISTSKIP"), out p_n_skip);
            int.TryParse(query_parameters.Get("LISTLIMIT"), out p_n_limit);
        }

        /// <summary>
        /// Returns an empty header slice and a scroll slice that holds one message. g_use_ct_msgs
        /// chooses between two catalog texts, and the language is set again before the text is
        /// looked up.
        /// </summary>
        private string show_no_jobs(HttpContext p_context, Session_state session_state)
        {
            Dorvotro.Messages.set_language(session_state.m_gldmsg_lang_code);
            int msg_id = Global.g_use_ct_msgs ? 134849251 : 134849259;
            return   "<div id=\"JobHeaderSlice\"></div>"
                   + "<div id=\"JobScrollSlice\">"
                   +    "<span class=\"txText\">" + Dorvotro.Messages.get_message(msg_id) + "</span>"
                   + "</div>";
        }


        /// <summary>
        /// An empty pattern goes through the same search path as doSearch. The list label therefore
        /// shows the search caption with an empty pattern.
        /// </summary>
        private string show_all_jobs(HttpContext p_context, Session_state p_session_state)
        {
            return display_jobs_by_search_pattern(p_context, p_session_state, "");
        }
        /// <summary>
        /// Builds the legacy job table for a whole printer, appends its label and then the
        /// control-button script. It passes 0 where show_queue_jobs passes the selected queue id.
        /// </summary>
        private string show_printer_jobs(HttpContext p_context, Session_state p_session_state)
        {
            int cur_printer_id, cur_queue_id, cur_job_id, n_skip, n_limit;
            get_infos_from_request(p_context, out cur_printer_id, out cur_queue_id, out cur_job_id, out n_skip, out n_limit);

            string error = null;
           
            Printer_info.Job_list_options job_list_options = p_session_state.get_job_list_options( out error);
            Printer_info printer_info = Printer_info.get_printer_by_id(job_list_options.m_printer_list_options, cur_printer_id, out error);
            // A printer that cannot be loaded, or a reported error, yields "" after logging.
            // ProcessRequest then writes an empty body.
            if (!string.IsNullOrEmpty(error) || printer_info == null) {
                p_session_state.log_error("Could not load printerId " + cur_printer_id + ":" + error);
                return "";
            }
            var job_list = Printer_info.get_print_job_list(job_list_options, printer_info, 0, out error);

            StringBuilder innerHtml = new StringBuilder(); 
            // display_job_table writes the rows into innerHtml and returns a nullable job count,
            // which the label shows. The error is passed by ref, so a message from loading the job
            // list reaches the table code.
            int? num_jobs = GUI.display_job_table(p_context,job_list, true, n_skip, n_limit, innerHtml, ref error);
            innerHtml.Append(GUI.echo_real_printerlabel(printer_info.display_name, Dorvotro.Messages.get_message(134848627), /*truncated:*/ true, num_jobs));
            string html= innerHtml.ToString();
            html+= echo_control_button_update(p_session_state, cur_job_id, cur_queue_id, cur_printer_id);


            return html;
        }

        /// <summary>
        /// Builds the same printer list as view models for the new UI. On a load failure it returns
        /// an empty list, which serializes as "[]".
        /// </summary>
        private List<MainJobsVm> show_printer_jobs_for_new_ui(HttpContext p_context, Session_state p_session_state) {
            int cur_printer_id, cur_queue_id, cur_job_id, n_skip, n_limit;
            get_infos_from_request(p_context, out cur_printer_id, out cur_queue_id, out cur_job_id, out n_skip, out n_limit);

            List<MainJobsVm> models = new List<MainJobsVm>();
            string error = null;
            Printer_info.Job_list_options job_list_options = p_session_state.get_job_list_options(out error);
            Printer_info printer_info = Printer_info.get_printer_by_id(job_list_options.m_printer_list_options, cur_printer_id, out error);
            if (!string.IsNullOrEmpty(error) || printer_info == null) {
                p_session_state.log_error("Could not load printerId " + cur_printer_id + ":" + error);
                return models;
            }
            var job_list = Printer_info.get_print_job_list(job_list_options, printer_info, 0, out error);

            int? num_jobs = GUI.display_job_table_new_ui(p_context, job_list, true, n_skip, n_limit, models, ref error);
            // The header HTML is attached to the first model only. An empty result therefore
            // carries no header, and the printer name is HTML-encoded because the header is raw
            // markup.
            if(models.Count > 0) {
                string tableHeader = "<span class=\"JoblistTitlePrinterName\">" + WebUtility.HtmlEncode(printer_info.display_name) + "- </span> <span class=\"JoblistTitleQueueName\">" + Dorvotro.Messages.get_message(134848627) + " - </span> <span class=\"JoblistTitleCountInfo\">"+ num_jobs+"</span>";
                models[0].TableHeader = tableHeader;
            }
            return models;
        }

        /// <summary>
        /// Builds the legacy job table for one queue of the selected printer. Both the printer and
        /// the queue must load, otherwise "" is returned after logging.
        /// </summary>
        private string show_queue_jobs(HttpContext p_context, Session_state p_session_state)
        {
            int cur_printer_id, cur_queue_id, cur_job_id, n_skip, n_limit;
            get_infos_from_request(p_context, out cur_printer_id, out cur_queue_id, out cur_job_id, out n_skip, out n_limit);

            string error = null;

            Printer_info.Job_list_options job_list_options =  p_session_state.get_job_list_options(out error);
            Printer_info printer_info = Printer_info.get_printer_by_id(job_list_options.m_printer_list_options, cur_printer_id, out error);
            if (!string.IsNullOrEmpty(error) || printer_info == null) {
                p_session_state.log_error("Could not load printerId " + cur_printer_id + ":" + error);
                return "";
            }
            Queue_info queue_info = printer_info.find_queue_by_id(cur_queue_id);
            // The job list is requested before the queue is checked. A missing queue or an error
            // from the list call ends the method.
            var job_list = Printer_info.get_print_job_list(job_list_options, printer_info, cur_queue_id, out error);
            if (queue_info == null || !string.IsNullOrEmpty(error)) {
                p_session_state.log_error("Unable to load printer queue (" + cur_queue_id + "): " + error);
                return "";
            }

            StringBuilder innerHtml = new StringBuilder();
            // The queue table is not truncated, unlike the printer and search tables, and the
            // label receives the queue's released state.
            int? num_jobs = GUI.display_job_table(p_context, job_list, /*s_truncate:*/ false, n_skip, n_limit, innerHtml, ref error);
            innerHtml.Append(GUI.echo_real_printerlabel(printer_info.display_name, queue_info.printer_queue_name, /*truncated:*/ queue_info.is_queue_released, num_jobs));
            string html = innerHtml.ToString();

            html += echo_control_button_update(p_session_state, cur_job_id, cur_queue_id, cur_printer_id);

            return html;
        }

        /// <summary>
        /// Returns the file's creation time, or null for a null or empty path. Any exception thrown
        /// by the file system call is swallowed and also gives null. For a path that does not
        /// exist, File.GetCreationTime returns a fixed placeholder time instead of throwing.
        /// </summary>
        private static DateTime? GetCreatedDate(string p_path)
        {
            DateTime? created_date = null;
            try {
                if (!string.IsNullOrEmpty(p_path)) {
                    created_date = File.GetCreationTime(p_path);
                }
            } catch (Exception) { }

            return created_date;
        }

        /// <summary>
        /// Builds the job detail model. It fills job, queue and printer names, then the calibration
        /// and colour-matching files with their data, the ICC profiles, the spot-colour table,
        /// colour mode, paper format and resolution. When the job cannot be loaded, the model holds
        /// only its "Job" kind.
        /// </summary>
        private InfoVm get_job_jobs_info(int p_cur_job_id,Session_state p_session_state)
        {
            InfoVm infoVm = new InfoVm("Job");
                    string error;
            Job_info job_info = Job_info.create_with_id(p_cur_job_id, out error);
            if (!string.IsNullOrEmpty(error) || job_info == null) {
                p_session_state.log_error("Could not load job " + p_cur_job_id + ":" + error);
                return infoVm;
            }
            Queue_info queue_info = job_info.printer_queue;


            infoVm.JobName = job_info.job_name;
            infoVm.QueueName = queue_info.printer_queue_name;
            infoVm.PrinterName = queue_info.printer_get_display_name();

            // Each lookup here takes the job as the first argument and null as the second.
            // get_queue_jobs_info makes the same calls with the roles swapped.
            infoVm.CalibrationFilePath = JT.get_param_calibration_file(job_info, null);
            if (!string.IsNullOrEmpty(infoVm.CalibrationFilePath)) {
                infoVm.CalibrationFileName = Path.GetFileName(infoVm.CalibrationFilePath);
                infoVm.CalibrationFileCreationDate = GetCreatedDate(infoVm.CalibrationFilePath); ;
                // The data file's path is the calibration path with its last four characters
                // replaced by ".pcf", so "cal/printer1.abc" becomes "cal/printer1.pcf". This
                // relies on the path ending in a dot and a three-letter extension.
                Dorvotro.Colors.Calibration_data_file cal_data = Dorvotro.CalibrationInfo.read_calibration_data_file(infoVm.CalibrationFilePath.Remove(infoVm.CalibrationFilePath.Length - 4, 4) + ".pcf");
                if (!string.IsNullOrEmpty(cal_data.print_profile)) {
                    infoVm.PrintProfile = cal_data.print_profile;
                }
                if (!string.IsNullOrEmpty(cal_data.gradation)) {
                    infoVm.Gradation = cal_data.gradation;
                }
                if (!string.IsNullOrEmpty(cal_data.ink_limit)) {
                    infoVm.CalibInkLimit = cal_data.ink_limit;
                }
            } else {
                // When no calibration file is set, the file name is filled with the catalog text
                // used throughout this model for a missing value.
                infoVm.CalibrationFileName = Dorvotro.Messages.get_message(134849243);
            }


            // These defaults hold whenever a colour-matching file exists. Only the ICC branch
            // below overwrites them.
            infoVm.IsDorvotroCC = true;
            infoVm.IsDlpCC = false;

            infoVm.ColorMatchingProfilePath = JT.get_param_dat_file(job_info, null); // PMA uses ColorMatching 2 The pma.dat is in the job_info Parameters, so use it to determine the profile
            if (!string.IsNullOrEmpty(infoVm.ColorMatchingProfilePath)) {
                infoVm.ColorMatchingProfileName = Path.GetFileName(infoVm.ColorMatchingProfilePath);
                infoVm.ColorMatchingProfileCreationDate = GetCreatedDate(infoVm.ColorMatchingProfilePath); ;
                // The colour-match data file is found the same way, with ".cmf" as the new
                // extension. CmyReduction is rounded with Math.Round's default to-even rule, so
                // 2.5 becomes 2 and 3.5 becomes 4.
                Dorvotro.Colors.ColorMatch_data_file cm_data = Dorvotro.ColorMatchInfo.read_colormatch_data_file(infoVm.ColorMatchingProfilePath.Remove(infoVm.ColorMatchingProfilePath.Length - 4, 4) + ".cmf");
                infoVm.StartK = cm_data.start_k;
                infoVm.CmyReduction = Math.Round(cm_data.cmy_reduction);
                if (!string.IsNullOrEmpty(cm_data.ink_limit)) {
                    infoVm.InkLimit= cm_data.ink_limit;
                }
                if (!string.IsNullOrEmpty(cm_data.rgb_icc)) {
                    infoVm.RgbIcc = cm_data.rgb_icc;
                }
            } else {
                infoVm.ColorMatchingProfileName = Dorvotro.Messages.get_message(134849243);
                string icc_file_out, icc_file_cmyk, icc_file_rgb, icc_file_gray, icc_file_ncolor;
                bool is_CM2_DL;
                icc_file_out = JT.get_param_icc_file(job_info, null, out icc_file_cmyk, out icc_file_rgb, out icc_file_gray, out icc_file_ncolor, out is_CM2_DL);
                infoVm.IsDlpCC = is_CM2_DL;
                // The second flag is true only when the DL flag is false and no output ICC file is
                // set. A job with any output ICC profile therefore clears both flags unless the DL
                // flag is set.
                infoVm.IsDorvotroCC = !is_CM2_DL && string.IsNullOrEmpty(icc_file_out);
                // Path.GetFileName returns null for a null path. A missing output profile
                // therefore leaves the name null rather than throwing.
                infoVm.IccOutProfileFileName = Path.GetFileName(icc_file_out);

                infoVm.IccCmykProfileFileName = icc_file_cmyk;
                infoVm.IccRgbProfileFileName = icc_file_rgb;
                infoVm.IccGrayProfileFileName = icc_file_gray;
                infoVm.IccNclrProfileFileName = icc_file_ncolor;
                infoVm.IccOutProfileFileCreationDate = GetCreatedDate(icc_file_out); ;
                infoVm.IccCmykProfileFileCreationDate = GetCreatedDate(icc_file_cmyk); ;
                infoVm.IccRgbProfileFileCreationDate = GetCreatedDate(icc_file_rgb); 
                infoVm.IccGrayProfileFileCreationDate = GetCreatedDate(icc_file_gray); 
                infoVm.IccNclrProfileFileCreationDate = GetCreatedDate(icc_file_ncolor);
            }

            infoVm.SpotColorTableFilePath = JT.get_param_spoco_table(job_info, null);
            if (!string.IsNullOrEmpty(infoVm.SpotColorTableFilePath)) {
                infoVm.SpotColorTableFileName = Path.GetFileName(infoVm.SpotColorTableFilePath);
                infoVm.SpotColorTableCreationDate = GetCreatedDate(infoVm.SpotColorTableFilePath); ;
                //> set resulting ICC profile after CM
                infoVm.IccProfileFileName = Dorvotro.ColorMgmt.get_icc_profile_name(infoVm.SpotColorTableFilePath);
                // An empty profile name is turned into null, so the JSON carries null rather than
                // "".
                if (string.IsNullOrEmpty(infoVm.IccProfileFileName)) {
                    infoVm.IccProfileFileName = null;
                }
            } else {
                infoVm.SpotColorTableFileName = Dorvotro.Messages.get_message(134849243);
            }
			
			// Colour mode, paper format and resolution each fall back to the missing-value text
			// when the lookup returns null or "".
			infoVm.ColorMode = JT.get_param_color_mode(job_info, null);
            if(string.IsNullOrEmpty(infoVm.ColorMode)) {
                infoVm.ColorMode = Dorvotro.Messages.get_message(134849243); 
            }


            infoVm.PaperFormat = JT.get_param_paper_format(job_info, null);
            if(string.IsNullOrEmpty(infoVm.PaperFormat)) {
                infoVm.PaperFormat = Dorvotro.Messages.get_message(134849243);
            }

            infoVm.PrintResolution = JT.get_param_print_resolution(job_info, null);

            if(string.IsNullOrEmpty(infoVm.PrintResolution)) {
                infoVm.PrintResolution = Dorvotro.Messages.get_message(134849243);
            }
            return infoVm;
        }

        /// <summary>
        /// Builds the queue detail model from the same fields as the job model, read from the
        /// queue. It ends with status counts for the queue's jobs. When the job list cannot be
        /// loaded, it returns early with only the printer and queue names filled in.
        /// </summary>
        private InfoVm get_queue_jobs_info(int p_cur_queue_id, Session_state p_session_state) {
            InfoVm infoVm = new InfoVm("Queue");
            string error;


            Queue_info queue_info = Queue_info.create_with_id(p_cur_queue_id, out error);
            if (!string.IsNullOrEmpty(error) || queue_info == null) {
                p_session_state.log_error("Could not load queue " + p_cur_queue_id + ":" + error);
                return infoVm;
            }

            infoVm.PrinterName = queue_info.printer_get_display_name();
            infoVm.QueueName = queue_info.printer_queue_name;

            var job_list = queue_info.get_queue_job_list(null, false, out error);
            if (!string.IsNullOrEmpty(error)) {
                p_session_state.log_error("Could not load jobs of queue" + p_cur_queue_id + ":" + error);
                return infoVm;
            }
    

            // Every lookup in this method passes null for the job and the queue as the second
            // argument. This is the mirror of get_job_jobs_info.
            infoVm.CalibrationFilePath = JT.get_param_calibration_file(null, queue_info);
            if (!string.IsNullOrEmpty(infoVm.CalibrationFilePath)) {
                infoVm.CalibrationFileName = Path.GetFileName(infoVm.CalibrationFilePath);
                infoVm.CalibrationFileCreationDate = GetCreatedDate(infoVm.CalibrationFilePath); ;
                // The ".pcf" companion is derived here exactly as for jobs, by replacing the last
                // four characters of the path.
                Dorvotro.Colors.Calibration_data_file cal_data = Dorvotro.CalibrationInfo.read_calibration_data_file(infoVm.CalibrationFilePath.Remove(infoVm.CalibrationFilePath.Length - 4, 4) + ".pcf");
                if (!string.IsNullOrEmpty(cal_data.print_profile)) {
                    infoVm.PrintProfile = cal_data.print_profile;
                }
                if (!string.IsNullOrEmpty(cal_data.gradation)) {
                    infoVm.Gradation = cal_data.gradation;
                }
                if (!string.IsNullOrEmpty(cal_data.ink_limit)) {
                    infoVm.CalibInkLimit = cal_data.ink_limit;
                }
            } else {
                infoVm.CalibrationFileName = Dorvotro.Messages.get_message(134849243);
            }


            infoVm.IsDorvotroCC = true;
            infoVm.IsDlpCC = false;

            infoVm.ColorMatchingProfilePath = JT.get_param_dat_file(null, queue_info); // PMA uses ColorMatching 2 The pma.dat is in the job_info Parameters, so use it to determine the profile
            if (!string.IsNullOrEmpty(infoVm.ColorMatchingProfilePath)) {
                infoVm.ColorMatchingProfileName = Path.GetFileName(infoVm.ColorMatchingProfilePath);
                infoVm.ColorMatchingProfileCreationDate = GetCreatedDate(infoVm.ColorMatchingProfilePath); ;
                // The ".cmf" companion is derived the same way, and the same to-even rounding
                // applies to CmyReduction.
                Dorvotro.Colors.ColorMatch_data_file cm_data = Dorvotro.ColorMatchInfo.read_colormatch_data_file(infoVm.ColorMatchingProfilePath.Remove(infoVm.ColorMatchingProfilePath.Length - 4, 4) + ".cmf");
                infoVm.StartK = cm_data.start_k;
                infoVm.CmyReduction = Math.Round(cm_data.cmy_reduction);
                if (!string.IsNullOrEmpty(cm_data.ink_limit)) {
                    infoVm.InkLimit= cm_data.ink_limit;
                }
                if (!string.IsNullOrEmpty(cm_data.rgb_icc)) {
                    infoVm.RgbIcc = cm_data.rgb_icc;
                }
            } else {
                infoVm.ColorMatchingProfileName = Dorvotro.Messages.get_message(134849243);
                string icc_file_out, icc_file_cmyk, icc_file_rgb, icc_file_gray, icc_file_ncolor;
                bool is_CM2_DL;
                icc_file_out = JT.get_param_icc_file(null, queue_info, out icc_file_cmyk, out icc_file_rgb, out icc_file_gray, out icc_file_ncolor, out is_CM2_DL);
                infoVm.IsDlpCC = is_CM2_DL;
                // As for jobs, the second flag requires both a false DL flag and an empty output
                // ICC path.
                infoVm.IsDorvotroCC = !is_CM2_DL && string.IsNullOrEmpty(icc_file_out);
                infoVm.IccOutProfileFileName = Path.GetFileName(icc_file_out);

                infoVm.IccCmykProfileFileName = icc_file_cmyk;
                infoVm.IccRgbProfileFileName = icc_file_rgb;
                infoVm.IccGrayProfileFileName = icc_file_gray;
                infoVm.IccNclrProfileFileName = icc_file_ncolor;
                infoVm.IccOutProfileFileCreationDate = GetCreatedDate(icc_file_out); ;
                infoVm.IccCmykProfileFileCreationDate = GetCreatedDate(icc_file_cmyk); ;
                infoVm.IccRgbProfileFileCreationDate = GetCreatedDate(icc_file_rgb);
                infoVm.IccGrayProfileFileCreationDate = GetCreatedDate(icc_file_gray);
                infoVm.IccNclrProfileFileCreationDate = GetCreatedDate(icc_file_ncolor);
            }


            infoVm.SpotColorTableFilePath = JT.get_param_spoco_table(null, queue_info);
            if (!string.IsNullOrEmpty(infoVm.SpotColorTableFilePath)) {
                infoVm.SpotColorTableFileName = Path.GetFileName(infoVm.SpotColorTableFilePath);
                infoVm.SpotColorTableCreationDate = GetCreatedDate(infoVm.SpotColorTableFilePath); ;
                //> set resulting ICC profile after CM
                infoVm.IccProfileFileName = Dorvotro.ColorMgmt.get_icc_profile_name(infoVm.SpotColorTableFilePath);
                if (string.IsNullOrEmpty(infoVm.IccProfileFileName)) {
                    infoVm.IccProfileFileName = null;
                }
            } else {
                infoVm.SpotColorTableFileName = Dorvotro.Messages.get_message(134849243);
            }

            infoVm.ColorMode = JT.get_param_color_mode(null, queue_info);
            if(string.IsNullOrEmpty(infoVm.ColorMode)) {
                infoVm.ColorMode = Dorvotro.Messages.get_message(134849243);
            }


            infoVm.PaperFormat = JT.get_param_paper_format(null, queue_info);
            if(string.IsNullOrEmpty(infoVm.PaperFormat)) {
                infoVm.PaperFormat = Dorvotro.Messages.get_message(134849243);
            }

            infoVm.PrintResolution = JT.get_param_print_resolution(null, queue_info);
            if(string.IsNullOrEmpty(infoVm.PrintResolution)) {
                infoVm.PrintResolution = Dorvotro.Messages.get_message(134849243);
            }

            // The counts are taken from the job list loaded at the start of the method, not from
            // the colour parameters read since.
            GetJobDetailCount(infoVm, job_list);

            return infoVm;
        }

        /// <summary>
        /// Builds the printer detail model, which holds only the printer name and the job status
        /// counts of its whole job list. A load failure returns the bare "Printer" model after
        /// logging.
        /// </summary>
        private InfoVm get_printer_jobs_info(int cur_printer_id, Session_state p_session_state) {
            InfoVm infoVm = new InfoVm("Printer");
            string error;
            Printer_info.Job_list_options job_list_options = p_session_state.get_job_list_options(out error);
            Printer_info printer_info = Printer_info.get_printer_by_id(job_list_options.m_printer_list_options, cur_printer_id, out error);
            if (!string.IsNullOrEmpty(error) || printer_info == null) {
                p_session_state.log_error("Could not load printerId " + cur_printer_id + ":" + error);
                return infoVm;
            }

            var job_list = Printer_info.get_print_job_list(job_list_options, printer_info, 0, out error);
            infoVm.PrinterName = printer_info.display_name;

            GetJobDetailCount(infoVm, job_list);

            return infoVm;
        }

        /// <summary>
        /// Sets the total with Count() and then walks the list a second time. GUI.ProcessJobStatus
        /// decides first; only when it returns none of done, warning, aborting or error is the raw
        /// job_status checked for "wait" or "hold". Every other status counts only toward the
        /// total. For example, the statuses done, error, wait and printing give total 4 and one
        /// each for done, error and wait.
        /// </summary>
        private static void GetJobDetailCount(InfoVm info_vm, IEnumerable<Job_info> job_list) {
            info_vm.TotalNumberOfJobs = job_list.Count();

            foreach (var job in job_list) {
                var status = GUI.ProcessJobStatus(job);
                if (status == "done") {
                    info_vm.TotalNumberOfDoneJobs++;
                } else if (status == "warning") {
                    info_vm.TotalNumberOfWarningJobs++;
                } else if (status == "aborting") {
                    info_vm.TotalNumberOfAbortingJobs++;
                } else if (status == "error") {
                    info_vm.TotalNumberOfErrorJobs++;
                } else {
                    status = job.job_status;

                    if (status == "wait") {
                        info_vm.TotalNumberOfWaitJobs++;
                    } else if (status == "hold") {
                        info_vm.TotalNumberOfHoldJobs++;
                    }
                }
            }
        }

        /// <summary>
        /// New-UI version of the queue list. Unlike the printer version, it returns null on a load
        /// failure, and the client then receives the JSON literal null.
        /// </summary>
        private List<MainJobsVm> show_queue_jobs_for_new_ui(HttpContext p_context, Session_state p_session_state) {
            int cur_printer_id, cur_queue_id, cur_job_id, n_skip, n_limit;
            get_infos_from_request(p_context, out cur_printer_id, out cur_queue_id, out cur_job_id, out n_skip, out n_limit);
            string error;
            Printer_info.Job_list_options job_list_options = p_session_state.get_job_list_options(out error);
            Printer_info printer_info = Printer_info.get_printer_by_id(job_list_options.m_printer_list_options, cur_printer_id, out error);
            if (!string.IsNullOrEmpty(error) || printer_info == null) {
                p_session_state.log_error("Could not load printerId " + cur_printer_id + ":" + error);
                return null;
            }
            Queue_info queue_info = printer_info.find_queue_by_id(cur_queue_id);
            var job_list = Printer_info.get_print_job_list(job_list_options, printer_info, cur_queue_id, out error);
            if (queue_info == null || !string.IsNullOrEmpty(error)) {
                p_session_state.log_error("Unable to load printer queue (" + cur_queue_id + "): " + error);
                return null;
            }

            List<MainJobsVm> models = new List<MainJobsVm>();
            int? num_jobs = GUI.display_job_table_new_ui(p_context, job_list, /*s_truncate:*/ false, n_skip, n_limit, models, ref error);

            // The printer and queue names are HTML-encoded because the header is inserted as
            // markup. num_jobs is a nullable int, so a null count adds nothing after the last
            // dash.
            string tableHeader = "<span class=\"JoblistTitlePrinterName\">" + WebUtility.HtmlEncode(printer_info.display_name) + "- </span> <span class=\"JoblistTitleQueueName\">" + WebUtility.HtmlEncode(queue_info.printer_queue_name) + " - </span> <span class=\"JoblistTitleCountInfo\">" + num_jobs + "</span>";
            if (models.Count>0) {
                models[0].TableHeader = tableHeader;
            }

            return models;
        }
        /// <summary>
        /// A pattern without * or ? is wrapped so that it matches anywhere, for example "abc"
        /// becomes "*abc*". A pattern that already contains a wildcard, such as "a?c", is used as
        /// given.
        /// </summary>
        private string search_for_jobs(HttpContext p_context, Session_state p_session_state)
        {
            NameValueCollection query_parameters = p_context.Request.QueryString;
            string pattern = query_parameters.Get("REQPARAM1");
            if (pattern.IndexOfAny(new char[] { '*', '?' }) < 0) {
                pattern = "*" + pattern + "*";
            }
            return display_jobs_by_search_pattern(p_context, p_session_state, pattern);
        }

        /// <summary>
        /// Searches all jobs visible under the session's job-list options and renders them as a
        /// truncated table. The label is built from the search caption and the pattern, and the
        /// control-button script is appended.
        /// </summary>
        private string display_jobs_by_search_pattern(HttpContext p_context, Session_state p_session_state, string p_search_pattern)
        {
            int cur_printer_id, cur_queue_id, cur_job_id, n_skip, n_limit;
            get_infos_from_request(p_context, out cur_printer_id, out cur_queue_id, out cur_job_id, out n_skip, out n_limit);

            string error = null;
            // get_job_list_options is evaluated before search_print_job_list runs. The shared
            // error variable therefore ends up holding only the search's error, which is then
            // passed on to the table.
            var job_list = Printer_info.search_print_job_list(p_session_state.get_job_list_options(out error), p_search_pattern, out error);

            StringBuilder innerHtml = new StringBuilder();
            int? num_jobs = GUI.display_job_table(p_context, job_list, true, n_skip, n_limit, innerHtml, ref error);
            innerHtml.Append(GUI.echo_real_printerlabel(Dorvotro.Messages.get_message(134848603), p_search_pattern, /*truncated:*/ true, num_jobs));
            string html = innerHtml.ToString();
            html += echo_control_button_update(p_session_state, cur_job_id, cur_queue_id, cur_printer_id);

            return html;
        }

        /// <summary>
        /// New-UI search, which wraps the pattern the same way as search_for_jobs before searching.
        /// </summary>
        private List<MainJobsVm> search_for_jobs_for_new_ui(HttpContext p_context, Session_state p_session_state) {
            string pattern = p_context.Request.QueryString.Get("REQPARAM1");
            if (pattern.IndexOfAny(new char[] { '*', '?' }) < 0) {
                pattern = "*" + pattern + "*";
            }
            return display_jobs_by_search_pattern_for_new_ui(p_context, p_session_state, pattern);
        }

        /// <summary>
        /// The search results become view models. The encoded pattern is shown as the header's
        /// queue-name part, and only the first model carries the header.
        /// </summary>
        private List<MainJobsVm> display_jobs_by_search_pattern_for_new_ui(HttpContext p_context, Session_state p_session_state, string p_search_pattern) {
            int cur_printer_id, cur_queue_id, cur_job_id, n_skip, n_limit;
            get_infos_from_request(p_context, out cur_printer_id, out cur_queue_id, out cur_job_id, out n_skip, out n_limit);

            string error;
            var job_list = Printer_info.search_print_job_list(p_session_state.get_job_list_options(out error), p_search_pattern, out error);

            List<MainJobsVm> models = new List<MainJobsVm>();

            int? num_jobs = GUI.display_job_table_new_ui(p_context, job_list, true, n_skip, n_limit, models, ref error);

            string tableHeader = "<span class=\"JoblistTitlePrinterName\">" + Dorvotro.Messages.get_message(134848603) + "- </span> <span class=\"JoblistTitleQueueName\">" + WebUtility.HtmlEncode(p_search_pattern) + " - </span> <span class=\"JoblistTitleCountInfo\">" + num_jobs + "</span>";
            if (models.Count > 0) {
                models[0].TableHeader = tableHeader;
            }

            return models;

        }
        /// <summary>
        /// Returns the queue selector options for the printer in REQPARAM1, with the queue in
        /// REQPARAM2 marked as current. The queue returned through the out parameter is discarded,
        /// and a failed printer load yields "".
        /// </summary>
        private string get_queues_for_printer(HttpContext p_context, Session_state p_session_state)
        {
            NameValueCollection query_parameters = p_context.Request.QueryString;
            int target_printer_id = 0, cur_queue_id = 0;
            int.TryParse(query_parameters.Get("REQPARAM1"), out target_printer_id);
            int.TryParse(query_parameters.Get("REQPARAM2"), out cur_queue_id);

            string error;
            Printer_info target_printer = Printer_info.get_printer_by_id(p_session_state.get_printer_list_options(out error), target_printer_id, out error);
            if (!string.IsNullOrEmpty(error) || target_printer == null) {
                p_session_state.log_error("Failed to load printer (ID:" + target_printer_id + "): " + error);
                return "";
            }

            Queue_info queue_info;
            return GUI.echo_queue_selector_options(target_printer, cur_queue_id, false, out queue_info);
        }

        /// <summary>
        /// Returns the lower part of the settings window for the queue given in REQPARAM1, with
        /// null passed where a job would go. A queue that fails to load yields "" after logging.
        /// </summary>
        private string get_params_for_queue(HttpContext p_context, Session_state p_session_state)
        {
            NameValueCollection query_parameters = p_context.Request.QueryString;
            int queue_id = 0;
            int.TryParse(query_parameters.Get("REQPARAM1"), out queue_id);

            string error;
            Queue_info queue_info = Queue_info.create_with_id(queue_id, out error);
            if (!string.IsNullOrEmpty(error) || queue_info == null) {
                p_session_state.log_error("Failed to load printer queue (ID:" + queue_id + "): " + error);
                return "";
            }
            return GUI.echo_setwin_wrapper_low_content(p_session_state, null, queue_info);
        }

        /// <summary>
        /// Returns a script that hands the function-state JSON to the client's ContextMenu.update.
        /// The JSON is built in context-menu mode, which disables "new job" for jobs and adds a
        /// no-op entry when nothing is enabled.
        /// </summary>
        private string get_jqp_context_menu(HttpContext p_context, Session_state p_session_state)
        {
            NameValueCollection query_parameters = p_context.Request.QueryString;

            int cur_job_id = 0; // db id
            int cur_queue_id = 0; // db id
            int cur_printer_id = 0; // db id

            int.TryParse(query_parameters.Get("CURJOBID"), out cur_job_id);
            int.TryParse(query_parameters.Get("CURQUEID"), out cur_queue_id);
            int.TryParse(query_parameters.Get("CURPRIID"), out cur_printer_id);

            string fxn_properties = get_fxn_properties(p_session_state, cur_job_id, cur_queue_id, cur_printer_id, /*p_for_context_menu:*/ true);
            return "<script>ContextMenu.update(" + fxn_properties + ");</script>";
        }

        /// <summary>
        /// Produces the same JSON in button mode and wraps it in a call to updateControlButtons
        /// with true as the second argument. The list and selection methods append this script to
        /// their HTML.
        /// </summary>
        private string echo_control_button_update(Session_state p_session_state, int p_cur_job_id, int p_cur_queue_id, int p_cur_printer_id)
        {
            string fxn_properties = get_fxn_properties(p_session_state, p_cur_job_id, p_cur_queue_id, p_cur_printer_id, /*p_for_context_menu:*/ false);
            return "<script>updateControlButtons(" + fxn_properties + ", true)</script>";
        }

        /// <summary>
        /// Returns JSON with three parts. appliesTo holds the ids as strings, with "" for 0.
        /// enabledInfo maps function name to state: usually a bool, an object for the softproof
        /// image, and the status string for the certification log. tooltipText holds catalog texts.
        /// Only the most specific selection is used, in the order job, then queue, then printer,
        /// then nothing.
        /// </summary>
        private string get_fxn_properties(Session_state p_session_state, int p_cur_job_id, int p_cur_queue_id, int p_cur_printer_id, bool p_for_context_menu = false)
        {
            Dictionary<string, Object> dict_for_json = new Dictionary<string, Object>();
            Dictionary<string, Object> section_properties = new Dictionary<string, Object>();
            Dictionary<string, Object> fxn_enabled = new Dictionary<string, Object>();
            Dictionary<string, Object> fxn_tooltip = new Dictionary<string, Object>();
            dict_for_json["appliesTo"] = section_properties;
            dict_for_json["enabledInfo"] = fxn_enabled;
            dict_for_json["tooltipText"] = fxn_tooltip;

            section_properties["jobId"] = (p_cur_job_id != 0) ? p_cur_job_id.ToString() : "";
            section_properties["queueId"] = (p_cur_queue_id != 0) ? p_cur_queue_id.ToString() : "";
            section_properties["printerId"] = (p_cur_printer_id != 0) ? p_cur_printer_id.ToString() : "";
            if (p_cur_job_id != 0) {
                string error;
                // A job that cannot be loaded leaves job_info null. The name then falls back to a
                // catalog text and the status to "error", and every check below that tests
                // job_info turns its function off.
                Job_info job_info = Job_info.create_with_id(p_cur_job_id, out error);
                string job_name = null;
                string job_status = null;
                string job_softproof_status = "none";
                string job_cert_status = "none";
                if (job_info != null) {
                    job_name = job_info.job_name;
                    job_status = job_info.job_status;
                    // The softproof and certification states are read only for superusers with the
                    // matching edit privilege. For everyone else they stay "none", which disables
                    // the related entries further down.
                    if (p_session_state.m_is_super_user_context && p_session_state.m_has_privilege_softproof_edit) {
                        job_softproof_status = job_info.job_softproof_status;
                    }
                    if (p_session_state.m_is_super_user_context && p_session_state.m_has_privilege_certify_edit) {
                        job_cert_status = job_info.job_certification_status;
                    }
                }
                if (job_name == null) {
                    job_name = Dorvotro.Messages.get_message(134850155);
                }
                if (job_status == null) {
                    job_status = "error";
                }

                // Jobs bound to a special queue can be neither edited nor previewed. The
                // output-folder entry further requires a superuser, the new UI and a specific OEM
                // internal name.
                fxn_enabled["fxnEdit"] = (job_info != null) && (p_session_state.m_has_privilege_job_jobticket_edit && (!job_info.is_special_queue_bound_job));
                fxn_enabled["fxnOpenOutputFolder"] = (p_session_state.m_is_super_user_context && Global.g_oem_internal_name == "pressmatcher") && ((Global.g_is_new_ui ?? GUI.is_new_ui_active()) && (job_info != null) && (!job_info.is_special_queue_bound_job));
                fxn_enabled["fxnShowJobPreview"] = (Global.g_is_new_ui ?? GUI.is_new_ui_active()) && (job_info != null) && (!job_info.is_special_queue_bound_job);
                fxn_enabled["fxnSoftproofLog"] = (p_session_state.m_is_super_user_context) && (job_softproof_status != "none");
                // For these four softproof states the entry becomes an object holding the state
                // and an opening anchor tag built by softproof_anchor_attributes. Any other state
                // gives false.
                if (job_softproof_status == "available" || job_softproof_status == "approved" || job_softproof_status == "critical" || job_softproof_status == "rejected") {
                    Dictionary<string, Object> softproofDict = new Dictionary<string, Object>();
                    softproofDict["value"] = job_softproof_status;
                    softproofDict["link"] = "<a " + GUI.softproof_anchor_attributes(p_session_state, p_cur_job_id, job_name) + ">";
                    fxn_enabled["fxnSoftproofImg"] = softproofDict;
                } else {
                    fxn_enabled["fxnSoftproofImg"] = false;
                }

                // "New job" is offered on the control buttons when the user may create jobs, but
                // never in the job context menu.
                fxn_enabled["fxnNewJob"] = (p_session_state.m_has_privilege_job_create && !p_for_context_menu);
                fxn_enabled["fxnRepeat"] = (job_info != null) && (p_session_state.m_has_privilege_job_control && job_info.can_repeat_job);
                // Release requires a held job whose softproof state is "none" or one of the
                // decided states. A job in any other softproof state, such as "available", cannot
                // be released from here.
                if (job_softproof_status == "none" || job_softproof_status == "approved" || job_softproof_status == "critical" || job_softproof_status == "rejected") {
                    fxn_enabled["fxnRelease"] = (p_session_state.m_has_privilege_job_control && job_status == "hold");
                } else {
                    fxn_enabled["fxnRelease"] = false;
                }
                fxn_enabled["fxnHold"] = (p_session_state.m_has_privilege_job_control && job_status == "wait");
                fxn_enabled["fxnRelease1"] = false;
                // Print-now depends on whether the job's queue allows a scatter proof now. No
                // privilege is checked in this branch.
                fxn_enabled["fxnPrintNow"] = (job_info != null) && (job_info.m_queue_info.can_scatter_proof_now);
                fxn_enabled["fxnShowLog"] = true;
                // For a decided certification state the status string itself is sent, so the
                // client can show it. In every other state the entry is false.
                if (job_cert_status == "approved" || job_cert_status == "critical" || job_cert_status == "rejected") {
                    fxn_enabled["fxnCertifcationLog"] = job_cert_status;
                } else {
                    fxn_enabled["fxnCertifcationLog"] = false;
                }
                // Priority changes need job-control privilege together with the job's own
                // permission, asked for a step of 1 for increment.
                fxn_enabled["fxnIncPrio"] = (job_info != null) && (p_session_state.m_has_privilege_job_control && job_info.get_can_increment_job_prio_class(1));
                fxn_enabled["fxnDecPrio"] = (job_info != null) && (p_session_state.m_has_privilege_job_control && job_info.can_decrement_job_prio_class);
                fxn_enabled["fxnEmergencyStop"] = (job_info != null) && (p_session_state.m_has_privilege_job_control && job_info.can_emergency_stop);
                fxn_enabled["fxnDelete"] = (job_info != null) && (p_session_state.m_has_privilege_job_delete && job_info.can_delete_job);

                fxn_tooltip["fxnEdit"] = Dorvotro.Messages.get_message(134850771);
                fxn_tooltip["fxnShowJobPreview"] = Dorvotro.Messages.get_message(134849387);
                fxn_tooltip["fxnOpenOutputFolder"] = Dorvotro.Messages.get_message(134850963);
                fxn_tooltip["fxnNewJob"] = Dorvotro.Messages.get_message(134848995);
                fxn_tooltip["fxnSoftproofLog"] = Dorvotro.Messages.get_message(134853595);
                fxn_tooltip["fxnSoftproofImg"] = GUI_job_info.get_sopro_state_toolip(job_softproof_status) + " " + Dorvotro.Messages.get_message(134850019);
                fxn_tooltip["fxnCertifcationLog"] = GUI_job_info.get_cert_state_toolip(job_cert_status) + " " + Dorvotro.Messages.get_message(134850019);
                fxn_tooltip["fxnRepeat"] = Dorvotro.Messages.get_message(Global.g_use_ct_msgs ? 134849267 : 134849275);
                fxn_tooltip["fxnRelease"] = Dorvotro.Messages.get_message(134850787);
                fxn_tooltip["fxnHold"] = Dorvotro.Messages.get_message(134850803);
                fxn_tooltip["fxnRelease1"] = Dorvotro.Messages.get_message(134849075);
                fxn_tooltip["fxnPrintNow"] = Dorvotro.Messages.get_message(134849283);
                fxn_tooltip["fxnShowLog"] = Dorvotro.Messages.get_message(Global.g_use_ct_msgs ? 134849443 : 134849451);
                fxn_tooltip["fxnIncPrio"] = Dorvotro.Messages.get_message(134849323);
                fxn_tooltip["fxnDecPrio"] = Dorvotro.Messages.get_message(134849315);
                fxn_tooltip["fxnEmergencyStop"] = Dorvotro.Messages.get_message(Global.g_use_ct_msgs ? 134850819 : 134850827);
                fxn_tooltip["fxnDelete"] = Dorvotro.Messages.get_message(134849475);

            } else if (p_cur_queue_id != 0) {
                string error = null;
                bool enable_release_queue = false;
                bool enable_hold_queue = false;
                bool enable_print_now = false;
                // The queue is loaded only for users with queue-control or scatter-proof
                // privilege. For everyone else, release, hold and print-now stay disabled.
                if (p_session_state.m_has_privilege_queue_control || p_session_state.m_has_privilege_scatterproof_edit) {
                    Queue_info queue_info = Queue_info.create_with_id(p_cur_queue_id, out error);
                    if (queue_info != null) {
                        if (p_session_state.m_has_privilege_queue_control) {
                            // Release and hold exclude each other: a released queue can only be
                            // held, and a stopped queue can only be released.
                            if (queue_info.is_queue_released) {
                                enable_hold_queue = true;
                            } else {
                                enable_release_queue = true;
                            }
                        }
                        if (p_session_state.m_has_privilege_scatterproof_edit && queue_info.can_scatter_proof_now) {
                            enable_print_now = true;
                        }
                    }
                }

                fxn_enabled["fxnEdit"] = p_session_state.m_has_privilege_queue_jobticket_edit;
                fxn_enabled["fxnShowJobPreview"] = false;
                // For queues, the output-folder entry depends only on a superuser and the same OEM
                // internal name check; there is no job-binding test here.
                fxn_enabled["fxnOpenOutputFolder"] = (p_session_state.m_is_super_user_context && Global.g_oem_internal_name == "pressmatcher");
                fxn_enabled["fxnNewJob"] = p_session_state.m_has_privilege_job_create;
                fxn_enabled["fxnRepeat"] = false; // 'Submit all jobs again' currently cannot be performed for all jobs of a queue
                fxn_enabled["fxnRelease"] = enable_release_queue; // all jobs
                fxn_enabled["fxnHold"] = enable_hold_queue; // all jobs
                // Releasing the next single job is enabled exactly when releasing the whole queue
                // is.
                fxn_enabled["fxnRelease1"] = enable_release_queue; // next job
                fxn_enabled["fxnPrintNow"] = enable_print_now;
                fxn_enabled["fxnShowLog"] = false;
                fxn_enabled["fxnIncPrio"] = false;
                fxn_enabled["fxnDecPrio"] = false;
                fxn_enabled["fxnEmergencyStop"] = (p_session_state.m_has_privilege_queue_control);
                fxn_enabled["fxnDelete"] = p_session_state.m_is_super_user_context;
                // The appearance entry (custom queue colours) is set only in the queue branch.
                fxn_enabled["fxnAppearance"] = p_session_state.m_is_super_user_context;

                fxn_tooltip["fxnEdit"] = Dorvotro.Messages.get_message(134850779);
                fxn_tooltip["fxnOpenOutputFolder"] = Dorvotro.Messages.get_message(134850963);
                fxn_tooltip["fxnNewJob"] = Dorvotro.Messages.get_message(134848995);
                fxn_tooltip["fxnRepeat"] = Dorvotro.Messages.get_message(Global.g_use_ct_msgs ? 134849267 : 134849275);
                fxn_tooltip["fxnRelease"] = Dorvotro.Messages.get_message(134850795);
                fxn_tooltip["fxnHold"] = Dorvotro.Messages.get_message(134850811);
                fxn_tooltip["fxnRelease1"] = Dorvotro.Messages.get_message(134849075);
                fxn_tooltip["fxnPrintNow"] = Dorvotro.Messages.get_message(134849283);
                fxn_tooltip["fxnShowLog"] = Dorvotro.Messages.get_message(Global.g_use_ct_msgs ? 134849443 : 134849451);
                fxn_tooltip["fxnIncPrio"] = Dorvotro.Messages.get_message(134849323);
                fxn_tooltip["fxnDecPrio"] = Dorvotro.Messages.get_message(134849315);
                fxn_tooltip["fxnEmergencyStop"] = Dorvotro.Messages.get_message(Global.g_use_ct_msgs ? 134849051 : 134849059);
                fxn_tooltip["fxnDelete"] = (p_session_state.m_is_super_user_context) ? Dorvotro.Messages.get_message(134850835) : Dorvotro.Messages.get_message(134849475);
                fxn_tooltip["fxnAppearance"] = Dorvotro.Messages.get_message(134850763);

            } else if (p_cur_printer_id != 0) {
                // With a printer selected, only "new job", emergency stop and delete can be
                // enabled. Delete requires a superuser.
                fxn_enabled["fxnEdit"] = false;
                fxn_enabled["fxnShowJobPreview"] = false;
                fxn_enabled["fxnOpenOutputFolder"] = false;
                fxn_enabled["fxnNewJob"] = p_session_state.m_has_privilege_job_create;
                fxn_enabled["fxnRepeat"] = false; // 'Submit all jobs again' currently cannot be performed for all jobs of a printer
                fxn_enabled["fxnRelease"] = false; // all jobs
                fxn_enabled["fxnHold"] = false; // all jobs
                fxn_enabled["fxnRelease1"] = false; // next job
                fxn_enabled["fxnPrintNow"] = false; // only for queues
                fxn_enabled["fxnShowLog"] = false;
                fxn_enabled["fxnIncPrio"] = false;
                fxn_enabled["fxnDecPrio"] = false;
                fxn_enabled["fxnEmergencyStop"] = (p_session_state.m_has_privilege_queue_control);
                fxn_enabled["fxnDelete"] = p_session_state.m_is_super_user_context;

                fxn_tooltip["fxnEdit"] = Dorvotro.Messages.get_message(134849019);
                fxn_tooltip["fxnNewJob"] = Dorvotro.Messages.get_message(134848995);
                fxn_tooltip["fxnRepeat"] = Dorvotro.Messages.get_message(Global.g_use_ct_msgs ? 134849267 : 134849275);
                fxn_tooltip["fxnRelease"] = Dorvotro.Messages.get_message(134849107);
                fxn_tooltip["fxnHold"] = Dorvotro.Messages.get_message(134849091);
                fxn_tooltip["fxnRelease1"] = Dorvotro.Messages.get_message(134849075);
                fxn_tooltip["fxnPrintNow"] = Dorvotro.Messages.get_message(134849283);
                fxn_tooltip["fxnShowLog"] = Dorvotro.Messages.get_message(Global.g_use_ct_msgs ? 134849443 : 134849451);
                fxn_tooltip["fxnIncPrio"] = Dorvotro.Messages.get_message(134849323);
                fxn_tooltip["fxnDecPrio"] = Dorvotro.Messages.get_message(134849315);
                fxn_tooltip["fxnEmergencyStop"] = Dorvotro.Messages.get_message(Global.g_use_ct_msgs ? 134849051 : 134849059);
                fxn_tooltip["fxnDelete"] = (p_session_state.m_is_super_user_context) ? Dorvotro.Messages.get_message(Global.g_use_ct_msgs ? 134849459 : 134849467) : Dorvotro.Messages.get_message(134849475);

            } else {
                // With nothing selected, only "new job" can be enabled, and only for users with
                // the job-create privilege.
                fxn_enabled["fxnEdit"] = false;
                fxn_enabled["fxnShowJobPreview"] = false;
                fxn_enabled["fxnOpenOutputFolder"] = false;
                fxn_enabled["fxnNewJob"] = p_session_state.m_has_privilege_job_create;
                fxn_enabled["fxnRepeat"] = false;
                fxn_enabled["fxnRelease"] = false;
                fxn_enabled["fxnHold"] = false;
                fxn_enabled["fxnRelease1"] = false;
                fxn_enabled["fxnPrintNow"] = false;
                fxn_enabled["fxnShowLog"] = false;
                fxn_enabled["fxnIncPrio"] = false;
                fxn_enabled["fxnDecPrio"] = false;
                fxn_enabled["fxnEmergencyStop"] = false;
                fxn_enabled["fxnDelete"] = false;

                fxn_tooltip["fxnEdit"] = Dorvotro.Messages.get_message(134849019);
                fxn_tooltip["fxnNewJob"] = Dorvotro.Messages.get_message(134848995);
                fxn_tooltip["fxnRepeat"] = Dorvotro.Messages.get_message(Global.g_use_ct_msgs ? 134849267 : 134849275);
                fxn_tooltip["fxnRelease"] = Dorvotro.Messages.get_message(134849107);
                fxn_tooltip["fxnHold"] = Dorvotro.Messages.get_message(134849091);
                fxn_tooltip["fxnRelease1"] = Dorvotro.Messages.get_message(134849075);
                fxn_tooltip["fxnPrintNow"] = Dorvotro.Messages.get_message(134849283);
                fxn_tooltip["fxnShowLog"] = Dorvotro.Messages.get_message(Global.g_use_ct_msgs ? 134849443 : 134849451);
                fxn_tooltip["fxnIncPrio"] = Dorvotro.Messages.get_message(134849323);
                fxn_tooltip["fxnDecPrio"] = Dorvotro.Messages.get_message(134849315);
                fxn_tooltip["fxnEmergencyStop"] = Dorvotro.Messages.get_message(Global.g_use_ct_msgs ? 134849051 : 134849059);
                fxn_tooltip["fxnDelete"] = (p_session_state.m_is_super_user_context) ? Dorvotro.Messages.get_message(Global.g_use_ct_msgs ? 134849291 : 134849299) : Dorvotro.Messages.get_message(134849475);
            }

            // ContainsValue compares boxed values with Equals. Only a real bool true counts, and
            // the softproof object or a certification string does not. When no entry is true in
            // context-menu mode, a single fxnNOP entry is added, so the menu is never empty.
            if ((p_for_context_menu) && (!(fxn_enabled.ContainsValue(true)))) {
                fxn_enabled["fxnNOP"] = true;
                fxn_tooltip["fxnNOP"] = Dorvotro.Messages.get_message(134850755);
            }

            var serializer = new System.Web.Script.Serialization.JavaScriptSerializer();
            return serializer.Serialize(dict_for_json);
        }

        /// <summary> Builds the selection spec of the current job, queue and printer. </summary>
        /// <remarks>
        /// @abstract
        ///     Check if each printer, queue and job is exist, append the information to the xml string
        /// </remarks>
        private void set_selected_object(Session_state p_session_state, int p_job_id, int p_queue_id, int p_printer_id, ref string p_obj_spec, out string p_error_msg)
        {
            // The error is reset first, so callers outside the native-GUI superuser context get
            // null and an untouched spec.
            p_error_msg = null;
            if (p_session_state.m_is_native_gui_context && p_session_state.m_is_super_user_context) {
                Job_info job_info = null;
                Queue_info queue_info = null;
                Dorvotro.ColorTunerWeb.Ctw_Printer printer_info = null;
                // Only the most specific selected object is loaded. The code then walks upward: a
                // job supplies its queue, and a queue supplies its printer record. The spec is
                // therefore appended in the order job, printerqueue, printer.
                if (p_job_id != 0) { // selection is job
                    job_info = Job_info.create_with_id(p_job_id, out p_error_msg);
                } else if (p_queue_id != 0) { // no job, but queue
                    queue_info = Queue_info.create_with_id(p_queue_id, out p_error_msg);;
                } else if (p_printer_id != 0) {
                    printer_info = DB.g_db_context.Printers.find_id(p_printer_id, out p_error_msg);
                }

                if (job_info != null) {
                    // The id attributes come from the request parameters, not from the loaded
                    // records. The names are HTML-encoded because they are placed inside attribute
                    // values. A spec reads like `<sel type="job" id="5" name="x" />` followed by
                    // the queue and printer elements.
                    p_obj_spec += "<sel type=\"job\" id=\"" + p_job_id + "\" name=\"" + WebUtility.HtmlEncode(job_info.job_name) + "\" />";
                    queue_info = job_info.m_queue_info;
                }

                if (queue_info != null) {
                    p_obj_spec += "<sel type=\"printerqueue\" id=\"" + p_queue_id + "\" name=\"" + WebUtility.HtmlEncode(queue_info.printer_queue_name) + "\" />";
                    // This call overwrites any error left from loading the job or the queue.
                    printer_info = queue_info.get_printer_record(out p_error_msg);
                }

                if (printer_info != null) {
                    p_obj_spec += "<sel type=\"printer\" id=\"" + p_printer_id + "\" name=\"" + WebUtility.HtmlEncode(printer_info.m_DeviceName) + "\" />";
                }
            }
        }


        /// <summary> Returns the detail view of the selected job, queue or printer. </summary>
        private string show_job_details(HttpContext p_context, Session_state p_session_state)
        {
            // An "init" value in REQPARAM1 returns null, so ProcessRequest writes its placeholder.
            // Otherwise the job, the queue or the printer detail view is rendered, in that order
            // of preference. The job view receives REQPARAM2, while the queue and printer views
            // receive REQPARAM1.
            NameValueCollection query_parameters = p_context.Request.QueryString;

            int cur_job_id = 0; // db id
            int cur_queue_id = 0; // db id
            int cur_printer_id = 0; // db id
            int.TryParse(query_parameters.Get("CURJOBID"), out cur_job_id);
            int.TryParse(query_parameters.Get("CURQUEID"), out cur_queue_id);
            int.TryParse(query_parameters.Get("CURPRIID"), out cur_printer_id);

            string reqParam1 = query_parameters.Get("REQPARAM1");
            string reqParam2 = query_parameters.Get("REQPARAM2");

            string html = null;
            if (reqParam1 != "init") {
                if (cur_job_id != 0) {
                    html = GUI.echo_job_details(p_session_state, cur_job_id, reqParam2);
                } else if (cur_queue_id != 0) {
                    html = GUI.echo_queue_details(p_session_state, cur_queue_id, true, reqParam1, false, false);
                } else if (cur_printer_id != 0) {
                    html = GUI.echo_printer_details(p_session_state, cur_printer_id, true, reqParam1, false);
                }
            }
            return html;
        }

        /// <summary>
        /// New-UI version that returns a model instead of HTML. It returns null for "init" or when
        /// nothing is selected. A job model also carries the legacy job-details HTML in
        /// PreviewPage.
        /// </summary>
        private InfoVm show_job_details_for_new_ui(HttpContext p_context, Session_state p_session_state) {
            NameValueCollection query_parameters = p_context.Request.QueryString;

            int cur_job_id = 0; // db id
            int cur_queue_id = 0; // db id
            int cur_printer_id = 0; // db id
            int.TryParse(query_parameters.Get("CURJOBID"), out cur_job_id);
            int.TryParse(query_parameters.Get("CURQUEID"), out cur_queue_id);
            int.TryParse(query_parameters.Get("CURPRIID"), out cur_printer_id);

            string reqParam1 = query_parameters.Get("REQPARAM1");
            string reqParam2 = query_parameters.Get("REQPARAM2");

            InfoVm infoVm = null;
            if (reqParam1 != "init") {
                if (cur_job_id != 0) {
                    infoVm = get_job_jobs_info(cur_job_id, p_session_state);
                    infoVm.PreviewPage = GUI.echo_job_details(p_session_state, cur_job_id, reqParam2);
                } else if (cur_queue_id != 0) {
                    infoVm = get_queue_jobs_info(cur_queue_id, p_session_state);
                } else if (cur_printer_id != 0) {
                    infoVm = get_printer_jobs_info(cur_printer_id, p_session_state);
                }
            }
            return infoVm;
        }

        private string get_window_content(HttpContext p_context, Session_state p_session_state)
        {
            // REQPARAM1 names the window to build, and popup is true for every window that takes
            // it. REQPARAM2 and REQPARAM3 carry window-specific arguments, and the upload and
            // settings windows share one builder that is told apart by its last argument.
            NameValueCollection query_parameters = p_context.Request.QueryString;
            string req_param1 = query_parameters.Get("REQPARAM1");
            string html = "";
            bool popup = true;

            int cur_job_id = 0; // db id
            int cur_queue_id = 0; // db id
            int cur_printer_id = 0; // db id
            int.TryParse(query_parameters.Get("CURJOBID"), out cur_job_id);
            int.TryParse(query_parameters.Get("CURQUEID"), out cur_queue_id);
            int.TryParse(query_parameters.Get("CURPRIID"), out cur_printer_id);

            switch (req_param1) {
                case "preflightWin":
                    html = GUI.display_preflight_log_win(p_session_state, popup, query_parameters.Get("REQPARAM2"));
                    break;
                case "softproofLog":
                    html = GUI.display_softproof_log_win(p_session_state, popup, query_parameters.Get("REQPARAM2"));
                    break;
                case "certifiedWin":
                    html = GUI.display_certification_win(p_session_state, query_parameters.Get("REQPARAM2"));
                    break;
                case "examinationLog":
                    html = GUI.display_job_examination_log_win(p_session_state, popup, query_parameters.Get("REQPARAM2"), query_parameters.Get("REQPARAM3"));
                    break;
                case "uploadWin":
                    html = GUI.display_upload_settings_win(p_session_state, cur_job_id, cur_queue_id, cur_printer_id, /*p_upload:*/ true);
                    break;
                case "settingsWin":
                    html = GUI.display_upload_settings_win(p_session_state, cur_job_id, cur_queue_id, cur_printer_id, /*p_upload:*/ false);
                    break;
                case "appearanceWin":
                    html = GUI.display_appearance_win(p_session_state, cur_job_id, cur_queue_id, cur_printer_id);
                    break;
                default:
                    // The unknown window type is HTML-encoded before it is echoed back, because it
                    // comes straight from the query string.
                    html = "Window type '" + WebUtility.HtmlEncode(req_param1) + "' is unknown.";
                    break;
            }

            return html;
        }

        /// <summary> write customizing parameters </summary>
        /// <remarks>
        /// @abstract
        ///     write customizing parameters of a queue or of the logged on user
        /// </remarks>
        private string set_customizing_parameter(HttpContext p_context, Session_state p_session_state)
        {
            // REQPARAM1 is the target kind, "queue" or "user", and REQPARAM2 the queue id.
            // REQPARAM3 is a comma list of name:value pairs. For example,
            // "css_color:red,css_background_color:#eee" stores two parameters.
            NameValueCollection query_parameters = p_context.Request.QueryString;
            string req_param1 = query_parameters.Get("REQPARAM1");
            string req_param2 = query_parameters.Get("REQPARAM2");
            string req_param3 = query_parameters.Get("REQPARAM3");
            string error = null;

            switch (req_param1)
            {
                case "queue":
                    int cur_queue_id = 0; // db id
                    int.TryParse(req_param2, out cur_queue_id);
                    // A queue that does not load is skipped. The error from create_with_id is then
                    // logged at the end.
                    var cur_queue = Queue_info.create_with_id(cur_queue_id, out error);
                    if(cur_queue!=null && string.IsNullOrEmpty(req_param3) == false){
                        var arr                 = req_param3.Split(',');
                        for(int a_idx          = 0; arr.Length > a_idx; a_idx++) {
                            // Items that do not split into exactly two parts, such as "x" or
                            // "a:b:c", are skipped, so a value that itself contains ':' is never
                            // stored. The loop stops at the first pair that reports an error.
                            var each_parm = arr[a_idx].Split(':');
                            if(each_parm.Length ==2)
                                cur_queue.set_customizing_parameter(each_parm[0], each_parm[1]
                                    , p_session_state.m_logged_on_user_id, out error);
                            if(string.IsNullOrEmpty(error) == false)
                                break;
                        }
                    }
                    break;

                case "user":
                    int cur_user_id = 0; // db id
                    int.TryParse(req_param2, out cur_user_id);

                    if (string.IsNullOrEmpty(req_param3) == false) {
                        var arr = req_param3.Split(',');

                        for (int a_idx = 0; arr.Length > a_idx; a_idx++) {
                            var each_parm = arr[a_idx].Split(':');
                            // User parameters are written through the session-based setter with
                            // the logged-on user's id. The same pair rules and stop-at-first-error
                            // rule as for queues apply.
                            if (each_parm.Length == 2)
                                System_info.set_customizing_parameter_by_session(
                                    each_parm[0], each_parm[1], p_session_state.m_logged_on_user_id
                                    , out error);
                            if (string.IsNullOrEmpty(error) == false)
                                break;
                        }
                    }
                    break;
                default:
                    p_session_state.log_error("Unexpected customizing object '" + req_param1 + "' ID=" + req_param2 + ".");
                    break;
            }

            // One log entry covers either a failed load or a failed write. The response is "" in
            // every case, so the client gets no feedback.
            if (!string.IsNullOrEmpty(error)){
                p_session_state.log_error("Error loading " + req_param1 + " ID=" + req_param2 + " for customizing: " + error);
            }
            return "";
        }

        private string change_copy_count(HttpContext p_context, Session_state p_session_state)
        {
            // REQPARAM1 is the job id and REQPARAM2 the operator "inc" or "dec". Any other
            // operator changes nothing.
            NameValueCollection query_parameters = p_context.Request.QueryString;

            string s_job_id = query_parameters.Get("REQPARAM1");
            string s_operator = query_parameters.Get("REQPARAM2");

            int job_id = 0; // db id
            int.TryParse(s_job_id, out job_id);
            string error;
            Job_info job_info = Job_info.create_with_id(job_id, out error);
            if (!string.IsNullOrEmpty(error)) {
                p_session_state.log_error("Failed to load job (ID:" + s_job_id + "): " + error);
                return "";
            }

            // The current count is read through get_param_copies_count and then written back
            // through job_copies_count. Decrementing stops at 1, so 3 becomes 2 while 1 stays 1.
            int current_copy_count = JT.get_param_copies_count(job_info, null);
            if (s_operator == "inc") {
                job_info.job_copies_count = current_copy_count + 1;
            } else if (s_operator == "dec") {
                if (current_copy_count > 1) {
                    job_info.job_copies_count = current_copy_count - 1;
                }
            }

            return "";
        }

        //Handling Job Queue Paper context menu functions
        private string do_jqp_context_func(HttpContext p_context, Session_state p_session_state)
        {
            // Runs a context function on the current selection. Job functions are tried first;
            // when the job branch does not know the function, it clears func_descr and the queue
            // branch gets a turn, then the printer branch. The response is an alert text, an error
            // text or "RPC-SUCCESS".
            NameValueCollection query_parameters = p_context.Request.QueryString;

            string s_func_name = query_parameters.Get("REQPARAM1");
            string s_sel_ids = query_parameters.Get("SELIDS");

            string func_descr = null;
            string error = null;
            string alert_msg = null;
            int cur_job_id, cur_queue_id, cur_printer_id;
            int.TryParse(query_parameters.Get("CURJOBID"), out cur_job_id);
            int.TryParse(query_parameters.Get("CURQUEID"), out cur_queue_id);
            int.TryParse(query_parameters.Get("CURPRIID"), out cur_printer_id);

            if (cur_job_id != 0) {
                func_descr = "Job(ID=" + cur_job_id + ") " + s_func_name;
                Job_info job_info = Job_info.create_with_id(cur_job_id, out error);
                List<int> selected_ids = new List<int>();

                // SELIDS holds the other selected job boxes. Each "jobBox_" prefix is found and
                // the integer after it is read. Zero ids and the current job's id are dropped, but
                // duplicates are kept. For example, "jobBox_12,jobBox_15,jobBox_7" with current
                // job 12 gives [15, 7].
                while (true) {
                    int str_pos = s_sel_ids.IndexOf("jobBox_");
                    if (str_pos < 0) {
                        break;
                    }
                    s_sel_ids = s_sel_ids.Substring(str_pos + "jobBox_".Length);
                    int id = Utilities.get_int_token(ref s_sel_ids);
                    if (id != 0) {
                        if (id != cur_job_id) {
                            selected_ids.Add(id);
                        }
                    }
                }

                // Each function is applied to the current job first. The other selected jobs are
                // handled only while error is still empty. Because error also holds the result of
                // loading the job, a failed load skips the multi-job step as well.
                switch (s_func_name) {
                    case "fxnRelease":
                        if (job_info != null) {
                            job_info.release_job(out error);
                        }
                        if (selected_ids.Count > 0 && string.IsNullOrEmpty(error)) {
                            Job_info.multi_release_job(selected_ids, out error);
                        }
                        break;
                    case "fxnHold":
                        if (job_info != null) {
                            job_info.hold_job( out error);
                        }
                        if (selected_ids.Count > 0 && string.IsNullOrEmpty(error)) {
                            Job_info.multi_hold_job(selected_ids, out error);
                        }
                        break;
                    case "fxnIncPrio":
                        if (job_info != null) {
                            job_info.change_job_prio_class(+1, out error);
                        }
                        if (selected_ids.Count > 0 && string.IsNullOrEmpty(error)) {
                            Job_info.multi_change_job_prio_class(selected_ids, +1, out error);
                        }
                        break;
                    case "fxnDecPrio":
                        if (job_info != null) {
                            job_info.change_job_prio_class(-1, out error);
                        }
                        if (selected_ids.Count > 0 && string.IsNullOrEmpty(error)) {
                            Job_info.multi_change_job_prio_class(selected_ids, -1, out error);
                        }
                        break;
                    case "fxnRepeat":
                        if (job_info != null) {
                            job_info.repeat_job(p_session_state.m_logged_on_user_id, out error);
                        }
                        if (job_info != null && selected_ids.Count > 0 && string.IsNullOrEmpty(error)) {
                            job_info.multiple_repeat_job(selected_ids, p_session_state.m_logged_on_user_id, out error);
                        }
                        break;
                    case "fxnDelete":
                        if (string.IsNullOrEmpty(error)) {
                            job_info.delete_job(p_session_state.m_logged_on_user_id, out error);
                        }
                        if (selected_ids.Count > 0 && string.IsNullOrEmpty(error)) {
                            job_info.multi_delete_job(p_session_state.m_logged_on_user_id, selected_ids, out error);
                        }
                        break;
                    case "fxnEmergencyStop":
                        if (job_info != null) {
                            job_info.emergency_stop(out error);
                        }
                        if (job_info != null && selected_ids.Count > 0 && string.IsNullOrEmpty(error)) {
                            job_info.multiple_emergency_stop(selected_ids, out error);
                        }
                        break;
                    default:
                        func_descr = null;
                        break;
                }
            }

            // The queue branch runs only when no job function handled the request. Release and
            // single release are gated by the licence check, which sets alert_msg when the limit
            // is exceeded.
            if (cur_queue_id != 0 && string.IsNullOrEmpty(func_descr)) {
                func_descr = "Queue(ID=" + cur_queue_id + ") " + s_func_name;
                Queue_info queue_info = Queue_info.create_with_id(cur_queue_id, out error);
                switch (s_func_name) {
                    case "fxnRelease":
                        if (queue_info != null && check_licensed_printers(p_session_state.m_num_licensed_printers, ref alert_msg)) {
                            queue_info.release_queue(out error);
                        }
                        break;
                    case "fxnRelease1":
                        if (queue_info != null && check_licensed_printers(p_session_state.m_num_licensed_printers, ref alert_msg)) {
                            queue_info.release_queue_single_job(out error);
                        }
                        break;
                    case "fxnHold":
                        if (queue_info != null) {
                            queue_info.hold_queue(out error);
                        }
                        break;
                    case "fxnPrintNow":
                        if (queue_info != null) {
                            // Print-now needs the scatter-proof privilege, checked again here.
                            // Without it, a catalog message is reported as the error instead.
                            if (p_session_state.m_has_privilege_scatterproof_edit) {
                                queue_info.scatter_proof_now(p_session_state.m_logged_on_user_id, out error);
                            } else {
                                error = Dorvotro.Messages.get_message(134850219);
                            }
                        }
                        break;
                    case "fxnDelete":
                        if (queue_info != null) {
                            queue_info.delete_queue(p_session_state.m_logged_on_user_id, out error);
                        }
                        break;
                    default:
                        func_descr = null;
                        break;
                }
            }

            if (cur_printer_id != 0 && string.IsNullOrEmpty(func_descr)) {
                func_descr = "Printer(ID=" + cur_printer_id + ") " + s_func_name;
                // Both calls write to error, so a failure while building the printer list options
                // is overwritten by the lookup's result.
                Printer_info printer_info = Printer_info.get_printer_by_id(p_session_state.get_printer_list_options(out error), cur_printer_id, out error);
                switch (s_func_name) {
                    case "fxnEmergencyStop":
                        if (printer_info != null) {
                            printer_info.emergency_stop(out error);
                        }
                        break;
                    case "fxnDelete":
                        // When delete_printer returns false, its own message is replaced by a
                        // fixed catalog text. A failure therefore shows that text whatever the
                        // cause was.
                        if (printer_info != null && ! printer_info.delete_printer(out error)) {
                            error = Dorvotro.Messages.get_message(Global.g_use_ct_msgs ? 134850355 : 134850363);
                        }
                        break;
                    default:
                        func_descr = null;
                        break;
                }
            }

            // No branch claimed the function, so the error message describes which ids are
            // missing. The checks run in order: no printer and no queue, then no job and no queue,
            // then no job, then no queue, then no printer. When all three ids are present, the
            // function is simply unknown and is also reported through trigger_error.
            if (string.IsNullOrEmpty(func_descr)) {
                func_descr = "Fxn(JobID=" + query_parameters.Get("CURJOBID") + ", QueueID=" + query_parameters.Get("CURQUEID") + ", PrinterID=" + query_parameters.Get("CURPRIID")
                        + ") " + s_func_name;

                if (cur_printer_id == 0 && cur_queue_id == 0) {
                    error = Dorvotro.Messages.get_message(Global.g_use_ct_msgs ? 134849251 : 134849259);
                } else if (cur_job_id == 0 && cur_queue_id == 0) {
                    error = Dorvotro.Messages.get_message(134851483);
                } else if (cur_job_id == 0) {
                    error = Dorvotro.Messages.get_message(134848715);
                } else if (cur_queue_id == 0) {
                    error = Dorvotro.Messages.get_message(134851491);
                } else if (cur_printer_id == 0) {
                    error = Dorvotro.Messages.get_message(Global.g_use_ct_msgs ? 134851499 : 134851507);
                } else {
                    error = Dorvotro.Messages.get_message(134850211);
                    Logger.trigger_error("unexpected context function '" + s_func_name + "'", 512);
                }
            }

            // The response is plain text. The licence alert takes priority over an error message,
            // and an error message takes priority over success.
            p_context.Response.ContentType = "text/plain";
            if (!string.IsNullOrEmpty(alert_msg)) {
                return alert_msg;
            }
            if (!string.IsNullOrEmpty(error)) {
                p_session_state.log_error(func_descr + " FAILED, User(ID=" + p_session_state.m_logged_on_user_id + "): " + error);
                // The failure text is built from a catalog format and the function's button label.
                // A function without a mapped label, such as fxnAppearance, falls back to its raw
                // name and triggers an internal error report.
                string button_name = fxn_name_to_button_text(s_func_name);
                if (button_name == null) {
                    Logger.trigger_error("function '" + s_func_name + "' has no '$buttonName' text", 512);
                    button_name = s_func_name;
                }
                return string.Format(Dorvotro.Messages.get_message(134851403), button_name) + " " + error;
            } else {
    
                // The fixed marker string returned when no error or alert was produced.
                return "RPC-SUCCESS";
            }
        }

        // returns true, when number of printers for owner is <= licensed number

        private bool check_licensed_printers(int p_num_licensed_printers, ref string p_user_friendly_error_msg)
        {
            // Returns true when the number of registered printers is within the licence. An alert
            // text is produced only when more real printers exist than are licensed.
            if (p_num_licensed_printers == 0) { // master server (unlimited gui)
                return true;
            }
            // The limit is checked only when the supported device kinds are exactly "printer". Any
            // other configuration passes without a count.
            if (Global.g_oem_config.m_supported_device_kinds != "printer") { // check only for real printers
                return true;
            }
            string error;
            int num_printers = Printer_info.get_num_printers_for_kind("printer", out error); // sql query, potentially slow!
            if (num_printers <= p_num_licensed_printers) {
                return true;
            }

            // The message format is first converted with fao_to_net_format so that string.Format
            // can fill it with the count, the limit and the excess. For example, 7 printers
            // against 5 licensed fill in 7, 5 and 2.
            string custom_error = Dorvotro.Basics.fao_to_net_format(Dorvotro.Messages.get_message(134525370));
            p_user_friendly_error_msg = string.Format(custom_error, num_printers, p_num_licensed_printers, num_printers - p_num_licensed_printers);
            return false;
        }

        // converts function names to button names. May have to be extended!
        private string fxn_name_to_button_text(string p_fxn_name)
        {
            // Maps a function name to the catalog id of its button label. fxnEdit and
            // fxnShowJobPreview share one label. An unmapped name, or one left at 0, returns null,
            // which the caller handles.
            int message_id = 0;
            switch (p_fxn_name) {
                case "fxnEdit":
                    message_id = 134850587;
                    break;
                case "fxnShowJobPreview":
                    message_id = 134850587;
                    break;
                case "fxnRelease":
                    message_id = 134849115;
                    break;
                case "fxnRelease1":
                    message_id = 134849083;
                    break;
                case "fxnHold":
                    message_id = 134849099;
                    break;
                case "fxnRepeat":
                    message_id = 134850603;
                    break;
                case "fxnDelete":
                    message_id = 134850611;
                    break;
                case "fxnPrintNow":
                    message_id = Global.g_use_ct_msgs ? 134850619 : 134850627;
                    break;
                case "fxnIncPrio":
                    message_id = 134850635;
                    break;
                case "fxnDecPrio":
                    message_id = 134850643;
                    break;
                case "fxnEmergencyStop":
                    message_id = 134849067;
                    break;
            }
            if (message_id == 0) {
                return null;
            }
            return Dorvotro.Messages.get_message(message_id);
        }

        /// <summary>
        /// Loads the user whose id is in REQPARAM1. When no user is returned, it logs the failure
        /// and returns an error dialog whose close element calls endModalDialog. Otherwise it
        /// returns null and the user through the out parameter, which callers test instead of the
        /// return value.
        /// </summary>
        private static string get_user_info_from_reqparam1(NameValueCollection p_request_params, Session_state p_session_state, out User_info p_user_info)
        {
            //> Read the User ID paramenter
            string str_user_id = p_request_params.Get("REQPARAM1");
            string error;
            int user_id;
            int.TryParse(str_user_id, out user_id);
            p_user_info = User_info.create_with_id(user_id, out error);

            //> Check parameter
            if (p_user_info == null) {
                string newDialogHtml = "<div style=\"margin-left:50px\"><span style=\"color:red;font-weight:bold\">"
                    + Dorvotro.Messages.get_message(134851475)
                    + "</span><br /><div onclick=\"endModalDialog()\">" + Dorvotro.Messages.get_message(134848587) + "</div></div>";
                
                p_session_state.log_error("Unable to load userdata for ID "
                    + str_user_id + " for editing:" + error);
                return newDialogHtml;
            }

            return null;        //> no error: user info available
        }
        
        /// <summary>Removes the user</summary>
        private string do_rpc_delete_user(HttpContext p_context, Session_state p_session_state)
        {
            // Deletes the user from REQPARAM1 only when the user loads, the session may delete
            // that user and delete_user reports success. Short-circuit evaluation keeps the
            // permission check ahead of the deletion. The outcome is only logged, and the response
            // is always "".
            string error;

            int user_id;
            int.TryParse(p_context.Request.QueryString.Get("REQPARAM1"), out user_id);
            User_info user_info = User_info.create_with_id(user_id, out error);

            if (user_info != null && p_session_state.get_can_delete_user(user_info) && user_info.delete_user()) {
                p_session_state.log_info("User " + user_info.login_name    + " succesfully deleted by User "
                    + p_session_state.m_logged_on_user_name);
            } else {
                p_session_state.log_error("User " + (user_info != null ? user_info.login_name : user_id.ToString()) + " could not be deleted by User "
                    + p_session_state.m_logged_on_user_name + ". -->error_msg");
            }

            return "";
        }

        /// <summary>
        /// Returns the delete-confirmation dialog for the user in REQPARAM1, or the error dialog
        /// from the lookup when that user cannot be loaded.
        /// </summary>
        private string get_um2_delete_user(HttpContext p_context, Session_state p_session_state)
        {
            User_info user_info;
            string null_out_msg = get_user_info_from_reqparam1(p_context.Request.QueryString, p_session_state, out user_info);
            if (user_info == null) {
                return null_out_msg;
            }

            string r_dialog_content = GUI.echo_um2_delete_dialog(p_session_state, user_info);
            return r_dialog_content;
        }
        
        /// <summary>Draw user management main window (or refresh it) </summary>
        private string get_um2_user_view(HttpContext p_context, Session_state p_session_state)
        {
            // A positive REQPARAM1 selects a new sort column, which is stored in the session
            // before the view is rendered. A value of 0 or a non-numeric one just redraws with the
            // stored sorting.
            NameValueCollection query_parameters = p_context.Request.QueryString;
            int sortByCol; 
            string sort_method = null;
            int.TryParse(query_parameters.Get("REQPARAM1"), out sortByCol);
            
            if (sortByCol > 0) { //no use when the window is re-drawn
                sort_method = GUI.get_user_view_sort_method(sortByCol);

                // store the sorting in the session
                p_session_state.m_userlist_recent_sort_column = sortByCol;
                GUI.ct_sortable_build_sort_option(p_session_state.m_userlist_current_sort_option, sort_method);
            }
            
            string html = GUI.echo_um2_user_view(p_session_state);
            return html;
        }

        /// <summary>
        /// Only superusers receive the empty details dialog for a new user. Everyone else gets an
        /// error dialog with the HTML-encoded permission message, and that dialog markup is also
        /// written to the log.
        /// </summary>
        private string get_um2_new_user(HttpContext p_context, Session_state p_session_state)
        {
            if (p_session_state.m_is_super_user_context == false) {
                string newDialogHtml = "<div style='margin-left:50px'><span style='color:red;font-weight:bold'>"
                    + WebUtility.HtmlEncode(Dorvotro.Messages.get_message(134850219))
                    + "</span><br /><div onclick=\"endModalDialog()\">" + Dorvotro.Messages.get_message(134848587) + "</div></div>";

                p_session_state.log_error(newDialogHtml);
                return newDialogHtml;
            }

            string html = GUI.echo_um2_user_details_dialog(p_session_state, null);
            return html;
        }

        /// <summary>
        /// Returns the details dialog filled with the user from REQPARAM1, or the lookup's error
        /// dialog.
        /// </summary>
        private string get_um2_edit_user(HttpContext p_context, Session_state p_session_state)
        {
            User_info user_info;
            string null_out_msg = get_user_info_from_reqparam1(p_context.Request.QueryString, p_session_state, out user_info);
            if (user_info == null) {
                return null_out_msg;
            }

            string html = GUI.echo_um2_user_details_dialog(p_session_state, user_info);
            return html;
        }

        /// <summary>
        /// Returns the user-queue details dialog for the queue in REQPARAM1. A queue that cannot be
        /// loaded yields "" after logging.
        /// </summary>
        private string get_um2_edit_user_queue(HttpContext p_context, Session_state p_session_state)
        {
            string reqparam1 = p_context.Request.QueryString.Get("REQPARAM1");
            string error;
            int queue_id;
            int.TryParse(reqparam1, out queue_id);
            Queue_info queue_info = Queue_info.create_with_id(queue_id, out error);

            //> Check parameter
            if (queue_info == null) {
                p_session_state.log_error("Error loading printer-queue ID=" + reqparam1 + ": " + error);
                return "";
            }

            string html = GUI.echo_um2_user_queue_details_dialog(p_session_state, queue_info);
            return html;
        }

        ///<summary>Runs the job method named in REQPARAM2 on the job given by REQPARAM1</summary>
        private string do_rpc_job_method(HttpContext p_context, Session_state p_session_state)
        {
            //> Common check
            NameValueCollection query_parameters = p_context.Request.QueryString;
            // The browser is identified from the user agent. Only modify_job_separation_dialog
            // makes use of it.
            string s_user_agent = Utilities.identify_browser(p_context.Request.ServerVariables["HTTP_USER_AGENT"]);
            string req_param1 = query_parameters.Get("REQPARAM1");
            string req_param2 = query_parameters.Get("REQPARAM2");
 
            //> Load job using Job ID (common regardless of method names)
            string error;
            int job_id;
            int.TryParse(req_param1, out job_id);
            // Only a reported error stops the method here. Its text is escaped with
            // quote_javascript_string and returned inside an alert script.
            Job_info cur_job = Job_info.create_with_id(job_id, out error);
            if (!string.IsNullOrEmpty(error)) {
                p_session_state.log_error("Error loading job ID=" + req_param1 +" for jobMethod "+ req_param2+ ": " + error);
                return  "<script>alert('" + Utilities.quote_javascript_string(error) +"')</script>";
            }

            string xsl_dialog_destroy = null;
            // For "examineJobWithDZImage", a REQPARAM3 of "SWITCHPAGE" only stores the page from
            // REQPARAM4 and reloads. Any other REQPARAM3 first starts an image calculation in that
            // mode for the page. In both cases the page number is kept in the session, so it
            // survives the reload the client performs.
            if (req_param2 == "examineJobWithDZImage") {
                string req_param3 = query_parameters.Get("REQPARAM3");
                int map_page_num;
                int.TryParse(query_parameters.Get("REQPARAM4"), out map_page_num);
                if (req_param3 == "SWITCHPAGE") {
                    p_session_state.m_map_page_num_for_reload = map_page_num;
                    return "<script>location.reload();</script>";
                } else {
                    GUI.start_pje_image_calc(p_session_state, cur_job, req_param3, map_page_num);
                    p_session_state.m_map_page_num_for_reload = map_page_num;
                    xsl_dialog_destroy = "<script>location.reload();</script>";
                }
            } else if (req_param2 == "modifyJobSeparationDialog") {
                string req_param3 = query_parameters.Get("REQPARAM3");
                string req_param4 = query_parameters.Get("REQPARAM4");
                string req_param5 = query_parameters.Get("REQPARAM5");
                string req_param6 = query_parameters.Get("REQPARAM6");
                // The dialog call receives REQPARAM3 to REQPARAM6 in order, and its returned
                // markup becomes the response.
                xsl_dialog_destroy = GUI.modify_job_separation_dialog(p_session_state, cur_job, req_param3, req_param4, req_param5, req_param6, s_user_agent);
            } else if (req_param2 == "selectPaletteFile") {
                string req_param3 = query_parameters.Get("REQPARAM3");
                string selected_palette_filename = query_parameters.Get("REQPARAM4");
                xsl_dialog_destroy = GUI.select_palette_file(p_session_state, cur_job, req_param3, selected_palette_filename);
            } else if (req_param2 == "select_color_from_palette") {
                string req_param3 = query_parameters.Get("REQPARAM3");
                string selected_color_name = query_parameters.Get("REQPARAM4");
                // A palette colour click returns the spot-colour details as JSON rather than as a
                // script.
                GUI.Spoco_details spoco_details = GUI.color_in_color_list_clicked(p_session_state, cur_job, req_param3, selected_color_name);
                xsl_dialog_destroy = spoco_details_to_json(spoco_details);
            } else if (req_param2 == "modifyJobSeparation") {
                string req_param3 = query_parameters.Get("REQPARAM3");
                string req_param4 = query_parameters.Get("REQPARAM4");
                string req_param5 = query_parameters.Get("REQPARAM5");
                string req_param6 = query_parameters.Get("REQPARAM6");
                string req_param7 = query_parameters.Get("REQPARAM7");
                string error_msg;
                // Applies the separation change. On failure the message is turned into a
                // JavaScript literal with json_from and unescaped on the client before it is
                // shown. On success REQPARAM7 is stored in the session for the reloaded page and a
                // reload is requested.
                GUI.modify_job_separation(p_session_state, cur_job, req_param3, req_param4, req_param5, req_param6, out error_msg);
                if (!string.IsNullOrEmpty(error_msg)) {
                    xsl_dialog_destroy = "<script>alert(String(" + Utilities.json_from(error_msg) + ").unescapeHTMLwithControlChars());</script>";
                } else {
                    p_session_state.m_map_state_for_reload = req_param7;
                    xsl_dialog_destroy = "<script>location.reload();</script>";
                }
            } else if (req_param2 == "check_manual_color_input") {
                string req_param3 = query_parameters.Get("REQPARAM3");
                string req_param4 = query_parameters.Get("REQPARAM4");
                string req_param5 = query_parameters.Get("REQPARAM5");
                string req_param6 = query_parameters.Get("REQPARAM6");
                // The request parameters are passed in the order REQPARAM5, REQPARAM4, REQPARAM3,
                // REQPARAM6, not in the order they were read. The result is returned as JSON, like
                // the palette click.
                GUI.Spoco_details spoco_details = GUI.check_manual_color_input(p_session_state, cur_job, req_param5, req_param4, req_param3, req_param6);
                xsl_dialog_destroy = spoco_details_to_json(spoco_details);
            } else if (req_param2 == "selectPreviewDZImage") {
                // These method names, and any unknown one, answer with an alert that echoes the
                // method name followed by "?".
                xsl_dialog_destroy = "<script>alert('" + Utilities.quote_javascript_string(req_param2 + "?") + "')</script>";
            } else if (req_param2 == "checkJobExamination") {
                xsl_dialog_destroy = "<script>alert('" + Utilities.quote_javascript_string(req_param2 + "?") + "')</script>";
            } else if (req_param2 == "setPreviewSeparations") {
                xsl_dialog_destroy = "<script>alert('" + Utilities.quote_javascript_string(req_param2 + "?") + "')</script>";
            } else {
                xsl_dialog_destroy = "<script>alert('" + Utilities.quote_javascript_string(req_param2 + "?") + "')</script>";
            }
            //> End of command elseif

            return xsl_dialog_destroy; // xsl_dialog_destroy indicates script to destroy XSL popup window after finishing editing
        }

        /// <summary>
        /// Copies the seven spot-colour fields into a dictionary whose keys are the camel-case
        /// names the client reads. The dictionary is then serialized with JavaScriptSerializer.
        /// </summary>
        private string spoco_details_to_json(GUI.Spoco_details p_spoco_details)
        {
            Dictionary<string, Object> dict_for_json = new Dictionary<string, Object>();
            dict_for_json["canonicalName"] = p_spoco_details.m_canonical_name;
            dict_for_json["htmlMessage"] = p_spoco_details.m_html_message;
            dict_for_json["paletteName"] = p_spoco_details.m_palette_name;
            dict_for_json["colorSource"] = p_spoco_details.m_color_source;
            dict_for_json["colorVisual"] = p_spoco_details.m_color_visual;
            dict_for_json["colorHtml"] = p_spoco_details.m_color_html;
            dict_for_json["paletteFilesFound"] = p_spoco_details.m_palette_files_found;
            var serializer = new System.Web.Script.Serialization.JavaScriptSerializer();
            return serializer.Serialize(dict_for_json);
        }
        

        /// <summary>
        /// Returning false makes ASP.NET create a new handler instance for each request instead of
        /// reusing one.
        /// </summary>
        public bool IsReusable
        {
            get {
                return false;
            }
        }

        /// <summary>
        /// Stores five panel values as one comma-separated "uisettings" parameter for the logged-on
        /// user. The order is REQPARAM4, REQPARAM7, REQPARAM5, REQPARAM8, REQPARAM6; the numeric
        /// values are parsed and written back as text, with non-numeric input becoming 0. For
        /// example, 2, 3, 4, true, false in REQPARAM4 to REQPARAM8 give "2,true,3,false,4".
        /// </summary>
        private void save_UI_informations(HttpContext p_context, Session_state p_session_state)
        {
            NameValueCollection req = p_context.Request.QueryString;
            //> PJE Detail NC 
            float tmp_ncoffset;
            float.TryParse(req.Get("REQPARAM4"), out tmp_ncoffset);
            string NCOffsetDetailChecked = tmp_ncoffset.ToString();

            //> PJE Detail Addition
            float tmp_patchscale, tmp_cmyaddscale;
            float.TryParse(req.Get("REQPARAM5"), out tmp_cmyaddscale);
            float.TryParse(req.Get("REQPARAM6"), out tmp_patchscale);
            string NPPatchScaleDetailChecked = req.Get("REQPARAM7");
            string CMYAdditionDetailChecked = req.Get("REQPARAM8");
            string customizing_parameter = NCOffsetDetailChecked + "," + NPPatchScaleDetailChecked + "," +  tmp_cmyaddscale.ToString() + "," + CMYAdditionDetailChecked + "," + tmp_patchscale.ToString();
            // A reported error and a thrown exception are both written to the info log only. The
            // request itself never fails because of them.
            try {
                //> saving ui settings as user customizing parameter 
                string error = null;
                System_info.set_customizing_parameter_by_user_id("uisettings", customizing_parameter
                    , p_session_state.m_logged_on_user_id, out error); //> pass the ID
                if (!string.IsNullOrEmpty(error))
                    p_session_state.log_info("Could not save user specifieic UI informations: ");

            } catch(Exception e) {
                p_session_state.log_info("Could not save user specifieic UI informations: " + e);
            }
        }

        /// <summary>
        /// Stores REQPARAM4 and REQPARAM5 as the comma-joined "pjesettings" parameter for the
        /// logged-on user. No parsing is done; a missing value just becomes an empty part. Failures
        /// are only logged, as in save_UI_informations.
        /// </summary>
        private void save_PJE_informations(HttpContext p_context, Session_state p_session_state)
        {
            NameValueCollection req = p_context.Request.QueryString;
            string req_param4 = req.Get("REQPARAM4");
            string req_param5 = req.Get("REQPARAM5");
            try {
                
                string error = null;
                string customizing_parameter =req_param4+"," + req_param5;
                //> saving ui settings as user customizing parameter 
                System_info.set_customizing_parameter_by_user_id("pjesettings", customizing_parameter
                    , p_session_state.m_logged_on_user_id, out error); //> pass the ID
                if (!string.IsNullOrEmpty(error))
                    p_session_state.log_info("Could not save user specifieic PJE informations: ");
            } catch (Exception e) {
                p_session_state.log_info("Could not save user specifieic PJE informations: " + e);
            }
        }


    }
}
