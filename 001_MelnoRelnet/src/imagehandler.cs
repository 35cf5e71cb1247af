/*
 * Serves job thumbnails, previews, deep-zoom tiles, soft-proof PDFs, certificate visuals and
 * dialog-manager images, selected by the segments of the request path. The handler requires a
 * logged-on session, which also sets the message language. Each kind branch sets a content type
 * and exactly one of a stream, a file name or a byte array. Whichever source is set is then
 * written, with a stream checked first, then bytes, then a file. If a branch sets nothing, the
 * result is a fallback image named after the kind, and failures are logged to the session.
 */
using System;
using System.Collections.Specialized;
using System.Globalization;
using System.Web;
using System.Web.SessionState;
using System.Linq;
using Dorvotro;
using System.IO;

namespace MelnoRel.net
{
	public class imagehandler : IHttpHandler, IRequiresSessionState
	{
		public void ProcessRequest(HttpContext p_context)
		{
			NameValueCollection l_query_string = p_context.Request.QueryString;
			// The message language is set before any fallback or log text is produced.
			Session_state l_session_state = Session_state.get_state(p_context, true);
			if (l_session_state != null)
				Messages.set_language(l_session_state.m_gldmsg_lang_code);
			// Without a logged-on user, the fallback expires after 5 seconds so it refreshes soon
			// after login.
			if (l_session_state == null || l_session_state.m_logged_on_user_id == 0)
			{
				output_fallback_image(p_context, "thumb", true);
				return;
			}

			// For "/app/imagehandler.ashx/thumb/42/1" the tokens are [app, imagehandler.ashx,
			// thumb, 42, 1]. The shift below drops "app", giving kind "thumb", id "42" and page
			// "1".
			String[] l_path_tokens = p_context.Request.Path.Split (new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries);

			// With fewer than four segments the request cannot name a kind, id and page; the
			// fallback then uses a 300-second expiry.
			if (l_path_tokens.Length < 4)
			{
				output_fallback_image(p_context, "thumb", false);
				return;
			}

			if (l_path_tokens[1].Equals("imagehandler.ashx", StringComparison.InvariantCultureIgnoreCase))
			{
				l_path_tokens = l_path_tokens.Skip(1).ToArray();
			}

			String l_kind = l_path_tokens[1];
			String l_job_id_number = l_path_tokens[2];
			String l_page_number_or_guid = l_path_tokens[3];
			String l_sub_folder = null;
			String l_file_name = null;
			if (l_path_tokens.Length > 4)
				l_sub_folder = l_path_tokens[4];
			if (l_path_tokens.Length > 5)
				l_file_name = l_path_tokens[5];

			String l_error;
			int l_job_id_num = 0;
			Job_info l_job_info = null;
			// "dlgmgrimage" treats the id segment as a guid and loads no job. For other kinds an
			// unparsable id leaves 0, which create_with_id then receives.
			if (l_kind != "dlgmgrimage")
			{
				Int32.TryParse (l_job_id_number, out l_job_id_num);
				l_job_info = Job_info.create_with_id (l_job_id_num, out l_error);
				if (l_job_info == null)
				{
					l_session_state.log_error ("Imagehandler failed to deliver "
						+ l_kind + " image. Error loading job ID=" + l_job_id_number + " --> " + l_error);
					output_fallback_image(p_context, l_kind, false);
					return;
				}
			}
			System.IO.Stream l_open_stream = null;
			String l_open_filename = null;
			byte[] l_open_data = null;

			String l_scatter_proof = Global.g_local_img_root + @"\img\scatterproof.png";

			switch (l_kind)
			{
			case "thumb":
				// Defaults to 30x30 and page 1; the query parameters x and y override the size,
				// and an unparsable value becomes 0 through TryParse.
				int l_thumb_x = 30;
				int l_thumb_y = 30;
				if (l_query_string["x"] != null)
					Int32.TryParse(l_query_string["x"], out l_thumb_x);
				if (l_query_string["y"] != null)
					Int32.TryParse(l_query_string["y"], out l_thumb_y);
				l_open_stream = l_job_info.output_job_thumbnail_image(l_scatter_proof, 1, l_thumb_x, l_thumb_y);
				p_context.Response.ContentType = "image/png";
				break;
			case "preview":
				int l_page_number = 1;
				int l_preview_x = 200;
				int l_preview_y = 180;
				if (l_query_string["x"] != null)
					Int32.TryParse(l_query_string["x"], out l_preview_x);
				if (l_query_string["y"] != null)
					Int32.TryParse(l_query_string["y"], out l_preview_y);
				// The page number is read from the path only when a further segment follows it;
				// otherwise page 1 is used.
				if (l_sub_folder != null)
					Int32.TryParse(l_page_number_or_guid, out l_page_number);
				l_open_stream = l_job_info.output_job_detail_image(l_scatter_proof, l_page_number, l_preview_x, l_preview_y);
				p_context.Response.ContentType = "image/png";
				break;
			case "deepzoom":
				String l_folder = l_job_info.get_deep_zoom_image_folder(l_page_number_or_guid);
				String l_open_file = l_folder + @"\" + l_sub_folder + @"\" + l_file_name;
				// Subfolder and file segments are combined into a path and must resolve inside the
				// job's deep-zoom folder. Anything that escapes it, such as ".." segments, is
				// logged and leaves every source null, so the fallback is sent.
				if (!is_inside_folder(l_folder + @"\", l_open_file))
				{
					l_session_state.log_error ("Imagehandler refused deepzoom tile outside the image folder for job ID=" + l_job_id_number);
					break;
				}
				// A missing tile gets the default DateTime as its tag value.
				DateTime l_deepzoom_time = new DateTime();
				if (System.IO.File.Exists(l_open_file))
				{
					l_deepzoom_time = System.IO.File.GetLastWriteTime(l_open_file);
				}
				p_context.Response.ContentType = "image/jpeg";
				p_context.Response.AddHeader("ETag:", l_deepzoom_time.ToString(System.Globalization.CultureInfo.InvariantCulture));
				l_open_filename = l_open_file;
				break;
			case "softproof":
				String l_softproof_file;
				l_softproof_file = l_job_info.get_softproof_file_name(out l_error);
				if (l_softproof_file == null)
				{
					l_session_state.log_error ("Unable to get deliver softproof file for job ID=" + l_job_id_number + " --> " + l_error);
					break;
				}
				p_context.Response.ContentType = "application/pdf";
				l_open_filename = l_softproof_file;
				break;
			case "jobCertGamut":
				Certification_info l_cert_gamut = l_job_info.get_job_proof_certificate(out l_error);
				if (!String.IsNullOrEmpty(l_error))
				{
					// Appending " E1" or " E2" changes the kind passed to the fallback, so the
					// failing step shows up in the fallback image or text.
					l_kind += " E1";
					l_session_state.log_error ("Unable to get certificate from database for job ID=" + l_job_id_number + " --> " + l_error);
					break;
				}
				l_open_stream = l_cert_gamut.get_measurement_gamut_visual(Global.g_local_img_root+@"\img\", out l_error);
				if (!String.IsNullOrEmpty(l_error))
				{
					l_kind += " E2";
					l_session_state.log_error ("Unable to create gamut visual for job ID=" + l_job_id_number + " --> " + l_error);
					break;
				}
				p_context.Response.ContentType = "image/png";
				break;
			case "jobCertScore":
				Certification_info l_cert_score = l_job_info.get_job_proof_certificate(out l_error);
				if (!String.IsNullOrEmpty(l_error))
				{
					l_kind += " E1";
					l_session_state.log_error ("Unable to get certificate from database for job ID=" + l_job_id_number + " --> " + l_error);
					break;
				}
				l_open_stream = l_cert_score.get_measurement_score_visual(out l_error);
				if (!String.IsNullOrEmpty(l_error))
				{
					l_kind += " E2";
					l_session_state.log_error ("Unable to create score visual for job ID=" + l_job_id_number + " --> " + l_error);
					break;
				}
				p_context.Response.ContentType = "image/png";
				break;

			case "dlgmgrimage":
				l_open_data = HTML_dtbmgr.get_dlgmgr_image_for_guid (l_job_id_number);
				p_context.Response.ContentType = "image/png";
				break;
			}
			// This also covers an unknown kind, since no branch matched; such fallbacks expire
			// after 5 seconds.
			if (l_open_stream == null && l_open_filename == null && l_open_data == null)
			{
				output_fallback_image(p_context, l_kind, true);
				return;
			}
			if (l_open_stream != null)
			{
				// The stream is disposed only after a successful copy.
				l_open_stream.CopyTo(p_context.Response.OutputStream);
				l_open_stream.Dispose();
				return;
			}
			if (l_open_data != null)
			{
				p_context.Response.OutputStream.Write (l_open_data, 0, l_open_data.Length);
				return;
			}
			// Response.End stops further processing of the request after the file is written.
			p_context.Response.WriteFile(l_open_filename);
			p_context.Response.End();
		}

		private static bool is_inside_folder(String p_folder, String p_file)
		{
			try
			{
				// Both paths are normalized with GetFullPath. The base gets exactly one trailing
				// separator, so a file under "C:\a\bc" does not pass for base "C:\a\b". Any
				// exception from a malformed path yields false.
				String l_base = Path.GetFullPath(p_folder).TrimEnd('\\', '/') + Path.DirectorySeparatorChar;
				String l_full = Path.GetFullPath(p_file);
				return l_full.StartsWith(l_base, StringComparison.OrdinalIgnoreCase);
			}
			catch (Exception)
			{
				return false;
			}
		}

		private void output_fallback_image(HttpContext p_context, String p_kind, bool p_expire_soon, bool p_image_disabled = false)
		{
			// p_image_disabled is forwarded to generate_output_fallback_image and defaults to
			// false at every call here.
			System.IO.Stream l_res = Job_info.generate_output_fallback_image(p_kind, p_image_disabled);
			if (l_res != null)
			{
				// A short 5-second expiry is used for states that may change soon, and 300 seconds
				// otherwise.
				int l_expire_seconds = p_expire_soon ? 5 : 300;
				p_context.Response.Cache.SetExpires(DateTime.Now + new System.TimeSpan(0, 0, l_expire_seconds));
				p_context.Response.ContentType = "image/png";
				l_res.CopyTo(p_context.Response.OutputStream);
			}
			else
			{
				// Without a generated image, the kind text is written as plain text instead.
				p_context.Response.ContentType = "text/plain";
				p_context.Response.Write(p_kind);
			}
		}

		public bool IsReusable
		{
			get
			{
				// Returning false makes ASP.NET create a new handler instance per request.
				return false;
			}
		}
	}
}
