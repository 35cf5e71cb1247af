/*
 * Checks the images and reports that the site produces for jobs built with the Site helpers. These
 * are the certification report's mean and worst patch against tolerances, the sizes of the gamut
 * and score images, thumbnail and preview scaling from a stored preview, the softproof PDF, and
 * the fallback image. Png sends the request, requires a PNG content type and decodes the body, so
 * the tests only compare sizes.
 */
using System.Drawing;
using System.IO;
using Dorvotro.ColorTunerWeb;
using MelnoRel.net;
using Xunit;

namespace MelnoRel.Tests
{
    /// <summary>Certification report and job images.</summary>
    public class ImageTests
    {
        /// <summary>
        /// Returns a Bitmap that the caller must dispose; the content-type assert fails the test
        /// before decoding if anything but PNG came back.
        /// </summary>
        private static Bitmap Png(Site p_site, string p_path)
        {
            var response = p_site.Send(p_path);
            Assert.Equal("image/png", response.Content.Headers.ContentType.MediaType);
            return new Bitmap(new MemoryStream(response.Content.ReadAsByteArrayAsync().Result));
        }

        [Fact]
        public void The_report_compares_the_measured_values_with_the_print_objects_tolerances()
        {
            var site = new Site(Site.User().m_ID, true);
            // Delta E 1 and 3: the average 2 is within the mean tolerance, the worst patch P2 within 3 only.
            float[] values = { 50, 0, 0, 50, 0, 1, 90, 0, 0, 90, 0, 3 };
            // The twelve values form two reference and measured Lab pairs: (50,0,0) against
            // (50,0,1) gives Delta E 1, and (90,0,0) against (90,0,3) gives 3.
            var loose = Site.Job(Site.Queue(Site.Printer()));
            Site.Measurement(loose, 87.5f, 3, values);
            string report = site.Async("REQTYPE=getWindowContent&REQPARAM1=certifiedWin&REQPARAM2=" + loose.m_ID + "&CURJOBID=" + loose.m_ID);
            Assert.Contains("ct_cert_data", report);
            // The mean is (1 + 3) / 2 = 2.00, and the worst patch appears as 3.00 with its label
            // P2.
            Assert.Contains(">2.00<", report);
            Assert.Contains("3.00 (P2)", report);
            Assert.DoesNotContain("rgb(255,   0, 0)", report);

            var strict = Site.Job(Site.Queue(Site.Printer()));
            // These are the same values with 1 in place of 3; the worst 3.00 now exceeds it, so
            // the printable log shows the red style.
            Site.Measurement(strict, null, 1, values);
            string printed = site.Get("print.aspx/job/" + strict.m_ID + "/certifiedLog");
            Assert.Contains("3.00 (P2)", printed);
            Assert.Contains("rgb(255,   0, 0)", printed);
        }

        [Fact]
        public void Gamut_and_score_images_are_drawn_at_their_sizes()
        {
            var job = Site.Job(Site.Queue(Site.Printer()));
            Site.Measurement(job, 91f, 3, 50, 60, 40, 51, 60, 40, 60, -40, -40, 61, -40, -40, 85, -5, 80, 85, -5, 79);
            var site = new Site(Site.User().m_ID, true);
            using (var gamut = Png(site, "imagehandler.ashx/jobCertGamut/" + job.m_ID + "/gamut.png?v=1"))
                Assert.Equal(new Size(400, 400), gamut.Size);
            using (var score = Png(site, "imagehandler.ashx/jobCertScore/" + job.m_ID + "/score.png"))
                Assert.Equal(new Size(120, 120), score.Size);
        }

        [Fact]
        public void Thumb_and_preview_come_from_the_stored_preview_and_the_softproof_is_sent_as_pdf()
        {
            var queue = Site.Queue(Site.Printer());
            var job = Site.Job(queue);
            Site.Separations(job);
            var stored = new MemoryStream();
            using (var image = new Bitmap(100, 50))
                image.Save(stored, System.Drawing.Imaging.ImageFormat.Png);
            Site.Preview(job, stored.ToArray());
            var site = new Site(Site.User().m_ID, true);
            // With no requested size the thumb is 30 by 15: 100 by 50 scaled by 0.3, which keeps
            // the 2:1 ratio.
            using (var thumb = Png(site, "imagehandler.ashx/thumb/" + job.m_ID + "/" + job.m_ID + ".T.png"))
                Assert.Equal(new Size(30, 15), thumb.Size);
            // At its stored size the preview goes out as it is stored.
            using (var whole = Png(site, "imagehandler.ashx/thumb/" + job.m_ID + "/" + job.m_ID + ".T.png?x=100&y=50"))
                Assert.Equal(new Size(100, 50), whole.Size);
            // A 200 by 180 box takes the smaller scale, min(200/100, 180/50) = min(2, 3.6) = 2,
            // giving 200 by 100.
            using (var preview = Png(site, "imagehandler.ashx/preview/" + job.m_ID + "/1/job.preview.T.png?x=200&y=180"))
                Assert.Equal(new Size(200, 100), preview.Size);

            // The softproof is reached through a task on a SOFTPROOF node of the job's workflow;
            // that task's TaskIdent holds the file path whose bytes the handler sends.
            var softproof_node = Site.Insert(DB.g_db_context.WorkflowNodes, new Ctw_WorkflowNode
                { m_Name = Site.Unique("softproof"), m_InternalName = "SOFTPROOF", m_WorkflowTypeID = queue.m_WorkflowTypeID });
            string pdf = Path.Combine(Path.GetTempPath(), Site.Unique("softproof") + ".pdf");
            File.WriteAllText(pdf, "%PDF-1.4 softproof");
            Site.Insert(DB.g_db_context.JobTasks, new Ctw_JobTask { m_JobID = job.m_ID, m_WorkflowNodeID = softproof_node.m_ID, m_TaskIdent = pdf });
            var response = site.Send("imagehandler.ashx/softproof/" + job.m_ID + "/job.softproof.pdf");
            Assert.Equal("application/pdf", response.Content.Headers.ContentType.MediaType);
            Assert.Equal("%PDF-1.4 softproof", response.Content.ReadAsStringAsync().Result);
        }

        [Fact]
        public void An_unknown_job_and_a_visitor_without_logon_get_the_fallback_image()
        {
            Png(new Site(Site.User().m_ID, true), "imagehandler.ashx/thumb/99999999/x.png").Dispose();
            var anonymous = new Site(0).Send("imagehandler.ashx/thumb/1/x.png");
            Assert.Equal("image/png", anonymous.Content.Headers.ContentType.MediaType);
        }
    }
}
