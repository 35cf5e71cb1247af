/*
 * Maps a license pool to TLicensePool: audit columns, a costly-operations value, unsigned counts
 * of free clicks, flatrates and trackings, a description and a signature. TLicenseFlatrate rows
 * point at this table's ID.
 */
using System;
using Dorvotro.DB_interface;



namespace Lynx
{
	[Table("TLicensePool")]
	public class NDLG_LicensePool {
		[Key]
		public int m_ID { get; set; }

		[DefaultValue("CURRENT_TIMESTAMP")]
		public DateTime m_ModifyTime { get; set; }

		[ForeignKey(table="TUser", column="ID")]
		public int? m_ModifyUserID { get; set; }

		/// <summary>
		/// NoDefault leaves the create time to the caller, while the modify time defaults to the
		/// current timestamp.
		/// </summary>
		[NoDefault]
		public DateTime m_CreateTime { get; set; }

		[ForeignKey(table="TUser", column="ID")]
		public int? m_CreateUserID { get; set; }

		public Db_license_costly_ops m_CostlyOps { get; set; }
		public UInt32 m_ClicksFree { get; set; }
		public UInt32 m_FlatratesFree { get; set; }
		public UInt32 m_TrackingsFree { get; set; }

		[Required, StringLength(255)]
		public string m_Description { get; set; }

		[StringLength(255), Required]
		public string m_Signature { get; set; }

		public NDLG_LicensePool() {
		}
	} // NDLG_LicensePool

} // namespace
