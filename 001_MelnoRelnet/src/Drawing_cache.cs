using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using static MelnoRel.net.GUI;
using System.Web.UI.HtmlControls;


namespace MelnoRel.net
{
	//////////////////////////////////////////////////////////////////////////
	/// <summary>
	/// State of a single dialog field.
	/// </summary>
	/// 
	/// <remarks>
	/// m_name is the fully qualified object name relative to the dialog model.
	/// </remarks>
	//////////////////////////////////////////////////////////////////////////
	public class HTML_field_ctx
	{
		public string m_name;
		public string m_type;
		public bool m_visible;
		public bool m_enabled;
		public int m_draw_area_width;
		public int m_draw_area_height;
		public string m_contents;
		public int m_button_value;
		public IntPtr m_user_data;
		public bool m_is_three_state;
		public string m_column_labels;
		public List<string> m_data_grid_rows_text;
		public List<int> m_data_grid_rows_numbers;

		// Change tracking
		public bool m_button_value_changed;
		public bool m_enabled_state_changed;
		public bool m_contents_changed;
		public bool m_column_labels_changed;
		public bool m_datagrid_reset_seen;

		//
		public int m_dialog_object_handle;
		/// <summary>
		/// Both handles are indices into Dlgmgr_state's object list, where 0 means none.
		/// </summary>
		public int m_object_handle;

		public HTML_field_ctx(string p_name, int p_dialog_object_handle)
		{
			m_name = p_name;
			m_dialog_object_handle = p_dialog_object_handle;
		}
	}

	//////////////////////////////////////////////////////////////////////////
	/// <summary>
	/// Cache of rendered PNG images, accessible by GUID or by name, size and position.
	/// </summary>
	///
	/// <remarks>
	/// Multiple overviews on a web page could require images with ovelapping  paths. Therefore
	/// they have to be stored with an sheet offset. 
	/// </remarks>
	//////////////////////////////////////////////////////////////////////////
	public class Image_cache
	{
		Dictionary<string, Image_cache_elem> m_guid_dictionary = new Dictionary<string, Image_cache_elem>();
		Dictionary<string, Image_cache_elem> m_name_dictionary = new Dictionary<string, Image_cache_elem>();

		//////////////////////////////////////////////////////////////////////////
		/// <summary>
		/// Adds an image to the cache.
		/// </summary>
		/// 
		/// <param name="p_name"></param>
		/// <param name="p_width"></param>
		/// <param name="p_height"></param>
		/// <param name="p_pos_x"></param>
		/// <param name="p_pos_y"></param>
		/// <param name="p_guid"></param>
		/// <param name="p_png_image"></param>
		public void Add(string p_name, int p_width, int p_height, int p_pos_x, int p_pos_y
						, string p_guid, byte[] p_png_image)
		{
			Image_cache_elem elem = new Image_cache_elem();
			elem.m_name = p_name;
			elem.m_width = p_width;
			elem.m_height = p_height;
			elem.m_pos_x = p_pos_x;
			elem.m_pos_y = p_pos_y;
			elem.m_png_image = p_png_image;
			elem.m_guid = p_guid;
			string name_key = make_name_key(p_name, p_width, p_height, p_pos_x, p_pos_y);
			// One lock on the guid dictionary protects both dictionaries, so the two always change
			// together.
			lock (m_guid_dictionary)
			{
				// Adding again under the same guid or the same name key replaces the entry. The
				// older element can stay reachable through its other key.
				m_guid_dictionary[p_guid] = elem;
				m_name_dictionary[name_key] = elem;
			}
		}

		//////////////////////////////////////////////////////////////////////////
		/// <summary>
		/// Looks up an image by name, size and position.
		/// </summary>
		/// 
		/// <param name="p_name"></param>
		/// <param name="p_width"></param>
		/// <param name="p_height"></param>
		/// <param name="p_pos_x"></param>
		/// <param name="p_pos_y"></param>
		/// <param name="p_png_image"></param>
		/// <param name="p_guid_image_id"></param>
		public bool TryGetValue(string p_name, int p_width, int p_height, int p_pos_x, int p_pos_y
								 , out byte[] p_png_image, out string p_guid_image_id)
		{
			string name_key = make_name_key(p_name, p_width, p_height, p_pos_x, p_pos_y);
			Image_cache_elem elem = null;
			lock (m_guid_dictionary)
			{
				m_name_dictionary.TryGetValue(name_key, out elem);
			}
			if (elem == null)
			{
				p_png_image = null;
				p_guid_image_id = null;
				return false;
			}
			// The stored byte array itself is returned, so callers share the cached buffer.
			p_png_image = elem.m_png_image;
			p_guid_image_id = elem.m_guid;
			return true;
		}

		//////////////////////////////////////////////////////////////////////////
		/// <summary>
		/// Looks up an image by its GUID.
		/// </summary>
		/// 
		/// <param name="p_guid_string"></param>
		/// <param name="p_png_image"></param>
		public bool TryGetValue(string p_guid_string, out byte[] p_png_image)
		{
			Image_cache_elem elem = null;
			lock (m_guid_dictionary)
			{
				m_guid_dictionary.TryGetValue(p_guid_string, out elem);
			}
			if (elem == null)
			{
				p_png_image = null;
				return false;
			}
			p_png_image = elem.m_png_image;
			return true;
		}

		private string make_name_key(string p_name, int p_width, int p_height, int p_pos_x, int p_pos_y)
		{
			// The position is part of the key, so the same image name at two sheet offsets gives
			// two entries. For example, "p", 100, 50, 0, 10 becomes "p_100_50_0_10".
			return string.Format("{0}_{1}_{2}_{3}_{4}", p_name, p_width, p_height, p_pos_x, p_pos_y);
		}

		//////////////////////////////////////////////////////////////////////////
		/// <summary>
		/// The properties of an individual cache hit
		/// </summary>
		//////////////////////////////////////////////////////////////////////////
		private class Image_cache_elem
		{
			public string m_name;
			public int m_width;
			public int m_height;
			public int m_pos_x;
			public int m_pos_y;
			public byte[] m_png_image;
			public string m_guid;
		}
	}
}
