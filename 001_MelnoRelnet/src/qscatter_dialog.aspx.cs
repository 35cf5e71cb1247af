using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using static MelnoRel.net.GUI;
using Dorvotro;
using System.Threading;

namespace MelnoRel.net
{
	//////////////////////////////////////////////////////////////////////////
	/// <summary>
	/// Product specific class which uses the generic render and event handling components
	/// in the client server framework according to this project.
	/// </summary>
	//////////////////////////////////////////////////////////////////////////
	public class ScatterQueueDialog : System.Web.UI.Page
	{
		public int m_this_dialog_ctx_id;

		protected HtmlForm form1;

		/// <summary>
		/// This mutex is shared across the process and serializes all dialog callbacks in
		/// Dlgmgr_async.
		/// </summary>
		public static System.Threading.Mutex g_serialization_mutex = new System.Threading.Mutex();

		protected void Page_Load(object sender, EventArgs e)
		{
			// The dialog context that the dialog engine's create_dialog takes, and that
			// Dlgmgr_async finds by its id for the page's requests.
			int queue_id;
			Int32.TryParse(Request.QueryString["CURQUEID"], out queue_id);
			g_serialization_mutex.WaitOne();
			HTML_dialog_ctx dialog_ctx;
			try
			{
				dialog_ctx = new HTML_dialog_ctx(queue_id);
				dialog_ctx.m_object_handle = Dlgmgr_state.new_handle_for_object(dialog_ctx);
				Dlgmgr_state.get_dlgmgr_state(Context).add_dialog_ctx(dialog_ctx.m_object_handle, dialog_ctx);
				Dlgmgr_state.m_pending_dialog_ctx = dialog_ctx;
				Scatter_dialog_engine.open(new HTML_dtbmgr(), queue_id);
			}
			finally
			{
				g_serialization_mutex.ReleaseMutex();
			}
			m_this_dialog_ctx_id = dialog_ctx.m_object_handle;
		}

		/// <summary>
		/// The state string carries only the context id. A null or non-numeric state gives id 0,
		/// and the internal state is always null.
		/// </summary>
		void parse_sqd_state(string p_sqd_state, out int p_dialog_ctx_id, out string p_sqd_internal_state)
		{
			p_dialog_ctx_id = 0;
			p_sqd_internal_state = null;
			if (p_sqd_state == null)
				return;
			Int32.TryParse(p_sqd_state, out p_dialog_ctx_id);
		}

		string generate_sqd_state(int p_dialog_ctx_id, string p_sqd_internal_state)
		{
			return p_dialog_ctx_id.ToString();
		}
	}
}
