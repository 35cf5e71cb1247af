/*
 * Eight plain row classes mirror database tables: each keeps private fields behind get/set
 * properties with no logic. Attributes from Dorvotro.DB_interface carry the table name, keys,
 * indexes, foreign keys, length limits and defaults. The catalogue classes (TKnownICCProfile,
 * TKnownTestchart, TKnownManufacturer, TKnownPaper) each have a single integer m_ID key. The four
 * Set classes have a two-part key that joins a catalogue row to a TDealer or TUserGroup row, so a
 * catalogue ID is what ties the classes together. Instances share no state, and the properties can
 * be set in any order.
 */
namespace Lynx
{
    using System;
    using Dorvotro.DB_interface;

    ///<summary>
    /// Anzeigestruktur der Tabellen im Upgrade-Dialog (tabContreolDatenbank/UpgradeFunctionDB)
    /// </summary>
    
    [Table("TKnownICCProfile")]
    public class NDLG_KnownICCProfile
    {
        /// <summary>
        /// Empty constructor, so ints start at 0, strings and nullable ints at null, DateTime
        /// fields at DateTime.MinValue, and the other fields at their type's default until a caller
        /// or loader assigns them.
        /// </summary>
        public NDLG_KnownICCProfile()
        {
        }

        /// <summary>
        /// Integer key of the catalogue row; the Set classes point their KnownICCProfileID foreign
        /// keys at this column as TKnownICCProfile.ID.
        /// </summary>
        private int id;
        [Dorvotro.DB_interface.Key]
        public int m_ID
        {
            get
            {
                return this.id;
            }
            set
            {
                this.id = value;
            }
        }

        /// <summary>
        /// DefaultValue holds the SQL expression text CURRENT_TIMESTAMP; the C# field is not filled
        /// by this class and stays DateTime.MinValue unless assigned.
        /// </summary>
        private DateTime modifyTime;
        [Dorvotro.DB_interface.DefaultValue("CURRENT_TIMESTAMP")]
        public DateTime m_ModifyTime
        {
            get
            {
                return this.modifyTime;
            }
            set
            {
                this.modifyTime = value;
            }
        }

        /// <summary>
        /// First column of both composite indexes, Kind and Kind_2; is_unique is given only here at
        /// position 1, and the numbers 1 to 3 on the following properties set the column order.
        /// </summary>
        private Db_name_or_rule kind;
        [Index("Kind", 1, is_unique = true)]
        [Index("Kind_2", 1, is_unique = true)]
        public Db_name_or_rule m_Kind
        {
            get
            {
                return this.kind;
            }
            set
            {
                this.kind = value;
            }
        }

        /// <summary>
        /// Position 2 in both indexes, so Kind covers (m_Kind, m_ColorSpace, m_Name) and Kind_2
        /// covers (m_Kind, m_ColorSpace, m_DisplayName); the two indexes differ only in their third
        /// column.
        /// </summary>
        private Db_icc_color_space colorSpace;
        [Index("Kind", 2)]
        [Index("Kind_2", 2)]
        [Dorvotro.DB_interface.NoDefault]
        public Db_icc_color_space m_ColorSpace
        {
            get
            {
                return this.colorSpace;
            }
            set
            {
                this.colorSpace = value;
            }
        }

        /// <summary>
        /// Required and NoDefault, with a 255-character limit; as the third column of Kind it is
        /// compared only among rows with the same kind and colour space.
        /// </summary>
        private string name;
        [Dorvotro.DB_interface.NoDefault]
        [Dorvotro.DB_interface.Required]
        [Dorvotro.DB_interface.StringLength(255)]
        [Index("Kind", 3)]
        public string m_Name
        {
            get
            {
                return this.name;
            }
            set
            {
                this.name = value;
            }
        }

        /// <summary>
        /// Not marked Required, unlike m_Name, but it takes m_Name's place as the third column of
        /// Kind_2; same 255-character limit.
        /// </summary>
        private string displayName;
        [Dorvotro.DB_interface.StringLength(255)]
        [Index("Kind_2", 3)]
        public string m_DisplayName
        {
            get
            {
                return this.displayName;
            }
            set
            {
                this.displayName = value;
            }
        }

        /// <summary>
        /// Required file name up to 255 characters; unlike the name fields it belongs to no index.
        /// </summary>
        private string fileName;
        [Dorvotro.DB_interface.NoDefault]
        [Dorvotro.DB_interface.Required]
        [Dorvotro.DB_interface.StringLength(255)]
        public string m_FileName
        {
            get
            {
                return this.fileName;
            }
            set
            {
                this.fileName = value;
            }
        }

        /// <summary>
        /// Optional text up to 255 characters with no index or default; the Set classes declare a
        /// column with the same name and length, but nothing here links the values.
        /// </summary>
        private string ruleParameter;
        [Dorvotro.DB_interface.StringLength(255)]
        public string m_RuleParameter
        {
            get
            {
                return this.ruleParameter;
            }
            set
            {
                this.ruleParameter = value;
            }
        }

        /// <summary>
        /// Nullable, so null stands for no sort position; no attribute limits its range.
        /// </summary>
        private Nullable<int> displaySortOrder;
        public Nullable<int> m_DisplaySortOrder
        {
            get
            {
                return this.displaySortOrder;
            }
            set
            {
                this.displaySortOrder = value;
            }
        }

        /// <summary>
        /// Marked Required and NoDefault just like m_Name, even though it is free text, so it gets
        /// the same treatment as the identifying columns.
        /// </summary>
        private string comment;
        [Dorvotro.DB_interface.NoDefault]
        [Dorvotro.DB_interface.Required]
        [Dorvotro.DB_interface.StringLength(255)]
        public string m_Comment
        {
            get
            {
                return this.comment;
            }
            set
            {
                this.comment = value;
            }
        }
    }

    /// <summary>
    /// Join row between one TKnownICCProfile and one TDealer; the Key Order values make
    /// (m_KnownICCProfileID, m_DealerID) the two-part key in that sequence.
    /// </summary>
    [Table("TDealerICCProfileSet")]
    public class NDLG_DealerICCProfileSet
    {
        /// <summary>
        /// Both key ints start at 0 and the nullable columns at null; nothing here fills them.
        /// </summary>
        public NDLG_DealerICCProfileSet()
        {
        }

        /// <summary>
        /// Key part 1 and foreign key KnownICCProfileID1 to TKnownICCProfile.ID, with k_cascade in
        /// both constraint slots; it is the second column of index DealerID.
        /// </summary>
        private int knownICCProfileID;
        [Key(Order = 1)]
        [ForeignKey("KnownICCProfileID1", Fk_constraint.k_cascade, Fk_constraint.k_cascade, table = "TKnownICCProfile", column = "ID")]
        [Index("DealerID", 2)]
        [NoDefault]
        public int m_KnownICCProfileID
        {
            get
            {
                return this.knownICCProfileID;
            }
            set
            {
                this.knownICCProfileID = value;
            }
        }

        /// <summary>
        /// Key part 2 but first column of the unique-marked index DealerID, so that index lists
        /// dealer before profile, the reverse of the key; for example, key (7, 3) appears in the
        /// index as (3, 7).
        /// </summary>
        private int dealerID;
        [Key(Order = 2)]
        [ForeignKey("TDealer1", Fk_constraint.k_cascade, Fk_constraint.k_cascade, table = "TDealer", column = "ID")]
        [Index("DealerID", 1, is_unique = true)]
        [NoDefault]
        public int m_DealerID
        {
            get
            {
                return this.dealerID;
            }
            set
            {
                this.dealerID = value;
            }
        }

        /// <summary>
        /// Same name and 255-character limit as TKnownICCProfile.m_RuleParameter; it is declared
        /// separately for each dealer row.
        /// </summary>
        private string ruleParameter;
        [Dorvotro.DB_interface.StringLength(255)]
        public string m_RuleParameter
        {
            get
            {
                return this.ruleParameter;
            }
            set
            {
                this.ruleParameter = value;
            }
        }

        /// <summary>
        /// Nullable sort position for this dealer row; null means none is set.
        /// </summary>
        private Nullable<int> displaySortOrder;
        public Nullable<int> m_DisplaySortOrder
        {
            get
            {
                return this.displaySortOrder;
            }
            set
            {
                this.displaySortOrder = value;
            }
        }

        /// <summary>
        /// Same CURRENT_TIMESTAMP default text as the catalogue's m_ModifyTime.
        /// </summary>
        private DateTime modifyTime;
        [Dorvotro.DB_interface.DefaultValue("CURRENT_TIMESTAMP")]
        public DateTime m_ModifyTime
        {
            get
            {
                return this.modifyTime;
            }
            set
            {
                this.modifyTime = value;
            }
        }

        /// <summary>
        /// Foreign key to TUser.ID given only by table and column, with no constraint name or
        /// Fk_constraint values; null leaves the link empty.
        /// </summary>
        private Nullable<int> modifyUserID;
        [ForeignKey(table = "TUser", column = "ID")]
        public Nullable<int> m_ModifyUserID
        {
            get
            {
                return this.modifyUserID;
            }
            set
            {
                this.modifyUserID = value;
            }
        }

    }

    /// <summary>
    /// Same shape as NDLG_DealerICCProfileSet, with TUserGroup in place of TDealer; its constraint
    /// names KnownICCProfileID2 and TUserGroup3 differ from those used for dealers.
    /// </summary>
    [Table("TUserGroupICCProfileSet")]
    public class NDLG_UserGroupICCProfileSet
    {
        public NDLG_UserGroupICCProfileSet()
        {
        }

        /// <summary>
        /// Key part 1, cascading foreign key to TKnownICCProfile.ID, and second column of index
        /// UserGroupID.
        /// </summary>
        private int knownICCProfileID;
        [Key(Order = 1)]
        [ForeignKey("KnownICCProfileID2", Fk_constraint.k_cascade, Fk_constraint.k_cascade, table = "TKnownICCProfile", column = "ID")]
        [Index("UserGroupID", 2)]
        [NoDefault]
        public int m_KnownICCProfileID
        {
            get
            {
                return this.knownICCProfileID;
            }
            set
            {
                this.knownICCProfileID = value;
            }
        }

        /// <summary>
        /// Key part 2 and first column of the unique-marked index UserGroupID, so the index orders
        /// by user group and then by profile.
        /// </summary>
        private int userGroupID;
        [Key(Order = 2)]
        [ForeignKey("TUserGroup3", Fk_constraint.k_cascade, Fk_constraint.k_cascade, table = "TUserGroup", column = "ID")]
        [Index("UserGroupID", 1, is_unique = true)]
        [NoDefault]
        public int m_UserGroupID
        {
            get
            {
                return this.userGroupID;
            }
            set
            {
                this.userGroupID = value;
            }
        }

        /// <summary>
        /// Per-group rule parameter, up to 255 characters and optional.
        /// </summary>
        private string ruleParameter;
        [Dorvotro.DB_interface.StringLength(255)]
        public string m_RuleParameter
        {
            get
            {
                return this.ruleParameter;
            }
            set
            {
                this.ruleParameter = value;
            }
        }

        /// <summary>
        /// Nullable sort position for the group row; null means none is set.
        /// </summary>
        private Nullable<int> displaySortOrder;
        public Nullable<int> m_DisplaySortOrder
        {
            get
            {
                return this.displaySortOrder;
            }
            set
            {
                this.displaySortOrder = value;
            }
        }

        /// <summary>
        /// CURRENT_TIMESTAMP default text, as in the other tables.
        /// </summary>
        private DateTime modifyTime;
        [Dorvotro.DB_interface.DefaultValue("CURRENT_TIMESTAMP")]
        public DateTime m_ModifyTime
        {
            get
            {
                return this.modifyTime;
            }
            set
            {
                this.modifyTime = value;
            }
        }

        /// <summary>
        /// Nullable link to TUser.ID with no named constraint.
        /// </summary>
        private Nullable<int> modifyUserID;
        [Dorvotro.DB_interface.ForeignKey(table = "TUser", column = "ID")]
        public Nullable<int> m_ModifyUserID
        {
            get
            {
                return this.modifyUserID;
            }
            set
            {
                this.modifyUserID = value;
            }
        }

    }
    
    /// <summary>
    /// Test-chart catalogue; like TKnownICCProfile it has indexes Kind and Kind_2, but m_Instrument
    /// fills position 2 in place of a colour space.
    /// </summary>
    [Dorvotro.DB_interface.Table("TKnownTestchart")]
    public class NDLG_KnownTestchart
    {
        public NDLG_KnownTestchart()
        {
        }

        /// <summary>
        /// Key referenced as TKnownTestchart.ID by TDealerTestchartSet and TUserGroupTestchartSet.
        /// </summary>
        private int id;
        [Key]
        public int m_ID
        {
            get
            {
                return this.id;
            }
            set
            {
                this.id = value;
            }
        }

        /// <summary>
        /// The attribute is written without the namespace prefix here, but it carries the same
        /// CURRENT_TIMESTAMP text.
        /// </summary>
        private DateTime modifyTime;
        [DefaultValue("CURRENT_TIMESTAMP")]
        public DateTime m_ModifyTime
        {
            get
            {
                return this.modifyTime;
            }
            set
            {
                this.modifyTime = value;
            }
        }

        /// <summary>
        /// The attributes list Kind_2 before Kind, the reverse of NDLG_KnownICCProfile; both still
        /// put m_Kind at position 1 with is_unique.
        /// </summary>
        private Db_name_or_rule kind;
        [Index("Kind_2", 1, is_unique = true)]
        [Index("Kind", 1, is_unique = true)]
        public Db_name_or_rule m_Kind
        {
            get
            {
                return this.kind;
            }
            set
            {
                this.kind = value;
            }
        }

        /// <summary>
        /// Required instrument text limited to 80 characters, at position 2 in both indexes, so
        /// Kind is (m_Kind, m_Instrument, m_Name) and Kind_2 is (m_Kind, m_Instrument,
        /// m_DisplayName).
        /// </summary>
        private string instrument;
        [Dorvotro.DB_interface.Required]
        [Dorvotro.DB_interface.NoDefault]
        [Dorvotro.DB_interface.StringLength(80)]
        [Index("Kind_2", 2)]
        [Index("Kind", 2)]
        public string m_Instrument
        {
            get
            {
                return this.instrument;
            }
            set
            {
                this.instrument = value;
            }
        }

        /// <summary>
        /// Limited to 80 characters here, against 255 for the ICC profile name; it is the third
        /// column of Kind only.
        /// </summary>
        private string name;
        [Dorvotro.DB_interface.NoDefault]
        [Dorvotro.DB_interface.Required]
        [Dorvotro.DB_interface.StringLength(80)]
        [Index("Kind", 3)]
        public string m_Name
        {
            get
            {
                return this.name;
            }
            set
            {
                this.name = value;
            }
        }

        /// <summary>
        /// Optional display text up to 255 characters, and the third column of Kind_2.
        /// </summary>
        private string displayName;
        [Dorvotro.DB_interface.StringLength(255)]
        [Index("Kind_2", 3)]
        public string m_DisplayName
        {
            get
            {
                return this.displayName;
            }
            set
            {
                this.displayName = value;
            }
        }

        /// <summary>
        /// Required image file name, up to 255 characters, in no index.
        /// </summary>
        private string imgFileName;
        [Dorvotro.DB_interface.NoDefault]
        [Dorvotro.DB_interface.Required]
        [Dorvotro.DB_interface.StringLength(255)]
        public string m_ImgFileName
        {
            get
            {
                return this.imgFileName;
            }
            set
            {
                this.imgFileName = value;
            }
        }

        /// <summary>
        /// Required second file name beside m_ImgFileName, with the same limit.
        /// </summary>
        private string refFileName;
        [Dorvotro.DB_interface.NoDefault]
        [Dorvotro.DB_interface.Required]
        [Dorvotro.DB_interface.StringLength(255)]
        public string m_RefFileName
        {
            get
            {
                return this.refFileName;
            }
            set
            {
                this.refFileName = value;
            }
        }

        /// <summary>
        /// Optional text up to 255 characters.
        /// </summary>
        private string ruleParameter;
        [Dorvotro.DB_interface.StringLength(255)]
        public string m_RuleParameter
        {
            get
            {
                return this.ruleParameter;
            }
            set
            {
                this.ruleParameter = value;
            }
        }

        /// <summary>
        /// Nullable sort position; null means unsorted.
        /// </summary>
        private Nullable<int> displaySortOrder;
        public Nullable<int> m_DisplaySortOrder
        {
            get
            {
                return this.displaySortOrder;
            }
            set
            {
                this.displaySortOrder = value;
            }
        }

        /// <summary>
        /// Required and NoDefault, as in the ICC catalogue.
        /// </summary>
        private string comment;
        [Dorvotro.DB_interface.NoDefault]
        [Dorvotro.DB_interface.Required]
        [Dorvotro.DB_interface.StringLength(255)]
        public string m_Comment
        {
            get
            {
                return this.comment;
            }
            set
            {
                this.comment = value;
            }
        }
    }

    /// <summary>
    /// Join row between TKnownTestchart and TDealer, laid out like NDLG_DealerICCProfileSet, with
    /// its own constraint names KnownTestchartID1 and TDealer2.
    /// </summary>
    [Table("TDealerTestchartSet")]
    public class NDLG_DealerTestchartSet
    {
        /// <summary>
        /// Key fields start at 0 and nullable fields at null.
        /// </summary>
        public NDLG_DealerTestchartSet()
        {
        }

        /// <summary>
        /// Key part 1, cascading foreign key to TKnownTestchart.ID, and second column of index
        /// DealerID.
        /// </summary>
        private int knownTestchartID;
        [Key(Order = 1)]
        [ForeignKey("KnownTestchartID1", Fk_constraint.k_cascade, Fk_constraint.k_cascade, table = "TKnownTestchart", column = "ID")]
        [Index("DealerID", 2)]
        [NoDefault]
        public int m_KnownTestchartID
        {
            get
            {
                return this.knownTestchartID;
            }
            set
            {
                this.knownTestchartID = value;
            }
        }

        /// <summary>
        /// Key part 2 and first column of the unique-marked DealerID index, so the index reads
        /// dealer, then chart.
        /// </summary>
        private int dealerID;
        [Key(Order = 2)]
        [ForeignKey("TDealer2", Fk_constraint.k_cascade, Fk_constraint.k_cascade, table = "TDealer", column = "ID")]
        [Index("DealerID", 1, is_unique = true)]
        [NoDefault]
        public int m_DealerID
        {
            get
            {
                return this.dealerID;
            }
            set
            {
                this.dealerID = value;
            }
        }

        /// <summary>
        /// Optional per-dealer text, up to 255 characters.
        /// </summary>
        private string ruleParameter;
        [Dorvotro.DB_interface.StringLength(255)]
        public string m_RuleParameter
        {
            get
            {
                return this.ruleParameter;
            }
            set
            {
                this.ruleParameter = value;
            }
        }

        /// <summary>
        /// Nullable sort position; null means none is set.
        /// </summary>
        private Nullable<int> displaySortOrder;
        public Nullable<int> m_DisplaySortOrder
        {
            get
            {
                return this.displaySortOrder;
            }
            set
            {
                this.displaySortOrder = value;
            }
        }

        /// <summary>
        /// CURRENT_TIMESTAMP default text.
        /// </summary>
        private DateTime modifyTime;
        [Dorvotro.DB_interface.DefaultValue("CURRENT_TIMESTAMP")]
        public DateTime m_ModifyTime
        {
            get
            {
                return this.modifyTime;
            }
            set
            {
                this.modifyTime = value;
            }
        }

        /// <summary>
        /// Nullable TUser.ID link with no named constraint.
        /// </summary>
        private Nullable<int> modifyUserID;
        [Dorvotro.DB_interface.ForeignKey(table = "TUser", column = "ID")]
        public Nullable<int> m_ModifyUserID
        {
            get
            {
                return this.modifyUserID;
            }
            set
            {
                this.modifyUserID = value;
            }
        }

    }

    /// <summary>
    /// Join row between TKnownTestchart and TUserGroup, laid out like the dealer version, with
    /// constraint names KnownTestchartID2 and TUserGroup4.
    /// </summary>
    [Dorvotro.DB_interface.Table("TUserGroupTestchartSet")]
    public class NDLG_UserGroupTestchartSet
    {
        /// <summary>
        /// Key fields start at 0 and nullable fields at null.
        /// </summary>
        public NDLG_UserGroupTestchartSet()
        {
        }

        /// <summary>
        /// Key part 1, cascading foreign key to TKnownTestchart.ID, and second column of index
        /// UserGroupID.
        /// </summary>
        private int knownTestchartID;
        [Key(Order = 1)]
        [ForeignKey("KnownTestchartID2", Fk_constraint.k_cascade, Fk_constraint.k_cascade, table = "TKnownTestchart", column = "ID")]
        [Index("UserGroupID", 2)]
        [NoDefault]
        public int m_KnownTestchartID
        {
            get
            {
                return this.knownTestchartID;
            }
            set
            {
                this.knownTestchartID = value;
            }
        }

        /// <summary>
        /// Key part 2 and first column of the unique-marked UserGroupID index.
        /// </summary>
        private int userGroupID;
        [Key(Order = 2)]
        [ForeignKey("TUserGroup4", Fk_constraint.k_cascade, Fk_constraint.k_cascade, table = "TUserGroup", column = "ID")]
        [Index("UserGroupID", 1, is_unique = true)]
        [NoDefault]
        public int m_UserGroupID
        {
            get
            {
                return this.userGroupID;
            }
            set
            {
                this.userGroupID = value;
            }
        }

        /// <summary>
        /// Optional per-group text up to 255 characters.
        /// </summary>
        private string ruleParameter;
        [Dorvotro.DB_interface.StringLength(255)]
        public string m_RuleParameter
        {
            get
            {
                return this.ruleParameter;
            }
            set
            {
                this.ruleParameter = value;
            }
        }

        /// <summary>
        /// Nullable sort position; null means none is set.
        /// </summary>
        private Nullable<int> displaySortOrder;
        public Nullable<int> m_DisplaySortOrder
        {
            get
            {
                return this.displaySortOrder;
            }
            set
            {
                this.displaySortOrder = value;
            }
        }

        /// <summary>
        /// CURRENT_TIMESTAMP default text.
        /// </summary>
        private DateTime modifyTime;
        [Dorvotro.DB_interface.DefaultValue("CURRENT_TIMESTAMP")]
        public DateTime m_ModifyTime
        {
            get
            {
                return this.modifyTime;
            }
            set
            {
                this.modifyTime = value;
            }
        }

        /// <summary>
        /// Nullable TUser.ID link.
        /// </summary>
        private Nullable<int> modifyUserID;
        [Dorvotro.DB_interface.ForeignKey(table = "TUser", column = "ID")]
        public Nullable<int> m_ModifyUserID
        {
            get
            {
                return this.modifyUserID;
            }
            set
            {
                this.modifyUserID = value;
            }
        }

    }

    /// <summary>
    /// Manufacturer catalogue that TKnownPaper.m_ManufacturerID points to; unlike the other tables
    /// it has no modify time, user or sort columns.
    /// </summary>
    [Dorvotro.DB_interface.Table("TKnownManufacturer")]
    public class NDLG_KnownManufacturer
    {
        public NDLG_KnownManufacturer()
        {
        }

        /// <summary>
        /// Key referenced as TKnownManufacturer.ID.
        /// </summary>
        private int id;
        [Dorvotro.DB_interface.Key]
        public int m_ID
        {
            get
            {
                return this.id;
            }
            set
            {
                this.id = value;
            }
        }

        /// <summary>
        /// Required name up to 100 characters; the Index attribute gives no index name or position,
        /// only is_unique = true, so this single column forms the index.
        /// </summary>
        private string name;
        [Dorvotro.DB_interface.Required]
        [Dorvotro.DB_interface.NoDefault]
        [Dorvotro.DB_interface.StringLength(100)]
        [Index( is_unique = true)]
        public string m_Name
        {
            get
            {
                return this.name;
            }
            set
            {
                this.name = value;
            }
        }

        /// <summary>
        /// Products value with NoDefault and no other constraint.
        /// </summary>
        private Db_manufacturer_products products;
        [Dorvotro.DB_interface.NoDefault]
        public Db_manufacturer_products m_Products
        {
            get
            {
                return this.products;
            }
            set
            {
                this.products = value;
            }
        }
    }

    /// <summary>
    /// Paper catalogue; its Kind index has only two columns, (m_Kind, m_Name), and it records
    /// creation time and user as well as modify time and user.
    /// </summary>
    [Dorvotro.DB_interface.Table("TKnownPaper")]
    public class NDLG_KnownPaper
    {
        public NDLG_KnownPaper()
        {
        }

        /// <summary>
        /// Key referenced as TKnownPaper.ID by nothing in these classes.
        /// </summary>
        private int id;
        [Key]
        public int m_ID
        {
            get
            {
                return this.id;
            }
            set
            {
                this.id = value;
            }
        }

        /// <summary>
        /// Position 1 of the unique-marked index Kind.
        /// </summary>
        private Db_name_or_rule kind;
        [Dorvotro.DB_interface.Index("Kind", 1, is_unique = true)]
        public Db_name_or_rule m_Kind
        {
            get
            {
                return this.kind;
            }
            set
            {
                this.kind = value;
            }
        }

        /// <summary>
        /// Required name up to 255 characters, at position 2 of Kind.
        /// </summary>
        private string name;
        [Dorvotro.DB_interface.NoDefault]
        [Dorvotro.DB_interface.Required]
        [Dorvotro.DB_interface.StringLength(255)]
        [Index("Kind", 2)]
        public string m_Name
        {
            get
            {
                return this.name;
            }
            set
            {
                this.name = value;
            }
        }

        /// <summary>
        /// Nullable foreign key TPaperManufacturer1 to TKnownManufacturer.ID; the two positional
        /// values are k_nothing, while the named on_update and on_delete arguments give k_cascade
        /// and k_restrict.
        /// </summary>
        private Nullable<int> manufacturerID;
        [Dorvotro.DB_interface.ForeignKey("TPaperManufacturer1", Fk_constraint.k_nothing, Fk_constraint.k_nothing,
        table = "TKnownManufacturer", column = "ID", on_update = Fk_constraint.k_cascade, on_delete = Fk_constraint.k_restrict)]
        public Nullable<int> m_ManufacturerID
        {
            get
            {
                return this.manufacturerID;
            }
            set
            {
                this.manufacturerID = value;
            }
        }

        /// <summary>
        /// Weight stored as text up to 255 characters; it is Required but, unlike the name, not
        /// marked NoDefault.
        /// </summary>
        private string paperWeight;
        [Dorvotro.DB_interface.Required]
        [Dorvotro.DB_interface.StringLength(255)]
        public string m_PaperWeight
        {
            get
            {
                return this.paperWeight;
            }
            set
            {
                this.paperWeight = value;
            }
        }

        /// <summary>
        /// Colour stored as text, Required without NoDefault, with a 255-character limit.
        /// </summary>
        private string paperColor;
        [Dorvotro.DB_interface.Required]
        [Dorvotro.DB_interface.StringLength(255)]
        public string m_PaperColor
        {
            get
            {
                return this.paperColor;
            }
            set
            {
                this.paperColor = value;
            }
        }

        /// <summary>
        /// Required without NoDefault, unlike m_Comment in the ICC and test-chart catalogues.
        /// </summary>
        private string comment;
        [Dorvotro.DB_interface.Required]
        [Dorvotro.DB_interface.StringLength(255)]
        public string m_Comment
        {
            get
            {
                return this.comment;
            }
            set
            {
                this.comment = value;
            }
        }

        /// <summary>
        /// Optional text up to 255 characters.
        /// </summary>
        private string ruleParameter;
        [Dorvotro.DB_interface.StringLength(255)]
        public string m_RuleParameter
        {
            get
            {
                return this.ruleParameter;
            }
            set
            {
                this.ruleParameter = value;
            }
        }

        /// <summary>
        /// Modify time with CURRENT_TIMESTAMP default text, while m_CreateTime below uses the
        /// Timestamp attribute instead.
        /// </summary>
        private DateTime modifyTime;
        [Dorvotro.DB_interface.DefaultValue("CURRENT_TIMESTAMP")]
        public DateTime m_ModifyTime
        {
            get
            {
                return this.modifyTime;
            }
            set
            {
                this.modifyTime = value;
            }
        }

        /// <summary>
        /// Nullable TUser.ID link for the last modifier.
        /// </summary>
        private Nullable<int> modifyUserID;
        [Dorvotro.DB_interface.ForeignKey(table = "TUser", column = "ID")]
        public Nullable<int> m_ModifyUserID
        {
            get
            {
                return this.modifyUserID;
            }
            set
            {
                this.modifyUserID = value;
            }
        }

        /// <summary>
        /// The only property in these classes marked Timestamp; it has no DefaultValue.
        /// </summary>
        private DateTime createTime;
        [Dorvotro.DB_interface.Timestamp]
        public DateTime m_CreateTime
        {
            get
            {
                return this.createTime;
            }
            set
            {
                this.createTime = value;
            }
        }

        /// <summary>
        /// Nullable TUser.ID link for the creating user, declared like m_ModifyUserID.
        /// </summary>
        private Nullable<int> createUserID;
        [Dorvotro.DB_interface.ForeignKey(table = "TUser", column = "ID")]
        public Nullable<int> m_CreateUserID
        {
            get
            {
                return this.createUserID;
            }
            set
            {
                this.createUserID = value;
            }
        }
    }

}
