/*
 * Describes how print object realm rows map to the TCPPrintObjectRealm table, using attributes
 * from Dorvotro.DB that set keys, lengths, defaults and foreign keys. Four composite indexes each
 * start with a scope column: the global flag, dealer, user group or user. Each then continues with
 * kind, name and proof supplier name.
 */
using System;
using Dorvotro.DB;
using Dorvotro.DB_interface;

namespace Dorvotro.Certification
{
    [Table("TCPPrintObjectRealm")]
    public class NDLG_CPPrintObjectRealm
    {
        [Key]
        public int m_ID { get; set; }
        /// <summary>
        /// Second column of every scoped index and third of the "Name" index, so scoped lookups
        /// narrow by kind before name.
        /// </summary>
        [Index("PONameGbl", 2)]
        [Index("PONameGrp", 2)]
        [Index("Name", 3)]
        [Index("PONameDlr", 2)]
        [Index("PONameUsr", 2)]
        public Db_kind m_Kind { get; set; }
        [Required]
        [Index("PONameGrp", 3)]
        [Index("PONameUsr", 3)]
        [Index("PONameDlr", 3)]
        [StringLength(120)]
        [Index("Name", 1)]
        [Index("PONameGbl", 3)]
        public string m_Name { get; set; }
        /// <summary>
        /// Last column of every composite index it appears in.
        /// </summary>
        [Index("Name", 2)]
        [Index("PONameGbl", 4)]
        [StringLength(80)]
        [Required]
        [Index("PONameDlr", 4)]
        [Index("PONameGrp", 4)]
        [Index("PONameUsr", 4)]
        public string m_ProofSupplierName { get; set; }
        [StringLength(255)]
        public string m_RuleParameter {get;set;}
        [DefaultValue("CURRENT_TIMESTAMP")]
        public DateTime m_ModifyTime { get; set; }
        public int? m_ModifyUserID { get; set; }
        [Timestamp]
        public DateTime m_CreateTime { get; set; }
        public int? m_CreateUserID { get; set; }
        /// <summary>
        /// Only the first-position attribute of each scoped index carries is_unique = true.
        /// </summary>
        [BoolIsEnum]
        [Index("PONameGbl", 1, is_unique = true)]
        public bool m_IsGlobal { get; set; }
        [Index("PONameDlr", 1, is_unique = true)]
        [ForeignKey("TCPPrintObjectRealmDealer1", Fk_constraint.k_cascade, Fk_constraint.k_cascade, table = "TDealer", column = "ID")]
        public int? m_DealerID { get; set; }
        /// <summary>
        /// Unlike dealer and user, the group column declares no foreign key.
        /// </summary>
        [Index("PONameGrp", 1, is_unique = true)]
        public int? m_UserGroupID { get; set; }
        [ForeignKey("TCPPrintObjectRealmUser1", Fk_constraint.k_cascade, Fk_constraint.k_cascade, table = "TUser", column="ID")]
        [Index("PONameUsr", 1, is_unique = true)]
        public int? m_UserID { get; set; }

    }
}
