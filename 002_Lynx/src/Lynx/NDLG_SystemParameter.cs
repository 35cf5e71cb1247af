/*
 * Maps name-value pairs in TSystemParameter. m_Name is declared the key: it is required, capped at
 * 255 characters and has no default. m_Value is Required and marked Text with no length cap. There
 * is no numeric m_ID, so the name alone identifies a row. Each property only reads or writes its
 * field.
 */
using Dorvotro.DB_interface;
using System;

namespace Lynx
{
    [Table("TSystemParameter")]
    public class NDLG_SystemParameter
    {
        private DateTime _modifyTime;
        private int? _modifyUserID;
        private string _name;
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
        [StringLength(255u)]
        [Required]
        [NoDefault]
        [Key]
        public string m_Name
        {
            get
            {
                return this._name;
            }
            set
            {
                this._name=value;
            }
        }
        /// <summary>
        /// Unlike m_Name, it has no StringLength, and the Text attribute marks it as a long text
        /// column.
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
        /// <summary>
        /// m_Name and m_Value start as null until set.
        /// </summary>
        public NDLG_SystemParameter()
        {
        }
    }
}
