/*
 * Declares four record classes for production runs, productions, plate locations and ink
 * densities. Each has only an empty constructor and auto-properties, so its keys, unique indexes,
 * lengths and defaults are set entirely by attributes.
 */
using System;

using Dorvotro.DB_interface;
using Dorvotro.Common_interface;

namespace Dorvotro.ColorTunerWeb 
{
	[Table("TProductionRun")]
	public class Ctw_ProductionRun
	{
		public Ctw_ProductionRun()
		{
		}

		[Key]
		public int m_ID { get; set; }

		// m_PressName moved to Production!
		[NoDefault]
		public int m_TProduction_ID { get; set; }
		[DefaultValue("CURRENT_TIMESTAMP"), Timestamp]
		public System.DateTime m_EstimatePresetTime { get; set; }
		public Nullable<int> m_Status { get; set; }
	}

	[Table("TProduction")]
	public class Ctw_Production
	{
		public Ctw_Production()
		{
		}

		[Key]
		public int m_ID { get; set; }

		/// <summary>
		/// Shares the index name TEdition_ID with m_PressName at position 2, which makes the pair
		/// unique: edition 5 may hold press names A and B, but not two rows both named A.
		/// </summary>
		[Index("TEdition_ID", 1, is_unique=true)]
		[NoDefault]
		public int m_TEdition_ID { get; set; }
		[Index("TEdition_ID", 2, is_unique=true), Required, StringLength(64)]
		public string m_PressName { get; set; }
		public Nullable<int> m_TDataSource_ID { get; set; }
	}

	[Table("TPlateLocation")]
	public class Ctw_PlateLocation
	{
		public Ctw_PlateLocation()
		{
		}
		
		/// <summary>
		/// The key order is run id, film code, plate number, while FilmcodeIndex orders the same
		/// three columns as film code, plate number, run id.
		/// </summary>
		[Index("FilmcodeIndex", 3, is_unique=true), Key(Order=1), NoDefault]
		public int m_TProductionRun_ID { get; set; }
		[Index("FilmcodeIndex", 1, is_unique=true), Key(Order=2), StringLength(32), Required]
		public string m_FilmCode { get; set; }
		[Index("FilmcodeIndex", 2, is_unique=true), Key(Order=3), NoDefault]
		public int m_PlateNumber { get; set; }
		[Required, StringLength(32)]
		public string m_CylinderName { get; set; }
		[Required, StringLength(2)]
		public string m_CylinderZone { get; set; }
		[NoDefault]
		public int m_CylinderSector { get; set; }
	}
	
	[Table("TInkDensity")]
	public class Ctw_InkDensity
	{
		public Ctw_InkDensity()
		{
		}
		
		/// <summary>
		/// Together the three Key orders make film code, version and ink screw id identify a row,
		/// so each screw of a film code version holds one m_DensityValue.
		/// </summary>
		[Key(Order = 1), Required, StringLength(32)]
		public string m_FilmCode { get; set; }
		[Key(Order = 2), NoDefault]
		public int m_Version { get; set; }
		[Key(Order = 3), NoDefault]
		public int m_InkScrewID { get; set; }
		[NoDefault]
		public int m_DensityValue { get; set; }
		[DefaultValue("CURRENT_TIMESTAMP")]
		public System.DateTime m_Timestamp { get; set; }
	}
}
