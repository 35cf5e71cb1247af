/*
 * Describes a row of the TFileAttribData table: one text value for each file, page and attribute
 * type. The three fields form the composite key, in the order the Key attributes give.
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
/// Форматная модель Атрибутов файла и страницы файла
/// </summary>
    [Table("TFileAttribData")]
    public class Ctw_FileAttribData
    {
        /// <summary>
        /// Links to TFile.ID through constraint C2, and both of its referential actions are
        /// cascade.
        /// </summary>
        [NoDefault]
        [Key(Order = 1)]
        [ForeignKey("C2", Fk_constraint.k_cascade, Fk_constraint.k_cascade, column = "ID", table = "TFile")]
        public uint m_FileID { get; set; }

        [Key(Order = 2)]
        public int m_Page { get; set; }

        /// <summary>
        /// Constraint C3 to TFileAttribType.ID sets one action to cascade and the other to
        /// restrict.
        /// </summary>
        [NoDefault]
        [Key(Order = 3)]
        [ForeignKey("C3", Fk_constraint.k_cascade, Fk_constraint.k_restrict, column = "ID", table = "TFileAttribType")]
        public int m_TypeID { get; set; }

        [DefaultValue("CURRENT_TIMESTAMP")]
        public DateTime m_ModifyTime { get; set; }

        [Required]
        [Text]
        public String m_Value { get; set; }
    }
}
