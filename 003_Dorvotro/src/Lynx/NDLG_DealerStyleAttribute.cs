/*
 * Maps one row of TDealerStyleAttribute: a named string value held per dealer, with audit columns
 * recording creation and the last change.
 */
using System;
using Dorvotro.DB_interface;


namespace Lynx {
    [Table("TDealerStyleAttribute")]
    public class NDLG_DealerStyleAttribute
    {

        /// <summary>
        /// This is key part 1 and m_Name is key part 2, so each dealer holds one value per name;
        /// both actions on the TDealer link are k_cascade.
        /// </summary>
        [ForeignKey("TDealerStyle1", Dorvotro.DB_interface.Fk_constraint.k_cascade, Dorvotro.DB_interface.Fk_constraint.k_cascade, table = "TDealer", column = "ID")]
        [Key(Order = 1)]
        [NoDefault]
        public Int32 m_DealerID { get; set; }

        [DefaultValue("CURRENT_TIMESTAMP")]
        public DateTime m_ModifyTime { get; set; }
        [ForeignKey(table = "TUser", column = "ID")]
        public Int32? m_ModifyUserID { get; set; }
        [Timestamp]
        public DateTime m_CreateTime { get; set; }
        [ForeignKey(table = "TUser", column = "ID")]
        public Int32? m_CreateUserID { get; set; }

        [Key(Order = 2)]
        [NoDefault]
        [Required]
        [StringLength(255)]
        public String m_Name { get; set; }
        [NoDefault]
        [Required]
        [LongText]
        public String m_Value { get; set; }
    }

}
