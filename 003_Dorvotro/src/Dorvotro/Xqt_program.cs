using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Text;

namespace Dorvotro
{
    /// <summary>
    /// Runs a program &amp; returns the output, error, and return code.
    /// </summary>
    public class Xqt_program
    {
        /// <summary>
        /// Runs a program &amp; returns the output, error, and return code.
        /// </summary>
        public static int execute(string p_program, 
                                     string p_arguments, 
                                     string p_working_dir, 
                                     out string p_output, 
                                     out string p_error)
        {
            // A null encoding leaves the redirected streams at the platform default encoding.
            return execute_with_encoding(p_program, p_arguments, p_working_dir, out p_output, out p_error, null);
        }

        /// <summary>
        /// Runs a program &amp; returns the output, error, and return code.
        /// </summary>
        public static int execute_utf8(string p_program, 
                                          string p_arguments, 
                                          string p_working_dir, 
                                          out string p_output, 
                                          out string p_error)
        {
            return execute_with_encoding(p_program, p_arguments, p_working_dir, out p_output, out p_error, Encoding.UTF8);
        }

        /// <summary>
        /// Waits for the program to finish. Returns its exit code, or the Win32 error code if it
        /// could not be started, or 1223 for any other start failure.
        /// </summary>
        private static int execute_with_encoding(string p_program,
                                                    string p_arguments,
                                                    string p_working_dir,
                                                    out string p_output,
                                                    out string p_error,
                                                    Encoding p_encoding)
        {
            Process process = new Process(); // initialize process to be started
            process.StartInfo.FileName = p_program; // name
            // Redirecting the streams requires UseShellExecute to be false; Start throws
            // otherwise.
            process.StartInfo.UseShellExecute = false; // do not start in shell -- otherwise we can't read error, etc streams
            process.StartInfo.CreateNoWindow = true; // Don't flash a window
            process.StartInfo.RedirectStandardOutput = true; // read output streams
            process.StartInfo.RedirectStandardError = true;
            if (p_encoding != null) // if encoding for the stream provided
            {
                // These encodings only take effect because both streams are redirected.
                process.StartInfo.StandardOutputEncoding = p_encoding;
                process.StartInfo.StandardErrorEncoding = p_encoding;
            }

            if (p_working_dir != null) // set working directory if requested
            {
                process.StartInfo.WorkingDirectory = p_working_dir;
            }
            process.StartInfo.Arguments = p_arguments; // set arguments

            // Starting the text at "" means callers get empty strings, not null, when the program
            // writes nothing or fails to start.
            db d = new db();
            d.output = "";
            d.error="";
            process.OutputDataReceived += d.output_line;
            process.ErrorDataReceived += d.error_line;


            /*
             * Start execution.
             */
            int status;
            // This is set true only in the catch below. While it stays false, the process started
            // and must be drained and waited on.
            bool success = false;
            status = 0;
            Win32Exception x;
            /*
             * Start the process -- hang onto error -- see below...
             */
            try
            {
                process.Start();
            }
            catch (Exception ex)
            {
                // Start can fail if the path name IS bad or if it can't be started due to misconfiguration...
                x = ex as Win32Exception;
                if (x != null)
                {
                    // For example, a program path that cannot be found yields its Win32 code here
                    // rather than an exception.
                    status = x.NativeErrorCode;
                }
                else
                {
                    // Non-Win32 failures, such as InvalidOperationException for an empty FileName,
                    // are reported as 1223.
                    status = 1223;  // ERROR_CANCELLED
                }

                success = true;
            }
            if (!success) // retrieve and return the status of the program after it has been run
            {
                /*
                 * Suck out the output and error streams.
                 */
                process.BeginErrorReadLine();
                // The asynchronous reads may only begin after Start. Reading both streams keeps
                // either pipe from filling and stalling the child.
                process.BeginOutputReadLine();
                // With no timeout, this also waits until both redirected streams reach end of
                // file, so d holds all output afterwards. It blocks for as long as the child runs.
                process.WaitForExit();
                status = process.ExitCode;
            }

            // ExitCode has already been read; it cannot be read after Dispose.
            process.Dispose();

            p_output = d.output;
            p_error = d.error;
            return status;
        }

        /// <summary>
        /// Runs a program with elevated privileges &amp; returns the return code.
        /// </summary>
        public static int shell_execute(string p_program, 
                                           string p_arguments, 
                                           string p_working_dir, 
                                           out string p_output)
        {
            Process process = new Process(); // initialize process to be started
            process.StartInfo.FileName = p_program; // name
            // The "runas" verb only works through the shell, and the shell cannot redirect
            // streams. That is why p_output is always "".
            process.StartInfo.UseShellExecute = true; // start in shell so the verb can be used
            process.StartInfo.Verb = "runas"; // Ask for admin privileges
            process.StartInfo.CreateNoWindow = true; // Don't flash a window
            if (p_working_dir != null) // set working directory if requested
            {
                process.StartInfo.WorkingDirectory = p_working_dir;
            }
            process.StartInfo.Arguments = p_arguments; // set arguments

            /*
             * Start execution.
             */
            int status;
            bool success = false;
            status = 0;
            Win32Exception x;
            /*
             * Start the process -- hang onto error -- see below...
             */
            try
            {
                // On Windows, declining the elevation prompt throws Win32Exception with
                // NativeErrorCode 1223, the same code used below.
                process.Start();
            }
            catch (Exception ex)
            {
                // Start can fail if the path name IS bad or if the priviledge escalation is denied...
                x = ex as Win32Exception;
                if (x != null)
                {
                    status = x.NativeErrorCode;
                }
                else
                {
                    status = 1223;  // ERROR_CANCELLED - this is the error returned if the user clicks No when asked for priviledge escalation.
                }

                success = true;
            }
            if (!success)
            {
                // Waits with no timeout for the elevated program to exit.
                process.WaitForExit();
                status = process.ExitCode;
            }

            p_output = "";
            return status;
        }

        /// <summary>
        /// Collects redirected lines for execute_with_encoding. Each handler touches only its own
        /// field, so the output and error callbacks do not write the same string.
        /// </summary>
        private sealed class db
        {
            public string output;
            public string error;

            /// <summary>
            /// Call back connected to standard output
            /// </summary>
            public void output_line(Object p_sending_process, DataReceivedEventArgs p_args)
            {
                try
                {
                    // Data is null once the stream has closed; that call adds nothing.
                    if (p_args.Data != null)
                    {
                        // Each line gets Environment.NewLine appended, so non-empty output always
                        // ends with a newline.
                        output = output + p_args.Data + Environment.NewLine;
                    }
                }
                catch (Exception)
                {
                    // will not get here
                }
            }

            /// <summary>
            /// Call back connected to standard error
            /// </summary>
            public void error_line(Object p_sending_process, DataReceivedEventArgs p_args)
            {
                try
                {
                    if (p_args.Data != null)
                    {
                        error = error + p_args.Data + Environment.NewLine;
                    }
                }
                catch (Exception)
                {
                    // will not get here
                }
            }
        }

        /// <summary>
        /// Appends redirected lines to files for cmd_execute_no_wait. A null path drops that
        /// stream's lines.
        /// </summary>
        private sealed class dc
        {
            public string p_stdout_file;
            public string p_stderr_file;

            /// <summary>
            /// Call back appending standard output to the stdout file, if any.
            /// </summary>
            public void stdout_line(Object p_sending_process, DataReceivedEventArgs p_args)
            {
                try
                {
                    if (p_stdout_file != null && p_args.Data != null)
                    {
                        // Opens and closes the file for every line, so the file can be read while
                        // the program is still running.
                        File.AppendAllText(p_stdout_file, p_args.Data + Environment.NewLine);
                    }
                }
                catch (Exception)
                {
                    // will not get here
                }
            }

            /// <summary>
            /// Call back appending standard error to the stderr file, if any.
            /// </summary>
            public void stderr_line(Object p_sending_process, DataReceivedEventArgs p_args)
            {
                try
                {
                    if (p_stderr_file != null && p_args.Data != null)
                    {
                        File.AppendAllText(p_stderr_file, p_args.Data + Environment.NewLine);
                    }
                }
                catch (Exception)
                {
                    // will not get here
                }
            }
        }

        /// <summary>
        /// Run a program without insisting that it be finished.
        /// </summary>
        public static Process cmd_execute_no_wait(string p_program
                                                       , string p_arguments
                                                       , string p_stdout_file // may be null
                                                       , string p_stderr_file // may be null
                                                       , out string p_error_msg)
        {
            // Returns the running Process, or null with p_error_msg set if Start failed.
            dc d = new dc();
            d.p_stdout_file = p_stdout_file;
            d.p_stderr_file = p_stderr_file;

            /*
             * Provide an error return message.
             */
            p_error_msg = null;
            
            Process process = new Process();

            process.StartInfo.FileName = p_program;
            process.StartInfo.Arguments = p_arguments;
            process.StartInfo.UseShellExecute = false;
            process.StartInfo.CreateNoWindow = true; // Don't flash a window
            process.StartInfo.RedirectStandardError = true;
            // Standard input is redirected so the caller can write to the program through the
            // returned Process.
            process.StartInfo.RedirectStandardInput = true;
            process.StartInfo.RedirectStandardOutput = true;

            // Required for the Exited event to fire.
            process.EnableRaisingEvents = true;

            // Connect stdout and stderr to callbacks.
            process.OutputDataReceived += d.stdout_line;
            process.ErrorDataReceived += d.stderr_line;
            // process_exited disposes the Process as soon as the program ends, including the
            // object returned to the caller.
            process.Exited += new EventHandler(process_exited);

            /*
             * Start the process -- hang onto & return error -- see below...
             */
            bool x_err = false;
            try
            {
                process.Start();
            }
            catch (Exception e)
            {
                p_error_msg = e.Message;
                x_err = true;
            }
            // On a failed start the Process is disposed and null is returned, so callers only ever
            // receive a started process.
            if (x_err)
            {
                // Execution failed -- Failures at Process.start indicate NOT LAUNCHED
                process.Dispose();
                process = null; // release process to other user - must NOT touch Process.Close afterward...
            }
            else
            {
                // The pipes are drained into the files without anyone waiting on the process.
                process.BeginErrorReadLine();
                process.BeginOutputReadLine();
            }
            return process;
        }

        /// <summary>
        /// Runs on a thread pool thread when the program exits. Afterwards the returned Process is
        /// disposed, so callers must not read ExitCode or its streams.
        /// </summary>
        private static void process_exited(Object p_sender, EventArgs p_event_args)
        {
            Process p = p_sender as Process;
            if (p != null)
            {
                p.Dispose(); // do not track any use - the program is terminating the process, not us...
                             // Note, the user is free to call Close &c, but when the program calls exit, all bets are off...
            }
        }
    }
}
