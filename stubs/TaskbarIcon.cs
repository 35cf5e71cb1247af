// Stand-in for Hardcodet.Wpf.TaskbarNotification.TaskbarIcon (the package "Hardcodet.NotifyIcon.Wpf",
// which no registry here serves): the members the tray program calls. It holds the icon, tooltip
// and context menu as a WPF element; putting an icon into the Windows notification area needs the
// Windows shell and is not done. Compiled into DorvotroScanLogTrayApp.
using System;
using System.Windows;
using System.Windows.Media;

namespace Hardcodet.Wpf.TaskbarNotification
{
  public class TaskbarIcon : FrameworkElement, IDisposable
  {
    public static readonly RoutedEvent PreviewTrayContextMenuOpenEvent = EventManager.RegisterRoutedEvent(
      "PreviewTrayContextMenuOpen", RoutingStrategy.Tunnel, typeof(RoutedEventHandler), typeof(TaskbarIcon));
    public static readonly RoutedEvent TrayMouseDoubleClickEvent = EventManager.RegisterRoutedEvent(
      "TrayMouseDoubleClick", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(TaskbarIcon));

    public ImageSource IconSource { get; set; }
    public string ToolTipText { get; set; }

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
      ContextMenu = null;
      IconSource = null;
    }
  }
}
