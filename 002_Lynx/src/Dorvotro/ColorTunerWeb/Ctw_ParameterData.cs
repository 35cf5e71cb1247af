/*
 * Maps table TParameterData, storing parameter values under a six-part composite key of object,
 * kind, parameter name, version, log number and data index.
 */
using System;
using Dorvotro.DB_interface;

/// <summary>
/// Table TParameterData.
/// </summary>
namespace Dorvotro.ColorTunerWeb {
  [Table("TParameterData")]
  public class Ctw_ParameterData {
    // Acess methods for DB attributes

    [Key( Order = 1 )]
    public int       m_Object_ID           { get; set; }
    [NoDefault]
    [Key( Order = 2 )]
    public int       m_Kind                { get; set; }
    [NoDefault]
    [Key( Order = 3 )]
    public int       m_TParameterName_ID   { get; set; }
    [NoDefault]
    [Key( Order = 4 )]
    public int       m_Version             { get; set; }
    /// <summary>
    /// The only auto-increment part of the key, and the only key part with its own index, LogIndex.
    /// </summary>
    [Key(Order = 5, AutoIncrement = true)]
    [Index("LogIndex", -1)]
    public int       m_Log                 { get; set; }
    [Key( Order = 6 )]
    public int       m_DataIndex           { get; set; }
    [Text]
    [Required]
    public string    m_Value               { get; set; }
    /// <summary>
    /// This and m_TDataSource_ID are nullable IDs declared without ForeignKey attributes.
    /// </summary>
    public int?      m_PairingMaster_ID    { get; set; }
    [DefaultValue("CURRENT_TIMESTAMP")]
    public DateTime  m_Timestamp           { get; set; }
    public int?      m_TDataSource_ID      { get; set; }
  }
}
