/*
 * Handles a logged-on POST that either saves print settings to an existing job or queue, or takes
 * one uploaded file and creates a print job in a queue. ProcessRequest first resolves the target
 * from CURJOBID/CURQUEID (and the file, when creating). It then checks that the settings dialog
 * state kept in the session belongs to that target, and builds a Job_ticket_collection from form
 * fields limited by the target's capabilities. Finally it either stores the settings or copies the
 * upload to a temporary folder and creates the job from it. Most paths end the HTML page with
 * html_close_and_exit; parse_numeric_field_with_unit_selector turns offset fields into millimetres
 * and remembers the unit choice in the session.
 */
using System;
using System.Web;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;

using Dorvotro;
using Dorvotro.ColorTunerWeb;

namespace MelnoRel.net
{
  /// <summary>
  /// This server side happy-api for an upload-and-process call expects these parameters:
  ///   CURQUEID, if valid the new job will be created in that queue.
  ///   justSettings, if "1" only the settings are stored to the job (CURJOBID) or queue (CURQUEID).
  ///   gp_preview, defining whether we'll generate a preview/thumbnail of the file.
  ///   ...and the file
  /// </summary>
  public class uploadHandlerSingle : IHttpHandler, System.Web.SessionState.IRequiresSessionState
  {
    public void ProcessRequest(HttpContext p_context)
    {
      Session_state session = Session_state.get_state(p_context, false);
      // The language is set before any Messages.get_message call, so the logoff error below is
      // already in the session's language.
      Messages.set_language(session.m_gldmsg_lang_code);
      // The page head is written before any check, so every early return still sends this opening
      // HTML.
      p_context.Response.Write("<html><head><title>CT6 - Print Job Creation / New Settings hanlder</title></head><body>");

      // A user id of 0 means no one is logged on; this path writes only the error text, with no
      // close button.
      if (session.m_logged_on_user_id == 0)
      {
        echo_fatal_error(p_context, Messages.get_message(134851411));
        session.log_warning("Unexpected logoff detected.");
        return;
      }
      else if (p_context.Request.HttpMethod != "POST")
      {
        // Anything but POST gets just the close button and no processing.
        html_close_and_exit(p_context);
        return;
      }

      // ok, let's fetch the params, testing/choosing the binary file 
      NameValueCollection post_params = p_context.Request.Form;
      HttpPostedFile uploaded_file = null;

      // TryParse leaves 0 when a field is missing or not numeric, so 0 below means "not given".
      int job_id = 0;
      int.TryParse(post_params.Get("CURJOBID"), out job_id);
      int queue_id = 0;
      int.TryParse(post_params.Get("CURQUEID"), out queue_id);
      int printer_id = 0;
      int.TryParse(post_params.Get("CURPRIID"), out printer_id);

      string error_msg = null;

      Job_info job = null;
      Queue_info queue = null;
      // For a settings-only request a job id wins over a queue id, and no file is needed;
      // otherwise a queue and exactly one file are required.
      if (post_params["justSettings"] == "1")
      {
        if (job_id != 0)
        {
          job = Job_info.create_with_id(job_id, out error_msg);
          if (job == null)
          {
            session.log_error("Could not fetch job " +
              job_id + ": " + error_msg);
            html_close_and_exit(p_context);
            return;
          }
        }
        else if (queue_id != 0)
        {
          queue = Queue_info.create_with_id(queue_id, out error_msg);
          if (queue == null)
          {
            session.log_error("Could not fetch printer queue " +
              queue_id + ": " + error_msg);
            html_close_and_exit(p_context);
            return;
          }

        }
        else
        {
          session.log_error("No job nor queue specified in settings change request.");
          html_close_and_exit(p_context);
          return;
        }
      }
      else if (queue_id != 0)
      {
        queue = Queue_info.create_with_id(queue_id, out error_msg);
        if (queue == null)
        {
          session.log_error("Could not fetch printer queue " +
            queue_id + ": " + error_msg);
          html_close_and_exit(p_context);
          return;
        }

        System.Web.HttpFileCollection files = p_context.Request.Files;
        // An empty FileName is what a file input with nothing chosen posts.
        if (files == null || files.Count == 0 || files[0].FileName == "")
        {
          session.log_warning("Potential upload file limit detected.");
          html_close_and_exit(p_context);
          return;
        }
        else if (files.Count != 1)
        {
          session.log_warning("Unexpected multi file upload.");
          html_close_and_exit(p_context);
          return;
        }

        // After the count checks there is exactly one file, so this leaves uploaded_file set to
        // files[0].
        for (int j = 0; j < files.Count; j++)
        {
          uploaded_file = files[j];
        }
      }
      else
      {
        session.log_error("No queue specified in job creation request.");
        html_close_and_exit(p_context);
        return;
      }

      // The dialog state is discarded when it points at another target; for example, state for job
      // 12 with CURJOBID 15 becomes null, and notification events are then not written.
      Settings_dialog_state state = session.m_offered_settings;
      if (state != null)
      {
        if (state.m_target_is_job)
        {
          if (job == null || state.m_target_id != job.id)
          {
            state = null; // mixed up the targets...
          }
        }
        else
        {
          if (queue == null || state.m_target_id != queue.queue_id)
          {
            state = null; // mixed up the targets...
          }
        }
      }

      // at last, we have checked all request params
      Job_ticket_collection settings = new Job_ticket_collection();
      // Browsers omit unchecked checkboxes, so a present field means checked.
      JT.set_param_certify_job_option(settings, post_params["gp_cert"] != null);
      if (post_params["gp_certmin"] != null)
      {
        JT.set_param_certify_status_minimum(settings, post_params["gp_certmin"]);
      }

      if (post_params["gp_notify"] != null)
      {
        JT.set_param_notification_email(settings, post_params["gp_notifyemail"]);
      }
      else
      {
        // Without gp_notify the e-mail is explicitly set to empty rather than left out.
        JT.set_param_notification_email(settings, "");
      }

      JT.set_param_preview_option(settings, post_params["gp_preview"] != null);

      if (state != null && state.m_shown_events != null) // window.opener didn't play around with it.
      {
        OrderedDictionary known_notification_events = JT.known_notification_events;
        // An event is set true only if the dialog showed it and its notify_ checkbox was posted;
        // other entries keep the value the dictionary already holds.
        foreach (DictionaryEntry entry in JT.known_notification_events)
        {
          string event_name = entry.Key as string;
          if (state.m_shown_events.Contains(event_name) && post_params["notify_" + event_name] != null)
          {
            known_notification_events[event_name] = true;
          }
        }
        JT.set_param_notification_events_ex(settings, known_notification_events);
      }

      // The capabilities come from the job or queue; each block below writes a setting only when
      // the target supports it, so unsupported options are simply absent from settings.
      Queue_capabilities can_settings = JT.get_is_can_capabilities(Global.g_oem_config, job, queue);
      {
        // handle all optional layout params that may have changed by intent...
        int copies_num;
        // Copies are taken only as a positive integer; "0" or "abc" leave the count unset.
        if (post_params["lp_copies"] != null && int.TryParse(post_params["lp_copies"], out copies_num) && copies_num > 0)
        {
          JT.set_param_copies_count(settings, copies_num);
        }

        if (can_settings.m_can_scale && post_params["or_select"] != null)
        {
          string auto_or = post_params["or_select"];
          // "1" shrinks to paper, "3" uses explicit factors, "2" and any other value fall back to
          // fit_to_paper.
          if (auto_or == "1")
          {
            JT.set_param_scale_mode(settings, "shrink_to_paper");
          }
          else if (auto_or == "3")
          {
            JT.set_param_scale_mode(settings, "use_factor");
            // The factors arrive as percentages. For example, or_scaleX=150 with or_constrain
            // checked gives 1.5 for both axes; an X of 0 becomes 100, and a Y of 0 copies X.
            float sx = Basics.dds_parse_float(post_params["or_scaleX"]);
            float sy = Basics.dds_parse_float(post_params["or_scaleY"]);
            if (sx == 0)
            {
              sx = 100;
            }
            if (post_params["or_constrain"] != null)
            {
              sy = sx;
            }
            else if (sy == 0)
            {
              sy = sx;
            }
            JT.set_param_scale_factor(settings, sx / 100, sy / 100);
          }
          else
          {
            if (auto_or != "2")
              session.log_warning("Unexpected DocScaleMode: ' " + auto_or + "', using 'fit_to_paper'");
            JT.set_param_scale_mode(settings, "fit_to_paper");
          }
        }

        if (can_settings.m_can_orientation && post_params["or_orientation"] != null)
        {
          int ror = 0;
          // Values 1 to 8 are shifted down to 0 to 7, so "3" is stored as "2"; "fit_to_paper" or
          // anything outside that range stores fit_to_paper.
          if (post_params["or_orientation"] == "fit_to_paper" ||
                !int.TryParse(post_params["or_orientation"], out ror) ||
                ror < 1 || ror > 8)
          {
            JT.set_param_rotation_mode(settings, "fit_to_paper");
          }
          else
          {
            JT.set_param_rotation_mode(settings, (ror - 1).ToString()); // compensate for JS offset!
          }
        }

        if (can_settings.m_can_center && post_params["lp_center"] != null)
        {
          JT.set_param_center_mode(settings, post_params["lp_center"]);
        }

        if (can_settings.m_can_mirror)
        {
          JT.set_param_layout_mirror_mode(settings, post_params["lp_mirror"] != null);
        }

        if (can_settings.m_can_invert_separations)
        {
          JT.set_param_layout_invert_mode(settings, post_params["lp_invert"] != null);
        }

        if (can_settings.m_can_two_sided_printing)
        {
          // Each offset is stored in millimetres, and the unit selector is also written back into
          // session.m_units, so the session remembers the mm or inch choice.
          Two_sided_mode tsmode = new Two_sided_mode();
          tsmode.m_enabled = post_params["lp_2sided"] != null;
          parse_numeric_field_with_unit_selector(post_params, "ts_odd_left", ref tsmode.m_offset_x_odd, ref session.m_units.m_offset_x_odd);
          parse_numeric_field_with_unit_selector(post_params, "ts_odd_top", ref tsmode.m_offset_y_odd, ref session.m_units.m_offset_y_odd);
          parse_numeric_field_with_unit_selector(post_params, "ts_even_left", ref tsmode.m_offset_x_even, ref session.m_units.m_offset_x_even);
          parse_numeric_field_with_unit_selector(post_params, "ts_even_top", ref tsmode.m_offset_y_even, ref session.m_units.m_offset_y_even);
          JT.set_param_two_sided_mode(settings, tsmode);
        }

        if (can_settings.m_can_separation_select)
        {
          List<string> selected_seps = new List<string>();
          // Without lp_hassep an empty list is still stored, which records an empty selection
          // rather than leaving the setting out.
          if (post_params["lp_hassep"] != null)
          {
            foreach (string sep_name in JT.known_sep_select)
            {
              // The form names each separation checkbox as sep_ plus the lower-cased name.
              if (post_params["sep_" + sep_name.ToLowerInvariant()] != null)
              {
                selected_seps.Add(sep_name);
              }
            }
          }
          JT.set_param_layout_sep_select(settings, selected_seps);
        }

        // Lastly: Process data
        if (post_params["justSettings"] == "1") // Only change params if being told...
        {
          // onone_id holds the job or queue id only for the log lines below.
          int onone_id = 0;
          if (job != null)
          {
            job.set_jobticket_param_by_list(settings, out error_msg);
            onone_id = job.id;
          }
          else if (queue != null)
          {
            queue.set_queue_param_by_list(settings, out error_msg);
            onone_id = queue.queue_id;
          }
          if (!string.IsNullOrEmpty(error_msg))
          {
            session.log_error("Failed to save layout parameters to job/queue " + onone_id + ": " + error_msg);
          }
          else
          {
            session.log_info("Saved layout parameters to job/queue " + onone_id);
          }

        }
        else
        {
          // This branch runs only on the creation path, where a queue and uploaded_file were
          // already required above.
          string temp_upload_dir = uploadHandler.get_next_upload_folder();
          uploadHandler.Upload_file info = uploadHandler.get_upload_folder(temp_upload_dir, uploaded_file.FileName);
          uploadHandler.copy_file(uploaded_file.InputStream, info.m_saved_filename);

          System_info.Upload_file_info file_info = System_info.dorvotro_query_file_info(info.m_saved_filename, false, out error_msg);

          // We must use the original filename for training, and a file that only contains one separation for job.
          string new_file_name = info.m_filename;
          List<string> file_for_job = new List<string>();
          List<string> file_for_training = new List<string>();
          List<string> file_for_renaming = null;
          string active_sep = file_info.m_file_effective_color;

          // Both branches pass the same files; a known effective colour only adds a rename entry
          // such as "SEPARATION_Cyan.tif" for colour Cyan and type tif.
          if (string.IsNullOrEmpty(active_sep) || active_sep == "?")
          {
            file_for_training.Add(info.m_filename);
            file_for_job.Add(info.m_saved_filename);
          }
          else
          {
            string silent_name = "SEPARATION_" + active_sep + "." + file_info.m_file_type;
            file_for_training.Add(info.m_filename);
            file_for_job.Add(info.m_saved_filename);
            file_for_renaming = new List<string>();
            file_for_renaming.Add(silent_name);
          }

          string job_desc = "uploaded file (" + info.m_filename + ") to queue ID=(" + queue.queue_id +
            "), Name=(" + queue.printer_queue_name + ") at printer ID=(" + queue.printer_id + ")";
          bool is_auto_convert = true;
          List<Ctw_UserGroupMembership> allowed_groups = session.get_allowed_groups(out error_msg);
          // The job keeps the file name the user uploaded, while the content comes from the saved
          // copy.
          job = queue.create_print_job_ex(new_file_name, file_info.m_file_type, session.m_logged_on_user_id,
            session.m_saved_remote_addr, allowed_groups, file_for_job, file_for_training, file_for_renaming, is_auto_convert, settings, out error_msg);
          if (string.IsNullOrEmpty(error_msg))
          {
            session.log_info("Created job ID=" + job.id + " for " + job_desc);

            // The queueId form field is HTML-encoded before it is echoed into the page.
            p_context.Response.Write("<h1 id='subheader'>" +
              (Global.g_use_ct_msgs
              ? Messages.get_message(134852083)
              : Messages.get_message(134852091)) +
              " (printerQueueId : " + System.Net.WebUtility.HtmlEncode(post_params["queueId"]) + "...</h1>");
          }
          else
          {
            session.log_error("Failed to create job for " + job_desc + ": " + error_msg);
          }
          // The temporary folder is deleted recursively whether or not job creation succeeded.
          System.IO.Directory.Delete(temp_upload_dir, true);
        }
        html_close_and_exit(p_context);
      }
    }

    /// <summary>
    /// Prefers the field with the _mm suffix. Otherwise it reads the plain field when a unit
    /// selector is present, and selector "1" means inches; for example, 2 with unit "1" gives 50.8
    /// mm. If neither form applies, mm_value stays unchanged. unit_value becomes 1 for selector
    /// "1", 0 for any other posted selector, and is left alone when no selector is posted.
    /// </summary>
    private void parse_numeric_field_with_unit_selector(NameValueCollection post_params, string param_name, ref float mm_value, ref int unit_value)
    {
      string unitless_value = post_params[param_name];
      string mm_value_str = post_params[param_name + "_mm"];
      string unit_selector_value = post_params[param_name + "_unit"];

      if (mm_value_str != null)
      {
        mm_value = Basics.dds_parse_float(mm_value_str);
      }
      else if (unitless_value != null && unit_selector_value != null)
      {
        mm_value = Basics.dds_parse_float(unitless_value);
        if (unit_selector_value == "1")
          mm_value *= 25.4f;
      }
      if (unit_selector_value != null)
      {
        unit_value = unit_selector_value == "1" ? 1 : 0;
      }
    }

    /// <summary>
    /// Writes a button that closes this window and ends the HTML page.
    /// </summary>
    private void html_close_and_exit(HttpContext p_context)
    {
      string html =
        "<input type='button' class='dialog_button' value='Close Window' onclick='window.close();'/>" +
        "</body></html>";
      p_context.Response.Write(html);
    }

    private void echo_fatal_error(HttpContext p_context, string p_html_error_text)
    {
      // The text is inserted as HTML without encoding, so callers pass ready-made HTML.
      p_context.Response.ContentType = "text/html";
      string html = "<div class=\"tellError\" style=\"font-size:16px;\">" + p_html_error_text + "</div>";
      p_context.Response.Write(html);
      return;
    }

    public bool IsReusable
    {
      // Returning false makes ASP.NET use a fresh handler instance for each request.
      get { return false; }
    }

  }

}
