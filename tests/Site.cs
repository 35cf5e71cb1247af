using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using Dorvotro.Certification;
using Dorvotro.ColorTunerWeb;
using Dorvotro.Measurements;
using MelnoRel.net;

namespace MelnoRel.Tests
{
    /// <summary>
    /// The site served by scripts/start.sh on 127.0.0.1, called over HTTP as a browser does, and
    /// the rows the tests put into its database through the project's own table classes.
    /// </summary>
    public class Site
    {
        public static readonly string Url = "http://127.0.0.1:" + (Environment.GetEnvironmentVariable("MELNOREL_PORT") ?? "8080") + "/";
        private static int s_unique = Environment.TickCount & 0xFFFFFF;
        public readonly HttpClient Http;

        static Site()
        {
            DB.init_db("DSN=" + Db.Dsn);
        }

        /// <summary>
        /// A browser session logged on as p_user_id the way the site issues its ticket: the first
        /// request rebuilds the session from the query string (print.aspx allows it).
        /// </summary>
        public Site(int p_user_id, bool p_native = false)
        {
            Http = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() }) { BaseAddress = new Uri(Url) };
            Http.DefaultRequestHeaders.UserAgent.ParseAdd("Mozilla/5.0 (X11; Linux x86_64) Gecko/20100101 Firefox/128.0");
            if (p_user_id != 0)
                Get("print.aspx?x=1&lang=&n=" + (p_native ? "1" : "0") + "&id=" + p_user_id + "&nm=u" + p_user_id);
        }

        public string Get(string p_path)
        {
            HttpResponseMessage response = Send(p_path);
            string body = response.Content.ReadAsStringAsync().Result;
            if (!response.IsSuccessStatusCode)
                throw new Exception(p_path + " answered " + (int)response.StatusCode + ": " + body);
            return body;
        }

        public HttpResponseMessage Send(string p_path)
        {
            return Http.GetAsync(p_path).Result;
        }

        public string Post(string p_path, params string[] p_name_values)
        {
            var fields = new List<KeyValuePair<string, string>>();
            for (int i = 0; i + 1 < p_name_values.Length; i += 2)
                fields.Add(new KeyValuePair<string, string>(p_name_values[i], p_name_values[i + 1]));
            HttpResponseMessage response = Http.PostAsync(p_path, new FormUrlEncodedContent(fields)).Result;
            string body = response.Content.ReadAsStringAsync().Result;
            if (!response.IsSuccessStatusCode)
                throw new Exception(p_path + " answered " + (int)response.StatusCode + ": " + body);
            return body;
        }

        private const string k_log = "/tmp/melnorel/log/colortuner.log";

        /// <summary>The end of the site's log (Logger) now: Log(end) reads what the site appends after it.</summary>
        public static long Log_end()
        {
            return System.IO.File.Exists(k_log) ? new System.IO.FileInfo(k_log).Length : 0;
        }

        /// <summary>What the site appended to its log, where the user manager reports refusals, after p_from.</summary>
        public static string Log(long p_from)
        {
            using (var stream = new System.IO.FileStream(k_log, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite))
            {
                stream.Seek(p_from, System.IO.SeekOrigin.Begin);
                return new System.IO.StreamReader(stream).ReadToEnd();
            }
        }

        /// <summary>A multipart form post with one file, as the upload window sends it.</summary>
        public string Upload(string p_path, string p_file_name, byte[] p_content, params string[] p_name_values)
        {
            var form = new MultipartFormDataContent();
            for (int i = 0; i + 1 < p_name_values.Length; i += 2)
                form.Add(new StringContent(p_name_values[i + 1]), p_name_values[i]);
            if (p_file_name != null)
            {
                // Written out, so that an empty file name is sent as a browser sends it.
                var file = new ByteArrayContent(p_content);
                file.Headers.TryAddWithoutValidation("Content-Disposition", "form-data; name=\"userfile\"; filename=\"" + p_file_name + "\"");
                form.Add(file);
            }
            HttpResponseMessage response = Http.PostAsync(p_path, form).Result;
            return response.Content.ReadAsStringAsync().Result;
        }

        public string Post_xml(string p_path, string p_xml)
        {
            return Http.PostAsync(p_path, new StringContent(p_xml, System.Text.Encoding.UTF8, "text/xml")).Result.Content.ReadAsStringAsync().Result;
        }

        public string Async(string p_query)
        {
            return Get("AsyncCT.ashx?" + p_query);
        }

        public static string Unique(string p_prefix)
        {
            return p_prefix + System.Threading.Interlocked.Increment(ref s_unique);
        }

        public static T Insert<T>(Dorvotro.DB_interface.Dorvotro_db_set<T> p_set, T p_row) where T : class, new()
        {
            string error;
            if (!p_set.insert_record(p_row, out error))
                throw new Exception(error);
            return p_row;
        }

        public static Ctw_User User()
        {
            return Insert(DB.g_db_context.Users, new Ctw_User { m_LoginName = Unique("user"), m_eMail = "u@localhost" });
        }

        public static Ctw_Printer Printer()
        {
            string name = Unique("printer");
            return Insert(DB.g_db_context.Printers, new Ctw_Printer { m_DeviceName = name, m_DisplayName = name, m_DeviceKind = Db_printer_device_kind.k_printer });
        }

        /// <summary>A queue of the printer: its workflow type and the PROOF node on the printer.</summary>
        public static Ctw_WorkflowNode Queue(Ctw_Printer p_printer, int? p_allow_group = null)
        {
            string name = Unique("queue");
            Ctw_WorkflowType type = Insert(DB.g_db_context.WorkflowTypes, new Ctw_WorkflowType
                { m_Name = name, m_InternalName = name, m_WorkflowClass = name, m_AllowUserGroupID = p_allow_group });
            return Insert(DB.g_db_context.WorkflowNodes, new Ctw_WorkflowNode
                { m_Name = name, m_InternalName = "PROOF", m_WorkflowTypeID = type.m_ID, m_PrinterID = p_printer.m_ID, m_InputFolder = "PROOF" });
        }

        /// <summary>
        /// The first node of a queue's main path (input folder "PlanJob"), and the class's
        /// job-ticket definition p_name with its queue default.
        /// </summary>
        public static Ctw_WorkflowNode Plan_node(Ctw_WorkflowNode p_queue)
        {
            return Insert(DB.g_db_context.WorkflowNodes, new Ctw_WorkflowNode
                { m_Name = Unique("plan"), m_InternalName = "PLANJOB", m_WorkflowTypeID = p_queue.m_WorkflowTypeID, m_InputFolder = "PlanJob" });
        }

        public static Ctw_ParameterName Ticket_name(Ctw_WorkflowNode p_queue, string p_name, string p_queue_default)
        {
            var type = DB.g_db_context.WorkflowTypes.find_id(p_queue.m_WorkflowTypeID);
            return Insert(DB.g_db_context.ParameterNames, new Ctw_ParameterName { m_Kind = 3, m_Name = p_name + "@" + type.m_WorkflowClass + "::", m_DefaultValue = p_queue_default });
        }

        /// <summary>A job in the queue with its current (History 0) task on the PROOF node.</summary>
        public static NJM_Job Job(Ctw_WorkflowNode p_queue, string p_name = null, Db_job_task_status p_status = Db_job_task_status.k_waiting,
            Db_job_prio_class p_prio = Db_job_prio_class.k_normal, int? p_owner = null)
        {
            NJM_Job job = Insert(DB.g_db_context.Jobs, new NJM_Job
                { m_Name = p_name ?? Unique("job"), m_WorkflowTypeID = p_queue.m_WorkflowTypeID, m_OwnerUserID = p_owner, m_PrioClass = p_prio,
                  // The job server writes Windows-style folders; MONO_IOMAP maps them to this machine's.
                  m_JobRootFolder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Unique("jobroot")).Replace('/', '\\') });
            var task = Insert(DB.g_db_context.JobTasks, new Ctw_JobTask
                { m_JobID = job.m_ID, m_WorkflowNodeID = p_queue.m_ID, m_TaskIdent = "proof", m_Status = p_status, m_PrioClass = p_prio,
                  m_StatusModifyTime = DateTime.Now });
            // An insert leaves the enums' first values (suspended, idle) to the column defaults.
            string error;
            task.m_Status = p_status;
            task.m_PrioClass = p_prio;
            DB.g_db_context.JobTasks.update_record(task, out error);
            return job;
        }

        /// <summary>
        /// A job-ticket value as the site stores it: the class's TParameterName "&lt;name&gt;@&lt;class&gt;::"
        /// (Kind 3, the queue default) and the job's TParameterData on its edition.
        /// </summary>
        public static Ctw_ParameterData Ticket(NJM_Job p_job, string p_name, string p_value, string p_queue_default = null)
        {
            string error;
            var type = DB.g_db_context.WorkflowTypes.find_id(p_job.m_WorkflowTypeID.Value);
            var edition = DB.g_db_context.Editions.find_single("WHERE TJob_ID = " + p_job.m_ID, out error)
                ?? Insert(DB.g_db_context.Editions, new Ctw_Edition { m_Name = Unique("edition"), m_TNewspaper_ID = 1, m_TJob_ID = p_job.m_ID });
            var name = DB.g_db_context.ParameterNames.find_single("WHERE Kind = 3 AND Name = " + DB.db_quote(p_name + "@" + type.m_WorkflowClass + "::"), out error)
                ?? Insert(DB.g_db_context.ParameterNames, new Ctw_ParameterName { m_Kind = 3, m_Name = p_name + "@" + type.m_WorkflowClass + "::", m_DefaultValue = p_queue_default });
            return Insert(DB.g_db_context.ParameterDatas, new Ctw_ParameterData { m_Kind = 3, m_Object_ID = edition.m_ID, m_TParameterName_ID = name.m_ID, m_Value = p_value });
        }

        /// <summary>
        /// The job's master file with its colour separations (TJobFiles with WorkflowNodeID 0,
        /// TFile, TFileColorSeparation), as the job server records them.
        /// </summary>
        public static void Separations(NJM_Job p_job, params string[] p_name_visual)
        {
            string error;
            string file = p_job.m_JobRootFolder + "\\_uploaded_files_\\V1\\page.pdf";
            p_job.m_MasterFilename = "page.pdf";
            DB.g_db_context.Jobs.update_record(p_job, out error);
            Insert(DB.g_db_context.JobFiles, new Ctw_JobFiles { m_JobID = p_job.m_ID, m_WorkflowNodeID = 0, m_Filename = "page.pdf", m_PersistAsFilename = file });
            var row = Insert(DB.g_db_context.Files, new Ctw_File { m_Name = file });
            for (int i = 0; i + 1 < p_name_visual.Length; i += 2)
                Insert(DB.g_db_context.FileColorSeparations, new Ctw_FileColorSeparation { m_FileID = row.m_ID, m_Page = 1, m_SeparationName = p_name_visual[i], m_SeparationVisual = p_name_visual[i + 1] });
        }

        /// <summary>A stored preview image (TFilePreview) of page 1 of the job's master file.</summary>
        public static void Preview(NJM_Job p_job, byte[] p_png)
        {
            string error;
            var file = DB.g_db_context.Files.find_single("WHERE Name = " + DB.db_quote(p_job.m_JobRootFolder + "\\_uploaded_files_\\V1\\page.pdf"), out error);
            Insert(DB.g_db_context.FilePreviews, new Ctw_FilePreview { m_FileID = file.m_ID, m_Page = 1, m_Image = p_png });
        }

        /// <summary>
        /// A measurement of the job as the measuring side writes it: its print object (four
        /// channels, Lab targets, CIE76, mean tolerance OK 2 / warning 4 and maximum p_max_ok /
        /// twice that) and one patch per (target L, a, b, measured L, a, b) six-tuple, the patches
        /// going through cyan, magenta, yellow and black.
        /// </summary>
        public static NDLG_CPMeasurement Measurement(NJM_Job p_job, float? p_score, float p_max_ok, params float[] p_target_actual)
        {
            string[] inks = { "Cyan", "Magenta", "Yellow", "Black", "", "", "", "" };
            var target = Insert(DB.g_db_context.PrintObjects, new NDLG_CPPrintObject { m_Name = Unique("target"), m_NumChannels = 4,
                m_PatchFieldsPerLine = 2, m_RefValueIdent = "ref.txt", m_TargetValueIdent = "target.txt", m_DeltaEType = Db_certification_delta_e_type.k_dE,
                m_ToleranceMeanValue = 2, m_ToleranceMeanValueWarn = 4, m_ToleranceAbsMaximum = p_max_ok, m_ToleranceAbsMaximumWarn = 2 * p_max_ok,
                m_InkNameCh0 = inks[0], m_InkNameCh1 = inks[1], m_InkNameCh2 = inks[2], m_InkNameCh3 = inks[3],
                m_InkNameCh4 = "", m_InkNameCh5 = "", m_InkNameCh6 = "", m_InkNameCh7 = "",
                m_InkSubstCh0 = "", m_InkSubstCh1 = "", m_InkSubstCh2 = "", m_InkSubstCh3 = "",
                m_InkSubstCh4 = "", m_InkSubstCh5 = "", m_InkSubstCh6 = "", m_InkSubstCh7 = "" });
            var measurement = Insert(DB.g_db_context.Measurements, new NDLG_CPMeasurement
                { m_Job_ID = p_job.m_ID, m_CPPrintObject_ID = target.m_ID, m_MeasureDeviceProperties = "", m_MeasureFinishedTime = DateTime.Now,
                  m_CertificateResult = Db_certification_result.k_inside, m_ScoreCertificateResult = p_score });
            for (int i = 0; i + 5 < p_target_actual.Length; i += 6)
            {
                float[] cmyk = new float[4];
                cmyk[i / 6 % 4] = 100;
                var field = Insert(DB.g_db_context.PrintObjectPatches, new NDLG_CPMeasurePatchField
                    { m_Name = "P" + (i / 6 + 1), m_CPPrintObject_ID = target.m_ID, m_Job_ID = p_job.m_ID, m_TargetChanUsage = Db_chan_target_usage.k_lab,
                      m_RefChan0 = cmyk[0], m_RefChan1 = cmyk[1], m_RefChan2 = cmyk[2], m_RefChan3 = cmyk[3],
                      m_TargetChan0 = p_target_actual[i], m_TargetChan1 = p_target_actual[i + 1], m_TargetChan2 = p_target_actual[i + 2] });
                Insert(DB.g_db_context.MeasuredValues, new NDLG_CPMeasureValue
                    { m_CPMeasurement_ID = measurement.m_ID, m_CPMeasurePatchField_ID = field.m_ID, m_Chan0 = p_target_actual[i + 3],
                      m_Chan1 = p_target_actual[i + 4], m_Chan2 = p_target_actual[i + 5] });
            }
            return measurement;
        }

        public static string Ticket_value(NJM_Job p_job, string p_name)
        {
            string error;
            return MelnoRel.net.Job_info.create_with_id(p_job.m_ID, out error).get_jobticket_param(p_name, out error);
        }
    }
}
