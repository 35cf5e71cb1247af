using System;
using System.IO;

namespace DorvotroScanLogTrayApp
{
  /// <summary>
  /// The tray program's messages: the same catalog as Dorvotro.Messages, loaded from the
  /// "Messages" folder beside the program.
  /// </summary>
  public static class Messages_TrayApp
  {
    private static bool s_initialized;

    public static string get_message(int p_message_id)
    {
      if (!s_initialized)
      {
        string init_msg = null;
        Dorvotro.Messages.initialize_multi_lang(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Messages"), ref init_msg);
        s_initialized = true;
      }
      return Dorvotro.Messages.get_message(p_message_id);
    }
  }
}
