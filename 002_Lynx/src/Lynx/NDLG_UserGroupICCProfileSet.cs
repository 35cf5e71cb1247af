/*
 * Describes one row of TUserGroupICCProfileSet, pairing a user group with a known ICC profile
 * along with an optional rule parameter, sort order and change stamp. It mirrors the dealer ICC
 * profile set, with the user group in place of the dealer.
 */
namespace Lynx
{
    using Dorvotro.DB_interface;
    using System;
    using System.Data.SqlClient;
    using System.Diagnostics.CodeAnalysis;

    [Table("TUserGroupICCProfileSet")]
    public class NDLG_UserGroupICCProfileSet
    {
        private int _knownprofileid;
        private int _usergroupid;
        private string _ruleparameter;
        private int? _displaysortorder;
        private DateTime _modifytime;
        private int? _modifyuserid;

        /// <summary>
        /// Part 1 of the key and column 2 of the UserGroupID index. The constraint name
        /// KnownICCProfileID2 keeps it apart from the dealer set's KnownICCProfileID1.
        /// </summary>
        [NoDefault]
        [Key(Order = 1)]
        [Index("UserGroupID", 2)]
        [ForeignKey("KnownICCProfileID2", Fk_constraint.k_cascade, Fk_constraint.k_cascade, 
            table = "TKnownICCProfile", column = "ID")]
        public int m_KnownICCProfileID { get { return this._knownprofileid; } set { this._knownprofileid = value; } }

        /// <summary>
        /// Part 2 of the key and column 1 of the UserGroupID index, which is flagged unique. Both
        /// constraint actions toward TUserGroup.ID are k_cascade.
        /// </summary>
        [Key(Order = 2)]
        [NoDefault]
        [Index("UserGroupID", 1, is_unique = true)]
        [ForeignKey("TUserGroup3", Fk_constraint.k_cascade, Fk_constraint.k_cascade, 
            table = "TUserGroup", column = "ID")]
        public int m_UserGroupID { get { return this._usergroupid; } set { this._usergroupid = value; } }

        [StringLength(255)]
        public string m_RuleParameter { get { return this._ruleparameter; } set { this._ruleparameter = value; } }

        public int? m_DisplaySortOrder { get { return this._displaysortorder; } set { this._displaysortorder = value; } }

        [DefaultValue("CURRENT_TIMESTAMP")]
        public DateTime m_ModifyTime { get { return this._modifytime; } set { this._modifytime = value; } }

        [ForeignKey(table = "TUser", column = "ID")]
        public int? m_ModifyUserID { get { return this._modifyuserid; } set { this._modifyuserid = value; } }
    }
}
