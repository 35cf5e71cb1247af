/*
 * Maps table TParameterType, keyed by an auto-incremented ID together with an attribute type.
 */
using Dorvotro.DB_interface;

/// <summary>
/// Table TParameterType.
/// </summary>
namespace Dorvotro.ColorTunerWeb {
  [Table("TParameterType")]
  public class Ctw_ParameterType {
    // Acess methods for DB attributes

    [Key( Order = 1, AutoIncrement = true )]
    public int      m_ID                  { get; set; }
    [Key( Order = 2 )]
    [NoDefault]
    public int      m_AttributeType       { get; set; }
    /// <summary>
    /// Text without a length limit, while the two strings below hold at most 255 characters.
    /// </summary>
    [Text]
    [Required]
    public string   m_Value               { get; set; }
    [StringLength(255)]
    [Required]
    public string   m_Description         { get; set; }
    /// <summary>
    /// The only optional column; the embedded browse info below is still required.
    /// </summary>
    public int?     m_EmbeddedScalarType  { get; set; }
    [StringLength(255)]
    [Required]
    public string   m_EmbeddedBrowseInfo  { get; set; }
  }
}
