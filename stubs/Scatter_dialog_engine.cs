// Stand-in for the desktop dialog engine that drives the scatter-queue dialog through
// IWpf_dtbmgr (the engine is outside this tree; HTML_dtbmgr is its HTML side). It opens the
// dialog "qscatter" for a queue and keeps the dialog's fields "timer" (the queue's scatter-proof
// timer in seconds), "timer_text" (that interval as text) and the button "apply", which stores the
// timer through Queue_info. Compiled into MelnoRel.net.dll.
using System;

namespace MelnoRel.net
{
    public class Scatter_dialog_engine
    {
        private const int k_apply = 1;
        private readonly IWpf_dtbmgr m_dtbmgr;
        private readonly int m_queue_id;
        private readonly On_event m_on_event;
        private int m_dialog_id;

        private Scatter_dialog_engine(IWpf_dtbmgr p_dtbmgr, int p_queue_id)
        {
            m_dtbmgr = p_dtbmgr;
            m_queue_id = p_queue_id;
            m_on_event = on_event;
        }

        /// <summary>Opens the dialog; the pending dialog context of Dlgmgr_state takes it.</summary>
        public static Scatter_dialog_engine open(IWpf_dtbmgr p_dtbmgr, int p_queue_id)
        {
            Scatter_dialog_engine engine = new Scatter_dialog_engine(p_dtbmgr, p_queue_id);
            p_dtbmgr.create_dialog("qscatter", engine.m_on_event, null, IntPtr.Zero, IntPtr.Zero, out engine.m_dialog_id);
            return engine;
        }

        private void show_timer(Queue_info p_queue)
        {
            uint? timer = p_queue.scatter_proof_timer;
            m_dtbmgr.set_text(m_dtbmgr.find_field(m_dialog_id, "timer", 0), timer.HasValue ? timer.Value.ToString() : "", 0);
            m_dtbmgr.set_text(m_dtbmgr.find_field(m_dialog_id, "timer_text", 0), Utilities.get_time_span_text(timer), 0);
        }

        private void on_event(IntPtr p_context, Wpf_events p_event, IntPtr p_user_data, int p_param_1, int p_param_2)
        {
            string error;
            Queue_info queue = Queue_info.create_with_id(m_queue_id, out error);
            if (queue == null)
                return;
            if (p_event == Wpf_events.wpf_ev_dtb_event)
            {
                m_dtbmgr.set_user_data(m_dtbmgr.find_field(m_dialog_id, "apply", 0), k_apply);
                show_timer(queue);
            }
            else if (p_event == Wpf_events.wpf_ev_button_click && p_user_data.ToInt32() == k_apply)
            {
                string text;
                uint seconds;
                if (m_dtbmgr.get_text_value(m_dtbmgr.find_field(m_dialog_id, "timer", 0), out text) && uint.TryParse(text, out seconds))
                    queue.set_scatter_proof_timer(seconds, out error);
                show_timer(Queue_info.create_with_id(m_queue_id, out error) ?? queue);
            }
        }
    }
}
