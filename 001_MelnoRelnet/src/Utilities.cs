/*
 * Static helpers turn server-side values into text for the web client. They build localized page
 * titles and meta text from OEM config fields, cache-busting file URLs, a short browser key from
 * the user agent, and strings escaped for JavaScript. Others produce progress-bar HTML, localized
 * durations, counts and file sizes, HTML with soft line breaks, and HTML colors from separation
 * color definitions. The methods keep no state of their own and read only their arguments, Global
 * settings, the Messages catalog or the current HttpContext. cache_proof_file_url needs a live
 * request, and the title and meta helpers need Global.g_oem_config loaded first.
 */
using System;
using System.Linq;
using System.Text;

using System.IO;
using System.Web.UI.WebControls;
using System.Web.UI;
using System.Web;
using System.Web.Caching;
using System.Web.Configuration;
using Dorvotro.ColorTunerWeb;
using System.Runtime.Serialization.Json;
using Dorvotro;
using System.Data.SqlTypes;
using System.Net;

namespace MelnoRel.net
{
    public class Utilities
    {
        public static string get_meta_description()
        {
            // The localized message is a composite format string: argument indexes 0 to 3 receive
            // product topic, product name, manufacturer name and manufacturer homepage, in that
            // order.
            return String.Format(Messages.get_message(134848515),
                                 Global.g_oem_config.m_product_topic,
                                 Global.g_oem_config.m_product_name,
                                 Global.g_oem_config.m_manufacturer_name,
                                 Global.g_oem_config.m_manufacturer_homepage);
        }

        public static string get_html_title_main_window()
        {
            // Same scheme with two arguments, index 0 the product topic and 1 the product name;
            // the user manager title below differs only in the message id.
            return String.Format(Messages.get_message(134850179), Global.g_oem_config.m_product_topic, Global.g_oem_config.m_product_name);
        }

        public static string get_html_title_usermanager()
        {
            return String.Format(Messages.get_message(134850187), Global.g_oem_config.m_product_topic, Global.g_oem_config.m_product_name);
        }

        public static string cache_proof_file_url(String p_file_name)
        {
            // MapPath("") resolves the directory of the current request, so p_file_name is taken
            // relative to the rendering page, not the site root.
            DateTime write_date = File.GetLastWriteTime(HttpContext.Current.Server.MapPath("") + "\\" + p_file_name);

            // The 14-digit write timestamp (yyyyMMddHHmmss) as a query parameter gives the URL a
            // new value whenever the file changes, so browsers refetch it; an unchanged file keeps
            // the same URL and stays cached.
            return p_file_name + "?v=" + write_date.ToString("yyyyMMddHHmmss");
        }

        public static string identify_browser(string p_user_agent)
        {
            // Fallback key used when none of the tests below match.
            string client_browser_entry = "winff";

            // The first matching test wins, so a user agent containing both "Safari" and
            // "Firefox/" yields "saf".
            if (p_user_agent.IndexOf("Safari") >= 0)
            {
                client_browser_entry = "saf";
            }
            else if (p_user_agent.IndexOf("Opera/") >= 0)
            {
                client_browser_entry = "ope";
            }
            else 
            {
                int msie_pos = p_user_agent.IndexOf("MSIE ");
                if (msie_pos >= 0)
                {
                    // Only the single character after "MSIE " is read: "MSIE 8.0" gives 8 and
                    // "ie8", while "MSIE 10.0" gives 1 and falls through to plain "ie".
                    int ie_version = p_user_agent[msie_pos + 5] - '0';
                    if (ie_version == 7)
                    {
                        client_browser_entry = "ie7";
                    }
                    else if (ie_version == 8)
                    {
                        client_browser_entry = "ie8";
                    }
                    else if(ie_version == 9)
                    {
                        client_browser_entry = "ie9";
                    }
                    else
                    {
                        client_browser_entry = "ie";
                    }
                }
                else
                {
                    int ff_pos = p_user_agent.IndexOf("Firefox/");
                    if (ff_pos >= 0)
                    {
                        // normal version number is two ASCII character: "3.6" etc. - we only need decimal digit left of '.'
                        int ver = p_user_agent[ff_pos + 8] - '0';
                        // A second digit means a two-digit major version: "Firefox/3.6" stops at
                        // '.' and gives 3, "Firefox/12.0" gives 1*10+2 = 12.
                        if (Char.IsDigit(p_user_agent[ff_pos + 9]))
                        {
                            // now we have digit left of '.' and digit right of '.'
                            ver = ver*10 + p_user_agent[ff_pos + 9] - '0';
                        }

                        // Both platforms split at major version 3: version 3 and above get the key
                        // ending in 3, older versions the plain key.
                        if (p_user_agent.IndexOf("Macintosh") >= 0)
                        {
                            // Firefox on Macintosh
                            if (ver >= 3)
                            {
                                client_browser_entry = "macff3";
                            }
                            else
                            {
                                client_browser_entry = "macff";
                            }
                        }
                        else
                        {
                            // generic Firefox
                            if (ver >= 3)
                            {
                                client_browser_entry = "winff3";
                            }
                            else
                            {
                                client_browser_entry = "winff";
                            }
                        }
                    }
                }
            }

            return client_browser_entry;
        }

        public static string quote_javascript_string(string p_string)
        {
            // Null and empty both give an empty string, never null.
            if (string.IsNullOrEmpty(p_string))
            {
                return string.Empty;
            }

            StringBuilder quoted = new StringBuilder();
            for (int i = 0; i < p_string.Length; i++)
            {
                char rep = p_string[i];

                // Backslash is escaped as well so existing backslashes are not read as escape
                // prefixes; e.g. it's\ becomes it\'s\\, usable inside a single- or double-quoted
                // JavaScript literal.
                switch (rep)
                {
                    case '\\':
                        quoted.Append("\\\\");
                        break;
                    case '\'':
                        quoted.Append("\\'");
                        break;
                    case '\"':
                        quoted.Append("\\\"");
                        break;
                    case '\n':
                        quoted.Append("\\n");
                        break;
                    case '\r':
                        quoted.Append("\\r");
                        break;
                    case '\t':
                        quoted.Append("\\t");
                        break;
                    default:
                        quoted.Append(rep);
                        break;
                }
            }

            return quoted.ToString();
        }

        public static string json_from(string p_string)
        {
            // Wraps the escaped text in single quotes, so null or empty input gives the
            // two-character literal ''.
            return "'" + Utilities.quote_javascript_string(p_string) + "'";
        }

        public static string quote_quotes(string p_string)
        {
            if (string.IsNullOrEmpty(p_string))
            {
                return string.Empty;
            }

            StringBuilder quoted = new StringBuilder();
            for (int i = 0; i < p_string.Length; i++)
            {
                char rep = p_string[i];
                // Unlike quote_javascript_string, newline, carriage return and tab pass through
                // unchanged; only backslash and the two quote characters are escaped.
                switch (rep)
                {
                    case '\\':
                        quoted.Append("\\\\");
                        break;
                    case '\'':
                        quoted.Append("\\'");
                        break;
                    case '\"':
                        quoted.Append("\\\"");
                        break;
                    default:
                        quoted.Append(rep);
                        break;
                }
            }

            return quoted.ToString();
        }

        public static string get_progress_bar_html(int p_progress_percent)
        {
            string width = "0";
            string percent_str = "";
            // A negative percent renders an empty bar with no label; values above 100 are not
            // clamped. E.g. 45 gives width "45%" and label "45 %".
            if (0 <= p_progress_percent)
            {
                width       = p_progress_percent.ToString() + "%";
                percent_str = p_progress_percent.ToString() + " %";
            }

            // Global.g_is_new_ui decides when it is set; only when it is null is
            // GUI.is_new_ui_active() consulted. The new layout differs only by the extra jobCol9
            // class.
            if (Global.g_is_new_ui ?? GUI.is_new_ui_active()) // preferred to retrieve from session in case this is a preview attempt in a user language different than the session GUI language
            {
                return "<div class=\"progressBar jobCol9\">" +
                    "<div class=\"progressBarOverlay\" style=\"width:" + width + ";\"></div>" +
                    "<div class=\"progressBarLabel\">" + percent_str + "</div>" +
                "</div>";
            }

            return "<div class=\"progressBar\">" +
                "<div class=\"progressBarOverlay\" style=\"width:" + width + ";\"></div>" +
                "<div class=\"progressBarLabel\">" + percent_str + "</div>" +
            "</div>";
        }

        public static string get_time_span_text(uint? p_seconds)
        {
            if (!p_seconds.HasValue)
            {
                return Messages.get_message(134852195); // No estimated time
            }

            // The value is taken as seconds, so 3725 becomes 1 hour, 2 minutes and 5 seconds
            // before formatting.
            TimeSpan time_span = new TimeSpan(0, 0, /* hours, mins: */(int)p_seconds.Value);
            // The localized message serves as a custom TimeSpan format string, not as text to
            // display.
            string ret_str = Messages.get_message(134848891);

            try
            {
                // testing with 'strange' time span, e.g. 7.22:199:201 or greater, error message results
                ret_str = time_span.ToString(ret_str);
            }
            catch
            {
                // A format string that TimeSpan rejects is returned with this prefix instead of
                // throwing, so a bad translation shows up in the UI.
                ret_str = "Bad timespan_format msg: " + ret_str;
            }

            return ret_str;
        }

        public static string get_counted_label(int p_count, int p_msgname_1, int p_msgname_n)
        {
            // Only exactly 1 takes the singular message; 0 and every other count use the plural,
            // e.g. 0 gives "0 " followed by the plural text.
            return p_count + " " + Messages.get_message((p_count == 1) ? p_msgname_1 : p_msgname_n);
        }

        public static string convert_to_human_readable(ulong p_bytes)
        {
            // Each unit switches at 1000 but divides by 1024, so 999 stays "999" bytes while 1000
            // becomes 0.98 kB and rounds to 1.
            if ((UInt64)p_bytes < 1000)
            {
                return p_bytes + " " + Messages.get_message(134849635); // "bytes" dim filesize a few bytes
            }

            float kb = (float)p_bytes / (float)1024;
            if (kb < 1000)
            {
                return Math.Round(kb, 0) + " " + Messages.get_message(134849643); // "kB" dim filesize a few Kb
            }

            // Example: 1,500,000 bytes is 1464.8 kB, not below 1000, so it becomes 1.43 MB and
            // prints as 1.4, using the current culture's decimal separator.
            float Mb = (kb / (float)1024);
            if (Mb < 1000)
            {
                return Math.Round(Mb, 1) + " " + Messages.get_message(134849651); // "MB" dim filesize a few Mb
            }

            return Math.Round(Mb / (float)1024, 1) + " " + Messages.get_message(134849659); // "GB" dim filesize several Gb
        }

        public static string to_html_with_line_breaks(string p_msg)
        {
            if (string.IsNullOrEmpty(p_msg))
            {
                // Null and empty are returned as given, so null stays null here.
                return p_msg;
            }

            StringBuilder line_formatted = new StringBuilder();
            // Zero-width space entity: an invisible point where the browser may wrap a long token
            // such as a path.
            string soft_break = "&#x200b;";
            int ix = 0;
            while (ix < p_msg.Length)
            {
                // limit scope of string we are working with (up to next ';' incl.)
                string semi_formatted;
                // Each chunk is HTML-encoded before the break entity is appended, so the entity's
                // own '&' is not escaped. E.g. "a;b.c" yields a;&#x200b;b.&#x200b;c.
                int end = p_msg.IndexOf(';', ix);
                if (end < 0)
                {
                    // no semi colon token found
                    semi_formatted = System.Net.WebUtility.HtmlEncode(p_msg.Substring(ix));
                    ix = p_msg.Length;
                }
                else
                {
                    // semi colon offers cheap break opportunity (there may be more than one on this string)
                    semi_formatted = System.Net.WebUtility.HtmlEncode(p_msg.Substring(ix, end - ix)) + ";" + soft_break;
                    ix = end + 1;
                }

                // The encoded chunk is scanned again. A break goes before a slash or backslash, so
                // the separator starts the next line, and after ! . , = so they end the current
                // one. The inserted entity contains none of these characters, so it is not split
                // again.
                for (int i = 0; i < semi_formatted.Length; ++i)
                {
                    char c = semi_formatted[i];
                    if (c == '\\' || c == '/')
                    {
                        line_formatted.Append(soft_break);
                        line_formatted.Append(c);
                    }
                    else if(c == '!' ||
                        c == '.' ||
                        c == ',' ||
                        c == '=')
                    {
                        line_formatted.Append(c);
                        line_formatted.Append(soft_break);
                    }
                    else
                    {
                        line_formatted.Append(c);
                    }
                }
            }

            return line_formatted.ToString();
        }

        public static int get_int_token(ref string p_string)
        {
            // Counts leading digit characters only: "12ab" returns 12 and leaves "ab" in p_string.
            // Without leading digits it returns 0 and the string is unchanged.
            int token_length = p_string.TakeWhile(Char.IsDigit).Count();
            int token_value = 0;
            // If the digits exceed the int range, TryParse fails and 0 is returned, yet the next
            // line still removes the digits.
            Int32.TryParse(p_string.Substring(0, token_length), out token_value);
            p_string = p_string.Substring(token_length);

            return token_value;
        }

        // Convert CTW definitions to html color
        public static string cvt_visual_to_html_color(string p_visual)
        {
            // Overload for callers that don't need the text after the comma; it is discarded.
            string p_additional_info;
            return cvt_visual_to_html_color(p_visual, out p_additional_info);
        }
        public static string cvt_visual_to_html_color(string p_visual, out string p_additional_info)
        {
            p_additional_info = null;

            // Exact, case-sensitive match; "none" goes on to the parsers below and ends at the
            // transparent fallback.
            if(p_visual == "NONE")
            {
                return "transparent";
            }

            // strip off any additional info like Std
            string visual_color = p_visual;
            int comma_pos = p_visual.IndexOf((','));
            if (comma_pos >= 0)
            {
                // we got ", Vendor_name"
                visual_color = p_visual.Substring(0, comma_pos);
                // Everything after the first comma, trimmed, goes out as additional info even when
                // none of the color formats below parse.
                p_additional_info = p_visual.Substring(comma_pos + 1, p_visual.Length - (comma_pos + 1)).Trim();
            }

            float[] lab = new float[3];
            // Formats are tried in fixed order LAB, CMYK, RGB. The first one
            // Basics.dds_parse_sep_color accepts decides the conversion, and each target array is
            // sized to that model's channel count.
            if (Basics.dds_parse_sep_color(visual_color, "LAB", lab, 6))
            {
                return Dorvotro.Colors.Color_convert.cvt_lab_to_html_color(lab[0], lab[1], lab[2]);
            }

            float[] cmyk = new float[4];
            if (Basics.dds_parse_sep_color(visual_color, "CMYK", cmyk, 5))
            {
                return Dorvotro.Colors.Color_convert.cvt_cmyk255_to_html_color(cmyk);
            }

            float[] rgb = new float[3];
            if (Basics.dds_parse_sep_color(visual_color, "RGB", rgb, 7))
            {
                return Dorvotro.Colors.Color_convert.cvt_rgb255_to_html_color(rgb);
            }

            return "transparent"; // showing nothing is better than error message text when sep color is undefined
        }

    }
}
