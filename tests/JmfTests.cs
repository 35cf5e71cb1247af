/*
 * Exercises the outside softproof approval signal. Signal builds the URL as an outside caller
 * would, with the job secret as ak and an item secret as sak. The tests check the JMF return
 * codes, the ticket value that gets written and the task status. Each job starts with a suspended
 * task and an empty softproof_approval3 ticket entry.
 */
using Dorvotro.ColorTunerWeb;
using MelnoRel.net;
using Xunit;

namespace MelnoRel.Tests
{
    /// <summary>Softproof approval from outside through jmf.ashx.</summary>
    public class JmfTests
    {
        private static string Signal(NJM_Job p_job, string p_approval, string p_ak = null, string p_path = "signal")
        {
            string error;
            var info = Job_info.create_with_id(p_job.m_ID, out error);
            // The second path segment carries name$id. The item secret is taken over the submit
            // name and this exact path joined by a semicolon, so both must match what is sent.
            string job_id = "/site/" + p_job.m_Name + "$" + p_job.m_ID + "/a/b/c";
            string submit = "softproof_approval3";
            return new Site(0).Get("jmf.ashx/DORVOTRO/" + p_path + "?JOBID=" + System.Uri.EscapeDataString(job_id) + "&ak=" + (p_ak ?? info.job_secret)
                + "&task=softproof&submit=" + submit + "&sak=" + info.get_item_secret(submit + ";" + job_id) + "&approval=" + p_approval);
        }

        private static Db_job_task_status Status(NJM_Job p_job)
        {
            // Reads the status of the job's first task with History=0.
            return DB.g_db_context.JobTasks.find_list("WHERE JobID=" + p_job.m_ID + " AND History=0")[0].m_Status;
        }

        [Fact]
        public void Release_and_reject_write_the_ticket_and_wake_the_suspended_task()
        {
            var job = Site.Job(Site.Queue(Site.Printer()), null, Db_job_task_status.k_suspended);
            Site.Ticket(job, "softproof_approval3", "");
            string reply = Signal(job, "release");
            Assert.Contains("ReturnCode=\"0\"", reply);
            Assert.Contains("Class=\"Information\"", reply);
            Assert.Equal("release", Site.Ticket_value(job, "softproof_approval3"));
            Assert.Equal(Db_job_task_status.k_waiting, Status(job));
            // A second release, sent after the task was woken, is answered with 114 instead of 0.
            Assert.Contains("ReturnCode=\"114\"", Signal(job, "release"));
            Assert.Contains("ReturnCode=\"0\"", Signal(job, "reject"));
            Assert.Equal("reject", Site.Ticket_value(job, "softproof_approval3"));
        }

        [Fact]
        public void A_wrong_secret_an_unknown_job_and_other_paths_are_answered_as_the_code_says()
        {
            var job = Site.Job(Site.Queue(Site.Printer()), null, Db_job_task_status.k_suspended);
            Site.Ticket(job, "softproof_approval3", "");
            Assert.Contains("ReturnCode=\"300\"", Signal(job, "release", "wrong"));
            Assert.Equal(Db_job_task_status.k_suspended, Status(job));
            Assert.Equal("", Site.Ticket_value(job, "softproof_approval3") ?? "");
            Assert.Contains("ReturnCode=\"103\"", new Site(0).Get("jmf.ashx/DORVOTRO/signal?JOBID=/a/b$999999/c/d/e&task=softproof"));
            // A JOBID with only three segments is answered with 5.
            Assert.Contains("ReturnCode=\"5\"", new Site(0).Get("jmf.ashx/DORVOTRO/signal?JOBID=/only/three"));
            string bare = Signal(job, "release", null, "other");
            Assert.Contains("<JMF", bare);
            Assert.DoesNotContain("<Response", bare);
        }
    }
}
