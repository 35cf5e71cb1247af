/*
 * Maps table TParameterName, the definition of each parameter: kind, name, type, options, default
 * value, description, read and write access modes, display order, modify condition and help text.
 * The unique index Kind pairs m_Kind with m_Name, so a name occurs once per kind.
 */
using System;
using Dorvotro.DB_interface;

/// <summary>
/// Table TParameterName.
/// </summary>
namespace Dorvotro.ColorTunerWeb {
  [Table("TParameterName")]
  public class Ctw_ParameterName {
    // Acess methods for DB attributes

    [Key]
    public int      m_ID                     { get; set; }
    [Index("Kind", 1, is_unique = true)]
    [NoDefault]
    public int      m_Kind                   { get; set; }
    [Index("Kind", 2)]
    [Required]
    [StringLength(255)]
    public string   m_Name                   { get; set; }
    /// <summary>
    /// Held as a plain int with no ForeignKey attribute; the key of TParameterType also includes
    /// m_AttributeType.
    /// </summary>
    public int      m_TParameterType_ID      { get; set; }
    public uint     m_Options                { get; set; }
    [Text]
    [Required]
    public string   m_DefaultValue           { get; set; }
    [StringLength(255)]
    public string   m_Description            { get; set; }
    [DefaultValue("3")]
    public sbyte    m_AccessModeRead         { get; set; }
    [DefaultValue("3")]
    public sbyte    m_AccessModeWrite        { get; set; }
    public float    m_OrderOfPresentation    { get; set; }
    [StringLength(255)]
    public string   m_AllowModCondition      { get; set; }
    [Text]
    [Required]
    public string   m_HelpText               { get; set; }
  }
}
