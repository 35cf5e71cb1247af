/*
 * Records dialog-control state for an HTML front end in per-object context records that
 * Dlgmgr_state resolves from integer handles. Most setters compare the new value with the stored
 * one. When it differs, they store it and raise a matching changed flag on the field context, so
 * the accumulated state shows what moved. A dialog context must already sit in
 * Dlgmgr_state.m_pending_dialog_ctx before create_dialog, which claims it and returns its handle
 * for later lookups. Drawing-area output builds up as space-separated batch strings in the field's
 * contents. In-memory images are PNG-encoded once, cached in a shared static cache under a
 * generated GUID and referenced from the batch by that GUID.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Runtime.Remoting.Contexts;
using Dorvotro;
using System.Windows.Media.TextFormatting;
using System.Windows;
using System.Web.UI.WebControls;
using System.Web;
using System.Web.Configuration;
using static System.Net.Mime.MediaTypeNames;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Net.Http.Headers;

namespace MelnoRel.net
{
    public class HTML_dtbmgr : IWpf_dtbmgr
    {
        /// <summary>
        /// Static, so every instance and the static GUID lookup share one cache;
        /// draw_area_add_mem_image fills it and get_dlgmgr_image_for_guid reads from it.
        /// </summary>
        static Image_cache m_image_cache = new Image_cache();

        /// <summary>
        /// Returns the PNG bytes cached under a GUID that draw_area_add_mem_image generated; the
        /// lookup's success result is dropped, so callers get whatever TryGetValue leaves in
        /// image_bytes.
        /// </summary>
        public static byte[] get_dlgmgr_image_for_guid(string p_guid_string) {
            byte[] image_bytes;
            m_image_cache.TryGetValue(p_guid_string, out image_bytes);
            return image_bytes;
        }
        public bool add_localization (string p_uid_name, string p_translation)
        {
            return false;
        }
        public bool start_language_check (string p_orig_lang_file, string p_updated_lang_file,
                string p_assembly_name, string p_dialog_namespace)
        {
            return false;
        }
        public bool finish_language_check ()
        {
            return false;
        }
        public bool language_file_line (string p_line_contents, int p_status, string p_msg_file_name, int p_line_number)
        {
            return false;
        }
        public void set_app_name (string p_app_name, string p_dialog_namespace, string p_wpf_override_assembly,
                string p_dialog_icon_override, out string p_error_msg)
        {
            p_error_msg = null;
        }
        public void set_debug_show_dialog_name (bool p_show_dialog_name)
        {

        }

        /// <summary>
        /// Precondition: a dialog context must be pending in Dlgmgr_state. The event and notify
        /// callbacks and the event context given here are stored on that context.
        /// </summary>
        public bool create_dialog (string p_dialog_name, On_event p_event_callback, On_notify p_notify_callback,
                IntPtr p_event_ctx, IntPtr p_owner_hwnd, out int p_return_object_id)
        {
            // Reading and clearing the pending slot together hands each pending context to exactly
            // one create_dialog; a second call with no new pending context gets null and throws at
            // the first assignment below.
            HTML_dialog_ctx l_dialog_ctx = Dlgmgr_state.m_pending_dialog_ctx;
            Dlgmgr_state.m_pending_dialog_ctx = null;

            l_dialog_ctx.m_event_callback = p_event_callback;
            l_dialog_ctx.m_notify_callback = p_notify_callback;
            l_dialog_ctx.m_event_callback_ctx = p_event_ctx;
            // The id returned is the handle already assigned to the context, the same value that
            // find_field, is_visible and show_dialog later pass to get_object_for_handle.
            p_return_object_id = l_dialog_ctx.m_object_handle;
            return true;
        }
        public bool create_user_control (string p_control_name, int p_dialog_resource_id,
                string p_dialog_title, out int p_return_object_id)
        {
            p_return_object_id = 0;
            return false;
        }

        public bool check_field_names (string p_dialog_name, string[] p_dtb_names, bool[] p_dtb_exists)
        {
            return false;
        }
        /// <summary>
        /// Resolves the dialog handle, looks the field up by name in its field list and returns the
        /// field's own handle. A result of 0 means not found: the dialog handle is wrong, its field
        /// list is still null, or the name is absent.
        /// </summary>
        public int find_field (int p_dialog_resource_id, string p_field_name, int p_tab_item_id)
        {
            HTML_dialog_ctx l_dialog_ctx = Dlgmgr_state.get_object_for_handle(p_dialog_resource_id) as HTML_dialog_ctx;
            if (l_dialog_ctx == null) {
                return 0;
            }

            if (l_dialog_ctx.m_field_list == null) {
                return 0;
            }
            HTML_field_ctx l_field_ctx;
            l_dialog_ctx.m_field_list.TryGetValue(p_field_name, out l_field_ctx);
            if (l_field_ctx == null) {
                return 0;
            }
            return l_field_ctx.m_object_handle;
        }
        public bool set_user_data (int p_dlg_control_id, int p_value)
        {
            // The handle must resolve to a field context; a dialog handle fails the as-cast and
            // yields false.
            HTML_field_ctx l_field_ctx = Dlgmgr_state.get_object_for_handle(p_dlg_control_id) as HTML_field_ctx;
            if (l_field_ctx == null) {
                return false;
            }
            // The int is kept as a pointer-sized value on the field, so 42 is stored as an IntPtr
            // of 42.
            l_field_ctx.m_user_data = new IntPtr(p_value);
            return true;
        }

        public bool set_tooltip (int p_dlg_control_id, string p_tooltip_string)
        {
            return false;
        }

        public bool get_text_value (int p_dlg_control_id, out string p_contents)
        {
            p_contents = null;
            HTML_field_ctx l_field_ctx = Dlgmgr_state.get_object_for_handle(p_dlg_control_id) as HTML_field_ctx;
            if (l_field_ctx == null) {
                return false;
            }
            // Returns the contents as last stored by set_text or, for a drawing area, the batch
            // string accumulated since draw_area_start_draw.
            p_contents = l_field_ctx.m_contents;
            return true;
        }
        public int get_button_value (int p_dlg_control_id)
        {
            HTML_field_ctx l_field_ctx = Dlgmgr_state.get_object_for_handle(p_dlg_control_id) as HTML_field_ctx;
            if (l_field_ctx == null) {
                return 0;
            }
            // Returns the value last stored through set_button_value, or 0 when the handle does
            // not resolve.
            return l_field_ctx.m_button_value;
        }
        public int get_expander_value (int p_dlg_control_id)
        {
            return 0;
        }
        public bool get_navigation_uri (int p_dialog_resource_id, out string p_uri)
        {
            p_uri = null;
            return false;
        }
        public bool set_cancel_navigation (int p_dialog_resource_id, bool p_value)
        {
            return false;
        }
        public int get_user_data (int p_dlg_control_id)
        {
            return 0;
        }
        public bool set_text (int p_dlg_control_id, string p_text, int p_flags)
        {
            HTML_field_ctx l_field_ctx = Dlgmgr_state.get_object_for_handle(p_dlg_control_id) as HTML_field_ctx;
            if (l_field_ctx == null) {
                return false;
            }

            // The result is true once the control resolves, even when the text equals the stored
            // one and no change gets flagged.
            mark_text_change(l_field_ctx, p_text);
            return true;
        }
        public bool set_button_value (int p_dlg_control_id, int p_other_dlg_control_id, int p_button_value)
        {
            HTML_field_ctx l_field_ctx = Dlgmgr_state.get_object_for_handle(p_dlg_control_id) as HTML_field_ctx;
            if (l_field_ctx != null) {
                // Only checkbox and radio fields take a value; other types and unknown handles are
                // passed over, yet the method still returns true.
                if (l_field_ctx.m_type == "checkbox" || l_field_ctx.m_type == "radio") {
                    int l_button_value = p_button_value;
                    if (p_other_dlg_control_id != 0) {
                        HTML_field_ctx l_other_field_ctx = Dlgmgr_state.get_object_for_handle(p_other_dlg_control_id) as HTML_field_ctx;
                        // With a partner control the pair is kept opposite: setting 1 gives the
                        // partner 0, setting 0 gives it 1, and setting 2 is first turned into 0 so
                        // the partner gets 1, whatever m_is_three_state says.
                        if (l_button_value == 2) {
                            l_button_value = 0;
                        }
                        if (l_other_field_ctx!=null) {
                            if (l_other_field_ctx.m_type == "checkbox" || l_other_field_ctx.m_type == "radio") {
                                // The partner is flagged before this control, and only if it too
                                // is a checkbox or radio; a partner handle that does not resolve
                                // still lets this control change.
                                mark_button_value_change(l_other_field_ctx, 1 - l_button_value);
                            }
                        }
                        mark_button_value_change(l_field_ctx, l_button_value);
                    }
                    else {
                        // Without a partner, 2 survives only on a field marked three-state and
                        // becomes 0 elsewhere; other values pass through unchanged.
                        if (l_button_value == 2 && l_field_ctx.m_is_three_state==false) {
                            l_button_value = 0;
                        }
                        mark_button_value_change(l_field_ctx, l_button_value);
                    }
                }
            }
            return true;
        }
        public bool set_expander_value (int p_dlg_control_id, int p_button_value)
        {
            return false;
        }
        public bool is_visible (int p_dialog_resource_id)
        {
            // An existing dialog counts as visible once its m_field_list is non-null. show_dialog
            // uses the inverse test, so for an existing dialog exactly one of the two returns
            // true.
            HTML_dialog_ctx l_dialog_ctx = Dlgmgr_state.get_object_for_handle(p_dialog_resource_id) as HTML_dialog_ctx;
            if (l_dialog_ctx != null && l_dialog_ctx.m_field_list != null) {
                return true;
            }
            return false;
        }
        public bool show_dialog (int p_dialog_resource_id, int p_show_flags)
        {
            // Returns true only for a dialog whose field list is still null; an unknown handle
            // gives false.
            HTML_dialog_ctx l_dialog_ctx = Dlgmgr_state.get_object_for_handle(p_dialog_resource_id) as HTML_dialog_ctx;
            if (l_dialog_ctx != null && l_dialog_ctx.m_field_list == null) {
                return true;
            }
            return false;
        }
        public bool is_control_enabled (int p_dlg_control_id)
        {
            HTML_field_ctx l_field_ctx = Dlgmgr_state.get_object_for_handle(p_dlg_control_id) as HTML_field_ctx;
            return (l_field_ctx != null && l_field_ctx.m_enabled);
        }
        public bool enable_control (int p_dlg_control_id, int p_sensitive)
        {
            // Any nonzero p_sensitive enables the field and 0 disables it; true is returned even
            // when the handle does not resolve.
            HTML_field_ctx l_field_ctx = Dlgmgr_state.get_object_for_handle(p_dlg_control_id) as HTML_field_ctx;
            if (l_field_ctx != null) {
                mark_enable_state(l_field_ctx, p_sensitive!=0);
            }
            return true;
        }
        public bool is_control_visible (int p_dlg_control_id)
        {
            return false;
        }
        public bool show_control (int p_dlg_control_id, int p_show)
        {
            return false;
        }
        public void dispatch_on_thread (int p_dialog_resource_id, Dispatch_on_thread p_delegate, IntPtr p_routine,
                IntPtr p_callback_ctx, IntPtr p_parameter, bool p_wait_for_completion)
        {
            // Engine callbacks run under the same mutex that ScatterQueueDialog uses for
            // serialization, so they do not interleave with it. The mutex is released even if
            // p_delegate throws.
            ScatterQueueDialog.g_serialization_mutex.WaitOne();
            try {
                // The delegate runs synchronously on the calling thread, so it has finished by the
                // time this method returns.
                p_delegate(p_routine, p_callback_ctx, p_parameter);
            }
            finally {
                ScatterQueueDialog.g_serialization_mutex.ReleaseMutex();
            }
        }
        public void hide_dialog (int p_dialog_resource_id)
        {
            
        }
        public void set_field_bold_font (int p_dlg_control_id, int p_font_height)
        {
            //has no meaning in this context
        }
        public void set_cancel_dlg_enabled (int p_dialog_resource_id, bool p_enabled)
        {
            //has no meaning in this context
        }
        public void set_window_title (int p_dialog_resource_id, string p_title_desc)
        {
            
        }
        public void set_window_icon (int p_dialog_resource_id, string p_icon_name)
        {
            
        }
        /// <summary>
        /// Maps the two internal type names to "DataGrid" and "Canvas". Any other existing field
        /// returns true with an empty string, and an unknown handle returns false with an empty
        /// string.
        /// </summary>
        public bool get_control_type (int p_dlg_control_id, out string p_contents)
        {
            p_contents = "";

            HTML_field_ctx l_field_ctx = Dlgmgr_state.get_object_for_handle(p_dlg_control_id) as HTML_field_ctx;
            if (l_field_ctx == null) {
                return false;
            }

            if (l_field_ctx.m_type == "datagrid") {
                p_contents = "DataGrid";
            }
            else if (l_field_ctx.m_type == "drawingarea") {
                p_contents = "Canvas";
            }
            return true;
        }        
        public bool get_window_title (int p_dlg_control_id, out string p_window_title)
        {
            p_window_title = null;
            return false;
        }
        public void init_drawing_area (int p_dlg_control_id, bool p_allow_context_menu, out int p_area_size_x, out int p_area_size_y)
        {
            p_area_size_x = 0;
            p_area_size_y = 0;
            // Reports the size stored on the field; both outputs stay 0 when the handle does not
            // resolve.
            HTML_field_ctx l_field_ctx = Dlgmgr_state.get_object_for_handle(p_dlg_control_id) as HTML_field_ctx;
            if (l_field_ctx != null) {
                p_area_size_x = l_field_ctx.m_draw_area_width;
                p_area_size_y = l_field_ctx.m_draw_area_height;
            }
        }
        public void draw_area_3d_start_draw (int p_dlg_control_id, out int p_area_size_x, out int p_area_size_y)
        {
            p_area_size_x = 0;
            p_area_size_y = 0;
        }
        public void draw_area_3d_end_draw (int p_dlg_control_id)
        {
        }
        public uint get_opengl_font_offset (int p_dlg_control_id)
        {
            return 0;
        }
        /// <summary>
        /// Starting a draw also empties the field's contents, so batches appended afterwards by
        /// draw_area_batch or draw_area_add_mem_image form a fresh frame instead of extending the
        /// previous one.
        /// </summary>
        public bool draw_area_start_draw (int p_dlg_control_id, out int p_area_size_x, out int p_area_size_y)
        {
            p_area_size_x = 0;
            p_area_size_y = 0;
            HTML_field_ctx l_field_ctx = Dlgmgr_state.get_object_for_handle(p_dlg_control_id) as HTML_field_ctx;
            if (l_field_ctx != null) {
                p_area_size_x = l_field_ctx.m_draw_area_width;
                p_area_size_y = l_field_ctx.m_draw_area_height;
                // Without this reset, mark_draw_area_change would append to the last frame, so a
                // new "B" after an old "A" would give "A B" rather than "B". The changed flag is
                // not raised here; the next appended batch raises it.
                l_field_ctx.m_contents = "";
            }
            return true;
        }
        public bool draw_area_end_draw (int p_dlg_control_id)
        {
            return true;
        }
        public void out_message (string p_message)
        {
            
        }
        public bool get_ok (string p_message, int p_flags, out int p_msg_box_return)
        {
            p_msg_box_return = 0;
            return false;
        }
        public void get_ok_modeless (string p_message, int p_flags, On_get_ok_done p_net_callback,
                IntPtr p_done_callback, IntPtr p_context)
        {
        }
        public void begin_wait_cursor ()
        {
        }
        public void end_wait_cursor ()
        {
        }
        public void simulate_button (int p_dialog_resource_id, int p_button)
        {
        }
        public void set_slider_range(int p_dlg_control_id, int low, int high)
        {

        }

        public void set_slider_gradient(int p_dlg_control_id, int p_red_st, int p_green_st, int p_blue_st,
                int p_red_sp, int p_green_sp, int p_blue_sp)
        {

        }

        public void set_slider_gradient(int p_dlg_control_id, List<int> p_rgb)
        {

        }

        public double get_slider_client_width(int p_dlg_control_id)
        {
            return -1;
        }

        public void set_slider_ticfreq(int p_dlg_control_id, int ticfreq)
        {

        }

        public void set_slider_value(int p_dlg_control_id, int value)
        {

        }

        public int get_rangecontrol_value(int p_dlg_control_id)
        {
            return 0;

        }

    public void set_rangecontrol_value(int p_dlg_control_id, int value)
    {

    }
    public void set_one_combobox_row(int p_dlg_control_id, int p_row_num, string p_row_text, int p_is_disabled, int p_rgb)
    {

    }

    public int get_combobox_desc_index(int p_dlg_control_id, string p_item_desc)
    {
        return 0;
    }

    public bool get_combobox_sel(int p_dlg_control_id, out string p_contents)
    {
        p_contents = null;
        return false;
    }

    public void get_combobox_sel_index(int p_dlg_control_id, out int index)
    {
        index = 0;
    }

    public void set_combobox_sel_index(int p_dlg_control_id, int index)
    {

    }

    public void set_combobox_item(int p_dlg_control_id, string p_value)
    {

    }

    public void set_combobox_item_enables(int p_dlg_control_id, int p_list_enabled_state)
    {

    }

    public int get_tab_selected_index(int p_dlg_control_id)
    {
        return 0;
    }

    public int get_tab_index(int p_dlg_control_id, int p_tab_object_id)
    {
        return 0;
    }

    public bool set_tab_index(int p_dlg_control_id, int index)
    {
        return false;
    }
    public bool get_tab_title_name(int p_dlg_control_id, int p_tab_object_id, out string p_tab_title)
    {
        p_tab_title = null;
        return false;
    }

    public bool set_tab_title_name(int p_dlg_control_id, int p_tab_object_id, string p_tab_title)
    {
        return false;
    }

    public void add_tab(int p_dialog_resource_id, int p_control_id, int p_insert_index,
            bool p_hide_tab_headers)
    {

    }

    public void remove_tab(int p_dlg_resource_id, int p_tab_object_id)
    {

    }

    public void reset_tabcontrol(int p_dlg_control_id)
    {

    }

    public void reset_datagrid(int p_dlg_control_id, string p_column_labels, int p_color_icon_flags)
    {
        // Labels are recorded first, then the row lists are dropped and m_datagrid_reset_seen is
        // raised, so rows sent afterwards through set_one_datagrid_row start new lists.
        HTML_field_ctx l_field_ctx = Dlgmgr_state.get_object_for_handle(p_dlg_control_id) as HTML_field_ctx;
        if (l_field_ctx != null) {
            mark_column_labels_state(l_field_ctx, p_column_labels);
            mark_reset_datagrid(l_field_ctx);
        }
    }

    public void clear_datagrid(int p_dlg_control_id)
    {

    }

    public void sort_datagrid(int p_dlg_control_id, int p_column, Datagrid_sort_cb p_sort_cb, IntPtr p_context)
    {

    }

    public int get_datagrid_sel_index(int p_dlg_control_id)
    {
        return 0;
    }

    public void set_datagrid_column_colors(int p_dlg_control_id, string p_column_colors)
    {

    }

    public void set_one_datagrid_row(int p_dlg_control_id, int p_row_num, string p_row_text,
            int p_set_row_flags, int p_val_color_icon_1, int p_val_color_icon_2)
    {
        // Rows are appended in call order together with their row numbers; sending the same row
        // number twice yields two entries, not a replacement.
        HTML_field_ctx l_field_ctx = Dlgmgr_state.get_object_for_handle(p_dlg_control_id) as HTML_field_ctx;
        if (l_field_ctx != null) {
            mark_new_datagrid_row(l_field_ctx, p_row_num, p_row_text);
        }
    }

    public void set_datagrid_row_colors(int p_dlg_control_id, int p_row_num, string p_colors_info)
    {

    }

    public void select_datagrid_row(int p_dlg_control_id, int p_row_num, bool p_selected)
    {

    }

    public bool is_datagrid_row_selected(int p_dlg_control_id, int p_row_num)
    {
        return false;
    }

    public void datagrid_scroll_into_view(int p_dlg_control_id, int p_row_num)
    {

    }

    public void set_control_context_menu(int p_dlg_control_id, string p_ctx_menu_name)
    {

    }

    public void set_ctx_menu_info(int p_dlg_control_id, string p_ctx_menu_name, int p_ctx_menu_disables,
            int p_ctx_menu_check_marks)
    {

    }

    public bool get_translation(string p_uid_name, out string p_translation)
    {
        p_translation = null;
        return false;
    }

    public bool draw_area_batch(int p_drawing_area_id, string p_draw_batch_param)
    {
        // Appends the batch to the drawing area's accumulated contents; the result is false
        // whether or not the control resolved.
        HTML_field_ctx l_field_ctx = Dlgmgr_state.get_object_for_handle(p_drawing_area_id) as HTML_field_ctx;
        if (l_field_ctx != null) {
            mark_draw_area_change(l_field_ctx, p_draw_batch_param);
        }
        return false;
    }
    public void get_foreground_color(int p_dlg_control_id, out byte p_transp, out byte p_red, out byte p_green,
            out byte p_blue)
    {
        p_transp = 0;
        p_red = 0;
        p_green = 0;
        p_blue = 0;
    }

    public void set_foreground_color(int p_dlg_control_id, int p_red, int p_green, int p_blue)
    {

    }

    public void get_window_pos(int p_dialog_resource_id, out int p_pos_x, out int p_pos_y, out int p_size_x,
            out int p_size_y)
    {
        p_pos_x = 0;
        p_pos_y = 0;
        p_size_x = 0;
        p_size_y = 0;
    }

    public void set_window_pos(int p_dialog_resource_id, int p_pos_x, int p_pos_y, int p_size_x,
            int p_size_y)
    {

    }

    public int set_fullscreen(int p_dialog_resource_id, string p_monitor_name)
    {
        return 0;
    }

    public void start_timer(int p_dialog_resource_id, int p_milli_seconds, int p_timer_id)
    {

    }

    public void stop_timer(int p_dialog_resource_id, int p_timer_id)
    {

    }

    public void stop_all_timers(int p_dialog_resource_id)
    {

    }

    public bool set_focus_and_select(int p_dlg_control_id)
    {
        return false;
    }

    public void get_shape_fill(int p_dlg_control_id, out byte p_red, out byte p_green, out byte p_blue)
    {
        p_red = 0;
        p_green = 0;
        p_blue = 0;
    }

    public void set_shape_fill(int p_dlg_control_id, byte red, byte green, byte blue)
    {

    }

    public void set_webbrowser_source(int p_dlg_control_id, string p_uri)
    {


    }

    public bool get_text_size(int p_drawing_area_id, int p_font_height, string p_text, out int p_size_x, out int p_size_y)
    {
        p_size_x = 0;
        p_size_y = 0;
        return false;
    }

    public void draw_area_add_image(int p_drawing_area_id, string p_image_name, int p_pict_x, int p_pict_y, 
            int p_width, int p_height, int p_flags)
    {

    }

    public void draw_area_add_mem_image(int p_drawing_area_id, int p_pict_x, int p_pict_y, 
            int p_width, int p_height, IntPtr p_image_data, int p_image_data_width, int p_image_x, int p_image_y, 
            int p_image_width, int p_image_height, int p_image_angle, int p_flags, string p_image_name)
    {
        // Encodes a rectangle of a caller-owned pixel buffer as PNG once per distinct name, size
        // and offset. It then appends a draw command that refers to the cached image by GUID. A
        // null or empty image name draws nothing, since the name is part of the cache key.
        HTML_field_ctx l_field_ctx = Dlgmgr_state.get_object_for_handle(p_drawing_area_id) as HTML_field_ctx;
        if (l_field_ctx != null) {
            if (string.IsNullOrEmpty(p_image_name)) {
                return;
            }

            // Since mem images are a frequent source of redundant serialization, we try to send
            // them to the client as a special img string. Also, the client is able to utilize image
            // caching because the string always goes back as the same, first string.
            const int RGBA_SIZE = 4;
            // Four bytes per pixel, matching the Bgr32 format below; a buffer 100 pixels wide
            // gives a row_size of 400 bytes.
            int row_size = p_image_data_width * RGBA_SIZE;
            string fullImgStr = null;
            string img_string = null;
            byte[] image_bytes = null;
            // The key covers name, width, height and source offset, so the same name cut at
            // another rectangle is encoded and cached separately under its own GUID.
            if (!m_image_cache.TryGetValue(p_image_name, p_image_width, p_image_height, p_image_x, p_image_y,
                    out image_bytes, out img_string)) {
                // The start pointer is moved to the rectangle's top-left pixel. With row_size 400,
                // p_image_x 10 and p_image_y 5, it advances 10*4 + 5*400 = 2040 bytes. The buffer
                // length passed is p_image_height rows of row_size each.
                BitmapSource bitmapSource = BitmapSource.Create(p_image_width, p_image_height, 72, 72, PixelFormats.Bgr32,
                    null, p_image_data + p_image_x * RGBA_SIZE + p_image_y * row_size, p_image_height * row_size, row_size);
                TransformedBitmap transformedBitmap = new TransformedBitmap();
                transformedBitmap.BeginInit();
                transformedBitmap.Source = bitmapSource;
                Matrix transform_matrix = new Matrix();
                // Scaling y by -1 mirrors the image vertically, so the first row in memory ends up
                // as the bottom row of the PNG.
                transform_matrix.Scale(1.0, -1.0);
                transformedBitmap.Transform = new MatrixTransform(transform_matrix);
                transformedBitmap.EndInit();

                PngBitmapEncoder bitmapEncoder = new PngBitmapEncoder();
                bitmapEncoder.Frames.Add(BitmapFrame.Create(transformedBitmap));
                MemoryStream ms = new MemoryStream();
                bitmapEncoder.Save(ms);
                ms.Position = 0;
                image_bytes = ms.GetBuffer();
                // Each newly encoded image gets a fresh GUID; that string goes into the draw
                // command and is what get_dlgmgr_image_for_guid is queried with.
                img_string = Guid.NewGuid().ToString();
                m_image_cache.Add(p_image_name, p_image_width, p_image_height, p_image_x, p_image_y, img_string, image_bytes);
            }

            // The command has the form M x y width height flags followed by the quoted GUID, for
            // example M 10 20 64 32 0 and the GUID. It joins the draw area's contents like any
            // other batch.
            fullImgStr = string.Format("M {0} {1} {2} {3} {4} \"{5}\"", p_pict_x, p_pict_y, p_width, 
                        p_height, p_flags, img_string);
            mark_draw_area_change(l_field_ctx, fullImgStr);

        }
    }

    public void draw_area_add_image_file(int p_drawing_area_id, string p_file_name, int p_pict_x, int p_pict_y,
            int p_width, int p_height, int p_flags)
    {

    }

    public void set_window_top_most(int p_dialog_resource_id, bool p_top_most)
    {

    }

    public void bring_window_to_foreground(int p_dialog_resource_id)
    {

    }

    public bool get_bitmap_data(string p_bitmap_name, out int p_bitmap_width, out int p_bitmap_height,
            out int p_bitmap_bits_per_pixel, out byte[] p_bitmap_data)
    {
        p_bitmap_width = 0;
        p_bitmap_height = 0;
        p_bitmap_bits_per_pixel = 0;
        p_bitmap_data = null;
        return false;
    }

    public bool get_files_dropped_list (int p_dialog_resource_id, out string[] p_files_dropped)
    {
        p_files_dropped = null;
        return false;
    }
    public bool get_help_page_name(int p_dialog_resource_id, out string p_help_page_name)
    {
        p_help_page_name = null;
        return false;
    }

    public int do_remote_communication(string p_remote_display_id, int p_function_code)
    {
        return 0;
    }

    public void return_dialog_result(int p_status, string p_return_string, int p_return_int)
    {

    }

    public void return_dialog_result_to_id(int p_object_id, int p_status, string p_return_string, int p_return_int)
    {

    }

    public bool get_persistent_data(string p_data_key, out string p_data_value, out int p_error_code)
    {
        p_data_value = null;
        p_error_code = 0;
        return false;
    }

    public bool set_persistent_data(string p_data_key_value, int p_flush_later, out int p_error_code)
    {
        p_error_code = 0;
        return false;
    }

    //--------------------------------------------------------
    //            H E L P E R   F U N C T I O N S          --
    //--------------------------------------------------------
    private void mark_button_value_change(HTML_field_ctx p_field_ctx, int p_button_value) {
        // The changed flag is raised only when the value actually differs, so setting 1 on a
        // button already at 1 leaves its flag as it was; none of these helpers ever clears a flag.
        if (p_field_ctx.m_button_value != p_button_value) {
            p_field_ctx.m_button_value_changed = true;
            p_field_ctx.m_button_value = p_button_value;
        }
    }

    private void mark_enable_state(HTML_field_ctx p_field_ctx, bool p_is_enabled) {
        // Same rule for the enabled state: enabling a field that is already enabled changes
        // nothing.
        if (p_field_ctx.m_enabled != p_is_enabled) {
            p_field_ctx.m_enabled_state_changed = true;
            p_field_ctx.m_enabled = p_is_enabled;
        }
    }

    private void mark_text_change(HTML_field_ctx p_field_ctx, string p_text) {
        // C# string inequality compares contents, so an equal but distinct string flags no change,
        // while null and "" count as different.
        if (p_field_ctx.m_contents != p_text) {
            p_field_ctx.m_contents_changed = true;
            p_field_ctx.m_contents = p_text;
        }
    }

    private void mark_draw_area_change(HTML_field_ctx p_field_ctx, string p_draw_area_batch) {
        // Unlike the other helpers, a draw batch always flags a change. Batches are joined with a
        // single space, so contents "A" plus batch "B" become "A B".
        p_field_ctx.m_contents_changed = true;
        if (string.IsNullOrEmpty(p_field_ctx.m_contents)) {
            p_field_ctx.m_contents = p_draw_area_batch;
        }
        else {
            p_field_ctx.m_contents = p_field_ctx.m_contents + " " + p_draw_area_batch;
        }
    }
    private void mark_column_labels_state(HTML_field_ctx p_field_ctx, string p_column_labels) {
        // Labels follow the same compare-then-flag rule, so a reset with unchanged labels leaves
        // m_column_labels_changed as it was.
        if (p_field_ctx.m_column_labels!=p_column_labels) {
            p_field_ctx.m_column_labels_changed = true;
            p_field_ctx.m_column_labels = p_column_labels;
        }
    }
    private void mark_new_datagrid_row(HTML_field_ctx p_field_ctx, int p_row_num, string p_row_text) {
        // The two lists are created together and always appended together, so they keep the same
        // length and index i of one matches index i of the other.
        if (p_field_ctx.m_data_grid_rows_text == null) {
            p_field_ctx.m_data_grid_rows_text = new List<string>();
            p_field_ctx.m_data_grid_rows_numbers = new List<int>();
        }
        p_field_ctx.m_data_grid_rows_text.Add(p_row_text);
        p_field_ctx.m_data_grid_rows_numbers.Add(p_row_num);
    }
    private void mark_reset_datagrid(HTML_field_ctx p_field_ctx) {
        // Nulling both lists lets mark_new_datagrid_row recreate them empty on the next row.
        p_field_ctx.m_datagrid_reset_seen = true;
        p_field_ctx.m_data_grid_rows_text = null;
        p_field_ctx.m_data_grid_rows_numbers = null;
    }

}
}
