/*
 * Holds integer message ids under facility 2061: user-record messages in the outer class and
 * job-grid labels and states in the nested MsgId class. The ids are keys into the catalog that
 * Messages.get_message searches, so the texts live in the .msg files and not here.
 */
namespace Dorvotro
{
    /// <summary>
    /// Named message ids of the user records and the console's job grid (facility 2061). The
    /// texts live in the message catalog that Messages loads.
    /// </summary>
    public static class Message
    {
        /// <summary>
        /// Every id is the base plus an index shifted left by three, so neighbouring ids differ by
        /// 8 and the low three bits always stay 3. Example: GET_USER = (2061 &lt;&lt; 16) + 3 + (1
        /// &lt;&lt; 3) = 135069696 + 3 + 8 = 135069707.
        /// </summary>
        private const int k_base = (2061 << 16) + 3;
        /// <summary>
        /// An id must match the number written before '=' in the .msg files. If a constant here
        /// changes, its text is no longer found and the text shows as the bracketed number instead.
        /// </summary>
        public const int GET_USER = k_base + (1 << 3);
        public const int USER_NOT_FOUND = k_base + (2 << 3);
        public const int USER_NAME_USED = k_base + (3 << 3);
        public const int MS_TIMESTAMP_FORMAT = k_base + (4 << 3);
        public const int INVALID_USER_NAME = k_base + (5 << 3);

        /// <summary>
        /// MsgId uses indices 101 to 144 and the outer class uses 1 to 5, so both share k_base
        /// without colliding. A new id needs an unused index, or it would fetch another message's
        /// text.
        /// </summary>
        public static class MsgId
        {
            /// <summary>
            /// The indices follow the constant names in alphabetical order, so a constant's numeric
            /// value says nothing about its meaning.
            /// </summary>
            public const int CREATING = k_base + (101 << 3);
            public const int JCS_DEC_PRIO = k_base + (102 << 3);
            public const int JCS_DEL_ANY_USER_ADMIN = k_base + (103 << 3);
            public const int JCS_DEL_ANY_USER_CT = k_base + (104 << 3);
            public const int JCS_DEL_OWN_JOBS = k_base + (105 << 3);
            public const int JCS_INC_PRIO = k_base + (106 << 3);
            public const int JCS_REPEAT_ADMIN = k_base + (107 << 3);
            public const int JCS_REPEAT_CT = k_base + (108 << 3);
            public const int JG_COM_JOBS = k_base + (109 << 3);
            public const int JG_COM_SELECTED = k_base + (110 << 3);
            public const int JG_HDR_CERT = k_base + (111 << 3);
            public const int JG_HDR_COPIES = k_base + (112 << 3);
            public const int JG_HDR_LAST_MOD = k_base + (113 << 3);
            public const int JG_HDR_NAME = k_base + (114 << 3);
            public const int JG_HDR_PRIORITY = k_base + (115 << 3);
            public const int JG_HDR_PROGRESS = k_base + (116 << 3);
            public const int JG_HDR_SIZE = k_base + (117 << 3);
            public const int JG_HDR_SOPRO = k_base + (118 << 3);
            public const int JG_HDR_STATUS = k_base + (119 << 3);
            public const int JG_HDR_TYPE = k_base + (120 << 3);
            public const int JG_HDR_USER = k_base + (121 << 3);
            public const int JG_INVALID_COPYCOUNT = k_base + (122 << 3);
            public const int JG_OPEN_LINK = k_base + (123 << 3);
            public const int JG_SP_AVAILABLE = k_base + (124 << 3);
            public const int JG_SP_INDEFINITE = k_base + (125 << 3);
            public const int JG_SP_MODE_AUTO = k_base + (126 << 3);
            public const int JG_SP_MODE_EVAL = k_base + (127 << 3);
            public const int JG_SP_REMAINING_PLURAL = k_base + (128 << 3);
            public const int JG_SP_REMAINING_SINGULAR = k_base + (129 << 3);
            public const int JOB_NONAME = k_base + (130 << 3);
            public const int JOB_STATE_ABORTING = k_base + (131 << 3);
            public const int JOB_STATE_CERT_APPROVED = k_base + (132 << 3);
            public const int JOB_STATE_CERT_CRITICAL = k_base + (133 << 3);
            public const int JOB_STATE_CERT_REJECTED = k_base + (134 << 3);
            public const int JOB_STATE_DONE = k_base + (135 << 3);
            public const int JOB_STATE_ERROR = k_base + (136 << 3);
            public const int JOB_STATE_EXECUTING = k_base + (137 << 3);
            public const int JOB_STATE_INACTIVE = k_base + (138 << 3);
            public const int JOB_STATE_NONE = k_base + (139 << 3);
            public const int JOB_STATE_QUEUED = k_base + (140 << 3);
            public const int JOB_STATE_WARNING = k_base + (141 << 3);
            public const int JPQ_BTN_PRINTNOW = k_base + (142 << 3);
            public const int SOPRO_LOG = k_base + (143 << 3);
            public const int UNKOWN = k_base + (144 << 3);
        }
    }
}
