/*
 * Describes a known paper in TKnownPaper: its kind, name, optional manufacturer, weight, colour
 * and comment, a rule parameter, and who created and last changed it and when. Properties just
 * wrap their backing fields, and the attributes declare the constraints.
 */
namespace Lynx
{
    using Dorvotro.DB_interface;
    using System;
    using System.Data.SqlClient;
    using System.Diagnostics.CodeAnalysis;

    [Table("TKnownPaper")]
    public class NDLG_KnownPaper
    {
        private int _id;
        private Db_name_or_rule _kind;
        private string _name;
        private int? _manufacturerid;
        private string _paperweight;
        private string _papercolor;
        private string _comment;
        private string _ruleparameter;
        private DateTime _modifytime;
        private int? _modifyuserid;
        private DateTime _createtime;
        private int? _createuserid;

        [Key]
        public int m_ID { get { return this._id; } set { this._id = value; } }

        /// <summary>
        /// Kind and Name together form the unique Kind index, so a name may repeat only under a
        /// different kind.
        /// </summary>
        [Index("Kind", 1, is_unique = true)]
        public Db_name_or_rule m_Kind { get { return this._kind; } set { this._kind = value; } }

        [Required, StringLength(255)]
        [NoDefault]
        [Index("Kind", 2)]
        public string m_Name { get { return this._name; } set { this._name = value; } }

        /// <summary>
        /// Updates to a manufacturer ID cascade here, but on_delete is k_restrict, so a
        /// manufacturer that a paper still references cannot be deleted. A null value leaves the
        /// paper without a manufacturer.
        /// </summary>
        [ForeignKey("TPaperManufacturer1", on_update = Fk_constraint.k_cascade, 
            on_delete = Fk_constraint.k_restrict, table = "TKnownManufacturer", column = "ID")]
        public int? m_ManufacturerID { get { return this._manufacturerid; } set { this._manufacturerid = value; } }

        /// <summary>
        /// Weight and colour are free text of up to 255 characters, not numbers, and both are
        /// Required.
        /// </summary>
        [Required, StringLength(255)]
        public string m_PaperWeight { get { return this._paperweight; } set { this._paperweight = value; } }

        [Required, StringLength(255)]
        public string m_PaperColor { get { return this._papercolor; } set { this._papercolor = value; } }

        [Required, StringLength(255)]
        public string m_Comment { get { return this._comment; } set { this._comment = value; } }

        [StringLength(255)]
        public string m_RuleParameter { get { return this._ruleparameter; } set { this._ruleparameter = value; } }

        [DefaultValue("CURRENT_TIMESTAMP")]
        public DateTime m_ModifyTime { get { return this._modifytime; } set { this._modifytime = value; } }

        [ForeignKey(table = "TUser", column = "ID")]
        public int? m_ModifyUserID { get { return this._modifyuserid; } set { this._modifyuserid = value; } }

        /// <summary>
        /// The creation time uses the Timestamp attribute instead of the CURRENT_TIMESTAMP default
        /// given to m_ModifyTime.
        /// </summary>
        [Timestamp]
        public DateTime m_CreateTime { get { return this._createtime; } set { this._createtime = value; } }

        [ForeignKey(table = "TUser", column = "ID")]
        public int? m_CreateUserID { get { return this._createuserid; } set { this._createuserid = value; } }
    }
}
