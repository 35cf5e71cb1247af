/*
 * Runs the scatter-queue dialog end to end. The dialog page for a fresh queue supplies a context
 * id, and XML posts to the async handler then open the dialog, change the timer, press apply and
 * probe an unknown context. Each post reuses that id, so the server has to keep the dialog's state
 * between requests.
 */
using System.Text.RegularExpressions;
using MelnoRel.net;
using Xunit;

namespace MelnoRel.Tests
{
    /// <summary>The scatter-queue dialog over Dlgmgr_async.ashx.</summary>
    public class DialogTests
    {
        [Fact]
        public void A_dialog_round_trip_opens_takes_a_button_and_answers_the_changed_fields()
        {
            var queue = Site.Queue(Site.Printer());
            var site = new Site(Site.User().m_ID, true);
            string page = site.Get("qscatter_dialog.aspx?CURQUEID=" + queue.m_WorkflowTypeID);
            // The scraped context id ties every later post to this dialog instance.
            string ctx = Regex.Match(page, "data-ctx-id=\"(\\d+)\"").Groups[1].Value;
            Assert.NotEqual("0", ctx);
            string opened = site.Post_xml("Dlgmgr_async.ashx", "<dtb><dialog ctx_id=\"" + ctx + "\">"
                + "<element name=\"timer\" type=\"text\" visible=\"true\" enabled=\"true\"></element>"
                + "<element name=\"timer_text\" type=\"label\" visible=\"true\" enabled=\"true\"></element>"
                + "<element name=\"apply\" type=\"button\" visible=\"true\" enabled=\"true\"></element></dialog></dtb>");
            Assert.Contains("<element name=\"timer_text\">", opened);
            site.Post_xml("Dlgmgr_async.ashx", "<event ctx_id=\"" + ctx + "\" type=\"dtb_key_focus_lost_event\" element=\"timer\">120</event>");
            string clicked = site.Post_xml("Dlgmgr_async.ashx", "<event ctx_id=\"" + ctx + "\" type=\"dtb_btn_click_event\" element=\"apply\">1</event>");
            Assert.Contains("<element name=\"timer_text\">", clicked);
            // The 120 sent for timer before the click is what apply writes into the queue node's
            // interval.
            Assert.Equal(120u, DB.g_db_context.WorkflowNodes.find_id(queue.m_ID).m_TimerIntervalSeconds);
            // An unknown context id is answered with an empty dtb element.
            Assert.EndsWith("<dtb/>", site.Post_xml("Dlgmgr_async.ashx", "<event ctx_id=\"99999\" type=\"dtb_btn_click_event\" element=\"apply\">1</event>").Trim());
        }

    }
}
