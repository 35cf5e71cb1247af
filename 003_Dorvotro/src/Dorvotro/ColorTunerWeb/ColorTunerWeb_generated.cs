/*
 * Declares plain entity classes whose properties are mapped onto database tables only through
 * attributes from Dorvotro.DB_interface; none of them holds logic. Each class names its table and
 * its primary key, either a single m_ID or a composite key ordered by Key Order. Properties that
 * share an index name form one index, with their column order set by the position argument. The
 * page, separation and plate data tables repeat one versioned-log layout keyed by owner id,
 * version and log.
 */
using System;
using Dorvotro.DB_interface;

namespace Dorvotro.ColorTunerWeb {
    [Table("TSeparation")]
    public class Ctw_Separation {
        [Key]
        public int m_ID {
            get; set;
        }

        /// <summary>
        /// Shares the index name TPage_ID with m_PrintColorName, so the index spans page id first
        /// and print color name second.
        /// </summary>
        [Index("TPage_ID", 1, is_unique=true), NoDefault]
        public int m_TPage_ID {
            get; set;
        }

        [Index("TPage_ID", 2), StringLength(255), Required]
        public string m_PrintColorName {
            get; set;
        }

        [StringLength(255), DefaultValue(null)]
        public string m_LayoutColorName {
            get; set;
        }

        [StringLength(32)]
        public string m_FilmCode {
            get; set;
        }

        /// <summary>
        /// Nullable, unlike the NoDefault ints, so a separation row may leave the format unset.
        /// </summary>
        public Int32? m_Format {
            get; set;
        }

        [StringLength(255)]
        public string m_Comment {
            get; set;
        }
    }

    [Table("TProduction")]
    public class Ctw_Production {
        [Key]
        public int m_ID {
            get; set;
        }


        /// <summary>
        /// Edition to which this production belongs.
        /// </summary>
        [NoDefault]
        [Index("TEdition_ID", 1, is_unique=true)]
        public int m_TEdition_ID {
            get; set;
        }


        /// <summary>
        /// Second column of the TEdition_ID index after m_TEdition_ID, so edition and press name
        /// form one composite index; the name is required and at most 64 characters.
        /// </summary>
        [StringLength(64), Required, Index("TEdition_ID", 2, is_unique=true)]
        public string m_PressName {
            get; set;
        }


        public Int32? m_TDataSource_ID {
            get; set;
        }
    }

    [Table("TProductionRun")]
    public class Ctw_ProductionRun {
        [Key]
        public int m_ID {
            get; set;
        }

        [NoDefault]
        public int m_TProduction_ID {
            get; set;
        }

        /// <summary>
        /// The default is given as the SQL keyword CURRENT_TIMESTAMP in text form, and this is the
        /// only timestamp column here also marked Timestamp.
        /// </summary>
        [DefaultValue("CURRENT_TIMESTAMP"), Timestamp]
        public DateTime m_EstimatePresetTime {
            get; set;
        }

        public Int32? m_Status {
            get; set;
        }
    }

    [Table("TPlateLocation")]
    public class Ctw_PlateLocation {
        /// <summary>
        /// The key orders run, film code, plate number, while FilmcodeIndex orders the same columns
        /// film code, plate number, run; run 7, film A, plate 2 is keyed (7, A, 2) and indexed (A,
        /// 2, 7).
        /// </summary>
        [Key(Order = 1), Index("FilmcodeIndex", 3, is_unique=true), NoDefault]
        public Int32 m_TProductionRun_ID {
            get; set;
        }

        [Key(Order = 2), Index("FilmcodeIndex", 1, is_unique=true), Required, StringLength(32)]
        public string m_FilmCode {
            get; set;
        }

        [Index("FilmcodeIndex", 2, is_unique=true), Key(Order = 3), NoDefault]
        public Int32 m_PlateNumber {
            get; set;
        }

        [Required, StringLength(32)]
        public string m_CylinderName {
            get; set;
        }

        /// <summary>
        /// The zone is limited to two characters, while the sector is a plain int with no default.
        /// </summary>
        [Required, StringLength(2)]
        public string m_CylinderZone {
            get; set;
        }

        [NoDefault]
        public Int32 m_CylinderSector {
            get; set;
        }
     }

    [Table("TInkDensity")]
    public class Ctw_InkDensity {
        /// <summary>
        /// The composite key is film code, version, ink screw id, so each screw holds one density
        /// value for each version of a film code.
        /// </summary>
        [Key(Order = 1), Required, StringLength(32)]
        public string m_FilmCode {
            get; set;
        }

        [Key(Order = 2), NoDefault]
        public Int32 m_Version {
            get; set;
        }

        [Key(Order = 3), NoDefault]
        public Int32 m_InkScrewID {
            get; set;
        }

        [NoDefault]
        public Int32 m_DensityValue {
            get; set;
        }

        [DefaultValue("CURRENT_TIMESTAMP")]
        public DateTime m_Timestamp {
            get; set;
        }
    }

    

    [Table("TPlate")]
    public class Ctw_Plate {
        [Key]
        public int m_ID {
            get; set;
        }

        /// <summary>
        /// Film code and plate number together form a unique index, the same pair Ctw_PlateLocation
        /// uses in its key alongside the run id.
        /// </summary>
        [StringLength(32), Index("FilmCode", 1, is_unique=true), Required]
        public string m_FilmCode {
            get; set;
        }

        [NoDefault, Index("FilmCode", 2, is_unique=true)]
        public Int32 m_PlateNumber {
            get; set;
        }

        public Int32? m_Format {
            get; set;
        }
    }

    [Table("TPageData")]
    public class Ctw_PageData {
        [NoDefault, Key(Order=1)]
        public Int32 m_TPage_ID {
            get; set;
        }

        [NoDefault, Key(Order=2)]
        public Int32 m_Version {
            get; set;
        }

        /// <summary>
        /// Auto-incremented within the key, so each new row for the same page and version gets a
        /// new log value and earlier rows stay in place.
        /// </summary>
        [Key(Order=3, AutoIncrement=true)]
        public Int32 m_Log {
            get; set;
        }

        [NoDefault]
        public Int32 m_Status {
            get; set;
        }

        [StringLength(255)]
        public string m_Message {
            get; set;
        }

        /// <summary>
        /// Nullable ids whose names match the m_ID of Ctw_DataInfo and Ctw_DataImage; no foreign
        /// key is declared, so a log row may carry neither.
        /// </summary>
        public Int32? m_TDataInfo_ID {
            get; set;
        }

        public Int32? m_TDataImage_ID {
            get; set;
        }

        public Int32? m_PairingMaster_ID {
            get; set;
        }

        [DefaultValue("CURRENT_TIMESTAMP")]
        public DateTime m_Timestamp {
            get; set;
        }

        public Int32? m_TDataSource_ID {
            get; set;
        }
    }

    [Table("TSeparationData")]
    public class Ctw_SeparationData {
        [Key(Order=1), NoDefault]
        public Int32 m_TSeparation_ID {
            get; set;
        }

        [Key(Order=2), NoDefault]
        public Int32 m_Version {
            get; set;
        }

        /// <summary>
        /// An automatically incrementing log value per (TSeparation_ID, version) pair.
        /// The maximum of this value ist the most current state.
        /// </summary>
        [Key(Order=3, AutoIncrement=true)]
        public Int32 m_Log {
            get; set;
        }

        /// <summary>
        /// Non-nullable, so every log row carries a status, while the message and the data ids may
        /// be empty.
        /// </summary>
        [NoDefault]
        public Int32 m_Status {
            get; set;
        }

        [StringLength(255)]
        public string m_Message {
            get; set;
        }

        public Int32? m_TDataInfo_ID {
            get; set;
        }

        public Int32? m_TDataImage_ID {
            get; set;
        }

        public Int32? m_PairingMaster_ID {
            get; set;
        }

        [DefaultValue("CURRENT_TIMESTAMP")]
        public DateTime m_Timestamp {
            get; set;
        }

        public Int32? m_TDataSource_ID {
            get; set;
        }
    }

    [Table("TPlateData")]
    public class Ctw_PlateData {
        /// <summary>
        /// Same versioned-log layout as Ctw_PageData and Ctw_SeparationData, keyed by plate id
        /// instead.
        /// </summary>
        [NoDefault, Key(Order=1)]
        public Int32 m_TPlate_ID {
            get; set;
        }

        [NoDefault]
        [Key(Order=2)]
        public Int32 m_Version {
            get; set;
        }

        [Key(Order=3, AutoIncrement=true)]
        public Int32 m_Log {
            get; set;
        }

        [NoDefault]
        public Int32 m_Status {
            get; set;
        }

        [StringLength(255)]
        public string m_Message {
            get; set;
        }

        public Int32? m_TDataInfo_ID {
            get; set;
        }

        public Int32? m_TDataImage_ID {
            get; set;
        }

        public Int32? m_PairingMaster_ID {
            get; set;
        }

        [DefaultValue("CURRENT_TIMESTAMP")]
        public DateTime m_Timestamp {
            get; set;
        }

        public Int32? m_TDataSource_ID {
            get; set;
        }
    }

    [Table("TDataInfo")]
    public class Ctw_DataInfo {
        [Key]
        public Int32 m_ID {
            get; set;
        }

        /// <summary>
        /// Stored as medium text, marked Required and with no default.
        /// </summary>
        [MediumText, Required, NoDefault]
        public string m_Info {
            get; set;
        }
    }

    [Table("TDataImage")]
    public class Ctw_DataImage {
        [Key]
        public Int32 m_ID {
            get; set;
        }

        [NoDefault]
        public UInt32 m_Type {
            get; set;
        }

        /// <summary>
        /// Image bytes are stored as a long blob next to the unsigned m_Type, whose values are not
        /// read anywhere in these classes.
        /// </summary>
        [LongBlob, Required]
        public byte[] m_Image {
            get; set;
        }
    }

    [Dorvotro.DB_interface.Table("TAtom")]
    public class Ctw_Atom {
        /// <summary>
        /// A UInt16 key limits ids to the range 0 to 65535.
        /// </summary>
        [Key]
        public UInt16 m_ID {
            get; set;
        }

        /// <summary>
        /// The text is unique, marked Binary, required and at most 255 characters.
        /// </summary>
        [StringLength(255)]
        [Index(is_unique=true)]
        [Binary]
        [Required]
        public string m_Text {
            get; set;
        }

        /// <summary>
        /// Defaults to CURRENT_TIMESTAMP when a row does not set it.
        /// </summary>
        [DefaultValue("CURRENT_TIMESTAMP")]
        public DateTime m_TimeRecentlyUsed {
            get; set;
        }
    }

   
}
