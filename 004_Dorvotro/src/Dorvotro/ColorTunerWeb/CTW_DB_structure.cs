/*
 * Declares row classes for database tables. Each class names its table through a Table attribute,
 * and each property is a column marked with key, index, length, required and default attributes
 * from DB_interface. The classes hold no logic. They relate to one another only through integer
 * properties whose names repeat another table's name plus _ID, such as m_TPage_ID. Several tables
 * use multi-part keys ordered by Key(Order=...), and the page, separation and plate history tables
 * share one layout: parent ID, version and auto-incremented log number.
 */
using System;

namespace Dorvotro.ColorTunerWeb {
  ////////////////////////////////////////////////////////////////////////////////

  //--- Page ---

  [Dorvotro.DB_interface.Table("TPage")]
  public  class Ctw_Page {

    /// <summary>
    /// Single-column key of TPage, which other tables reference through properties named
    /// m_TPage_ID.
    /// </summary>
    [DB_interface.Key]
    public  int      m_ID                 { get; set; }

    /// <summary>
    /// Position 1 of the index named "TEdition_ID". m_Pagination fills position 2, and both carry
    /// is_unique, so the edition and pagination pair is indexed together rather than either column
    /// alone.
    /// </summary>
    [DB_interface.Index("TEdition_ID",1,is_unique=true)]
    [DB_interface.NoDefault]
    public  int      m_TEdition_ID        { get; set; }

    /// <summary>
    /// Required and limited to 255 characters, since it forms part of the edition index.
    /// </summary>
    [DB_interface.StringLength( 255 )]
    [DB_interface.Required]
    [DB_interface.Index("TEdition_ID",2,is_unique=true)]    
    public  string   m_Pagination         { get; set; }

    /// <summary>
    /// Marked NoDefault and not nullable, unlike the nullable m_Format of separations and plates.
    /// </summary>
    [DB_interface.NoDefault]
    public  int      m_Format             { get; set; }
    /// <summary>
    /// Nullable, so a page row can exist before a physical page number is known.
    /// </summary>
    public  int?     m_PhysicalPageNumber { get; set; }

    [DB_interface.StringLength( 128 )]
    public  string   m_Resort             { get; set; }
    public  int?     m_BookNumber         { get; set; }

    [DB_interface.StringLength( 255 )]
    public  string   m_Comment            { get; set; }

    /// <summary>
    /// Nullable reference to a data source. The same column appears on productions and on all three
    /// history tables.
    /// </summary>
    public  int?     m_TDataSource_ID     { get; set; }

    }

  ////////////////////////////////////////////////////////////////////////////////

  //--- Separation ---

  [Dorvotro.DB_interface.Table("TSeparation")]
  public  class Ctw_Separation {

    [DB_interface.Key]
    public  int      m_ID               { get; set; }

    /// <summary>
    /// Position 1 of the "TPage_ID" index, marked unique. The column at position 2 carries no
    /// is_unique flag.
    /// </summary>
    [DB_interface.NoDefault]
    [DB_interface.Index("TPage_ID",1,is_unique=true)]
    public  int      m_TPage_ID         { get; set; }

    [DB_interface.StringLength( 255 )]
    [DB_interface.Required]
    [DB_interface.Index("TPage_ID",2)]
    public  string   m_PrintColorName   { get; set; }

    /// <summary>
    /// The default is given explicitly as null, while m_PrintColorName beside it is Required.
    /// </summary>
    [DB_interface.StringLength( 255 )]
    [DB_interface.DefaultValue(null)]
    public  string   m_LayoutColorName  { get; set; }

    /// <summary>
    /// The 32-character limit matches the film code columns of TPlate, TPlateLocation and
    /// TInkDensity.
    /// </summary>
    [DB_interface.StringLength( 32 )]
    public  string   m_FilmCode         { get; set; }
    public  int?     m_Format           { get; set; }

    [DB_interface.StringLength( 255 )]
    public  string   m_Comment          { get; set; }

    }

  ////////////////////////////////////////////////////////////////////////////////

  //--- Production ---

  [Dorvotro.DB_interface.Table("TProduction")]
  public  class Ctw_Production {

    [DB_interface.Key]
    public  int     m_ID             { get; set; }

    /// <summary>
    /// Together with m_PressName at position 2, forms the unique "TEdition_ID" index of
    /// productions.
    /// </summary>
    [DB_interface.NoDefault]
    [DB_interface.Index("TEdition_ID",1,is_unique=true)]
    public  int     m_TEdition_ID    { get; set; }

    [DB_interface.StringLength( 64 )]
    [DB_interface.Required]
    [DB_interface.Index("TEdition_ID",2,is_unique=true)]
    public  string  m_PressName      { get; set; }

    public  int?    m_TDataSource_ID { get; set; }

    }

  ////////////////////////////////////////////////////////////////////////////////

  //--- ProductionRun ---

  [Dorvotro.DB_interface.Table("TProductionRun")]
  public  class Ctw_ProductionRun {

    [DB_interface.Key]
    public  int       m_ID                  { get; set; }

    /// <summary>
    /// Links a run to its production. It is not part of any declared index.
    /// </summary>
    [DB_interface.NoDefault]
    public  int       m_TProduction_ID      { get; set; }

    /// <summary>
    /// Carries both a Timestamp marker and the SQL default CURRENT_TIMESTAMP, so inserts without a
    /// value take the database time.
    /// </summary>
    [DB_interface.Timestamp]
    [DB_interface.DefaultValue("CURRENT_TIMESTAMP")]
    public  DateTime  m_EstimatePresetTime  { get; set; }
    public  int?      m_Status              { get; set; }

    }

  ////////////////////////////////////////////////////////////////////////////////

  //--- PlateLocation ---

  [Dorvotro.DB_interface.Table("TPlateLocation")]
  public  class Ctw_PlateLocation {

    /// <summary>
    /// The key order (run, film code, plate number) differs from the "FilmcodeIndex" order (film
    /// code, plate number, run). For example, a lookup by film code "A1" and plate 3 fits the
    /// index, and the run narrows the result last.
    /// </summary>
    [DB_interface.Key(Order=1)]
    [DB_interface.Index("FilmcodeIndex",3,is_unique=true)]
    [DB_interface.NoDefault]
    public  int      m_TProductionRun_ID    { get; set; }

    [DB_interface.Key(Order=2)]
    [DB_interface.Index("FilmcodeIndex",1,is_unique=true)]
    [DB_interface.StringLength( 32 )]
    [DB_interface.Required]
    public  string   m_FilmCode             { get; set; }

    [DB_interface.Key(Order=3)]
    [DB_interface.Index("FilmcodeIndex",2,is_unique=true)]
    [DB_interface.NoDefault]
    public  int      m_PlateNumber          { get; set; }

    [DB_interface.StringLength( 32 )]
    [DB_interface.Required]
    public  string   m_CylinderName         { get; set; }

    /// <summary>
    /// Limited to two characters and required.
    /// </summary>
    [DB_interface.StringLength( 2 )]
    [DB_interface.Required]
    public  string   m_CylinderZone         { get; set; }

    /// <summary>
    /// Required integer with no default, placed next to the cylinder name and zone.
    /// </summary>
    [DB_interface.NoDefault]
    public  int      m_CylinderSector       { get; set; }

    }

  ////////////////////////////////////////////////////////////////////////////////

  //--- TInkDensity ---

  [Dorvotro.DB_interface.Table("TInkDensity")]
  public  class Ctw_InkDensity {

    /// <summary>
    /// Key order is film code, version, ink screw. Each film code and version therefore holds at
    /// most one density row per screw.
    /// </summary>
    [DB_interface.Key(Order=1)]
    [DB_interface.StringLength( 32 )]
    [DB_interface.Required]
    public  string    m_FilmCode           { get; set; }

    [DB_interface.Key(Order=2)]
    [DB_interface.NoDefault]
    public  int       m_Version            { get; set; }

    [DB_interface.Key(Order=3)]
    [DB_interface.NoDefault]
    public  int       m_InkScrewID         { get; set; }

    [DB_interface.NoDefault]
    public  int       m_DensityValue       { get; set; }

    /// <summary>
    /// Filled with the database time when no value is supplied.
    /// </summary>
    [DB_interface.DefaultValue("CURRENT_TIMESTAMP")]
    public  DateTime  m_Timestamp          { get; set; }

    }
  ////////////////////////////////////////////////////////////////////////////////

  //--- Plate ---

  [Dorvotro.DB_interface.Table("TPlate")]
  public  class Ctw_Plate {

    [DB_interface.Key]
    public  int      m_ID           { get; set; }

    /// <summary>
    /// Shares the unique "FilmCode" index with m_PlateNumber at position 2, matching the film code
    /// and plate number pair in TPlateLocation.
    /// </summary>
    [DB_interface.Index("FilmCode",1,is_unique=true)]
    [DB_interface.Required]
    [DB_interface.StringLength( 32 )]
    public  string   m_FilmCode     { get; set; }

    [DB_interface.NoDefault]
    [DB_interface.Index("FilmCode",2,is_unique=true)]
    public  int      m_PlateNumber  { get; set; }
    public  int?     m_Format       { get; set; }

    }

  ////////////////////////////////////////////////////////////////////////////////

  //--- PageData ---

  [Dorvotro.DB_interface.Table("TPageData")]
  public  class Ctw_PageData {

    [DB_interface.Key(Order=1)]
    [DB_interface.NoDefault]
    public  int       m_TPage_ID          { get; set; }

    [DB_interface.Key(Order=2)]
    [DB_interface.NoDefault]
    public  int       m_Version           { get; set; }

    /// <summary>
    /// The third key part is flagged AutoIncrement, so repeated entries for one page and version
    /// differ only by log. For example, (page 5, version 2) can hold logs 1 and 2.
    /// </summary>
    [DB_interface.Key(Order=3,AutoIncrement=true)]
    public  int       m_Log               { get; set; }

    /// <summary>
    /// Required status code, stored with a free-text message of up to 255 characters.
    /// </summary>
    [DB_interface.NoDefault]
    public  int       m_Status            { get; set; }

    [DB_interface.StringLength( 255 )]
    public  string    m_Message           { get; set; }
    /// <summary>
    /// Optional links to TDataInfo and an image table; either may stay null.
    /// </summary>
    public  int?      m_TDataInfo_ID      { get; set; }
    public  int?      m_TDataImage_ID     { get; set; }

    /// <summary>
    /// Nullable ID. No index or key attribute ties it to another table.
    /// </summary>
    public  int?      m_PairingMaster_ID  { get; set; }

    [DB_interface.DefaultValue("CURRENT_TIMESTAMP")]
    public  DateTime  m_Timestamp         { get; set; }
    public  int?      m_TDataSource_ID    { get; set; }

    }

  ////////////////////////////////////////////////////////////////////////////////

  //--- SeparationData ---

  [Dorvotro.DB_interface.Table("TSeparationData")]
  public  class Ctw_SeparationData {

    /// <summary>
    /// Same layout as TPageData, keyed by separation instead of page.
    /// </summary>
    [DB_interface.Key(Order=1)]
    [DB_interface.NoDefault]
    public  int       m_TSeparation_ID    { get; set; }

    [DB_interface.Key(Order=2)]
    [DB_interface.NoDefault]
    public  int       m_Version           { get; set; }

    [DB_interface.Key(Order=3,AutoIncrement=true)]
    public  int       m_Log               { get; set; }

    [DB_interface.NoDefault]
    public  int       m_Status            { get; set; }

    [DB_interface.StringLength( 255 )]
    public  string    m_Message           { get; set; }
    public  int?      m_TDataInfo_ID      { get; set; }
    public  int?      m_TDataImage_ID     { get; set; }

    public  int?      m_PairingMaster_ID  { get; set; }

    [DB_interface.DefaultValue("CURRENT_TIMESTAMP")]
    public  DateTime  m_Timestamp         { get; set; }
    public  int?      m_TDataSource_ID    { get; set; }

    }

  ////////////////////////////////////////////////////////////////////////////////

  //--- PlateData ---

  [Dorvotro.DB_interface.Table("TPlateData")]
  public  class Ctw_PlateData {

    /// <summary>
    /// Same layout again, keyed by plate, with version and auto-incremented log completing the key.
    /// </summary>
    [DB_interface.Key(Order=1)]
    [DB_interface.NoDefault]
    public  int       m_TPlate_ID         { get; set; }

    [DB_interface.Key(Order=2)]
    [DB_interface.NoDefault]
    public  int       m_Version           { get; set; }

    [DB_interface.Key(Order=3,AutoIncrement=true)]
    public  int       m_Log               { get; set; }

    [DB_interface.NoDefault]
    public  int       m_Status            { get; set; }

    [DB_interface.StringLength( 255 )]
    public  string    m_Message           { get; set; }
    public  int?      m_TDataInfo_ID      { get; set; }
    public  int?      m_TDataImage_ID     { get; set; }

    public  int?      m_PairingMaster_ID  { get; set; }

    [DB_interface.DefaultValue("CURRENT_TIMESTAMP")]
    public  DateTime  m_Timestamp         { get; set; }
    public  int?      m_TDataSource_ID    { get; set; }

    }

  ////////////////////////////////////////////////////////////////////////////////

  //--- DataInfo ---

  [Dorvotro.DB_interface.Table("TDataInfo")]
  public  class Ctw_DataInfo {

    [DB_interface.Key]
    public  int     m_ID   { get; set; }

    /// <summary>
    /// Stored as MediumText, Required and without default, so every info row must carry its text on
    /// insert.
    /// </summary>
    [DB_interface.MediumText]
    [DB_interface.Required]
    [DB_interface.NoDefault]
    public  string  m_Info { get; set; }

    }

  ////////////////////////////////////////////////////////////////////////////////

  }
