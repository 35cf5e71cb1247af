/*
 * Static entry point for logging a message with its session; the method body is empty.
 */
using System;


namespace MelnoRel.net
{
    public class Action_logger
    {
        public static void log_msg(Session_state p_state, String p_msg)
        { }
    }
}
