/*
 * Maps TTestAccountPurpose rows, each storing one attribute value for one purpose. The key is
 * declared on two columns, m_PurposeName with Order 1 and m_Attribute with Order 2, so the pair
 * identifies a row and neither name does alone. For example, purpose A may hold rows for
 * attributes X and Y, but not two rows for X. The properties are plain field accessors.
 */
using Dorvotro.DB_interface;
using System;

namespace Lynx
{
    [Table("TTestAccountPurpose")]
    public class NDLG_TestAccountPurpose
    {
        private DateTime _modifyTime;
        private int? _modifyUserID;
        private string _purposeName;
        private string _attribute;
        private string _value;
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
        /// <summary>
        /// Both key parts are declared Required with NoDefault and limited to 128 characters, so a
        /// row has no fallback value for either part.
        /// </summary>
        [Key(Order=1)]
        [NoDefault]
        [Required]
        [StringLength(128u)]
        public string m_PurposeName
        {
            get
            {
                return this._purposeName;
            }
            set
            {
                this._purposeName=value;
            }
        }
        [StringLength(128u)]
        [NoDefault]
        [Required]
        [Key(Order=2)]
        public string m_Attribute
        {
            get
            {
                return this._attribute;
            }
            set
            {
                this._attribute=value;
            }
        }
        /// <summary>
        /// The only content column besides the audit fields; it is marked Text with no length cap
        /// and Required, and starts as null in a new instance.
        /// </summary>
        [Required]
        [Text]
        public string m_Value
        {
            get
            {
                return this._value;
            }
            set
            {
                this._value=value;
            }
        }
        public NDLG_TestAccountPurpose()
        {
        }
    }
}
