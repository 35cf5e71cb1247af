/*
 * Keeps one process-wide database context and helpers that format values for query text. init_db
 * must run first: it creates the shared context once and, on later calls, only swaps its ODBC
 * connection string. is_db_open checks that a connection can be obtained right now. The quoting
 * helpers turn strings, wildcard patterns and DateTime values into text for queries, and
 * Ctw_db_context exposes one typed set per entity for that shared context.
 */
using System;
using System.Linq;
using System.Text;
using Dorvotro.ColorTunerWeb;
using Dorvotro.Certification;
using Dorvotro.DB_interface;
using System.Data.Odbc;
using Dorvotro;

namespace MelnoRel.net
{
    public class DB
    {
        /// <summary>
        /// Shared by every caller; stays null until init_db runs, which is_db_open reports as an
        /// error.
        /// </summary>
        public static Ctw_db_context g_db_context = null;
        private static readonly object s_db_init_lock = new object();


        /// <summary>
        /// The lock lets only one of several concurrent first calls build the context; later calls
        /// keep the same instance and change only its connection string.
        /// </summary>
        public static void init_db(string p_connection_string)
        {
            lock (s_db_init_lock)
            {
                if (g_db_context == null)
                    g_db_context = new Ctw_db_context(p_connection_string);
                else
                    g_db_context.m_odbc_connection_string = p_connection_string;
            }
        }

        /// <summary>
        /// Borrows a persistent connection and hands it straight back, so the check holds no
        /// connection open; on failure the message comes from get_persistent_connection.
        /// </summary>
        public static bool is_db_open(out string p_error_msg)
        {
            if (g_db_context == null)
            {
                p_error_msg = "DB.init_db was not called.";
                return false;
            }

            OdbcConnection l_db_connection = Odbc_intf.get_persistent_connection(g_db_context.m_odbc_connection_string, out p_error_msg);
            if (l_db_connection == null)
                return false;
            else
                Odbc_intf.return_persistent_connection(l_db_connection);

            return true;
        }

        /// <summary>
        /// Wraps whatever Lynx_odbc_intf_base.Quote returns in double quotes.
        /// </summary>
        public static string db_quote(string p_string)
        {
            return "\"" + Lynx_odbc_intf_base.Quote(p_string) + "\"";
        }

        /// <summary>
        /// Converts a user wildcard pattern (* and ?) into LIKE syntax; the result is not enclosed
        /// in quotes, and a null argument throws at the Length read.
        /// </summary>
        public static string db_quote_for_like(string p_like_string)
        {
            StringBuilder l_sb = new StringBuilder();
            // The first pass collapses each run of '*' into one, so "a***b" becomes "a*b" before
            // translation.
            for (int i = 0; i < p_like_string.Length; i++)
            {
                char l_char = p_like_string[i];

                if (l_char == '*' && i != 0 && p_like_string[i - 1] == '*')
                    continue;

                l_sb.Append(l_char);
            }

            p_like_string = l_sb.ToString();
            l_sb.Clear();

            // The second pass backslash-escapes literal %, _ and \, then maps * to % and ? to _;
            // for example "ab_c*?" becomes "ab\_c%_".
            for (int i = 0; i < p_like_string.Length; i++)
            {
                char l_char = p_like_string[i];

                // The escape branch appends the backslash and then falls through to append the
                // original character, so the character is kept after its escape.
                if (l_char == '%' || l_char == '_' || l_char == '\\')
                {
                    l_sb.Append('\\');
                }
                else if (l_char == '*')
                {
                    l_char = '%';
                }
                else if (l_char == '?')
                {
                    l_char = '_';
                }

                l_sb.Append(l_char);
            }

            return l_sb.ToString();
        }

        public static string db_quote_datetime(DateTime p_date_time)
        {
            // Every separator is a quoted literal, so the current culture cannot change the date
            // or time separators; the result is a double-quoted ISO-style timestamp with six
            // fractional digits and no time-zone offset.
            return p_date_time.ToString(@"'""'yyyy'-'MM'-'dd'T'HH':'mm':'ss'.'ffffff'""'");
        }

    }

    /// <summary>
    /// Database context with one Dorvotro_db_set property per entity type, built on the ODBC
    /// connection string given to init_db.
    /// </summary>
    public class Ctw_db_context : Dorvotro_db_context
    {
        /// <summary>
        /// Passes null as the first base-constructor argument and the ODBC connection string as the
        /// second.
        /// </summary>
        public Ctw_db_context(string p_odbc_connection_string) : base(null, p_odbc_connection_string) { }

        public Dorvotro_db_set<Ctw_User> Users { get; set; }
        public Dorvotro_db_set<Ctw_Printer> Printers { get; set; }
        public Dorvotro_db_set<Ctw_WorkflowNode> WorkflowNodes { get; set; }
        public Dorvotro_db_set<Ctw_WorkflowType> WorkflowTypes { get; set; }
        public Dorvotro_db_set<Ctw_JobTask> JobTasks { get; set; }
        public Dorvotro_db_set<NJM_Job> Jobs { get; set; }
        public Dorvotro_db_set<Ctw_CustomParameter> CustomParameters { get; set; }
        public Dorvotro_db_set<Ctw_UserGroupMembership> UserGroupMemberships { get; set; }
        public Dorvotro_db_set<Ctw_ParameterName> ParameterNames { get; set; }
        public Dorvotro_db_set<Ctw_ParameterData> ParameterDatas { get; set; }
        public Dorvotro_db_set<Ctw_Edition> Editions { get; set; }
        public Dorvotro_db_set<Ctw_JobTimer> JobTimers { get; set; }
        public Dorvotro_db_set<Ctw_File> Files { get; set; }
        public Dorvotro_db_set<Ctw_FilePreview> FilePreviews { get; set; }
        public Dorvotro_db_set<Ctw_JobFlags> JobFlags { get; set; }
        public Dorvotro_db_set<Ctw_FileAttribType> FileAttribTypes { get; set; }
        public Dorvotro_db_set<Ctw_FileAttribData> FileAttribDatas { get; set; }
        public Dorvotro_db_set<Ctw_FileColorSeparation> FileColorSeparations { get; set; }
        public Dorvotro_db_set<Ctw_ActionLog> ActionLogs { get; set; }
        public Dorvotro_db_set<Ctw_JobFiles> JobFiles { get; set; }
        public Dorvotro_db_set<Ctw_PublicationDate> PublicationDates { get; set; }
        public Dorvotro_db_set<Ctw_Newspaper> Newspapers { get; set; }
        public Dorvotro_db_set<Ctw_Page> Pages { get; set; }
        public Dorvotro_db_set<Ctw_PageData> PageDatas { get; set; }
        public Dorvotro_db_set<Ctw_UserGroup> UserGroups { get; set; }
        public Dorvotro_db_set<Ctw_Separation> Separation { get; set; }
        public Dorvotro_db_set<Ctw_SeparationData> SeparationData { get; set; }
        public Dorvotro_db_set<Ctw_Plate> Plate { get; set; }
        public Dorvotro_db_set<Ctw_PlateData> PlateData { get; set; }
        public Dorvotro_db_set<Ctw_ModificationLog> ModificationLog { get; set; }
        public Dorvotro_db_set<Ctw_WorksServer> WorksServers { get; set; }
        public Dorvotro_db_set<Ctw_JobStatusCmd> JobStatusCmds { get; set; }
        public Dorvotro_db_set<Ctw_WorkflowPath> WorkflowPaths { get; set; }
        public Dorvotro_db_set<Ctw_Application> Applications { get; set; }
        public Dorvotro_db_set<Ctw_ApplParameter> ApplParameters { get; set; }
        public Dorvotro_db_set<Ctw_ParameterType> ParameterTypes { get; set; }
        public Dorvotro_db_set<NDLG_CPMeasurement> Measurements { get; set; }
        public Dorvotro_db_set<NDLG_CPPrintObject> PrintObjects { get; set; }
        public Dorvotro_db_set<NDLG_CPMeasurePatchField> PrintObjectPatches { get; set; }
        public Dorvotro_db_set<NDLG_CPMeasureValue> MeasuredValues { get; set; }
    }
}
