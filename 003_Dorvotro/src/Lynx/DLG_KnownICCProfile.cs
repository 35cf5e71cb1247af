/*
 * Maps ICC colour profiles, and their assignments to dealers and user groups, onto three database
 * tables through attributes from Dorvotro.DB_interface. NDLG_KnownICCProfile holds one row per
 * profile. The two set classes are link rows whose two-part key pairs a profile ID with a dealer
 * or user-group ID, each with cascading foreign keys. A link row carries its own m_RuleParameter,
 * m_DisplaySortOrder and last-modifying TUser.
 */
using System;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Xml.Serialization;
using Dorvotro.DB_interface;

namespace Lynx
{
    [Table("TKnownICCProfile")]
	public class NDLG_KnownICCProfile
    { 
        [Key] public int m_ID { get; set; }
        [DefaultValue("CURRENT_TIMESTAMP")]
        public DateTime m_ModifyTime { get; set; }
        /// <summary>
        /// m_Kind is position 1 of two composite indexes, each flagged unique here; after
        /// m_ColorSpace, Kind ends with m_Name and Kind_2 with m_DisplayName.
        /// </summary>
        [Index("Kind", 1, is_unique=true), Index("Kind_2", 1, is_unique=true)]
        public Db_name_or_rule m_Kind { get; set; }

        [Index("Kind_2", 2), Index("Kind", 2), NoDefault]
        public Db_icc_color_space m_ColorSpace { get; set; }

        [Index("Kind", 3), Required, StringLength(255), NoDefault]
        public string m_Name { get; set; }

        [Index("Kind_2", 3), StringLength(255)]
        public string m_DisplayName { get; set; }
        [Required, StringLength(255), NoDefault]
        public string m_FileName { get; set; }

        [StringLength(255)]
        public string m_RuleParameter { get; set; }
        /// <summary>
        /// Nullable, so a profile may have no sort position.
        /// </summary>
        public int? m_DisplaySortOrder { get; set; }
        [Required, StringLength(255), NoDefault]
        public string m_Comment { get; set; }
   	}


    [Table("TDealerICCProfileSet")]
	public class NDLG_DealerICCProfileSet 
	{
        /// <summary>
        /// The key orders profile before dealer, while index DealerID puts m_DealerID first and
        /// this column second.
        /// </summary>
        [Index("DealerID", 2), Key(Order = 1), NoDefault]
        [ForeignKey("KnownICCProfileID1", Fk_constraint.k_cascade, Fk_constraint.k_cascade, table="TKnownICCProfile", column="ID")]
        public int m_KnownICCProfileID { get; set; }

        [Key(Order = 2), Index("DealerID", 1, is_unique=true), NoDefault]
        [ForeignKey("TDealer1", Fk_constraint.k_cascade, Fk_constraint.k_cascade, table = "TDealer", column = "ID")]
        public int m_DealerID { get; set; }
        [StringLength(255)]
        public string m_RuleParameter { get; set; }

	    public int? m_DisplaySortOrder { get; set; }
        [DefaultValue("CURRENT_TIMESTAMP")]
        public DateTime m_ModifyTime { get; set; }
        /// <summary>
        /// Unlike the key columns, this foreign key gives no constraint name or cascade rule; null
        /// means no user is recorded.
        /// </summary>
        [ForeignKey(table = "TUser", column = "ID")]
        public int? m_ModifyUserID { get; set; }
    }


    [Table("TUserGroupICCProfileSet")]
	public class NDLG_UserGroupICCProfileSet 
	{
        [Index("UserGroupID", 2), Key(Order = 1), NoDefault]
        [ForeignKey("KnownICCProfileID2", Fk_constraint.k_cascade, Fk_constraint.k_cascade, table="TKnownICCProfile", column="ID")]
        public int m_KnownICCProfileID { get; set; }

        [Key(Order = 2), Index("UserGroupID", 1, is_unique=true), NoDefault]
        [ForeignKey("TUserGroup3", Fk_constraint.k_cascade, Fk_constraint.k_cascade, table = "TUserGroup", column = "ID")]
        public int m_UserGroupID { get; set; }
        [StringLength(255)]
        public string m_RuleParameter { get; set; }

	    public int? m_DisplaySortOrder { get; set; }
        [DefaultValue("CURRENT_TIMESTAMP")]
        public DateTime m_ModifyTime { get; set; }
        [ForeignKey(table = "TUser", column = "ID")]
        public int? m_ModifyUserID { get; set; }
    }
}
