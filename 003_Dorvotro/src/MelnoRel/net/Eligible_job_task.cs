/*
 * Wraps a job task with two flags set once at construction: whether its node is the input node,
 * and whether a PROOF node's task count has reached its maximum.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using Dorvotro.ColorTunerWeb;


namespace MelnoRel.net
{
	public class Eligible_job_task
	{
		public Ctw_JobTask m_job_task;
		public bool m_is_input_jobtask;
		public bool m_exceeds_max_total_count;

		/// <summary>
		/// A null node leaves both flags false.
		/// </summary>
		public Eligible_job_task(Ctw_JobTask p_job_task, Ctw_WorkflowNode p_wn_node, Dictionary<int, int> p_wn_node_task_count)
		{
			m_job_task = p_job_task;
			if (p_wn_node != null && p_wn_node.m_InternalName == "input")
			{
				m_is_input_jobtask = true;
			}
			else
			{
				m_is_input_jobtask = false;
			}

			m_exceeds_max_total_count = false;
			if (p_wn_node != null && p_wn_node.m_InternalName == "PROOF")
			{
				uint? l_max_tasks_total_count;
				Int32 l_task_count = 0;
				l_max_tasks_total_count = p_wn_node.m_MaxTasksTotalCount;
				// A count equal to the maximum sets the flag, e.g. maximum 3 with count 3; a null
				// maximum or missing entry leaves it false.
				if (l_max_tasks_total_count.HasValue && p_wn_node_task_count.TryGetValue(p_job_task.m_WorkflowNodeID, out l_task_count) && l_task_count >= l_max_tasks_total_count.Value)
				{
					m_exceeds_max_total_count = true;
				}
			}
		}
	}
}
