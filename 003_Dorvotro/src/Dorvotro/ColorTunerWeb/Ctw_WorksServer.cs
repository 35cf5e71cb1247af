/*
 * Describes a row of the TWorksServer table: one record for each server name, process id and
 * thread id. It holds nullable start, alive and stop timestamps, the last problem message and its
 * time, a service status, and working-time counters.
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
    [Table("TWorksServer")]
    public class Ctw_WorksServer
    {
        [Key(Order = 1)]
        [Required]
        [StringLength(255)]
        public string m_ServerName { get; set; }

        /// <summary>
        /// The PID and TID carry NoDefault and join the name in the composite key. Because of this,
        /// one server name can appear in several rows, one for each process and thread.
        /// </summary>
        [NoDefault]
        [Key(Order = 2)]
        public Int32 m_ServerPID { get; set; }

        [NoDefault]
        [Key(Order = 3)]
        public Int32 m_ServerTID { get; set; }

        [DefaultValue("CURRENT_TIMESTAMP")]
        public DateTime m_ModifyTime { get; set; }

        public DateTime? m_StartTimestamp { get; set; }

        public DateTime? m_AliveTimestamp { get; set; }

        public DateTime? m_StopTimestamp { get; set; }

        [StringLength(255)]
        public string m_ProblemMessage { get; set; }

        public DateTime? m_ProblemTimestamp { get; set; }

        public Db_works_server_status m_ServiceStatus { get; set; }

        public DateTime? m_WorkStartTimestamp { get; set; }

        public DateTime? m_WorkStopTimestamp { get; set; }

        public DateTime? m_WorkingSecondsSince { get; set; }

        /// <summary>
        /// These are unsigned 32-bit counters, so they cannot hold negative values.
        /// </summary>
        public UInt32 m_WorkingSeconds { get; set; }

        public UInt32 m_WorkingCount { get; set; }

        [StringLength(255)]
        public string m_UserAccount { get; set; }

        [StringLength(255)]
        public string m_ServerVersion { get; set; }

        /// <summary>
        /// This is the only required string outside the key.
        /// </summary>
        [StringLength(255)]
        [Required]
        public string m_TaskReleaseHost { get; set; }
    }
}
