/*
 * Records one operation on a device link as a TDeviceLinkLog row. It holds the operation kind,
 * three free-text details, progress, the client host and an optional link to an iteration, along
 * with the audit columns. The generation ID here is only indexed and carries no foreign-key
 * attribute, unlike in the iteration table.
 */
using System;
using Dorvotro.DB_interface;


namespace Lynx
{
	[Table("TDeviceLinkLog")]
	public class NDLG_DeviceLinkLog {
		[Key]
		public int m_ID { get; set; }

		[Index, NoDefault]
		public int m_DeviceLinkGenID { get; set; }

		[DefaultValue("CURRENT_TIMESTAMP")]
		public DateTime m_ModifyTime { get; set; }

		[ForeignKey(table="TUser", column="ID")]
		public int? m_ModifyUserID { get; set; }

		[Timestamp]
		public DateTime m_CreateTime { get; set; }

		[ForeignKey(table="TUser", column="ID")]
		public int? m_CreateUserID { get; set; }

		[NoDefault]
		public Db_link_log_operation m_Operation { get; set; }

		[Text, Required]
		public string m_OpDetail1 { get; set; }

		[Text, Required]
		public string m_OpDetail2 { get; set; }

		[Text, Required]
		public string m_OpDetail3 { get; set; }

		[DefaultValue("100")]
		public int m_ProgressPercent { get; set; }

		[StringLength(255), Required]
		public string m_ProgressErrorMsg { get; set; }

		/// <summary>
		/// The nullable int? can hold the null that the set-null action writes.
		/// </summary>
		[Index, ForeignKey("DeviceLinkLogIter", Fk_constraint.k_cascade, Fk_constraint.k_set_null, table="TDeviceLinkIter", column="ID")]
		public int? m_DeviceLinkIterID { get; set; }

		[StringLength(255)]
		public string m_ClientHostIP { get; set; }

		[StringLength(255)]
		public string m_ClientHostName { get; set; }

		public NDLG_DeviceLinkLog() {
		}
	} // NDLG_DeviceLinkLog

} // namespace
