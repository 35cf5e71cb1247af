/*
 * Maps a set of records to storage tables, one class per table, with each class naming its table
 * through the Table attribute. Every property wraps a private backing field with a plain getter
 * and setter, so the classes hold data only and run no checks. Keys, indexes, length limits,
 * required flags and defaults exist only as attribute metadata on the properties. The setters
 * never enforce them. Nothing here needs calls in any order: an instance is filled by setting
 * properties and read back unchanged.
 */
using System;
using System.Linq.Expressions;
using Dorvotro;
using Dorvotro.DB_interface;
using Dorvotro.ColorTunerWeb;

namespace Dorvotro.ColorTunerWeb
{
  //---------------------------------------------------------------------------
    [Table("TStatusDef")]
    public class Ctw_StatusDef
    {
        /// <summary>
        /// Backing field for m_Name; like every backing field below, it is read and written only
        /// through its property, whose accessors neither trim, validate length nor reject null.
        /// </summary>
        string m_Name_val;

        /// <summary>
        /// Key orders 1 and 2 on m_Name and m_Kind declare a two-part key in that order, so the
        /// pair, not either value alone, identifies a row.
        /// </summary>
        [StringLength(64), Required, Key(Order = 1)]
        public string m_Name
        {
            get { return m_Name_val; }
            set { m_Name_val = value; }
        }

        int m_Kind_val;

        /// <summary>
        /// m_Kind also opens the unique index named "Kind", whose second part is
        /// m_OrderOfPresentation; as an int, an unset m_Kind reads 0 in the object whatever
        /// NoDefault declares.
        /// </summary>
        [NoDefault, Index("Kind", 1, is_unique = true), Key(Order = 2)]
        public int m_Kind
        {
            get { return m_Kind_val; }
            set { m_Kind_val = value; }
        }

        string m_Value_val;

        /// <summary>
        /// Required and the 255 limit are metadata only: assigning null or a 300-character string
        /// through this setter still succeeds on the object.
        /// </summary>
        [StringLength(255), Required]
        public string m_Value
        {
            get { return m_Value_val; }
            set { m_Value_val = value; }
        }

        string m_Mask_val;

        /// <summary>
        /// m_Mask through m_Description carry no Required, so unlike m_Value they may stay null.
        /// </summary>
        [StringLength(255)]
        public string m_Mask
        {
            get { return m_Mask_val; }
            set { m_Mask_val = value; }
        }

        string m_SetOnSet_val;

        [StringLength(255)]
        public string m_SetOnSet
        {
            get { return m_SetOnSet_val; }
            set { m_SetOnSet_val = value; }
        }

        string m_SetOnClr_val;

        [StringLength(255)]
        public string m_SetOnClr
        {
            get { return m_SetOnClr_val; }
            set { m_SetOnClr_val = value; }
        }

        string m_ClrOnSet_val;

        [StringLength(255)]
        public string m_ClrOnSet
        {
            get { return m_ClrOnSet_val; }
            set { m_ClrOnSet_val = value; }
        }

        string m_ClrOnClr_val;

        [StringLength(255)]
        public string m_ClrOnClr
        {
            get { return m_ClrOnClr_val; }
            set { m_ClrOnClr_val = value; }
        }

        string m_AllowModOn_val;

        [StringLength(255)]
        public string m_AllowModOn
        {
            get { return m_AllowModOn_val; }
            set { m_AllowModOn_val = value; }
        }

        string m_Description_val;

        [StringLength(255)]
        public string m_Description
        {
            get { return m_Description_val; }
            set { m_Description_val = value; }
        }

        int m_OrderOfPresentation_val;

        /// <summary>
        /// Second part of the unique "Kind" index, so (m_Kind, m_OrderOfPresentation) must differ
        /// per row: kind 3 with orders 1 and 2 are two entries, while a second (3, 1) would clash.
        /// </summary>
        [Index("Kind", 2, is_unique = true, AutoIncrement = true)]
        public int m_OrderOfPresentation
        {
            get { return m_OrderOfPresentation_val; }
            set { m_OrderOfPresentation_val = value; }
        }

        sbyte m_AccessModeRead_val;

        /// <summary>
        /// sbyte holds -128 to 127; unlike m_AccessModeWrite, this property declares no default.
        /// </summary>
        public sbyte m_AccessModeRead
        {
            get { return m_AccessModeRead_val; }
            set { m_AccessModeRead_val = value; }
        }

        sbyte m_AccessModeWrite_val;

        /// <summary>
        /// The default is given as the string "1". A freshly constructed Ctw_StatusDef still holds
        /// 0 here, because an attribute never assigns the field.
        /// </summary>
        [DefaultValue("1")]
        public sbyte m_AccessModeWrite
        {
            get { return m_AccessModeWrite_val; }
            set { m_AccessModeWrite_val = value; }
        }
    }

  //---------------------------------------------------------------------------
    [Table("TNamingConvention")]
    public class Ctw_NamingConvention
    {
        int m_Kind_val;

        /// <summary>
        /// m_Kind and m_Priority form the key in that order, so several priorities can sit under
        /// one kind.
        /// </summary>
        [Key(Order = 1), NoDefault]
        public int m_Kind
        {
            get { return m_Kind_val; }
            set { m_Kind_val = value; }
        }

        int m_Priority_val;

        /// <summary>
        /// AutoIncrement sits on the second key part, not on a standalone ID.
        /// </summary>
        [Key(Order = 2, AutoIncrement = true)]
        public int m_Priority
        {
            get { return m_Priority_val; }
            set { m_Priority_val = value; }
        }

        string m_Pattern_val;

        [Required, StringLength(255)]
        public string m_Pattern
        {
            get { return m_Pattern_val; }
            set { m_Pattern_val = value; }
        }

        uint m_Options_val;

        /// <summary>
        /// The default "2" is a string in the attribute; a new instance holds 0 in this uint until
        /// set.
        /// </summary>
        [DefaultValue("2")]
        public uint m_Options
        {
            get { return m_Options_val; }
            set { m_Options_val = value; }
        }

        sbyte? m_PublicationYear_val;

        /// <summary>
        /// m_PublicationYear through m_OrdnerNumber are sbyte?, so null stays distinct from 0 and
        /// values outside -128 to 127 cannot be stored; none carries attributes.
        /// </summary>
        public sbyte? m_PublicationYear
        {
            get { return m_PublicationYear_val; }
            set { m_PublicationYear_val = value; }
        }

        sbyte? m_PublicationMonth_val;

        public sbyte? m_PublicationMonth
        {
            get { return m_PublicationMonth_val; }
            set { m_PublicationMonth_val = value; }
        }

        sbyte? m_PublicationDay_val;

        public sbyte? m_PublicationDay
        {
            get { return m_PublicationDay_val; }
            set { m_PublicationDay_val = value; }
        }

        sbyte? m_Newspaper_val;

        public sbyte? m_Newspaper
        {
            get { return m_Newspaper_val; }
            set { m_Newspaper_val = value; }
        }

        sbyte? m_Edition_val;

        public sbyte? m_Edition
        {
            get { return m_Edition_val; }
            set { m_Edition_val = value; }
        }

        sbyte? m_PageName_val;

        public sbyte? m_PageName
        {
            get { return m_PageName_val; }
            set { m_PageName_val = value; }
        }

        sbyte? m_PagePhysNumber_val;

        public sbyte? m_PagePhysNumber
        {
            get { return m_PagePhysNumber_val; }
            set { m_PagePhysNumber_val = value; }
        }

        sbyte? m_Separation_val;

        public sbyte? m_Separation
        {
            get { return m_Separation_val; }
            set { m_Separation_val = value; }
        }

        sbyte? m_Version_val;

        public sbyte? m_Version
        {
            get { return m_Version_val; }
            set { m_Version_val = value; }
        }

        sbyte? m_PlateID_val;

        public sbyte? m_PlateID
        {
            get { return m_PlateID_val; }
            set { m_PlateID_val = value; }
        }

        sbyte? m_Resort_val;

        public sbyte? m_Resort
        {
            get { return m_Resort_val; }
            set { m_Resort_val = value; }
        }

        sbyte? m_OrdnerNumber_val;

        public sbyte? m_OrdnerNumber
        {
            get { return m_OrdnerNumber_val; }
            set { m_OrdnerNumber_val = value; }
        }

        sbyte m_VersionOffset_val;

        /// <summary>
        /// Unlike its nullable neighbours, m_VersionOffset is a plain sbyte with default "1", yet a
        /// new instance reads 0 until assigned.
        /// </summary>
        [DefaultValue("1")]
        public sbyte m_VersionOffset
        {
            get { return m_VersionOffset_val; }
            set { m_VersionOffset_val = value; }
        }

        string m_Description_val;

        /// <summary>
        /// m_Description is Required here, while m_Example beside it stays optional.
        /// </summary>
        [Required, StringLength(255)]
        public string m_Description
        {
            get { return m_Description_val; }
            set { m_Description_val = value; }
        }

        string m_Example_val;

        [StringLength(255)]
        public string m_Example
        {
            get { return m_Example_val; }
            set { m_Example_val = value; }
        }
    }

  //---------------------------------------------------------------------------
    [Table("TTargetColor")]
    public class Ctw_TargetColor
    {
        int m_ID_val;

        /// <summary>
        /// The plain Key on m_ID names a single-column key and declares no AutoIncrement.
        /// </summary>
        [Key]
        public int m_ID
        {
            get { return m_ID_val; }
            set { m_ID_val = value; }
        }

        string m_ColorName_val;

        /// <summary>
        /// m_ColorName and m_Kind are parts 1 and 2 of the unique "ColorName" index: ("Red", 1) and
        /// ("Red", 2) may both exist, but a second ("Red", 1) would clash.
        /// </summary>
        [StringLength(255), Required, Index("ColorName", 1, is_unique = true)]
        public string m_ColorName
        {
            get { return m_ColorName_val; }
            set { m_ColorName_val = value; }
        }

        int m_Kind_val;

        [NoDefault, Index("ColorName", 2, is_unique = true)]
        public int m_Kind
        {
            get { return m_Kind_val; }
            set { m_Kind_val = value; }
        }
    }

  //---------------------------------------------------------------------------
    [Table("TSourceColor")]
    public class Ctw_SourceColor
    {
        string m_ColorName_val;

        /// <summary>
        /// Ctw_SourceColor declares no Key; its only declared uniqueness is the pair (m_ColorName,
        /// m_TTargetColor_ID).
        /// </summary>
        [Index("ColorName", 1, is_unique = true), Required, StringLength(255)]
        public string m_ColorName
        {
            get { return m_ColorName_val; }
            set { m_ColorName_val = value; }
        }

        int m_TTargetColor_ID_val;

        /// <summary>
        /// A plain int with no ForeignKey attribute, so in this class the link to a Ctw_TargetColor
        /// is only a matching m_ID value.
        /// </summary>
        [NoDefault, Index("ColorName", 2, is_unique = true)]
        public int m_TTargetColor_ID
        {
            get { return m_TTargetColor_ID_val; }
            set { m_TTargetColor_ID_val = value; }
        }
    }

  //---------------------------------------------------------------------------
    [Table("TDataSource")]
    public class Ctw_DataSource
    {
        int m_ID_val;

        [Key]
        public int m_ID
        {
            get { return m_ID_val; }
            set { m_ID_val = value; }
        }

        string m_Name_val;

        /// <summary>
        /// An unnamed, single-part unique index, so m_Name alone must differ between rows.
        /// </summary>
        [Required, Index(is_unique = true), StringLength(255)]
        public string m_Name
        {
            get { return m_Name_val; }
            set { m_Name_val = value; }
        }

        string m_Connection_val;

        /// <summary>
        /// Both m_Connection and m_Comment are Required, unlike the optional comments in the other
        /// classes.
        /// </summary>
        [Required, StringLength(255)]
        public string m_Connection
        {
            get { return m_Connection_val; }
            set { m_Connection_val = value; }
        }

        string m_Comment_val;

        [Required, StringLength(255)]
        public string m_Comment
        {
            get { return m_Comment_val; }
            set { m_Comment_val = value; }
        }
    }

  //---------------------------------------------------------------------------
    [Table("TFullNames")]
    public class Ctw_FullNames
    {
        string m_Name_val;

        /// <summary>
        /// m_Name and m_TableID form the key in that order, so one name may repeat under different
        /// table IDs.
        /// </summary>
        [Key(Order = 1), Required, StringLength(255)]
        public string m_Name
        {
            get { return m_Name_val; }
            set { m_Name_val = value; }
        }

        int m_TableID_val;

        [Key(Order = 2), NoDefault]
        public int m_TableID
        {
            get { return m_TableID_val; }
            set { m_TableID_val = value; }
        }

        string m_FullName_val;

        [StringLength(255), Required]
        public string m_FullName
        {
            get { return m_FullName_val; }
            set { m_FullName_val = value; }
        }

        string m_Comment_val;

        [StringLength(255), Required]
        public string m_Comment
        {
            get { return m_Comment_val; }
            set { m_Comment_val = value; }
        }
    }

  //---------------------------------------------------------------------------
    [Table("TPublicationDate")]
    public class Ctw_PublicationDate
    {
        int m_ID_val;

        [Key]
        public int m_ID
        {
            get { return m_ID_val; }
            set { m_ID_val = value; }
        }

        DateTime? m_PublicationDate_val;

        /// <summary>
        /// Unique and nullable: null is accepted by the property, and a set date must not repeat
        /// across rows.
        /// </summary>
        [Index(is_unique = true), Date]
        public DateTime? m_PublicationDate
        {
            get { return m_PublicationDate_val; }
            set { m_PublicationDate_val = value; }
        }

        string m_Comment_val;

        [StringLength(255)]
        public string m_Comment
        {
            get { return m_Comment_val; }
            set { m_Comment_val = value; }
        }
    }

  //---------------------------------------------------------------------------
    [Table("TNewspaper")]
    public class Ctw_Newspaper
    {
        int m_ID_val;

        [Key]
        public int m_ID
        {
            get { return m_ID_val; }
            set { m_ID_val = value; }
        }

        int m_TPublicationDate_ID_val;

        /// <summary>
        /// Parts 1 and 2 of the unique "TPublicationDate_ID" index are this ID and m_Name, so one
        /// name may appear once per publication date.
        /// </summary>
        [NoDefault, Index("TPublicationDate_ID", 1, is_unique = true)]
        public int m_TPublicationDate_ID
        {
            get { return m_TPublicationDate_ID_val; }
            set { m_TPublicationDate_ID_val = value; }
        }

        string m_Name_val;

        [Required, StringLength(255), Index("TPublicationDate_ID", 2, is_unique = true)]
        public string m_Name
        {
            get { return m_Name_val; }
            set { m_Name_val = value; }
        }

        string m_OrderNumber_val;

        /// <summary>
        /// m_OrderNumber has its own unnamed unique index but no Required, so it may be left null.
        /// </summary>
        [Index(is_unique = true), StringLength(255)]
        public string m_OrderNumber
        {
            get { return m_OrderNumber_val; }
            set { m_OrderNumber_val = value; }
        }

        string m_Comment_val;

        [StringLength(255)]
        public string m_Comment
        {
            get { return m_Comment_val; }
            set { m_Comment_val = value; }
        }

        int? m_TDataSource_ID_val;

        /// <summary>
        /// m_TDataSource_ID is a nullable int with no attributes; Ctw_Edition and Ctw_Page each
        /// carry the same field.
        /// </summary>
        public int? m_TDataSource_ID
        {
            get { return m_TDataSource_ID_val; }
            set { m_TDataSource_ID_val = value; }
        }
    }

  //---------------------------------------------------------------------------
    [Table("TEdition")]
    public class Ctw_Edition
    {
        int m_ID_val;

        [Key]
        public int m_ID
        {
            get { return m_ID_val; }
            set { m_ID_val = value; }
        }

        int m_TNewspaper_ID_val;

        /// <summary>
        /// m_TNewspaper_ID and m_Name are parts 1 and 2 of the index named "TNewspaper_ID".
        /// </summary>
        [NoDefault, Index("TNewspaper_ID", 1, is_unique = true)]
        public int m_TNewspaper_ID
        {
            get { return m_TNewspaper_ID_val; }
            set { m_TNewspaper_ID_val = value; }
        }

        string m_Name_val;

        [Required, StringLength(255), Index("TNewspaper_ID", 2)]
        public string m_Name
        {
            get { return m_Name_val; }
            set { m_Name_val = value; }
        }

        string m_OrderNumber_val;

        /// <summary>
        /// m_OrderNumber is unique on its own, as in Ctw_Newspaper, and optional.
        /// </summary>
        [StringLength(255), Index(is_unique = true)]
        public string m_OrderNumber
        {
            get { return m_OrderNumber_val; }
            set { m_OrderNumber_val = value; }
        }

        float? m_FinalWidth_val;

        /// <summary>
        /// m_FinalWidth and m_FinalHeight are nullable floats, so an unknown size is null rather
        /// than 0; the code gives no unit.
        /// </summary>
        public float? m_FinalWidth
        {
            get { return m_FinalWidth_val; }
            set { m_FinalWidth_val = value; }
        }

        float? m_FinalHeight_val;

        public float? m_FinalHeight
        {
            get { return m_FinalHeight_val; }
            set { m_FinalHeight_val = value; }
        }

        string m_Comment_val;

        [StringLength(255)]
        public string m_Comment
        {
            get { return m_Comment_val; }
            set { m_Comment_val = value; }
        }

        int? m_TDataSource_ID_val;

        public int? m_TDataSource_ID
        {
            get { return m_TDataSource_ID_val; }
            set { m_TDataSource_ID_val = value; }
        }

        int? m_TJob_ID_val;

        /// <summary>
        /// m_TJob_ID carries the only explicit ForeignKey attribute in these classes, naming column
        /// ID of table TJob, and it is the sole part of the "JobIndex" index declared here.
        /// </summary>
        [ForeignKey(table = "TJob", column = "ID"), Index("JobIndex", 1)]
        public int? m_TJob_ID
        {
            get { return m_TJob_ID_val; }
            set { m_TJob_ID_val = value; }
        }
    }

  //---------------------------------------------------------------------------
    [Table("TPage")]
    public class Ctw_Page
    {
        int m_ID_val;

        [Key]
        public int m_ID
        {
            get { return m_ID_val; }
            set { m_ID_val = value; }
        }

        int m_TEdition_ID_val;

        /// <summary>
        /// Parts 1 and 2 of the unique "TEdition_ID" index: (edition 5, "A1") and (edition 6, "A1")
        /// may coexist, but a second (edition 5, "A1") would clash.
        /// </summary>
        [NoDefault, Index("TEdition_ID", 1, is_unique = true)]
        public int m_TEdition_ID
        {
            get { return m_TEdition_ID_val; }
            set { m_TEdition_ID_val = value; }
        }

        string m_Pagination_val;

        [Required, StringLength(255), Index("TEdition_ID", 2, is_unique = true)]
        public string m_Pagination
        {
            get { return m_Pagination_val; }
            set { m_Pagination_val = value; }
        }

        int m_Format_val;

        /// <summary>
        /// m_Format is a non-nullable int marked NoDefault, so an unset value reads 0 on the
        /// object.
        /// </summary>
        [NoDefault]
        public int m_Format
        {
            get { return m_Format_val; }
            set { m_Format_val = value; }
        }

        int? m_PhysicalPageNumber_val;

        public int? m_PhysicalPageNumber
        {
            get { return m_PhysicalPageNumber_val; }
            set { m_PhysicalPageNumber_val = value; }
        }

        string m_Resort_val;

        /// <summary>
        /// Limited to 128 characters, shorter than the 255 used by the other strings here.
        /// </summary>
        [StringLength(128)]
        public string m_Resort
        {
            get { return m_Resort_val; }
            set { m_Resort_val = value; }
        }

        int? m_BookNumber_val;

        /// <summary>
        /// m_BookNumber, like m_PhysicalPageNumber, is nullable, so a missing value is null, not 0.
        /// </summary>
        public int? m_BookNumber
        {
            get { return m_BookNumber_val; }
            set { m_BookNumber_val = value; }
        }

        string m_Comment_val;

        [StringLength(255)]
        public string m_Comment
        {
            get { return m_Comment_val; }
            set { m_Comment_val = value; }
        }

        int? m_TDataSource_ID_val;

        /// <summary>
        /// As in Ctw_Newspaper and Ctw_Edition, m_TDataSource_ID is an optional reference with no
        /// ForeignKey attribute.
        /// </summary>
        public int? m_TDataSource_ID
        {
            get { return m_TDataSource_ID_val; }
            set { m_TDataSource_ID_val = value; }
        }
    }
}
