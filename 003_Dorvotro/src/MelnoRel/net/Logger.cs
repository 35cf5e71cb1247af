/*
 * Appends timestamped lines, each labelled with a severity, to a log file whose path and mode are
 * set through initialize and kept in static fields shared by every caller. The public log_ methods
 * and trigger_error pick a severity and pass the message to write_log, which builds the line and
 * appends it. Mode 1 drops info messages and trigger_error calls, while log_warning and log_error
 * pass every message on.
 */
using System;
using System.IO;

namespace MelnoRel.net
{
    public class Logger
    {
        // error levels according to PHP:
        public const int E_ERROR            =    1; // fatal run-time errors
        public const int E_WARNING          =    2; // non-fatal run-time errors
        public const int E_NOTICE           =    8; // run-time notices: indicate that the script encountered something that could indicate an error, but could also happen in the normal course of running a script.
        public const int E_USER_ERROR       =  256; // user-generated error message
        public const int E_USER_WARNING     =  512; // user-generated warning message
        public const int E_USER_NOTICE      = 1024; // user-generated notice message

        /// <summary>
        /// Must run before logging: until a non-empty destination is stored, write_log discards
        /// every message. Calling it again replaces both settings for all callers.
        /// </summary>
        public static void initialize(string p_log_destination, int p_log_mode)
        {
            m_log_destination = p_log_destination;
            m_log_mode = p_log_mode;
        }

        public static void log_warning(int p_logged_on_user_id, string p_warning_msg)
        {
            write_log(p_logged_on_user_id, p_warning_msg, E_WARNING);
        }

        public static void log_info(int p_logged_on_user_id, string p_info_msg)
        {
            if (m_log_mode != 1)
            {
                write_log(p_logged_on_user_id, p_info_msg, E_NOTICE);
            }
        }

        public static void log_error(int p_logged_on_user_id, string p_error_msg)
        {
            write_log(p_logged_on_user_id, p_error_msg, E_ERROR);
        }

        /// <summary>
        /// Logs with user id 0, so the line gets no "(user ...)" part; p_severity may be any bit
        /// mask and is labelled by write_log.
        /// </summary>
        public static void trigger_error(string p_error_msg, int p_severity)
        {
            if (m_log_mode != 1)
            {
                write_log(0, p_error_msg, p_severity);
            }
        }

        private static void write_log(int p_logged_on_user_id, string p_error_msg, int p_severity)
        {
            if (string.IsNullOrEmpty(m_log_destination))
            {
                return;
            }

            try
            {
                var builder = new System.Text.StringBuilder();
                // Bits are tested in this order and only the first match gives the label, so a
                // mask of 3 (E_ERROR|E_WARNING) reads "error" and 10 (E_WARNING|E_NOTICE) reads
                // "notice". A nonzero mask with none of these bits, such as 4, gets "unknown
                // severity".
                if ((p_severity & E_ERROR) != 0)
                {
                    builder.Append("error");
                }
                else if ((p_severity & E_NOTICE) != 0)
                {
                    builder.Append("notice");
                }
                else if ((p_severity & E_WARNING) != 0)
                {
                    builder.Append("warning");
                }
                else if ((p_severity & E_USER_ERROR) != 0)
                {
                    builder.Append("application error");
                }
                else if ((p_severity & E_USER_WARNING) != 0)
                {
                    builder.Append("application warning");
                }
                else if ((p_severity & E_USER_NOTICE) != 0)
                {
                    builder.Append("application notice");
                }
                else if (p_severity != 0)
                {
                    builder.Append("unknown severity");
                }

                // Severity 0 yields no label and no separator, so the line starts with the user
                // part or the message. Example: severity E_WARNING, user 42, message "disk low"
                // gives "warning: (user 42) disk low" after the timestamp.
                if (p_severity != 0)
                {
                    builder.Append(": ");
                }
                if (p_logged_on_user_id != 0)
                {
                    builder.Append("(user " + p_logged_on_user_id + ") ");
                }
                builder.Append(p_error_msg);
                builder.Append(Environment.NewLine);
                // The file is opened, appended to and closed on each call; an exception thrown
                // here, such as for an unwritable path, is swallowed by the empty catch and never
                // reaches the caller.
                File.AppendAllText(m_log_destination, DateTime.Now.ToString("[yyyy-MM-dd HH:mm:ss] ") + builder.ToString());
            }
            catch
            {
            }
        }

        /// <summary>
        /// Value 1 suppresses log_info and trigger_error output; any other value lets them through.
        /// </summary>
        private static int m_log_mode;
        private static string m_log_destination;
    }
}
