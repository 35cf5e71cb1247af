/*
 * Declares record classes for plates, separations, per-version log rows, stored text and image
 * payloads, and a table of unique text values. Each class maps its properties to columns through
 * attributes and holds no logic. Ctw_PageData, Ctw_SeparationData and Ctw_PlateData share one
 * column layout and differ only in their first key column.
 */
using System;

using Dorvotro.DB_interface;
using Dorvotro.Common_interface;

namespace Dorvotro.ColorTunerWeb 
{
	[Table("TPlate")]
	public class Ctw_Plate
	{
		public Ctw_Plate()
		{
		}

		[Key]
		public int m_ID { get; set; }
		/// <summary>
		/// Film code plus plate number form a unique index, so a film code may have plates 1, 2 and
		/// 3 but never two rows for plate 1. The 32-character limit equals that of m_FilmCode in
		/// Ctw_Separation.
		/// </summary>
		[Index("FilmCode", 1, is_unique=true), Required, StringLength(32)]
		public string m_FilmCode { get; set; }
		[Index("FilmCode", 2, is_unique=true), NoDefault]
		public int m_PlateNumber { get; set; }
		public Nullable<int> m_Format { get; set; }
	}

	[Table("TPageData")]
	public class Ctw_PageData
	{
		public Ctw_PageData()
		{
		}

		[Key(Order = 1), NoDefault]
		public int m_TPage_ID { get; set; }
		[Key(Order = 2), NoDefault]
		public int m_Version { get; set; }
		/// <summary>
		/// The third key part is marked AutoIncrement, so several rows can share one page id and
		/// version and still be told apart by m_Log. Each such row carries its own status and
		/// message.
		/// </summary>
		[Key(Order = 3, AutoIncrement = true)]
		public int m_Log { get; set; }
		[NoDefault]
		public int m_Status { get; set; }
		[StringLength(255)]
		public string m_Message { get; set; }
		public Nullable<int> m_TDataInfo_ID { get; set; }
		public Nullable<int> m_TDataImage_ID { get; set; }
		public Nullable<int> m_PairingMaster_ID { get; set; }
		[DefaultValue("CURRENT_TIMESTAMP")]
		public System.DateTime m_Timestamp { get; set; }
		public Nullable<int> m_TDataSource_ID { get; set; }
	}

	[Table("TSeparationData")]
	public class Ctw_SeparationData
	{
		public Ctw_SeparationData()
		{
		}

		/// <summary>
		/// Same layout as Ctw_PageData, with the separation id as the first key part instead of the
		/// page id.
		/// </summary>
		[Key(Order = 1), NoDefault]
		public int m_TSeparation_ID { get; set; }
		[Key(Order = 2), NoDefault]
		public int m_Version { get; set; }
		[Key(Order = 3, AutoIncrement = true)]
		public int m_Log { get; set; }
		[NoDefault]
		public int m_Status { get; set; }
		[StringLength(255)]
		public string m_Message { get; set; }
		public Nullable<int> m_TDataInfo_ID { get; set; }
		public Nullable<int> m_TDataImage_ID { get; set; }
		public Nullable<int> m_PairingMaster_ID { get; set; }
		[DefaultValue("CURRENT_TIMESTAMP")]
		public System.DateTime m_Timestamp { get; set; }
		public Nullable<int> m_TDataSource_ID { get; set; }
	}

	[Table("TPlateData")]
	public class Ctw_PlateData
	{
		public Ctw_PlateData()
		{
		}

		/// <summary>
		/// Same layout as Ctw_PageData, with the plate id as the first key part.
		/// </summary>
		[Key(Order = 1), NoDefault]
		public int m_TPlate_ID { get; set; }
		[Key(Order = 2), NoDefault]
		public int m_Version { get; set; }
		[Key(Order = 3, AutoIncrement = true)]
		public int m_Log { get; set; }
		[NoDefault]
		public int m_Status { get; set; }
		[StringLength(255)]
		public string m_Message { get; set; }
		public Nullable<int> m_TDataInfo_ID { get; set; }
		public Nullable<int> m_TDataImage_ID { get; set; }
		public Nullable<int> m_PairingMaster_ID { get; set; }
		[DefaultValue("CURRENT_TIMESTAMP")]
		public System.DateTime m_Timestamp { get; set; }
		public Nullable<int> m_TDataSource_ID { get; set; }
	}

	[Table("TDataInfo")]
	public class Ctw_DataInfo
	{
		public Ctw_DataInfo()
		{
		}

		[Key]
		public int m_ID { get; set; }
		/// <summary>
		/// Marked MediumText and given no StringLength, unlike the other string columns in these
		/// classes.
		/// </summary>
		[Required, MediumText, NoDefault]
		public string m_Info { get; set; }
	}

	[Table("TDataImage")]
	public class Ctw_DataImage
	{
		public Ctw_DataImage()
		{
		}

		[Key]
		public int m_ID { get; set; }
		/// <summary>
		/// An unsigned type code stored beside the required byte array; these classes define no
		/// values for it.
		/// </summary>
		[NoDefault]
		public uint m_Type { get; set; }
		[Required, LongBlob]
		public byte[] m_Image { get; set; }
	}

	[Table("TSeparation")]
	public class Ctw_Separation
	{
		public Ctw_Separation()
		{
		}

		[Key]
		public int m_ID { get; set; }
		/// <summary>
		/// Page id and print color name form a unique index, so each page lists a print color once.
		/// The layout color name below defaults to null.
		/// </summary>
		[Index("TPage_ID", 1, is_unique = true), NoDefault]
		public int m_TPage_ID { get; set; }
		[Index("TPage_ID", 2, is_unique = true), Required, StringLength(255)]
		public string m_PrintColorName { get; set; }
		[StringLength(255), DefaultValue(null)]
		public string m_LayoutColorName { get; set; }
		[StringLength(32)]
		public string m_FilmCode { get; set; }
		public Nullable<int> m_Format { get; set; }
		[StringLength(255)]
		public string m_Comment { get; set; }
	}

	[Table("TAtom")]
	public class Ctw_Atom
	{
		public Ctw_Atom()
		{
		}

		/// <summary>
		/// A ushort key limits this table to ids 0 through 65535.
		/// </summary>
		[Key]
		public ushort m_ID { get; set; }
		/// <summary>
		/// The unique index lets each text appear in only one row.
		/// </summary>
		[Required, Index(is_unique = true), StringLength(255), Binary]
		public string m_Text { get; set; }
		[DefaultValue("CURRENT_TIMESTAMP")]
		public System.DateTime m_TimeRecentlyUsed { get; set; }
	}
}
