/*
 * Same layout as the dealer ICC profile set, but each row of TDealerTestchartSet pairs a dealer
 * with a known test chart. Properties are plain field pass-throughs, and the attributes build a
 * two-part key from the chart and dealer IDs.
 */
namespace Lynx
{
    using Dorvotro.DB_interface;
    using System;
    using System.Data.SqlClient;
    using System.Diagnostics.CodeAnalysis;

    [Table("TDealerTestchartSet")]
    public class NDLG_DealerTestchartSet
    {
        private int _knowntestchartid;
        private int _dealerid;
        private string _ruleparameter;
        private int? _displaysortorder;
        private DateTime _modifytime;
        private int? _modifyuserid;

        /// <summary>
        /// Part 1 of the key. It references TKnownTestchart.ID with k_cascade for both actions and
        /// is column 2 of the DealerID index.
        /// </summary>
        [Key(Order = 1)]
        [NoDefault]
        [ForeignKey("KnownTestchartID1", Fk_constraint.k_cascade, Fk_constraint.k_cascade, 
            table = "TKnownTestchart", column = "ID"), Index("DealerID", 2)]
        public int m_KnownTestchartID { get { return this._knowntestchartid; } set { this._knowntestchartid = value; } }

        /// <summary>
        /// The constraint is named TDealer2, distinct from the TDealer1 name used by the dealer ICC
        /// profile set, although both point at TDealer.ID.
        /// </summary>
        [Key(Order = 2)]
        [NoDefault]
        [ForeignKey("TDealer2", Fk_constraint.k_cascade, Fk_constraint.k_cascade, 
            table = "TDealer", column = "ID")]
        [Index("DealerID", 1, is_unique = true)]
        public int m_DealerID { get { return this._dealerid; } set { this._dealerid = value; } }

        [StringLength(255)]
        public string m_RuleParameter { get { return this._ruleparameter; } set { this._ruleparameter = value; } }

        public int? m_DisplaySortOrder { get { return this._displaysortorder; } set { this._displaysortorder = value; } }

        [DefaultValue("CURRENT_TIMESTAMP")]
        public DateTime m_ModifyTime { get { return this._modifytime; } set { this._modifytime = value; } }

        [ForeignKey(table = "TUser", column = "ID")]
        public int? m_ModifyUserID { get { return this._modifyuserid; } set { this._modifyuserid = value; } }
    }
}
