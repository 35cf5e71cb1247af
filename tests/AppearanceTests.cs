/*
 * Drives the site's requests for the appearance window, the customizing parameters and the queue's
 * job list, then checks the answers and what was stored. Each test makes its own printer, queue,
 * user and job with the Site helpers and reads results back through the request answers,
 * System_info or DB.g_db_context.
 */
using System;
using System.IO;
using MelnoRel.net;
using Xunit;

// The theme switch changes the site's theme file, which every page reads: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MelnoRel.Tests
{
    /// <summary>Queue colours, per-user settings and the theme.</summary>
    public class AppearanceTests
    {
        [Fact]
        public void A_queue_colour_set_from_the_appearance_window_comes_back_in_the_tree_stylesheet()
        {
            var printer = Site.Printer();
            var queue = Site.Queue(printer);
            var site = new Site(Site.User().m_ID, true);
            // Before any colour is stored, the appearance window for this queue must already offer
            // the background colour field.
            Assert.Contains("css_background_color", site.Async("REQTYPE=getWindowContent&REQPARAM1=appearanceWin&CURQUEID=" + queue.m_WorkflowTypeID));
            // REQPARAM3 carries comma-separated "name:value" pairs for the queue. It is escaped as
            // one data value because it contains '#', ',' and ':'.
            site.Async("REQTYPE=setCustomizingParameter&REQPARAM1=queue&REQPARAM2=" + queue.m_WorkflowTypeID + "&REQPARAM3=" + Uri.EscapeDataString("css_background_color:#123456,css_color:#fedcba"));
            // Expanding the printer rebuilds the queue tree, whose stylesheet call must carry the
            // colour stored just above.
            string tree = site.Async("REQTYPE=rebuildQueueView&REQPARAM1=expandPrinter&REQPARAM2=" + printer.m_ID);
            Assert.Contains("setStyleSheetByTitle(\"customColors\"", tree);
            Assert.Contains("#123456", tree);
        }

        [Fact]
        public void A_user_setting_is_stored_and_read_back()
        {
            var user = Site.User();
            var site = new Site(user.m_ID);
            site.Async("REQTYPE=setCustomizingParameter&REQPARAM1=user&REQPARAM2=" + user.m_ID + "&REQPARAM3=is_joblist_colored:1");
            string error;
            // The value is read back through System_info by user rather than through another
            // request, so the check covers the stored row itself.
            Assert.Equal("1", System_info.get_customizing_parameter_by_session("is_joblist_colored", user.m_ID, out error));
            // The saved row interleaves REQPARAM4-6 with REQPARAM7-8: 1, 2, 3 and a, b give
            // "1,a,2,b,3". The request itself answers "Hello World".
            Assert.Equal("Hello World", site.Async("REQTYPE=saveUIElements&REQPARAM4=1&REQPARAM5=2&REQPARAM6=3&REQPARAM7=a&REQPARAM8=b"));
            Assert.Equal("1,a,2,b,3", DB.g_db_context.CustomParameters.find_single("WHERE Name = 'uisettings' AND UserID = " + user.m_ID, out error).m_Value);
        }

        [Fact]
        public void The_theme_file_switches_between_the_classic_and_the_new_job_list()
        {
            var printer = Site.Printer();
            var queue = Site.Queue(printer);
            Site.Job(queue, "themed");
            var site = new Site(Site.User().m_ID, true);
            string query = "REQTYPE=queuejobs&CURPRIID=" + printer.m_ID + "&CURQUEID=" + queue.m_WorkflowTypeID;
            // With the classic theme, the job list comes back as HTML that begins with the header
            // slice.
            Assert.StartsWith("<div id=\"JobHeaderSlice\">", site.Async(query));
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            // Walks up from the test output folder until it reaches the folder that holds
            // 001_MelnoRelnet, where the site's assets live.
            while (!Directory.Exists(Path.Combine(dir, "001_MelnoRelnet")))
                dir = Path.GetDirectoryName(dir);
            string theme_file = Path.Combine(dir, "001_MelnoRelnet", "assets", "user_settings.txt");
            string classic = File.ReadAllText(theme_file);
            try
            {
                File.WriteAllText(theme_file, "var theme = light\n");
                // With "light", the same query answers a JSON array instead.
                Assert.StartsWith("[{", site.Async(query));
            }
            finally
            {
                // Restoring the theme in finally puts the classic theme back even when the
                // assertion above fails.
                File.WriteAllText(theme_file, classic);
            }
        }
    }
}
