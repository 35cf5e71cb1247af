// Stand-in for the dialog-toolbox interface of the desktop dialog engine (a WPF "dtb" assembly
// that is not in this tree): HTML_dtbmgr implements IWpf_dtbmgr so that the engine can drive
// dialogs in a browser. Nothing in this tree calls the interface's members, so it names none; the
// callback delegates carry the shapes HTML_dialog_ctx and HTML_dtbmgr use. Compiled into
// MelnoRel.net.dll.
using System;

namespace MelnoRel.net
{
    public interface IWpf_dtbmgr
    {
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
