using System;
using Dorvotro.DB_interface;

using Dorvotro.Certification;

namespace Dorvotro.Certification
{
	/// <summary>
	/// Row of table TCPMeasurePatchField: one measured patch of a print object, holding reference
	/// and target channel values plus the skin, gray and spot flags.
	/// </summary>
	[Table("TCPMeasurePatchField")]
	public class NDLG_CPMeasurePatchField
	{
		
		// Attribute: m_ID, int, NOT NULL
		private int		_ID;
		
		[Key]
		public int m_ID
		{
			get { return _ID; }
			set { _ID = value; }
		}
		
		
		// Attribute: m_Name, String, NOT NULL
		private string	_Name;
		
		/// <summary>
		/// Third column of the CPPrintObject_ID index, so within one print object and job each
		/// patch name may occur only once.
		/// </summary>
		[Required]
		[StringLength(255)]
		[Index("CPPrintObject_ID", 3)]
		public string m_Name
		{
			get { return _Name; }
			set { _Name = value; }
		}
		
		
		// Attribute: m_CPPrintObject_ID, int, NOT NULL
		private int _CPPrintObject_ID;
		
		
		/// <summary>
		/// Rows are deleted and rekeyed along with their TCPPrintObject row, since both constraint
		/// actions are k_cascade.
		/// </summary>
		[ForeignKey ("TCPMeasurePatchField1", Fk_constraint.k_cascade, Fk_constraint.k_cascade, table = "TCPPrintObject", column = "ID")]
		[Index("CPPrintObject_ID", 1, is_unique = true)]
		[NoDefault]
		public int m_CPPrintObject_ID
		{
			get { return _CPPrintObject_ID; }
			set { _CPPrintObject_ID = value; }
		}
		
		
		// Patch Position
		// Attribute: m_Job_ID, int
		private int _Job_ID;
		
		/// <summary>
		/// Second column of the unique CPPrintObject_ID index, between the print object and the
		/// patch name.
		/// </summary>
		[Index("CPPrintObject_ID", 2)]
		
		public int m_Job_ID
		{
			get { return _Job_ID; }
			set { _Job_ID = value; }
		}
		
		
		// Reference Usage
		// Attribute: m_RefChanUsage, Db_chan_ref_usage, DEFAULT k_cmyk
		private Db_chan_ref_usage	_RefChanUsage;
		
		/// <summary>
		/// Tells how m_RefChan0 to m_RefChan7 are to be read; with the k_cmyk default the database
		/// stores CMYK when no usage is given.
		/// </summary>
		[DefaultValue(Db_chan_ref_usage.k_cmyk)]
		public Db_chan_ref_usage m_RefChanUsage
		{
			get { return _RefChanUsage; }
			set { _RefChanUsage = value; }
		}
		
		
		// 	Measured Reference
		// Attribute: m_RefChan0, float
		private float	_RefChan0;
		
		/// <summary>
		/// Up to eight reference channels are kept; those the usage does not need still occupy a
		/// column.
		/// </summary>
		[NoDefault]
		public float m_RefChan0
		{
			get { return _RefChan0; }
			set { _RefChan0 = value; }
		}
		
		
		// Attribute: m_RefChan1, float
		private float	_RefChan1;
		
		[NoDefault]
		public float m_RefChan1
		{
			get { return _RefChan1; }
			set { _RefChan1 = value; }
		}
		
		
		// Attribute: m_RefChan2, float
		private float	_RefChan2;
		
		[NoDefault]
		public float m_RefChan2
		{
			get { return _RefChan2; }
			set { _RefChan2 = value; }
		}
		
		
		// Attribute: m_RefChan3, float
		private float	_RefChan3;
		
		[NoDefault]
		public float m_RefChan3
		{
			get { return _RefChan3; }
			set { _RefChan3 = value; }
		}
		
		
		// Attribute: m_RefChan4, float
		private float	_RefChan4;
		
		[NoDefault]
		public float m_RefChan4
		{
			get { return _RefChan4; }
			set { _RefChan4 = value; }
		}
		
		
		// Attribute: m_RefChan5, float
		private float	_RefChan5;
		
		[NoDefault]
		public float m_RefChan5
		{
			get { return _RefChan5; }
			set { _RefChan5 = value; }
		}
		
		
		// Attribute: m_RefChan6, float
		private float	_RefChan6;
		
		[NoDefault]
		public float m_RefChan6
		{
			get { return _RefChan6; }
			set { _RefChan6 = value; }
		}
		
		
		// Attribute: m_RefChan7, float
		private float	_RefChan7;
		
		[NoDefault]
		public float m_RefChan7
		{
			get { return _RefChan7; }
			set { _RefChan7 = value; }
		}
		
		
		// Target Usage
		// Attribute: m_TargetChanUsage, Db_chan_target_usage, DEFAULT k_lab
		private Db_chan_target_usage	_TargetChanUsage;
		
		/// <summary>
		/// Tells how m_TargetChan0 to m_TargetChan3 are to be read; k_lab by default, so a plain
		/// row carries Lab values in the first three.
		/// </summary>
		[DefaultValue(Db_chan_target_usage.k_lab)]
		public Db_chan_target_usage m_TargetChanUsage
		{
			get { return _TargetChanUsage; }
			set { _TargetChanUsage = value; }
		}
		
		
		// Attribute: m_TargetChan0, float
		private float	_TargetChan0;
		
		[NoDefault]
		public float m_TargetChan0
		{
			get { return _TargetChan0; }
			set { _TargetChan0 = value; }
		}
		
		
		// Attribute: m_TargetChan1, float
		private float	_TargetChan1;
		
		[NoDefault]
		public float m_TargetChan1
		{
			get { return _TargetChan1; }
			set { _TargetChan1 = value; }
		}
		
		
		// Attribute: m_TargetChan2, float
		private float	_TargetChan2;
		
		[NoDefault]
		public float m_TargetChan2
		{
			get { return _TargetChan2; }
			set { _TargetChan2 = value; }
		}
		
		
		// Attribute: m_TargetChan3, float
		private float	_TargetChan3;
		
		[NoDefault]
		public float m_TargetChan3
		{
			get { return _TargetChan3; }
			set { _TargetChan3 = value; }
		}
		
		
		// Patch properties
		// Attribute: m_IsSkin, bool
		private bool	_IsSkin;
		
		[NoDefault]
		public bool m_IsSkin
		{
			get { return _IsSkin; }
			set { _IsSkin = value; }
		}
		
		
		// Attribute: m_IsGray, bool
		private bool	_IsGray;
		
		[NoDefault]
		public bool m_IsGray
		{
			get { return _IsGray; }
			set { _IsGray = value; }
		}
		
		
		// Attribute: m_IsSpot, bool
		private bool	_IsSpot;
		
		/// <summary>
		/// Nothing here keeps the skin, gray and spot flags apart; a patch may carry more than one
		/// of them.
		/// </summary>
		[NoDefault]
		public bool m_IsSpot
		{
			get { return _IsSpot; }
			set { _IsSpot = value; }
		}
		
		
		// Attribute: m_SpotDensityPercent, float, DEFAULT 100
		private float	_SpotDensityPercent;
		
		/// <summary>
		/// The default is given as the string "100", not as a float, so the database sets a
		/// full-strength spot tone when no value is stored.
		/// </summary>
		[DefaultValue ("100")]
		public float m_SpotDensityPercent
		{
			get { return _SpotDensityPercent; }
			set { _SpotDensityPercent = value; }
		}
		
	}

}
