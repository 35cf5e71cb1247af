/*
 * Maps a row of TParameterData: a text value stored under a six-part composite key. The key parts,
 * in declared order, are object ID, kind, parameter-name ID, version, log number and data index.
 * The log number is the only auto-increment key part. Accessors are plain field reads and writes
 * with no validation.
 */
namespace Dorvotro.ColorTunerWeb
{
	using Dorvotro.DB_interface;


	// Row type
	[Table("TParameterData")]
	public class Ctw_ParameterData
	{
		// Column mapping
		
		[Key(Order=1)]
		public int m_Object_ID
		{
			get{
				int temp_result = this.m_Object_ID_field;
				return temp_result;
			}
			set{
				this.m_Object_ID_field = value;
				return;
			}
		}
		
		/// <summary>
		/// m_Kind, m_TParameterName_ID and m_Version carry NoDefault, while m_Object_ID and
		/// m_DataIndex do not. An unassigned int still reads 0 on the C# side.
		/// </summary>
		[Key(Order=2)]
		[NoDefault]
		public int m_Kind
		{
			get{
				int temp_result = this.m_Kind_field;
				return temp_result;
			}
			set{
				this.m_Kind_field = value;
				return;
			}
		}
		
		[NoDefault]
		[Key(Order=3)]
		public int m_TParameterName_ID
		{
			get{
				int temp_result = this.m_TParameterName_ID_field;
				return temp_result;
			}
			set{
				this.m_TParameterName_ID_field = value;
				return;
			}
		}
		
		[NoDefault]
		[Key(Order=4)]
		public int m_Version
		{
			get{
				int temp_result = this.m_Version_field;
				return temp_result;
			}
			set{
				this.m_Version_field = value;
				return;
			}
		}
		
		/// <summary>
		/// The fifth key part is auto-increment. It is also the only column of an index named
		/// LogIndex, given position -1.
		/// </summary>
		[Index("LogIndex", -1)]
		[Key(Order=5, AutoIncrement=true)]
		public int m_Log
		{
			get{
				int temp_result = this.m_Log_field;
				return temp_result;
			}
			set{
				this.m_Log_field = value;
				return;
			}
		}
		
		/// <summary>
		/// The last key part, so rows that share the first five parts are told apart only by this
		/// index.
		/// </summary>
		[Key(Order=6)]
		public int m_DataIndex
		{
			get{
				int temp_result = this.m_DataIndex_field;
				return temp_result;
			}
			set{
				this.m_DataIndex_field = value;
				return;
			}
		}
		
		/// <summary>
		/// Required and Text-typed, so no length cap is declared.
		/// </summary>
		[Text]
		[Required]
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
		/// This column and m_TDataSource_ID are nullable ints without ForeignKey attributes, so no
		/// link is declared for them.
		/// </summary>
		public System.Nullable<int> m_PairingMaster_ID
		{
			get{
				System.Nullable<int> temp_result = this.m_PairingMaster_ID_field;
				return temp_result;
			}
			set{
				this.m_PairingMaster_ID_field = value;
				return;
			}
		}
		
		/// <summary>
		/// Database-side CURRENT_TIMESTAMP default; the C# field starts at the minimum DateTime.
		/// </summary>
		[DefaultValue("CURRENT_TIMESTAMP")]
		public System.DateTime m_Timestamp
		{
			get{
				System.DateTime temp_result = this.m_Timestamp_field;
				return temp_result;
			}
			set{
				this.m_Timestamp_field = value;
				return;
			}
		}
		
		public System.Nullable<int> m_TDataSource_ID
		{
			get{
				System.Nullable<int> temp_result = this.m_TDataSource_ID_field;
				return temp_result;
			}
			set{
				this.m_TDataSource_ID_field = value;
				return;
			}
		}
		
		#region Field representations
		private int m_Object_ID_field;
		
		private int m_Kind_field;
		
		private int m_TParameterName_ID_field;
		
		private int m_Version_field;
		
		private int m_Log_field;
		
		private int m_DataIndex_field;
		
		private string m_Value_field;
		
		private System.Nullable<int> m_PairingMaster_ID_field;
		
		private System.DateTime m_Timestamp_field;
		
		private System.Nullable<int> m_TDataSource_ID_field;
		#endregion
	}
}
