/*
 * Maps a row of TParameterName: a parameter's kind, name, type ID, option bits, default value,
 * description, access modes, display order, modification condition and help text. m_ID is the key.
 * m_Kind and m_Name form a two-column unique index named Kind, so each (kind, name) pair is
 * declared unique. Values are held exactly as assigned.
 */
namespace Dorvotro.ColorTunerWeb
{
	using Dorvotro.DB_interface;


	// Row type
	[Table("TParameterName")]
	public class Ctw_ParameterName
	{
		// Column mapping
		
		[Key]
		public int m_ID
		{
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
		/// Marked NoDefault and first in the unique Kind index.
		/// </summary>
		[NoDefault]
		[Index("Kind", 1, is_unique=true)]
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
		
		/// <summary>
		/// Required, capped at 255, and second in the Kind index. Two rows may share a name if
		/// their kinds differ.
		/// </summary>
		[Required]
		[StringLength(255)]
		[Index("Kind", 2)]
		public string m_Name
		{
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
		/// Plain int with no ForeignKey attribute; an unassigned object reads 0.
		/// </summary>
		public int m_TParameterType_ID
		{
			get{
				int temp_result = this.m_TParameterType_ID_field;
				return temp_result;
			}
			set{
				this.m_TParameterType_ID_field = value;
				return;
			}
		}
		
		/// <summary>
		/// Unsigned 32-bit value; this class gives its bits no meaning.
		/// </summary>
		public uint m_Options
		{
			get{
				uint temp_result = this.m_Options_field;
				return temp_result;
			}
			set{
				this.m_Options_field = value;
				return;
			}
		}
		
		/// <summary>
		/// The default is stored as Required Text whatever the parameter's type, so any conversion
		/// happens outside this class.
		/// </summary>
		[Text]
		[Required]
		public string m_DefaultValue
		{
			get{
				string temp_result = this.m_DefaultValue_field;
				return temp_result;
			}
			set{
				this.m_DefaultValue_field = value;
				return;
			}
		}
		
		[StringLength(255)]
		public string m_Description
		{
			get{
				string temp_result = this.m_Description_field;
				return temp_result;
			}
			set{
				this.m_Description_field = value;
				return;
			}
		}
		
		/// <summary>
		/// Both access modes are sbyte (-128 to 127) with the default given as the text "3".
		/// </summary>
		[DefaultValue("3")]
		public sbyte m_AccessModeRead
		{
			get{
				sbyte temp_result = this.m_AccessModeRead_field;
				return temp_result;
			}
			set{
				this.m_AccessModeRead_field = value;
				return;
			}
		}
		
		[DefaultValue("3")]
		public sbyte m_AccessModeWrite
		{
			get{
				sbyte temp_result = this.m_AccessModeWrite_field;
				return temp_result;
			}
			set{
				this.m_AccessModeWrite_field = value;
				return;
			}
		}
		
		/// <summary>
		/// Stored as float, so if rows are sorted on it, a value such as 1.5 can sit between 1 and
		/// 2 without renumbering.
		/// </summary>
		public float m_OrderOfPresentation
		{
			get{
				float temp_result = this.m_OrderOfPresentation_field;
				return temp_result;
			}
			set{
				this.m_OrderOfPresentation_field = value;
				return;
			}
		}
		
		/// <summary>
		/// Optional condition text capped at 255.
		/// </summary>
		[StringLength(255)]
		public string m_AllowModCondition
		{
			get{
				string temp_result = this.m_AllowModCondition_field;
				return temp_result;
			}
			set{
				this.m_AllowModCondition_field = value;
				return;
			}
		}
		
		/// <summary>
		/// Required and Text-typed, so no length cap is declared; unassigned it is still null.
		/// </summary>
		[Required]
		[Text]
		public string m_HelpText
		{
			get{
				string temp_result = this.m_HelpText_field;
				return temp_result;
			}
			set{
				this.m_HelpText_field = value;
				return;
			}
		}
		
		#region Field representations
		private int m_ID_field;
		
		private int m_Kind_field;
		
		private string m_Name_field;
		
		private int m_TParameterType_ID_field;
		
		private uint m_Options_field;
		
		private string m_DefaultValue_field;
		
		private string m_Description_field;
		
		private sbyte m_AccessModeRead_field;
		
		private sbyte m_AccessModeWrite_field;
		
		private float m_OrderOfPresentation_field;
		
		private string m_AllowModCondition_field;
		
		private string m_HelpText_field;
		#endregion
	}
}
