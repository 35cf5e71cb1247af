// Stand-in for Hardcodet.Wpf.TaskbarNotification.TaskbarIcon (the package "Hardcodet.NotifyIcon.Wpf",
// which no registry here serves): the members the tray program calls, doing the work through the
// framework's own System.Windows.Forms.NotifyIcon. It shows the icon and tooltip it is given in the
// notification area, raises PreviewTrayContextMenuOpen and then opens its ContextMenu on a right
// click, raises TrayMouseDoubleClick on a double click, and Dispose removes the icon. Compiled into
// DorvotroScanLogTrayApp.
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Forms = System.Windows.Forms;

namespace Hardcodet.Wpf.TaskbarNotification
{
  public class TaskbarIcon : FrameworkElement, IDisposable
  {
    public static readonly RoutedEvent PreviewTrayContextMenuOpenEvent = EventManager.RegisterRoutedEvent(
      "PreviewTrayContextMenuOpen", RoutingStrategy.Tunnel, typeof(RoutedEventHandler), typeof(TaskbarIcon));
    public static readonly RoutedEvent TrayMouseDoubleClickEvent = EventManager.RegisterRoutedEvent(
      "TrayMouseDoubleClick", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(TaskbarIcon));

    private readonly Forms.NotifyIcon m_notify_icon = new Forms.NotifyIcon();
    private ImageSource m_icon_source;

    public TaskbarIcon()
    {
      m_notify_icon.MouseUp += (sender, e) =>
      {
        if (e.Button != Forms.MouseButtons.Right)
          return;
        // The handlers may put another menu in place before it opens.
        RaiseEvent(new RoutedEventArgs(PreviewTrayContextMenuOpenEvent, this));
        if (ContextMenu == null)
          return;
        ContextMenu.Placement = PlacementMode.MousePoint;
        ContextMenu.IsOpen = true;
      };
      m_notify_icon.MouseDoubleClick += (sender, e) => RaiseEvent(new RoutedEventArgs(TrayMouseDoubleClickEvent, this));
    }

    /// <summary>The icon: the program hands the pack URIs of its icon resources.</summary>
    public ImageSource IconSource
    {
      get { return m_icon_source; }
      set
      {
        m_icon_source = value;
        BitmapImage image = value as BitmapImage;
        if (image != null && image.UriSource != null)
        {
          using (Stream stream = Application.GetResourceStream(image.UriSource).Stream)
            m_notify_icon.Icon = new System.Drawing.Icon(stream);
        }
        m_notify_icon.Visible = value != null;
      }
    }

    /// <summary>The notification area shows at most 63 characters.</summary>
    public string ToolTipText
    {
      get { return m_notify_icon.Text; }
      set { m_notify_icon.Text = value != null && value.Length > 63 ? value.Substring(0, 63) : value; }
    }

    public event RoutedEventHandler PreviewTrayContextMenuOpen
    {
      add { AddHandler(PreviewTrayContextMenuOpenEvent, value); }
      remove { RemoveHandler(PreviewTrayContextMenuOpenEvent, value); }
    }

    public event RoutedEventHandler TrayMouseDoubleClick
    {
      add { AddHandler(TrayMouseDoubleClickEvent, value); }
      remove { RemoveHandler(TrayMouseDoubleClickEvent, value); }
    }

    public void Dispose()
    {
      m_notify_icon.Visible = false;
      m_notify_icon.Dispose();
    }
  }
}
