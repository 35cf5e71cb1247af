/*
 * Tests the upload handler and the queue call behind it that turn a posted file into a print job.
 * Each test makes a fresh queue, usually with a plan node and a ticket definition, posts through
 * Site.Upload or calls Queue_info directly, and then checks the job row, its tasks and edition,
 * the copied file under the job's root folder and ticket values read back through
 * Site.Ticket_value. The same handler also takes settings-only posts, which must change a job's
 * ticket value or a queue default. Refused posts are checked through the lines the site appends to
 * its log and through the absence of any job.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Dorvotro.ColorTunerWeb;
using MelnoRel.net;
using Xunit;

namespace MelnoRel.Tests
{
    /// <summary>Upload a file to make a print job; job and queue settings.</summary>
    public class UploadTests
    {
        /// <summary>
        /// A minimal PDF, read back and compared byte for byte with the copy the handler stores.
        /// </summary>
        internal static readonly byte[] Pdf = Encoding.ASCII.GetBytes("%PDF-1.4\n1 0 obj<</Type/Catalog>>endobj\ntrailer<</Root 1 0 R>>\n%%EOF\n");

        /// <summary>
        /// Returns the one job of the queue's workflow type, or null; each test uses a new queue,
        /// so a second job would make SingleOrDefault throw and fail the test.
        /// </summary>
        private static NJM_Job Uploaded(Ctw_WorkflowNode p_queue)
        {
            return DB.g_db_context.Jobs.find_list("WHERE WorkflowTypeID = " + p_queue.m_WorkflowTypeID).SingleOrDefault();
        }

        [Fact]
        public void An_uploaded_pdf_becomes_a_job_with_its_rows_its_folder_and_its_ticket()
        {
            var queue = Site.Queue(Site.Printer());
            var plan = Site.Plan_node(queue);
            // The queue default of 1 is there so that the posted lp_copies of 3 visibly overrides
            // it.
            Site.Ticket_name(queue, "CT60_PROOF_COPIES", "1");
            var site = new Site(Site.User().m_ID, true);
            string name = Site.Unique("upload") + ".pdf";
            string answer = site.Upload("uploadHandlerSingle.ashx", name, Pdf, "CURQUEID", queue.m_WorkflowTypeID.ToString(), "lp_copies", "3", "queueId", "<b>q</b>");
            // The queueId field's markup must come back HTML-encoded in the answer.
            Assert.Contains("(printerQueueId : &lt;b&gt;q&lt;/b&gt;", answer);
            var job = Uploaded(queue);
            Assert.NotNull(job);
            Assert.Equal("pdf", job.m_TypeName);
            Assert.Equal(name, job.m_DisplayName);
            // The stored job name ends in "$" and the job's own id, while the display name keeps
            // the uploaded file name.
            Assert.EndsWith("$" + job.m_ID, job.m_Name);
            Assert.Equal(Pdf, File.ReadAllBytes(Path.Combine(job.m_JobRootFolder, "_uploaded_files_", "V1", name)));
            Assert.NotNull(DB.g_db_context.Editions.find_single("WHERE TJob_ID = " + job.m_ID, out string error));
            var tasks = DB.g_db_context.JobTasks.find_list("WHERE JobID = " + job.m_ID);
            // The new job gets one task on the plan node and one on the PROOF node of the queue.
            Assert.Contains(tasks, t => t.m_WorkflowNodeID == plan.m_ID);
            Assert.Contains(tasks, t => t.m_WorkflowNodeID == queue.m_ID);
            Assert.Equal("3", Site.Ticket_value(job, "CT60_PROOF_COPIES"));

            // The job server stores the master file's preview under the folder the job keeps.
            var file = Site.Insert(DB.g_db_context.Files, new Ctw_File { m_Name = job.m_JobRootFolder + "\\_uploaded_files_\\V1\\" + name });
            // A 60 by 30 PNG is stored as page 1's preview of a file row named with the backslash
            // path the job keeps.
            var stored = new MemoryStream();
            using (var image = new System.Drawing.Bitmap(60, 30))
                image.Save(stored, System.Drawing.Imaging.ImageFormat.Png);
            Site.Insert(DB.g_db_context.FilePreviews, new Ctw_FilePreview { m_FileID = file.m_ID, m_Page = 1, m_Image = stored.ToArray() });
            var thumb = site.Send("imagehandler.ashx/thumb/" + job.m_ID + "/" + job.m_ID + ".T.png").Content.ReadAsByteArrayAsync().Result;
            using (var shown = new System.Drawing.Bitmap(new MemoryStream(thumb)))
                Assert.Equal(new System.Drawing.Size(30, 15), shown.Size);
        }

        [Fact]
        public void A_job_name_with_a_folder_keeps_the_file_in_the_jobs_own_folder()
        {
            var queue = Site.Queue(Site.Printer());
            Site.Plan_node(queue);
            string file = Path.GetTempFileName(), error;
            File.WriteAllBytes(file, Pdf);
            // The job name carries a folder, "scans/page.pdf", while the file is handed over as
            // page.pdf from a temporary copy.
            Queue_info.create_with_id(queue.m_WorkflowTypeID, out error).create_print_job_ex("scans/page.pdf", "pdf", Site.User().m_ID, "localhost",
                null, new List<string> { file }, new List<string> { "page.pdf" }, null, false, null, out error);
            Assert.True(string.IsNullOrEmpty(error), error);
            // The file must still land directly in the job's V1 folder under its plain name, not
            // in a scans subfolder.
            Assert.Equal(Pdf, File.ReadAllBytes(Path.Combine(Uploaded(queue).m_JobRootFolder, "_uploaded_files_", "V1", "page.pdf")));
        }

        [Fact]
        public void The_upload_form_as_shown_with_its_ticked_notify_boxes_makes_the_job_with_those_events()
        {
            var printer = Site.Printer();
            var queue = Site.Queue(printer);
            Site.Plan_node(queue);
            // A queue default of "error" must show as a ticked error box in the upload form, and
            // the two ticked boxes posted must be stored as "warning,error".
            Site.Ticket_name(queue, "mail_on_events", "error");
            var site = new Site(Site.User().m_ID, true);
            string form = site.Async("REQTYPE=getWindowContent&REQPARAM1=uploadWin&CURPRIID=" + printer.m_ID + "&CURQUEID=" + queue.m_WorkflowTypeID);
            Assert.Contains("id=\"notify_error\" name=\"notify_error\" checked=\"checked\"", form);
            site.Upload("uploadHandlerSingle.ashx", Site.Unique("notify") + ".pdf", Pdf, "CURQUEID", queue.m_WorkflowTypeID.ToString(),
                "notify_warning", "on", "notify_error", "on");
            Assert.Equal("warning,error", Site.Ticket_value(Uploaded(queue), "mail_on_events"));
        }

        [Fact]
        public void The_upload_window_offers_the_printers_queues_and_their_settings()
        {
            var printer = Site.Printer();
            var queue = Site.Queue(printer);
            var site = new Site(Site.User().m_ID, true);
            string form = site.Async("REQTYPE=getWindowContent&REQPARAM1=uploadWin&CURPRIID=" + printer.m_ID + "&CURQUEID=" + queue.m_WorkflowTypeID);
            // The upload window must contain the file field, the printer's queue list must offer
            // this queue's id as an option value, and the queue's parameters must include the copy
            // counter.
            Assert.Contains("userfile", form);
            Assert.Contains("value=\"" + queue.m_WorkflowTypeID + "\"", site.Async("REQTYPE=getQueuesForPrinter&REQPARAM1=" + printer.m_ID + "&REQPARAM2=" + queue.m_WorkflowTypeID));
            Assert.Contains("copycounter", site.Async("REQTYPE=getParamsForQueue&REQPARAM1=" + queue.m_WorkflowTypeID));
        }

        [Fact]
        public void Settings_change_a_job_ticket_value_and_a_queue_default()
        {
            var queue = Site.Queue(Site.Printer());
            var job = Site.Job(queue);
            Site.Ticket(job, "CT60_PROOF_COPIES", "1", "1");
            var site = new Site(Site.User().m_ID, true);
            // The settings window is opened first, as the browser does, before the settings-only
            // post.
            site.Async("REQTYPE=getWindowContent&REQPARAM1=settingsWin&CURJOBID=" + job.m_ID);
            // With no file part and justSettings set, CURJOBID makes lp_copies change that job's
            // ticket value.
            site.Upload("uploadHandlerSingle.ashx", null, null, "justSettings", "1", "CURJOBID", job.m_ID.ToString(), "lp_copies", "4");
            Assert.Equal("4", Site.Ticket_value(job, "CT60_PROOF_COPIES"));
            // The same post with CURQUEID instead changes the queue default held on the
            // TParameterName row of the queue's class.
            site.Upload("uploadHandlerSingle.ashx", null, null, "justSettings", "1", "CURQUEID", queue.m_WorkflowTypeID.ToString(), "lp_copies", "7");
            var type = DB.g_db_context.WorkflowTypes.find_id(queue.m_WorkflowTypeID);
            Assert.Equal("7", DB.g_db_context.ParameterNames.find_single("WHERE Kind = 3 AND Name = " + DB.db_quote("CT60_PROOF_COPIES@" + type.m_WorkflowClass + "::"), out string error).m_DefaultValue);
        }

        [Fact]
        public void A_post_without_a_file_with_an_empty_file_part_or_without_a_logon_makes_no_job()
        {
            var queue = Site.Queue(Site.Printer());
            Site.Plan_node(queue);
            long log = Site.Log_end();
            // A post with no file part at all must make no job and log the upload-limit message.
            new Site(Site.User().m_ID, true).Upload("uploadHandlerSingle.ashx", null, null, "CURQUEID", queue.m_WorkflowTypeID.ToString());
            Assert.Null(Uploaded(queue));
            Assert.Contains("Potential upload file limit detected.", Site.Log(log));
            // A browser sends the file part with an empty name when no file was chosen.
            string[] folders = Directory.GetDirectories("/tmp/melnorel/uploads");
            log = Site.Log_end();
            // An empty file name is answered with the form again and must leave neither a job nor
            // a new folder.
            string empty = new Site(Site.User().m_ID, true).Upload("uploadHandlerSingle.ashx", "", new byte[0], "CURQUEID", queue.m_WorkflowTypeID.ToString());
            Assert.Contains("<input", empty);
            Assert.Contains("Potential upload file limit detected.", Site.Log(log));
            Assert.Null(Uploaded(queue));
            Assert.Equal(folders, Directory.GetDirectories("/tmp/melnorel/uploads"));
            // Site(0) skips the logon request, and the answer must carry the code in brackets with
            // no job made.
            string answer = new Site(0).Upload("uploadHandlerSingle.ashx", "a.pdf", Pdf, "CURQUEID", queue.m_WorkflowTypeID.ToString());
            Assert.Contains("[134851411]", answer);
            Assert.Null(Uploaded(queue));
        }
    }
}
