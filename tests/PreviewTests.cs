/*
 * Covers the job preview from page load to served tiles. Opening detail2.aspx starts the
 * separation examination, whose progress is kept in the job flag JOBSEPARATIONS:ORIGINALCMYK.
 * Open_until_available polls that flag and then reloads the page. Further tests check an upload
 * without separation rows, the reset of a stale examination, the palette lookup behind manual
 * colour input and how a modified separation is stored in the job ticket.
 */
using System;
using System.IO;
using System.Threading;
using MelnoRel.net;
using Xunit;

namespace MelnoRel.Tests
{
    /// <summary>The job preview: detail2.aspx, its calculation, palettes and tiles.</summary>
    public class PreviewTests
    {
        private static string Flag(Dorvotro.ColorTunerWeb.NJM_Job p_job, string p_name)
        {
            string error;
            // Reads a job flag by name, giving unknown when the flag is unset.
            return Job_info.create_with_id(p_job.m_ID, out error).get_flag(p_name, "unknown");
        }

        /// <summary>Opens the preview until the stand-in renderer has made it available.</summary>
        private static string Open_until_available(Site p_site, Dorvotro.ColorTunerWeb.NJM_Job p_job)
        {
            p_site.Get("detail2.aspx?CURJOBID=" + p_job.m_ID);
            // Polls at most 100 times at 200 ms, about 20 seconds, and then requires the flag to
            // read available.
            for (int i = 0; i < 100 && Flag(p_job, "JOBSEPARATIONS:ORIGINALCMYK") != "available"; i++)
                Thread.Sleep(200);
            Assert.Equal("available", Flag(p_job, "JOBSEPARATIONS:ORIGINALCMYK"));
            // Fetched again so that the page reflects the finished examination.
            return p_site.Get("detail2.aspx?CURJOBID=" + p_job.m_ID);
        }

        [Fact]
        public void The_examination_runs_and_the_preview_shows_the_separations_and_serves_tiles()
        {
            var job = Site.Job(Site.Queue(Site.Printer()));
            // Two separations, each given as a name followed by its visual.
            Site.Separations(job, "Cyan", "C255", "PANTONE 123 C", "L70A10B80");
            var site = new Site(Site.User().m_ID, true);
            string page = Open_until_available(site, job);
            Assert.Contains("PANTONE 123 C", page);
            Assert.Contains("gPreviewStatus = 'available'", page);
            Assert.Contains("class=\"viewSep\"", page);
            Assert.DoesNotContain("openExtraWindow('detail2.aspx", page);
            Assert.True(File.Exists(Path.Combine(job.m_JobRootFolder, "_uploaded_files_", "V1", ".DeepZoom", "ORIGINALCMYK.log")));
            var tile = site.Send("Tile_sender.ashx?job_id=" + job.m_ID + "&tileLevel=9&tilePositionX=0&tilePositionY=0&separations=0");
            Assert.Equal("image/jpeg", tile.Content.Headers.ContentType.MediaType);
            // Every JPEG stream starts with 0xFF, so the body is an image and not error text.
            Assert.Equal(0xFF, tile.Content.ReadAsByteArrayAsync().Result[0]);
            // A tile level made of parent-directory steps is answered with the plain text Error
            // instead of a tile.
            Assert.Equal("Error", site.Get("Tile_sender.ashx?job_id=" + job.m_ID + "&tileLevel=..%5C..%5C..&tilePositionX=0&tilePositionY=0"));
            var deepzoom = site.Send("imagehandler.ashx/deepzoom/" + job.m_ID + "/ORIGINALCMYK/9/0_0.jpg");
            Assert.Equal("image/jpeg", deepzoom.Content.Headers.ContentType.MediaType);
            // A deep-zoom request with the same kind of path must not come back as a JPEG; the ?.
            // also accepts a response with no content type.
            Assert.NotEqual("image/jpeg", site.Send("imagehandler.ashx/deepzoom/" + job.m_ID + "/ORIGINALCMYK/..%5C..%5C..%5C..%5C..%5Cetc/hostname").Content.Headers.ContentType?.MediaType);
        }

        [Fact]
        public void An_uploaded_job_without_separation_rows_is_examined_with_the_process_separations_and_logs_it()
        {
            var queue = Site.Queue(Site.Printer());
            Site.Plan_node(queue);
            var site = new Site(Site.User().m_ID, true);
            string name = Site.Unique("fresh") + ".pdf";
            // The queue was made fresh for this test, so the first job of its workflow type is the
            // uploaded one.
            site.Upload("uploadHandlerSingle.ashx", name, UploadTests.Pdf, "CURQUEID", queue.m_WorkflowTypeID.ToString());
            var job = DB.g_db_context.Jobs.find_list("WHERE WorkflowTypeID = " + queue.m_WorkflowTypeID)[0];
            // The job server has registered the master file, and not yet its separations.
            Site.Insert(DB.g_db_context.Files, new Dorvotro.ColorTunerWeb.Ctw_File { m_Name = job.m_JobRootFolder + "\\_uploaded_files_\\V1\\" + name });
            Assert.Contains("gPreviewStatus = 'available'", Open_until_available(site, job));
            var tile = site.Send("Tile_sender.ashx?job_id=" + job.m_ID + "&tileLevel=9&tilePositionX=0&tilePositionY=0&separations=0");
            Assert.Equal("image/jpeg", tile.Content.Headers.ContentType.MediaType);
            string log = site.Async("REQTYPE=getWindowContent&REQPARAM1=examinationLog&CURJOBID=" + job.m_ID + "&REQPARAM2=" + job.m_ID + "&REQPARAM3=ORIGINALCMYK");
            // With no separation rows, the log reports the four process separations it used
            // instead.
            Assert.Contains("4 separation(s)", log);
        }

        [Fact]
        public void A_stale_examination_is_put_back_so_that_it_can_start_again()
        {
            var job = Site.Job(Site.Queue(Site.Printer()));
            string error;
            var info = Job_info.create_with_id(job.m_ID, out error);
            info.set_flag("JOBSEPARATIONS:ORIGINALCMYK", "examining");
            info.set_flag("JOBSEPARATIONS:ORIGINALCMYK/examining-since", "1000");
            // When the flag is left at examining and examining-since is set, opening the page puts
            // the flag back to unset, which Flag reads as unknown.
            new Site(Site.User().m_ID, true).Get("detail2.aspx?CURJOBID=" + job.m_ID);
            Assert.Equal("unknown", Flag(job, "JOBSEPARATIONS:ORIGINALCMYK"));
        }

        [Fact]
        public void Palette_search_finds_a_colour_of_a_system_palette_and_of_the_jobs_own_and_misses_another()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            // Walks up from the test binaries until it reaches the folder that holds
            // 001_MelnoRelnet, where the site's Works folder lives.
            while (!Directory.Exists(Path.Combine(dir, "001_MelnoRelnet")))
                dir = Path.GetDirectoryName(dir);
            string palette = Path.Combine(dir, "001_MelnoRelnet", "Works", Site.Unique("palette") + ".osc");
            string color = Site.Unique("Spot");
            // A minimal CxF file with one named Lab colour (50, 20, -30) in the system palette
            // folder; finally deletes it.
            File.WriteAllText(palette, "<cc:CxF xmlns:cc=\"http://colorexchangeformat.com/CxF3-core\"><cc:Resources><cc:ObjectCollection>"
                + "<cc:Object ObjectType=\"Standard\" Name=\"" + color + "\"><cc:ColorValues><cc:ColorCIELab><cc:L>50</cc:L><cc:A>20</cc:A><cc:B>-30</cc:B></cc:ColorCIELab></cc:ColorValues></cc:Object>"
                + "</cc:ObjectCollection></cc:Resources></cc:CxF>");
            try
            {
                var job = Site.Job(Site.Queue(Site.Printer()));
                var site = new Site(Site.User().m_ID, true);
                string found = site.Async("REQTYPE=jobMethod&REQPARAM1=" + job.m_ID + "&REQPARAM2=check_manual_color_input&REQPARAM3=" + color + "&REQPARAM4=C255&REQPARAM5=Cyan&REQPARAM6=");
                Assert.Contains(Path.GetFileNameWithoutExtension(palette), found);
                // The same name with X appended is in no palette, so the palette's name must not
                // appear.
                string missed = site.Async("REQTYPE=jobMethod&REQPARAM1=" + job.m_ID + "&REQPARAM2=check_manual_color_input&REQPARAM3=" + color + "X&REQPARAM4=C255&REQPARAM5=Cyan&REQPARAM6=");
                Assert.DoesNotContain(Path.GetFileNameWithoutExtension(palette), missed);

                // The job's own palette (its ticket's /SPOCOTABLE) is searched first; the name's visual is taken from it.
                string job_palette = Path.Combine(Path.GetTempPath(), Site.Unique("jobpalette") + ".scgx");
                // The job palette renames the colour with a J suffix, so that only this palette
                // can match.
                File.WriteAllText(job_palette, File.ReadAllText(palette).Replace(color, color + "J"));
                Site.Ticket(job, "print_proof", "proofjob /SPOCOTABLE=\"" + job_palette + "\"");
                string own = site.Async("REQTYPE=jobMethod&REQPARAM1=" + job.m_ID + "&REQPARAM2=check_manual_color_input&REQPARAM3=" + color + "J&REQPARAM4=C255&REQPARAM5=Cyan&REQPARAM6=");
                Assert.Contains("\"paletteName\":\"" + Path.GetFileNameWithoutExtension(job_palette) + "\"", own);
                // The visual comes from the stored Lab values, which start with L50.
                Assert.Contains("\"colorVisual\":\"L50", own);
            }
            finally
            {
                File.Delete(palette);
            }
        }

        [Fact]
        public void A_modified_separation_is_stored_in_the_job_ticket()
        {
            var job = Site.Job(Site.Queue(Site.Printer()));
            Site.Ticket(job, "CT60_PROOF_MODIFY_COLOR", "");
            var site = new Site(Site.User().m_ID, true);
            Assert.Contains("mjs_spot_name", site.Async("REQTYPE=jobMethod&REQPARAM1=" + job.m_ID + "&REQPARAM2=modifyJobSeparationDialog&REQPARAM3=&REQPARAM4=C255&REQPARAM5=Cyan&REQPARAM6="));
            // modifyJobSeparation takes the new name in REQPARAM3, the separation's visual and
            // name in 4 and 5, and the new visual in 6; its answer reloads the page.
            Assert.Contains("location.reload", site.Async("REQTYPE=jobMethod&REQPARAM1=" + job.m_ID + "&REQPARAM2=modifyJobSeparation&REQPARAM3=Blue&REQPARAM4=C255&REQPARAM5=Cyan&REQPARAM6=L30A10B-60&REQPARAM7="));
            string error;
            var modified = Job_info.create_with_id(job.m_ID, out error).modified_colors;
            // The change is keyed by the original separation name, Cyan.
            Assert.Equal("Blue", modified["Cyan"].name);
            Assert.Equal("L30A10B-60", modified["Cyan"].visual);
        }
    }
}
