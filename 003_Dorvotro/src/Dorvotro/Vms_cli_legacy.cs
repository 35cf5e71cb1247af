/*
 * Answers qualifier queries straight from command-line text rather than from a tree. parse splits
 * the line into m_p1, the text before the first slash outside quotes, and m_uni_cmdline, the rest
 * from that slash on. get_value then answers JOB_NAME from m_p1 and searches m_uni_cmdline for
 * /NAME for any other name. Searches ignore case and text inside quotes, and fall back to
 * shortened forms of a name. Dotted names descend into values by rewriting a parenthesized list as
 * slash-separated text and searching it recursively.
 */
using System;


namespace Dorvotro
{
    public class Vms_cli_legacy
    {
        public const int cli_absent = 229872;
        public const int cli_negated = 229880;
        public const int cli_present = 261401;

        /// <summary>
        /// Qualifier text from the first slash on; every lookup other than JOB_NAME searches it.
        /// </summary>
        string m_uni_cmdline;
        string m_p1;
        string m_value_list;
        int m_value_index;
        string m_last_qualifier;

        void init()
        {
            m_uni_cmdline = null;
            m_p1 = null;
            m_value_list = null;
            // -1 marks that no value list is being walked; the constructor starts from the same
            // state.
            m_value_index = -1;
            m_last_qualifier = null;
        }

        public Vms_cli_legacy()
        {
            m_value_index = -1;
        }

        /// <summary>
        /// Example: MYJOB /OUT=a.txt leaves m_p1 as MYJOB and m_uni_cmdline as /OUT=a.txt. Slashes
        /// inside quotes stay part of the first parameter, and its trailing blanks are trimmed.
        /// </summary>
        public int parse(string p_cmd_line_desc)
        {
            init();

            int idx = 0;

            while (idx < p_cmd_line_desc.Length && (p_cmd_line_desc[idx] == ' ' || p_cmd_line_desc[idx] == '\t'))
                ++idx;
            // no p1
            if (idx >= p_cmd_line_desc.Length || p_cmd_line_desc[idx] == '/')
            {

            }
            else
            {
                int qq_start = idx;
                bool inside_quote = false;
                // idx starts on a non-slash character here, so the loop runs at least once. It
                // ends on the first slash outside quotes or at the end of the text.
                while (!(p_cmd_line_desc[idx] == '/' && !inside_quote))
                {
                    if (p_cmd_line_desc[idx] == '"')
                        inside_quote = !inside_quote;
                    ++idx;
                    if (idx >= p_cmd_line_desc.Length)
                        break;
                }
                m_p1 = p_cmd_line_desc.Substring(qq_start, idx - qq_start);
                m_p1 = m_p1.TrimEnd();

                while (idx < p_cmd_line_desc.Length && (p_cmd_line_desc[idx] == ' ' || p_cmd_line_desc[idx] == '\t'))
                    ++idx;
            }

            // Substring(idx) gives an empty string when the whole line was consumed, so later
            // searches find nothing.
            return finish_parse(p_cmd_line_desc.Substring(idx));
        }

        int finish_parse(string p_full_line)
        {
            m_uni_cmdline = p_full_line;

            return 1;
        }

        public int get_value(string p_qualifier, out string p_value)
        {
            // Asking for a different name resets the list state held in m_value_list and
            // m_value_index.
            if (m_last_qualifier != p_qualifier)
            {
                m_last_qualifier = p_qualifier;
                m_value_list = null;
                m_value_index = -1;
            }
            else if (m_value_index > 0)
            {
                return getnextval(out p_value);
            }

            if (p_qualifier == "JOB_NAME")
            {
                if (string.IsNullOrEmpty(m_p1))
                {
                    p_value = null;
                    return cli_absent;
                }

                p_value = m_p1;
                return cli_present;
            }

            // else search for open qualifier with name p_qualifier
            // must have a "/" before p_qualifier, need to construct /p_qualifier
            string qualifier = "/" + p_qualifier;
            return get_1value(qualifier, m_uni_cmdline, out p_value);
        }

        int getnextval(out string p_value)
        {
            p_value = null;
            return cli_absent;
        }

        /// <summary>
        /// A dotted name such as /QUAL.SUB first locates /QUAL, takes its value, and searches that
        /// value for /SUB. The recursion handles any number of dots.
        /// </summary>
        int get_1value(string p_qualifier, string p_source, out string p_value)
        {
            p_value = null;
            int qualifier_start = -1;

            int dot_index = p_qualifier.IndexOf('.');

            if (dot_index >= 0)
            {
                // look at the 1st qual name
                string qualname = p_qualifier.Substring(0, dot_index);
                // A minimum length of 1 lets ispresent fall back to shortened forms of the name.
                qualifier_start = ispresent(p_source, qualname, 1);
                if (qualifier_start >= 0)
                {
                    // get the source string for the result
                    string newsource;
                    // A qualifier with no equals sign has no value to descend into, so a dotted
                    // lookup under it is absent.
                    if (!getval(p_source, qualifier_start, out newsource))
                        return cli_absent;

                    // the qualifier is a list of qualifiers
                    // get the substring - this avoids finding subqualifiers
                    // in contiguous lists. e.g. /QUAL=(SUBSTRING=(SUBSTRING, SUBSTRING))
                    if (!string.IsNullOrEmpty(newsource) && (newsource[0] == '('))
                    {
                        // The list is copied with its outer parentheses and its top-level commas
                        // turned into slashes, along with each blank after such a comma, so (A=1,
                        // B=2) becomes /A=1//B=2/. Nested lists keep their commas, and quotes
                        // switch off depth counting.
                        int src_idx = 0;
                        char[] fn_buf = new char[newsource.Length];
                        int _fn_buf_len = 0;
                        char qu_un = '\0';
                        int depth = 0;
                        int search_context = 1;
                        while (src_idx < newsource.Length)
                        {
                            qu_un = newsource[src_idx++];
                            if (qu_un == '(')
                            {
                                if (depth == 0)
                                    qu_un = '/';
                                depth = depth + search_context;
                            }
                            else
                                if (qu_un == ')')
                            {
                                depth = depth - search_context;
                                if (depth == 0)
                                    qu_un = '/';
                            }
                            else
                                    if (qu_un == '"')
                            {
                                search_context = 1 - search_context;
                            }
                            else
                                        if ((qu_un == ',') && (depth == 1) && (search_context == 1))
                            {
                                qu_un = '/';
                                while (src_idx < newsource.Length && Char.IsWhiteSpace(newsource[src_idx]))
                                {
                                    ++src_idx;
                                    fn_buf[_fn_buf_len++] = '/';
                                }
                            }
                            fn_buf[_fn_buf_len++] = qu_un;
                            if (depth == 0)
                                break;
                        }
                        // Unbalanced parentheses make the lookup fail.
                        if (depth != 0)
                            return cli_absent;
                        newsource = new string(fn_buf);
                    }
                    else
                    {
                        // A plain value such as SUB=5 becomes /SUB=5, so the next level can search
                        // for /SUB.
                        newsource = "/" + newsource;
                    }

                    // The rest of the dotted name, given its own leading slash, is looked up in
                    // the rewritten text.
                    string qualrest = "/" + p_qualifier.Substring(dot_index + 1);
                    if (get_1value(qualrest, newsource, out p_value) == cli_present)
                        return cli_present;
                    else
                        return cli_absent;
                }
            }
            else
            {
                qualifier_start = ispresent(p_source, p_qualifier, 1);
                if (qualifier_start >= 0)
                {
                    // qual name is non key.
                    // get the qualifier value

                    string qualstring;
                    // A bare /LOG is found by ispresent but has no equals sign, so getval fails
                    // and this reports cli_absent.
                    if (!getval(p_source, qualifier_start, out qualstring))
                        return cli_absent;

                    //if its a list return each item individually
                    if (!string.IsNullOrEmpty(qualstring) && qualstring[0] == '(')
                    {
                        m_value_list = qualstring.Substring(1, qualstring.Length - 2);
                        m_value_index = 0;
                        return getnextval(out p_value);
                    }
                    else
                        p_value = qualstring;
                }
            }

            // qualifier_start stays -1 when the name was not found, which maps to cli_absent.
            return qualifier_start < 0 ? cli_absent : cli_present;
        }

        // This returns the index just past the qualifier if found
        // or -1 on failure.
        int ispresent(string p_source, string p_qualifier, int p_min_len)
        {
            int match_len = p_qualifier.Length;
            int qual_start, val_index;
            int len, result;
            const string legal_post_qual = "),/= ";

            qual_start = 0;
            result = -1;

            do
            {
                qual_start = find_qualifier(p_source, qual_start, p_qualifier);
                if (qual_start < 0)
                    break;
                // qual_start now points past this match, so the next find_qualifier call resumes
                // after it.
                qual_start += match_len;
                if ((qual_start == p_source.Length) || (legal_post_qual.IndexOf(p_source[qual_start]) >= 0))
                    result = qual_start;
                else
                {
                }
            }
            while (true);

            if (result >= 0)
                return result;

            string search_qualifier = null;
            len = match_len - 1;
            while (len >= p_min_len)
            {
                search_qualifier = p_qualifier.Substring(0, len);
                qual_start = find_qualifier(p_source, 0, search_qualifier);
                if (qual_start >= 0)
                {
                    // qualifiers found must have whitespace (or directly terminate) after
                    // the kernal.  This must be tested immediately if a qualifier is found
                    // or if the beginning of the string is reached.
                    if (qual_start + len >= p_source.Length || legal_post_qual.IndexOf(p_source[qual_start + len]) >= 0)
                        break;

                    return -1;
                }

                --len;
            }

            // qual_start is -1 here when no prefix was found or the name was too short to shorten.
            if (qual_start < 0)
                return -1;

            val_index = qual_start + 1;

            do
            {
                // A later occurrence continuing with another character rejects the prefix. For
                // example, in /OUT=1/OUTX=2 the prefix /OUT fails because of /OUTX.
                val_index = find_qualifier(p_source, val_index, search_qualifier);
                if (val_index < 0)
                    return qual_start + len;

                if (val_index + len >= p_source.Length || legal_post_qual.IndexOf(p_source[val_index + len]) >= 0)
                {
                    ++val_index;
                    continue;
                }

                return -1;
            }
            while (true);
        }

        // This finds occurences of the qualifier that are outside of quoted substrings
        // If the qualifier occurs inside a parameter it will not be found
        int find_qualifier(string p_source, int p_index, string p_qualifier)
        {
            int cmd_line_len, i;

            cmd_line_len = p_source.Length;
            // this buffer just holds the project of the command line with
            // the qualified substrings removed
            char[] fn_buf = new char[cmd_line_len];

            int fn_buf_idx = 0;

            i = 0;
            while (cmd_line_len > 0)
            {
                if (p_source[i] != '"' && p_source[i] != '\'')
                {
                    fn_buf[fn_buf_idx++] = p_source[i++];
                    --cmd_line_len;
                    continue;
                }

                fn_buf[fn_buf_idx++] = '"';
                // this is a qualified parameter, quotes must be pairwise matched
                int nn = i;
                char[] realbuf = new char[cmd_line_len];
                int x = 0;
                Basics.dds_parse_qquoted_string(p_source, ref i, ref cmd_line_len, realbuf, ref x, null);
                // The opening quote, nlen blanks and the closing quote add up to i - nn
                // characters, the distance i advanced, so indexes in the copy match p_source.
                int nlen = i - nn - 2;
                while (nlen-- > 0)
                {
                    fn_buf[fn_buf_idx++] = ' ';
                }
                fn_buf[fn_buf_idx++] = '"';
            }

            int found = new string(fn_buf).ToUpperInvariant().IndexOf(p_qualifier.ToUpperInvariant(), p_index);

            return found;
        }

        /// <summary>
        /// Fails when no equals sign follows the name or when the value's quotes or parentheses
        /// don't balance; otherwise returns the value text.
        /// </summary>
        bool getval(string p_source, int p_src_idx, out string p_value)
        {
            p_value = null;
            int qualval_start = getvalstart(p_source, p_src_idx);
            if (qualval_start < 0)
                return false;

            int qualval_end = getvalend(p_source, qualval_start);
            if (qualval_end < 0)
                return false;

            p_value = p_source.Substring(qualval_start, qualval_end - qualval_start);
            return true;
        }

        // locate the start of the value
        // takes the index past the qualifier name
        // returns the index of the value, or -1 if there is no "="
        int getvalstart(string p_source, int p_src_idx)
        {
            while (p_src_idx < p_source.Length && Char.IsWhiteSpace(p_source[p_src_idx]))
                ++p_src_idx;

            // Any character other than an equals sign, such as a slash, means the qualifier has no
            // value.
            if (p_src_idx >= p_source.Length || p_source[p_src_idx++] != '=')
                return -1;

            while (p_src_idx < p_source.Length && Char.IsWhiteSpace(p_source[p_src_idx]))
                ++p_src_idx;

            return p_src_idx;
        }

        // Find the end of a value:  if it starts with a paren balance parens,
        // otherwise all the input to the next slash outside quotes is the
        // qualifier value.  finally strip off trailing white space.
        int getvalend(string p_source, int p_src_idx)
        {
            int _qualval_end;
            int depth;

            if (p_src_idx < p_source.Length && p_source[p_src_idx] == '(')
            {
                _qualval_end = p_src_idx;
                depth = 0;
                // search_context drops to 0 inside quotes, so parentheses there don't change
                // depth.
                int search_context = 1;

                do
                {
                    char c = p_source[_qualval_end++];
                    switch (c)
                    {
                        case '"':
                            search_context = 1 - search_context;
                            break;
                        case '(':
                            depth += search_context;
                            break;
                        case ')':
                            depth -= search_context;
                            break;
                    } // switch
                } while (depth > 0 && _qualval_end < p_source.Length);

                if (depth != 0)
                    return -1;
            }
            else
            {
                depth = 0;
                _qualval_end = p_src_idx;
                while (_qualval_end < p_source.Length)
                {
                    if (p_source[_qualval_end] == '/' && depth == 0)
                        break;

                    // Here depth serves as an inside-quotes flag, so a slash inside quotes doesn't
                    // end the value.
                    if (p_source[_qualval_end] == '"')
                        depth = 1 - depth;

                    ++_qualval_end;
                }
                // return error if quotes arent paired
                if (depth != 0)
                    return -1;
                // trim trailing blanks
                while (_qualval_end > p_src_idx && Char.IsWhiteSpace(p_source[_qualval_end - 1]))
                    --_qualval_end;
            }

            return _qualval_end;
        }
    }
} // Dorvotro
