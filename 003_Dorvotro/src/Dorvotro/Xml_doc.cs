/*
 * Holds an XML document as an in-memory tree whose root node always exists, built either by hand
 * through the node interface or by parsing text, and writes it back out as tab-indented text.
 * Parsing streams elements from an XmlReader and keeps a stack of open elements, so each new
 * element and each piece of text attaches to the innermost open one. Writing recurses from the
 * root, escaping values, putting each element on its own line unless it has a value, and wrapping
 * long attribute lists. Nodes are the private Xml_node_impl, handed out as Xml_node.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;

namespace Dorvotro
{
	public class Xml_doc
	{
		private Xml_node_impl m_root_node = new Xml_node_impl();

		public Xml_node root
		{
		    get
		    {
    			return m_root_node;
		    }
		}

		/// <summary>
		/// Returns the root so children can be added to it right away.
		/// </summary>
		public Xml_node set_root_name (string p_xml_doc_type)
		{
			m_root_node.m_node_name = p_xml_doc_type;
			return m_root_node;
		}

		/// <summary>
		/// The declaration only names the encoding, since the result is a .NET string either way;
		/// p_no_encoding leaves the declaration out entirely.
		/// </summary>
		public string gen_xml_text (bool p_for_utf16 = false, bool p_no_encoding = false)
		{
			StringBuilder l_xml_buffer = new StringBuilder();
			
			if (!p_no_encoding)
				if (p_for_utf16)
					l_xml_buffer.Append("<?xml version=\"1.0\" encoding=\"UTF-16\"?>" + "\r\n");
				else
					l_xml_buffer.Append("<?xml version=\"1.0\" encoding=\"UTF-8\"?>" + "\r\n");
			
			m_root_node.gen_xml_text(l_xml_buffer, 0);
			
			return l_xml_buffer.ToString();
		}

		public bool parse_to_xml_doc (string p_xml_string, out string p_error_msg)
		{
			// Clears the previous tree first, so a failed parse leaves a partial tree, not the old
			// one.
			m_root_node.free_all();
			
			try 
			{
				using (XmlReader l_xml_reader = XmlReader.Create(new StringReader(p_xml_string)))
				{
					// Stack of elements still open; empty elements are never pushed because the
					// reader gives them no end tag.
					List<Xml_node_impl> l_parent_nodes = new List<Xml_node_impl>();
					while (l_xml_reader.Read())
					{
						switch (l_xml_reader.NodeType)
						{
							case XmlNodeType.Element:
								int l_num_parents = l_parent_nodes.Count;
								
								String l_element_name_regex = l_xml_reader.Name;
								
								Xml_node_impl l_node;
								// The first element reuses the existing root node instead of
								// becoming a child.
								if (l_num_parents == 0)
								{
									l_node = m_root_node;
									l_node.m_node_name = l_element_name_regex;
								}
								else
								{
									l_node = l_parent_nodes[l_num_parents-1];
									l_node = l_node.new_node_internal(l_element_name_regex, "");
								}
								
								bool l_is_empty_element = l_xml_reader.IsEmptyElement;
								if (l_xml_reader.HasAttributes)
								{
									while (l_xml_reader.MoveToNextAttribute())
										l_node.add_attr(l_xml_reader.Name, l_xml_reader.Value);
								}

								if (!l_is_empty_element)
								{
									l_parent_nodes.Add(l_node);
								}
								
								break;
							// Text, CDATA and significant whitespace are appended to the innermost
							// open element, so <a>x<b/>y</a> gives a the value xy; comments,
							// processing instructions and other node types are skipped.
							case XmlNodeType.Text:
							case XmlNodeType.CDATA:
							case XmlNodeType.SignificantWhitespace:
								l_num_parents = l_parent_nodes.Count;
								l_node = l_parent_nodes[l_num_parents-1]; 
								l_node.m_node_value += l_xml_reader.Value;
								break;
							case XmlNodeType.EndElement:
								l_parent_nodes.RemoveAt(l_parent_nodes.Count-1);
								break;
						}
					}
				}
			}
			catch (XmlException l_xml_ex)
			{
				// Only XML syntax errors become a false return; other exceptions propagate.
				p_error_msg = l_xml_ex.Message;
				return false;
			}
			p_error_msg = null;
			return true;
		}

		public bool parse_file_to_xml_doc (string p_xml_file_name, out string p_error_msg)
		{
			// File read errors are thrown, not reported through p_error_msg.
			string l_xml_file_content = System.IO.File.ReadAllText(p_xml_file_name);

			if (!parse_to_xml_doc(l_xml_file_content, out p_error_msg))
				return false;
				
			return true;
		}

		public static string time_to_string (DateTime p_date)
		{
			// Converts to UTC first, treating an unspecified kind as local, and keeps two
			// fractional digits, truncated, so 14:05:09.127 UTC prints as 14:05:09.12Z.
			return p_date.ToUniversalTime().ToString("yyyy'-'MM'-'dd'T'HH':'mm':'ss'.'ff'Z'");
		}

		private class Xml_node_impl : Xml_node
		{
			// not implementing destructor for Xml_node_impl because performance is important
			// explicitly call free_all whenever for Xml_doc confgiuration

			private List<string> m_attr_names = new List<string>();
			/// <summary>
			/// Parallel to m_attr_names by index; duplicate names are kept, and lookups return the
			/// first one.
			/// </summary>
			private List<string> m_attr_values = new List<string>();
			/// <summary>
			/// Child order is kept and is the order written out.
			/// </summary>
			private List<Xml_node_impl> m_child_nodes = new List<Xml_node_impl>();

			internal string m_node_name;
			/// <summary>
			/// Null for the root and for a node after free_all, and an empty string for nodes made
			/// by new_node_internal.
			/// </summary>
			internal string m_node_value;

			public string name
			{
			    get
			    {
    				return m_node_name;
			    }
			}

            public int num_nodes() 
            {
				return m_child_nodes.Count;
            }

            public Xml_node get_child (int p_index) 
            {
				return m_child_nodes[p_index];
            }

			public string value
			{
			    get
			    {
    				return m_node_value;
			    }
			    set
			    {
    				m_node_value = value;
			    }
			}

			/// <summary>
			/// Searches direct children only and returns the first match, or null.
			/// </summary>
			public Xml_node find_node (string p_node_name)
			{
				for (int l_index = 0; l_index < m_child_nodes.Count; ++l_index)
				{
					if (m_child_nodes[l_index].m_node_name == p_node_name)
						return m_child_nodes[l_index];
				}
				
				return null;
			}
			
			/// <summary>
			/// Removes only the first child with that name; if none matches, nothing changes.
			/// </summary>
			public void delete_node (string p_node_name)
			{
				for (int l_index = 0; l_index < m_child_nodes.Count; ++l_index)
				{
					if (m_child_nodes[l_index].m_node_name == p_node_name)
					{
						m_child_nodes.RemoveAt(l_index);
						break;
					}
				}
			}

			public void clear_node()
			{
				m_attr_names.Clear();
				m_attr_values.Clear();
				m_node_value = null;
				m_child_nodes.Clear();
			}
			
			/// <summary>
			/// Unlike clear_node, also drops the name, returning the node to its fresh state.
			/// </summary>
			public void free_all()
			{
				clear_node();
				m_node_name = null;
			}

			public string find_attr(string p_attr_name)
			{
				for (int l_index = 0; l_index < m_attr_names.Count; ++l_index)
				{
					if (m_attr_names[l_index] == p_attr_name)
						return m_attr_values[l_index];
				}
				
				return null;
			}

			/// <summary>
			/// A stored null value counts as absent here.
			/// </summary>
			public bool find_attr(string p_attr_name, out string p_attr_value)
			{
				p_attr_value = find_attr(p_attr_name);
				return p_attr_value != null;
			}

			public Xml_node new_node (string p_element_name, string p_element_value = "")
			{
				return new_node_internal(p_element_name, p_element_value);
			}

			/// <summary>
			/// Returns the concrete type so the parser can add attributes and text without a cast.
			/// </summary>
			internal Xml_node_impl new_node_internal (string p_element_name, string p_element_value = "")
			{
				Xml_node_impl l_node = new Xml_node_impl();
				l_node.m_node_name = p_element_name;
				l_node.m_node_value = p_element_value;
				m_child_nodes.Add(l_node);
				
				return l_node;
			}

			public void add_attr(string p_attr_name, string p_attr_value)
			{
				m_attr_names.Add(p_attr_name);
				m_attr_values.Add(p_attr_value);
			}
			

			
			/// <summary>
			/// Writes this node and its subtree at the given tab depth; without a name, only the
			/// escaped value is written, with no tags and no children.
			/// </summary>
			public void gen_xml_text(StringBuilder p_xml_buffer, int p_indent_level)
			{
				if (!String.IsNullOrEmpty(m_node_name)) // possibly m_node_name is null just, and it is a root with a value!
				{
					String l_indent_tabs = new String('\t', p_indent_level);
					// Rough width of the current line, counting the indent twice plus the '<' and
					// the name, so depth 1 and name item give 1+1+4+1 = 7.
					int l_column = p_indent_level + 1 + m_node_name.Length + p_indent_level;
					
					p_xml_buffer.Append(l_indent_tabs);
					p_xml_buffer.Append('<');
					p_xml_buffer.Append(m_node_name);
					
					for (int l_i = 0; l_i < m_attr_names.Count; ++l_i)
					{
						p_xml_buffer.Append(' ');
						p_xml_buffer.Append(m_attr_names[l_i]);
						p_xml_buffer.Append("=\"");
						
						// Adds the space, the name, =" and the closing quote, then the escaped
						// length, so id="42" raises 7 to 13 and then to 15.
						l_column += 1 + m_attr_names[l_i].Length + 2 + 1;
						
						l_column += xml_escape(p_xml_buffer, m_attr_values[l_i]);

						p_xml_buffer.Append('\"');
						
						if (l_i < m_attr_names.Count-1)
						{
							// Breaks the line before the next attribute once its name would reach
							// column 128, indenting by tabs plus one space per name character and
							// restarting the count.
							if (l_column + m_attr_names[l_i+1].Length >= 128)
							{
								p_xml_buffer.Append("\r\n");
								l_indent_tabs = new String('\t', p_indent_level) + new String(' ', m_node_name.Length);
								p_xml_buffer.Append(l_indent_tabs);
								l_column = p_indent_level + 1 + m_node_name.Length + p_indent_level;
							}
						}
					}
					
					// With no value the tag ends its line, and it self-closes when there are no
					// children; with a value, the text follows on the same line.
					if (String.IsNullOrEmpty(m_node_value))
					{
						if (m_child_nodes.Count == 0)
							p_xml_buffer.Append("/>\r\n");
						else
							p_xml_buffer.Append(">\r\n");
					}
					else
					{
						p_xml_buffer.Append('>');
					}
				}

                int tabs_num;
                // A value puts the closing tag right after it with no indent; otherwise the
                // closing tag lines up with the opening one.
                if (!String.IsNullOrEmpty(m_node_value))
                {
					tabs_num = 0;
					xml_escape(p_xml_buffer, m_node_value);
				}
				else
					tabs_num = p_indent_level;
				
				if (!String.IsNullOrEmpty(m_node_name))
				{
					// Self-closed elements need no closing tag; children are written one level
					// deeper.
					if (!String.IsNullOrEmpty(m_node_value) || (m_child_nodes.Count > 0))
					{
						for (int i = 0; i < m_child_nodes.Count; i++)
				    	{
							m_child_nodes[i].gen_xml_text(p_xml_buffer, p_indent_level+1);
				    	}
						p_xml_buffer.Append('\t', tabs_num);
						p_xml_buffer.Append("</");
						p_xml_buffer.Append(m_node_name);
						p_xml_buffer.Append(">\r\n");
					}
				}
			}
			
			/// <summary>
			/// Escapes the five XML special characters and encodes CR and LF as character
			/// references, so line breaks survive in attribute values; returns the number of
			/// characters appended, so a&lt;b adds a&amp;lt;b and returns 6.
			/// </summary>
			private int xml_escape(StringBuilder p_xml_buffer, string p_string)
			{
				int l_start_length = p_xml_buffer.Length; 
				
				foreach (char l_ch in p_string) 
				{
					if (l_ch == '&') 
						p_xml_buffer.Append("&amp;");
					else if (l_ch == '<') 
						p_xml_buffer.Append("&lt;");
					else if (l_ch == '>') 
						p_xml_buffer.Append("&gt;");
					else if (l_ch == '"') 
						p_xml_buffer.Append("&quot;");
					else if (l_ch == '\'') 
						p_xml_buffer.Append("&apos;");
					else if (l_ch == '\n') 
						p_xml_buffer.Append("&#x0a;");
					else if (l_ch == '\r') 
						p_xml_buffer.Append("&#x0d;");
					else 
						p_xml_buffer.Append(l_ch);
				}

				return p_xml_buffer.Length - l_start_length;
			}
		}
	}
}
