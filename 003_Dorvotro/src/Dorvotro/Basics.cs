using System;
using System.Globalization;
using System.Text;

namespace Dorvotro
{
    /// <summary>
    /// Parsing and formatting helpers shared by the library and the site.
    /// </summary>
    public static class Basics
    {
        /// <summary>
        /// Culture-independent float parse of a database or command-line string; 0 when the text
        /// is no number.
        /// </summary>
        public static float dds_parse_float(string p_text)
        {
            float value;
            if (p_text != null && Single.TryParse(p_text.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out value))
                return value;
            return 0f;
        }

        /// <summary>
        /// Takes the next token (ended by white space or a comma) off p_rest. False when no token
        /// is left.
        /// </summary>
        public static bool dds_parse_token(string p_source, out string p_token, ref string p_rest, int p_flags)
        {
            p_token = null;
            string src = p_source ?? "";
            int i = 0;
            while (i < src.Length && (Char.IsWhiteSpace(src[i]) || src[i] == ','))
                i++;
            int start = i;
            while (i < src.Length && !Char.IsWhiteSpace(src[i]) && src[i] != ',')
                i++;
            if (i == start)
            {
                p_rest = "";
                return false;
            }
            p_token = src.Substring(start, i - start);
            p_rest = src.Substring(i);
            return true;
        }

        /// <summary>
        /// Reads the token at the start of p_line, quoted by p_quote_chars (one character opens
        /// and closes; two are an opening and a closing bracket, which may nest). p_rest_len is the
        /// length of the text after the closing quote. Returns 1 when a closed token was read.
        /// </summary>
        public static int dds_parse_qquoted_string(string p_line, out int p_rest_len, out string p_segment, string p_quote_chars)
        {
            p_rest_len = 0;
            p_segment = null;
            char open = p_quote_chars[0];
            char close = p_quote_chars.Length > 1 ? p_quote_chars[1] : open;
            if (String.IsNullOrEmpty(p_line) || p_line[0] != open)
                return 0;
            int depth = 1;
            for (int i = 1; i < p_line.Length; i++)
            {
                if (p_line[i] == close && --depth == 0)
                {
                    p_segment = p_line.Substring(1, i - 1);
                    p_rest_len = p_line.Length - i - 1;
                    return 1;
                }
                if (open != close && p_line[i] == open)
                    depth++;
            }
            return 0;
        }

        /// <summary>
        /// Character-level form for the command-line parser: p_source[p_index] is the opening
        /// quote (" or '); a doubled quote inside stands for one. Copies the unquoted text into
        /// p_buffer at p_buffer_index, moves p_index past the closing quote and counts p_remaining
        /// down by the characters consumed. p_quote_chars null means the opening character.
        /// </summary>
        public static int dds_parse_qquoted_string(string p_source, ref int p_index, ref int p_remaining, char[] p_buffer, ref int p_buffer_index, string p_quote_chars)
        {
            char quote = p_quote_chars != null ? p_quote_chars[0] : p_source[p_index];
            int end = p_index + p_remaining;
            int i = p_index + 1;
            bool closed = false;
            while (i < end)
            {
                if (p_source[i] == quote)
                {
                    if (i + 1 < end && p_source[i + 1] == quote)
                    {
                        p_buffer[p_buffer_index++] = quote;
                        i += 2;
                        continue;
                    }
                    i++;
                    closed = true;
                    break;
                }
                p_buffer[p_buffer_index++] = p_source[i++];
            }
            p_remaining -= i - p_index;
            p_index = i;
            return closed ? 1 : 0;
        }

        /// <summary>
        /// Parses a separation's visual string in the given colour space ("LAB", "CMYK", "RGB")
        /// into p_values: letter-number pairs as the library writes them ("L50A-2B3", "C102K20");
        /// a missing channel is 0.
        /// </summary>
        public static bool dds_parse_sep_color(string p_visual, string p_space, float[] p_values, int p_flags)
        {
            if (String.IsNullOrEmpty(p_visual))
                return false;
            string visual = p_visual.Trim();
            Array.Clear(p_values, 0, p_values.Length);
            int pos = 0;
            bool any = false;
            while (pos < visual.Length)
            {
                int channel = p_space.IndexOf(Char.ToUpperInvariant(visual[pos]));
                if (channel < 0)
                    return false;
                int start = ++pos;
                while (pos < visual.Length && (Char.IsDigit(visual[pos]) || visual[pos] == '.' || visual[pos] == '-' || visual[pos] == '+'))
                    pos++;
                if (!Single.TryParse(visual.Substring(start, pos - start), NumberStyles.Float, CultureInfo.InvariantCulture, out p_values[channel]))
                    return false;
                any = true;
            }
            return any;
        }

        /// <summary>
        /// Replaces every character that a file or device name cannot hold with '_'.
        /// </summary>
        public static string get_cleaned_filename(string p_name)
        {
            if (p_name == null)
                return null;
            StringBuilder sb = new StringBuilder(p_name.Length);
            foreach (char c in p_name)
                sb.Append((c < ' ' || "\\/:*?\"<>|".IndexOf(c) >= 0) ? '_' : c);
            return sb.ToString();
        }

        public static string convert_bin_to_hex(byte[] p_data)
        {
            StringBuilder sb = new StringBuilder(p_data.Length * 2);
            foreach (byte b in p_data)
                sb.Append(b.ToString("x2", CultureInfo.InvariantCulture));
            return sb.ToString();
        }

        public static string url_encode(string p_text)
        {
            return Uri.EscapeDataString(p_text ?? "");
        }

        /// <summary>
        /// Turns the VMS $FAO directives of a message (!AS, !UL, !5SL, !%D ...) into .NET
        /// placeholders {0}, {1} ... in order; !/ is a new line, !_ a tab, !! an exclamation mark.
        /// Braces of the text are doubled so that string.Format keeps them.
        /// </summary>
        public static string fao_to_net_format(string p_fao)
        {
            if (p_fao == null)
                return null;
            StringBuilder sb = new StringBuilder();
            int arg = 0;
            for (int i = 0; i < p_fao.Length; i++)
            {
                char c = p_fao[i];
                if (c == '{' || c == '}')
                {
                    sb.Append(c).Append(c);
                    continue;
                }
                if (c != '!' || i + 1 >= p_fao.Length)
                {
                    sb.Append(c);
                    continue;
                }
                char next = p_fao[i + 1];
                if (next == '!') { sb.Append('!'); i++; continue; }
                if (next == '/') { sb.Append('\n'); i++; continue; }
                if (next == '_') { sb.Append('\t'); i++; continue; }
                int j = i + 1;
                while (j < p_fao.Length && (Char.IsDigit(p_fao[j]) || p_fao[j] == '#'))
                    j++;
                if (j + 1 < p_fao.Length && (Char.IsLetter(p_fao[j]) || p_fao[j] == '%') && Char.IsLetter(p_fao[j + 1]))
                {
                    sb.Append('{').Append(arg++).Append('}');
                    i = j + 1;
                }
                else
                    sb.Append(c);
            }
            return sb.ToString();
        }
    }

    /// <summary>
    /// The search path for the native DDS libraries (the works folder).
    /// </summary>
    public static class Dds_basics
    {
        public static string dll_load_path;
    }

    public static class IO
    {
        /// <summary>
        /// The product's folder p_sub under the common application data folder, created when
        /// missing; null when it cannot be made.
        /// </summary>
        public static string get_app_data_folder_ex(string p_oem, string p_sub)
        {
            try
            {
                string dir = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), p_oem, p_sub);
                System.IO.Directory.CreateDirectory(dir);
                return dir;
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
