/*
 * Maps a print-object realm record to the TCPPrintObjectRealm table through attributes from
 * Dorvotro.DB_interface. A record can hang off a global flag, a dealer, a user group or a user.
 * Each of these has its own POName index that starts with that scope column, then kind, name and
 * proof supplier name.
 */
using System;
using Dorvotro.DB_interface;

namespace Dorvotro.Certification {
[Table("TCPPrintObjectRealm")]
    public class NDLG_CPPrintObjectRealm {

        [Key]
        public int m_ID { get; set; }

        /// <summary>
        /// In each of the four PO indexes m_Kind is at position 2, between the scope column and
        /// m_Name.
        /// </summary>
        [Index("PONameDlr", 2)]
        [Index("PONameUsr", 2)]
        [Index("Name", 3)]
        [Index("PONameGrp", 2)]
        [Index("PONameGbl", 2)]
        public Db_kind m_Kind { get; set; }

        [Index("Name", 1)]
        [StringLength(120)]
        [Index("PONameGbl", 3)]
        [Index("PONameDlr", 3)]
        [Index("PONameGrp", 3)]
        [Index("PONameUsr", 3)]
        [Required()]
        public string m_Name { get; set; }

        [Index("Name", 2)]
        [Index("PONameUsr", 4)]
        [Index("PONameDlr", 4)]
        [StringLength(80)]
        [Required()]
        [Index("PONameGrp", 4)]
        [Index("PONameGbl", 4)]
        public string m_ProofSupplierName { get; set; }

        [StringLength(255)]
        public string m_RuleParameter { get; set; }

    [DefaultValue("CURRENT_TIMESTAMP")]
    public DateTime m_ModifyTime { get; set; }
        public Nullable<Int32> m_ModifyUserID { get; set; }

    [Timestamp]
    public DateTime m_CreateTime { get; set; }
        public Nullable<Int32> m_CreateUserID { get; set; }

        /// <summary>
        /// Of all five indexes, is_unique is set here and at position 1 of the other three PO
        /// indexes.
        /// </summary>
        [Index("PONameGbl", 1, is_unique = true)]
        [BoolIsEnum()]
        public Boolean m_IsGlobal { get; set; }

        /// <summary>
        /// Both constraint arguments are k_cascade, and the user foreign key below uses the same
        /// pair; m_UserGroupID declares no foreign key.
        /// </summary>
        [Index("PONameDlr", 1, is_unique = true)]
        [ForeignKey("TCPPrintObjectRealmDealer1",
            Fk_constraint.k_cascade, Fk_constraint.k_cascade,
            table = "TDealer", column = "ID")]
        public Nullable<Int32> m_DealerID { get; set; }

        [Index("PONameGrp", 1, is_unique = true)]
        public Nullable<Int32> m_UserGroupID { get; set; }

        [Index("PONameUsr", 1, is_unique = true)]
        [ForeignKey("TCPPrintObjectRealmUser1",
            Fk_constraint.k_cascade, Fk_constraint.k_cascade,
            table = "TUser", column = "ID")]
        public Nullable<Int32> m_UserID { get; set; }

}
}
