/*
 * Describes a known test chart in TKnownTestchart: its kind, instrument, names, image and
 * reference file names, optional rule parameter and sort order, and a comment. Its m_ID is what
 * the dealer and user group test chart sets reference. Properties are plain field pass-throughs.
 */
namespace Lynx
{
    using Dorvotro.DB_interface;
    using System;
    using System.Data.SqlClient;
    using System.Diagnostics.CodeAnalysis;

    [Table("TKnownTestchart")]
    public class NDLG_KnownTestchart
    {
        private int _id;
        private DateTime _modifytime;
        private Db_name_or_rule _kind;
        private string _instrument;
        private string _name;
        private string _displayname;
        private string _imgfilename;
        private string _reffilename;
        private string _ruleparameter;
        private int? _displaysortorder;
        private string _comment;

        [Key]
        public int m_ID { get { return this._id; } set { this._id = value; } }

        [DefaultValue("CURRENT_TIMESTAMP")]
        public DateTime m_ModifyTime { get { return this._modifytime; } set { this._modifytime = value; } }

        /// <summary>
        /// This column heads two unique indexes. Kind runs over kind, instrument and Name, and
        /// Kind_2 runs over kind, instrument and DisplayName, so neither name may repeat within one
        /// kind and instrument.
        /// </summary>
        [Index("Kind_2", 1, is_unique = true), Index("Kind", 1, is_unique = true)]
        public Db_name_or_rule m_Kind { get { return this._kind; } set { this._kind = value; } }

        /// <summary>
        /// Instrument and Name are limited to 80 characters, shorter than the 255 allowed for the
        /// other text columns.
        /// </summary>
        [Required, StringLength(80), NoDefault]
        [Index("Kind", 2), Index("Kind_2", 2)]
        public string m_Instrument { get { return this._instrument; } set { this._instrument = value; } }

        [Required, StringLength(80), NoDefault]
        [Index("Kind", 3)]
        public string m_Name { get { return this._name; } set { this._name = value; } }

        [StringLength(255)]
        [Index("Kind_2", 3)]
        public string m_DisplayName { get { return this._displayname; } set { this._displayname = value; } }

        /// <summary>
        /// Each chart needs both an image file name and a reference file name, and both are
        /// Required.
        /// </summary>
        [Required, StringLength(255), NoDefault]
        public string m_ImgFileName { get { return this._imgfilename; } set { this._imgfilename = value; } }

        [Required, StringLength(255), NoDefault]
        public string m_RefFileName { get { return this._reffilename; } set { this._reffilename = value; } }

        [StringLength(255)]
        public string m_RuleParameter { get { return this._ruleparameter; } set { this._ruleparameter = value; } }

        public int? m_DisplaySortOrder { get { return this._displaysortorder; } set { this._displaysortorder = value; } }

        [Required, StringLength(255), NoDefault]
        public string m_Comment { get { return this._comment; } set { this._comment = value; } }
    }
}
