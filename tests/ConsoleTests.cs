/*
 * Drives AsyncCT.ashx over HTTP the way the console's scripts do, against rows each test inserts
 * itself through Site's helpers. Every test builds its own printer, queue, users and jobs with
 * unique names, so no test depends on another's data. A Site object logs on as a fresh user, sends
 * a query of REQTYPE and parameters, and the test checks substrings of the returned HTML or
 * script.
 */
using System.IO;
using System.Text.RegularExpressions;
using Dorvotro.ColorTunerWeb;
using MelnoRel.net;
using Xunit;

namespace MelnoRel.Tests
{
    /// <summary>The console's requests to AsyncCT.ashx on rows the tests write.</summary>
    public class ConsoleTests
    {
        /// <summary>
        /// Returns where p_text first occurs and fails the test when it is absent; without the
        /// assert a missing job would give -1, which could still pass the ordering comparisons
        /// below.
        /// </summary>
        private static int Index(string p_html, string p_text)
        {
            int i = p_html.IndexOf(p_text);
            Assert.True(i >= 0, p_text + " not in the answer");
            return i;
        }

        [Fact]
        public void Queue_tree_shows_a_group_bound_queue_only_to_members_of_the_group()
        {
            // The queue is bound to this group through its workflow type's AllowUserGroupID, set
            // by Site.Queue from group.m_ID.
            var group = Site.Insert(DB.g_db_context.UserGroups, new Ctw_UserGroup { m_Name = Site.Unique("group"), m_InternalName = Site.Unique("group") });
            var printer = Site.Printer();
            var queue = Site.Queue(printer, group.m_ID);
            var member = Site.User();
            Site.Insert(DB.g_db_context.UserGroupMemberships, new Ctw_UserGroupMembership { m_UserID = member.m_ID, m_UserGroupID = group.m_ID });
            string query = "REQTYPE=rebuildQueueView&REQPARAM1=expandPrinter&REQPARAM2=" + printer.m_ID;
            Assert.Contains("queueBox_" + queue.m_WorkflowTypeID, new Site(member.m_ID).Async(query));
            // A second fresh user belongs to no group, so expanding the same printer must not show
            // even the printer's box.
            Assert.DoesNotContain("printerBox_" + printer.m_ID, new Site(Site.User().m_ID).Async(query));
        }

        [Fact]
        public void Queue_jobs_are_sorted_by_the_chosen_column_and_paged()
        {
            var printer = Site.Printer();
            var queue = Site.Queue(printer);
            Site.Job(queue, "b-job");
            Site.Job(queue, "a-job");
            Site.Job(queue, "c-job");
            var site = new Site(Site.User().m_ID, true);
            string query = "REQTYPE=queuejobs&CURPRIID=" + printer.m_ID + "&CURQUEID=" + queue.m_WorkflowTypeID;
            // Jobs were inserted in the order b, a, c, so an ascending answer proves the list is
            // sorted and not shown in insertion order.
            string list = site.Async(query + "&SORTBYCOL=2");
            Assert.True(Index(list, "a-job") < Index(list, "b-job") && Index(list, "b-job") < Index(list, "c-job"));
            // The same request again must give the reverse order, so repeating a sort column on
            // the same Site flips the direction.
            list = site.Async(query + "&SORTBYCOL=2");
            Assert.True(Index(list, "c-job") < Index(list, "b-job") && Index(list, "b-job") < Index(list, "a-job"));
            // With one job skipped and a limit of one, all three job boxes are still expected, but
            // two of them carry the updating marker and only one row is filled.
            list = site.Async(query + "&LISTSKIP=1&LISTLIMIT=1");
            Assert.Equal(3, Regex.Matches(list, "id=\"jobBox_").Count);
            Assert.Equal(2, Regex.Matches(list, "jobCol3 updating").Count);
        }

        [Fact]
        public void Search_finds_jobs_by_name_pattern_and_nojobs_answers_the_fixed_message()
        {
            var queue = Site.Queue(Site.Printer());
            string name = Site.Unique("searched");
            Site.Job(queue, name);
            var site = new Site(Site.User().m_ID, true);
            // Dropping the last two characters makes this a partial-name search, for example
            // "searched4711" becomes "searched47".
            Assert.Contains(name, site.Async("REQTYPE=doSearch&REQPARAM1=" + name.Substring(0, name.Length - 2)));
            Assert.DoesNotContain(name, site.Async("REQTYPE=doSearch&REQPARAM1=nothing-like-this"));
            Assert.Contains("JobScrollSlice", site.Async("REQTYPE=nojobs"));
        }

        [Fact]
        public void Selecting_a_waiting_job_enables_hold_and_not_release()
        {
            var queue = Site.Queue(Site.Printer());
            var job = Site.Job(queue);
            var site = new Site(Site.User().m_ID, true);
            // Site.Job makes the job waiting by default, and the answer is a script that hands the
            // button states to updateControlButtons as JSON.
            string buttons = site.Async("REQTYPE=setSelectedObject&CURJOBID=" + job.m_ID + "&CURQUEID=" + queue.m_WorkflowTypeID);
            Assert.StartsWith("<script>updateControlButtons(", buttons);
            Assert.Contains("\"fxnHold\":true", buttons);
            Assert.Contains("\"fxnRelease\":false", buttons);
            Assert.StartsWith("<script>ContextMenu.update(", site.Async("REQTYPE=getJQPContextMenu&CURJOBID=" + job.m_ID));
            // A certified job's button shows the certification's own status.
            Site.Ticket(job, "CT60_CERTIFY_JOB", "1");
            // One patch with target Lab (50, 0, 0) and measured (50, 0, 1) gives a CIE76
            // difference of sqrt(0 + 0 + 1) = 1, inside the maximum tolerance of 3, with a score
            // of 90.
            Site.Measurement(job, 90f, 3, 50, 0, 0, 50, 0, 1);
            Assert.Contains("\"fxnCertifcationLog\":\"approved\"", site.Async("REQTYPE=setSelectedObject&CURJOBID=" + job.m_ID + "&CURQUEID=" + queue.m_WorkflowTypeID));
        }

        [Fact]
        public void Details_of_a_job_a_queue_and_a_printer()
        {
            var printer = Site.Printer();
            var queue = Site.Queue(printer);
            var job = Site.Job(queue, Site.Unique("detailed"));
            var site = new Site(Site.User().m_ID, true);
            Assert.Contains("jobDetail_" + job.m_ID, site.Async("REQTYPE=jobdetails&REQPARAM1=job&CURJOBID=" + job.m_ID));
            Assert.False(string.IsNullOrEmpty(site.Async("REQTYPE=jobdetails&REQPARAM1=queue&CURQUEID=" + queue.m_WorkflowTypeID)));
            Assert.False(string.IsNullOrEmpty(site.Async("REQTYPE=jobdetails&REQPARAM1=printer&CURPRIID=" + printer.m_ID)));
            // A job id with no row is expected to yield an empty answer rather than an error
            // status, which Site.Get would raise as an exception.
            Assert.Equal("", site.Async("REQTYPE=jobdetails&REQPARAM1=job&CURJOBID=99999999"));
        }

        [Fact]
        public void Log_popups_show_the_job_servers_log_rows_and_the_examination_log()
        {
            var queue = Site.Queue(Site.Printer());
            var job = Site.Job(queue);
            // A second node of the same workflow type, whose internal name marks it as the
            // softproof step that the softproofLog window reads.
            var softproof = Site.Insert(DB.g_db_context.WorkflowNodes, new Ctw_WorkflowNode
                { m_Name = Site.Unique("csp"), m_InternalName = "CREATESOFTPROOF", m_WorkflowTypeID = queue.m_WorkflowTypeID });
            // Each pair gives the node the log row hangs on and its text, so the preflight window
            // must show the PROOF node's row and the softproof log the other node's row.
            foreach (var node_text in new[] { (queue.m_ID, "Preflight passed"), (softproof.m_ID, "Softproof written") })
                Site.Insert(DB.g_db_context.ActionLogs, new Ctw_ActionLog { m_JobID = job.m_ID, m_WorkflowNodeID = node_text.Item1, m_TaskIdent = "proof",
                    m_MsgName = "MSG_LOG_VHFSVR_TASK_RAWLOG", m_ServerHostName = "rip", m_Message = "-VHFSVR-I," + node_text.Item2, m_CreateTime = System.DateTime.Now });
            // Site.Job stores the root folder with backslashes, so they are turned back into
            // slashes before writing the log on this machine.
            string folder = job.m_JobRootFolder.Replace('\\', '/') + "/_uploaded_files_/V1/.DeepZoom";
            Directory.CreateDirectory(folder);
            File.WriteAllText(folder + "/ORIGINALCMYK.log", "-CTWMAINT-W,Page examined\n");
            var site = new Site(Site.User().m_ID, true);
            // REQPARAM1 is left empty at the end so that each call appends the window name, and
            // for the examination log also REQPARAM3.
            string query = "REQTYPE=getWindowContent&CURJOBID=" + job.m_ID + "&REQPARAM2=" + job.m_ID + "&REQPARAM1=";
            Assert.Contains("Preflight passed", site.Async(query + "preflightWin"));
            Assert.Contains("Softproof written", site.Async(query + "softproofLog"));
            Assert.Contains("Page examined", site.Async(query + "examinationLog&REQPARAM3=ORIGINALCMYK"));
        }
    }
}
