// Stand-in for the dialog-toolbox interface of the desktop dialog engine (a WPF "dtb" assembly
// that is not in this tree): HTML_dtbmgr implements IWpf_dtbmgr so that the engine can drive
// dialogs in a browser. It names the members that the dialog engine's stand-in
// (Scatter_dialog_engine.cs) calls; the callback delegates carry the shapes HTML_dialog_ctx and
// HTML_dtbmgr use. Compiled into MelnoRel.net.dll.
using System;

namespace MelnoRel.net
{
    public interface IWpf_dtbmgr
    {
        bool create_dialog(string p_dialog_name, On_event p_event_callback, On_notify p_notify_callback,
            IntPtr p_event_ctx, IntPtr p_owner_hwnd, out int p_return_object_id);
        int find_field(int p_dialog_resource_id, string p_field_name, int p_tab_item_id);
        bool set_user_data(int p_dlg_control_id, int p_value);
        bool get_text_value(int p_dlg_control_id, out string p_contents);
        bool set_text(int p_dlg_control_id, string p_text, int p_flags);
    }

    /// <summary>
    /// The events a dialog reports to the engine's callback.
    /// </summary>
    public enum Wpf_events
    {
        wpf_ev_dtb_event,
        wpf_ev_button_click,
        wpf_ev_key_focus_lost,
        wpf_ev_mouse_down,
        wpf_ev_mouse_move,
        wpf_ev_mouse_up
    }

    public delegate void On_event(IntPtr p_context, Wpf_events p_event, IntPtr p_user_data, int p_param_1, int p_param_2);
    public delegate void On_notify(IntPtr p_context);
    public delegate void On_get_ok_done(IntPtr p_context);
    public delegate void Datagrid_sort_cb(IntPtr p_context);
    public delegate void Dispatch_on_thread(IntPtr p_routine, IntPtr p_context, IntPtr p_parameter);
}
