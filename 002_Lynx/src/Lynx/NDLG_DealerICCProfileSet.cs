/*
 * Describes one row of the TDealerICCProfileSet table, pairing a dealer with a known ICC profile
 * plus an optional rule parameter, sort order and last-change stamp. Every property just reads or
 * writes its own backing field. The attributes carry the key, index and foreign key layout.
 */
namespace Lynx
{
    using Dorvotro.DB_interface;
    using System;
    using System.Data.SqlClient;
    using System.Diagnostics.CodeAnalysis;

    [Table("TDealerICCProfileSet")]
    public class NDLG_DealerICCProfileSet
    {
        private int _knownprofileid;
        private int _dealerid;
        private string _ruleparameter;
        private int? _displaysortorder;
        private DateTime _modifytime;
        private int? _modifyuserid;

        /// <summary>
        /// Part 1 of the two-column key. Its foreign key to TKnownICCProfile.ID passes k_cascade
        /// for both constraint actions, and it is column 2 of the DealerID index.
        /// </summary>
        [Key(Order = 1)]
        [NoDefault]
        [ForeignKey("KnownICCProfileID1", Fk_constraint.k_cascade, Fk_constraint.k_cascade, 
            table = "TKnownICCProfile", column = "ID"), Index("DealerID", 2)]
        public int m_KnownICCProfileID { get { return this._knownprofileid; } set { this._knownprofileid = value; } }

        /// <summary>
        /// Part 2 of the key and column 1 of the DealerID index, which carries is_unique, so the
        /// dealer and profile pair identifies the row.
        /// </summary>
        [Key(Order = 2)]
        [NoDefault]
        [Index("DealerID", 1, is_unique = true)]
        [ForeignKey("TDealer1", Fk_constraint.k_cascade, Fk_constraint.k_cascade,
            table = "TDealer", column = "ID")]
        public int m_DealerID { get { return this._dealerid; } set { this._dealerid = value; } }

        [StringLength(255)]
        public string m_RuleParameter { get { return this._ruleparameter; } set { this._ruleparameter = value; } }

        public int? m_DisplaySortOrder { get { return this._displaysortorder; } set { this._displaysortorder = value; } }

        /// <summary>
        /// The default is given as the string CURRENT_TIMESTAMP rather than as a .NET DateTime
        /// value.
        /// </summary>
        [DefaultValue("CURRENT_TIMESTAMP")]
        public DateTime m_ModifyTime { get { return this._modifytime; } set { this._modifytime = value; } }

        [ForeignKey(table = "TUser", column = "ID")]
        public int? m_ModifyUserID { get { return this._modifyuserid; } set { this._modifyuserid = value; } }
    }
}
