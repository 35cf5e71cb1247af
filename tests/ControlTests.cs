/*
 * Sends doJQPContextFunc and changeCopyCount requests as a user and reads the rows they change
 * back from DB.g_db_context: job tasks, queue nodes, workflow types, printers and ticket values.
 * Each test builds its own printer, queue and jobs with the Site helpers, and for most actions it
 * first checks for "RPC-SUCCESS" in the answer before checking the rows.
 */
using System.IO;
using Dorvotro.ColorTunerWeb;
using MelnoRel.net;
using Xunit;

namespace MelnoRel.Tests
{
    /// <summary>doJQPContextFunc and changeCopyCount, read back from the rows.</summary>
    public class ControlTests
    {
        /// <summary>
        /// The job's current task is the first task row with History=0. Priority and status are
        /// checked there.
        /// </summary>
        private static Ctw_JobTask Task(NJM_Job p_job)
        {
            return DB.g_db_context.JobTasks.find_list("WHERE JobID=" + p_job.m_ID + " AND History=0")[0];
        }

        /// <summary>
        /// p_target is the rest of the query: the object hit (CURJOBID, CURQUEID or CURPRIID) and
        /// the SELIDS list, which may be empty.
        /// </summary>
        private static string Fxn(Site p_site, string p_fxn, string p_target)
        {
            return p_site.Async("REQTYPE=doJQPContextFunc&REQPARAM1=" + p_fxn + "&" + p_target);
        }

        [Fact]
        public void Jobs_hold_release_and_change_priority_singly_and_selected()
        {
            var queue = Site.Queue(Site.Printer());
            var one = Site.Job(queue);
            var two = Site.Job(queue);
            var site = new Site(Site.User().m_ID, true);
            // SELIDS names both jobs as "jobBox_<id>", so hold and release act on the whole
            // selection, not only on the current job.
            string target = "CURJOBID=" + one.m_ID + "&SELIDS=jobBox_" + one.m_ID + ",jobBox_" + two.m_ID;
            Assert.Contains("RPC-SUCCESS", Fxn(site, "fxnHold", target));
            Assert.Equal(Db_job_prio_class.k_idle, Task(one).m_PrioClass);
            Assert.Equal(Db_job_prio_class.k_idle, Task(two).m_PrioClass);
            Assert.Contains("RPC-SUCCESS", Fxn(site, "fxnRelease", target));
            Assert.Equal(Db_job_prio_class.k_normal, Task(two).m_PrioClass);
            // With an empty SELIDS, only the current job changes.
            Assert.Contains("RPC-SUCCESS", Fxn(site, "fxnIncPrio", "CURJOBID=" + one.m_ID + "&SELIDS="));
            Assert.True(Task(one).m_PrioClass > Db_job_prio_class.k_normal);
            // One step down after one step up must land back on the normal class. The answer is
            // not checked here.
            Fxn(site, "fxnDecPrio", "CURJOBID=" + one.m_ID + "&SELIDS=");
            Assert.Equal(Db_job_prio_class.k_normal, Task(one).m_PrioClass);
        }

        [Fact]
        public void Job_repeat_adds_a_task_and_emergency_stop_marks_an_executing_one()
        {
            var queue = Site.Queue(Site.Printer());
            var done = Site.Job(queue, null, Db_job_task_status.k_terminated);
            var running = Site.Job(queue, null, Db_job_task_status.k_executing);
            var site = new Site(Site.User().m_ID, true);
            Assert.Contains("RPC-SUCCESS", Fxn(site, "fxnRepeat", "CURJOBID=" + done.m_ID + "&SELIDS="));
            // Repeating a terminated job leaves its current task waiting.
            Assert.Equal(Db_job_task_status.k_waiting, Task(done).m_Status);
            Assert.Contains("RPC-SUCCESS", Fxn(site, "fxnEmergencyStop", "CURJOBID=" + running.m_ID + "&SELIDS="));
            // The emergency stop is checked only through the kill-requested bit of the task flags,
            // not through the status.
            Assert.True((Task(running).m_Flags & Db_job_task_flags.k_kill_requested) != 0);
        }

        [Fact]
        public void Job_delete_removes_its_rows_and_its_folder()
        {
            var job = Site.Job(Site.Queue(Site.Printer()));
            // A non-empty folder under the job's root shows that delete removes the folder
            // together with its content.
            Directory.CreateDirectory(job.m_JobRootFolder);
            File.WriteAllText(Path.Combine(job.m_JobRootFolder, "page.pdf"), "%PDF");
            Assert.Contains("RPC-SUCCESS", Fxn(new Site(Site.User().m_ID, true), "fxnDelete", "CURJOBID=" + job.m_ID + "&SELIDS="));
            Assert.Null(DB.g_db_context.Jobs.find_id(job.m_ID));
            Assert.Empty(DB.g_db_context.JobTasks.find_list("WHERE JobID=" + job.m_ID));
            Assert.False(Directory.Exists(job.m_JobRootFolder));
        }

        [Fact]
        public void Queue_hold_works_release_meets_the_licence_check_and_a_queue_with_jobs_stays()
        {
            var queue = Site.Queue(Site.Printer());
            Site.Job(queue);
            var site = new Site(Site.User().m_ID, true);
            string target = "CURQUEID=" + queue.m_WorkflowTypeID + "&SELIDS=";
            Assert.Contains("RPC-SUCCESS", Fxn(site, "fxnHold", target));
            // Only bit 0 of m_QueueIsHeld is checked; the mask ignores any other bits.
            Assert.Equal(1, DB.g_db_context.WorkflowNodes.find_id(queue.m_ID).m_QueueIsHeld & 1);
            // Both release functions answer with this bracketed code instead of success, and the
            // queue stays held.
            Assert.Contains("[134525370]", Fxn(site, "fxnRelease", target));
            Assert.Contains("[134525370]", Fxn(site, "fxnRelease1", target));
            Assert.Equal(1, DB.g_db_context.WorkflowNodes.find_id(queue.m_ID).m_QueueIsHeld & 1);
            // A queue that still has a job is not deleted, and its workflow type row remains.
            Assert.DoesNotContain("RPC-SUCCESS", Fxn(site, "fxnDelete", target));
            Assert.NotNull(DB.g_db_context.WorkflowTypes.find_id(queue.m_WorkflowTypeID));
        }

        [Fact]
        public void Printer_emergency_stop_holds_its_queues_and_delete_needs_it_empty()
        {
            var printer = Site.Printer();
            var queue = Site.Queue(printer);
            var site = new Site(Site.User().m_ID, true);
            Assert.Contains("RPC-SUCCESS", Fxn(site, "fxnEmergencyStop", "CURPRIID=" + printer.m_ID + "&SELIDS="));
            Assert.Equal(1, DB.g_db_context.WorkflowNodes.find_id(queue.m_ID).m_QueueIsHeld & 1);
            // A printer that still has a queue is refused, while a new printer without one is
            // deleted.
            Assert.DoesNotContain("RPC-SUCCESS", Fxn(site, "fxnDelete", "CURPRIID=" + printer.m_ID + "&SELIDS="));
            var empty = Site.Printer();
            Assert.Contains("RPC-SUCCESS", Fxn(site, "fxnDelete", "CURPRIID=" + empty.m_ID + "&SELIDS="));
            Assert.Null(DB.g_db_context.Printers.find_id(empty.m_ID));
        }
    
        [Fact]
        public void Copy_count_steps_up_and_down_and_stays_at_least_one()
        {
            var job = Site.Job(Site.Queue(Site.Printer()));
            Site.Ticket(job, "CT60_PROOF_COPIES", "1");
            var site = new Site(Site.User().m_ID);
            // Stepping down from 1 keeps 1. Then two steps up give 3, and one step down gives 2.
            site.Async("REQTYPE=changeCopyCount&REQPARAM1=" + job.m_ID + "&REQPARAM2=dec");
            Assert.Equal("1", Site.Ticket_value(job, "CT60_PROOF_COPIES"));
            site.Async("REQTYPE=changeCopyCount&REQPARAM1=" + job.m_ID + "&REQPARAM2=inc");
            site.Async("REQTYPE=changeCopyCount&REQPARAM1=" + job.m_ID + "&REQPARAM2=inc");
            Assert.Equal("3", Site.Ticket_value(job, "CT60_PROOF_COPIES"));
            site.Async("REQTYPE=changeCopyCount&REQPARAM1=" + job.m_ID + "&REQPARAM2=dec");
            Assert.Equal("2", Site.Ticket_value(job, "CT60_PROOF_COPIES"));

            // A job whose ticket has no copy count yet counts one copy, and a step up stores two.
            var queue = Site.Queue(Site.Printer());
            var unset = Site.Job(queue);
            Site.Ticket(unset, "main_action", "");
            Site.Ticket_name(queue, "CT60_PROOF_COPIES", "");
            site.Async("REQTYPE=changeCopyCount&REQPARAM1=" + unset.m_ID + "&REQPARAM2=inc");
            Assert.Equal("2", Site.Ticket_value(unset, "CT60_PROOF_COPIES"));
        }
    }
}
