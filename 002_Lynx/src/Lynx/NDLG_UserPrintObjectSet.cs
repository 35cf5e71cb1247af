/*
 * Maps TUserPrintObjectSet, which links a TUser row to a tcpprintobjectrealm row with an optional
 * rule parameter. Both links are declared as named foreign keys with Fk_constraint.k_cascade
 * passed for both constraint arguments. This class has no m_ID key property. The properties are
 * plain field accessors.
 */
using Dorvotro.DB_interface;
using System;

namespace Lynx
{
    [Table("TUserPrintObjectSet")]
    public class NDLG_UserPrintObjectSet
    {
        private int _userID;
        private int _poRealmID;
        private string _ruleParameter;
        private DateTime _modifyTime;
        private int? _modifyUserID;
        /// <summary>
        /// Constraint TCPPrintObjectRealmUserGroup4 points at TUser.ID. m_UserID is position 1 of
        /// the unique index UserID, and m_PORealmID is position 2, so uniqueness covers the pair:
        /// one user may link to several realms, but not twice to the same realm.
        /// </summary>
        [ForeignKey("TCPPrintObjectRealmUserGroup4", Fk_constraint.k_cascade, Fk_constraint.k_cascade, table="TUser", column="ID")]
        [Index("UserID", 1, is_unique=true)]
        [NoDefault]
        public int m_UserID
        {
            get
            {
                return this._userID;
            }
            set
            {
                this._userID=value;
            }
        }
        [NoDefault]
        [Index("UserID", 2)]
        [ForeignKey("TCPPrintObjectRealm4", Fk_constraint.k_cascade, Fk_constraint.k_cascade, table="tcpprintobjectrealm", column="ID")]
        public int m_PORealmID
        {
            get
            {
                return this._poRealmID;
            }
            set
            {
                this._poRealmID=value;
            }
        }
        /// <summary>
        /// It has no Required attribute, unlike the int link columns, so its declaration allows
        /// null; the cap is 255 characters.
        /// </summary>
        [StringLength(255u)]
        public string m_RuleParameter
        {
            get
            {
                return this._ruleParameter;
            }
            set
            {
                this._ruleParameter=value;
            }
        }
        [DefaultValue("CURRENT_TIMESTAMP")]
        public DateTime m_ModifyTime
        {
            get
            {
                return this._modifyTime;
            }
            set
            {
                this._modifyTime=value;
            }
        }
        [ForeignKey(column="ID", table="TUser")]
        public int? m_ModifyUserID
        {
            get
            {
                return this._modifyUserID;
            }
            set
            {
                this._modifyUserID=value;
            }
        }
        public NDLG_UserPrintObjectSet()
        {
        }
    }
}
