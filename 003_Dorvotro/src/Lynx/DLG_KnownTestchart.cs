/*
 * Maps test charts, each tied to an instrument, and their assignments to dealers and user groups
 * onto three tables, in the same shape as the ICC profile tables. A chart row names an image file
 * and a reference file. The two set classes link a chart ID to a dealer or user-group ID through a
 * two-part key, with cascading foreign keys to both sides.
 */
using System;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Xml.Serialization;
using Dorvotro.DB_interface;

namespace Lynx
{
    [Table("TKnownTestchart")]
	public class NDLG_KnownTestchart 
	{
        [Key] public int m_ID { get; set; }
        [DefaultValue("CURRENT_TIMESTAMP")]
        public DateTime m_ModifyTime { get; set; }

        /// <summary>
        /// Index Kind is m_Kind, m_Instrument, m_Name and Kind_2 is m_Kind, m_Instrument,
        /// m_DisplayName; the unique flag sits on position 1 of each.
        /// </summary>
        [Index("Kind", 1, is_unique=true), Index("Kind_2", 1, is_unique=true)]
        public Db_name_or_rule m_Kind { get; set; }
        [Index("Kind", 2), Index("Kind_2", 2), Required, NoDefault, StringLength(80)]
        public string m_Instrument { get; set; }
        [Index("Kind", 3), Required, NoDefault, StringLength(80)]
        public string m_Name { get; set; }

        [Index("Kind_2", 3), StringLength(255)]
        public string m_DisplayName { get; set; }
        /// <summary>
        /// Both file names are required, up to 255 characters, with no database default.
        /// </summary>
        [Required, NoDefault, StringLength(255)]
        public string m_ImgFileName { get; set; }
        [Required, NoDefault, StringLength(255)]
        public string m_RefFileName { get; set; }

        [StringLength(255)]
        public string m_RuleParameter { get; set; }
        public int? m_DisplaySortOrder { get; set; }
        [StringLength(255), Required, NoDefault]
        public string m_Comment { get; set; }
   	}


    [Table("TDealerTestchartSet")]
	public class NDLG_DealerTestchartSet 
	{
        /// <summary>
        /// Key order is chart then dealer; index DealerID reverses it, with the unique flag on
        /// m_DealerID at position 1.
        /// </summary>
        [Index("DealerID", 2), Key(Order = 1), NoDefault]
        [ForeignKey("KnownTestchartID1", Fk_constraint.k_cascade, Fk_constraint.k_cascade, table="TKnownTestchart", column="ID")]
        public int m_KnownTestchartID { get; set; }

        [Key(Order = 2), Index("DealerID", 1, is_unique=true), NoDefault]
        [ForeignKey("TDealer2", Fk_constraint.k_cascade, Fk_constraint.k_cascade, table = "TDealer", column = "ID")]
        public int m_DealerID { get; set; }
        [StringLength(255)]
        public string m_RuleParameter { get; set; }

	    public int? m_DisplaySortOrder { get; set; }
        [DefaultValue("CURRENT_TIMESTAMP")]
        public DateTime m_ModifyTime { get; set; }
        [ForeignKey(table = "TUser", column = "ID")]
        public int? m_ModifyUserID { get; set; }
    }


    [Table("TUserGroupTestchartSet")]
	public class NDLG_UserGroupTestchartSet 
	{
        /// <summary>
        /// Same layout as NDLG_DealerTestchartSet with TUserGroup in place of TDealer; the
        /// constraint names end in 2 and 4, which differ from the dealer table's.
        /// </summary>
        [Index("UserGroupID", 2), Key(Order = 1), NoDefault]
        [ForeignKey("KnownTestchartID2", Fk_constraint.k_cascade, Fk_constraint.k_cascade, table="TKnownTestchart", column="ID")]
        public int m_KnownTestchartID { get; set; }

        [Key(Order = 2), Index("UserGroupID", 1, is_unique=true), NoDefault]
        [ForeignKey("TUserGroup4", Fk_constraint.k_cascade, Fk_constraint.k_cascade, table = "TUserGroup", column = "ID")]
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
