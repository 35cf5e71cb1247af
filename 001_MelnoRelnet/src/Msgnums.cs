/*
 * Holds the integer message ids that the console passes to the message catalog, together with the
 * column numbering of its sortable lists. Every id packs a facility number into the bits from 16
 * up, shifts a per-message index left by 3, and adds 3 in the low bits. Msgnums uses facility 2062
 * through k_base, and Misc_phrase_identifier writes out the same layout for facility 2063. Because
 * the index is shifted into bits 3 to 15, an index stays within its facility's range only up to
 * 8191.
 */
namespace MelnoRel.net
{
    /// <summary>
    /// Message ids of the console's pages and scripts (facility 2062); the texts live in the
    /// message catalog that Dorvotro.Messages loads.
    /// </summary>
    public static class Msgnums
    {
        /// <summary>
        /// Worked value: 2062 &lt;&lt; 16 is 135,135,232, so k_base is 135,135,235.
        /// </summary>
        private const int k_base = (2062 << 16) + 3;
        /// <summary>
        /// Index 1 adds 8: DATETIME_FORMAT is 135,135,243. Each next index adds another 8.
        /// </summary>
        public const int DATETIME_FORMAT = k_base + (1 << 3);
        public const int DATE_ONLY_FORMAT = k_base + (2 << 3);
        public const int GUIJS_ASK_DOTPROOF_UPLOAD_ONE_JOB = k_base + (3 << 3);
        public const int GUIJS_ASK_JOB_ABORT_PRINTING_CT = k_base + (4 << 3);
        public const int GUIJS_ASK_JOB_ABORT_PRINTING_OL = k_base + (5 << 3);
        public const int GUIJS_ASK_JOB_DELETE_CT = k_base + (6 << 3);
        public const int GUIJS_ASK_JOB_DELETE_OL = k_base + (7 << 3);
        public const int GUIJS_ASK_MULTI_JOB_ABORT_PRINTING_CT = k_base + (8 << 3);
        public const int GUIJS_ASK_MULTI_JOB_ABORT_PRINTING_OL = k_base + (9 << 3);
        public const int GUIJS_ASK_MULTI_JOB_DELETE = k_base + (10 << 3);
        public const int GUIJS_ASK_PRINTER_DELETE_CT = k_base + (11 << 3);
        public const int GUIJS_ASK_PRINTER_DELETE_OL = k_base + (12 << 3);
        public const int GUIJS_ASK_QUEUE_DELETE_CT = k_base + (13 << 3);
        public const int GUIJS_ASK_QUEUE_DELETE_OL = k_base + (14 << 3);
        public const int GUIJS_ERR_ENTER_EMAILNOTVALID = k_base + (15 << 3);
        public const int GUIJS_ERR_ENTER_FILE = k_base + (16 << 3);
        public const int GUIJS_ERR_ENTER_NUMBER = k_base + (17 << 3);
        public const int GUIJS_ERR_ENTER_PASSNOMATCH = k_base + (18 << 3);
        public const int GUIJS_ERR_ENTER_PASSWD = k_base + (19 << 3);
        public const int GUIJS_ERR_ENTER_PASSWDREP = k_base + (20 << 3);
        public const int GUIJS_ERR_ENTER_USER = k_base + (21 << 3);
        public const int GUIJS_ERR_FIELD_X_NEED_POSITIVE_NUMBER = k_base + (22 << 3);
        public const int GUIJS_ERR_JOB_MUST_BE_SELECTED = k_base + (23 << 3);
        public const int GUIJS_ERR_SINGLE_UPLOAD_BIG_FILE = k_base + (24 << 3);
        public const int GUIJS_ICC_CREATION_DATE = k_base + (25 << 3);
        public const int GUIJS_SHOW_DETAILS = k_base + (26 << 3);
        public const int GUIJS_TITLE_ALLPRINTERS_CT = k_base + (27 << 3);
        public const int GUIJS_TITLE_ALLPRINTERS_OL = k_base + (28 << 3);
        public const int GUIJS_TITLE_ALLQUEUES = k_base + (29 << 3);
        public const int GUIJS_TITLE_SEARCH_RESULT = k_base + (30 << 3);
        public const int GUIJS_TITLE_SEARCH_SEARCHING = k_base + (31 << 3);
        public const int GUIJS_TOOLTIP_UIMULTI_DELETE = k_base + (32 << 3);
        public const int GUIJS_UISELECT_INFO_JOB = k_base + (33 << 3);
        public const int GUIJS_UISELECT_INFO_JOBS = k_base + (34 << 3);
        public const int GUIJS_UPLOAD_BIG_FILE_HINT = k_base + (35 << 3);
        public const int GUIJS_UPLOAD_DOUBLECLICK = k_base + (36 << 3);
        public const int GUIJS_UPLOAD_FILES_HINT = k_base + (37 << 3);
        public const int GUIJS_UPLOAD_FILE_HINT = k_base + (38 << 3);
        public const int GUIJS_UPLOAD_UPLOAD = k_base + (39 << 3);
        public const int GUIJS_WELCOME_TIPS_2 = k_base + (40 << 3);
        public const int GUIJS_WELCOME_TIPS_3 = k_base + (41 << 3);
        public const int GUIJS_WELCOME_TIPS_4_CT = k_base + (42 << 3);
        public const int GUIJS_WELCOME_TIPS_4_OL = k_base + (43 << 3);
        public const int GUIJS_WELCOME_TIPS_5 = k_base + (44 << 3);
        public const int GUIJS_WELCOME_TIPS_TITLE = k_base + (45 << 3);
        /// <summary>
        /// modify_job_separation reports this message when it gets an empty separation name.
        /// </summary>
        public const int GUI_NAME_UNKNOWN = k_base + (46 << 3);
        public const int GUI_UPDATING = k_base + (47 << 3);
        public const int HTTP_MSG_IS_BODYRENDER_URL = k_base + (48 << 3);
        // The user manager's captions.
        public const int UM2_HDR_LOGIN = k_base + (200 << 3);
        /// <summary>
        /// The user manager captions start at index 200: UM2_HDR_LOGIN is k_base + 1600 =
        /// 135,136,835, and this one adds 8 more for 135,136,843.
        /// </summary>
        public const int UM2_HDR_EMAIL = k_base + (201 << 3);
        public const int UM2_HDR_LAST_LOGIN = k_base + (202 << 3);
        public const int UM2_HDR_JOBS = k_base + (203 << 3);
        public const int UM2_HDR_PASSWORD = k_base + (204 << 3);
        public const int UM2_HDR_QUEUES = k_base + (205 << 3);
        public const int UM2_HDR_USERS = k_base + (206 << 3);
        public const int UM2_BTN_SAVE = k_base + (207 << 3);
        public const int UM2_BTN_NEW_USER = k_base + (208 << 3);
        public const int UM2_BTN_EDIT = k_base + (209 << 3);
        public const int UM2_BTN_DELETE = k_base + (210 << 3);
        public const int UM2_BTN_CANCEL = k_base + (211 << 3);
        /// <summary>
        /// The highest index here, 212, adds 1696, which stays below bit 16, so the id keeps
        /// facility 2062.
        /// </summary>
        public const int UM2_ASK_DELETE_USER = k_base + (212 << 3);
    }

    public static class General_message_helper
    {
        /// <summary>
        /// Message ids of the spot-colour search phrases (facility 2063).
        /// </summary>
        public enum Misc_phrase_identifier
        {
            /// <summary>
            /// Same packing with the 3 written out and facility 2063: 2063 &lt;&lt; 16 is
            /// 135,200,768, so CTCMYKCOLOR is 135,200,779.
            /// </summary>
            CTCMYKCOLOR = (2063 << 16) + (1 << 3) + 3,
            CTCOLORANT = (2063 << 16) + (2 << 3) + 3,
            CTCOLORNOTICE = (2063 << 16) + (3 << 3) + 3,
            CTERRORNAME = (2063 << 16) + (4 << 3) + 3,
            CTNAMENOTICE = (2063 << 16) + (5 << 3) + 3,
            CTNONAME = (2063 << 16) + (6 << 3) + 3,
            CTOMITCOLOR = (2063 << 16) + (7 << 3) + 3,
            CTONLYCXF = (2063 << 16) + (8 << 3) + 3,
            CTPALETTEFOUND = (2063 << 16) + (9 << 3) + 3,
            CTPALETTEPSOL = (2063 << 16) + (10 << 3) + 3,
            CTPRINTSPOT = (2063 << 16) + (11 << 3) + 3,
            CTPRINTSPOTCXF = (2063 << 16) + (12 << 3) + 3,
            CTSEARCHFOUND = (2063 << 16) + (13 << 3) + 3,
            CTSEARCHMULTIFOUND = (2063 << 16) + (14 << 3) + 3,
            CTUNEQUADDIO = (2063 << 16) + (15 << 3) + 3,
            CTUNEQUADDIOCXF = (2063 << 16) + (16 << 3) + 3,
            /// <summary>
            /// Index 17 is the last one, at 135,200,768 + 136 + 3 = 135,200,907.
            /// </summary>
            CTUNEQUADPSOL = (2063 << 16) + (17 << 3) + 3,
        }
    }

    public static class CtRequestView
    {
        /// <summary>
        /// Job-list columns, numbered as the page's column headers (GUI.get_job_list_table_header).
        /// </summary>
        public enum ColumnType
        {
            /// <summary>
            /// Starting at 1 and counting up, the members run from Status = 1 to Progress = 9,
            /// numbered like the job-list headers.
            /// </summary>
            Status = 1,
            Name,
            Owner,
            Priority,
            CopiesCount,
            Size,
            FileType,
            LastModified,
            Progress
        }

        /// <summary>
        /// User-list columns, numbered as the user manager's column headers.
        /// </summary>
        public enum UserViewColumnType
        {
            /// <summary>
            /// The user table sends header index i + 1 for its four headers, so these members line
            /// up with login, e-mail, last login and the job count column, from 1 to 4.
            /// </summary>
            UserID = 1,
            Email,
            LastLogin,
            CurrentSheets
        }
    }
}
