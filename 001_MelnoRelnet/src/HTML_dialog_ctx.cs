/*
 * Keeps the table of fields for one HTML dialog and moves data between incoming XML and a host
 * callback in both directions. handle_event sorts incoming nodes by name. A "dialog" node builds
 * m_field_list once and reports it through m_event_callback. An "event" node updates the matching
 * field and forwards button, focus and draw-area mouse events to the callback. collect_result
 * later turns each field's pending change flags and queued grid rows into "action" children of a
 * result node, then clears them. m_event_callback is invoked without a null check, so it has to be
 * set before the first dialog or event node arrives.
 */
using System;
using System.Collections.Generic;
using Dorvotro;

namespace MelnoRel.net
{
    /// <summary>
    /// One instance per dialog; it stays inert until a "dialog" node has been handled.
    /// </summary>
    public class HTML_dialog_ctx : IDisposable
    {
        // --- State ---

        public IntPtr m_ms_handle;
        /// <summary>
        /// Stays null until the first "dialog" node arrives, and every other method returns early
        /// while it is null. Keys are element names; a repeated name replaces the earlier field.
        /// </summary>
        public Dictionary<string, HTML_field_ctx> m_field_list;
        /// <summary>
        /// Passed to the constructor of each field created in handle_dtb_event.
        /// </summary>
        public int m_object_handle;
        /// <summary>
        /// Receives m_event_callback_ctx as its first argument on every forwarded event.
        /// </summary>
        public On_event m_event_callback;
        public On_notify m_notify_callback;
        public IntPtr m_event_callback_ctx;
        /// <summary>
        /// Set only by the constructor and not read in this class.
        /// </summary>
        public int m_queue_id;
        /// <summary>
        /// Set by the first Dispose call so that m_ms_handle is reset only once.
        /// </summary>
        private bool m_disposed;

        // --- Construction / teardown ---

        public HTML_dialog_ctx (int p_queue_id)
        {
            m_queue_id = p_queue_id;
        }

        public void handle_event (
            Xml_node p_xml_node)
        {
            // Node names are compared exactly; a node with any other name is ignored.
            if (p_xml_node.name == "dialog")
            {
                handle_dtb_event (p_xml_node);
                return;
            }

            if (p_xml_node.name == "event")
            {
                handle_event_event (p_xml_node);
            }
        }

        public void handle_dtb_event (
            Xml_node p_dialog_node)
        {
            // Only the first dialog node builds the table. Later dialog nodes are ignored
            // entirely, and wpf_ev_dtb_event is not raised again for them.
            if (m_field_list == null)
            {
                m_field_list =
                    new Dictionary<string, HTML_field_ctx> ();

                for (int ii = 0;
                     ii < p_dialog_node.num_nodes ();
                     ii++)
                {
                    Xml_node field_node =
                        p_dialog_node.get_child (ii);

                    // Children that are not "element" nodes, and elements with an empty or missing
                    // name, produce no field.
                    if (field_node.name != "element")
                    {
                        continue;
                    }

                    String name = field_node.find_attr ("name");

                    if (String.IsNullOrEmpty (name))
                    {
                        continue;
                    }

                    HTML_field_ctx field =
                        new HTML_field_ctx (name, m_object_handle);
                    field.m_type =
                        field_node.find_attr ("type");
                    // Only the exact string "true" counts as set; any other value, or a missing
                    // attribute, gives false.
                    field.m_visible =
                        field_node.find_attr ("visible") == "true";
                    field.m_enabled =
                        field_node.find_attr ("enabled") == "true";
                    // If parsing fails, TryParse writes 0, so a missing or non-numeric width or
                    // height becomes 0.
                    Int32.TryParse (
                        field_node.find_attr ("width"),
                        out field.m_draw_area_width);
                    Int32.TryParse (
                        field_node.find_attr ("height"),
                        out field.m_draw_area_height);
                    field.m_contents = field_node.value;

                    // The button state comes from the element text and applies only to checkbox
                    // and radio fields: "2" gives 2, "1" gives 1, and any other text, or any other
                    // field type, leaves 0.
                    field.m_button_value = 0;

                    if (field.m_type == "checkbox"
                        || field.m_type == "radio")
                    {
                        if (field.m_contents == "2")
                        {
                            field.m_button_value = 2;
                        }
                        else if (field.m_contents == "1")
                        {
                            field.m_button_value = 1;
                        }
                    }

                    // The handle is requested only after every attribute is filled in, so the
                    // object registered is the finished field.
                    field.m_object_handle =
                        Dlgmgr_state.new_handle_for_object (field);

                    m_field_list[name] = field;
                }

                // Raised once, after all fields exist, so the receiver can look up any of them.
                m_event_callback.Invoke (
                    m_event_callback_ctx,
                    Wpf_events.wpf_ev_dtb_event,
                    IntPtr.Zero,
                    0,
                    0);
            }
        }

        public void handle_event_event (
            Xml_node p_event_node)
        {
            // Events that arrive before the dialog has been built are dropped.
            if (m_field_list == null)
            {
                return;
            }

            String element_name =
                p_event_node.find_attr ("element");
            HTML_field_ctx field;
            m_field_list.TryGetValue (element_name, out field);
            // Events naming an element that is not in the table are ignored.
            if (field == null)
            {
                return;
            }

            String event_type =
                p_event_node.find_attr ("type");
            String contents =
                p_event_node.value;

            // The event text is stored for every event type, including types not handled below,
            // and before the type is checked.
            field.m_contents = contents;

            // Same mapping as at build time: "2" gives 2, "1" gives 1, and anything else resets
            // the state to 0.
            if (event_type == "dtb_btn_click_event")
            {
                if (contents == "2")
                {
                    field.m_button_value = 2;
                }
                else if (contents == "1")
                {
                    field.m_button_value = 1;
                }
                else
                {
                    field.m_button_value = 0;
                }

                // A field whose m_user_data is zero still has its state updated but raises no
                // callback.
                if (field.m_user_data != IntPtr.Zero)
                {
                    m_event_callback.Invoke (
                        m_event_callback_ctx,
                        Wpf_events.wpf_ev_button_click,
                        field.m_user_data,
                        0,
                        0);
                }
            }
            else if (event_type == "dtb_key_focus_lost_event")
            {
                if (field.m_user_data != IntPtr.Zero)
                {
                    m_event_callback.Invoke (
                        m_event_callback_ctx,
                        Wpf_events.wpf_ev_key_focus_lost,
                        field.m_user_data,
                        0,
                        0);
                }
            }
            else if (event_type == "dtb_drawarea_left_button_down_event"
                     && field.m_user_data != IntPtr.Zero)
            {
                int p_line, p_inout;

                // If any of the three mouse attributes fails to parse, the event is dropped. The
                // two results are passed on as the callback's last two arguments.
                if (parse_mouse_params (
                        p_event_node, out p_line, out p_inout))
                {
                    m_event_callback.Invoke (
                        m_event_callback_ctx,
                        Wpf_events.wpf_ev_mouse_down,
                        field.m_user_data,
                        p_line,
                        p_inout);
                }
            }
            else if (event_type == "dtb_drawarea_mousemove_event"
                     && field.m_user_data != IntPtr.Zero)
            {
                int p_line, p_inout;

                if (parse_mouse_params (
                        p_event_node, out p_line, out p_inout))
                {
                    m_event_callback.Invoke (
                        m_event_callback_ctx,
                        Wpf_events.wpf_ev_mouse_move,
                        field.m_user_data,
                        p_line,
                        p_inout);
                }
            }
            else if (event_type == "dtb_drawarea_left_button_up_event"
                     && field.m_user_data != IntPtr.Zero)
            {
                int p_line, p_inout;

                if (parse_mouse_params (
                        p_event_node, out p_line, out p_inout))
                {
                    m_event_callback.Invoke (
                        m_event_callback_ctx,
                        Wpf_events.wpf_ev_mouse_up,
                        field.m_user_data,
                        p_line,
                        p_inout);
                }
            }
        }

        /// <summary>
        /// Reads the integer attributes param_1, param_2 and param_3. It returns false, with both
        /// outputs left at 0, when any of them is missing or is not an integer.
        /// </summary>
        private bool parse_mouse_params (
            Xml_node p_event_node,
            out int p_mouse_x,
            out int p_mouse_y)
        {
            p_mouse_x = 0;
            p_mouse_y = 0;

            String param_1 =
                p_event_node.find_attr ("param_1");
            String param_2 =
                p_event_node.find_attr ("param_2");
            String param_3 =
                p_event_node.find_attr ("param_3");

            int x, y, modifiers;

            if (!Int32.TryParse (param_1, out x)
                || !Int32.TryParse (param_2, out y)
                || !Int32.TryParse (param_3, out modifiers))
            {
                return (false);
            }

            p_mouse_x = x;
            // Packs the low 24 bits of y with the modifiers shifted into the top 8 bits. For
            // example, y=100 and modifiers=3 give 100 | (3<<24) = 50331748. A negative y keeps
            // only its low 24 bits, so -1 becomes 16777215.
            p_mouse_y =
                (y & 0xFFFFFF) | (modifiers << 24);

            return (true);
        }

        // ----------------------------------------------------------
        public void collect_result (Xml_node p_node)
        {
            // Before the dialog exists there is nothing to report, and the node is left unchanged.
            if (m_field_list == null)
            {
                return;
            }

            foreach (KeyValuePair<String, HTML_field_ctx> it
                     in m_field_list)
            {
                HTML_field_ctx field = it.Value;

                // A field gets an "element" child only if at least one flag is set or grid rows
                // are queued. Fields with no pending change are skipped and keep their flags
                // untouched.
                if (field.m_button_value_changed
                    || field.m_enabled_state_changed
                    || field.m_contents_changed
                    || field.m_column_labels_changed
                    || field.m_datagrid_reset_seen
                    || field.m_data_grid_rows_text != null)
                {
                    Xml_node field_node =
                        p_node.new_node ("element", "");
                    field_node.add_attr ("name", field.m_name);

                    // Actions are appended in a fixed order: set_button, enable, text, column
                    // labels, reset_datagrid, then grid rows.
                    if (field.m_button_value_changed)
                    {
                        Xml_node set_button_node =
                            field_node.new_node ("action", "");
                        set_button_node.add_attr (
                            "type", "set_button");
                        set_button_node.value =
                            field.m_button_value.ToString ();
                    }

                    if (field.m_enabled_state_changed)
                    {
                        Xml_node enable_node =
                            field_node.new_node ("action", "");
                        enable_node.add_attr ("type", "enable");
                        // The enabled state is sent as the current value, "1" or "0", not as a
                        // change.
                        enable_node.value =
                            field.m_enabled ? "1" : "0";
                    }

                    if (field.m_contents_changed)
                    {
                        Xml_node set_text_node =
                            field_node.new_node ("action", "");

                        // Drawing areas send their contents as a draw_area_batch action instead of
                        // set_text.
                        if (field.m_type
                            == "drawingarea")
                        {
                            set_text_node.add_attr (
                                "type", "draw_area_batch");
                        }
                        else
                        {
                            set_text_node.add_attr (
                                "type", "set_text");
                        }

                        set_text_node.value =
                            field.m_contents;
                    }

                    if (field.m_column_labels_changed)
                    {
                        Xml_node labels_node =
                            field_node.new_node (
                                "action", "");
                        labels_node.add_attr (
                            "type",
                            "set_column_labels");

                        // Labels are separated by form-feed characters. For example, "A\x0cB"
                        // gives two th_item nodes, and an empty string gives one empty th_item.
                        String[] labels =
                            field.m_column_labels.Split ('\x0c');

                        for (int lab_ii = 0;
                             lab_ii < labels.Length;
                             lab_ii++)
                        {
                            labels_node.new_node (
                                "th_item",
                                labels[lab_ii]);
                        }
                    }

                    if (field.m_datagrid_reset_seen)
                    {
                        Xml_node reset_node =
                            field_node.new_node ("action", "");
                        reset_node.add_attr (
                            "type", "reset_datagrid");
                    }

                    if (field.m_data_grid_rows_text != null)
                    {
                        Xml_node rows_node =
                            field_node.new_node("action", "");
                        rows_node.add_attr(
                            "type",
                            "set_data_grid_columns");

                        for (int row_ii = 0;
                             row_ii < field.m_data_grid_rows_text.Count;
                             row_ii++)
                        {
                            Xml_node tr_node =
                                rows_node.new_node("tr_item", "");
                            // m_data_grid_rows_numbers is read by the same index as the rows text,
                            // so it must hold at least as many entries as the rows text.
                            tr_node.add_attr(
                                "row_num",
                                field.m_data_grid_rows_numbers[row_ii].ToString());

                            String[] cells =
                                field.m_data_grid_rows_text[row_ii].Split('\x0c');

                            for (int cell_ii = 0;
                                 cell_ii < cells.Length;
                                 cell_ii++)
                            {
                                tr_node.new_node("td_item",
                                                 cells[cell_ii]);
                            }
                        }

                        // The queued rows are cleared after they are written, so each row is sent
                        // only once.
                        field.m_data_grid_rows_text = null;
                        field.m_data_grid_rows_numbers = null;
                    }

                    // The flags are reset here, so the next call reports only changes made after
                    // this one.
                    field.m_button_value_changed = false;
                    field.m_enabled_state_changed = false;
                    field.m_contents_changed = false;
                    field.m_column_labels_changed = false;
                    field.m_datagrid_reset_seen = false;
                }
            }
        }

        // --- IDisposable ---

        public void Dispose()
        {
            // Runs the cleanup path directly and tells the runtime the finalizer is no longer
            // needed for this object.
            Dispose (true);
            GC.SuppressFinalize (this);
        }

        protected virtual void Dispose (Boolean p_is_disposing)
        {
            // Cleanup only resets the stored handle to zero; nothing is released through it here.
            if (!m_disposed)
            {
                m_ms_handle = IntPtr.Zero;
            }
            m_disposed = true;
        }

        ~HTML_dialog_ctx ()
        {
            // The finalizer takes the same path with false, so an object that was never disposed
            // still has its handle reset.
            Dispose (false);
        }
    }
}
