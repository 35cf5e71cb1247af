/*
 * Holds one THgnCredentials record as a plain data class. Each property only reads or writes its
 * private field with no checks, and the attributes beside the properties declare the column rules
 * for the Dorvotro.DB_interface data layer: key, defaults, TUser foreign keys, a unique index and
 * length limits. Nothing in the class rejects a null m_HgnID or a value longer than 255
 * characters.
 */
using Dorvotro.DB_interface;
using System;

namespace Lynx
{
    [Table("THgnCredentials")]
    public class NDLG_HgnCredentials
    {
        private int _id;
        private DateTime _modifyTime;
        /// <summary>
        /// Nullable so a row can be held without a recorded modifying or creating user; the
        /// ForeignKey attributes point both IDs at TUser.ID.
        /// </summary>
        private int? _modifyUserID;
        private DateTime _createTime;
        private int? _createUserID;
        private int? _userGroupID;
        private string _hgnID;
        private string _hgnPassword;
        [Key]
        public int m_ID
        {
            get
            {
                return this._id;
            }
            set
            {
                this._id=value;
            }
        }
        /// <summary>
        /// The default is the SQL text CURRENT_TIMESTAMP, not a C# value, so a new instance still
        /// holds DateTime.MinValue here until assigned.
        /// </summary>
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
        [Timestamp]
        public DateTime m_CreateTime
        {
            get
            {
                return this._createTime;
            }
            set
            {
                this._createTime=value;
            }
        }
        [ForeignKey(column="ID", table="TUser")]
        public int? m_CreateUserID
        {
            get
            {
                return this._createUserID;
            }
            set
            {
                this._createUserID=value;
            }
        }
        /// <summary>
        /// The unique index named UserGroupID has only this column, at position 1, so it declares
        /// at most one credentials row per user group; int? still lets the property be null.
        /// </summary>
        [Index("UserGroupID", 1, is_unique=true)]
        [NoDefault]
        public int? m_UserGroupID
        {
            get
            {
                return this._userGroupID;
            }
            set
            {
                this._userGroupID=value;
            }
        }
        [StringLength(255u)]
        [Required]
        public string m_HgnID
        {
            get
            {
                return this._hgnID;
            }
            set
            {
                this._hgnID=value;
            }
        }
        [Required]
        [StringLength(255u)]
        public string m_HgnPassword
        {
            get
            {
                return this._hgnPassword;
            }
            set
            {
                this._hgnPassword=value;
            }
        }
        /// <summary>
        /// Leaves every field at its C# default (0, null or DateTime.MinValue), so m_HgnID and
        /// m_HgnPassword, both marked Required, are null until a caller sets them.
        /// </summary>
        public NDLG_HgnCredentials()
        {
        }
    }
}
