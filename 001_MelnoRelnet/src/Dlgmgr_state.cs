using System;
using System.Collections.Generic;
using System.Web;

using static MelnoRel.net.GUI;
using System.Xml.Serialization;

namespace MelnoRel.net
{
	public class Dlgmgr_state
	{
		/// <summary>
		/// One instance is shared by the whole application for every request and every user. The
		/// HTTP context argument is ignored.
		/// </summary>
		static Dlgmgr_state m_dlgmgr_state = new Dlgmgr_state();
		Dictionary<int, HTML_dialog_ctx> m_active_dialogs = new Dictionary<int, HTML_dialog_ctx>();
		public static HTML_dialog_ctx m_pending_dialog_ctx = null;
		static List<object> m_object_array = new List<object>();

		//////////////////////////////////////////////////////////////////////////
		/// <summary>
		/// Each HTTP call for a dialog needs to re-obtain the current state.
		/// </summary>
		/// 
		/// <param name="p_http_context"></param>
		public static Dlgmgr_state get_dlgmgr_state(HttpContext p_http_context)
		{
			return m_dlgmgr_state;
		}

		//////////////////////////////////////////////////////////////////////////
		/// <summary>
		/// This needs to be stored in the state because the dialog context must be preserved while
		/// the HTML document is changed when handling HTTP callbacks.
		/// </summary>
		/// 
		/// <param name="p_dialog_ctx_id"></param>
		/// <param name="p_dialog_ctx"></param>
		public void add_dialog_ctx(int p_dialog_ctx_id, HTML_dialog_ctx p_dialog_ctx)
		{
			// An existing id is overwritten. This dictionary is not locked here and depends on the
			// callers serializing access.
			m_active_dialogs[p_dialog_ctx_id] = p_dialog_ctx;
		}

		//////////////////////////////////////////////////////////////////////////
		/// <summary>
		/// This must be globally accessible in order to do the initial render process in the non-HTTP context.
		/// </summary>
		/// 
		/// <param name="p_dialog_ctx_id"></param>
		public HTML_dialog_ctx get_dialog_ctx(int p_dialog_ctx_id)
		{
			HTML_dialog_ctx ret;
			m_active_dialogs.TryGetValue(p_dialog_ctx_id, out ret);
			return ret;
		}

		//////////////////////////////////////////////////////////////////////////
		/// <summary>
		/// The objects allocated via the handle mechanism are global and need to be protected against race 
		/// conditions.
		/// </summary>
		/// 
		/// <param name="p_object"></param>
		public static int new_handle_for_object(object p_object)
		{
			// Handles are 1-based positions in the list, so 0 and negative values never name an
			// object. Entries are never removed, so a handle stays valid for the life of the
			// process.
			int ret = -1;
			lock (m_object_array)
			{
				m_object_array.Add(p_object);
				ret = m_object_array.Count;
			}
			return ret;
		}

		public static object get_object_for_handle(int p_object_handle)
		{
			if (p_object_handle <= 0)
				return null;
			// Reads and writes through a handle take no lock. Only allocation is locked.
			if (p_object_handle > m_object_array.Count)
				return null;
			return m_object_array[p_object_handle - 1];
		}


		public static void set_object_for_handle(int p_object_id, object p_object)
		{
			if (p_object_id <= 0)
				return;
			if (p_object_id > m_object_array.Count)
				return;
			m_object_array[p_object_id - 1] = p_object;
		}
	}
}
