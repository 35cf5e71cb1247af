using System;
using Dorvotro.DB_interface;

using Dorvotro.Certification;

namespace Dorvotro.Certification
{
	/// <summary>
	/// Row of table TCPMeasurement: one measurement of a proof, with the device, chart, printer,
	/// media, calibration, profiles, operator and certification result.
	/// </summary>
	[Table("TCPMeasurement")]
	public class NDLG_CPMeasurement
	{
		
		// Attribute: m_ID, int, NOT NULL
		private int		_ID;
		
		[Key]
		public int m_ID
		{
			get { return _ID; }
			set { _ID = value; }
		}
		
		
		// Measure ID
		// Attribute: m_MeasureID, int, NOT NULL
		private int		_MeasureID;
		
		/// <summary>
		/// First column of the MeasureID index, paired with m_MeasureHost; the index is not unique,
		/// so the same ID on the same host is not refused.
		/// </summary>
		[Index("MeasureID", 1)]
		[NoDefault]
		public int m_MeasureID
		{
			get { return _MeasureID; }
			set { _MeasureID = value; }
		}
		
		
		// Attribute: m_MeasureHost, String, NOT NULL
		private string	_MeasureHost;
		
		/// <summary>
		/// Second column of the MeasureID index, so lookups need the ID and the host together.
		/// </summary>
		[Required]
		[StringLength(255)]
		[Index("MeasureID", 2)]
		public string m_MeasureHost
		{
			get { return _MeasureHost; }
			set { _MeasureHost = value; }
		}
		
		
		// Attribute: m_MeasureDeviceType, String, NOT NULL
		private string	_MeasureDeviceType;
		
		[Required]
		[StringLength(255)]
		public string m_MeasureDeviceType
		{
			get { return _MeasureDeviceType; }
			set { _MeasureDeviceType = value; }
		}
		
		
		// Attribute: m_MeasureDeviceProperties, String, NOT NULL
		private string	_MeasureDeviceProperties;
		
		[Required]
		[StringLength(255)]
		public string m_MeasureDeviceProperties
		{
			get { return _MeasureDeviceProperties; }
			set { _MeasureDeviceProperties = value; }
		}
		
		
		// Attribute: m_MeasureDeadlineTime, DateTime
		private DateTime?	_MeasureDeadlineTime;
		
		
		/// <summary>
		/// Nullable, so a measurement may have no deadline at all, while m_MeasureFinishedTime is
		/// always stored.
		/// </summary>
		public DateTime? m_MeasureDeadlineTime
		{
			get { return _MeasureDeadlineTime; }
			set { _MeasureDeadlineTime = value; }
		}
		
		
		// Attribute: m_MeasureFinishedTime, DateTime, NOT NULL
		private DateTime	_MeasureFinishedTime;
		
		[NoDefault]
		public DateTime m_MeasureFinishedTime
		{
			get { return _MeasureFinishedTime; }
			set { _MeasureFinishedTime = value; }
		}
		
		
		// Attribute: m_MeasureFinishedCount, uint
		private uint	_MeasureFinishedCount;
		
		
		/// <summary>
		/// Unsigned, so a negative count can never be stored.
		/// </summary>
		[NoDefault]
		public uint m_MeasureFinishedCount
		{
			get { return _MeasureFinishedCount; }
			set { _MeasureFinishedCount = value; }
		}
		
		
		// Attribute: m_MeasureChartGeometryName, String, NOT NULL
		private string	_MeasureChartGeometryName;
		
		[Required]
		[StringLength(255)]
		public string m_MeasureChartGeometryName
		{
			get { return _MeasureChartGeometryName; }
			set { _MeasureChartGeometryName = value; }
		}
		
		
		// Attribute: m_MeasureChartGeometryData, String, TEXT, NOT NULL
		private string	_MeasureChartGeometryData;
		
		/// <summary>
		/// Text column with no 255 limit, unlike the chart geometry name.
		/// </summary>
		[Required]
		[Text]
		public string m_MeasureChartGeometryData
		{
			get { return _MeasureChartGeometryData; }
			set { _MeasureChartGeometryData = value; }
		}
		
		
		// Certificate Result
		// Attribute: m_CertificateDeltaEType, Db_certification_delta_e_type
		private Db_certification_delta_e_type?	_CertificateDeltaEType;
		
		
		/// <summary>
		/// The certification fields are nullable, so a row can exist before any certification
		/// result is set.
		/// </summary>
		public Db_certification_delta_e_type? m_CertificateDeltaEType
		{
			get { return _CertificateDeltaEType; }
			set { _CertificateDeltaEType = value; }
		}
		
		
		// Attribute: m_CertificateResult, Db_certification_result
		private Db_certification_result?	_CertificateResult;
		
		
		public Db_certification_result? m_CertificateResult
		{
			get { return _CertificateResult; }
			set { _CertificateResult = value; }
		}
		
		
		// Attribute: m_XmlCertificateResult, String, TEXT
		private string	_XmlCertificateResult;
		
		/// <summary>
		/// Text column holding the full certification result as XML, next to the summary in
		/// m_CertificateResult and m_ScoreCertificateResult.
		/// </summary>
		[Text]
		public string m_XmlCertificateResult
		{
			get { return _XmlCertificateResult; }
			set { _XmlCertificateResult = value; }
		}
		
		
		// Attribute: m_ScoreCertificateResult, float
		private float?	_ScoreCertificateResult;
		
		
		public float? m_ScoreCertificateResult
		{
			get { return _ScoreCertificateResult; }
			set { _ScoreCertificateResult = value; }
		}
		
		
		// Attribute: m_ModificationTime, DateTime, DEFAULT CURRENT_TIMESTAMP
		private DateTime	_ModificationTime;
		
		/// <summary>
		/// The database fills in the current time when no value is given; a value set here takes
		/// its place.
		/// </summary>
		[DefaultValue("CURRENT_TIMESTAMP")]
		public DateTime m_ModificationTime
		{
			get { return _ModificationTime; }
			set { _ModificationTime = value; }
		}
		
		
		// Print Object Touchup
		// Attribute: m_CPSerialNumber, String
		private string	_CPSerialNumber;
		
		[StringLength(255)]
		public string m_CPSerialNumber
		{
			get { return _CPSerialNumber; }
			set { _CPSerialNumber = value; }
		}
		
		
		// Attribute: m_OperatorName, String, NOT NULL
		private string	_OperatorName;
		
		[StringLength(255)]
		[Required]
		[Index]
		public string m_OperatorName
		{
			get { return _OperatorName; }
			set { _OperatorName = value; }
		}
		
		
		// where did we print this proof
		// Attribute: m_ProofPrinterName, String, NOT NULL
		private string	_ProofPrinterName;
		
		[Required]
		[StringLength(255)]
		[Index]
		
		public string m_ProofPrinterName
		{
			get { return _ProofPrinterName; }
			set { _ProofPrinterName = value; }
		}
		
		
		// Print Object Details
		// Attribute: m_CPPrintObject_ID, int
		private int?		_CPPrintObject_ID;
		
		
		/// <summary>
		/// Nullable, so a measurement may stand without a print object; when one is set, deleting
		/// or rekeying that TCPPrintObject row cascades here.
		/// </summary>
		[Index]
		[ForeignKey ("TCPMeasurement1", Fk_constraint.k_cascade, Fk_constraint.k_cascade, table = "TCPPrintObject", column = "ID")]
		public int? m_CPPrintObject_ID
		{
			get { return _CPPrintObject_ID; }
			set { _CPPrintObject_ID = value; }
		}
		
		
		// Attribute: m_JobName, String, NOT NULL
		private string	_JobName;
		
		[StringLength(255)]
		[Required]
		public string m_JobName
		{
			get { return _JobName; }
			set { _JobName = value; }
		}
		
		
		// Attribute: m_Job_ID, int
		private int?		_Job_ID;
		
		
		/// <summary>
		/// Indexed but without a foreign key, so the job ID is not checked against any table.
		/// </summary>
		[Index]
		public int? m_Job_ID
		{
			get { return _Job_ID; }
			set { _Job_ID = value; }
		}
		
		
		// Attribute: m_ClientName, String, NOT NULL
		private string	_ClientName;
		
		[StringLength(255)]
		[Required]
		public string m_ClientName
		{
			get { return _ClientName; }
			set { _ClientName = value; }
		}
		
		
		// Attribute: m_PatchFieldsPerLine, int
		private int?		_PatchFieldsPerLine;
		
		
		public int? m_PatchFieldsPerLine
		{
			get { return _PatchFieldsPerLine; }
			set { _PatchFieldsPerLine = value; }
		}
		
		
		// Attribute: m_ProofSequenceNumber, int
		private int?		_ProofSequenceNumber;
		
		
		public int? m_ProofSequenceNumber
		{
			get { return _ProofSequenceNumber; }
			set { _ProofSequenceNumber = value; }
		}
		
		
		// Actions
		// Attribute: m_ActionsDone, Db_certification_actions_done
		private Db_certification_actions_done	_ActionsDone;
		
		/// <summary>
		/// NoDefault, so this value is always written from the object and never left to the
		/// database.
		/// </summary>
		[NoDefault]
		public Db_certification_actions_done m_ActionsDone
		{
			get { return _ActionsDone; }
			set { _ActionsDone = value; }
		}
		
		
		// Identification Common Data
		// Attribute: m_ProofPrintedTimeFormatted, String, NOT NULL
		private string	_ProofPrintedTimeFormatted;
		
		/// <summary>
		/// Kept as a formatted string rather than a DateTime, so it cannot be sorted or compared as
		/// a time in the database.
		/// </summary>
		[StringLength(255)]
		[Required]
		public string m_ProofPrintedTimeFormatted
		{
			get { return _ProofPrintedTimeFormatted; }
			set { _ProofPrintedTimeFormatted = value; }
		}
		
		
		// Attribute: m_ProofPrinterSerialNumber, String, NOT NULL
		private string	_ProofPrinterSerialNumber;
		
		[Required]
		[StringLength(255)]
		public string m_ProofPrinterSerialNumber
		{
			get { return _ProofPrinterSerialNumber; }
			set { _ProofPrinterSerialNumber = value; }
		}
		
		
		// Attribute: m_ProofPrinterModel, String, NOT NULL
		private string	_ProofPrinterModel;
		
		[StringLength(255)]
		[Required]
		public string m_ProofPrinterModel
		{
			get { return _ProofPrinterModel; }
			set { _ProofPrinterModel = value; }
		}
		
		
		// Attribute: m_ProofPrinterState, String, NOT NULL
		private string	_ProofPrinterState;
		
		[Required]
		[StringLength(255)]
		public string m_ProofPrinterState
		{
			get { return _ProofPrinterState; }
			set { _ProofPrinterState = value; }
		}
		
		
		// Attribute: m_ProofMediaName, String, NOT NULL
		private string	_ProofMediaName;
		
		[Required]
		[StringLength(255)]
		public string m_ProofMediaName
		{
			get { return _ProofMediaName; }
			set { _ProofMediaName = value; }
		}
		
		
		// Attribute: m_ProofCutterName, String, NOT NULL
		private string	_ProofCutterName;
		
		[Required]
		[StringLength(255)]
		public string m_ProofCutterName
		{
			get { return _ProofCutterName; }
			set { _ProofCutterName = value; }
		}
		
		
		// Attribute: m_ProofCutterMaxLevel, int, NOT NULL
		private int		_ProofCutterMaxLevel;
		
		/// <summary>
		/// The maximum and current cutter levels are stored as given; nothing here checks that the
		/// current level stays within the maximum.
		/// </summary>
		[NoDefault]
		public int m_ProofCutterMaxLevel
		{
			get { return _ProofCutterMaxLevel; }
			set { _ProofCutterMaxLevel = value; }
		}
		
		
		// Attribute: m_ProofCutterCurLevel, int, NOT NULL
		private int		_ProofCutterCurLevel;
		
		[NoDefault]
		public int m_ProofCutterCurLevel
		{
			get { return _ProofCutterCurLevel; }
			set { _ProofCutterCurLevel = value; }
		}
		
		
		// Attribute: m_ProofORISdatName, String, NOT NULL
		private string	_ProofORISdatName;
		
		[StringLength(255)]
		[Required]
		public string m_ProofORISdatName
		{
			get { return _ProofORISdatName; }
			set { _ProofORISdatName = value; }
		}
		
		
		// Attribute: m_ProofCalibrationName, String, NOT NULL
		private string	_ProofCalibrationName;
		
		[Required]
		[StringLength(255)]
		public string m_ProofCalibrationName
		{
			get { return _ProofCalibrationName; }
			set { _ProofCalibrationName = value; }
		}
		
		
		// Attribute: m_ProofScgName, String, NOT NULL
		private string	_ProofScgName;
		
		[Required]
		[StringLength(255)]
		public string m_ProofScgName
		{
			get { return _ProofScgName; }
			set { _ProofScgName = value; }
		}
		
		
		// Attribute: m_ProofIccProfileNameProof, String, NOT NULL
		private string	_ProofIccProfileNameProof;
		
		[StringLength(255)]
		[Required]
		public string m_ProofIccProfileNameProof
		{
			get { return _ProofIccProfileNameProof; }
			set { _ProofIccProfileNameProof = value; }
		}
		
		
		// Attribute: m_ProofIccProfileNameInputYmck, String, NOT NULL
		private string	_ProofIccProfileNameInputYmck;
		
		[Required]
		[StringLength(255)]
		public string m_ProofIccProfileNameInputYmck
		{
			get { return _ProofIccProfileNameInputYmck; }
			set { _ProofIccProfileNameInputYmck = value; }
		}
		
		
		// Attribute: m_Comment, String, TEXT, NOT NULL
		private string	_Comment;
		
		/// <summary>
		/// Required and of type Text, so an empty comment must be written as text and not left
		/// null.
		/// </summary>
		[Required]
		[Text]
		public string m_Comment
		{
			get { return _Comment; }
			set { _Comment = value; }
		}
		
		
		// Attribute: m_Originator, String, NOT NULL
		private string	_Originator;
		
		[StringLength(255)]
		[Required]
		public string m_Originator
		{
			get { return _Originator; }
			set { _Originator = value; }
		}
		
		
	}

}
