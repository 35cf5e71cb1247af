/*
 * Calls library entry points directly: the worker's task fetch against a fresh database, the Lynx
 * parameter, log and mail helpers, the legacy command-line parser and the Lynx ODBC query wrapper.
 * The fetch test points the global database context at its own database and restores it in
 * finally, because the other tests use the shared one. The mail test talks to Smtp_sink, a
 * one-connection SMTP responder on a free loopback port that records every line it receives.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Dorvotro;
using Dorvotro.ColorTunerWeb;
using Dorvotro.DB_interface;
using MelnoRel.net;
using Xunit;

namespace MelnoRel.Tests
{
    /// <summary>The library's calls for the job server and the Lynx tools (no page reaches them).</summary>
    public class LibraryCallTests
    {
        [Fact]
        public void A_worker_gets_the_best_eligible_task_honouring_held_queues_and_the_lru_order()
        {
            // (Site's first use points the context at the site's database; it comes first.)
            string dsn = Db.Fresh(Site.Unique("fetch"));
            string report, error;
            // Creates the tables in the empty database; only success is checked, not the report.
            Assert.True(DB_struct_updater.update_ctw_db_tables(true, dsn, out report, out error), error);
            try
            {
                DB.init_db(dsn);
                var printer = Site.Printer();
                var application = Site.Insert(DB.g_db_context.Applications, new Ctw_Application { m_Description = "proofer", m_ProgFilename = "proofer.exe" });
                // Each call makes a new queue on the same printer, bound to the proofer
                // application and carrying the given held flag, and returns the first task of one
                // new job on that queue.
                Func<byte, Ctw_JobTask> queue_with_task = held =>
                {
                    var node = Site.Queue(printer);
                    node.m_ApplicationID = application.m_ID;
                    node.m_QueueIsHeld = held;
                    Assert.True(DB.g_db_context.WorkflowNodes.update_record(node, out error), error);
                    var job = Site.Job(node);
                    return DB.g_db_context.JobTasks.find_list("WHERE JobID = " + job.m_ID)[0];
                };
                var first = queue_with_task(0);
                var second = queue_with_task(0);
                var held_task = queue_with_task(1);
                var input = new Fetch_ct_jobtask_input { m_server_name = "worker", m_server_pid = 1, m_thread_id = 1 };
                var taken = new Fetch_ct_jobtask_result();
                // Two fetches with the same worker identity must take the tasks of the two unheld
                // queues, one each; the held queue's task is left out.
                Assert.True(System_info.wait_for_work(dsn, input, taken));
                var next = new Fetch_ct_jobtask_result();
                Assert.True(System_info.wait_for_work(dsn, input, next));
                Assert.NotEqual(taken.m_jobtask.m_JobID, next.m_jobtask.m_JobID);
                Assert.Contains(first.m_JobID, new[] { taken.m_jobtask.m_JobID, next.m_jobtask.m_JobID });
                Assert.Contains(second.m_JobID, new[] { taken.m_jobtask.m_JobID, next.m_jobtask.m_JobID });
                Assert.Equal(Db_job_task_status.k_executing, DB.g_db_context.JobTasks.find_list("WHERE JobID = " + first.m_JobID)[0].m_Status);

                var none = Task.Run(() => System_info.wait_for_work(dsn, input, new Fetch_ct_jobtask_result()));
                // Only the held task is left, so a third fetch blocks; Wait returning false after
                // 3 seconds shows the call is still running.
                Assert.False(none.Wait(3000));
                // Stopping retrieval releases the blocked call, which then reports false.
                // Retrieval is switched back on straight away, because these are static calls that
                // later callers also depend on.
                System_info.stop_work_item_retrieval();
                Assert.False(none.Result);
                System_info.start_work_item_retrieval();
                Assert.Equal(Db_job_task_status.k_waiting, DB.g_db_context.JobTasks.find_list("WHERE JobID = " + held_task.m_JobID)[0].m_Status);
            }
            finally
            {
                // Points the context back at the shared database even when an assert fails, so
                // that later tests do not run against the throwaway one.
                DB.init_db("DSN=" + Db.Dsn);
            }
        }

        [Fact]
        public void Lynx_system_parameters_log_file_and_mail()
        {
            string lynx_dsn = "DSN=" + (Environment.GetEnvironmentVariable("MELNOREL_LYNX_DSN") ?? "melnorel_lynx");
            Zentetec.Lynx.set_database_dsn(lynx_dsn);
            string name = Site.Unique("PARAM"), value;
            // A missing parameter returns 1 and the supplied default, and with a null default it
            // returns 0. Once the row is inserted, the stored value is returned in place of the
            // default.
            Assert.Equal(1, Zentetec.Lynx.get_system_parameter(name, out value, "fallback"));
            Assert.Equal("fallback", value);
            Assert.Equal(0, Zentetec.Lynx.get_system_parameter(name, out value, null));
            string error;
            Assert.True(Zentetec.Lynx.g_db_context.SystemParameters.insert_record(new global::Lynx.NDLG_SystemParameter { m_Name = name, m_Value = "stored" }, out error), error);
            Assert.Equal(1, Zentetec.Lynx.get_system_parameter(name, out value, "fallback"));
            Assert.Equal("stored", value);

            string dir = Path.Combine(Path.GetTempPath(), Site.Unique("lynxlog"));
            Directory.CreateDirectory(dir);
            string log = Path.Combine(dir, "lynx.tool.log");
            // Level 1 is written as error:, followed by the source file with its line in
            // parentheses.
            Assert.True(Zentetec.Lynx.write_log(log, "first entry", 1, "file.cs", 7));
            Assert.Contains("error: first entry at file.cs(7)", File.ReadAllText(log));
            string old = Path.Combine(dir, "lynx.old.log");
            File.WriteAllText(old, "old");
            File.SetCreationTimeUtc(old, DateTime.UtcNow.AddDays(-100));
            File.SetLastWriteTimeUtc(old, DateTime.UtcNow.AddDays(-100));
            // Cleanup next to the current log deletes a log file dated 100 days back in the same
            // folder and keeps the current log.
            Zentetec.Lynx.cleanup_logfile(log);
            Assert.False(File.Exists(old));
            Assert.True(File.Exists(log));

            using (var sink = new Smtp_sink())
            {
                string sent = Zentetec.Lynx.send_email("127.0.0.1", sink.Port, null, null, "from@localhost", "From", "to@localhost", "To",
                    null, null, null, null, "Proof ready", "The proof is ready.");
                Assert.Equal("OK", sent);
                Assert.Contains("Subject: Proof ready", sink.Message());
                Assert.Contains("RCPT TO:<to@localhost>", sink.Message());
            }
        }

        [Fact]
        public void The_legacy_command_line_parser_reads_what_the_new_one_reads()
        {
            var legacy = new Vms_cli_legacy();
            legacy.parse("\"my job\" /CALIB=\"/a b.pcf\" /COPIES=2 /SEP=(C,M)");
            // Unlike Vms_cli, the legacy parser hands quoted values on with their quotes.
            string value;
            // The leading positional value is read under JOB_NAME.
            Assert.Equal(Vms_cli_legacy.cli_present, legacy.get_value("JOB_NAME", out value));
            Assert.Equal("\"my job\"", value);
            Assert.Equal(Vms_cli_legacy.cli_present, legacy.get_value("CALIB", out value));
            Assert.Equal("\"/a b.pcf\"", value);
            Assert.Equal(Vms_cli_legacy.cli_present, legacy.get_value("COPIES", out value));
            Assert.Equal("2", value);
            Assert.Equal(Vms_cli_legacy.cli_absent, legacy.get_value("SPOCO", out value));
        }

        [Fact]
        public void Lynx_odbc_queries_fetch_by_column_and_by_name()
        {
            System.Data.Odbc.OdbcConnection connection = null;
            string error = null;
            Assert.Equal(1, Lynx_odbc_intf_base.connect("DSN=" + Db.Dsn, ref connection, ref error));
            var user = Site.User();
            Lynx_DB_query query = null;
            int affected = 0;
            Assert.Equal(1, Lynx_odbc_intf.query(connection, "SELECT ID, LoginName FROM TUser WHERE ID = " + user.m_ID, ref query, ref affected, ref error));
            using (query)
            {
                // query returns 1 on success, and an IsEOF of 0 means a row is present; Fetch
                // reads into ref variables by column index or by column name.
                Assert.Equal(0, query.IsEOF());
                int id = 0;
                string name = null;
                query.Fetch(0, ref id);
                query.Fetch("LoginName", ref name);
                Assert.Equal(user.m_ID, id);
                Assert.Equal(user.m_LoginName, name);
            }
            Lynx_odbc_intf_base.disconnect(connection);
        }

        /// <summary>A local SMTP server on 127.0.0.1 that takes one message.</summary>
        private sealed class Smtp_sink : IDisposable
        {
            /// <summary>
            /// Port 0 lets the system choose a free loopback port, which Port reads back after
            /// Start.
            /// </summary>
            private readonly TcpListener m_listener = new TcpListener(IPAddress.Loopback, 0);
            private readonly StringBuilder m_text = new StringBuilder();
            private readonly Task m_task;

            public Smtp_sink()
            {
                m_listener.Start();
                m_task = Task.Run(() =>
                {
                    using (var client = m_listener.AcceptTcpClient())
                    using (var stream = client.GetStream())
                    using (var reader = new StreamReader(stream))
                    using (var writer = new StreamWriter(stream) { AutoFlush = true, NewLine = "\r\n" })
                    {
                        writer.WriteLine("220 localhost");
                        bool data = false;
                        string line;
                        while ((line = reader.ReadLine()) != null)
                        {
                            // Command lines and message body lines alike are recorded, which is
                            // why Message shows both the Subject header and RCPT TO. The lock
                            // keeps Message from reading while this task writes.
                            lock (m_text) m_text.AppendLine(line);
                            if (data)
                            {
                                // In data mode lines are only recorded, until a lone dot ends the
                                // message.
                                if (line == ".") { data = false; writer.WriteLine("250 queued"); }
                                continue;
                            }
                            // The first four characters, uppercased, choose the reply. For
                            // example, RCPT TO:<to@localhost> becomes RCPT and gets 250 ok, like
                            // any verb not listed; a line shorter than four characters is compared
                            // whole.
                            string verb = line.Length >= 4 ? line.Substring(0, 4).ToUpperInvariant() : line;
                            if (verb == "EHLO" || verb == "HELO") writer.WriteLine("250 localhost");
                            else if (verb == "DATA") { data = true; writer.WriteLine("354 go ahead"); }
                            else if (verb == "QUIT") { writer.WriteLine("221 bye"); break; }
                            else writer.WriteLine("250 ok");
                        }
                    }
                });
            }

            public int Port { get { return ((IPEndPoint)m_listener.LocalEndpoint).Port; } }

            public string Message()
            {
                // Waits up to 5 seconds for the session to reach QUIT, then returns whatever has
                // been recorded so far.
                m_task.Wait(5000);
                lock (m_text) return m_text.ToString();
            }

            public void Dispose()
            {
                // Only stops accepting connections; a session already running is not waited for.
                m_listener.Stop();
            }
        }
    }
}
