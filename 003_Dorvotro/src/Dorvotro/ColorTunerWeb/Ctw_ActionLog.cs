/*
 * Maps one row of the TActionLog table to a plain object. Each public property wraps a private
 * backing field, and attributes from Dorvotro.DB_interface declare that column's key, default,
 * indexes, foreign key, length and required flag. The accessors do no checking or conversion, so
 * Required and StringLength(255) stay declarations for the database layer; the object holds
 * whatever is assigned. Columns cover the acting user, client and server hosts, session and
 * request IDs, links to a job, workflow node and task, a status, a severity, and a message with a
 * name and five parameter slots.
 */
namespace Dorvotro.ColorTunerWeb
{
	using Dorvotro.DB_interface;


	// Row type
	[Table("TActionLog")]
	public class Ctw_ActionLog
	{
		// Column mapping
		
		[Key]
		public int m_ID
		{
			// Every property in this class follows this pattern: the getter copies the backing
			// field into a local and returns it, and the setter stores the value unchanged. m_ID
			// is the row's key and reads 0 until assigned.
			get{
				int temp_result = this.m_ID_field;
				return temp_result;
			}
			set{
				this.m_ID_field = value;
				return;
			}
		}
		
		/// <summary>
		/// The default is the SQL text CURRENT_TIMESTAMP, not a C# value, so it can only take
		/// effect where the database fills the column. A new object's m_ModifyTime is
		/// default(DateTime), the minimum value, until it is set.
		/// </summary>
		[DefaultValue("CURRENT_TIMESTAMP")]
		public System.DateTime m_ModifyTime
		{
			get{
				System.DateTime temp_result = this.m_ModifyTime_field;
				return temp_result;
			}
			set{
				this.m_ModifyTime_field = value;
				return;
			}
		}
		
		/// <summary>
		/// Nullable reference to TUser.ID; null leaves the row with no modifying user.
		/// </summary>
		[ForeignKey(table="TUser", column="ID")]
		public System.Nullable<int> m_ModifyUserID
		{
			get{
				System.Nullable<int> temp_result = this.m_ModifyUserID_field;
				return temp_result;
			}
			set{
				this.m_ModifyUserID_field = value;
				return;
			}
		}
		
		/// <summary>
		/// Carries both an unnamed index and the Timestamp marker, whereas m_ModifyTime has only a
		/// CURRENT_TIMESTAMP default. What Timestamp makes the database do is left to the
		/// DB_interface layer.
		/// </summary>
		[Index]
		[Timestamp]
		public System.DateTime m_CreateTime
		{
			get{
				System.DateTime temp_result = this.m_CreateTime_field;
				return temp_result;
			}
			set{
				this.m_CreateTime_field = value;
				return;
			}
		}
		
		/// <summary>
		/// Indexed, unlike m_ModifyUserID, although both reference TUser.ID.
		/// </summary>
		[Index]
		[ForeignKey(table="TUser", column="ID")]
		public System.Nullable<int> m_CreateUserID
		{
			get{
				System.Nullable<int> temp_result = this.m_CreateUserID_field;
				return temp_result;
			}
			set{
				this.m_CreateUserID_field = value;
				return;
			}
		}
		
		/// <summary>
		/// Declared Required with a 255-character cap, yet the setter accepts null or a longer
		/// string without complaint.
		/// </summary>
		[Required]
		[StringLength(255)]
		public string m_ActionUserName
		{
			get{
				string temp_result = this.m_ActionUserName_field;
				return temp_result;
			}
			set{
				this.m_ActionUserName_field = value;
				return;
			}
		}
		
		/// <summary>
		/// Nullable reference to TPriv.ID, with no index declared.
		/// </summary>
		[ForeignKey(table="TPriv", column="ID")]
		public System.Nullable<int> m_ActionUserPrivID
		{
			get{
				System.Nullable<int> temp_result = this.m_ActionUserPrivID_field;
				return temp_result;
			}
			set{
				this.m_ActionUserPrivID_field = value;
				return;
			}
		}
		
		/// <summary>
		/// Held as one string of up to 255 characters with no foreign key, unlike the single-ID
		/// columns. This class applies no format to its contents.
		/// </summary>
		[StringLength(255)]
		public string m_ActionUserGroupIDs
		{
			get{
				string temp_result = this.m_ActionUserGroupIDs_field;
				return temp_result;
			}
			set{
				this.m_ActionUserGroupIDs_field = value;
				return;
			}
		}
		
		/// <summary>
		/// Indexed nullable reference to TCustomer.ID.
		/// </summary>
		[Index]
		[ForeignKey(table="TCustomer", column="ID")]
		public System.Nullable<int> m_ActionCustomerID
		{
			get{
				System.Nullable<int> temp_result = this.m_ActionCustomerID_field;
				return temp_result;
			}
			set{
				this.m_ActionCustomerID_field = value;
				return;
			}
		}
		
		/// <summary>
		/// References TDataSource.ID without an index.
		/// </summary>
		[ForeignKey(table="TDataSource", column="ID")]
		public System.Nullable<int> m_DataSourceID
		{
			get{
				System.Nullable<int> temp_result = this.m_DataSourceID_field;
				return temp_result;
			}
			set{
				this.m_DataSourceID_field = value;
				return;
			}
		}
		
		/// <summary>
		/// This column and the next three host columns are all Required strings capped at 255, so
		/// IP addresses are stored as text, not in a numeric form.
		/// </summary>
		[StringLength(255)]
		[Required]
		public string m_ClientHostName
		{
			get{
				string temp_result = this.m_ClientHostName_field;
				return temp_result;
			}
			set{
				this.m_ClientHostName_field = value;
				return;
			}
		}
		
		[StringLength(255)]
		[Required]
		public string m_ClientHostIP
		{
			get{
				string temp_result = this.m_ClientHostIP_field;
				return temp_result;
			}
			set{
				this.m_ClientHostIP_field = value;
				return;
			}
		}
		
		[StringLength(255)]
		[Required]
		public string m_ServerHostName
		{
			get{
				string temp_result = this.m_ServerHostName_field;
				return temp_result;
			}
			set{
				this.m_ServerHostName_field = value;
				return;
			}
		}
		
		[Required]
		[StringLength(255)]
		public string m_ServerHostIP
		{
			get{
				string temp_result = this.m_ServerHostIP_field;
				return temp_result;
			}
			set{
				this.m_ServerHostIP_field = value;
				return;
			}
		}
		
		/// <summary>
		/// m_SessionID and m_RequestID are optional 255-character strings, with no index or foreign
		/// key.
		/// </summary>
		[StringLength(255)]
		public string m_SessionID
		{
			get{
				string temp_result = this.m_SessionID_field;
				return temp_result;
			}
			set{
				this.m_SessionID_field = value;
				return;
			}
		}
		
		[StringLength(255)]
		public string m_RequestID
		{
			get{
				string temp_result = this.m_RequestID_field;
				return temp_result;
			}
			set{
				this.m_RequestID_field = value;
				return;
			}
		}
		
		/// <summary>
		/// A free-text comment capped at 255, separate from the Text-typed m_Message.
		/// </summary>
		[StringLength(255)]
		public string m_Comment
		{
			get{
				string temp_result = this.m_Comment_field;
				return temp_result;
			}
			set{
				this.m_Comment_field = value;
				return;
			}
		}
		
		/// <summary>
		/// This column and m_WorkflowNodeID are indexed nullable foreign keys to integer IDs.
		/// </summary>
		[ForeignKey(table="TJob", column="ID")]
		[Index]
		public System.Nullable<int> m_JobID
		{
			get{
				System.Nullable<int> temp_result = this.m_JobID_field;
				return temp_result;
			}
			set{
				this.m_JobID_field = value;
				return;
			}
		}
		
		[ForeignKey(table="TWorkflowNode", column="ID")]
		[Index]
		public System.Nullable<int> m_WorkflowNodeID
		{
			get{
				System.Nullable<int> temp_result = this.m_WorkflowNodeID_field;
				return temp_result;
			}
			set{
				this.m_WorkflowNodeID_field = value;
				return;
			}
		}
		
		/// <summary>
		/// Unlike the other links, this foreign key targets TJobTask.TaskIdent, a string column,
		/// not an ID. Rows therefore join by identifier text, which is capped at 255 and indexed.
		/// </summary>
		[Index]
		[StringLength(255)]
		[ForeignKey(table="TJobTask", column="TaskIdent")]
		public string m_TaskIdent
		{
			get{
				string temp_result = this.m_TaskIdent_field;
				return temp_result;
			}
			set{
				this.m_TaskIdent_field = value;
				return;
			}
		}
		
		/// <summary>
		/// Nullable enum with no attributes; null records that no task status was given.
		/// </summary>
		public System.Nullable<Db_action_log_status> m_TaskStatus
		{
			get{
				System.Nullable<Db_action_log_status> temp_result = this.m_TaskStatus_field;
				return temp_result;
			}
			set{
				this.m_TaskStatus_field = value;
				return;
			}
		}
		
		/// <summary>
		/// Not nullable, so an unassigned row carries the zero value of Db_job_task_severity.
		/// </summary>
		public Db_job_task_severity m_Severity
		{
			get{
				Db_job_task_severity temp_result = this.m_Severity_field;
				return temp_result;
			}
			set{
				this.m_Severity_field = value;
				return;
			}
		}
		
		/// <summary>
		/// Marked Text and not StringLength, so no 255 cap is declared here, unlike the other
		/// strings. It is still Required.
		/// </summary>
		[Required]
		[Text]
		public string m_Message
		{
			get{
				string temp_result = this.m_Message_field;
				return temp_result;
			}
			set{
				this.m_Message_field = value;
				return;
			}
		}
		
		/// <summary>
		/// m_MsgName and m_MsgParam1 to m_MsgParam5 are optional strings of up to 255 characters
		/// each. The class sets no relation among them.
		/// </summary>
		[StringLength(255)]
		public string m_MsgName
		{
			get{
				string temp_result = this.m_MsgName_field;
				return temp_result;
			}
			set{
				this.m_MsgName_field = value;
				return;
			}
		}
		
		[StringLength(255)]
		public string m_MsgParam1
		{
			get{
				string temp_result = this.m_MsgParam1_field;
				return temp_result;
			}
			set{
				this.m_MsgParam1_field = value;
				return;
			}
		}
		
		[StringLength(255)]
		public string m_MsgParam2
		{
			get{
				string temp_result = this.m_MsgParam2_field;
				return temp_result;
			}
			set{
				this.m_MsgParam2_field = value;
				return;
			}
		}
		
		[StringLength(255)]
		public string m_MsgParam3
		{
			get{
				string temp_result = this.m_MsgParam3_field;
				return temp_result;
			}
			set{
				this.m_MsgParam3_field = value;
				return;
			}
		}
		
		[StringLength(255)]
		public string m_MsgParam4
		{
			get{
				string temp_result = this.m_MsgParam4_field;
				return temp_result;
			}
			set{
				this.m_MsgParam4_field = value;
				return;
			}
		}
		
		/// <summary>
		/// The last of five fixed parameter slots; a sixth value needs a new column and a new
		/// property.
		/// </summary>
		[StringLength(255)]
		public string m_MsgParam5
		{
			get{
				string temp_result = this.m_MsgParam5_field;
				return temp_result;
			}
			set{
				this.m_MsgParam5_field = value;
				return;
			}
		}
		
		#region Field representations
		/// <summary>
		/// The backing fields start at their type defaults: 0 for int, null for strings and
		/// nullable columns, the minimum DateTime, and the zero member of Db_job_task_severity.
		/// </summary>
		private int m_ID_field;
		
		private System.DateTime m_ModifyTime_field;
		
		private System.Nullable<int> m_ModifyUserID_field;
		
		private System.DateTime m_CreateTime_field;
		
		private System.Nullable<int> m_CreateUserID_field;
		
		private string m_ActionUserName_field;
		
		private System.Nullable<int> m_ActionUserPrivID_field;
		
		private string m_ActionUserGroupIDs_field;
		
		private System.Nullable<int> m_ActionCustomerID_field;
		
		private System.Nullable<int> m_DataSourceID_field;
		
		private string m_ClientHostName_field;
		
		private string m_ClientHostIP_field;
		
		private string m_ServerHostName_field;
		
		private string m_ServerHostIP_field;
		
		private string m_SessionID_field;
		
		private string m_RequestID_field;
		
		private string m_Comment_field;
		
		private System.Nullable<int> m_JobID_field;
		
		private System.Nullable<int> m_WorkflowNodeID_field;
		
		private string m_TaskIdent_field;
		
		private System.Nullable<Db_action_log_status> m_TaskStatus_field;
		
		private Db_job_task_severity m_Severity_field;
		
		private string m_Message_field;
		
		private string m_MsgName_field;
		
		private string m_MsgParam1_field;
		
		private string m_MsgParam2_field;
		
		private string m_MsgParam3_field;
		
		private string m_MsgParam4_field;
		
		private string m_MsgParam5_field;
		#endregion
	}
}
