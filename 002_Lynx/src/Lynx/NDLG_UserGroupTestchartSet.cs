/*
 * Describes one row of TUserGroupTestchartSet, linking a user group to a known test chart with an
 * optional rule parameter, sort order and change stamp. It has the same shape as the dealer test
 * chart set.
 */
namespace Lynx
{
    using Dorvotro.DB_interface;
    using System;
    using System.Data.SqlClient;
    using System.Diagnostics.CodeAnalysis;

    [Table("TUserGroupTestchartSet")]
    public class NDLG_UserGroupTestchartSet
    {
        private int _knowntestchartid;
        private int _usergroupid;
        private string _ruleparameter;
        private int? _displaysortorder;
        private DateTime _modifytime;
        private int? _modifyuserid;

        /// <summary>
        /// Part 1 of the key and column 2 of the UserGroupID index. Both actions toward the
        /// referenced TKnownTestchart row are k_cascade.
        /// </summary>
        [NoDefault]
        [ForeignKey("KnownTestchartID2", Fk_constraint.k_cascade, Fk_constraint.k_cascade, 
            table = "TKnownTestchart", column = "ID"), Index("UserGroupID", 2)]
        [Key(Order = 1)]
        public int m_KnownTestchartID { get { return this._knowntestchartid; } set { this._knowntestchartid = value; } }

        [Key(Order = 2)]
        [NoDefault]
        [ForeignKey("TUserGroup4", Fk_constraint.k_cascade, Fk_constraint.k_cascade, 
            table = "TUserGroup", column = "ID")]
        [Index("UserGroupID", 1, is_unique = true)]
        public int m_UserGroupID { get { return this._usergroupid; } set { this._usergroupid = value; } }

        [StringLength(255)]
        public string m_RuleParameter { get { return this._ruleparameter; } set { this._ruleparameter = value; } }

        public int? m_DisplaySortOrder { get { return this._displaysortorder; } set { this._displaysortorder = value; } }

        [DefaultValue("CURRENT_TIMESTAMP")]
        public DateTime m_ModifyTime { get { return this._modifytime; } set { this._modifytime = value; } }

        /// <summary>
        /// This column is nullable, so a row may carry no modifying user. Unlike the key columns,
        /// its foreign key gives no constraint name and no actions.
        /// </summary>
        [ForeignKey(table = "TUser", column = "ID")]
        public int? m_ModifyUserID { get { return this._modifyuserid; } set { this._modifyuserid = value; } }
    }
}
