/*
 * Maps one flatrate to the TLicenseFlatrate table through attributes. Each flatrate needs a
 * license pool and may have an assigned user, and the audit columns point at TUser. The amount and
 * tracking fields are plain unsigned or nullable values with no attributes. The empty constructor
 * leaves every property at its type default.
 */
using System;
using Dorvotro.DB_interface;


namespace Lynx
{
	[Table("TLicenseFlatrate")]
	public class NDLG_LicenseFlatrate {
		[Key]
		public int m_ID { get; set; }

		[DefaultValue("CURRENT_TIMESTAMP")]
		public DateTime m_ModifyTime { get; set; }

		[ForeignKey(table="TUser", column="ID")]
		public int? m_ModifyUserID { get; set; }

		[NoDefault]
		public DateTime m_CreateTime { get; set; }

		[ForeignKey(table="TUser", column="ID")]
		public int? m_CreateUserID { get; set; }

		/// <summary>
		/// Both foreign-key actions are cascade, and NoDefault gives the pool link no fallback
		/// value.
		/// </summary>
		[NoDefault, Index, ForeignKey("TLicenseFlatratePool", Fk_constraint.k_cascade, Fk_constraint.k_cascade, table="TLicensePool", column="ID")]
		public int m_LicensePoolID { get; set; }

		public UInt32 m_FlatrateAmount { get; set; }
		public DateTime? m_FlatrateStartTime { get; set; }
		[NoDefault]
		public DateTime m_FlatrateEndTime { get; set; }

		/// <summary>
		/// The second action is set-null, which the nullable int? type can hold.
		/// </summary>
		[Index, ForeignKey("TLicenseFlatrateUser", Fk_constraint.k_cascade, Fk_constraint.k_set_null, table="TUser", column="ID")]
		public int? m_AssignedToUserID { get; set; }

		public UInt32 m_TrackingAmount { get; set; }
		public UInt32? m_TrackingLimit { get; set; }
		public DateTime? m_TrackingEndTime { get; set; }
		public UInt32? m_TrackingDurationDays { get; set; }
		public UInt32? m_TrackingDurationMonths { get; set; }

		public NDLG_LicenseFlatrate() {
		}
	} // NDLG_LicenseFlatrate

} // namespace
