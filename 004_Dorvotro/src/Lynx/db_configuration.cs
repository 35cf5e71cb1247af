/*
 * Maps printer-related database tables onto plain C# classes through attributes from
 * Dorvotro.DB_interface. Each class names its table with Table, and each public property wraps one
 * private field with a getter and setter that only read or write it. Column rules such as length,
 * requiredness, defaults, keys, indexes and foreign keys are carried entirely by the attributes.
 * Properties that share an index name and are numbered 1, 2, 3 together describe one index, in
 * that order. The five set classes link a dealer, user group or user to a known printer or a
 * print-object realm by ID, and none of them declares a Key property.
 */
using System;
using Dorvotro.DB_interface;
namespace Lynx
{
    /// <summary>
    /// Row of TKnownPrinterType. NDLG_KnownPrinter rows refer to these rows by ID through
    /// m_PrinterTypeID.
    /// </summary>
    [Table("TKnownPrinterType")]
    public class NDLG_KnownPrinterType
    {
        private int m_id;
        private string m_name;
        private string m_comment;
        private string m_ruleparameter;
        private DateTime m_modifytime;
        /// <summary>
        /// The user IDs are Nullable&lt;int&gt;, so a row can carry no creator or modifier; both
        /// link to TUser.ID through the attributes on their properties.
        /// </summary>
        private Nullable<int> m_modifyuserid;
        private DateTime m_createtime;
        private Nullable<int> m_createuserid;
        private bool m_isglobal;
        private Nullable<int> m_dedicatedprinterid;
        private string m_manufacturer;
        private string m_model;
        private string m_dfetype; 
        /// <summary>
        /// Nullable of a value type, so a printer type can hold no preferred profiler at all.
        /// </summary>
        private Nullable<Db_preferred_profiler> m_preferredprofiler;
        /// <summary>
        /// The only Key property in this class; the Name and Manufacturer indexes are further ways
        /// to find a row.
        /// </summary>
        [Key]
        public int m_ID
        {
            get
            {
                return m_id;
            }
            set
            {
                m_id = value;
            }
        }
        /// <summary>
        /// m_Name is column 1 and m_IsGlobal column 2 of the index named Name, and is_unique is set
        /// here. The declared key is therefore the pair: ("X", true) and ("X", false) are different
        /// keys, while a second ("X", true) would repeat one.
        /// </summary>
        [Required, StringLength(255), Index("Name", 1, is_unique = true)]
        public string m_Name
        {
            get
            {
                return m_name;
            }
            set
            {
                m_name = value;
            }
        }
        [Required, StringLength(255)]
        public string m_Comment
        {
            get
            {
                return m_comment;
            }
            set
            {
                m_comment = value;
            }
        }
        /// <summary>
        /// Unlike the RuleParameter of NDLG_KnownPrinter, this one is Required and has the text "1"
        /// as its default value.
        /// </summary>
        [Required, DefaultValue("1"), StringLength(255)]
        public string m_RuleParameter
        {
            get
            {
                return m_ruleparameter;
            }
            set
            {
                m_ruleparameter = value;
            }
        }
        /// <summary>
        /// The default is given as the text CURRENT_TIMESTAMP, the SQL keyword for the current
        /// time, not as a C# value.
        /// </summary>
        [DefaultValue("CURRENT_TIMESTAMP")]
        public DateTime m_ModifyTime
        {
            get
            {
                return m_modifytime;
            }
            set
            {
                m_modifytime = value;
            }
        }
        /// <summary>
        /// Only table and column are named here; this foreign key gives no constraint name and no
        /// on_update or on_delete, unlike the ones further down.
        /// </summary>
        [ForeignKey(table = "TUser", column = "ID")]
        public Nullable<int> m_ModifyUserID
        {
            get
            {
                return m_modifyuserid;
            }
            set
            {
                m_modifyuserid = value;
            }
        }
        /// <summary>
        /// Creation time is tagged Timestamp, while modify time relies on a CURRENT_TIMESTAMP
        /// default instead.
        /// </summary>
        [Timestamp]
        public DateTime m_CreateTime
        {
            get
            {
                return m_createtime;
            }
            set
            {
                m_createtime = value;
            }
        }
        [ForeignKey(table = "TUser", column = "ID")]
        public Nullable<int> m_CreateUserID
        {
            get
            {
                return m_createuserid;
            }
            set
            {
                m_createuserid = value;
            }
        }
        /// <summary>
        /// m_IsGlobal is tagged BoolIsEnum and is the second column of the Name index, after
        /// m_Name.
        /// </summary>
        [BoolIsEnum, Index("Name", 2)]
        public bool m_IsGlobal
        {
            get
            {
                return m_isglobal;
            }
            set
            {
                m_isglobal = value;
            }
        }
        /// <summary>
        /// This column has an unnamed index of its own with is_unique set, and a foreign key to
        /// TknownPrinter.ID that cascades on both update and delete. Because the value is nullable,
        /// a printer type need not point at any printer.
        /// </summary>
        [Index(is_unique = true),
            ForeignKey("TDedicatedPrinterType", Fk_constraint.k_nothing, Fk_constraint.k_nothing, on_update = Fk_constraint.k_cascade, on_delete = Fk_constraint.k_cascade, table = "TknownPrinter", column = "ID")]
        public Nullable<int> m_DedicatedPrinterID
        {
            get
            {
                return m_dedicatedprinterid;
            }
            set
            {
                m_dedicatedprinterid = value;
            }
        }
        /// <summary>
        /// First column of the Manufacturer index, with m_Model second. Neither carries is_unique,
        /// so that index is not declared unique. The foreign key points at TKnownManufacturer by
        /// Name, not ID; on_update cascades, and on_delete is set to restrict. The length limit is
        /// 100, shorter than the 255 used by most text columns.
        /// </summary>
        [Required, StringLength(100), Index("Manufacturer", 1),
            ForeignKey("TPrinterManufacturer1", Fk_constraint.k_nothing, Fk_constraint.k_nothing, on_update = Fk_constraint.k_cascade, on_delete = Fk_constraint.k_restrict, table = "TKnownManufacturer", column = "Name")]
        public string m_Manufacturer
        {
            get
            {
                return m_manufacturer;
            }
            set
            {
                m_manufacturer = value;
            }
        }
        /// <summary>
        /// Model allows up to 200 characters and is the second column of the Manufacturer index.
        /// </summary>
        [Required, StringLength(200), Index("Manufacturer", 2)]
        public string m_Model
        {
            get
            {
                return m_model;
            }
            set
            {
                m_model = value;
            }
        }
        [Required, StringLength(255)]
        public string m_DFEType
        {
            get
            {
                return m_dfetype;
            }
            set
            {
                m_dfetype = value;
            }
        }
        /// <summary>
        /// Carries no mapping attributes, unlike the other columns of this class.
        /// </summary>
        public Nullable<Db_preferred_profiler> m_PreferredProfiler
        {
            get
            {
                return m_preferredprofiler;
            }
            set
            {
                m_preferredprofiler = value;
            }
        }
    }
    /// <summary>
    /// Row of TKnownPrinter. A printer is scoped globally, or to a dealer, a user group or a user,
    /// and each scope has its own name index.
    /// </summary>
    [Table("TKnownPrinter")]
    public class NDLG_KnownPrinter
    {
        private int m_id;
        /// <summary>
        /// Stored through the m_Kind property, which takes part in every name index.
        /// </summary>
        private Db_name_or_rule m_kind;
        private string m_name;
        private string m_comment;
        private string m_ruleparameter;
        private DateTime m_modifytime;
        private Nullable<int> m_modifyuserid;
        private DateTime m_createtime;
        private Nullable<int> m_createuserid;
        private bool m_isglobal;
        private Nullable<int> m_dealerid;
        private Nullable<int> m_usergroupid;
        private Nullable<int> m_userid;
        private string m_branchname;
        private string m_serialnumber;
        private Nullable<int> m_printertypeid;
        private uint m_flags;
        [Key]
        public int m_ID
        {
            get
            {
                return m_id;
            }
            set
            {
                m_id = value;
            }
        }
        /// <summary>
        /// m_Kind is column 2 in all five indexes: Name, PrNameGbl, PrNameUsr, PrNameGrp and
        /// PrNameDlr.
        /// </summary>
        [Index("Name", 2), Index("PrNameGbl", 2), Index("PrNameUsr", 2), Index("PrNameGrp", 2), Index("PrNameDlr", 2)]
        public Db_name_or_rule m_Kind
        {
            get
            {
                return m_kind;
            }
            set
            {
                m_kind = value;
            }
        }
        /// <summary>
        /// m_Name is column 1 of Name, column 3 of PrNameGbl, PrNameUsr and PrNameDlr, and column 4
        /// of PrNameGrp, where m_BranchName comes before it. Example: a user-group printer's
        /// PrNameGrp key is (group 5, kind, branch "North", name "P1").
        /// </summary>
        [Required, StringLength(120), Index("PrNameUsr", 3), Index("Name", 1), Index("PrNameGbl", 3), Index("PrNameGrp", 4), Index("PrNameDlr", 3)]
        public string m_Name
        {
            get
            {
                return m_name;
            }
            set
            {
                m_name = value;
            }
        }
        [Required, StringLength(255)]
        public string m_Comment
        {
            get
            {
                return m_comment;
            }
            set
            {
                m_comment = value;
            }
        }
        /// <summary>
        /// Optional here, with no default, unlike the Required RuleParameter of
        /// NDLG_KnownPrinterType.
        /// </summary>
        [StringLength(255)]
        public string m_RuleParameter
        {
            get
            {
                return m_ruleparameter;
            }
            set
            {
                m_ruleparameter = value;
            }
        }
        /// <summary>
        /// The text CURRENT_TIMESTAMP is the default, as in the other classes.
        /// </summary>
        [DefaultValue("CURRENT_TIMESTAMP")]
        public DateTime m_ModifyTime
        {
            get
            {
                return m_modifytime;
            }
            set
            {
                m_modifytime = value;
            }
        }
        [ForeignKey(table = "TUser", column = "ID")]
        public Nullable<int> m_ModifyUserID
        {
            get
            {
                return m_modifyuserid;
            }
            set
            {
                m_modifyuserid = value;
            }
        }
        [Timestamp]
        public DateTime m_CreateTime
        {
            get
            {
                return m_createtime;
            }
            set
            {
                m_createtime = value;
            }
        }
        [ForeignKey(table = "TUser", column = "ID")]
        public Nullable<int> m_CreateUserID
        {
            get
            {
                return m_createuserid;
            }
            set
            {
                m_createuserid = value;
            }
        }
        /// <summary>
        /// Column 1 of PrNameGbl, which has is_unique set. Its key is (m_IsGlobal, m_Kind, m_Name),
        /// so a global and a non-global printer with the same kind and name give two different
        /// keys.
        /// </summary>
        [BoolIsEnum, Index("PrNameGbl", 1, is_unique = true)]
        public bool m_IsGlobal
        {
            get
            {
                return m_isglobal;
            }
            set
            {
                m_isglobal = value;
            }
        }
        /// <summary>
        /// Column 1 of PrNameDlr, whose key is (dealer, kind, name). The foreign key to TDealer.ID
        /// passes k_cascade for both positional constraint arguments.
        /// </summary>
        [Index("PrNameDlr", 1, is_unique = true),
            ForeignKey("TCPPrinterDealer1", Fk_constraint.k_cascade, Fk_constraint.k_cascade, table = "TDealer", column = "ID")]
        public Nullable<int> m_DealerID
        {
            get
            {
                return m_dealerid;
            }
            set
            {
                m_dealerid = value;
            }
        }
        /// <summary>
        /// Column 1 of PrNameGrp, followed by kind, branch name and name. The foreign key to
        /// TUserGroup.ID is given the same two k_cascade arguments as the dealer key.
        /// </summary>
        [Index("PrNameGrp", 1, is_unique = true),
            ForeignKey("TCPPrinterUserGroup1", Fk_constraint.k_cascade, Fk_constraint.k_cascade, table = "TUserGroup", column = "ID")]
        public Nullable<int> m_UserGroupID
        {
            get
            {
                return m_usergroupid;
            }
            set
            {
                m_usergroupid = value;
            }
        }
        /// <summary>
        /// Column 1 of PrNameUsr, followed by kind and name. Unlike dealer and user group, this ID
        /// has only an Index attribute and no ForeignKey.
        /// </summary>
        [Index("PrNameUsr", 1, is_unique = true)]
        public Nullable<int> m_UserID
        {
            get
            {
                return m_userid;
            }
            set
            {
                m_userid = value;
            }
        }
        /// <summary>
        /// Required, but it is used only in PrNameGrp, as column 3, between kind and name.
        /// </summary>
        [Required, StringLength(255), Index("PrNameGrp", 3)]
        public string m_BranchName
        {
            get
            {
                return m_branchname;
            }
            set
            {
                m_branchname = value;
            }
        }
        /// <summary>
        /// Column 2 of PrSerNum, after m_PrinterTypeID. The serial number is optional and limited
        /// to 255 characters.
        /// </summary>
        [StringLength(255), Index("PrSerNum", 2, is_unique = true)]
        public string m_SerialNumber
        {
            get
            {
                return m_serialnumber;
            }
            set
            {
                m_serialnumber = value;
            }
        }
        /// <summary>
        /// Column 1 of PrSerNum, with is_unique set, so the declared key is (type, serial).
        /// Example: type 7 with serial "A1" and type 8 with serial "A1" are different keys. The
        /// foreign key goes to TKnownPrinterType.ID, the m_ID of the first class in this namespace.
        /// </summary>
        [Index("PrSerNum", 1, is_unique = true),
            ForeignKey("TPrinterType1", Fk_constraint.k_cascade, Fk_constraint.k_restrict, table = "TKnownPrinterType", column = "ID")]
        public Nullable<int> m_PrinterTypeID
        {
            get
            {
                return m_printertypeid;
            }
            set
            {
                m_printertypeid = value;
            }
        }
        /// <summary>
        /// An unsigned integer with no mapping attributes.
        /// </summary>
        public uint m_Flags
        {
            get
            {
                return m_flags;
            }
            set
            {
                m_flags = value;
            }
        }
    }
    /// <summary>
    /// Row of TDealerPrinterSet, which links one dealer to one known printer. The DealerID index
    /// has m_DealerID as column 1 with is_unique set and m_PrinterID as column 2. The pair (dealer
    /// 3, printer 12) is therefore one declared key, and dealer 3 can still appear with other
    /// printers.
    /// </summary>
    [Table("TDealerPrinterSet")]
    public class NDLG_DealerPrinterSet
    {
        private int m_dealerid;
        private int m_printerid;
        private string m_ruleparameter;
        private DateTime m_modifytime;
        private Nullable<int> m_modifyuserid;
        /// <summary>
        /// Both link IDs are non-nullable int and tagged NoDefault, unlike the nullable references
        /// in NDLG_KnownPrinter.
        /// </summary>
        [NoDefault,
            ForeignKey("TKnownPrinterDealer2", Fk_constraint.k_cascade, Fk_constraint.k_cascade, table = "TDealer", column = "ID"), Index("DealerID", 1, is_unique = true)]
        public int m_DealerID
        {
            get
            {
                return m_dealerid;
            }
            set
            {
                m_dealerid = value;
            }
        }
        /// <summary>
        /// References TKnownPrinter.ID, with k_cascade for both constraint arguments.
        /// </summary>
        [NoDefault,
            ForeignKey("TKnownPrinter2", Fk_constraint.k_cascade, Fk_constraint.k_cascade, table = "TKnownPrinter", column = "ID"), Index("DealerID", 2)]
        public int m_PrinterID
        {
            get
            {
                return m_printerid;
            }
            set
            {
                m_printerid = value;
            }
        }
        /// <summary>
        /// Optional per-link text, limited to 255 characters and without a default.
        /// </summary>
        [StringLength(255)]
        public string m_RuleParameter
        {
            get
            {
                return m_ruleparameter;
            }
            set
            {
                m_ruleparameter = value;
            }
        }
        [DefaultValue("CURRENT_TIMESTAMP")]
        public DateTime m_ModifyTime
        {
            get
            {
                return m_modifytime;
            }
            set
            {
                m_modifytime = value;
            }
        }
        [ForeignKey(table = "TUser", column = "ID")]
        public Nullable<int> m_ModifyUserID
        {
            get
            {
                return m_modifyuserid;
            }
            set
            {
                m_modifyuserid = value;
            }
        }
    }
    /// <summary>
    /// Row of TUserGroupPrinterSet. It has the same shape as NDLG_DealerPrinterSet, keyed by (user
    /// group, printer) through the UserGroupID index.
    /// </summary>
    [Table("TUserGroupPrinterSet")]
    public class NDLG_UserGroupPrinterSet
    {
        private int m_usergroupid;
        private int m_printerid;
        private string m_ruleparameter;
        private DateTime m_modifytime;
        private Nullable<int> m_modifyuserid;
        /// <summary>
        /// The foreign key goes to TUserGroup.ID, and this property is column 1 of the UserGroupID
        /// index.
        /// </summary>
        [NoDefault,
            ForeignKey("TKnownPrinterUserGroup3", Fk_constraint.k_cascade, Fk_constraint.k_cascade, table = "TUserGroup", column = "ID"), Index("UserGroupID", 1, is_unique = true)]
        public int m_UserGroupID
        {
            get
            {
                return m_usergroupid;
            }
            set
            {
                m_usergroupid = value;
            }
        }
        /// <summary>
        /// Column 2 of the UserGroupID index; it references TKnownPrinter.ID.
        /// </summary>
        [NoDefault,
            ForeignKey("TKnownPrinter3", Fk_constraint.k_cascade, Fk_constraint.k_cascade, table = "TKnownPrinter", column = "ID"), Index("UserGroupID", 2)]
        public int m_PrinterID
        {
            get
            {
                return m_printerid;
            }
            set
            {
                m_printerid = value;
            }
        }
        [StringLength(255)]
        public string m_RuleParameter
        {
            get
            {
                return m_ruleparameter;
            }
            set
            {
                m_ruleparameter = value;
            }
        }
        [DefaultValue("CURRENT_TIMESTAMP")]
        public DateTime m_ModifyTime
        {
            get
            {
                return m_modifytime;
            }
            set
            {
                m_modifytime = value;
            }
        }
        [ForeignKey(table = "TUser", column = "ID")]
        public Nullable<int> m_ModifyUserID
        {
            get
            {
                return m_modifyuserid;
            }
            set
            {
                m_modifyuserid = value;
            }
        }
    }
    /// <summary>
    /// Row of TUserPrinterSet. It has the same shape as the other printer sets, keyed by (user,
    /// printer) through the UserID index.
    /// </summary>
    [Table("TUserPrinterSet")]
    public class NDLG_UserPrinterSet
    {
        private int m_userid;
        private int m_printerid;
        private string m_ruleparameter;
        private DateTime m_modifytime;
        private Nullable<int> m_modifyuserid;
        /// <summary>
        /// Although its constraint name mentions a user group, this foreign key targets TUser.ID.
        /// </summary>
        [NoDefault,
            ForeignKey("TKnownPrinterUserGroup4", Fk_constraint.k_cascade, Fk_constraint.k_cascade, table = "TUser", column = "ID"), Index("UserID", 1, is_unique = true)]
        public int m_UserID
        {
            get
            {
                return m_userid;
            }
            set
            {
                m_userid = value;
            }
        }
        /// <summary>
        /// Column 2 of the UserID index; it references TKnownPrinter.ID.
        /// </summary>
        [NoDefault,
            ForeignKey("TKnownPrinter4", Fk_constraint.k_cascade, Fk_constraint.k_cascade, table = "TKnownPrinter", column = "ID"), Index("UserID", 2)]
        public int m_PrinterID
        {
            get
            {
                return m_printerid;
            }
            set
            {
                m_printerid = value;
            }
        }
        [StringLength(255)]
        public string m_RuleParameter
        {
            get
            {
                return m_ruleparameter;
            }
            set
            {
                m_ruleparameter = value;
            }
        }
        [DefaultValue("CURRENT_TIMESTAMP")]
        public DateTime m_ModifyTime
        {
            get
            {
                return m_modifytime;
            }
            set
            {
                m_modifytime = value;
            }
        }
        [ForeignKey(table = "TUser", column = "ID")]
        public Nullable<int> m_ModifyUserID
        {
            get
            {
                return m_modifyuserid;
            }
            set
            {
                m_modifyuserid = value;
            }
        }
    }
    /// <summary>
    /// Row of TDealerPrintObjectSet, which links a dealer to a row of tcpprintobjectrealm. The
    /// table name is written in lower case, exactly as given in the attribute. The declared key is
    /// (dealer, realm) through the DealerID index.
    /// </summary>
    [Table("TDealerPrintObjectSet")]
    public class NDLG_DealerPrintObjectSet
    {
        private int m_dealerid;
        private int m_porealmid;
        private string m_ruleparameter;
        private DateTime m_modifytime;
        private Nullable<int> m_modifyuserid;
        /// <summary>
        /// Here the ForeignKey attribute comes before NoDefault and Index. Attribute order does not
        /// change what is declared.
        /// </summary>
        [ForeignKey("TCPPrintObjectRealmDealer2", Fk_constraint.k_cascade, Fk_constraint.k_cascade, table = "TDealer", column = "ID"),
            NoDefault, Index("DealerID", 1, is_unique = true)]
        public int m_DealerID
        {
            get
            {
                return m_dealerid;
            }
            set
            {
                m_dealerid = value;
            }
        }
        /// <summary>
        /// Column 2 of the DealerID index; it references tcpprintobjectrealm.ID.
        /// </summary>
        [ForeignKey("TCPPrintObjectRealm2", Fk_constraint.k_cascade, Fk_constraint.k_cascade, table = "tcpprintobjectrealm", column = "ID"),
            NoDefault, Index("DealerID", 2)]
        public int m_PORealmID
        {
            get
            {
                return m_porealmid;
            }
            set
            {
                m_porealmid = value;
            }
        }
        [StringLength(255)]
        public string m_RuleParameter
        {
            get
            {
                return m_ruleparameter;
            }
            set
            {
                m_ruleparameter = value;
            }
        }
        [DefaultValue("CURRENT_TIMESTAMP")]
        public DateTime m_ModifyTime
        {
            get
            {
                return m_modifytime;
            }
            set
            {
                m_modifytime = value;
            }
        }
        [ForeignKey(table = "TUser", column = "ID")]
        public Nullable<int> m_ModifyUserID
        {
            get
            {
                return m_modifyuserid;
            }
            set
            {
                m_modifyuserid = value;
            }
        }
    }
    /// <summary>
    /// Row of TUserGroupPrintObjectSet, keyed by (user group, realm) through the UserGroupID index.
    /// </summary>
    [Table("TUserGroupPrintObjectSet")]
    public class NDLG_UserGroupPrintObjectSet
    {
        private int m_usergroupid;
        private int m_porealmid;
        private string m_ruleparameter;
        private DateTime m_modifytime;
        private Nullable<int> m_modifyuserid;
        /// <summary>
        /// This ID carries only NoDefault and Index, with no ForeignKey, unlike m_DealerID in
        /// NDLG_DealerPrintObjectSet.
        /// </summary>
        [NoDefault, Index("UserGroupID", 1, is_unique = true)]
        public int m_UserGroupID
        {
            get
            {
                return m_usergroupid;
            }
            set
            {
                m_usergroupid = value;
            }
        }
        /// <summary>
        /// Column 2 of the UserGroupID index; it references tcpprintobjectrealm.ID.
        /// </summary>
        [ForeignKey("TCPPrintObjectRealm3", Fk_constraint.k_cascade, Fk_constraint.k_cascade, table = "tcpprintobjectrealm", column = "ID"),
            NoDefault, Index("UserGroupID", 2)]
        public int m_PORealmID
        {
            get
            {
                return m_porealmid;
            }
            set
            {
                m_porealmid = value;
            }
        }
        [StringLength(255)]
        public string m_RuleParameter
        {
            get
            {
                return m_ruleparameter;
            }
            set
            {
                m_ruleparameter = value;
            }
        }
        [DefaultValue("CURRENT_TIMESTAMP")]
        public DateTime m_ModifyTime
        {
            get
            {
                return m_modifytime;
            }
            set
            {
                m_modifytime = value;
            }
        }
        /// <summary>
        /// Like every ModifyUserID in this namespace, it links to TUser.ID and may be null.
        /// </summary>
        [ForeignKey(table = "TUser", column = "ID")]
        public Nullable<int> m_ModifyUserID
        {
            get
            {
                return m_modifyuserid;
            }
            set
            {
                m_modifyuserid = value;
            }
        }
    }
}
