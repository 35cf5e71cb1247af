using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using System.Diagnostics;

using Dorvotro;
using Dorvotro.DB_interface;

namespace Dorvotro.ColorTunerWeb
{
    /// <summary>
    /// One row per folder name; the watching fields record which host process holds it and when.
    /// </summary>
    [Table("THotfolder")]
    public class Ctw_Hotfolder
    {
        [StringLength(255)]
        [Required]
        [Key]
        public string m_Name { get; set; }

        [StringLength(255)]
        public string m_WatchingHost { get; set; }

        /// <summary>
        /// With m_WatchingHost, identifies the watching process; NoDefault leaves the column
        /// without a default value.
        /// </summary>
        [NoDefault]
        public Int32 m_WatchingHostPID { get; set; }

        /// <summary>
        /// Start, alive and stop stay null until the matching event is written.
        /// </summary>
        public DateTime? m_WatchStart { get; set; }

        public DateTime? m_WatchAlive { get; set; }

        public DateTime? m_WatchStop { get; set; }

        // message on any interval error in Process Watching
        [StringLength(255)]
        public string m_ProblemMessage { get; set; }

        // host of watching 
        [StringLength(255)]
        public string m_ProblemHost { get; set; }

        // timestamp of error
        public DateTime? m_ProblemTimestamp { get; set; }

        // allowed host names (host,host,...) watching for folder or * (other nonwatching enabled only) or empty (disabled for all)
        [StringLength(255)]
        public string m_AllowWatchingHosts { get; set; }

        public Db_hotfolder_options m_Options { get; set; }
    }
}
