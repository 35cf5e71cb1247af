/*
 * Describes a row of the TFileColorSeparation table: one separation for a page of a file. It is
 * keyed by file, page and separation name, and it holds a required visual string of at most 255
 * characters.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using Dorvotro;
using Dorvotro.DB_interface;
using Dorvotro.ColorTunerWeb;

namespace Dorvotro.ColorTunerWeb
{
    /// <summary>
    /// Форматная модель сущности Цветоделение файла и страницы файла
    /// </summary>
    [Table("TFileColorSeparation")]
    public class Ctw_FileColorSeparation
    {
        /// <summary>
        /// Constraint C4 to TFile.ID sets both actions to cascade, the same as C2 in the attribute
        /// table.
        /// </summary>
        [NoDefault]
        [Key(Order = 1)]
        [ForeignKey("C4", Fk_constraint.k_cascade, Fk_constraint.k_cascade, column = "ID", table = "TFile")]
        public uint m_FileID { get; set; }

        [Key(Order = 2)]
        public int m_Page { get; set; }

        /// <summary>
        /// This field is part of the key, so each page of a file can have a given name only once.
        /// </summary>
        [Required]
        [Key(Order = 3)]
        [StringLength(255)]
        public String m_SeparationName { get; set; }

        [Required]
        [StringLength(255)]
        public String m_SeparationVisual { get; set; }

        [DefaultValue("CURRENT_TIMESTAMP")]
        public DateTime m_ModifyTime { get; set; }
    }
}
