/*
 * Maps a row of TParameterType with a two-part key: an auto-increment m_ID first and
 * m_AttributeType second. Each property only reads or writes its backing field.
 */
namespace Dorvotro.ColorTunerWeb
{
	using Dorvotro.DB_interface;


	// Row type
	[Table("TParameterType")]
	public class Ctw_ParameterType
	{
		// Column mapping
		
		[Key(Order=1, AutoIncrement=true)]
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
		/// Second key part, marked NoDefault; together with m_ID it identifies the row.
		/// </summary>
		[NoDefault]
		[Key(Order=2)]
		public int m_AttributeType
		{
			get{
				int temp_result = this.m_AttributeType_field;
				return temp_result;
			}
			set{
				this.m_AttributeType_field = value;
				return;
			}
		}
		
		/// <summary>
		/// Required, Text-typed, with no length cap declared.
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
		
		[Required]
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
		/// Nullable with no ForeignKey attribute; null records that no embedded scalar type was
		/// set.
		/// </summary>
		public System.Nullable<int> m_EmbeddedScalarType
		{
			get{
				System.Nullable<int> temp_result = this.m_EmbeddedScalarType_field;
				return temp_result;
			}
			set{
				this.m_EmbeddedScalarType_field = value;
				return;
			}
		}
		
		/// <summary>
		/// Required and capped at 255, although the setter accepts null.
		/// </summary>
		[StringLength(255)]
		[Required]
		public string m_EmbeddedBrowseInfo
		{
			get{
				string temp_result = this.m_EmbeddedBrowseInfo_field;
				return temp_result;
			}
			set{
				this.m_EmbeddedBrowseInfo_field = value;
				return;
			}
		}
		
		#region Field representations
		private int m_ID_field;
		
		private int m_AttributeType_field;
		
		private string m_Value_field;
		
		private string m_Description_field;
		
		private System.Nullable<int> m_EmbeddedScalarType_field;
		
		private string m_EmbeddedBrowseInfo_field;
		#endregion
	}
}
