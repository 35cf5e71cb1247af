/*
 * Checks over HTTP, as a browser would, that the site serves its main page and builds its queue
 * tree from printer and queue rows that each test inserts just before.
 */
using Xunit;

namespace MelnoRel.Tests
{
    public class SiteTests
    {
        [Fact]
        public void Core_page_is_served_with_the_fields_its_code_fills()
        {
            // The session is not native, so the page must report gIsNativeGUIContext=false.
            var site = new Site(Site.User().m_ID);
            string page = site.Get("core.aspx");
            Assert.Contains("id=\"leftSideWrapper\"", page);
            Assert.Contains("gIsNativeGUIContext=false;", page);
            Assert.Contains("(.NET) @ 127.0.0.1", page);
            Assert.Contains("name=\"uploadIFrame\"", page);
        }

        [Fact]
        public void Queue_view_lists_a_printer_and_its_queue_from_the_database()
        {
            var printer = Site.Printer();
            var queue = Site.Queue(printer);
            var site = new Site(Site.User().m_ID);
            // The init tree shows printers collapsed; a queue box, keyed by workflow type ID
            // rather than node ID, appears only once that printer is expanded.
            string tree = site.Async("REQTYPE=rebuildQueueView&REQPARAM1=init");
            Assert.Contains("printerBox_" + printer.m_ID, tree);
            Assert.DoesNotContain("queueBox_" + queue.m_WorkflowTypeID, tree);
            tree = site.Async("REQTYPE=rebuildQueueView&REQPARAM1=expandPrinter&REQPARAM2=" + printer.m_ID);
            Assert.Contains("queueBox_" + queue.m_WorkflowTypeID, tree);
        }
    }
}
