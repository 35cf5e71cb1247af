using System;
using System.IO;
using System.Text;
using System.Runtime.CompilerServices; // for attribute [CallerMemberName]

#pragma warning disable 162, 219

namespace Zentetec
{
    public class Lynx
    {
        /// <summary>
        /// The first call creates the shared context. Later calls only swap its connection string,
        /// so anything already holding g_db_context keeps the same object.
        /// </summary>
        public static void set_database_dsn(String p_odbc_connection_string)
        {
            g_conn_string = p_odbc_connection_string;
            if (g_db_context == null)
                g_db_context = new Lynx_db_context(g_conn_string);
            else
                g_db_context.m_odbc_connection_string = p_odbc_connection_string;
        }

        private static String g_conn_string = "DSN=DORVOTRO Lynx";
        public static Lynx_db_context g_db_context = null;

        public class Lynx_db_context : Dorvotro.DB_interface.Dorvotro_db_context
        {
            public Lynx_db_context(String p_odbc_connection_string)
                : base(null, p_odbc_connection_string)
            {
            }
            public Dorvotro.DB_interface.Dorvotro_db_set<global::Lynx.NDLG_SystemParameter> SystemParameters { get; set; }
        }

        public const int k_DLG_ERR_DB = 134344706;

        // log rotation
        private static DateTime g_last_rotation = DateTime.UtcNow;
        private static TimeSpan k_log_rotation_time = TimeSpan.FromDays(30);
        private static TimeSpan k_log_deletion_time = TimeSpan.FromDays(90);

        private static String s_error_log_filename = null;
        /// <summary>
        /// WARN_ALL is -1, so every bit is set: all warning switches start enabled, including the
        /// debugger break in trigger_error_.
        /// </summary>
        private static int WARN_ENABLED = WARN_ALL;

        // Settings for the error and warning handling system
        private static int s_error_report_level = 0;
        /// <summary>
        /// By default every severity is logged to file, while nothing is echoed to the console
        /// because the report level starts at 0.
        /// </summary>
        private static int s_error_log_level = WARN_ALL;

        private const int E_ERROR = 1;
        private const int E_NOTICE = 8;
        private const int E_USER_ERROR = 256;
        private const int E_USER_WARNING = 512;
        private const int E_USER_NOTICE = 1024;
        private const int WARN_ALL = -1;
        private const int WARN_TRIGGER_ERROR = 2;

        // Set the filename where all logs and errors should be written. If this is null, no error log entries will be written
        public static void set_log_file_location(String p_log_file_name)
        {
            s_error_log_filename = p_log_file_name;
        }

        public static String get_log_file_location()
        {
            return s_error_log_filename;
        }

        /* Error log levels (severitiess) to be written. To set these, you can use bitwise or (or addition)
         * to add levesl together. 
         * Note: Currently, the values of E_ERROR etc are chosen the same as in PHP, but this isn't a requirement.
         * You can redefine the levels if you wish.
         * 
         * The following severities are currently defined:
         *   E_ERROR        For "fatal" errors, usually runtime exceptions (array-out-of-index and such)
         *   E_USER_ERROR   For errors that are "percieved" fatal during processing, e.g. bad user input or requested a function with illegal parameters
         *   E_NOTICE       For notices that user should be made aware of and should probably correct, but it won't stop the program from running (like a portion of the measurement failed)
         *   E_USER_WARNING For warnings the user should be made aware of, but program can continue running
         *   E_USER_NOTICE  For information to the user that dont't concern flaws in the operation, but that they could use
         */
        public static int set_error_log_level(int severity)
        {
            s_error_log_level = severity;
            return s_error_log_level;
        }

        public static int get_error_log_level()
        {
            return s_error_log_level;
        }

        /* Control which messages should be shown on the console. Follows the same pattern as set_error_log_level
         */
        public static int set_error_report_level(int severity)
        {
            s_error_report_level = severity;
            return s_error_report_level;
        }

        /// <summary>
        /// A missing file reports age zero, so cleanup never tries to delete it.
        /// </summary>
        private static TimeSpan file_age(String p_file_name)
        {
            FileInfo fi = new FileInfo(p_file_name);
            if (!fi.Exists)
                return TimeSpan.Zero;

            return DateTime.UtcNow - fi.CreationTimeUtc;
        }

        /// <summary>
        /// Call after choosing the log file location so the 30-day rotation clock follows the
        /// existing file rather than process start. s_error_log_filename must already be set, as
        /// FileInfo throws on null.
        /// </summary>
        public static void set_last_rotation_to_file_create_date()
        {
            FileInfo fi = new FileInfo(s_error_log_filename);
            if (!fi.Exists)
                g_last_rotation = DateTime.UtcNow;
            else
                g_last_rotation = fi.CreationTimeUtc;
        }

        // returns whether the log is due for rotation, and sets the name of the backup file
        private static bool check_rotate_logfile(String p_filename, ref String p_backup_filename)
        {
            int nExtPos;

            bool is_due = DateTime.UtcNow - g_last_rotation > k_log_rotation_time;
            if (!is_due || p_filename == null)
                return is_due;

            nExtPos = p_filename.LastIndexOf('.');
            if (nExtPos >= 0)
            {
                String strName = p_filename.Substring(0, nExtPos);
                String strExt = p_filename.Substring(nExtPos);
                p_backup_filename = strName + "_bak" + strExt;
            }
            else
                p_backup_filename = p_filename + "_bak";
            return true;
        }

        // Simple correct log file rotation function. If tere is an existing backup, it is deleted, before renaming the
        // current log as the backup log, and starting a new log file.
        private static void rotate_logfile(String p_filename)
        {
            String backup_filename = null; // "" + filename.txt + "_bak.txt"
            if (check_rotate_logfile(p_filename, ref backup_filename) && backup_filename != null)
            {
                // The clock resets before the file operations. If Delete or Move throws, no new
                // rotation is tried for another 30 days.
                g_last_rotation = DateTime.UtcNow;

                // try to remove the old logfile backup and move the current to be the latest backup
                File.Delete(backup_filename); // recall the last backup
                File.Move(p_filename, backup_filename); // the the current file become backup

                // now, create a new empty file, to write the log entries in
                StreamWriter sw = File.CreateText(p_filename);
                if (sw != null)
                {
                    sw.Close();
                    // The creation time is set explicitly because Windows can reuse the creation
                    // time of a just-renamed file with the same name (file tunnelling), which
                    // would make the new log look old.
                    File.SetCreationTimeUtc(p_filename, DateTime.UtcNow);
                }
            }
        }

        // Cleanup old logfiles in the same folder as the logfile, where the file name begins with the log filename (e.g. "errors_*.txt").
        // Routine will not delete any files, that have been created less than a given time ago (see the single const in the source).
        public static void cleanup_logfile(String p_log_filename)
        {
            String dir = Path.GetDirectoryName(p_log_filename);
            if (String.IsNullOrEmpty(dir))
                return; // do nothing if error

            String search_name = Path.GetFileNameWithoutExtension(p_log_filename);
            String strExt = Path.GetExtension(p_log_filename);
            int sep_index = search_name.IndexOf('.');

            // try to search for all files matching "search_name_*.extension"
            if (sep_index > 0)
            {
                search_name = search_name.Substring(0, sep_index + 1);
                search_name = search_name + "*" + strExt;
            }
            else
                search_name = search_name + strExt;

            String[] filenames = Directory.GetFiles(dir, search_name);
            foreach (String fn in filenames)
            {
                if (file_age(fn) > k_log_deletion_time)
                    File.Delete(fn);
            }
        }

        // Internal function to build the message. The message looks like: (P=pid T=tid) severityname: strMsg at file(line)
        private static String build_log_msg(string strMsg, int severity, String pszFilename, int nFileline)
        {
            StringBuilder strBuilder = new StringBuilder();

            // write the prefix
            if (severity != 0)
                strBuilder.AppendFormat("(P={0,-5} T={1,-5}) ", System.Diagnostics.Process.GetCurrentProcess().Id, System.AppDomain.GetCurrentThreadId());

            // write the severity and prepend the message with it
            if ((severity & E_ERROR) != 0)
                strBuilder.Append("error");
            else if ((severity & E_NOTICE) != 0)
                strBuilder.Append("notice");
            else if ((severity & E_USER_ERROR) != 0)
                strBuilder.Append("application error");
            else if ((severity & E_USER_WARNING) != 0)
                strBuilder.Append("application warning");
            else if ((severity & E_USER_NOTICE) != 0)
                strBuilder.Append("application notice");
            else if (severity != 0)
                strBuilder.Append("unknown severity");

            if (severity != 0)
                strBuilder.Append(": ");

            strBuilder.Append(strMsg);
            if (pszFilename != null)
                strBuilder.AppendFormat(" at {0}({1})", pszFilename, nFileline);
            strBuilder.Append("\n");

            return strBuilder.ToString();
        }

        /// <summary>
        /// Write failures, for example a locked file or a missing folder, are swallowed, so this
        /// always returns true. Logging never throws into the caller.
        /// </summary>
        static private bool write_log_entry(String strFilename, String strMsg, int severity, String pszFilename, int nFileline)
        {
            String strEntry;
            DateTime time = System.DateTime.Now;
            // The timestamp is local time, while rotation and ages use UTC.
            strEntry = time.ToString("[yyyy-MM-dd HH:mm:ss] ");

            strEntry += build_log_msg(strMsg, severity, pszFilename, nFileline);

            try
            {
                File.AppendAllText(strFilename, strEntry);
            }
            catch
            {
            }
            return true;
        }

        /// <summary>
        /// Returns false only for a null or empty file name. A due rotation is recorded inside the
        /// old file before the rename and in the new file after it. Either note is written at
        /// notice level, or plain when severity is 0.
        /// </summary>
        public static bool write_log(String strFilename, String strMsg, int severity, String pszFilename, int nFileline)
        {
            if (strFilename == null || strFilename.Length == 0)
                return false;

            String strBackupFilename = null;
            if (check_rotate_logfile(strFilename, ref strBackupFilename))
            {
                String strLogfileinfo = "Saving log file as \"" + strBackupFilename + "\"";
                write_log_entry(strFilename, strLogfileinfo, severity == 0 ? 0 : E_NOTICE, __FILE__(), __LINE__());
                rotate_logfile(strFilename);
                strLogfileinfo = "Saved old log file as \"" + strBackupFilename + "\"";
                write_log_entry(strFilename, strLogfileinfo, severity == 0 ? 0 : E_NOTICE, __FILE__(), __LINE__());
            }

            return write_log_entry(strFilename, strMsg, severity, pszFilename, nFileline);
        }

        ///////////////////////// The actual error and warning system ///////////////////////////

        // single point of error triggering, for use with extremely bad failures and internal exceptions
        // (that may has their origins in bad or unexpected input)
        // logs errors to the location that has been set with set_log_file_location()
        // - severity:  set a logging argument for the message. E_NOTICE, etc. or a combination of these, to set level 
        //		        call set_error_log_level(...) and set_error_report_level(...) to control where printing and logging should take place
        // - strMsg:    the actual error message text
        // - pszFilename, and nFileline 
        //              the file name and line number to write with the message.
        // The message is build up in the form: "time severity: msg at filename(linenum)\n"
        public static void trigger_error_(string strMsg, int severity, String pszFilename, int nFileline)
        {
            // With the default WARN_ENABLED of all bits, every call breaks into an attached
            // debugger. Clear WARN_TRIGGER_ERROR with ENABLE_WARNINGS to stop this.
            if ((WARN_ENABLED & WARN_TRIGGER_ERROR) != 0)
            {
                if (System.Diagnostics.Debugger.IsAttached) System.Diagnostics.Debugger.Break();
            }

            // Logging to file and console output are filtered on their own: a message reaches each
            // one only when its severity shares a bit with that level.
            if ((severity & s_error_log_level) != 0 && !String.IsNullOrEmpty(s_error_log_filename))
                write_log(s_error_log_filename, strMsg, severity, pszFilename, nFileline);

            if ((severity & s_error_report_level) != 0) // this could also be a call to stdout
            {
                String strOut = build_log_msg(strMsg, severity, pszFilename, nFileline);
                Console.Error.Write(strOut);
            }
        }

        // log to error log only, do not trigger browser error output, or break with message box
        public static void write_error_log_(string strMsg, int severity, String pszFilename, int nFileline)
        {
            if (!String.IsNullOrEmpty(s_error_log_filename))
                write_log(s_error_log_filename, strMsg, severity, pszFilename, nFileline);
        }

        // Same, but sets filename (line number automatic, no way to override line number and file in the same time)
        public static void write_error_log(string strMsg, int severity, [CallerFilePath] String pszFilename = "", [CallerLineNumber] int nFileline = 0)
        {
            if (!String.IsNullOrEmpty(s_error_log_filename))
                write_log(s_error_log_filename, strMsg, severity, Path.GetFileName(pszFilename), nFileline);
        }

        /// <summary>
        /// Returns the previous mask so the caller can put it back later.
        /// </summary>
        public static int ENABLE_WARNINGS(bool enable, int which)
        {
            int currently = WARN_ENABLED;

            if (enable)
                WARN_ENABLED |= which;
            else
                WARN_ENABLED &= ~which;
            return currently;
        }

        /// <summary>
        /// These mimic the C __LINE__/__FILE__ macros by means of caller-info attributes, filled in
        /// at the call site.
        /// </summary>
        private static int __LINE__([CallerLineNumber] int lineNumber = 0) { return lineNumber; }
        private static String __FILE__([CallerFilePath] String fileName = "") { return Path.GetFileName(fileName); }

        /// <summary>
        /// Throws on null input. The match is case-sensitive and must start at the very first
        /// character, so leading whitespace or a BOM makes it false.
        /// </summary>
        public static bool xml_is_xml_format(String p_string)
        {
            return p_string.StartsWith("<?xml", StringComparison.InvariantCulture);
        }

        // gets the first attribute value for xml node with the specified name. You can modify this function to check
        // against nokes in depth.
        public static String xml_get_attribute(string p_xml, string p_node, string p_attr)
        {
            if (String.IsNullOrEmpty(p_xml))
                return null;

            string p_error_msg;
            Dorvotro.Xml_doc doc = new Dorvotro.Xml_doc();
            if (!doc.parse_to_xml_doc(p_xml, out p_error_msg))
            {
                p_error_msg = "Parse XML parameters (" + p_attr + "): " + p_error_msg;
                write_error_log(p_error_msg, E_ERROR);
                return null;
            }

            Dorvotro.Xml_node root = doc.root;
            if (root.name != p_node)
                return null;
            return root.find_attr(p_attr);
        }

        /// <summary>
        /// Any result text from the mail call is logged as an error, and the return value of the
        /// mail call is passed back unchanged.
        /// </summary>
        public static String send_email(String p_smtp_servername, int p_smtp_serverport, String p_smtp_username, String p_smtp_password,
            String p_from_addr, String p_from_name, String p_address_to, String p_name_to, String p_address_replyto, String p_name_replyto,
            String p_address_cc, String p_name_cc, String p_subject, String p_body)
        {
            String strResult;
            String strRetval = Dorvotro.Mail.send_email(p_smtp_servername, p_smtp_serverport, p_smtp_username, p_smtp_password,
                p_from_addr, p_from_name, p_address_to, p_name_to, p_address_replyto, p_name_replyto,
                p_address_cc, p_name_cc, p_subject, p_body, out strResult, null);

            if (!String.IsNullOrEmpty(strResult))
                write_error_log(strResult, Lynx.E_ERROR);

            return strRetval;
        }

        // see get_system_parameter below for a full description with error msg return
        public static int get_system_parameter(string p_param_name, out string p_param_value, string p_param_default_value)
        {
            string error_msg;
            return get_system_parameter(p_param_name, out p_param_value, p_param_default_value, out error_msg);
        }

        /// <summary>
        /// Returns k_DLG_ERR_DB on a database error, 1 when a value or the non-null default is
        /// returned, and 0 when the entry is missing and there is no default, leaving the value
        /// null. An entry that is stored but null still returns 1.
        /// </summary>
        public static int get_system_parameter(string p_param_name, out string p_param_value, string p_param_default_value, out string p_error_msg)
        {
            p_error_msg = null;

            p_param_value = null;

            // g_db_context must have been set through set_database_dsn first, or this throws. The
            // name is passed through Quote before being placed in the WHERE text.
            global::Lynx.NDLG_SystemParameter val = g_db_context.SystemParameters.find_single("WHERE Name='" + Dorvotro.Lynx_odbc_intf_base.Quote(p_param_name) + "'", out p_error_msg);
            if (!String.IsNullOrEmpty(p_error_msg))
                return Lynx.k_DLG_ERR_DB;

            if (val != null)
                p_param_value = val.m_Value;
            else if (p_param_default_value != null)
                p_param_value = p_param_default_value;
            else
                return 0;

            return 1;
        }

        public static bool get_system_parameter_bool(string p_param_name, bool p_param_default_value)
        {
            String strError;
            global::Lynx.NDLG_SystemParameter val = g_db_context.SystemParameters.find_single("WHERE Name='" + Dorvotro.Lynx_odbc_intf_base.Quote(p_param_name) + "'", out strError);
            // Only "n", "no" and "false", in any case, read as false; any other non-empty text
            // reads as true. Empty values, a missing entry or a database error give the default.
            if (String.IsNullOrEmpty(strError) && val != null && !String.IsNullOrEmpty(val.m_Value))
            {
                String strVal = val.m_Value.ToLowerInvariant();
                if (strVal == "n" || strVal == "no" || strVal == "false")
                    return false;
                return true;
            }
            return p_param_default_value;
        }

        public static int get_system_parameter_int(string p_param_name, int p_param_default_value)
        {
            String strError;
            global::Lynx.NDLG_SystemParameter val = g_db_context.SystemParameters.find_single("WHERE Name='" + Dorvotro.Lynx_odbc_intf_base.Quote(p_param_name) + "'", out strError);
            if (String.IsNullOrEmpty(strError) && val != null)
            {
                int val_res;
                // A value that cannot be parsed, out of range or empty, falls back to the default
                // rather than failing.
                if (Int32.TryParse(val.m_Value, out val_res))
                    return val_res;
            }
            return p_param_default_value;
        }

    }
}
