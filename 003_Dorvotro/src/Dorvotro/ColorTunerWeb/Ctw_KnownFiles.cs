/*
 * Describes a row of the TKnownFiles table: a named file of some kind, keyed by kind and name. It
 * holds an indexed location, a host, a description, optional owner and access privilege ids, and
 * expiry data.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;


using Dorvotro;
using Dorvotro.DB_interface;

namespace Dorvotro.ColorTunerWeb
{
    [Table("TKnownFiles")]
    public class Ctw_KnownFiles
    {
        /// <summary>
        /// The kind is limited to 78 characters, which is shorter than the other key strings.
        /// </summary>
        [Key(Order = 1)]
        [Required]
        [StringLength(78)]
        public string m_Kind { get; set; }

        [Key(Order = 2)]
        [StringLength(255)]
        [Required]
        public string m_Name { get; set; }

        [StringLength(255)]
        [Required]
        [Index]
        public string m_Location { get; set; }

        [Required]
        [StringLength(255)]
        public string m_HostName { get; set; }

        [DefaultValue("CURRENT_TIMESTAMP")]
        public DateTime m_ModifyTime { get; set; }

        /// <summary>
        /// This field is nullable, so a row can exist with no expiry time.
        /// </summary>
        public DateTime? m_ExpiryTime { get; set; }

        /// <summary>
        /// The default of 86400 seconds equals one day.
        /// </summary>
        [DefaultValue("86400")]
        public UInt32 m_ExpiryIntervalSeconds { get; set; }

        public Int32? m_OwnerUserID { get; set; }

        public Int32? m_AccessPrivID { get; set; }

        [Required]
        [StringLength(255)]
        public string m_Description { get; set; }
    }

}
