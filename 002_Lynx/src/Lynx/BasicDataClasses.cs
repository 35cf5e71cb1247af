/*
 * Declares entity classes that map, by attributes, to database tables for printer types, known
 * printers, and link tables tying printers and print object realms to dealers, user groups and
 * users. The classes hold only auto-properties. Table names, keys, lengths, indexes, foreign keys
 * and defaults are all carried by attributes from Dorvotro.DB_interface. A composite index is
 * formed by putting the same index name on several properties, each with its column position. Most
 * classes repeat the same audit columns: modify time and modify user, and in the first two also
 * create time and create user.
 */
using System;
using Dorvotro.DB_interface;

namespace Lynx {
    /// <summary>
    /// Catalogue row for a printer model. Index "Name" combines m_Name (position 1, marked
    /// is_unique) with m_IsGlobal (position 2). Index "Manufacturer" combines m_Manufacturer with
    /// m_Model and carries no is_unique flag.
    /// </summary>
    [Table("TKnownPrinterType")]
    public class NDLG_KnownPrinterType {
        /// <summary>
        /// Primary key that NDLG_KnownPrinter.m_PrinterTypeID refers to through foreign key
        /// TPrinterType1.
        /// </summary>
        [Key]                   public int                       m_ID                           { get; set; }
        [StringLength(255)]
        [Index("Name", 1, is_unique=true)]
        [Required]              public string                    m_Name                         { get; set; }
        [StringLength(255)]
        [Required]              public string                    m_Comment                      { get; set; }
        /// <summary>
        /// Required and defaulted to the string literal "1", so the column is non-null even when an
        /// insert omits it.
        /// </summary>
        [DefaultValue("1")]
        [Required]
        [StringLength(255)]     public string                    m_RuleParameter                { get; set; }
        /// <summary>
        /// The default is the SQL expression CURRENT_TIMESTAMP given as text, so the database
        /// supplies the time when an insert omits the value; every class below repeats this
        /// pattern.
        /// </summary>
        [DefaultValue("CURRENT_TIMESTAMP")]
                                public System.DateTime           m_ModifyTime                   { get; set; }
        /// <summary>
        /// Nullable reference to TUser.ID with no constraint name, so a row can exist without a
        /// recorded editor.
        /// </summary>
        [ForeignKey(table="TUser", column="ID")]
                                public int?                      m_ModifyUserID                 { get; set; }
        /// <summary>
        /// Marked Timestamp rather than given a DefaultValue like m_ModifyTime above.
        /// </summary>
        [Timestamp]
                                public System.DateTime           m_CreateTime                   { get; set; }
        [ForeignKey(table="TUser", column="ID")]
                                public int?                      m_CreateUserID                 { get; set; }
        /// <summary>
        /// Second column of index "Name", after m_Name.
        /// </summary>
        [Index("Name", 2)]
        [BoolIsEnum]            public bool                      m_IsGlobal                     { get; set; }
        /// <summary>
        /// Has its own unique index and a foreign key named TDedicatedPrinterType to the ID column
        /// of table TknownPrinter, with on_update and on_delete both set to cascade while the two
        /// positional constraint arguments are k_nothing.
        /// </summary>
        [Index(is_unique=true)]
        [ForeignKey("TDedicatedPrinterType", Fk_constraint.k_nothing, Fk_constraint.k_nothing
                    , on_update = Fk_constraint.k_cascade, on_delete = Fk_constraint.k_cascade
                    , table="TknownPrinter", column="ID")]
                                public int?                      m_DedicatedPrinterID           { get; set; }
        /// <summary>
        /// Refers to TKnownManufacturer by its Name column rather than an ID, so this text must
        /// equal a manufacturer name. With on_update cascading, a renamed manufacturer carries
        /// through; with on_delete restricted, a manufacturer still in use cannot be removed.
        /// </summary>
        [Index("Manufacturer", 1)]
        [ForeignKey("TPrinterManufacturer1", Fk_constraint.k_nothing, Fk_constraint.k_nothing
                    , on_update = Fk_constraint.k_cascade, on_delete = Fk_constraint.k_restrict
                    , table="TKnownManufacturer", column="Name")]
        [Required]
        [StringLength(100)]     public string                    m_Manufacturer                 { get; set; }
        [Required]
        [StringLength(200)]
        [Index("Manufacturer", 2)]
                                public string                    m_Model                        { get; set; }
        [StringLength(255)]
        [Required]              public string                    m_DFEType                      { get; set; }
                                /// <summary>
                                /// Nullable enum with no attributes, so a type may have no
                                /// preferred profiler stored.
                                /// </summary>
                                public Db_preferred_profiler?    m_PreferredProfiler            { get; set; }
    }

    /// <summary>
    /// A concrete printer owned at one of four scopes. Indexes PrNameGbl, PrNameDlr, PrNameGrp and
    /// PrNameUsr each start with an owner column marked is_unique (m_IsGlobal, m_DealerID,
    /// m_UserGroupID, m_UserID), then m_Kind, then m_Name.
    /// </summary>
    [Table("TKnownPrinter")]
    public class NDLG_KnownPrinter {
        /// <summary>
        /// Primary key that the dealer, user group and user printer set tables refer to.
        /// </summary>
        [Key]                   public int                       m_ID                           { get; set; }
        /// <summary>
        /// Takes position 2 in all five indexes of this class: in index "Name" it follows m_Name,
        /// and in the other four it follows the owner column.
        /// </summary>
        [Index("PrNameGrp", 2)]
        [Index("PrNameUsr", 2)]
        [Index("Name", 2)]
        [Index("PrNameGbl", 2)]
        [Index("PrNameDlr", 2)] public Db_name_or_rule           m_Kind                         { get; set; }
        /// <summary>
        /// Example: for a user group printer, index PrNameGrp reads (m_UserGroupID, m_Kind,
        /// m_BranchName, m_Name), so the name sits at position 4 there but at position 3 in the
        /// global, dealer and user indexes. The limit is 120 characters, against 255 for a printer
        /// type name.
        /// </summary>
        [Index("PrNameGbl", 3)]
        [Index("Name", 1)]
        [Required]
        [Index("PrNameGrp", 4)]
        [Index("PrNameDlr", 3)]
        [Index("PrNameUsr", 3)]
        [StringLength(120)]     public string                    m_Name                         { get; set; }
        [Required]
        [StringLength(255)]     public string                    m_Comment                      { get; set; }
        /// <summary>
        /// Unlike the printer type's field, it is neither Required nor defaulted, so it may be
        /// null.
        /// </summary>
        [StringLength(255)]     public string                    m_RuleParameter                { get; set; }
        [DefaultValue("CURRENT_TIMESTAMP")]
                                public System.DateTime           m_ModifyTime                   { get; set; }
        [ForeignKey(table="TUser", column="ID")]
                                public int?                      m_ModifyUserID                 { get; set; }
        [Timestamp]
                                public System.DateTime           m_CreateTime                   { get; set; }
        [ForeignKey(table="TUser", column="ID")]
                                public int?                      m_CreateUserID                 { get; set; }
        /// <summary>
        /// Leading column of PrNameGbl.
        /// </summary>
        [Index("PrNameGbl", 1, is_unique=true)]
        [BoolIsEnum]            public bool                      m_IsGlobal                     { get; set; }
        /// <summary>
        /// Cascading foreign key TCPPrinterDealer1 to TDealer.ID, and the leading column of
        /// PrNameDlr.
        /// </summary>
        [ForeignKey("TCPPrinterDealer1", Fk_constraint.k_cascade, Fk_constraint.k_cascade, table="TDealer", column="ID")]
        [Index("PrNameDlr", 1, is_unique=true)]
                                public int?                      m_DealerID                     { get; set; }
        /// <summary>
        /// Cascading foreign key TCPPrinterUserGroup1 to TUserGroup.ID, and the leading column of
        /// PrNameGrp.
        /// </summary>
        [ForeignKey("TCPPrinterUserGroup1", Fk_constraint.k_cascade, Fk_constraint.k_cascade, table="TUserGroup", column="ID")]
        [Index("PrNameGrp", 1, is_unique=true)]
                                public int?                      m_UserGroupID                  { get; set; }
        /// <summary>
        /// Leading column of PrNameUsr; unlike the dealer and group owners, it has no ForeignKey
        /// attribute.
        /// </summary>
        [Index("PrNameUsr", 1, is_unique=true)]
                                public int?                      m_UserID                       { get; set; }
        /// <summary>
        /// Required, yet only PrNameGrp uses it, placed between m_Kind and m_Name.
        /// </summary>
        [StringLength(255)]
        [Index("PrNameGrp", 3)]
        [Required]              public string                    m_BranchName                   { get; set; }
        /// <summary>
        /// Position 2 of PrSerNum, so serial numbers are indexed together with the printer type ID.
        /// </summary>
        [StringLength(255)]
        [Index("PrSerNum", 2, is_unique=true)]
                                public string                    m_SerialNumber                 { get; set; }
        /// <summary>
        /// Position 1 of PrSerNum and a foreign key to TKnownPrinterType.ID with constraint
        /// arguments k_cascade then k_restrict.
        /// </summary>
        [Index("PrSerNum", 1, is_unique=true)]
        [ForeignKey("TPrinterType1", Fk_constraint.k_cascade, Fk_constraint.k_restrict, table="TKnownPrinterType", column="ID")]
                                public int?                      m_PrinterTypeID                { get; set; }
                                /// <summary>
                                /// Unsigned 32-bit value with no attributes; no meaning is given to
                                /// its bits here.
                                /// </summary>
                                public UInt32                    m_Flags                        { get; set; }
    }

    /// <summary>
    /// Links a dealer to a printer. Index "DealerID" covers (m_DealerID, m_PrinterID), and both
    /// foreign keys pass k_cascade for both constraint arguments.
    /// </summary>
    [Table("TDealerPrinterSet")]
    public class NDLG_DealerPrinterSet {
        [ForeignKey("TKnownPrinterDealer2", Fk_constraint.k_cascade, Fk_constraint.k_cascade
                    , table="TDealer", column="ID")]
        [Index("DealerID", 1, is_unique=true)]
        [NoDefault]             public int                       m_DealerID                     { get; set; }

        [ForeignKey("TKnownPrinter2", Fk_constraint.k_cascade, Fk_constraint.k_cascade
                    , table="TKnownPrinter", column="ID")]
        [Index("DealerID", 2)]
        [NoDefault]             public int                       m_PrinterID                    { get; set; }
        /// <summary>
        /// Optional rule parameter held per link, separate from the one on the printer itself.
        /// </summary>
        [StringLength(255)]     public string                    m_RuleParameter                { get; set; }
        [DefaultValue("CURRENT_TIMESTAMP")]
                                public System.DateTime           m_ModifyTime                   { get; set; }
        [ForeignKey(table="TUser", column="ID")]
                                public int?                      m_ModifyUserID                 { get; set; }
    }

    /// <summary>
    /// Same layout as the dealer printer set, keyed by user group; index "UserGroupID" covers
    /// (m_UserGroupID, m_PrinterID).
    /// </summary>
    [Table("TUserGroupPrinterSet")]
    public class NDLG_UserGroupPrinterSet {
        [Index("UserGroupID", 1, is_unique=true)]
        [NoDefault]
        [ForeignKey("TKnownPrinterUserGroup3", Fk_constraint.k_cascade, Fk_constraint.k_cascade
                    , table="TUserGroup", column="ID")]
                                public int                       m_UserGroupID                  { get; set; }
        [NoDefault]
        [Index("UserGroupID", 2)]
        [ForeignKey("TKnownPrinter3", Fk_constraint.k_cascade, Fk_constraint.k_cascade
                    , table="TKnownPrinter", column="ID")]
                                public int                       m_PrinterID                    { get; set; }
        [StringLength(255)]     public string                    m_RuleParameter                { get; set; }
        [DefaultValue("CURRENT_TIMESTAMP")]
                                public System.DateTime           m_ModifyTime                   { get; set; }
        [ForeignKey(table="TUser", column="ID")]
                                public int?                      m_ModifyUserID                 { get; set; }
    }

    /// <summary>
    /// Same layout again for single users, with m_UserID referring to TUser.ID and index "UserID"
    /// covering (m_UserID, m_PrinterID).
    /// </summary>
    [Table("TUserPrinterSet")]
    public class NDLG_UserPrinterSet {
        [ForeignKey("TKnownPrinterUserGroup4", Fk_constraint.k_cascade, Fk_constraint.k_cascade
                    , table="TUser", column="ID")]
        [Index("UserID", 1, is_unique=true)]
        [NoDefault]             public int                       m_UserID                       { get; set; }
        [ForeignKey("TKnownPrinter4", Fk_constraint.k_cascade, Fk_constraint.k_cascade
                    , table="TKnownPrinter", column="ID")]
        [NoDefault]
        [Index("UserID", 2)]    public int                       m_PrinterID                    { get; set; }
        [StringLength(255)]     public string                    m_RuleParameter                { get; set; }
        [DefaultValue("CURRENT_TIMESTAMP")]
                                public System.DateTime           m_ModifyTime                   { get; set; }
        [ForeignKey(table="TUser", column="ID")]
                                public int?                      m_ModifyUserID                 { get; set; }
    }

    /// <summary>
    /// Links dealers to print object realms instead of printers. The realm ID refers to table
    /// tcpprintobjectrealm, and index "DealerID" covers (m_DealerID, m_PORealmID).
    /// </summary>
    [Table("TDealerPrintObjectSet")]
    public class NDLG_DealerPrintObjectSet {
        [NoDefault]
        [Index("DealerID", 1, is_unique=true)]
        [ForeignKey("TCPPrintObjectRealmDealer2", Fk_constraint.k_cascade, Fk_constraint.k_cascade
                    , table="TDealer", column="ID")]
                                public int                       m_DealerID                     { get; set; }
        [NoDefault]
        [Index("DealerID", 2)]
        [ForeignKey("TCPPrintObjectRealm2", Fk_constraint.k_cascade, Fk_constraint.k_cascade
                    , table="tcpprintobjectrealm", column="ID")]
                                public int                       m_PORealmID                    { get; set; }
        [StringLength(255)]     public string                    m_RuleParameter                { get; set; }
        [DefaultValue("CURRENT_TIMESTAMP")]
                                public System.DateTime           m_ModifyTime                   { get; set; }
        [ForeignKey(table="TUser", column="ID")]
                                public int?                      m_ModifyUserID                 { get; set; }
    }

    /// <summary>
    /// User group counterpart of the dealer print object set. Here only the realm column has a
    /// ForeignKey attribute, and m_UserGroupID is constrained only by index "UserGroupID".
    /// </summary>
    [Table("TUserGroupPrintObjectSet")]
    public class NDLG_UserGroupPrintObjectSet {
        [NoDefault]
        [Index("UserGroupID", 1, is_unique=true)]
                                public int                       m_UserGroupID                  { get; set; }
        [NoDefault]
        [Index("UserGroupID", 2)]
        [ForeignKey("TCPPrintObjectRealm3", Fk_constraint.k_cascade, Fk_constraint.k_cascade
                    , table="tcpprintobjectrealm", column="ID")]
                                public int                       m_PORealmID                    { get; set; }
        [StringLength(255)]     public string                    m_RuleParameter                { get; set; }
        [DefaultValue("CURRENT_TIMESTAMP")]
                                public System.DateTime           m_ModifyTime                   { get; set; }
        [ForeignKey(table="TUser", column="ID")]
                                public int?                      m_ModifyUserID                 { get; set; }
    }
}
