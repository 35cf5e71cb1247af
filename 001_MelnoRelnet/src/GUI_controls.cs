/*
 * Builds HTML fragments as strings for settings windows and job views: a value field with a unit
 * selector, printer and queue dropdowns, a copy counter, sort tooltips for job and user lists, a
 * key/value detail table, a movable popup window and a tabbed property sheet. Per-user UI settings
 * are read from customizing parameters as comma-separated text and written back as an element
 * inside a <usersettings> XML document. The choice between the new and the classic look comes from
 * Global.g_is_new_ui when it has a value, otherwise from a theme file read on each call. The popup
 * window and the property sheet are stateful builders whose methods must run in a set order,
 * because each call emits closing tags queued by earlier calls.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Web;
using System.Web.Script.Serialization;
using System.Xml;
using Dorvotro.ColorTunerWeb;
using System.Linq.Expressions;
using System.Web.UI;
using System.Web.UI.WebControls;
using Dorvotro.Colors;
using System.Web.Routing;

namespace MelnoRel.net {
    public partial class GUI {
        /// <summary>
        /// Renders three controls for one length: a hidden &lt;p_dst_name&gt;_mm field with the
        /// value in mm, a visible text field showing it in the chosen unit, and a
        /// &lt;p_dst_name&gt;_unit dropdown. Unit code 0 uses factor 1; any other code uses 25.4
        /// and selects the second option. Example: 50.8 with unit 1 shows "2.00" while the hidden
        /// field keeps "50.80".
        /// </summary>
        public static string echo_numeric_field_with_unit_selector(float p_value_mm, int p_unit_code, bool p_is_enabled, string p_dst_name, string p_separator) {
            float l_factor = 1.0f;
            float l_val_in_unit;

            if (p_unit_code != 0) {
                l_factor = 25.4f;
            }
            l_val_in_unit = p_value_mm / l_factor;

            string p_name = p_dst_name + "_mm";
            string p_name2 = p_dst_name + "_unit";

            string p_post_html = "";
            // Both numbers use the invariant culture, so the client always gets a dot as the
            // decimal separator; the mmfactor attributes let the client handlers recompute the mm
            // value after an edit and the display after a unit change.
            p_post_html += "<input id='" + p_name + "' name='" + p_name + "' type='hidden' value='" + WebUtility.HtmlEncode(p_value_mm.ToString("F2", System.Globalization.CultureInfo.InvariantCulture)) + "' />";
            p_post_html += "<input class='setwin_Textinput_Small' name='" + p_dst_name + "' onchange='onValueChangeCalcRefValue_mm(this);setPreviewData(2);' type='text' id='" + p_dst_name + "'" + (p_is_enabled ? "" : " disabled='disabled'") + " mmfactor='" + l_factor.ToString(System.Globalization.CultureInfo.InvariantCulture) + "' value='" + WebUtility.HtmlEncode(l_val_in_unit.ToString("F2", System.Globalization.CultureInfo.InvariantCulture)) + "' />";

            p_post_html += p_separator;

            p_post_html += "<select class='setwin_Textinput_Medium' id='" + p_name2 + "' name='" + p_name2 + "' " + (p_is_enabled ? "" : " disabled='disabled'") + " onchange='onUnitChangeRecalcValue(\"" + p_dst_name + "\",this.options[this.selectedIndex],\"" + p_name + "\")'>";
            // The option labels come from Dorvotro.Messages by id; the option values 0 and 1 are
            // what is posted back as the unit code.
            p_post_html += "<option mmfactor='1.0' value='0'" + (p_unit_code == 0 ? "selected=\"selected\"" : "") + ">" + Dorvotro.Messages.get_message(134852659) + "</option>";
            p_post_html += "<option mmfactor='25.4' value='1'" + (p_unit_code != 0 ? "selected=\"selected\"" : "") + ">" + Dorvotro.Messages.get_message(134852667) + "</option>";
            p_post_html += "</select>";

            return p_post_html;
        }

        /// <summary>
        /// Renders the dropdown posted as printerId and returns through p_selected_printer the
        /// entry whose id matches. An id of 0 means none chosen and falls back to the first
        /// printer. The out value stays null when the list is empty or no id matches; if ids
        /// repeat, each match is marked selected and the last one is returned. Display names are
        /// HTML-encoded.
        /// </summary>
        public static string echo_printer_selector(List<Printer_info> p_printer_list, int p_cur_printer_id, bool p_enable_edit, out Printer_info p_selected_printer) {
            string l_out = "<select class=\"setwin_Textinput\" name=\"printerId\" id=\"printerSelector\" onchange=\"onPrinterSelectorChange();\"" + (p_enable_edit ? "" : " disabled=\"disabled\"") + ">";
            string l_selected;

            // if no printer is selected, use the first one in the list (if there are some).
            if (p_cur_printer_id == 0 && p_printer_list.Count > 0) {
                p_cur_printer_id = p_printer_list[0].id;
            }

            p_selected_printer = null;
            foreach (var l_opt in p_printer_list) {
                l_selected = "";
                if (l_opt.id == p_cur_printer_id) {
                    l_selected = " selected=\"selected\"";
                    p_selected_printer = l_opt;
                }

                l_out += "<option value=\"" + l_opt.id.ToString() + "\"" + l_selected + ">" + WebUtility.HtmlEncode(l_opt.display_name) + "</option>";
            }

            l_out += "</select>";

            return l_out;
        }

        /// <summary>
        /// Renders only the option elements for the queues of p_selected_printer, which must not be
        /// null. Queue id 0 falls back to the first queue, as for printers. The result starts as
        /// null, so an empty queue list returns null rather than an empty string. Dot-proof queues
        /// carry a dotProofQueue attribute for client code to read.
        /// </summary>
        public static string echo_queue_selector_options(Printer_info p_selected_printer, int p_cur_queue_id, bool p_enable_edit, out Queue_info p_selected_queue) {
            // if no queue is selected, use the first one in the list (if there are some).
            if (p_cur_queue_id == 0 && p_selected_printer.m_queue_info_list.Count > 0) {
                p_cur_queue_id = p_selected_printer.m_queue_info_list[0].queue_id;
            }
            p_selected_queue = null;

            string l_out = null;
            foreach (Queue_info l_qi in p_selected_printer.m_queue_info_list) {
                string l_selected = "";
                if (l_qi.queue_id == p_cur_queue_id) {
                    l_selected = " selected=\"selected\"";
                    p_selected_queue = l_qi;
                }
                string l_queue_is_dot_proof = l_qi.queue_is_dot_proof_queue ? " dotProofQueue=\"true\"" : "";
                l_out += "<option value=\"" + l_qi.queue_id.ToString() + "\"" + l_selected + l_queue_is_dot_proof + ">" + WebUtility.HtmlEncode(l_qi.printer_queue_name) + "</option>";
            }
            return l_out;
        }
        /// <summary>
        /// A null option string from an empty queue list concatenates as nothing, leaving an empty
        /// select with p_selected_queue null.
        /// </summary>
        public static string echo_queue_selector(Printer_info p_selected_printer, int p_cur_queue_id, bool p_enable_edit, out Queue_info p_selected_queue) {
            var l_out = "<select class=\"setwin_Textinput\"" +
                        " id=\"queueSelector\"" +
                        " name=\"queueId\"" +
                        " onchange=\"onQueueSelectorChange();\"" +
                        (p_enable_edit ? "" : " disabled=\"disabled\"") +
                        ">" +
                        echo_queue_selector_options(p_selected_printer, p_cur_queue_id, p_enable_edit, out p_selected_queue) +
                        "</select>";

            return l_out;
        }

        /// <summary>
        /// Renders the count field posted as lp_copies. Increment and decrement controls appear
        /// only when editing is allowed: the new UI gets + and - as text, the classic UI gets empty
        /// divs. The new-UI check reuses Global.g_is_new_ui when set and otherwise reads the theme
        /// file.
        /// </summary>
        public static string echo_copycounter(int p_copy_count, bool p_enable_edit) {
            string l_out;

            l_out = "<div class=\"setwin_copyinput\">";
            l_out += "<input type=\"text\" id=\"copycounter\" name=\"lp_copies\" class=\"setwin_copycounter\" value=\"" + p_copy_count.ToString() + "\"" + (p_enable_edit ? "" : " disabled=\"disabled\"") + " />";
            if (p_enable_edit) {
                if ((Global.g_is_new_ui == null ? is_new_ui_active() : Global.g_is_new_ui).Value) {
                    l_out += "<div class=\"setwin_copyplus\"  onclick=\"changeCopyCount('inc', 'copycounter');\">+</div><div class=\"setwin_copyminus\" onclick=\"changeCopyCount('dec', 'copycounter');\">-</div>";
                } else {
                    l_out += "<div class=\"setwin_copyplus\"  onclick=\"changeCopyCount('inc', 'copycounter');\"></div><div class=\"setwin_copyminus\" onclick=\"changeCopyCount('dec', 'copycounter');\"></div>";
                }
            }
            l_out += "</div>";

            return l_out;
        }

        /// <summary>
        /// Maps a job-list column number to the sort key kept in the sort option list; unknown
        /// columns yield null, which sorting_joblist_tooltip replaces with "getid".
        /// </summary>
        public static string get_job_list_sort_method(int p_column_number)
        {
            switch (p_column_number)
            {
                case (int)CtRequestView.ColumnType.Status:
                    return "getjobstatus";
                case (int)CtRequestView.ColumnType.Name:
                    return "getjobname";
                case (int)CtRequestView.ColumnType.Owner:
                    return "getjobowneruser";
                case (int)CtRequestView.ColumnType.Priority:
                    return "getjobpriority";
                case (int)CtRequestView.ColumnType.CopiesCount:
                    return "getjobcopiescount";
                case (int)CtRequestView.ColumnType.Size:
                    return "getjobfilesize";
                case (int)CtRequestView.ColumnType.FileType:
                    return "getjobfiletype";
                case (int)CtRequestView.ColumnType.LastModified:
                    return "getjoblastmod";
                case (int)CtRequestView.ColumnType.Progress:
                    return "getjobprogress";
                default:
                    return null;
            }
        }

        /// <summary>
        /// Reports how p_sort_method is ordered: 0 when the list is empty or lacks the key, -1 when
        /// its stored value is negative, 1 otherwise, including a stored 0. It searches the whole
        /// list, not only the primary entry at index 0.
        /// </summary>
        private static int ct_sortable_get_sort_feedback(List<KeyValuePair<string, int>> p_sort_options, string p_sort_method) {
            if (p_sort_options.Count == 0) {
                return 0;
            }

            int l_index = p_sort_options.FindIndex(kv => kv.Key == p_sort_method);

            if (l_index < 0) {
                return 0;
            }

            if (p_sort_options[l_index].Value < 0) {
                return -1;
            }

            return 1;
        }

        /// <summary>
        /// Makes p_sort_method the primary key, changing the list in place. If it is already first,
        /// its direction flips by negating the value; otherwise a later occurrence is removed and
        /// the key is inserted at index 0 with 1. Example: [(getjobname,1),(getid,-1)] with getid
        /// becomes [(getid,1),(getjobname,1)]; a second call gives [(getid,-1),(getjobname,1)].
        /// </summary>
        public static void ct_sortable_build_sort_option(List<KeyValuePair<string, int>> p_sort_options, string p_sort_method) {

            if (p_sort_options.Count > 0 && p_sort_options[0].Key == p_sort_method) {
                p_sort_options[0] = new KeyValuePair<string, int>(p_sort_options[0].Key, p_sort_options[0].Value * -1);
                return;
            }

            int l_index = p_sort_options.FindIndex(kv => kv.Key == p_sort_method);

            // Index 0 cannot match here because the first-entry case already returned, and -1
            // means the key is new, so only a later occurrence is removed.
            if (l_index > 0) {
                p_sort_options.RemoveAt(l_index);
            }

            // Put it on 1st place with ascenden order
            p_sort_options.Insert(0, new KeyValuePair<string, int>(p_sort_method, 1));
        }

        /// <summary>
        /// The sorted column in ascending order gets the second message; any other column, or the
        /// sorted one when its key is missing or descending, gets the first. The keys are those
        /// ct_sortable_build_sort_option puts into the list.
        /// </summary>
        private static string sorting_joblist_tooltip(List<KeyValuePair<string, int>> p_sort_option, int p_column_number, int p_current_sorted_column) {
            string l_tooltip;

            if (p_current_sorted_column != p_column_number) {
                l_tooltip = Dorvotro.Messages.get_message(134849571);
            } else {

                var l_sort_method = get_job_list_sort_method(p_column_number);

                if (l_sort_method == null) {
                    l_sort_method = "getid";
                }

                if (ct_sortable_get_sort_feedback(p_sort_option, l_sort_method) <= 0) {
                    l_tooltip = Dorvotro.Messages.get_message(134849571);
                } else {
                    l_tooltip = Dorvotro.Messages.get_message(134849579);
                }
            }

            return l_tooltip;
        }


        /// <summary>
        /// User-list counterpart of get_job_list_sort_method; unknown columns fall back to the
        /// login-name key instead of null, so the tooltip code needs no default.
        /// </summary>
        public static string get_user_view_sort_method(int p_column_number)
        {
            switch (p_column_number)
            {
                case (int)CtRequestView.UserViewColumnType.UserID:
                    return "getloginname";
                case (int)CtRequestView.UserViewColumnType.Email:
                    return "getemailaddress";
                case (int)CtRequestView.UserViewColumnType.LastLogin:
                    return "getlastlogintime";
                case (int)CtRequestView.UserViewColumnType.CurrentSheets:
                    return "getjobcounts";
                default:
                    return "getloginname";
            }

        }


        /// <summary>
        /// Same choice as sorting_joblist_tooltip, using the user-list keys and the same two
        /// messages.
        /// </summary>
        public static string sorting_user_view_tooltip(List<KeyValuePair<string, int>> p_sort_option, int p_column_number, int p_current_sorted_column)
        {

            string l_tooltip;

            if (p_current_sorted_column != p_column_number)
            {
                l_tooltip = Dorvotro.Messages.get_message(134849571);
            }
            else
            {

                string l_sort_method = get_user_view_sort_method(p_column_number);

                if (ct_sortable_get_sort_feedback(p_sort_option, l_sort_method) <= 0)
                {
                    l_tooltip = Dorvotro.Messages.get_message(134849571);
                }
                else
                {
                    l_tooltip = Dorvotro.Messages.get_message(134849579);
                }
            }

            return l_tooltip;
        }

        /// <summary>
        /// Reads the first customizing parameter named tag_name for the logged-on user and splits
        /// its value on commas: "a,b" gives ["a","b"], and an empty value gives one empty string.
        /// An error message, no matching parameter or any exception leaves the list empty;
        /// exceptions are logged to the session instead of propagating.
        /// </summary>
        public static List<string> get_user_specific_informations(string tag_name, Session_state p_session_state)
        {
            List<string> l_result = new List<string>();

            try
            {
                string l_error_msg;

                var l_user_settings = System_info.get_customizing_parameters("UserID", p_session_state.m_logged_on_user_id, tag_name, out l_error_msg, false);

                if (string.IsNullOrEmpty(l_error_msg) && l_user_settings.Count >= 1)
                {
                    l_result = l_user_settings[0].m_Value.Split(',').ToList();
                }
            }
            catch (Exception ex)
            {
                p_session_state.log_error("Could not fetch user specifieic UI informations " + ex);
            }

            return l_result;
        }

        /// <summary>
        /// Returns the settings XML with tag_name set to ui_settings. Example: an empty
        /// xml_parameter, tag cols and value a,b yield
        /// &lt;usersettings&gt;&lt;cols&gt;a,b&lt;/cols&gt;&lt;/usersettings&gt;. On any exception,
        /// such as malformed XML, the error is logged and null is returned.
        /// </summary>
        public static string setup_user_specific_informations(string tag_name, string ui_settings, string xml_parameter, Session_state p_session_state)
        {
            try
            {
                XmlDocument l_settings_to_set = new XmlDocument();
                // A null XmlResolver keeps LoadXml from resolving external resources such as DTDs.
                l_settings_to_set.XmlResolver = null;
                xml_parameter = add_root_element_if_required(xml_parameter, xml_parameter);
                l_settings_to_set.LoadXml(xml_parameter);
                XmlNodeList l_already_exists;

                // The element list is fetched again after each removal, so the loop ends only when
                // no tag_name element is left; an occurrence nested in another goes with its
                // parent.
                while ((l_already_exists = l_settings_to_set.GetElementsByTagName(tag_name)).Count > 0)
                {
                    l_already_exists.Item(0).ParentNode.RemoveChild(l_already_exists.Item(0));
                }

                XmlNode l_newNode = l_settings_to_set.CreateElement(tag_name);

                // InnerText stores the value as text, so XML special characters in it are escaped
                // in OuterXml instead of being parsed as markup.
                l_newNode.InnerText = ui_settings;

                XmlNode l_parentNode = l_settings_to_set.GetElementsByTagName("usersettings").Item(0);

                // Without a usersettings element the new node is not attached, and the returned
                // XML differs from the input only by the removed elements.
                if (l_parentNode != null)
                {
                    l_parentNode.AppendChild(l_newNode);
                }

                return l_settings_to_set.OuterXml;
            }
            catch (Exception ex)
            {
                p_session_state.log_error("Could not setup user specifieic UI informations " + ex);
            }
            return null;
        }

        /// <summary>
        /// m_xml_parameter only decides: when it is null, empty or lacks the substring
        /// "usersettings" anywhere, ui_settings is wrapped in a &lt;usersettings&gt; root. A null
        /// ui_settings then gives "&lt;usersettings&gt;&lt;/usersettings&gt;".
        /// </summary>
        public static string add_root_element_if_required(string ui_settings, string m_xml_parameter)
        {
            if (string.IsNullOrEmpty(m_xml_parameter) || !m_xml_parameter.Contains("usersettings"))
            {
                ui_settings = "<usersettings>" + ui_settings + "</usersettings>";
            }
            return ui_settings;
        }

        public static string get_theme()
        {
            try
            {
                string l_settings_text = File.ReadAllText(Path.Combine(HttpContext.Current.Server.MapPath("~"), "assets\\user_settings.txt"));

                if (l_settings_text.Contains("var theme = 80% dark"))
                {
                    return "60% dark";
                }
                if (l_settings_text.Contains("var theme = 70% dark"))
                {
                    return "60% dark";
                }
                if (l_settings_text.Contains("var theme = 60% dark") || l_settings_text.Contains("var theme = dark"))
                {
                    return "60% dark";
                }
                if (l_settings_text.Contains("var theme = classic"))
                {
                    return "classic";
                }
                return "light";
            }
            catch
            {
            }
            return "light";
        }

        /// <summary>
        /// Everything but the classic theme counts as the new UI, so a missing settings file
        /// selects it too. Callers use Global.g_is_new_ui when it has a value and call this only
        /// when it is null.
        /// </summary>
        public static bool is_new_ui_active()
        {
            return get_theme() != "classic";
        }

        /// <summary>
        /// Plain holder of the values for one job's detail view, including the separation overview
        /// bag and prebuilt info table HTML; it computes nothing itself.
        /// </summary>
        public class Job_detail_table_view_bag {
            public string m_job_id;
            public int m_num_pages;
            public int m_current_page;
            public bool m_use_multi_page_preview;
            public string m_preview_url_pre_page_num_part;
            public string m_preview_url_post_page_num_part;
            public string m_preview_url_for_page;
            public string m_preview_click_js;
            public Job_sep_overview_view_bag m_job_sep_view_bag;

            public string m_job_info_table_html;
            public string m_job_title;
        }
        /// <summary>
        /// Collects rows of cells and renders them as a detailTable, inserting a ':' cell after the
        /// first cell of ordinary rows and widening short rows with colspan. Cells and attributes
        /// are emitted as given, so they must already be HTML.
        /// </summary>
        public class Detail_table {

            public void add_row(string p_col_1) {
                List<string> col_data = new List<string>();
                col_data.Add(p_col_1);
                m_detail_data.Add(col_data);
            }

            public void add_row(string p_col_1, string p_col_2) {
                List<string> col_data = new List<string>();
                col_data.Add(p_col_1);
                col_data.Add(p_col_2);
                m_detail_data.Add(col_data);
            }

            public void add_row(string p_col_1, string p_col_2, string p_col_3) {
                List<string> col_data = new List<string>();
                col_data.Add(p_col_1);
                col_data.Add(p_col_2);
                col_data.Add(p_col_3);
                m_detail_data.Add(col_data);
            }

            /// <summary>
            /// Adds a one-cell row whose first cell gets p_attribute. The attribute list is created
            /// on first use and padded with empty strings so that its index keeps matching the row
            /// index; earlier rows get "".
            /// </summary>
            public void add_row_with_attr(string p_col_1, string p_attribute) {
                List<string> col_data = new List<string>();
                col_data.Add(p_col_1);
                if (m_attr_data == null) { m_attr_data = new List<string>(); }
                while (m_attr_data.Count < m_detail_data.Count) { m_attr_data.Add(""); }
                m_detail_data.Add(col_data);
                m_attr_data.Add(p_attribute);
            }

            /*!
             \brief Generate a complete html table from the given detail_table data structure.
             Usage example: <code>var l_table = new GUI.Detail_table();
             l_table.add_row("Column 1", "Column 2", "Column3");
             l_html = l_table.gen_table(); </code>
             \param p_extra_class a string containing eventual additional css classes
             \return A string containing the complete html code for the table
           */
            public string gen_table(string p_extra_class = "") {
                // normalize (0 -> "")
                if (m_attr_data != null) {
                    // Rows added with add_row after the last add_row_with_attr have no attribute
                    // entry yet; padding lets the loops below index both lists by row.
                    while (m_attr_data.Count < m_detail_data.Count) { m_attr_data.Add(""); }
                }

                // find out width of table (column count)
                int l_col_width = 0;
                // A plain row occupies its cell count plus one for the ':' cell, an attributed row
                // only its cells. Example: rows [A,B] and [C] give widths 3 and 2, so the table is
                // 3 wide.
                for (int l_row_i = 0; l_row_i < m_detail_data.Count; l_row_i++) {
                    if (m_attr_data == null || String.IsNullOrEmpty(m_attr_data[l_row_i])) {
                        l_col_width = Math.Max(l_col_width, m_detail_data[l_row_i].Count + 1);
                    } else {
                        l_col_width = Math.Max(l_col_width, m_detail_data[l_row_i].Count);
                    }
                }

                var l_ret = "<table class=\"detailTable " + p_extra_class + "\">";
                for (int i_row = 0; i_row < m_detail_data.Count; i_row++) {
                    string l_column_sep_html = "<td>:</td>";
                    // Single-cell rows (l_col_used 2) and attributed rows get no ':' cell, so
                    // their used count drops to the cell count.
                    int l_col_used = m_detail_data[i_row].Count + 1;

                    string l_rem_attr = m_attr_data != null ? m_attr_data[i_row] : null;
                    if (!String.IsNullOrEmpty(l_rem_attr) || l_col_used == 2) {
                        l_column_sep_html = "";
                        l_col_used = m_detail_data[i_row].Count;
                    }

                    // The span lets the last cell fill the remaining columns. Example: table width
                    // 3 and row [C] using 1 column give colspan="3".
                    string l_last_span = (l_col_width > l_col_used) ? " colspan=\"" + (l_col_width - l_col_used + 1).ToString() + "\"" : "";
                    l_ret += "<tr>";
                    foreach (var k in m_detail_data[i_row]) {
                        // The pre-decrement reaches zero at the cell whose position equals
                        // l_col_used; for rows without a ':' cell that is the last cell, which
                        // then receives the colspan.
                        if (--l_col_used == 0) {
                            l_rem_attr += l_last_span;
                        }
                        l_ret += "<td " + l_rem_attr + ">" + k + "</td>" + l_column_sep_html;

                        // Clearing both after the first cell limits the attribute and the ':' cell
                        // to the first cell of the row.
                        l_rem_attr = l_column_sep_html = "";
                    }
                    l_ret += "</tr>";
                }
                return l_ret + "</table>";
            }

            /// <summary>
            /// One inner list per row in insertion order; rows may differ in length.
            /// </summary>
            private List<List<String>> m_detail_data = new List<List<String>>();
            /// <summary>
            /// Attribute for each row's first cell; null until add_row_with_attr is first called.
            /// </summary>
            private List<string> m_attr_data;
        }

        /// <summary>
        /// Data holder for the outcome of a separation's color lookup: palette, color source and
        /// visual, match counts and the palette files found.
        /// </summary>
        public class Spoco_details {
            //Both fields are set either when the status 'job' is used, otherwise they are null.
            public String m_canonical_name;
            public String m_html_message;

            public String m_palette_name; //Name of the palette used as color source
            public String m_color_source;
            public String m_color_visual; //Visual when source is 'visual' or 'job'
            public String m_color_html;   //Visual of the separation inside the palette (HTML color)


            public int m_num_color_wildcard_match;
            public int m_num_color_exact_match;
            public List<string> m_palette_files_found;

        }

        /// <summary>
        /// Declared as flags so values can be combined with |; only the wildcard-search bit is
        /// defined.
        /// </summary>
        [Flags]
        private enum Find_spoco_flags {
            k_wildcard_search = 0x0001,
        }

        /// <summary>
        /// Shared string constants for separation names and color sources; being const, their
        /// values are compiled into each place that uses them.
        /// </summary>
        public static class Job_seperation_constants {
            public const string sep_to_omit_name = "OMIT";
            public const string sep_to_omit_visual = "NONE";
            public const string sep_to_cmyk_name = "CMYK";

            public const string color_source_job = "job";
            public const string color_source_empty = "nope";
            public const string color_source_visual = "visual";
            public const string color_source_unknown = "";
            public const string color_source_unchanged = "unchanged";
            public const string color_source_omit = "omit";
            public const string color_source_cmyk = "cmyk";
            public const string color_source_process = "process";
            public const string color_source_colorant = "colorant";
            public const string color_source_scgx = "scgx";
            public const string color_source_palette = "palette";
        }
        /// <summary>
        /// A separation as shown in the view, holding the original name and visual beside the
        /// edited ones. The two-argument constructor starts the edited pair equal to the original,
        /// so an untouched separation has matching pairs.
        /// </summary>
        public class View_separation {
            public View_separation(string p_sep_name, string p_sep_visual) {
                m_name = p_sep_name;
                m_visual = p_sep_visual;
                m_changed_name = p_sep_name;
                m_changed_visual = p_sep_visual;
            }

            public View_separation(string p_sep_name, string p_sep_visual, string p_changed_name, string p_changed_visual) {
                m_name = p_sep_name;
                m_visual = p_sep_visual;
                m_changed_name = p_changed_name;
                m_changed_visual = p_changed_visual;
            }

            public string m_name;
            public string m_visual;
            public string m_changed_name;
            public string m_changed_visual;
            public int m_sep_id;
            public string m_edit_id;
            public bool m_sep_is_printed;
            public string m_notes_html;

        }

        /// <summary>
        /// View data for the separations table; the list starts empty but non-null, so callers can
        /// add to it at once.
        /// </summary>
        public class Job_sep_overview_view_bag {
            public List<View_separation> m_job_separations = new List<View_separation>();

            public string m_error_msg;
            public int m_job_id;

            public bool m_show_edit_columns;
            public bool m_show_view_column;
            public int m_view_column_initial_checks;

            public string m_command_html;
            public string m_on_click;
        }


        /// <summary>
        /// Builds a movable, resizable popup as HTML from a header with knobs, a body wrapper, a
        /// button bar and a footer. Frames from generateFrame wrap the whole result, and toHtml
        /// assembles it, adding a close button when none was set.
        /// </summary>
        public class Gui_popup_window {
            private string m_title_html;
            private string m_body_html;
            private string m_button_html;
            private string m_button_wrapper_class;
            private string m_onCloseBtnJavaScript;
            private string m_onKeydownJavaScript;
            private string m_body_wrapper_class;

            private string m_prolog_html;
            private string m_epilog_html;
            /// <summary>
            /// Picks the knob tag name: true renders the knobs as div, false as img.
            /// </summary>
            private bool m_use_img_tags = true;

            /// <summary>
            /// A null p_button_html makes toHtml add a close button; an empty string gives a popup
            /// without buttons.
            /// </summary>
            public Gui_popup_window(string p_title_html, string p_body_html, string p_button_html = null) {
                m_title_html = p_title_html;
                m_body_html = p_body_html;
                m_button_html = p_button_html;

                m_button_wrapper_class = "dialog_button_wrapper";
                m_onCloseBtnJavaScript = "dismissWindow();";
                m_onKeydownJavaScript = "";
                m_body_wrapper_class = "setwin_Wrapper";

                m_prolog_html = "";
                m_epilog_html = "";
            }

            public void set_onCloseBtnJavaScript(string p_string) {
                m_onCloseBtnJavaScript = p_string;
            }

            public void set_onKeydownJavaScript(string p_string) {
                m_onKeydownJavaScript = p_string;
            }

            public void set_body_wrapper_class(string p_string) {
                // the default value is "setwin_Wrapper"
                m_body_wrapper_class = p_string;
            }



            /// <summary>
            /// Each call appends an opening div to the prolog and prepends its closing div to the
            /// epilog, so repeated calls nest: frames A then B give &lt;div A&gt;&lt;div B&gt; ...
            /// &lt;/div&gt;&lt;/div&gt;. p_attr and p_cssClass are inserted unencoded; a given
            /// button wrapper class is appended to the current one.
            /// </summary>
            public void generateFrame(string p_attr, string p_cssClass = "", string p_cssClassButtonWrapper = null) {

                m_prolog_html += "<div " + p_attr + " class=\"" + p_cssClass + " popWindow movableFrame\">"; m_epilog_html = "</div>" + m_epilog_html;
                if (p_cssClassButtonWrapper != null) {
                    m_button_wrapper_class += " " + p_cssClassButtonWrapper;
                }
            }

            /// <summary>
            /// Builds &lt;name attr&gt;inner&lt;/name&gt;; a null inner part concatenates as empty,
            /// giving an empty element.
            /// </summary>
            private string TAG(string p_name, string p_attr, string p_inner_html = null) {
                return "<" + p_name + " " + p_attr + ">" + p_inner_html + "</" + p_name + ">";
            }


            /// <summary>
            /// Opens the popup with the optional keydown script, the frame prolog and a header
            /// holding a move knob, two corner resize knobs, the title and, in the classic UI only,
            /// an image close button. Bottom resize knobs are emitted here for the classic UI or a
            /// settings window; in the new UI buttonHtml adds them. It ends by opening
            /// popWindowBody.
            /// </summary>
            public string headerHtml(bool p_is_ui_settings_win = false) {
                var l_onKeydown = "";
                if (!String.IsNullOrEmpty(m_onKeydownJavaScript)) {
                    // Using script tag allows us to pass function definitions etc.
                    // but will conflict with the jingle library, so only use it when
                    // we must
                    l_onKeydown = "<script type=\"text/javascript\">" + m_onKeydownJavaScript + "</script>";
                }


                var l_tag_name = m_use_img_tags ? "div" : "img";

                // The title is inserted as HTML, while the close script is attribute-encoded so
                // quotes inside it stay within onclick. Each knob passes its own number to
                // MovableFrames.startResizing unchanged.
                return
                     l_onKeydown +
                     m_prolog_html +
                     "<div class=\"popWindowHeader\">" +
                            TAG(l_tag_name, "class=\"topCorner moveStartKnob\" " +
                                "src=\"" + Global.g_img_root + "/img/windowHeaderSolo.png\" " +
                                "onmousedown=\"MovableFrames.startMoving(this,event)\"") +
                            TAG(l_tag_name, "class=\"resizeStartKnob topLeftCorner\" " +
                                "src=\"" + Global.g_img_root + "/img/tpixel.gif\" onmousedown=\"MovableFrames.startResizing(this,event,9)\"") +
                            TAG(l_tag_name, "class=\"resizeStartKnob topRightCorner\" " +
                                "src=\"" + Global.g_img_root + "/img/tpixel.gif\" onmousedown=\"MovableFrames.startResizing(this,event,3)\"") +
                            "<div class=\"popWindowHeaderText moveStartKnob\" " +
                                      "onmousedown=\"MovableFrames.startMoving(this,event)\">" + m_title_html +
                            "</div>" +
                            ((Global.g_is_new_ui == null ? is_new_ui_active() : Global.g_is_new_ui).Value ? "" : "<img class=\"popWindowHeaderBtnClose\" src=\"" + Global.g_img_root + "/img/tpixel.gif\" " +
                                    "onclick=\"" + HttpUtility.HtmlAttributeEncode(m_onCloseBtnJavaScript) + "\"" +
                                " />") +
                    "</div>" +
                        (p_is_ui_settings_win || !(Global.g_is_new_ui == null ? is_new_ui_active() : Global.g_is_new_ui).Value ?
                            "<div class=\"popWindowFooter\">" +
                                TAG(l_tag_name, "class=\"resizeStartKnob bottomCorner\" " +
                                    "src=\"" + Global.g_img_root + "/img/windowFooterSolo.png\" " +
                                    "onmousedown=\"MovableFrames.startResizing(this,event,4)\"") +
                                TAG(l_tag_name, "class=\"resizeStartKnob bottomLeftCorner\" " +
                                    "src=\"" + Global.g_img_root + "/img/tpixel.gif\" " +
                                    "onmousedown=\"MovableFrames.startResizing(this,event,12)\"") +
                                TAG(l_tag_name, "class=\"resizeStartKnob bottomRightCorner\" " +
                                    "src=\"" + Global.g_img_root + "/img/tpixel.gif\" " +
                                    "onmousedown=\"MovableFrames.startResizing(this,event,6)\"") +
                            "</div>"
                        : ""
                    ) +
                    "<div class=\"popWindowBody\">";
            }

            /// <summary>
            /// Closes popWindowBody in the classic UI, or in the new UI the button area left open
            /// by buttonHtml, then appends the frame epilog.
            /// </summary>
            public string footerHtml() {
                return "</div>" +
                        m_epilog_html;
            }

            private static string lineBreakButtonHtml(bool p_wrap_white_space) {
                var l_cookie_name = "preflight_log_wrap_option";
                string l_checked = p_wrap_white_space ? " checked=\"checked\"" : "";
                return

                    "<label for=\"wrap_option\" class=\"dialog_button pos_right\">" + Dorvotro.Messages.get_message(134848579) +
                    "<input id=\"wrap_option\" type=\"checkbox\" value=\"1\"" +
                    l_checked +
                        " onclick=\"$$('.preflight_log').invoke((this.checked?'addClassName':'removeClassName'),'wrap_white_space');" +
                        "document.cookie='" + l_cookie_name + "='+(this.checked ? '1' : '0');\" /></label>";

            }


            // Add a generic dialog button which can be any html, usually a label or div
            // together with a checkbox or radio button (input type="..." )
            // and finally an onclick script, which defaults to dismissing the modal window.

            public void addButton(string p_buttonTextHtml, string p_onClickJavaScript = null) {
                // use "dismissWindow" for onClick if the param is null
                if (p_onClickJavaScript == null) {
                    // The close script is read when the button is added, so
                    // set_onCloseBtnJavaScript must run first for its change to reach default
                    // buttons.
                    p_onClickJavaScript = m_onCloseBtnJavaScript;
                }

                // sometimes we call add with a null button tex
                // kind of odd but buildButton seems to want an empty string when no buttons
                if (m_button_html == null) {
                    m_button_html = "";
                }

                // Buttons accumulate in call order, each appended after the previous one.
                m_button_html += genericButtonHtml(p_buttonTextHtml, p_onClickJavaScript);
            }

            // Helper function to make dialog buttons at lower right with  onClick hook
            public static string genericButtonHtml(string p_buttonTextHtml, string p_onClickJavaScript = "dismissWindow();") {
                // The label goes into the value attribute unencoded, so it must not contain a
                // double quote; only the script is attribute-encoded.
                return

                "<input class=\"dialog_button pos_right\" " +
                "type=\"button\" " +
                "value=\"" + p_buttonTextHtml + "\" " +
                "onclick=\"" + HttpUtility.HtmlAttributeEncode(p_onClickJavaScript) + "\" " +
                "/>";
            }



            /// <summary>
            /// In the new UI outside settings windows, the buttons sit in an extra
            /// popWindowDialogButtonWrapper div followed by the bottom resize knobs, and footerHtml
            /// closes that div. Otherwise only the button wrapper is returned.
            /// </summary>
            public string buttonHtml(bool p_is_ui_settings_win = false) {
                if (!p_is_ui_settings_win && (Global.g_is_new_ui == null ? is_new_ui_active() : Global.g_is_new_ui).Value) {
                    return "<div class='popWindowDialogButtonWrapper'><div class=\"" + m_button_wrapper_class + "\">" + m_button_html + "</div>" + AddResizableKnobAtBottom(p_is_ui_settings_win);
                } else {
                    return "<div class=\"" + m_button_wrapper_class + "\">" + m_button_html + "</div>";
                }
            }

            /// <summary>
            /// Returns the three bottom resize knobs as divs, or nothing for a settings window,
            /// whose knobs headerHtml already emitted.
            /// </summary>
            private string AddResizableKnobAtBottom(bool p_is_ui_settings_win) {
                if (!p_is_ui_settings_win) {
                    return
                                "<div class=\"popWindowFooter\">" +
                                    TAG("div", "class=\"resizeStartKnob bottomCorner\" " +
                                        "src=\"" + Global.g_img_root + "/img/windowFooterSolo.png\" " +
                                        "onmousedown=\"MovableFrames.startResizing(this,event,4)\"") +
                                    TAG("div", "class=\"resizeStartKnob bottomLeftCorner\" " +
                                        "src=\"" + Global.g_img_root + "/img/tpixel.gif\" " +
                                        "onmousedown=\"MovableFrames.startResizing(this,event,12)\"") +
                                    TAG("div", "class=\"resizeStartKnob bottomRightCorner\" " +
                                        "src=\"" + Global.g_img_root + "/img/tpixel.gif\" " +
                                        "onmousedown=\"MovableFrames.startResizing(this,event,6)\"") +
                                "</div>";
                } else {
                    return "";
                }

            }

            /// <summary>
            /// Order matters: headerHtml opens popWindowBody, which the extra new-UI close tag ends
            /// before the button area; in the classic UI the buttons stay inside it and footerHtml
            /// closes it. Once a close button has been added, m_button_html is non-null, so a
            /// second call adds none.
            /// </summary>
            public string toHtml(bool p_is_ui_settings_win = false) {
                if (m_button_html == null) {
                    // Add a close button unless the body_html forced no buttons initially
                    addButton(Dorvotro.Messages.get_message(134848587), null);
                }

                return
                headerHtml(p_is_ui_settings_win) +
                "<div class=\"" + m_body_wrapper_class + "\">" + m_body_html + "</div>" +
                ((Global.g_is_new_ui == null ? is_new_ui_active() : Global.g_is_new_ui).Value ? "</div>" : "") +
                buttonHtml(p_is_ui_settings_win) +
                footerHtml();

            }


        }

        /// <summary>
        /// Emits a tabbed property sheet in pieces: get_prolog_html once, get_tab_html per tab,
        /// get_page_html per page, then get_epilog_html. Each call first outputs the closing tag
        /// queued by the previous call. Example for tabs and pages a and b: the tab call for b
        /// closes tab a, the page call for a closes tab b and the tab bar and opens the page
        /// container, and the epilog closes page b, the container and the sheet.
        /// </summary>
        public class Gui_propsheet {

            /// <summary>
            /// Exactly one page selects the single-tab class; p_force_active_page adds
            /// keepActivePage to the page container.
            /// </summary>
            public Gui_propsheet(string p_dom_id, int p_num_pages, string p_active_page_id, bool p_force_active_page = false) {
                m_dom_id = p_dom_id;
                m_css_all_tabs_class = "propertySheetAllTabs";
                if (p_num_pages == 1)
                    m_css_tab_class = "propertySheetSingleTab";
                else
                    m_css_tab_class = "propertySheetTab";

                m_css_all_pages_class = "propertySheetAllPages";
                m_css_page_class = "propertySheetPage";
                m_active_page_id = p_active_page_id;
                m_force_active_page = p_force_active_page;
            }

            /// <summary>
            /// Call once, before any tab. It opens the sheet and tab bar and queues the bar's
            /// closing div at the front of m_page_begin_html, so the first get_page_html closes it.
            /// </summary>
            public string get_prolog_html() {
                string l_html = m_pending_html;
                m_pending_html = null;
                l_html += "<div class=\"propertySheet\"><div class=\"" + m_css_all_tabs_class + "\">";
                m_page_begin_html = "</div>" + m_page_begin_html;
                return l_html;
            }

            /// <summary>
            /// The tab id is the page id prefixed with r, keeping it apart from the page div's id;
            /// clicking calls displayRider with the sheet's DOM id and the page id. The title is
            /// emitted as given, and the tab's closing div becomes pending.
            /// </summary>
            public string get_tab_html(string p_page_id, string p_page_title) {
                string l_html = m_pending_html;
                // If the rider is enabled with isEnabled class for the tab, isActive class for the black lab.
                l_html += "<div class=\"" + m_css_tab_class + " isEnabled" + ((p_page_id == m_active_page_id) ? " isActive" : "") + "\" id=\"r" + p_page_id + "\" onclick=\"displayRider('" + m_dom_id + "','" + p_page_id + "');\">";
                m_pending_html = "</div>";
                l_html += p_page_title;
                return l_html;
            }

            /// <summary>
            /// Only the first call finds m_page_begin_html set: it closes the tab bar, opens the
            /// page container with the active page id and queues that container's close tag. Every
            /// call then opens a page div, marked isActive for the active page, and leaves its
            /// close tag pending.
            /// </summary>
            public string get_page_html(string p_page_id) {
                string l_html = m_pending_html;
                if (!String.IsNullOrEmpty(m_page_begin_html)) {
                    l_html += m_page_begin_html; m_page_begin_html = null;
                    l_html += "<div class=\"" + m_css_all_pages_class + ((m_force_active_page) ? " keepActivePage" : "") + "\" activepageid=\"" + m_active_page_id + "\">";
                    m_page_end_html = "</div>" + m_page_end_html;
                }

                l_html += "<div class=\"" + m_css_page_class + ((p_page_id == m_active_page_id) ? " isActive" : "") + "\" id=\"" + p_page_id + "\">";
                m_pending_html = "</div>";
                return l_html;
            }

            /// <summary>
            /// Closes the last open element and the page container, then places any extra page HTML
            /// before the sheet's final close tag.
            /// </summary>
            public string get_epilog_html() {
                return m_pending_html + m_page_end_html + m_extra_page_html + "</div>";
            }

            /// <summary>
            /// Takes effect only if set before get_epilog_html; it is emitted outside the page
            /// container but inside the sheet.
            /// </summary>
            public void set_extra_page_html(string p_extra_page_html) {
                m_extra_page_html = p_extra_page_html;
            }

            private string m_dom_id;
            private string m_css_tab_class;
            private string m_css_all_tabs_class;
            private string m_css_page_class;
            private string m_css_all_pages_class;
            /// <summary>
            /// Closing tag owed by the last tab or page call, emitted at the start of the next
            /// call.
            /// </summary>
            private string m_pending_html;
            /// <summary>
            /// Holds the tab bar's closing tag until the first get_page_html emits and clears it.
            /// </summary>
            private string m_page_begin_html;
            /// <summary>
            /// Closing tag of the page container, emitted by get_epilog_html.
            /// </summary>
            private string m_page_end_html;
            private string m_extra_page_html;
            private string m_active_page_id;
            private bool m_force_active_page;
        }

    }
}
