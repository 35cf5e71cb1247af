using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace DorvotroScanLogTrayApp
{
  /// <summary>
  /// The window of the scanned log files: the files with MELNOREL error entries on the left, the
  /// lines of the chosen one on the right.
  /// </summary>
  public partial class MainWindow : Window
  {
    public App m_main_app;
    private Dictionary<string, string> m_log_files = new Dictionary<string, string>();
    private Dictionary<int, List<string>> m_log_file_entries = new Dictionary<int, List<string>>();

    public MainWindow()
    {
      InitializeComponent();
    }

    /// <summary>
    /// p_log_files maps each description to its file; p_log_file_entries holds the lines of the
    /// n-th file, in the same order.
    /// </summary>
    public void set_logfile_infos(Dictionary<string, string> p_log_files, Dictionary<int, List<string>> p_log_file_entries)
    {
      m_log_files = p_log_files;
      m_log_file_entries = p_log_file_entries;
    }

    public void show_logfiles()
    {
      m_log_file_list.Items.Clear();
      foreach (KeyValuePair<string, string> log_file in m_log_files)
        m_log_file_list.Items.Add(log_file.Key + " (" + log_file.Value + ")");
      m_log_entries.Text = "";
      if (m_log_file_list.Items.Count > 0)
      {
        m_log_file_list.SelectedIndex = 0;
        Show();
      }
    }

    /// <summary>
    /// The program runs on in the notification area, and its exit menu ends it: closing the window
    /// hides it. The window is hidden once the closing is over; when the program shuts down, its
    /// closing goes on regardless and the queued hiding is dropped.
    /// </summary>
    protected override void OnClosing(CancelEventArgs e)
    {
      base.OnClosing(e);
      e.Cancel = true;
      Dispatcher.BeginInvoke(new Action(Hide));
    }

    void log_file_selected(object sender, SelectionChangedEventArgs e)
    {
      List<string> lines;
      if (m_log_file_entries.TryGetValue(m_log_file_list.SelectedIndex, out lines))
        m_log_entries.Text = string.Concat(lines);
    }
  }
}
