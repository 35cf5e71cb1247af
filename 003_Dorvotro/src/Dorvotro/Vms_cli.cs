/*
 * Turns a command line such as MYJOB /QUAL=value /QUAL=(a,b) into an XML tree under a CommandLine
 * root, answers lookups against that tree, edits it, and writes it back as command-line text. The
 * tree in m_xml_doc is the only state the parse, query and edit methods share. parse_cli_line and
 * parse_xml_text replace it, set_qualifier and get_qualifier create it on first use, and
 * build_cli_line, gen_xml_text, get_value and present read it. get_value, present and
 * find_qual_node read m_xml_doc.root without a null check, so one of the creating calls must come
 * first. The scanning helpers each return the index where the next token starts.
 */
using System;


namespace Dorvotro
{
    public class Vms_cli
    {
        /// <summary>
        /// Status codes that get_value and present return; callers compare results against these
        /// exact values.
        /// </summary>
        public const int cli_absent = 229872;
        public const int cli_negated = 229880;
        public const int cli_present = 261401;

        Xml_doc m_xml_doc;
        /// <summary>
        /// Position among the current qualifier's children used by get_value; it restarts at 0
        /// whenever get_value is asked for a name other than m_last_qualifier.
        /// </summary>
        int m_value_index;
        string m_last_qualifier;

        void init()
        {
            m_xml_doc = null;
        }

        public string gen_xml_text()
        {
            if (m_xml_doc == null)
                return null;

            return m_xml_doc.gen_xml_text(false, false);
        }

        /// <summary>
        /// Adds one child of CommandLine per qualifier, in input order. Example: MYJOB /OUT=log.txt
        /// /LIST=(a,b) /X gives JOB_NAME with Value MYJOB, OUT with Value log.txt, LIST with
        /// ValueList children Index 0 a and Index 1 b, and a bare X node with no Value attribute.
        /// </summary>
        public void parse_cli_line(string p_cmd_line_desc)
        {
            init();
            m_xml_doc = new Xml_doc();
            Xml_node cmd_line_node = m_xml_doc.set_root_name("CommandLine");
            int idx = 0;
            idx = skip_white_space(p_cmd_line_desc, idx);

            // no JOB_NAME specified
            if (idx >= p_cmd_line_desc.Length || p_cmd_line_desc[idx] == '/')
            {
            }
            // JOB_NAME specified
            else
            {
                string jobname;
                // Text before the first slash outside quotes is the job name;
                // get_param_until_delim trims its trailing blanks and removes enclosing quotes.
                idx = get_param_until_delim(p_cmd_line_desc, idx, "/", out jobname);
                Xml_node jobname_node = cmd_line_node.new_node("JOB_NAME", "");
                jobname_node.add_attr("Value", jobname);
            }

            // Every pass leaves idx on a slash or at the end of the text, so the loop stops only
            // at end of input or at a break.
            while (idx < p_cmd_line_desc.Length && p_cmd_line_desc[idx] == '/')
            {
                Xml_node qualifier_node = null;

                idx = idx + 1;

                string qualifier_name;
                // The name is the run of letters, digits and underscores after the slash. An empty
                // name, as in //, creates no node, and the text up to the next slash is then
                // discarded as trailing text.
                idx = get_alpha_num_token(p_cmd_line_desc, idx, out qualifier_name);
                if (!string.IsNullOrEmpty(qualifier_name))
                    qualifier_node = cmd_line_node.new_node(qualifier_name, "");

                // A qualifier at the very end of the line, such as /X, needs no further checks and
                // ends parsing.
                if (idx == p_cmd_line_desc.Length)
                    break;

                // A value is parsed only when a named node exists to hold it; in /=v the v is
                // skipped as trailing text instead.
                if (p_cmd_line_desc[idx] == '=' && qualifier_node != null)
                {
                    idx = idx + 1;
                    idx = skip_white_space(p_cmd_line_desc, idx);
                    // For /Q= with nothing after the equals sign, Q keeps no Value attribute.
                    if (idx == p_cmd_line_desc.Length)
                        break;
                    idx = parse_qualifier_value(p_cmd_line_desc, idx, qualifier_node);
                }
                if (idx >= p_cmd_line_desc.Length || p_cmd_line_desc[idx] == '/')
                    continue;

                // Text between a value and the next slash is read and dropped, for example junk in
                // /A=(x) junk/B, so the next pass starts on a slash.
                string ignored_trailing_param;
                idx = get_param_until_delim(p_cmd_line_desc, idx, "/", out ignored_trailing_param);
            } // while!end_of_cmdline
        } // parse_cli_line

        /// <summary>
        /// Stores the value starting at p_idx under p_qualifier_node and returns the index after
        /// it. A parenthesized list is read item by item, and the method recurses for nested lists.
        /// </summary>
        int parse_qualifier_value(string p_string, int p_idx, Xml_node p_qualifier_node)
        {
            int idx = p_idx;

            string qualifier_value;
            // qualifier is a list
            if (p_string[idx] == '(')
            {
                // list_idx counts items. Each pass starts on the opening parenthesis or on the
                // comma before the item, and skips it first. The loop stops once an item ends on
                // the closing parenthesis.
                for (int list_idx = 0; idx < p_string.Length && p_string[idx] != ')'; list_idx++)
                {
                    idx = idx + 1;
                    idx = skip_white_space(p_string, idx);
                    if (idx == p_string.Length)
                        return idx;

                    idx = get_param_until_delim(p_string, idx, "=,)", out qualifier_value);

                    if (idx == p_string.Length)
                        return idx;

                    if (p_string[idx] == ',' || p_string[idx] == ')')
                    {
                        // A one-item list such as (a) stores a on the qualifier's own Value
                        // attribute, just like /Q=a. With a comma, each item becomes a ValueList
                        // child carrying its Index, so (a,b) gives Index 0 and 1.
                        if (list_idx > 0 || p_string[idx] == ',')
                        {
                            Xml_node valuelist_node = p_qualifier_node.new_node("ValueList", "");
                            valuelist_node.add_attr("Index", list_idx.ToString());
                            valuelist_node.add_attr("Value", qualifier_value);
                        }
                        else
                        {
                            p_qualifier_node.add_attr("Value", qualifier_value);
                        }
                    }
                    else if (p_string[idx] == '=') // multiple attributes per qualifier
                    {
                        string subqualifier_value;
                        // An item of form key=value ends its value at a comma or a parenthesis,
                        // and the key becomes a child node. Example: (K=V,L) gives child K with
                        // Value V, then ValueList Index 1 Value L, so indexes count every item.
                        idx = get_param_after_equal(p_string, idx, ",)(", out subqualifier_value);
                        if (idx == p_string.Length)
                            return idx;
                        Xml_node subqualifier_node = p_qualifier_node.new_node(qualifier_value, "");

                        // K=(A,B) recurses with the child node as parent. The recursive call
                        // returns just past its own closing parenthesis, so this loop then sees
                        // the outer one.
                        if(p_string[idx] == '(')
                        {
                            idx = parse_qualifier_value(p_string, idx, subqualifier_node);
                        }
                        else
                        {
                            subqualifier_node.add_attr("Value", subqualifier_value);
                        }
                    }
                } // for!values_in_list

                // Steps past the closing parenthesis and blanks; at end of input an unclosed list
                // simply ends.
                if(idx < p_string.Length)
                {
                    idx = idx + 1;
                    idx = skip_white_space(p_string, idx);
                }
            }
            // qualifier is a string
            else
            {
                // A plain value stops at an equals sign or a slash. /Q=K=V therefore becomes child
                // K with Value V under Q, while /Q=v becomes Q's own Value attribute.
                idx = get_param_until_delim(p_string, idx, "=/", out qualifier_value);

                if (idx == p_string.Length || p_string[idx] != '=')
                {
                    p_qualifier_node.add_attr("Value", qualifier_value);
                }
                else
                {
                    if(p_string[idx] == '=')
                    {
                        string subqualifier_value;
                        idx = get_param_after_equal(p_string, idx, "/", out subqualifier_value);
                        Xml_node subqualifier_node = p_qualifier_node.new_node(qualifier_value, "");
                        subqualifier_node.add_attr("Value", subqualifier_value);
                    }
                }
            }

            return idx;
        } // parse_qualifier_value

        // skip white space: space and \t
        static int skip_white_space(string p_string, int p_idx)
        {
            int idx = p_idx;
            while (idx < p_string.Length && (p_string[idx] == ' ' || p_string[idx] == '\t'))
                ++idx;
            return idx;
        }

        // finds p_string to have the next parameter separated by any of the
        // p_delims characters, starting from p_idx index
        static int get_param_until_delim(string p_string, int p_idx, string p_delim, out string p_param)
        {
            int idx = p_idx;
            bool inside_quote = false;
            while (idx < p_string.Length && (inside_quote || p_delim.IndexOf(p_string[idx]) < 0))
            {
                if (p_string[idx] == '"')
                    inside_quote = !inside_quote;
                ++idx;
            }
            p_param = p_string.Substring(p_idx, idx - p_idx);
            p_param = p_param.TrimEnd();
            // un-quote string
            if(p_param.Length >= 2)
            {
                if (p_param.StartsWith("\"") && p_param.EndsWith("\""))
                {
                    p_param = p_param.Substring(1, p_param.Length - 2);
                    p_param = p_param.Replace("\"\"", "\"");
                }
            }

            idx = skip_white_space(p_string, idx);

            return idx;
        } // get_param_until_delim

        /// <summary>
        /// p_idx must point at the equals sign. Returns the index past the value; p_param stays
        /// null when only blanks follow the sign.
        /// </summary>
        static int get_param_after_equal(string p_string, int p_idx, string p_delim, out string p_param)
        {
            int idx = p_idx + 1;
            idx = skip_white_space(p_string, idx);
            p_param = null;
            if (idx != p_string.Length)
                idx = get_param_until_delim(p_string, idx, p_delim, out p_param);

            return idx;
        }

        /// <summary>
        /// The name is empty when the character at p_idx is not a letter, digit or underscore. The
        /// returned index is past any blanks after the name.
        /// </summary>
        static int get_alpha_num_token(string p_string, int p_idx, out string p_qualifier_name)
        {
            int idx = p_idx;
            while (idx < p_string.Length)
            {
                char c = p_string[idx];
                if (('A' <= c && c <= 'Z') || ('a' <= c && c <= 'z') || ('0' <= c && c <= '9') || c == '_')
                    ++idx;
                else
                    break;
            }
            p_qualifier_name = p_string.Substring(p_idx, idx - p_idx);
            idx = skip_white_space(p_string, idx);
            return idx;
        }

        /// <summary>
        /// Uses the same character set as get_alpha_num_token; cli_quote relies on it to decide
        /// whether a value needs quotes.
        /// </summary>
        static bool is_alpha_num_token(string p_string)
        {
            foreach (char c in p_string)
            {
                if ((('A' <= c && c <= 'Z') || ('a' <= c && c <= 'z') || ('0' <= c && c <= '9') || c == '_'))
                    continue;
                else
                    return false;
            }
            return true;
        }


        /// <summary>
        /// JOB_NAME is inserted at the front with one trailing space, wherever it sits among the
        /// children. The other children follow as /name text with no separators. Example: the tree
        /// from MYJOB /OUT=log.txt /LIST=(a,b) /X rebuilds as MYJOB /OUT="log.txt"/LIST=(a,b)/X,
        /// because the dot forces quotes.
        /// </summary>
        public string build_cli_line()
        {
            if (m_xml_doc == null)
                return null;

            System.Text.StringBuilder cli_line = new System.Text.StringBuilder();

            Xml_node cmd_line_node = m_xml_doc.root;
            for (int idx = 0; idx < cmd_line_node.num_nodes(); ++idx)
            {
                Xml_node qual_node = cmd_line_node.get_child(idx);
                if (qual_node.name == "JOB_NAME")
                {
                    cli_line.Insert(0, cli_quote(qual_node.find_attr("Value")) + " ");
                }
                else
                {
                    cli_line.Append("/");
                    cli_line.Append(gen_qual_node_text(qual_node));
                }
            }

            return cli_line.ToString();
        }

        /// <summary>
        /// A leaf node prints as name or name=value. A node with children prints as name=(...) with
        /// one entry per child. ValueList values are written unquoted and other children are
        /// rendered recursively, so child K with Value V under Q gives Q=(K=V).
        /// </summary>
        static string gen_qual_node_text(Xml_node p_qual_node)
        {
            System.Text.StringBuilder cli_line = new System.Text.StringBuilder();

            cli_line.Append(p_qual_node.name);

            if(p_qual_node.num_nodes() == 0)
            {
                string value = p_qual_node.find_attr("Value");
                if(value != null)
                {
                    cli_line.Append("=");
                    cli_line.Append(cli_quote(value));
                }
            }
            else
            {
                cli_line.Append("=(");
                for (int idx = 0; idx < p_qual_node.num_nodes(); ++idx)
                {
                    if (idx > 0)
                        cli_line.Append(",");

                    Xml_node item_node = p_qual_node.get_child(idx);
                    if (item_node.name == "ValueList")
                    {
                        cli_line.Append(item_node.find_attr("Value"));
                    }
                    else
                    {
                        cli_line.Append(gen_qual_node_text(item_node));
                    }
                }
                cli_line.Append(")");
            }

            return cli_line.ToString();
        }

        /// <summary>
        /// Any value with a character outside letters, digits and underscore is wrapped in quotes
        /// with inner quotes doubled, which is the reverse of the unquoting in
        /// get_param_until_delim.
        /// </summary>
        static string cli_quote(string p_string)
        {
            if (is_alpha_num_token(p_string))
                return p_string;
            else
                return "\"" + p_string.Replace("\"", "\"\"") + "\"";
        }

        /// <summary>
        /// Replaces the tree with one read from XML text, such as gen_xml_text output; the message
        /// from parse_to_xml_doc is discarded.
        /// </summary>
        public void parse_xml_text(string p_xml_string)
        {
            init();
            m_xml_doc = new Xml_doc();
            string msg;
            m_xml_doc.parse_to_xml_doc(p_xml_string, out msg);
        }

        /// <summary>
        /// Each call gives the option's first value (a list's first item); callers read one value
        /// per name, and a cached parser answers the same on every call.
        /// </summary>
        public int get_value(string p_qualifier, out string p_value)
        {
            p_value = null;
            // A dotted name walks nested nodes, so Q.K finds child K of Q; a missing node gives
            // cli_absent.
            Xml_node qual_node = find_qual_node(p_qualifier, out _);
            if (qual_node == null)
                return cli_absent;
            if (m_last_qualifier != p_qualifier)
            {
                m_last_qualifier = p_qualifier;
                m_value_index = 0;
            }
            else if (m_value_index > 0)
            {
                ++m_value_index;
            }

            // On a leaf node, the result is its Value attribute, or cli_absent when it has none,
            // as for a bare /X.
            if (qual_node.num_nodes() == 0)
            {
                if (m_value_index > 0)
                    return cli_absent;
                p_value = qual_node.find_attr("Value");
            }
            else if (m_value_index < qual_node.num_nodes())
            {
                // On a node with children, a ValueList child gives its value and any other child
                // gives name=value or just name. So /LIST=(a,b) yields a, and /Q=(K=V) yields K=V.
                qual_node = qual_node.get_child(m_value_index);
                string value = qual_node.find_attr("Value");
                if(qual_node.name == "ValueList")
                {
                    p_value = value;
                }
                else
                {
                    p_value = qual_node.name;
                    if (!string.IsNullOrEmpty(value))
                        p_value += "=" + value;
                }
            }

            return p_value != null ? cli_present : cli_absent;
        }

        /// <summary>
        /// Unlike get_value, this also reports a value given as the last token, through
        /// find_qual_node's flag. present("LIST.b") is cli_present for /LIST=(a,b), and
        /// present("OUT.LOG") is cli_present for /OUT=LOG.
        /// </summary>
        public int present(string p_qualifier)
        {
            Xml_node qual_node = find_qual_node(p_qualifier, out bool present_without_value);
            if(qual_node != null || present_without_value)
                return cli_present;

            return cli_absent;
        }

        /// <summary>
        /// Descends one child level per dot-separated token, taking the first child whose name
        /// matches exactly, case included. Returns null with p_without_value set when the last
        /// token equals a ValueList value met before any name match, or the Value of the node
        /// reached so far. Otherwise a missing token returns null with the flag false.
        /// </summary>
        Xml_node find_qual_node(string p_qualifier, out bool p_without_value)
        {
            p_without_value = false;

            string[] qual_tokens = p_qualifier.Split('.');

            Xml_node qual_node = m_xml_doc.root;
            for (int tok_idx = 0; tok_idx < qual_tokens.Length; ++tok_idx)
            {
                bool is_last_token = (tok_idx == qual_tokens.Length - 1);

                Xml_node found_node = null;
                for (int qual_idx = 0 ; qual_idx < qual_node.num_nodes(); ++qual_idx)
                {
                    Xml_node node = qual_node.get_child(qual_idx);
                    if(node.name == qual_tokens[tok_idx])
                    {
                        found_node = node;
                        break;
                    }
                    else if (is_last_token && node.name == "ValueList" && node.find_attr("Value") == qual_tokens[tok_idx])
                    {
                        p_without_value = true;
                        return null;
                    }
                }

                if(found_node == null)
                {
                    // The first token has no parent qualifier whose value it could name, and a
                    // middle token is never treated as a value.
                    if(tok_idx <= 0 || is_last_token == false)
                        return null;

                    if (qual_node.find_attr("Value") == qual_tokens[tok_idx])
                        p_without_value = true;

                    return null;
                }
                qual_node = found_node;
            }

            return qual_node;
        }


        /// <summary>
        /// Creates the CommandLine tree on first use. An existing qualifier of that name is reused
        /// through clear_node rather than duplicated, then given the value if one is passed.
        /// </summary>
        public Xml_node set_qualifier(string p_qualifier_name, string p_qualifier_value = null)
        {
            if (m_xml_doc == null)
            {
                m_xml_doc = new Xml_doc();
                m_xml_doc.set_root_name("CommandLine");
            }
            Xml_node cmd_line_node = m_xml_doc.root;
            Xml_node qual_node = get_empty_subnode(cmd_line_node, p_qualifier_name);
            if (p_qualifier_value != null)
            {
                qual_node.add_attr("Value", p_qualifier_value);
            }

            return qual_node;
        }

        /// <summary>
        /// Returns the existing qualifier node, or appends a new empty one, without clearing it, so
        /// callers can keep adding children.
        /// </summary>
        public Xml_node get_qualifier(string p_qualifier_name)
        {
            if (m_xml_doc == null)
            {
                m_xml_doc = new Xml_doc();
                m_xml_doc.set_root_name("CommandLine");
            }
            Xml_node cmd_line_node = m_xml_doc.root;
            Xml_node qual_node = get_subnode(cmd_line_node, p_qualifier_name);

            return qual_node;
        }

        /// <summary>
        /// Does nothing before a tree exists; otherwise removal by name is left to delete_node.
        /// </summary>
        public void delete_qualifier(string p_qualifier_name)
        {
            if (m_xml_doc == null)
            {
                return;
            }
            Xml_node cmd_line_node = m_xml_doc.root;
            cmd_line_node.delete_node(p_qualifier_name);
        }


        static Xml_node get_subnode(Xml_node p_qualifier_node, string p_subnode_name)
        {
            Xml_node subnode = p_qualifier_node.find_node(p_subnode_name);
            if (subnode != null)
                return subnode;

            return p_qualifier_node.new_node(p_subnode_name, "");
        }

        /// <summary>
        /// Keeps one child per name: an existing child goes through clear_node and is returned,
        /// otherwise a new child is appended.
        /// </summary>
        static Xml_node get_empty_subnode(Xml_node p_qualifier_node, string p_subnode_name)
        {
            Xml_node subnode = p_qualifier_node.find_node(p_subnode_name);
            if(subnode != null)
                subnode.clear_node();
            else
                subnode = p_qualifier_node.new_node(p_subnode_name, "");

            return subnode;
        }

        // <qual/>
        // /qual
        public static void add_to_qualifier(Xml_node p_qualifier_node, string p_subnode_name)
        {
            get_empty_subnode(p_qualifier_node, p_subnode_name);
        }

        // <qual Value="v"/>
        // /qual=v
        public static void add_to_qualifier(Xml_node p_qualifier_node, string p_subnode_name, string p_subnode_value)
        {
            Xml_node subnode = get_empty_subnode(p_qualifier_node, p_subnode_name);
            subnode.add_attr("Value", p_subnode_value);
        }
        // <qual><subqual Value="v"/></qual>
        // /qual=subqual=v
        public static void add_to_qualifier(Xml_node p_qualifier_node, string p_subnode_name, string p_sub_subnode_name, string p_sub_subnode_value)
        {
            // The middle level comes from get_subnode, so children already under it survive; only
            // the innermost node is reset.
            Xml_node subnode = get_subnode(p_qualifier_node, p_subnode_name);
            Xml_node sub_subnode = get_empty_subnode(subnode, p_sub_subnode_name);
            sub_subnode.add_attr("Value", p_sub_subnode_value);
        }

        // <qual><ValueList Index="0" Value="q"/><ValueList Index="1" Value="p"/><ValueList Index="2" Value="n"/></qual>
        // /qual=(q,p,n)
        public static void add_to_qualifier(Xml_node p_qualifier_node, string p_subnode_name, string[] p_subnode_value_list)
        {
            Xml_node subnode = get_empty_subnode(p_qualifier_node, p_subnode_name);

            // Indexes follow array position, so {q,p,n} gives Index 0, 1 and 2. Unlike parsing, a
            // one-element array still produces a ValueList child.
            for (int idx = 0; idx < p_subnode_value_list.Length; ++idx)
            {
                // Each item gets its own ValueList node.
                Xml_node val_node = subnode.new_node("ValueList", "");
                val_node.add_attr("Index", idx.ToString());
                val_node.add_attr("Value", p_subnode_value_list[idx]);
            }
        }

        //<qual><subqual name1="subqual_v1"  name2="subqual_v2"/></qual>
        // /qual=subqual=(name1=subqual_v1, name2=subqual_v2    )
        public static void add_to_qualifier(Xml_node p_qualifier_node, string p_subnode_name, string p_sub_subnode_name, string[] p_sub_subnode_name_list, string[] p_sub_subnode_value_list)
        {
            Xml_node subnode = get_subnode(p_qualifier_node, p_subnode_name);
            Xml_node sub_subnode = get_empty_subnode(subnode, p_sub_subnode_name);

            // The loop runs over the name list, indexing the value list at the same positions. A
            // non-null value makes a name=value child. A null value makes a ValueList item holding
            // the name, with Index equal to its position. Names {a,b} with values {1,null} give
            // child a with Value 1 and ValueList Index 1 Value b, which prints as a=1,b.
            for (int idx = 0; idx < p_sub_subnode_name_list.Length; ++idx)
            {
                Xml_node val_node;
                if (p_sub_subnode_value_list[idx] != null)
                {
                    val_node = get_subnode(sub_subnode, p_sub_subnode_name_list[idx]);
                    val_node.add_attr("Value", p_sub_subnode_value_list[idx]);
                }
                else
                {
                    val_node = sub_subnode.new_node("ValueList", "");
                    val_node.add_attr("Index", idx.ToString());
                    val_node.add_attr("Value", p_sub_subnode_name_list[idx]);
                }
            }
        }
    }
} // Dorvotro
