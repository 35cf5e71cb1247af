/*
 * Maps a row of TCustomParameter: a named string value tagged with a system-wide flag and with
 * optional links to a user, user group, printer, workflow type, workflow node or job. The
 * attributes declare seven unique two-column indexes, Name and Name_2 to Name_7. Each pairs m_Name
 * at position 1 with one scope column at position 2. Each linked scope is a nullable foreign key
 * that passes Fk_constraint.k_cascade for both of its constraint arguments. Accessors only read
 * and write the backing fields.
 */
namespace Dorvotro.ColorTunerWeb
{
	using Dorvotro.DB_interface;


	// Row type
	[Table("TCustomParameter")]
	public class Ctw_CustomParameter
	{
		// Column mapping
		
		[Index("Name", 1, is_unique=true)]
		[Index("Name_2", 1, is_unique=true)]
		[Index("Name_3", 1, is_unique=true)]
		[Index("Name_4", 1, is_unique=true)]
		[Index("Name_5", 1, is_unique=true)]
		[Index("Name_6", 1, is_unique=true)]
		[Index("Name_7", 1, is_unique=true)]
		[StringLength(255)]
		[Required]
		public string m_Name
		{
			// Required and capped at 255. It is the first column of all seven unique indexes
			// declared above, which is why it carries seven Index attributes.
			get{
				string temp_result = this.m_Name_field;
				return temp_result;
			}
			set{
				this.m_Name_field = value;
				return;
			}
		}
		
		/// <summary>
		/// Optional, capped at 255; any typing of the value is left to the readers of the row.
		/// </summary>
		[StringLength(255)]
		public string m_Value
		{
			get{
				string temp_result = this.m_Value_field;
				return temp_result;
			}
			set{
				this.m_Value_field = value;
				return;
			}
		}
		
		/// <summary>
		/// The CURRENT_TIMESTAMP default is SQL text for the database; the C# field starts at the
		/// minimum DateTime.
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
		/// Carries the Timestamp marker but, unlike the action log's m_CreateTime, no index.
		/// </summary>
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
		/// The second column of the unique index Name. It is a nullable enum with no foreign key,
		/// so null is a distinct value from any Db_custom_parameter_system_wide member.
		/// </summary>
		[Index("Name", 2)]
		public System.Nullable<Db_custom_parameter_system_wide> m_SystemWide
		{
			get{
				System.Nullable<Db_custom_parameter_system_wide> temp_result = this.m_SystemWide_field;
				return temp_result;
			}
			set{
				this.m_SystemWide_field = value;
				return;
			}
		}
		
		/// <summary>
		/// The second column of Name_2. The foreign key is named CustomUser and references TUser.ID
		/// with cascade passed twice.
		/// </summary>
		[Index("Name_2", 2)]
		[ForeignKey("CustomUser", Fk_constraint.k_cascade, Fk_constraint.k_cascade, table="TUser", column="ID")]
		public System.Nullable<int> m_UserID
		{
			get{
				System.Nullable<int> temp_result = this.m_UserID_field;
				return temp_result;
			}
			set{
				this.m_UserID_field = value;
				return;
			}
		}
		
		/// <summary>
		/// Same shape as m_UserID, with the constraint name CustomUserGroup, target TUserGroup.ID
		/// and index Name_3; the order of the attributes does not matter.
		/// </summary>
		[ForeignKey("CustomUserGroup", Fk_constraint.k_cascade, Fk_constraint.k_cascade, table="TUserGroup", column="ID")]
		[Index("Name_3", 2)]
		public System.Nullable<int> m_UserGroupID
		{
			get{
				System.Nullable<int> temp_result = this.m_UserGroupID_field;
				return temp_result;
			}
			set{
				this.m_UserGroupID_field = value;
				return;
			}
		}
		
		/// <summary>
		/// Printer scope: constraint CustomPrinter to TPrinter.ID, index Name_4.
		/// </summary>
		[Index("Name_4", 2)]
		[ForeignKey("CustomPrinter", Fk_constraint.k_cascade, Fk_constraint.k_cascade, table="TPrinter", column="ID")]
		public System.Nullable<int> m_PrinterID
		{
			get{
				System.Nullable<int> temp_result = this.m_PrinterID_field;
				return temp_result;
			}
			set{
				this.m_PrinterID_field = value;
				return;
			}
		}
		
		/// <summary>
		/// Workflow type scope: constraint CustomWorkflowType to TWorkflowType.ID, index Name_5.
		/// </summary>
		[Index("Name_5", 2)]
		[ForeignKey("CustomWorkflowType", Fk_constraint.k_cascade, Fk_constraint.k_cascade, table="TWorkflowType", column="ID")]
		public System.Nullable<int> m_WorkflowTypeID
		{
			get{
				System.Nullable<int> temp_result = this.m_WorkflowTypeID_field;
				return temp_result;
			}
			set{
				this.m_WorkflowTypeID_field = value;
				return;
			}
		}
		
		/// <summary>
		/// Workflow node scope: constraint CustomWorkflowNode, index Name_6.
		/// </summary>
		[Index("Name_6", 2)]
		[ForeignKey("CustomWorkflowNode", Fk_constraint.k_cascade, Fk_constraint.k_cascade, table="TWorkflowNode", column="ID")]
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
		/// Job scope: constraint CustomJob to TJob.ID, index Name_7, the last of the seven unique
		/// indexes.
		/// </summary>
		[Index("Name_7", 2)]
		[ForeignKey("CustomJob", Fk_constraint.k_cascade, Fk_constraint.k_cascade, table="TJob", column="ID")]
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
		
		#region Field representations
		/// <summary>
		/// Every field starts null except the two times, so a new object has no name, value or
		/// scope until each is assigned.
		/// </summary>
		private string m_Name_field;
		
		private string m_Value_field;
		
		private System.DateTime m_ModifyTime_field;
		
		private System.Nullable<int> m_ModifyUserID_field;
		
		private System.DateTime m_CreateTime_field;
		
		private System.Nullable<int> m_CreateUserID_field;
		
		private System.Nullable<Db_custom_parameter_system_wide> m_SystemWide_field;
		
		private System.Nullable<int> m_UserID_field;
		
		private System.Nullable<int> m_UserGroupID_field;
		
		private System.Nullable<int> m_PrinterID_field;
		
		private System.Nullable<int> m_WorkflowTypeID_field;
		
		private System.Nullable<int> m_WorkflowNodeID_field;
		
		private System.Nullable<int> m_JobID_field;
		#endregion
	}
}
