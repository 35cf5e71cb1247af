/*
 * Declares paper manufacturers and the known papers that may point to one of them as tables,
 * through Dorvotro.DB_interface attributes. Paper rows also record which TUser created them and
 * which last modified them.
 */
using System;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Xml.Serialization;
using Dorvotro.DB_interface;

namespace Lynx
{
    [Table("TKnownManufacturer")]
	public class NDLG_KnownManufacturer 
    { 
        [Key] public int m_ID { get; set; }
        /// <summary>
        /// Manufacturer names are required, hold up to 100 characters and carry a single-column
        /// unique index.
        /// </summary>
        [Index(is_unique=true), Required, NoDefault, StringLength(100)]
        public string m_Name { get; set; }
        [NoDefault]
        public Db_manufacturer_products m_Products { get; set; }
    }


    [Table("TKnownPaper")]
	public class NDLG_KnownPaper 
	{
        [Key] public int m_ID { get; set; }
        [Index("Kind", 1, is_unique=true)]
        public Db_name_or_rule m_Kind { get; set; }
        [Required, NoDefault, StringLength(255), Index("Kind", 2)]
        public string m_Name { get; set; }

        /// <summary>
        /// Nullable, so a paper may have no manufacturer; the named arguments ask for cascade on
        /// update and restrict on delete of the referenced TKnownManufacturer row.
        /// </summary>
        [ForeignKey("TPaperManufacturer1", Fk_constraint.k_nothing, Fk_constraint.k_nothing, on_update = Fk_constraint.k_cascade, on_delete = Fk_constraint.k_restrict, table = "TKnownManufacturer", column = "ID")]
        public int? m_ManufacturerID { get; set; }
        [Required, StringLength(255)]
        public string m_PaperWeight { get; set; }
        [Required, StringLength(255)]
        public string m_PaperColor { get; set; }
        [Required, StringLength(255)]
        public string m_Comment { get; set; }
        [StringLength(255)]
        public string m_RuleParameter { get; set; }
        [DefaultValue("CURRENT_TIMESTAMP")]
        public DateTime m_ModifyTime { get; set; }
        [ForeignKey(table="TUser", column="ID")]
        public int? m_ModifyUserID { get; set; }
        /// <summary>
        /// Marked Timestamp, unlike m_ModifyTime, which takes a CURRENT_TIMESTAMP default instead.
        /// </summary>
        [Timestamp]
        public DateTime m_CreateTime { get; set; }
        [ForeignKey(table="TUser", column="ID")]
        public int? m_CreateUserID { get; set; }
   	}
}
