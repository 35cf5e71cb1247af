/*
 * Describes one iteration row in TDeviceLinkIter, linked to a TDeviceLinkGen row and optionally to
 * a TLicenseLog row. It holds the file names used, delta-E results, options, status, progress, and
 * a profile UUID and signature. Every string property is marked Required with a 255 length. The
 * float results are nullable, so a row can be stored without them.
 */
using System;
using Dorvotro.DB_interface;


namespace Lynx
{
	[Table("TDeviceLinkIter")]
	public class NDLG_DeviceLinkIter {
		/// <summary>
		/// The key spans two columns, this auto-incremented ID first and the generation ID second,
		/// and Order sets their place in the key.
		/// </summary>
		[Key(Order = 1, AutoIncrement = true)]
		public int m_ID { get; set; }

		/// <summary>
		/// NoDefault means the generation link has no fallback value, and both of its foreign-key
		/// actions are cascade.
		/// </summary>
		[Key(Order = 2), NoDefault, ForeignKey("TDeviceLinkIterGen", Fk_constraint.k_cascade, Fk_constraint.k_cascade, table="TDeviceLinkGen", column="ID")]
		public int m_DeviceLinkGenID { get; set; }

		[DefaultValue("CURRENT_TIMESTAMP")]
		public DateTime m_ModifyTime { get; set; }

		[ForeignKey(table="TUser", column="ID")]
		public int? m_ModifyUserID { get; set; }

		[Timestamp]
		public DateTime m_CreateTime { get; set; }

		[ForeignKey(table="TUser", column="ID")]
		public int? m_CreateUserID { get; set; }

		[StringLength(255), Required]
		public string m_FilenameTestchart { get; set; }

		[StringLength(255), Required]
		public string m_FilenameCC { get; set; }

		[StringLength(255), Required]
		public string m_FilenameDAT { get; set; }

		[StringLength(255), Required]
		public string m_FilenameMeasurement { get; set; }

		[StringLength(255), Required]
		public string m_FilenameDLProfile { get; set; }

		public float? m_DeltaEMaxValue { get; set; }

		[StringLength(255), Required]
		public string m_DeltaEMaxColor { get; set; }

		public float? m_DeltaEMaxPrimValue { get; set; }

		[StringLength(255), Required]
		public string m_DeltaEMaxPrimColor { get; set; }

		public float? m_DeltaEAverage { get; set; }

		public float? m_DeltaEStdDev { get; set; }

		public float? m_DeltaChAverage { get; set; }

		public Db_iter_options m_Options { get; set; }

		[NoDefault]
		public
		Db_iter_status m_Status { get; set; }

		/// <summary>
		/// Unless a value is given, progress defaults to 100.
		/// </summary>
		[Required, DefaultValue("100")]
		public int m_ProgressPercent { get; set; }

		[Required, StringLength(255)]
		public string m_ProgressErrorMsg { get; set; }

		[StringLength(255), Required]
		public string m_Comment { get; set; }

		/// <summary>
		/// The unique index means no two iterations can share a UUID.
		/// </summary>
		[Required, StringLength(255), NoDefault, Index(is_unique=true)]
		public string m_DLP_UUID { get; set; }

		[StringLength(255), Required]
		public string m_DLP_Signature { get; set; }

		/// <summary>
		/// The unique index lets each license log entry back at most one iteration. The second
		/// action is restrict rather than cascade.
		/// </summary>
		[Index(is_unique=true), ForeignKey("TDeviceLinkLicense", Fk_constraint.k_cascade, Fk_constraint.k_restrict, table="TLicenseLog", column="ID")]
		public int? m_DLP_LicenseID { get; set; }

		public NDLG_DeviceLinkIter() {
		}
	} // NDLG_DeviceLinkIter

} // namespace
