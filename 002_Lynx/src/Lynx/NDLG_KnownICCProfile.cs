/*
 * Describes one catalogued ICC profile in TKnownICCProfile: its kind, colour space, internal and
 * display names, file name, optional rule parameter and sort order, and a comment. Its m_ID is the
 * column that the dealer and user group profile sets reference through their foreign keys.
 * Properties only pass values to and from their fields.
 */
namespace Lynx
{
    using Dorvotro.DB_interface;
    using System;
    using System.Data.SqlClient;
    using System.Diagnostics.CodeAnalysis;

    [Table("TKnownICCProfile")]
    public class NDLG_KnownICCProfile
    {
        private int _id;
        private DateTime _modifytime;
        private Db_name_or_rule _kind;
        private Db_icc_color_space _colorspace;
        private string _name;
        private string _displayname;
        private string _filename;
        private string _ruleparameter;
        private int? _displaysortorder;
        private string _comment;

        [Key]
        public int m_ID { get { return this._id; } set { this._id = value; } }

        [DefaultValue("CURRENT_TIMESTAMP")]
        public DateTime m_ModifyTime { get { return this._modifytime; } set { this._modifytime = value; } }

        /// <summary>
        /// Two unique indexes start with this column. Kind covers kind, colour space and Name, and
        /// Kind_2 covers kind, colour space and DisplayName, so neither name may repeat within the
        /// same kind and colour space.
        /// </summary>
        [Index("Kind_2", 1, is_unique = true), Index("Kind", 1, is_unique = true)]
        public Db_name_or_rule m_Kind { get { return this._kind; } set { this._kind = value; } }

        [NoDefault]
        [Index("Kind_2", 2), Index("Kind", 2)]
        public Db_icc_color_space m_ColorSpace { get { return this._colorspace; } set { this._colorspace = value; } }

        [Required, NoDefault, StringLength(255)]
        [Index("Kind", 3)]
        public string m_Name { get { return this._name; } set { this._name = value; } }

        [StringLength(255)]
        [Index("Kind_2", 3)]
        public string m_DisplayName { get { return this._displayname; } set { this._displayname = value; } }

        [Required, StringLength(255), NoDefault]
        public string m_FileName { get { return this._filename; } set { this._filename = value; } }

        [StringLength(255)]
        public string m_RuleParameter { get { return this._ruleparameter; } set { this._ruleparameter = value; } }

        public int? m_DisplaySortOrder { get { return this._displaysortorder; } set { this._displaysortorder = value; } }

        /// <summary>
        /// Unlike m_RuleParameter and m_DisplaySortOrder, the comment is Required, so every row
        /// needs a comment string.
        /// </summary>
        [Required, NoDefault, StringLength(255)]
        public string m_Comment { get { return this._comment; } set { this._comment = value; } }
    }
}
