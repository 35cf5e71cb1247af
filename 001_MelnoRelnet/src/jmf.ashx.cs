using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Web;

namespace MelnoRel.net
{
	//////////////////////////////////////////////////////////////////////////
	/// <summary>
	/// Common implementation for processing JMF messages
	///
	/// Any use of wrong syntax is considered an error.
	///
	/// The only supported task is "softproof" with the jobticket parameter "softproof_approval3".
	/// </summary>
	public class jmf : IHttpHandler
	{
		/////////////////////////////////////////////////////////////////
		// JMF error codes
		private const int k_jmf_success = 0;
		private const int k_jmf_error_internal = 2;
		private const int k_jmf_error_parameter_invalid = 5;
		private const int k_jmf_error_parameter_missing = 7;
		private const int k_jmf_error_jobid_unknown = 103;
		private const int k_jmf_error_queue_entry_already_done = 114;
		private const int k_jmf_error_authentication_denied = 300;
		//
		/////////////////////////////////////////////////////////////////

		//////////////////////////////////////////////////////////////////////////
		/// <summary>
		/// Internal implementation of the IHttpHandler interface
		/// </summary>
		///
		/// <param name="p_context">HTTP context of the current request</param>
		public void ProcessRequest(HttpContext p_context)
		{
			String entire_message_string = null;
			using (StreamReader rdr = new StreamReader(p_context.Request.InputStream))
			{
				entire_message_string = rdr.ReadToEnd();
			}
			NameValueCollection request_params = p_context.Request.QueryString;
			string requested_job_id = request_params["JOBID"];
			// Actual work is done here 
			string notification_comment, severity;
			// The message body is read but never parsed. Everything the handler acts on comes from
			// the query string and the request path.
			int return_code = handle_jmf_request(request_params, p_context.Request.Path, out notification_comment, out severity);

			NameValueCollection sys_params = p_context.Request.ServerVariables;
			Dorvotro.Xml_doc reply_doc = new Dorvotro.Xml_doc();
			Dorvotro.Xml_node root_node = reply_doc.set_root_name("JMF");
			root_node.add_attr("SenderID", Global.g_oem_config.m_product_name + " (" + sys_params["HTTP_HOST"] + ")");
			// The invariant culture keeps the timestamp in ISO 8601 UTC form whatever the server
			// culture is.
			root_node.add_attr("TimeStamp", DateTime.UtcNow.ToString("yyyy-MM-dd\\THH:mm:ss\\Z", CultureInfo.InvariantCulture));

			root_node.add_attr("Version", "1.1");
			root_node.add_attr("xmlns:TALNENIX", "TALNENIXJobticketSchemaURI");

			// Severity is null only when the request is valid and no approval value was given. In
			// that case a bare JMF root with no Response is returned.
			if(!String.IsNullOrEmpty(severity)) 
			{
				Dorvotro.Xml_node response_node = root_node.new_node("Response", "");
				response_node.add_attr("ID", "1");
				response_node.add_attr("Acknowledged", "false");
				response_node.add_attr("ReturnCode", return_code.ToString());

				response_node.add_attr("Type", "TALNENIX:JobticketParameter");
				Dorvotro.Xml_node notification_node = response_node.new_node("Notification", "");
				notification_node.add_attr("Class", severity);
				// Only the "Error" class is reported as an Error notification. Warning and
				// Information are both sent as Event.
				if(severity == "Error")
					notification_node.add_attr("Type", "Error");
				else
					notification_node.add_attr("Type", "Event");
				if(!String.IsNullOrEmpty(requested_job_id)) 
					notification_node.add_attr("JobID", requested_job_id);
				if(!String.IsNullOrEmpty(notification_comment))
					notification_node.new_node("Comment", notification_comment);
			}

			p_context.Response.ContentType = "text/xml";
			p_context.Response.ContentEncoding = System.Text.Encoding.UTF8;
			p_context.Response.Write(reply_doc.gen_xml_text(false, false));
		}

		//////////////////////////////////////////////////////////////////////////
		/// <summary>
		/// Validates the request and applies the approval to the jobticket parameter.
		/// </summary>
		///
		/// <param name="p_request_params"></param>
		/// <param name="p_request_path"></param>
		/// <param name="p_notification_comment"></param>
		/// <param name="p_severity"></param>
		///
		/// <returns>
		/// JMF return code
		/// </returns>
		private int handle_jmf_request(NameValueCollection p_request_params, string p_request_path
										, out string p_notification_comment, out string p_severity) 
		{
			string requested_job_id = p_request_params["JOBID"];
			string requested_task = p_request_params["task"];
			string requested_jobticket_param = p_request_params["submit"];
			int requested_job_originator_db_id = 0;
			p_notification_comment = null;
			// Severity starts as "Error", so every early return below reports an error. It is
			// lowered only after all validation has passed.
			p_severity = "Error";

			// Check the presence of the JOB ID
			if(String.IsNullOrEmpty(requested_job_id))
			{
				p_notification_comment = "No job id.";
				return k_jmf_error_parameter_missing;
			}

			// Split the job ID into its components. The class of the second one is a number separated 
			// by a '$' char.
			string[] id_components = requested_job_id.Split(new char[] { requested_job_id[0] }
				, StringSplitOptions.RemoveEmptyEntries);
			// Only a five part id is accepted. The originator id must follow the last '$' of the
			// second part, and it must not be the first character of that part.
			if (id_components.Length == 5) {
				int num_end = id_components[1].LastIndexOf('$');
				if (num_end > 0)
					Int32.TryParse(id_components[1].Substring(num_end + 1), out requested_job_originator_db_id);
			}
			// A parse failure, a missing '$' and a literal 0 all leave the id at 0, and all three
			// are rejected the same way.
			if (requested_job_originator_db_id == 0) {
				p_notification_comment = "Bad job id: '" + requested_job_id + "'.";
				return k_jmf_error_parameter_invalid;
			}

			Job_info job = null;
			string dummy_job_name;
			job = Job_info.create_with_id(requested_job_originator_db_id, out dummy_job_name);

			// Check job access permissions
			if(job == null)
			{
				p_notification_comment = "No such job.";
				return k_jmf_error_jobid_unknown;
			}
			string job_secret = job.job_secret;
			// The access key is compared exactly and case-sensitively. A missing "ak" parameter
			// arrives as null and does not equal a non-null secret.
			if(p_request_params["ak"] != job_secret)
			{
				p_notification_comment = "No permission to access this job.";
				return k_jmf_error_authentication_denied;
			}

			// Check whether the JMF was sent to the appropriate job ticket parameter task
			if(String.IsNullOrEmpty(requested_task))
			{
				p_notification_comment = "Task not specified.";
				return k_jmf_error_internal;
			}
			if(requested_task != "softproof")
			{
				p_notification_comment = "Task '" + requested_task + "' is unknown.";
				return k_jmf_error_internal;
			}

			// The submit variable might have the appendix @process_id 
			// to specify the target process to be signaled
			string bare_param = requested_jobticket_param;
			int pos = requested_jobticket_param == null ? -1 : requested_jobticket_param.IndexOf('@');
			if (pos >= 0)
				bare_param = requested_jobticket_param.Substring(0, pos);

			// Check whether the name of the JMF interface component is as specified
			if (bare_param != "softproof_approval3")
			{
				p_notification_comment = "Unknown jobticket parameter '" + requested_jobticket_param + "'.";
				return k_jmf_error_parameter_invalid;
			}

			// Project name is the first component of the path name
			string[] path_components = p_request_path.Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
			int num_path_components = path_components.Length;
			// Path_offset allows a form where "jmf.ashx" is the second segment. Then
			// "DORVOTRO/signal" is looked for one position later.
			int path_offset = 0;
			string value_to_set = null;

			if (num_path_components >= 3) {
				if (path_components[1].Equals("jmf.ashx", StringComparison.InvariantCultureIgnoreCase))
					path_offset = 1;

				// Signal that the job was released.
				if (num_path_components >= path_offset + 3
					&& path_components[path_offset + 1].Equals("DORVOTRO", StringComparison.InvariantCultureIgnoreCase)
					&& path_components[path_offset+2].Equals("signal", StringComparison.InvariantCultureIgnoreCase))
				{
					// However, the job ticket parameter is provided to describe the target process id.
					if (!String.IsNullOrEmpty(requested_jobticket_param)) {

						// Validate the secret key specific for this task
						string sig_secret = p_request_params["sak"];
						job_secret = job.get_item_secret(requested_jobticket_param + ";" + requested_job_id);
						if(sig_secret != job_secret)
						{
							p_notification_comment = "No permission to access this job.";
							return k_jmf_error_authentication_denied;
						}
					}

					// Look for the release task so signal part, both are combined in one parameter
					value_to_set = p_request_params["approval"];

					// However, support also separate "page_release, page_reject and page_release_but" parameters
					// for backward compatibility.
					if(String.IsNullOrEmpty(value_to_set)) 
					{
						string reject_pages = p_request_params["page_reject"];
						string release_pages = p_request_params["page_release"];
						string release_but_pages = p_request_params["page_release_but"];
						if(reject_pages == null || release_pages == null || reject_pages.Contains("{") || release_pages.Contains("{")) {
							p_notification_comment = "Task '" + requested_task + "' requires approval information.";
							return k_jmf_error_internal;
						}
						if(release_but_pages == null || release_but_pages.Contains("{"))
							release_but_pages = "";
						
						// Hash sets to detect pages that are listed in more than one category.
						HashSet<int> reject_pages_hash = new HashSet<int>();
						HashSet<int> release_pages_hash = new HashSet<int>();
						HashSet<int> release_but_pages_hash = new HashSet<int>();

						int page_number;
						// Entries that do not parse as numbers are silently dropped. Duplicates
						// within one list collapse in its set.
						foreach (string p in reject_pages.Split(new char[] { ',' })) {
							if (Int32.TryParse(p, out page_number))
								reject_pages_hash.Add(page_number);
						}
						foreach (string p in release_pages.Split(new char[] { ',' })) {
							if (Int32.TryParse(p, out page_number))
								release_pages_hash.Add(page_number);
						}
						foreach (string p in release_but_pages.Split(new char[] { ',' })) {
							if (Int32.TryParse(p, out page_number))
								release_but_pages_hash.Add(page_number);
						}

						HashSet<int> combined_pages_hash = new HashSet<int>();
						combined_pages_hash.UnionWith(reject_pages_hash);
						combined_pages_hash.UnionWith(release_pages_hash);
						combined_pages_hash.UnionWith(release_but_pages_hash);
						// The union is smaller than the sum of the counts only when a page appears
						// in more than one list. For example, reject {1,2} and release {2,3} give
						// a union of 3 against a sum of 4, so the request is rejected.
						if(combined_pages_hash.Count != (reject_pages_hash.Count + release_pages_hash.Count + release_but_pages_hash.Count)) {
							p_notification_comment = "Task '" + requested_task + "' has ambiguous approval information.";
							return k_jmf_error_internal;
						}

						// If the value parameter is not there, make the "reject" parameter priority for compatibility
						if(reject_pages_hash.Count != 0) {
							value_to_set = "reject";
						}
						else if(release_but_pages_hash.Count != 0) {
							value_to_set = "release_but";
						}
						else if(release_pages_hash.Count != 0) {
							value_to_set = "release";
						}
						else {
							p_notification_comment = "Task '" + requested_task + "' requires approval information.";
							return k_jmf_error_internal;
						}
					}
				}
			}

			// When the path is not a signal path, value_to_set stays null. The request then
			// succeeds without a Response.
			p_severity = null;

			// Read the current value to detect repeated releases.
			string current_jobticket_value = job.get_jobticket_param(bare_param, out dummy_job_name); 
			if(value_to_set != null) {
				p_severity = "Warning";
				if(!String.IsNullOrEmpty(dummy_job_name)) {
					p_notification_comment = "Unknown jobticket parameter '" + requested_jobticket_param + "'.";
					return k_jmf_error_parameter_invalid;
				}
				// Repeating the current value is reported with code 114 but only with Warning
				// severity.
				if(current_jobticket_value == value_to_set) {
					p_notification_comment = "Jobticket parameter '" + requested_jobticket_param + " is already '"
						+ current_jobticket_value + "'.";

					// Normally it should be an error if the entry is already done but for compatibility in the
					// present solution the answer has to be a warning.
					return k_jmf_error_queue_entry_already_done;
				}
				job.set_jobticket_param(bare_param, value_to_set, out dummy_job_name); 
				if(!String.IsNullOrEmpty(dummy_job_name)) {
					p_notification_comment = "Jobticket parameter '" + requested_jobticket_param + "' does not accept '"
						+ value_to_set + "'.";
					return k_jmf_error_parameter_invalid;
				}
				// Suspended tasks are released only after the new value has been stored
				// successfully.
				job.release_suspended_tasks(0);
				p_severity = "Information";
				p_notification_comment = "Jobticket parameter '" + requested_jobticket_param + "' set to '"
					+ value_to_set + "'.";	
			}
			return k_jmf_success;
		}

		public bool IsReusable {
			get {
				// A new handler instance is created for each request.
				return false;
			}
		}
	}
}
