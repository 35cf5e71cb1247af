/*
 * A user control that stores its view bag and hands the nested job-separation view bag on to its
 * child separations table, leaving that table untouched when the nested bag is null.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using static MelnoRel.net.GUI;

namespace MelnoRel.net
{
	public class Job_detail_table : System.Web.UI.UserControl
	{
		protected Job_separations_table m_job_separations_table;

		public Job_detail_table_view_bag m_view_bag { get; set; }


		protected void Page_Load(object sender, EventArgs e)
		{

		}

		public void set_view_bag(Job_detail_table_view_bag p_view_bag)
		{
			m_view_bag = p_view_bag;
			if (p_view_bag.m_job_sep_view_bag != null)
				m_job_separations_table.set_view_bag(p_view_bag.m_job_sep_view_bag);
		}
	}
}
