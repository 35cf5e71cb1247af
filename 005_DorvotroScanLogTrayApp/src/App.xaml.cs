/*
 * Runs a tray-only WPF application that regularly scans log files listed in the current user's
 * registry and periodically reminds the user about ink maintenance that is due. Each of two
 * thread-pool timers drives one job. The log scan runs on the timer thread, hands its results to
 * the UI dispatcher for display in the main window, and only then restarts its timer. The ink
 * check shows its dialogs from the timer thread and rewrites registry values when the user
 * confirms. Each job stops its own timer while it runs, so a slow run or an open dialog is never
 * re-entered by the next tick.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.IO;
using System.Threading;
using Microsoft.Win32;
using System.Globalization;
using Hardcodet.Wpf.TaskbarNotification;

namespace DorvotroScanLogTrayApp
{
  /// <summary>
  /// Interaction logic for App.xaml
  /// </summary>
  public partial class App : Application
  {
    /// <summary>
    /// Matches show_log_fileEntries, so scan results gathered on the timer thread can be passed to
    /// Dispatcher.BeginInvoke and handled on the UI thread.
    /// </summary>
    public delegate void Dispatch_change_icon_on_ui_thread(Dictionary<string, string> p_log_files, Dictionary<int, List<string>> p_log_file_entries);
    /// <summary>
    /// Matches Application.Shutdown, which has to be marshalled onto the UI thread when the exit
    /// confirmation runs on a worker thread.
    /// </summary>
    public delegate void Exit_program();

    private TaskbarIcon m_notify_icon;
    /// <summary>
    /// Both timers are thread-pool timers, so their callbacks never run on the UI thread.
    /// </summary>
    private Timer m_scan_log_timer;
    private Timer m_ink_maintenance_timer;
    private double m_scan_interval_minutes = 30; // check every 30 minutes
    private double m_ink_maintenance_interval_minutes = 60; // check every hour

    protected override void OnStartup(StartupEventArgs e)
    {
      base.OnStartup(e);

      // The default .NET WPF NotifyIcon control is buggy,
      // use the custom made TaskbarIcon instead
      this.m_notify_icon = new TaskbarIcon();
      // This red icon is replaced straight away by set_notify_icon(true) below, so the tray starts
      // in the active state.
      this.m_notify_icon.IconSource = new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/Red.ico"));
      this.m_notify_icon.ToolTipText = Messages_TrayApp.get_message(134523075);

      // Init context menu for the notification icon in the taskbar
      build_context_menu();

      // The menu is rebuilt each time it is about to open, so it always starts as a fresh
      // instance.
      this.m_notify_icon.PreviewTrayContextMenuOpen += new RoutedEventHandler(context_menu_opening);
      this.m_notify_icon.TrayMouseDoubleClick += new RoutedEventHandler(tray_mouse_DoubleClick);
      // The scan timer first fires 2 s after startup with a 20 s period. The ink timer first fires
      // after 10 s with a 60 s period. Each job then resets its own schedule after it runs.
      set_notify_icon(true);

      // Init timer for log file scanning
      m_scan_log_timer = new Timer(new TimerCallback(this.timer_scan_log_file), null, TimeSpan.FromSeconds(2.0), TimeSpan.FromSeconds(20.0));

      // Init timer for ink maintenance check
      m_ink_maintenance_timer = new Timer(new TimerCallback(this.timer_ink_maintenance), null, TimeSpan.FromSeconds(10.0), TimeSpan.FromSeconds(60.0));
    }

    void context_menu_opening(object sender, RoutedEventArgs e)
    {
      build_context_menu();
    }

    void build_context_menu()
    {
      // Because state is fixed at 1, both the start item and the stop item are always added,
      // whether or not scanning is running.
      int state = 1;

      ContextMenu context_menu = new ContextMenu();

      // Add item for starting log file scanning
      MenuItem menu_item = new MenuItem();
      if (state != 0)
      {
        menu_item.Header = Messages_TrayApp.get_message(134523091);
        menu_item.Click += new RoutedEventHandler(start_scan_Click);
      }
      context_menu.Items.Add(menu_item);

      // Add item for stopping log file scanning
      if (state != 0)
      {
        menu_item = new MenuItem();
        menu_item.Header = Messages_TrayApp.get_message(134523099);
        menu_item.Click += new RoutedEventHandler(stop_scan_Click);
        context_menu.Items.Add(menu_item);
      }

      // Add a separator
      context_menu.Items.Add(new Separator());

      // Add exit button
      menu_item = new MenuItem();
      menu_item.Header = Messages_TrayApp.get_message(134523107);
      menu_item.Click += new RoutedEventHandler(exit_program_Click);
      context_menu.Items.Add(menu_item);

      // Replaces the whole previous menu, so handlers attached to old items go away with it.
      m_notify_icon.ContextMenu = context_menu;
    }

    void timer_scan_log_file(object p_context)
    {
      scan_log_file();
    }

    /// <summary>
    /// Reads every value under the Log-Files key as a description-to-path pair. It keeps only files
    /// that contain at least one error marker and deletes the rest. It then passes the kept paths
    /// and their full text to the UI thread.
    /// </summary>
    public void scan_log_file()
    {
      // The timer stays stopped until show_log_fileEntries restarts it, so a scan that takes
      // longer than the period cannot overlap itself.
      stop_timer(m_scan_log_timer);

      RegistryKey log_file_key = Registry.CurrentUser.OpenSubKey("SOFTWARE\\\\TALNENIX\\\\DorvotroScanLogTrayApp\\\\Log-Files\\\\");

      List<string> valid_log_file_name_list = new List<string>(); // list of log files with valid entries
      List<string> file_added_name_list = new List<string>();
      Dictionary<string, string> log_file_info_list = new Dictionary<string, string>();
      Dictionary<int, List<string>> log_file_entries = new Dictionary<int, List<string>>();

      if (log_file_key != null)
      {
        try
        {
          // A running index over the files that were kept, used as the key into log_file_entries.
          // For example, if the first and third files are kept, they get 0 and 1.
          int se = 0;

          foreach (string log_file_description in log_file_key.GetValueNames()) // e.g. J02.UV.Step.1
          {
            string log_file_path = log_file_key.GetValue(log_file_description).ToString();
            // A path that was already processed under another description is skipped, so each file
            // is read once and appears only once in the results.
            if (File.Exists(log_file_path) && !file_added_name_list.Contains(log_file_path)) // for some reasons there two entries for the same report file with a different description... hack is to skip the 2nd one
            {
              file_added_name_list.Add(log_file_path);

              List<string> log_file_entries_txt = new List<string>();
              bool valid_entries_found = false;

              using (StreamReader file = new StreamReader(log_file_path))
              {
                while (file.Peek() >= 0)
                {
                  // ReadLine strips the line terminator, so CRLF is appended again to keep the
                  // stored text line-structured.
                  string current_line = file.ReadLine() + "\r\n";
                  if (current_line.IndexOf("MELNOREL-E,") >= 0) // must contain Dorvotro/MELNOREL error entry - that's the reason for scanning!
                  {
                    valid_entries_found = true;
                  }
                  log_file_entries_txt.Add(current_line);
                }
              }

              // A file is kept if a single line contains the marker, and every line of that file
              // is kept with it.
              if (valid_entries_found)
              {
                valid_log_file_name_list.Add(log_file_description);
                log_file_info_list.Add(log_file_description, log_file_path);
                log_file_entries.Add(se, log_file_entries_txt);
                se++;
              }
              else // current file does not contain Dorvotro/MELNOREL entries
              {
                // Deletion failures, such as a locked file, are ignored, and the file will be read
                // again on the next scan.
                try
                {
                  File.Delete(log_file_path);
                }
                catch (Exception)
                {
                }
              }
            }
          }
        }
        catch (Exception)
        {
        }

        log_file_key.Close();
      }

      // This runs even when the key is missing or an exception ends the loop early. The UI then
      // gets empty or partial results, and the timer is still restarted.
      this.m_notify_icon.Dispatcher.BeginInvoke(new Dispatch_change_icon_on_ui_thread(show_log_fileEntries), new object[] { log_file_info_list, log_file_entries });
    }

    void show_log_fileEntries(Dictionary<string, string> p_log_files, Dictionary<int, List<string>> p_log_file_entries)
    {
      MainWindow mw = Application.Current.MainWindow as MainWindow;
      mw.m_main_app = this;
      mw.set_logfile_infos(p_log_files, p_log_file_entries);
      mw.show_logfiles();

      // After a scan the next one comes 20 s later and then every m_scan_interval_minutes, which
      // is 30 minutes by default.
      start_timer(m_scan_log_timer, TimeSpan.FromSeconds(20.0), TimeSpan.FromMinutes(m_scan_interval_minutes));
    }

    void timer_ink_maintenance(object p_context)
    {
      check_for_ink_maintenance();
    }

    public void log_ink_notification_msg(string p_message)
    {
      string file_path = "MelnoRel.LOG"; // log entry will be created in the current directory
      DateTime dt = DateTime.Now;

      // Newlines become spaces so the message stays on a single line after the fixed prefix.
      p_message = p_message.Replace("\n", " ");
      // Each entry starts with three blank lines and a timestamp in the current culture's general
      // "G" format.
      string err_message = string.Format("\n\n\n-INKMAINTENANCE-I, {0} {1}", dt.ToString("G"), p_message);

      try
      {
        using (StreamWriter sw = File.AppendText(file_path))
        {
          sw.WriteLine(err_message);
          sw.Close();
        }
      }
      catch (Exception)
      {
      }
    }

    public void log_ink_notification(string p_message, string p_due_date)
    {
      string message = string.Format("{0} / Due: {1}", p_message, p_due_date);
      log_ink_notification_msg(message);
    }

    public void log_ink_notification(string p_message, string p_due_date, MessageBoxResult p_result)
    {
      string message = string.Format("{0} / Due: {1} / User reaction: {2}", p_message, p_due_date, p_result.ToString());
      log_ink_notification_msg(message);
    }

    /// <summary>
    /// For each tracked pen, the due date is worked out from its comma-separated registry value.
    /// When that date is today or earlier, the user is warned and both the warning and the reply
    /// are logged.
    /// </summary>
    public void check_for_ink_maintenance()
    {
      CultureInfo cultureinfo = new CultureInfo("en");
      string date_format = "MM/dd/yyyy";

      // Get localized string for notification messages
      string warning_title = Messages_TrayApp.get_message(134523187);
      string warning_message = Messages_TrayApp.get_message(134523195);

      DateTime current_dt = DateTime.Now;
      // Parsing a time alone gives today at 06:00, so any run before then returns early. The timer
      // is not stopped in that case and keeps its current period.
      DateTime minimal_dt = DateTime.Parse("06:00:00", cultureinfo);
      if (current_dt < minimal_dt)
      {
        return; // don't disturb customers in the night!
      }

      // Stopped before any modal dialog, so pending prompts cannot stack up while the user has not
      // yet answered.
      stop_timer(m_ink_maintenance_timer);

      RegistryKey ink_key = Registry.CurrentUser.OpenSubKey("SOFTWARE\\\\TALNENIX\\\\DorvotroScanLogTrayApp\\\\Ink-Maintenance\\\\", true); // read write

      if (ink_key != null)
      {
        try
        {
          foreach (string ink_pen_name in ink_key.GetValueNames()) // e.g. Pen-J01-UV
          {
            string ink_key_value = ink_key.GetValue(ink_pen_name).ToString();
            string[] data_of_interest = ink_key_value.Split(',');
            DateTime ink_due_date = Dorvotro.Ink_maintenance.get_due_date(data_of_interest);

            // Only the date parts are compared, so a pen due later today already counts as due.
            if (ink_due_date.Date <= current_dt.Date)
            {

              DateTime last_maintenance_dt = Dorvotro.Ink_maintenance.get_last_maintenance_date(data_of_interest[0]);

              string wt = string.Format(warning_title, ink_pen_name);
              string wn = string.Format(warning_message, ink_pen_name, last_maintenance_dt.ToLongDateString());

              log_ink_notification(wn, ink_due_date.ToShortDateString());
              MessageBoxResult messageBoxResult = System.Windows.MessageBox.Show(wn, wt, MessageBoxButton.OKCancel, MessageBoxImage.Exclamation);
              log_ink_notification(wn, ink_due_date.ToShortDateString(), messageBoxResult);

              // OK writes today's date, in the fixed en "MM/dd/yyyy" format, into the first field.
              // That field is the one read as the last maintenance date. Cancel leaves the value
              // unchanged, so the same prompt comes back on the next run.
              if (messageBoxResult == MessageBoxResult.OK)
              {
                data_of_interest[0] = current_dt.ToString(date_format, cultureinfo);
                ink_key_value = String.Join(",", data_of_interest);

                ink_key.SetValue(ink_pen_name, ink_key_value);
              }
            }
          }
        }
        catch (Exception)
        {
        }

        ink_key.Close();
      }

      // After the first run past 06:00, checks happen every m_ink_maintenance_interval_minutes,
      // which is 60 by default, instead of every 60 s.
      start_timer(m_ink_maintenance_timer, TimeSpan.FromMinutes(m_ink_maintenance_interval_minutes), TimeSpan.FromMinutes(m_ink_maintenance_interval_minutes));
    }

    #region Helper methods

    void set_notify_icon(bool p_scan_is_active)
    {
      if (p_scan_is_active)
      {
        // The main icon marks scanning as active, and the red icon with its own tooltip marks
        // scanning as stopped.
        this.m_notify_icon.IconSource = new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/main.ico"));
        this.m_notify_icon.ToolTipText = Messages_TrayApp.get_message(134523075);
      }
      else
      {
        this.m_notify_icon.IconSource = new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/Red.ico"));
        this.m_notify_icon.ToolTipText = Messages_TrayApp.get_message(134523083);
      }
    }

    void tray_mouse_DoubleClick(object sender, RoutedEventArgs e)
    {

    }

    public void start_timer_sec(Timer p_timer, double p_delay_sec, double p_period_sec)
    {
      start_timer(p_timer, TimeSpan.FromSeconds(p_delay_sec), TimeSpan.FromSeconds(p_period_sec));
    }

    public void start_timer(Timer p_timer, TimeSpan p_delay, TimeSpan p_period)
    {
      p_timer.Change(p_delay, p_period);
    }

    public void stop_timer(Timer p_timer)
    {
      // A value of -1 is Timeout.Infinite, so the timer is disabled but not disposed and can be
      // restarted with Change.
      p_timer.Change(-1, -1);
    }

    #endregion
    
    #region Tray-icon menu events

    void start_scan_Click(object sender, RoutedEventArgs e)
    {
      // Scans at once, then every m_scan_interval_minutes.
      start_timer(m_scan_log_timer, TimeSpan.FromSeconds(0.0), TimeSpan.FromMinutes(m_scan_interval_minutes));
      set_notify_icon(true);
    }

    void stop_scan_Click(object sender, RoutedEventArgs e)
    {
      stop_timer(m_scan_log_timer);
      set_notify_icon(false);
    }

    void exit_program_check()
    {
      string app_name = Messages_TrayApp.get_message(134523107);
      string warn_message = Messages_TrayApp.get_message(134523203);
      MessageBoxResult messageBoxResult = System.Windows.MessageBox.Show(warn_message, app_name, MessageBoxButton.OKCancel, MessageBoxImage.Exclamation);

      if (messageBoxResult == MessageBoxResult.OK)
      {
        // This method runs on a worker thread, so Shutdown is queued to the icon's dispatcher
        // instead of being called directly.
        m_notify_icon.Dispatcher.BeginInvoke(new Exit_program(Application.Current.Shutdown));
      }
    }

    void exit_program_Click(object sender, RoutedEventArgs e)
    {
      int ink_key_values = 0;
      RegistryKey ink_key = Registry.CurrentUser.OpenSubKey("SOFTWARE\\\\TALNENIX\\\\DorvotroScanLogTrayApp\\\\Ink-Maintenance\\\\", false); // read only
      if (ink_key != null)
      {
        ink_key_values = ink_key.ValueCount;
        ink_key.Close();
      }

      // Asks for confirmation only when at least one ink value is tracked, and does so on a
      // separate thread. Otherwise the application exits at once.
      if (ink_key_values > 0)
      {
        Thread exit_thread = new Thread(exit_program_check);
        exit_thread.Start();
      }
      else
      {
        // Currently no ink / maintenance levels are tracked
        Application.Current.Shutdown();
      }
    }
    #endregion

    /// <summary>
    /// Both timers are disposed before the tray icon, so no further callbacks should be scheduled
    /// against a disposed icon.
    /// </summary>
    protected override void OnExit(ExitEventArgs e)
    {
      m_scan_log_timer.Dispose();
      m_ink_maintenance_timer.Dispose();

      m_notify_icon.Dispose(); // it is not automatically disposed by WPF control!
      
      base.OnExit(e);
    }
  }
}
