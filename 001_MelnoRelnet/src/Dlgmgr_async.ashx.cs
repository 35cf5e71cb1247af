/*
 * Handles an asynchronous dialog request by reading the UTF-8 request body as XML, finding the
 * dialog context named in it, letting that context handle the event and collect its result, and
 * writing back an XML document rooted at "dtb". The whole request runs under the mutex shared with
 * ScatterQueueDialog, so it never overlaps another request holding that mutex. Unparsable input,
 * missing state or an unknown id still yields the empty "dtb" reply.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Web;
using System.Xml.Serialization;

using Dorvotro;
using static MelnoRel.net.GUI;


namespace MelnoRel.net
{
	//////////////////////////////////////////////////////////////////////////
	/// <summary>
	/// Support for Ajax callbacks performed by dialogs.
	/// </summary>
	//////////////////////////////////////////////////////////////////////////
	public class Dlgmgr_async : System.Web.IHttpHandler
	{
		public void ProcessRequest(HttpContext p_context)
		{
			// The mutex is released on every path, also when handling the event throws.
			ScatterQueueDialog.g_serialization_mutex.WaitOne();
			try
			{

			String entire_message_string = null;
			using (StreamReader rdr = new StreamReader(p_context.Request.InputStream, Encoding.UTF8))
			{
				entire_message_string = rdr.ReadToEnd();
			}
			Dorvotro.Xml_doc ret_doc = new Dorvotro.Xml_doc();
			Dorvotro.Xml_node dtb_ctx = ret_doc.set_root_name("dtb");
			Dlgmgr_state dlgmgr_state = Dlgmgr_state.get_dlgmgr_state(p_context);
			string event_error_string;
			Dorvotro.Xml_doc event_doc = new Dorvotro.Xml_doc();
			if (dlgmgr_state != null  
				&& event_doc.parse_to_xml_doc(entire_message_string, out event_error_string))
			{
				int dialog_ctx_id = 0;
				Dorvotro.Xml_node event_node = null;
				Dorvotro.Xml_node incoming_root = event_doc.root;
				// Two request shapes are accepted: a "dtb" root with exactly one "dialog" child,
				// or a bare "event" root with no children; both carry the id in "ctx_id".
				if (incoming_root.name == "dtb" && incoming_root.num_nodes() == 1)
				{
					event_node = incoming_root.get_child(0);
					if (event_node.name == "dialog")
						Int32.TryParse(event_node.find_attr("ctx_id"), out dialog_ctx_id);
				}
				else if (incoming_root.name == "event" && incoming_root.num_nodes() == 0)
				{
					event_node = incoming_root;
					Int32.TryParse(event_node.find_attr("ctx_id"), out dialog_ctx_id);
				}

				// An absent or non-numeric ctx_id leaves the id at 0, so event handling is
				// skipped.
				if (dialog_ctx_id > 0)
				{
					HTML_dialog_ctx dialog_ctx = dlgmgr_state.get_dialog_ctx(dialog_ctx_id);
					if (dialog_ctx != null)
					{
						dialog_ctx.handle_event(event_node);
						dialog_ctx.collect_result(dtb_ctx);
					}
				}
			}
			p_context.Response.ContentType = "text/xml";
			p_context.Response.ContentEncoding = System.Text.Encoding.UTF8;
			p_context.Response.Write(ret_doc.gen_xml_text(false, false));
			}
			finally
			{
				ScatterQueueDialog.g_serialization_mutex.ReleaseMutex();
			}
		}

		/// <summary>
		/// Returning false makes ASP.NET create a new handler instance for each request.
		/// </summary>
		public bool IsReusable
		{
			get
			{
				return false;
			}
		}
	}
}
