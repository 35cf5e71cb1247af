/*
 * A user control that stores its view bag and chooses the minimum width of the spot colour name
 * column from it: 13em when edit columns are shown, 7em otherwise.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using static MelnoRel.net.GUI;

namespace MelnoRel.net
{
	public class Job_separations_table : System.Web.UI.UserControl
	{
		public string m_min_width_spot_color_name;

		public Job_sep_overview_view_bag m_view_bag { get; set; }

		protected void Page_Load(object sender, EventArgs e)
		{

		}

		public void set_view_bag(Job_sep_overview_view_bag p_view_bag)
		{
			m_view_bag = p_view_bag;
			if (!m_view_bag.m_show_edit_columns)
				m_min_width_spot_color_name = "7em";
			else
				m_min_width_spot_color_name = "13em";
		}
	}
}
