/*
 * Brings a MySQL database reached over ODBC to the table layout, stored routines and starting
 * records that two lists of record types expect, either only reporting what is missing or also
 * applying it. The public entry points pass a table-type list, and for the first list also seed
 * statements and routine sources, to update_db_tables. That method compares each table through
 * Column_manager, probes each routine with SHOW CREATE, and then runs table changes, routine
 * creation and seed inserts in that order on one pooled connection. For the first list, a
 * structure pass that sets no error is followed by bootstrap_lynx_db_tables, which looks up and,
 * when allowed, creates a fixed chain of users, license pools, dealers, groups, memberships,
 * system parameters and print-object realm rules, each later record referring to IDs found or
 * created earlier. Both stages append to the same report string and pass failures back mainly
 * through an out message string.
 */
using Lynx;
using Dorvotro.Certification;
using System;
using System.Collections.Generic;
using System.Data.Odbc;
using System.Linq;

namespace Dorvotro.DB_interface
{
    /// <summary>
    /// All members are static: the arrays describe the expected schema as data and the methods read
    /// them, so a call keeps nothing beyond these arrays. Adding a table means adding its record
    /// type to a table list. Adding a trigger or function means adding its source array and a name
    /// entry in g_lynx_procedures, and that name must equal the one in the CREATE line, because
    /// proc_exists probes the database by that name and not by the source text.
    /// </summary>
    public class DB_struct_updater
    {
        /// <summary>
        /// A list of tables types that we would like to check/create in a MySQL database.
        /// </summary>
        private static Type[] g_lynx_tables = new Type[] 
        {
            typeof(NDLG_Dealer),
            typeof(NDLG_DealerICCProfileSet),
            typeof(NDLG_DealerPrinterSet),
            typeof(NDLG_DealerPrintObjectSet),
            typeof(NDLG_DealerStyleAttribute),
            typeof(NDLG_DealerTestchartSet),
            typeof(NDLG_DeviceLinkGen),
            typeof(NDLG_DeviceLinkIter),
            typeof(NDLG_DeviceLinkLog),
            typeof(NDLG_HgnCredentials),
            typeof(NDLG_KnownICCProfile),
            typeof(NDLG_KnownManufacturer),
            typeof(NDLG_KnownPaper),
            typeof(NDLG_KnownPrinter),
            typeof(NDLG_KnownPrinterType),
            typeof(NDLG_KnownTestchart),
            typeof(NDLG_LicenseFlatrate),
            typeof(NDLG_LicenseSyvozaMP),
            typeof(NDLG_LicenseLog),
            typeof(NDLG_LicensePool),
            typeof(NDLG_SystemParameter),
            typeof(NDLG_TestAccountPurpose),
            typeof(NDLG_User),
            typeof(NDLG_UserAndGroupLog),
            typeof(NDLG_UserGroup),
            typeof(NDLG_UserGroupCompanyLink),
            typeof(NDLG_UserGroupICCProfileSet),
            typeof(NDLG_UserGroupLinkItem),
            typeof(NDLG_UserGroupLinkLog),
            typeof(NDLG_UserGroupMembership),
            typeof(NDLG_UserGroupPrinterSet),
            typeof(NDLG_UserGroupPrintObjectSet),
            typeof(NDLG_UserGroupTestchartSet),
            typeof(NDLG_UserPrinterSet),
            typeof(NDLG_UserPrintObjectSet),
            typeof(NDLG_UserSession),
            typeof(NDLG_CPMeasurement),
            typeof(NDLG_CPMeasurePatchField),
            typeof(NDLG_CPMeasureValue),
            typeof(NDLG_CPPrintObject),
            typeof(NDLG_CPPrintObjectRealm),
            typeof(NDLG_CPMeasureInks),
        };
        
        /// <summary>
        /// Seed rows for TKnownICCProfile: an inherit, a default and a custom rule for each of the
        /// CMYK and RGB color spaces, six INSERT statements in all. update_db_tables queues them
        /// only when Column_manager.update_table sets needs_update_flag for NDLG_KnownICCProfile.
        /// It sends them last, after table changes and routine creation, each as its own statement.
        /// A failure in one of them stops the rest, because the seed loop breaks as soon as
        /// p_error_msg is set.
        /// </summary>
        private static string[] m_KnownICCProfile_table_seeding = new string[]
        {
            "INSERT TKnownICCProfile SET Kind='Rule', ColorSpace='CMYK',    Name='inherit',    FileName='n/a (customers use the profiles set of their dealer)';",
            "INSERT TKnownICCProfile SET Kind='Rule', ColorSpace='CMYK',    Name='default',    FileName='n/a (use list defined by system parameters)';",
            "INSERT TKnownICCProfile SET Kind='Rule', ColorSpace='CMYK',    Name='custom',     FileName='n/a (allow user supplied profiles)';",
            "INSERT TKnownICCProfile SET Kind='Rule', ColorSpace='RGB',     Name='inherit',    FileName='n/a (customers use the profiles set of their dealer)';",
            "INSERT TKnownICCProfile SET Kind='Rule', ColorSpace='RGB',     Name='default',    FileName='n/a (use list defined by system parameters)';",
            "INSERT TKnownICCProfile SET Kind='Rule', ColorSpace='RGB',     Name='custom',     FileName='n/a (allow user supplied profiles)';",
        };

        /// <summary>
        /// Three rule rows for TKnownTestchart with the same inherit, default and custom names as
        /// the profile seeds. The \t sequences become tab characters inside the SQL text, which
        /// MySQL reads as ordinary whitespace between the column assignments, so they only change
        /// how the statements look in the report string. Like the other seeds, these run only for a
        /// flagged table and only after the routines, so any insert trigger already on the table
        /// fires for them.
        /// </summary>
        private static string[] m_KnownTestchart_table_seeding = new string[]
        {
            "INSERT TKnownTestchart SET Kind='Rule', Name='inherit',\tComment='customers use the testchart set of their dealer';",
            "INSERT TKnownTestchart SET Kind='Rule', Name='default',\tComment='use list defined by system parameters';",
            "INSERT TKnownTestchart SET Kind='Rule', Name='custom',\tComment='allow user supplied testcharts';",
        };

        /// <summary>
        /// Three global rule rows for TKnownPrinter. Seeds run after routine creation, so
        /// TKnownPrinter_bi fires for each insert. With IsGlobal=1 and DealerID, UserGroupID and
        /// UserID left NULL, its owner count is 1 + 0 + 0 + 0 = 1, the only count it accepts. A
        /// seed line that also named a dealer, group or user would give a count of 2 and be
        /// rejected through _ABORT_, which would also stop every seed queued after it.
        /// </summary>
        private static string[] m_KnownPrinter_table_seeding = new string[]
        {
            "INSERT TKnownPrinter   SET Kind='Rule', Name='inherit',    IsGlobal=1, Comment='user my inherit from customer may inherit from dealer';",
            "INSERT TKnownPrinter   SET Kind='Rule', Name='customlist', IsGlobal=1, Comment='allow self defined printer lists';",
            "INSERT TKnownPrinter   SET Kind='Rule', Name='default',    IsGlobal=1, Comment='inherit global printers';",
        };
        
       /// <summary>
       /// Maps a record type to its seed statements. update_db_tables compares Item1 with the type
       /// of the table being checked and uses only the first entry that matches. A type listed here
       /// but absent from g_lynx_tables is never reached, and a second entry for the same type
       /// would be ignored. The ctw path passes null instead of such a list, so no table of that
       /// path is seeded.
       /// </summary>
       private static Tuple<Type, string[]>[] g_lynx_table_seeding = new Tuple<Type, string[]>[] 
        {
            Tuple.Create(typeof(NDLG_KnownICCProfile), m_KnownICCProfile_table_seeding),
            Tuple.Create(typeof(NDLG_KnownTestchart), m_KnownTestchart_table_seeding),
            Tuple.Create(typeof(NDLG_KnownPrinter), m_KnownPrinter_table_seeding),
        };


        /// <summary>
        /// Shared error raiser for the triggers below. SIGNAL with SQLSTATE 45000 makes the
        /// statement that fired the trigger fail, with the given text as its error message, and
        /// this is how every trigger here rejects a row. A NULL, empty or blank message is replaced
        /// with a fixed text, so the error never carries an empty message. It is the first entry of
        /// g_lynx_procedures, so on a fresh database it is created before any routine that calls
        /// it.
        /// </summary>
        private static string[] m_procedure__ABORT_ = new string[] {
            "CREATE PROCEDURE _ABORT_(msg varchar(1024))",
            "BEGIN",
            "    IF ISNULL(msg) OR TRIM(msg) = \"\"",
            "    THEN",
            "        SET msg = \"(_ABORT_ without message)\";",
            "    END IF;",
            "    SIGNAL SQLSTATE '45000' SET MESSAGE_TEXT = msg;",
            "END",
        };


        /// <summary>
        /// Builds one line of contact text: the company name, then the department in brackets, then
        /// town, state and country joined by slashes. NULLIF turns empty parts into NULL, and
        /// CONCAT_WS then drops them. Example with company X, department Sales, town T, an empty
        /// state and country C: the bracket part is [Sales], the place part is T/C, and the result
        /// is X[Sales]T/C. With an empty department, CONCAT returns NULL, so IFNULL falls back to a
        /// single slash whenever any place part is non-empty, giving X/T/C. With no place parts
        /// either, the result is just X.
        /// </summary>
        private static string[] m_procedure_ContactSingleLine = new string[] {
            "CREATE FUNCTION ContactSingleLine(CompanyName TEXT",
            "                    , Department TEXT",
            "                    , Town TEXT",
            "                    , State TEXT",
            "                    , Country TEXT)",
            "RETURNS TEXT",
            "RETURN",
            "   CONCAT_WS(\"\"",
            "        , CompanyName",
            "        , IFNULL(CONCAT(\"[\", NULLIF(Department, \"\"), \"]\")",
            "        , IF(CONCAT_WS(\"\", Town, State, Country) = \"\", \"\", \"/\")",
            "        )",
            "        , CONCAT_WS(\"/\"",
            "        , NULLIF(Town, \"\")",
            "        , NULLIF(State, \"\")",
            "        , NULLIF(Country, \"\")",
            "        )    )",
        };


        private static string[] m_procedure_TDeviceLinkGen_bi = new string[] { 
            "CREATE TRIGGER TDeviceLinkGen_bi BEFORE INSERT ON TDeviceLinkGen FOR EACH ROW",
            "BEGIN",
            "    DECLARE CNT INTEGER;",
            "    IF NEW.IsValid = 0 THEN SET NEW.IsValid = NULL; END IF;",
            "    SET CNT = !ISNULL(NEW.DefaultForUserID)",
            "            + !ISNULL(NEW.DefaultForGroupID)",
            "            + !ISNULL(NEW.DefaultForDealerID)",
            "            + !ISNULL(NEW.TemplateForUserID)",
            "            + !ISNULL(NEW.TemplateForGroupID)",
            "            + !ISNULL(NEW.TemplateForDealerID);",
            "    IF CNT > 0",
            "    THEN",
            "        IF NEW.IsValid = 1",
            "        THEN",
            "            CALL _ABORT_(CONCAT(\"TDeviceLinkGen: Default or Template can not be IsValid on INSERT Name=\", NEW.Name));",
            "        END IF;",
            "",
            "        SET NEW.IsValid = NULL;",
            "",
            "        IF CNT > 1",
            "        THEN",
            "            CALL _ABORT_(CONCAT(\"TDeviceLinkGen: Can only be one Default or one Template on INSERT Name=\", NEW.Name));",
            "        END IF;",
            "",
            "        IF !ISNULL(NEW.ProtectionsFollowTemplateID)",
            "        THEN",
            "            CALL _ABORT_(CONCAT(\"TDeviceLinkGen: Default or Template must not have ProtectionsFollowTemplateID on INSERT Name=\", NEW.Name));",
            "        END IF;",
            "    END IF;",
            "    SET NEW.CreateTime = NOW();",
            "    SET NEW.CreateUserID = COALESCE(NEW.CreateUserID, NEW.ModifyUserID, @CURRENT_TUSER_ID);",
            "    SET NEW.ModifyUserID = NEW.CreateUserID;",
            "",
            "    IF ISNULL(NEW.PaperID)",
            "    THEN",
            "        IF NEW.PaperName != \"\"",
            "        THEN",
            "            INSERT TKnownPaper SET Name = NEW.PaperName, CreateUserID = NEW.CreateUserID",
            "                ON DUPLICATE KEY UPDATE ID=LAST_INSERT_ID(ID);",
            "            SET NEW.PaperID = LAST_INSERT_ID();",
            "        END IF;",
            "    ELSE",
            "        IF NEW.PaperName = \"\"",
            "        THEN",
            "            SET NEW.PaperName = IFNULL((SELECT Name FROM TKnownPaper WHERE TKnownPaper.ID = NEW.PaperID), \"\");",
            "        END IF;",
            "    END IF;",
            "END",
        };


        private static string[] m_procedure_TDeviceLinkGen_bu = new string[] { 
            "CREATE TRIGGER TDeviceLinkGen_bu BEFORE UPDATE ON TDeviceLinkGen FOR EACH ROW",
            "BEGIN",
            "    DECLARE CNT INTEGER;",
            "    SET NEW.ModifyUserID = COALESCE(NULLIF(NEW.ModifyUserID, OLD.ModifyUserID), @CURRENT_TUSER_ID, NEW.ModifyUserID);",
            "    IF NEW.IsValid = 0 THEN SET NEW.IsValid = NULL; END IF;",
            "    SET CNT = !ISNULL(NEW.DefaultForUserID)",
            "            + !ISNULL(NEW.DefaultForGroupID)",
            "            + !ISNULL(NEW.DefaultForDealerID)",
            "            + !ISNULL(NEW.TemplateForUserID)",
            "            + !ISNULL(NEW.TemplateForGroupID)",
            "            + !ISNULL(NEW.TemplateForDealerID);",
            "    IF CNT > 0",
            "    THEN",
            "        IF NEW.IsValid = 1",
            "        THEN",
            "            CALL _ABORT_(CONCAT(\"TDeviceLinkGen: Default or Template can not be IsValid on UPDATE ID=\", OLD.ID));",
            "        END IF;",
            "",
            "        SET NEW.IsValid = NULL;",
            "",
            "        IF CNT > 1",
            "        THEN",
            "            CALL _ABORT_(CONCAT(\"TDeviceLinkGen: Can only be one Default or one Template on UPDATE ID=\", OLD.ID));",
            "        END IF;",
            "",
            "        IF !ISNULL(NEW.ProtectionsFollowTemplateID)",
            "        THEN",
            "            CALL _ABORT_(CONCAT(\"TDeviceLinkGen: Default or Template must not have ProtectionsFollowTemplateID on UPDATE ID=\", OLD.ID));",
            "        END IF;",
            "    END IF;",
            "",
            "    IF ISNULL(NEW.PaperID) OR NEW.PaperName != OLD.PaperName",
            "    THEN",
            "        IF NEW.PaperName = \"\"",
            "        THEN",
            "            SET NEW.PaperID = NULL;",
            "        ELSE",
            "            INSERT TKnownPaper SET Name = NEW.PaperName, CreateUserID = NEW.ModifyUserID",
            "                ON DUPLICATE KEY UPDATE ID=LAST_INSERT_ID(ID);",
            "            SET NEW.PaperID = LAST_INSERT_ID();",
            "        END IF;",
            "    ELSE",
            "        SET NEW.PaperName = IFNULL((SELECT Name FROM TKnownPaper WHERE TKnownPaper.ID = NEW.PaperID), OLD.PaperName);",
            "    END IF;",
            "END",
        };


        /// <summary>
        /// Stamps creation time and creator with the same fallback chain as the other insert
        /// triggers, and points a row given no parent at dealer 1. TDealer_bu and
        /// TDealer_ParentPath both stop walking upward when they reach ID 1, so this default places
        /// a new dealer directly below that record.
        /// </summary>
        private static string[] m_procedure_TDealer_bi = new string[] { 
            "CREATE TRIGGER TDealer_bi BEFORE INSERT ON TDealer FOR EACH ROW",
            "BEGIN",
            "    SET NEW.CreateTime = NOW();",
            "    SET NEW.CreateUserID = COALESCE(NEW.CreateUserID, NEW.ModifyUserID, @CURRENT_TUSER_ID);",
            "    SET NEW.ModifyUserID = NEW.CreateUserID;",
            "    SET NEW.ParentDealerID = IFNULL(NEW.ParentDealerID, 1);",
            "    # Check for loops not required. A new record can not be part of a loop (except ID 1).",
            "END",
        };
        
        /// <summary>
        /// Refuses a parent change that would create a cycle. Starting at the new parent, it
        /// follows ParentDealerID upward until it reaches 1 and aborts if it meets the row's own ID
        /// on the way. Example: dealer 4 gets parent 6 while 6 already has parent 4. parentID
        /// starts at 6, then becomes the parent of 6, which is 4, and that equals OLD.ID, so the
        /// update is refused. A NULL parent is first replaced by 1, as on insert, and an unchanged
        /// parent skips the walk entirely.
        /// </summary>
        private static string[] m_procedure_TDealer_bu = new string[] { 
            "CREATE TRIGGER TDealer_bu BEFORE UPDATE ON TDealer FOR EACH ROW",
            "BEGIN",
            "    DECLARE parentID INTEGER;",
            "    SET NEW.ModifyUserID = COALESCE(NULLIF(NEW.ModifyUserID, OLD.ModifyUserID), @CURRENT_TUSER_ID, NEW.ModifyUserID);",
            "    SET NEW.ParentDealerID = IFNULL(NEW.ParentDealerID, 1);",
            "    IF NEW.ParentDealerID != OLD.ParentDealerID",
            "    THEN",
            "        # The new parent must not be a child of us.",
            "        SET parentID = NEW.ParentDealerID;",
            "        WHILE parentID != 1 DO",
            "            IF parentID = OLD.ID",
            "            THEN",
            "                CALL _ABORT_(CONCAT(\"TDealer: New ParentDealerID \",NEW.ParentDealerID,\" is already a child on UPDATE ID=\", OLD.ID));",
            "            END IF;",
            "            SET parentID = (SELECT ParentDealerID FROM TDealer WHERE TDealer.ID = parentID);",
            "        END WHILE;",
            "    END IF;",
            "END",
        };
        
        /// <summary>
        /// Walks from a dealer up to ID 1 and collects every parent ID on the way. Example: dealer
        /// 5 has parent 3, and dealer 3 has parent 1. The first step appends 3, the second appends
        /// 1, and the loop stops at 1, returning 3,1. FIND_IN_SET checks each new parent against
        /// the list built so far, so a repeated ID returns NULL instead of looping forever.
        /// CONCAT_WS skips the NULL starting value, so the first ID gets no leading comma. IFNULL
        /// turns the untouched NULL for dealer 1 itself into an empty string.
        /// </summary>
        private static string[] m_procedure_TDealer_ParentPath = new string[] { 
            "CREATE FUNCTION TDealer_ParentPath (dealerID INT) RETURNS TEXT",
            "    COMMENT \"Determine all parent dealers up to root.",
            "        Returns Comma separated list of dealer IDs where the last ID is root.",
            "        For root itself the result is empty. Returns NULL if loop detected.\"",
            "BEGIN",
            "    DECLARE result TEXT DEFAULT NULL;",
            "    DECLARE parentID INTEGER;",
            "",
            "    WHILE dealerID != 1",
            "    DO",
            "        SET parentID = (SELECT ParentDealerID FROM TDealer WHERE TDealer.ID=dealerID);",
            "        IF FIND_IN_SET(parentID, result) ",
            "        THEN",
            "            RETURN NULL; # loop detected.",
            "        END IF;",
            "        SET result = CONCAT_WS(\",\", result, parentID);",
            "        SET dealerID = parentID;",
            "    END WHILE;",
            "    RETURN IFNULL(result,\"\");",
            "END",
        };


        /// <summary>
        /// Reshapes an uppercase UUID into eight groups of four characters by inserting dashes at
        /// positions 33, 29 and 5. UUID() text already has dashes after the 8th, 12th, 16th and
        /// 20th hex digit, leaving groups of 8, 4, 4, 4 and 12. Inserting at the highest position
        /// first keeps the lower positions valid. Position 33 splits the 12-digit group into 8 and
        /// 4, position 29 splits that 8 into 4 and 4, and position 5 splits the leading 8, giving
        /// 39 characters. NOT DETERMINISTIC matches UUID() returning a new value on each call.
        /// </summary>
        private static string[] m_procedure_GenerateLinkSystemSecret = new string[] { 
            "CREATE FUNCTION GenerateLinkSystemSecret() RETURNS TEXT NOT DETERMINISTIC",
            "RETURN INSERT(INSERT(INSERT(UPPER(UUID()) ,33,0,'-'), 29,0,'-'), 5,0,'-')    # 8 groups of 4 chars.",
            };


        /// <summary>
        /// Accepts a new company link only in status planned. A PlanningGroupID that is NULL or 0
        /// is taken from the modifying user's DefaultGroupID. At least one side must be set, and
        /// the planning group must equal the acceptor or the provider; IFNULL(...,1) makes a NULL
        /// side count as a mismatch. Example: acceptor 4, provider NULL and planning group 4 make
        /// the first test false, so the insert passes. Planning group 5 fails both tests and
        /// aborts. A NULL or blank OpenerSecret is filled from GenerateLinkSystemSecret, and the
        /// planned time and user are stamped.
        /// </summary>
        private static string[] m_procedure_TUserGroupCompanyLink_bi = new string[] { 
            "CREATE TRIGGER TUserGroupCompanyLink_bi BEFORE INSERT ON TUserGroupCompanyLink FOR EACH ROW",
            "BEGIN",
            "    DECLARE ERR, CTX TEXT;",
            "    SET NEW.CreateTime = NOW();",
            "    SET NEW.CreateUserID = COALESCE(NEW.CreateUserID, NEW.ModifyUserID, @CURRENT_TUSER_ID);",
            "    SET NEW.ModifyUserID = NEW.CreateUserID;",
            "",
            "    SET NEW.PlannedTime = NOW();",
            "    SET NEW.PlannedUserID = NEW.ModifyUserID;",
            "",
            "    SET CTX = CONCAT(\" ON INSERT ProviderGroupID=\", IFNULL(NEW.ProviderGroupID,'NULL')",
            "                            , \", AcceptorGroupID=\", IFNULL(NEW.AcceptorGroupID,'NULL'));",
            "",
            "    IF NEW.LinkStatus != 'planned'",
            "    THEN",
            "        CALL _ABORT_(CONCAT(\"TUserGroupCompanyLink: LinkStatus must by planned\", CTX));",
            "    END IF;",
            "",
            "    SET NEW.PlanningGroupID = IF(NEW.PlanningGroupID, NEW.PlanningGroupID,",
            "            (SELECT TUser.DefaultGroupID FROM TUser WHERE TUser.ID = NEW.ModifyUserID));",
            "",
            "    IF ISNULL(NEW.AcceptorGroupID) AND ISNULL(NEW.ProviderGroupID)",
            "    THEN",
            "        CALL _ABORT_(CONCAT(\"TUserGroupCompanyLink: Denied to link placeholder to itself\", CTX));",
            "    END IF;",
            "    IF  IFNULL(NEW.AcceptorGroupID != NEW.PlanningGroupID,1) AND",
            "        IFNULL(NEW.ProviderGroupID != NEW.PlanningGroupID,1)",
            "    THEN",
            "        CALL _ABORT_(CONCAT(\"TUserGroupCompanyLink: Denied to plan link for foreign user group.\", CTX));",
            "    END IF;",
            "",
            "    IF NEW.LinkStatus = 'planned' AND (ISNULL(NEW.OpenerSecret) OR TRIM(NEW.OpenerSecret) = \"\")",
            "    THEN",
            "        SET NEW.OpenerSecret = GenerateLinkSystemSecret();",
            "    END IF;",
            "    SET NEW.PlannedTime = NOW(), NEW.PlannedUserID = NEW.ModifyUserID;",
            "END",
        };
        
        /// <summary>
        /// Writes the first history row for each new link into TUserGroupLinkLog, using the link's
        /// creator, modifier and planning group. As an AFTER trigger it sees the generated link ID
        /// in NEW.ID. Only rows that passed TUserGroupCompanyLink_bi reach it, and that trigger
        /// aborts any status other than planned without changing LinkStatus, so the logged status
        /// is planned.
        /// </summary>
        private static string[] m_procedure_TUserGroupCompanyLink_ai = new string[] { 
            "CREATE TRIGGER TUserGroupCompanyLink_ai AFTER INSERT ON TUserGroupCompanyLink FOR EACH ROW",
            "BEGIN",
            "    INSERT TUserGroupLinkLog SET",
            "          CreateTime = NOW()",
            "        , CreateUserID = NEW.CreateUserID",
            "        , ModifyUserID = NEW.ModifyUserID",
            "        , UserGroupCompanyLinkID = NEW.ID",
            "        , CreateUserGroupID = NEW.PlanningGroupID",
            "        , LinkStatus = NEW.LinkStatus",
            "        ;",
            "END",
        };

        /// <summary>
        /// Guards every change of a link. PlanningGroupID may not change after insert. A status
        /// change must follow the CASE table: from planned to examined, accepted, refused or
        /// closed; from accepted only to utilized or closed; from closed only back to planned. An
        /// unknown old value yields an empty set and always aborts. Moving to accepted requires the
        /// modifier to have a default group and fills the missing side with it: if the planner is
        /// the provider, the acceptor becomes that group, and the reverse for the acceptor. A side
        /// that is already set must equal that group. After the shared side checks, the new status
        /// gets its own time and user columns stamped.
        /// </summary>
        private static string[] m_procedure_TUserGroupCompanyLink_bu = new string[] { 
            "CREATE TRIGGER TUserGroupCompanyLink_bu BEFORE UPDATE ON TUserGroupCompanyLink FOR EACH ROW",
            "BEGIN",
            "    DECLARE CTX, ERR TEXT;",
            "    DECLARE DefaultGroupID INT;",
            "    SET NEW.ModifyUserID = COALESCE(NULLIF(NEW.ModifyUserID, OLD.ModifyUserID), @CURRENT_TUSER_ID, NEW.ModifyUserID);",
            "",
            "    SET CTX = CONCAT(\" ON UPDATE ID=\",OLD.ID);",
            "",
            "    IF NEW.PlanningGroupID != OLD.PlanningGroupID",
            "    THEN",
            "        CALL _ABORT_(CONCAT(\"TUserGroupCompanyLink: PlanningGroupID must not change\", CTX));",
            "    END IF;",
            "",
            "    SET DefaultGroupID = (SELECT TUser.DefaultGroupID FROM TUser WHERE TUser.ID = NEW.ModifyUserID);",
            "",
            "    # Check LinkStatus transition",
            "    IF NEW.LinkStatus = OLD.LinkStatus THEN BEGIN END;",
            "    ELSEIF NOT FIND_IN_SET(NEW.LinkStatus, CASE OLD.LinkStatus",
            "            # WHEN old THEN allow transitions to new:",
            "            WHEN 'planned'   THEN 'examined,accepted,refused,closed'",
            "            WHEN 'examined'  THEN 'accepted,refused,closed'",
            "            WHEN 'accepted'  THEN 'utilized,closed'",
            "            WHEN 'refused'   THEN 'examined,closed,planned'",
            "            WHEN 'utilized'  THEN 'closed'",
            "            WHEN 'closed'    THEN 'planned'",
            "            ELSE '' END)",
            "    THEN ",
            "        CALL _ABORT_(CONCAT(\"TUserGroupCompanyLink: Denied LinkStatus transition from '\"",
            "                    , OLD.LinkStatus, \"' to '\", NEW.LinkStatus, \"'\", CTX));",
            "    ELSEIF NEW.LinkStatus = 'accepted'",
            "    THEN",
            "        SET ERR = NULL;",
            "        IF ISNULL(DefaultGroupID)",
            "        THEN",
            "            SET ERR = CONCAT(\". User ID=\",NEW.ModifyUserID,\" has no group\");",
            "        ELSEIF !ISNULL(OLD.AcceptorGroupID) AND IFNULL(OLD.AcceptorGroupID != NEW.AcceptorGroupID,1)",
            "        THEN",
            "            SET ERR = CONCAT(\". Denied change of acceptor\");",
            "        ELSEIF !ISNULL(OLD.ProviderGroupID) AND IFNULL(OLD.ProviderGroupID != NEW.ProviderGroupID,1)",
            "        THEN",
            "            SET ERR = CONCAT(\". Denied change of provider\");",
            "        ELSEIF NEW.PlanningGroupID = NEW.ProviderGroupID",
            "        THEN",
            "            IF ISNULL(NEW.AcceptorGroupID) ",
            "            THEN",
            "                SET NEW.AcceptorGroupID = DefaultGroupID;",
            "            ELSEIF NEW.AcceptorGroupID != DefaultGroupID",
            "            THEN",
            "                SET ERR = CONCAT(\" need group \", NEW.AcceptorGroupID);",
            "            END IF;",
            "        ELSEIF NEW.PlanningGroupID = NEW.AcceptorGroupID",
            "        THEN",
            "            IF ISNULL(NEW.ProviderGroupID) ",
            "            THEN",
            "                SET NEW.ProviderGroupID = DefaultGroupID;",
            "            ELSEIF NEW.ProviderGroupID != DefaultGroupID",
            "            THEN",
            "                SET ERR = CONCAT(\" need group \", NEW.ProviderGroupID);",
            "            END IF;",
            "        ELSE",
            "            SET ERR = \" (provider? acceptor?)\";",
            "        END IF;",
            "        IF NOT ISNULL(ERR) THEN",
            "            CALL _ABORT_(CONCAT(\"TUserGroupCompanyLink: Denied LinkStatus transition to '\", NEW.LinkStatus, \"' \"",
            "                        , \"by user of group \", IFNULL(DefaultGroupID,\"NULL\"), ERR, CTX));",
            "        END IF;",
            "",
            "    ELSEIF NEW.LinkStatus = 'planned' AND (ISNULL(NEW.OpenerSecret) OR TRIM(NEW.OpenerSecret) = \"\")",
            "    THEN",
            "        SET NEW.OpenerSecret = GenerateLinkSystemSecret();",
            "",
            "    ELSEIF NEW.LinkStatus != 'planned'",
            "    THEN",
            "        IF !ISNULL(OLD.AcceptorGroupID) AND IFNULL(OLD.AcceptorGroupID != NEW.AcceptorGroupID,1)",
            "        THEN",
            "            CALL _ABORT_(CONCAT(\"TUserGroupCompanyLink: Denied change of acceptor\", CTX));",
            "        ELSEIF !ISNULL(OLD.ProviderGroupID) AND IFNULL(OLD.ProviderGroupID != NEW.ProviderGroupID,1)",
            "        THEN",
            "            CALL _ABORT_(CONCAT(\"TUserGroupCompanyLink: Denied change of provider\", CTX));",
            "        END IF;",
            "    END IF;",
            "",
            "    IF ISNULL(NEW.AcceptorGroupID) AND ISNULL(NEW.ProviderGroupID)",
            "    THEN",
            "        CALL _ABORT_(CONCAT(\"TUserGroupCompanyLink: Denied to link placeholder to itself\", CTX));",
            "    END IF;",
            "    IF  IFNULL(NEW.AcceptorGroupID != NEW.PlanningGroupID,1) AND",
            "        IFNULL(NEW.ProviderGroupID != NEW.PlanningGroupID,1)",
            "    THEN",
            "        CALL _ABORT_(CONCAT(\"TUserGroupCompanyLink: Denied to plan link for foreign user group.\", CTX));",
            "    END IF;",
            "",
            "    IF NEW.LinkStatus != OLD.LinkStatus",
            "    THEN CASE NEW.LinkStatus",
            "        WHEN 'planned'   THEN SET NEW.PlannedTime  = NOW(), NEW.PlannedUserID  = NEW.ModifyUserID;",
            "        WHEN 'examined'  THEN SET NEW.ExaminedTime = NOW(), NEW.ExaminedUserID = NEW.ModifyUserID;",
            "        WHEN 'accepted'  THEN SET NEW.AcceptedTime = NOW(), NEW.AcceptedUserID = NEW.ModifyUserID;",
            "        WHEN 'refused'   THEN SET NEW.RefusedTime  = NOW(), NEW.RefusedUserID  = NEW.ModifyUserID;",
            "        WHEN 'utilized'  THEN SET NEW.UtilizedTime = NOW(), NEW.UtilizedUserID = NEW.ModifyUserID;",
            "        WHEN 'closed'    THEN SET NEW.ClosedTime   = NOW(), NEW.ClosedUserID   = NEW.ModifyUserID;",
            "        END CASE;",
            "    END IF;",
            "END",
        };

        private static string[] m_procedure_TUserGroupCompanyLink_au = new string[] { 
            "CREATE TRIGGER TUserGroupCompanyLink_au AFTER UPDATE ON TUserGroupCompanyLink FOR EACH ROW",
            "BEGIN",
            "    INSERT TUserGroupLinkLog SET",
            "          CreateTime = NOW()",
            "        , CreateUserID = NEW.ModifyUserID",
            "        , ModifyUserID = NEW.ModifyUserID",
            "        , UserGroupCompanyLinkID = NEW.ID",
            "        , CreateUserGroupID = (SELECT TUser.DefaultGroupID FROM TUser WHERE TUser.ID=NEW.ModifyUserID)",
            "        , LinkStatus = NEW.LinkStatus",
            "        , SpecialEvents = CONCAT_WS(','",
            "            , IF(NEW.LinkPurpose   = OLD.LinkPurpose, NULL, 'PurposeChange')",
            "            , IF(NEW.LinkStatus    = OLD.LinkStatus,  NULL, 'StatusChange')",
            "            , IF(NEW.ProviderNotes = OLD.ProviderNotes, NULL, 'ProviderNotesChange')",
            "            , IF(NEW.AcceptorNotes = OLD.AcceptorNotes, NULL, 'AcceptorNotesChange')",
            "            , IF(NEW.OpenerSecret  = OLD.OpenerSecret OR (ISNULL(NEW.OpenerSecret) AND ISNULL(OLD.OpenerSecret))",
            "                , NULL, 'NewOpenerSecret')",
            "            )",
            "        , UserGroupLinkItemID = @TRIGGER_LOG_TUSERGROUPLINKITEMID",
            "        , UserGroupLinkItemOP = IF(ISNULL(@TRIGGER_LOG_TUSERGROUPLINKITEMID), NULL, @TRIGGER_LOG_TUSERGROUPLINKITEMOP)",
            "        ;",
            "    SET @TRIGGER_LOG_TUSERGROUPLINKITEMID = NULL,",
            "        @TRIGGER_LOG_TUSERGROUPLINKITEMOP = NULL;",
            "END",
        };

        /// <summary>
        /// Checks a new shared item against its parent link. The link must be accepted or utilized,
        /// and its provider group must equal the creator's group, which falls back to the creator's
        /// DefaultGroupID. Accepted, released and revoked columns must start empty. Provider user
        /// and time default to the creator and NOW(), with 0 and the zero datetime treated as
        /// missing. LinkPurpose decides the required reference: a Notification text, a
        /// DeviceLinkGenID or a CPMeasurementID; any other purpose aborts. For the last two, the
        /// referenced row is read to copy a name and an origin text into the item. For a device
        /// link, the origin is the template owner's contact line, a valid row's group or creator,
        /// or [ID=n].
        /// </summary>
        private static string[] m_procedure_TUserGroupLinkItem_bi = new string[] { 
            "CREATE TRIGGER TUserGroupLinkItem_bi BEFORE INSERT ON TUserGroupLinkItem FOR EACH ROW",
            "BEGIN",
            "    DECLARE LNKStatus, LNKPurpose TEXT;",
            "    DECLARE A, B, C, CTX TEXT; DECLARE N, LNKProviderGroupID INTEGER;",
            "    SET NEW.CreateTime = NOW();",
            "    SET NEW.CreateUserID = COALESCE(NEW.CreateUserID, NEW.ModifyUserID, @CURRENT_TUSER_ID);",
            "    SET NEW.ModifyUserID = NEW.CreateUserID;",
            "",
            "    SET CTX = CONCAT(\" ON INSERT TUserGroupLinkItem FOR UserGroupCompanyLinkID=\",IFNULL(NEW.UserGroupCompanyLinkID,'NULL')); ",
            "",
            "    SELECT LinkStatus, LinkPurpose, ProviderGroupID INTO LNKStatus, LNKPurpose, LNKProviderGroupID ",
            "        FROM TUserGroupCompanyLink WHERE ID=NEW.UserGroupCompanyLinkID;",
            "    IF ROW_COUNT() = 0",
            "    THEN ",
            "        CALL _ABORT_(CONCAT(\"UserGroupCompanyLink does not exist\", CTX));",
            "    END IF;",
            "",
            "    IF NOT FIND_IN_SET(LNKStatus, 'accepted,utilized')",
            "    THEN ",
            "        CALL _ABORT_(CONCAT(\"LinkStatus is '\", LNKStatus, \"' must be 'accepted' or 'utilized'\", CTX));",
            "    END IF;",
            "",
            "    IF NOT ISNULL(NEW.AcceptedByUserID) OR NOT ISNULL(NEW.AcceptedAtTime)",
            "    THEN",
            "        CALL _ABORT_(CONCAT(\"Item can not be initially accepted.\", CTX));",
            "    END IF;",
            "",
            "    IF NOT ISNULL(NEW.ReleasedByUserID) OR NOT ISNULL(NEW.ReleasedAtTime)",
            "    THEN",
            "        CALL _ABORT_(CONCAT(\"Item can not be initially released.\", CTX));",
            "    END IF;",
            "",
            "    IF NOT ISNULL(NEW.RevokedByUserID) OR NOT ISNULL(NEW.RevokedAtTime)",
            "    THEN",
            "        CALL _ABORT_(CONCAT(\"Item can not be initially revoked.\", CTX));",
            "    END IF;",
            "",
            "    SET NEW.ProvidedByUserID = COALESCE(NULLIF(NEW.ProvidedByUserID, 0), NEW.CreateUserID);",
            "    SET NEW.ProvidedAtTime   = COALESCE(NULLIF(NEW.ProvidedAtTime, \"0000-00-00 00:00:00\"), NOW()); ",
            "    SET NEW.CreateUserGroupID = COALESCE(NEW.CreateUserGroupID,",
            "        (SELECT TUser.DefaultGroupID FROM TUser WHERE TUser.ID = NEW.CreateUserID));",
            "",
            "    IF ISNULL(LNKProviderGroupID)",
            "    THEN",
            "        CALL _ABORT_(CONCAT(\"Link ProviderGroupID must be NON-NULL\", CTX));",
            "    END IF;",
            "    IF IFNULL(NEW.CreateUserGroupID != LNKProviderGroupID, 1)",
            "    THEN",
            "        CALL _ABORT_(CONCAT(\"Denied providing item by user of group \",",
            "                IFNULL(NEW.CreateUserGroupID, \"NULL\"), \" need \", LNKProviderGroupID, CTX));",
            "    END IF;",
            "",
            "    CASE ",
            "    WHEN LNKPurpose = 'notifications' THEN",
            "        IF ISNULL(NEW.Notification)",
            "        THEN",
            "            CALL _ABORT_(CONCAT(\"LinkPurpose requires NON-NULL Notification\", CTX));",
            "        END IF;",
            "",
            "    WHEN LNKPurpose = 'devicelink_templates' THEN",
            "        IF ISNULL(NEW.DeviceLinkGenID)",
            "        THEN",
            "            CALL _ABORT_(CONCAT(\"LinkPurpose requires DeviceLinkGenID\", CTX));",
            "        ELSE",
            "            # Query further data for logging: ",
            "            SELECT dlg.Name, (CASE",
            "                    WHEN NOT ISNULL(dlg.TemplateForUserID)",
            "                    THEN (SELECT ContactSingleLine(CompanyName, Department, Town, State, Country)",
            "                            FROM TUser WHERE TUser.ID = dlg.TemplateForUserID)",
            "                    WHEN NOT ISNULL(dlg.TemplateForGroupID)",
            "                    THEN (SELECT ContactSingleLine(CompanyName, Department, Town, State, Country)",
            "                            FROM TUserGroup WHERE TUserGroup.ID = dlg.TemplateForGroupID)",
            "                    WHEN NOT ISNULL(dlg.TemplateForDealerID)",
            "                    THEN (SELECT ContactSingleLine(CompanyName, Department, Town, State, Country)",
            "                            FROM TDealer WHERE TDealer.ID = dlg.TemplateForDealerID)",
            "                    WHEN dlg.IsValid AND NOT ISNULL(dlg.UserGroupID)",
            "                    THEN (SELECT ContactSingleLine(CompanyName, Department, Town, State, Country)",
            "                            FROM TUserGroup WHERE TUserGroup.ID = dlg.UserGroupID)",
            "                    WHEN dlg.IsValid AND NOT ISNULL(dlg.CreateUserID)",
            "                    THEN (SELECT ContactSingleLine(CompanyName, Department, Town, State, Country)",
            "                            FROM TUser WHERE TUser.ID = dlg.CreateUserID)",
            "                    ELSE CONCAT(\"[ID=\",dlg.ID,\"]\")",
            "                    END)",
            "                INTO A, B",
            "            FROM TDeviceLinkGen dlg WHERE dlg.ID = NEW.DeviceLinkGenID;",
            "            IF ROW_COUNT() = 0",
            "            THEN",
            "                CALL _ABORT_(CONCAT(\"DeviceLinkGenID=\", NEW.DeviceLinkGenID, \" not found\", CTX));",
            "            END IF;",
            "",
            "            SET NEW.DeviceLinkGenName = A, NEW.DeviceLinkGenOrigin = B;",
            "        END IF;",
            "",
            "    WHEN LNKPurpose = 'measurement_data' THEN",
            "        IF ISNULL(NEW.CPMeasurementID)",
            "        THEN",
            "            CALL _ABORT_(CONCAT(\"LinkPurpose requires CPMeasurementID\", CTX));",
            "        ELSE",
            "            # Query further data for logging: ",
            "            SELECT CONCAT(\"ID \",mm.MeasureID,\"@\", mm.MeasureHost",
            "                            , \" FOR JOB '\", mm.JobName, \"' OF '\", mm.ClientName, \"'\")",
            "                , po.ID, CONCAT(po.Name, \" [\", po.ProofSupplierName, \"]\")",
            "                INTO A, N, B",
            "            FROM TCPMeasurement mm LEFT JOIN TCPPrintObject po ON mm.CPPrintObject_ID = po.ID",
            "            WHERE mm.ID = NEW.CPMeasurementID;",
            "            IF ROW_COUNT() = 0",
            "            THEN",
            "                CALL _ABORT_(CONCAT(\"CPMeasurementID=\", NEW.CPMeasurementID, \" not found\", CTX));",
            "            END IF;",
            "            SET NEW.CPMeasurementOrigin = A, NEW.CPPrintObjectID = N, NEW.CPPrintObjectName = B;",
            "        END IF;",
            "    ELSE",
            "        CALL _ABORT_(CONCAT(\"Items denied for LinkPurpose '\", LNKPurpose, \"',\", CTX));",
            "    END CASE;",
            "",
            "END",
        };

        /// <summary>
        /// Marks the parent link as used when an item is added: an accepted link moves to utilized,
        /// any other status is kept, and the utilized time and user are stamped. Before that UPDATE
        /// it stores the item ID and the operation provided in session variables, so that
        /// TUserGroupCompanyLink_au writes them into its log row and clears them. If they are still
        /// set afterwards, this trigger writes the log row itself. It then clears both variables,
        /// since MySQL session variables live as long as the connection and would otherwise reach a
        /// later, unrelated link update.
        /// </summary>
        private static string[] m_procedure_TUserGroupLinkItem_ai = new string[] { 
            "CREATE TRIGGER TUserGroupLinkItem_ai AFTER INSERT ON TUserGroupLinkItem FOR EACH ROW",
            "BEGIN",
            "    SET @TRIGGER_LOG_TUSERGROUPLINKITEMID = NEW.ID,",
            "        @TRIGGER_LOG_TUSERGROUPLINKITEMOP = 'provided';",
            "",
            "    UPDATE TUserGroupCompanyLink SET",
            "          ModifyUserID = NEW.ModifyUserID",
            "        , LinkStatus=IF(LinkStatus='accepted', 'utilized', LinkStatus)    # keep other status unchanged!",
            "        , UtilizedTime = NOW()",
            "        , UtilizedUserID = NEW.ModifyUserID",
            "        WHERE ID=NEW.UserGroupCompanyLinkID;",
            "",
            "    IF NOT ISNULL(@TRIGGER_LOG_TUSERGROUPLINKITEMID)",
            "    THEN",
            "        # No log entry generated by above UPDATE. Generate one ourself:",
            "",
            "        INSERT TUserGroupLinkLog SET",
            "          CreateTime = NOW()",
            "        , CreateUserID = NEW.ModifyUserID",
            "        , ModifyUserID = NEW.ModifyUserID",
            "        , UserGroupCompanyLinkID = NEW.UserGroupCompanyLinkID",
            "        , CreateUserGroupID = (SELECT TUser.DefaultGroupID FROM TUser WHERE TUser.ID=NEW.ModifyUserID)",
            "        , LinkStatus = 'utilized'",
            "        , UserGroupLinkItemID = NEW.ID",
            "        , UserGroupLinkItemOP = @TRIGGER_LOG_TUSERGROUPLINKITEMOP",
            "        ;",
            "",
            "        SET @TRIGGER_LOG_TUSERGROUPLINKITEMID = NULL,",
            "            @TRIGGER_LOG_TUSERGROUPLINKITEMOP = NULL;",
            "    END IF;",
            "END",
        };

        private static string[] m_procedure_TUserGroupLinkItem_bu = new string[] { 
            "CREATE TRIGGER TUserGroupLinkItem_bu BEFORE UPDATE ON TUserGroupLinkItem FOR EACH ROW",
            "BEGIN",
            "    DECLARE CTX TEXT;",
            "    DECLARE DefaultGroupID, LNKAcceptorGroupID INTEGER;",
            "    SET NEW.ModifyUserID = COALESCE(NULLIF(NEW.ModifyUserID, OLD.ModifyUserID), @CURRENT_TUSER_ID, NEW.ModifyUserID);",
            "",
            "    SET CTX = CONCAT(\" ON UPDATE TUserGroupLinkItem ID=\",IFNULL(OLD.ID,'NULL')); ",
            "",
            "    IF IFNULL(NEW.UserGroupCompanyLinkID != OLD.UserGroupCompanyLinkID, 1)",
            "    THEN",
            "        CALL _ABORT_(CONCAT(\"UserGroupCompanyLinkID must not change\", CTX));",
            "    END IF;",
            "",
            "    IF (ISNULL(OLD.Notification)    AND NOT ISNULL(NEW.Notification))",
            "    OR (ISNULL(OLD.DeviceLinkGenID) AND NOT ISNULL(NEW.DeviceLinkGenID))",
            "    OR (ISNULL(OLD.CPMeasurementID) AND NOT ISNULL(NEW.CPMeasurementID))",
            "    OR (ISNULL(OLD.CPPrintObjectID) AND NOT ISNULL(NEW.CPPrintObjectID))",
            "    THEN",
            "        # TODO: check the item content (e.g. the ID itself) also!",
            "        CALL _ABORT_(CONCAT(\"Type of linked item must not change\", CTX));",
            "    END IF;",
            "",
            "    SET @TRIGGER_LOG_TUSERGROUPLINKITEMOP = 'other';",
            "",
            "    IF (ISNULL(OLD.RevokedByUserID) AND NOT ISNULL(NEW.RevokedByUserID))",
            "    OR (ISNULL(OLD.RevokedAtTime)   AND NOT ISNULL(NEW.RevokedAtTime))",
            "    OR (ISNULL(NEW.ProvidedByUserID)AND NOT ISNULL(OLD.ProvidedByUserID))",
            "    OR (ISNULL(NEW.ProvidedAtTime)  AND NOT ISNULL(OLD.ProvidedAtTime))",
            "    OR (ISNULL(NEW.Notification)    AND NOT ISNULL(OLD.Notification))",
            "    OR (ISNULL(NEW.DeviceLinkGenID) AND NOT ISNULL(OLD.DeviceLinkGenID))",
            "    OR (ISNULL(NEW.CPMeasurementID) AND NOT ISNULL(OLD.CPMeasurementID))",
            "    OR (ISNULL(NEW.CPPrintObjectID) AND NOT ISNULL(OLD.CPPrintObjectID))",
            "    THEN",
            "        # This is a revoke. Cut reference to the shared item. Set provider and",
            "        # acceptor info accordingly. Only leave textual information for log.",
            "        SET @TRIGGER_LOG_TUSERGROUPLINKITEMOP = 'revoked';",
            "",
            "        SET NEW.Notification = NULL;",
            "        SET NEW.DeviceLinkGenID = NULL;",
            "        SET NEW.CPMeasurementID = NULL;",
            "        SET NEW.CPPrintObjectID = NULL;",
            "",
            "        SET NEW.RevokedByUserID = IFNULL(NULLIF(NEW.RevokedByUserID, OLD.RevokedByUserID), NEW.ModifyUserID);",
            "        SET NEW.RevokedAtTime = NOW();",
            "        SET NEW.ProvidedByUserID = NULL;",
            "        SET NEW.ProvidedAtTime = NULL;",
            "",
            "        SET NEW.AcceptedByUserID = NULL;",
            "        SET NEW.AcceptedAtTime = NULL;",
            "        SET NEW.ReleasedByUserID = NULL;",
            "        SET NEW.ReleasedAtTime = NULL;",
            "    ELSEIF (ISNULL(NEW.AcceptedByUserID) AND NOT ISNULL(OLD.AcceptedByUserID))",
            "        OR (ISNULL(NEW.AcceptedAtTime)   AND NOT ISNULL(OLD.AcceptedAtTime))",
            "        OR (ISNULL(OLD.ReleasedByUserID) AND NOT ISNULL(NEW.ReleasedByUserID))",
            "        OR (ISNULL(OLD.ReleasedAtTime)   AND NOT ISNULL(NEW.ReleasedAtTime))",
            "    THEN",
            "        # This is a release. Set release info accordingly.",
            "        SET @TRIGGER_LOG_TUSERGROUPLINKITEMOP = 'released';",
            "",
            "        SET NEW.AcceptedByUserID = NULL;",
            "        SET NEW.AcceptedAtTime = NULL;",
            "        SET NEW.ReleasedByUserID = IFNULL(NULLIF(NEW.ReleasedByUserID, OLD.ReleasedByUserID), NEW.ModifyUserID);",
            "        SET NEW.ReleasedAtTime = NOW();",
            "    ELSEIF ISNULL(COALESCE(",
            "        NEW.ProvidedByUserID, NEW.Notification, NEW.DeviceLinkGenID, NEW.CPMeasurementID, NEW.CPPrintObjectID",
            "        ))",
            "    THEN",
            "        BEGIN",
            "        # An already revoked link item. ",
            "        END;",
            "    ELSEIF (ISNULL(OLD.AcceptedByUserID) AND NOT ISNULL(NEW.AcceptedByUserID))",
            "        OR (ISNULL(OLD.AcceptedAtTime)   AND NOT ISNULL(NEW.AcceptedAtTime))",
            "    THEN",
            "        # This is an item accept.",
            "        SET @TRIGGER_LOG_TUSERGROUPLINKITEMOP = 'accepted';",
            "",
            "        SET NEW.AcceptedByUserID = IFNULL(NEW.AcceptedByUserID, NEW.ModifyUserID);",
            "        SET NEW.AcceptedAtTime = IFNULL(NEW.AcceptedAtTime, NOW());",
            "        SET NEW.ReleasedByUserID = NULL;",
            "        SET NEW.ReleasedAtTime = NULL;",
            "",
            "        IF NEW.AcceptedByUserID != IFNULL(OLD.AcceptedByUserID, NEW.AcceptedByUserID)",
            "        THEN",
            "            # User changed; check group membership.",
            "            SET DefaultGroupID = (SELECT TUser.DefaultGroupID FROM TUser WHERE TUser.ID = NEW.AcceptedByUserID);",
            "            SET LNKAcceptorGroupID = (SELECT TUserGroupCompanyLink.AcceptorGroupID",
            "                                       FROM TUserGroupCompanyLink",
            "                                      WHERE TUserGroupCompanyLink.ID = NEW.UserGroupCompanyLinkID);",
            "            IF IFNULL(LNKAcceptorGroupID != DefaultGroupID, 1)",
            "            THEN",
            "                CALL _ABORT_(CONCAT(\"Denied accepting item by user of group \",",
            "                    IFNULL(DefaultGroupID, \"NULL\"), \" need \", LNKAcceptorGroupID, CTX));",
            "            END IF;",
            "        END IF;",
            "    END IF;",
            "END",
        };
        
        /// <summary>
        /// Same follow-up as TUserGroupLinkItem_ai, but only the item ID is set here. The operation
        /// is the value TUserGroupLinkItem_bu stored for this same row, which is one of other,
        /// revoked, released or accepted. Every item update therefore also stamps the parent link's
        /// utilized time and user and moves an accepted link to utilized, including updates
        /// classified as a revoke or release. The fallback log row again records LinkStatus
        /// utilized, whatever the parent's actual status is.
        /// </summary>
        private static string[] m_procedure_TUserGroupLinkItem_au = new string[] { 
            "CREATE TRIGGER TUserGroupLinkItem_au AFTER UPDATE ON TUserGroupLinkItem FOR EACH ROW",
            "BEGIN",
            "    SET @TRIGGER_LOG_TUSERGROUPLINKITEMID = NEW.ID;",
            "",
            "    UPDATE TUserGroupCompanyLink SET",
            "          ModifyUserID = NEW.ModifyUserID",
            "        , LinkStatus=IF(LinkStatus='accepted', 'utilized', LinkStatus)    # keep other status unchanged!",
            "        , UtilizedTime = NOW()",
            "        , UtilizedUserID = NEW.ModifyUserID",
            "        WHERE ID=NEW.UserGroupCompanyLinkID;",
            "",
            "    IF NOT ISNULL(@TRIGGER_LOG_TUSERGROUPLINKITEMID)",
            "    THEN",
            "        # No log entry generated by above UPDATE. Generate one ourself:",
            "",
            "        INSERT TUserGroupLinkLog SET",
            "          CreateTime = NOW()",
            "        , CreateUserID = NEW.ModifyUserID",
            "        , ModifyUserID = NEW.ModifyUserID",
            "        , UserGroupCompanyLinkID = NEW.UserGroupCompanyLinkID",
            "        , CreateUserGroupID = (SELECT TUser.DefaultGroupID FROM TUser WHERE TUser.ID=NEW.ModifyUserID)",
            "        , LinkStatus = 'utilized'",
            "        , UserGroupLinkItemID = NEW.ID",
            "        , UserGroupLinkItemOP = @TRIGGER_LOG_TUSERGROUPLINKITEMOP",
            "        ;",
            "",
            "        SET @TRIGGER_LOG_TUSERGROUPLINKITEMID = NULL,",
            "            @TRIGGER_LOG_TUSERGROUPLINKITEMOP = NULL;",
            "    END IF;",
            "END",
        };

        /// <summary>
        /// Stamps the creator as the other insert triggers do and supplies a manufacturer when none
        /// is given. The INSERT adds a TKnownManufacturer row with the Name shown and Products=~0,
        /// which sets every bit. When that insert hits a duplicate key, ID=LAST_INSERT_ID(ID) makes
        /// LAST_INSERT_ID() return the existing row's ID instead, so NEW.ManufacturerID gets an ID
        /// in both cases. Papers created implicitly by the TDeviceLinkGen triggers pass through
        /// this trigger as well.
        /// </summary>
        private static string[] m_procedure_TKnownPaper_bi = new string[] { 
            "CREATE TRIGGER TKnownPaper_bi BEFORE INSERT ON TKnownPaper FOR EACH ROW",
            "BEGIN",
            "    SET NEW.CreateTime = NOW();",
            "    SET NEW.CreateUserID = COALESCE(NEW.CreateUserID, NEW.ModifyUserID, @CURRENT_TUSER_ID);",
            "    SET NEW.ModifyUserID = NEW.CreateUserID;",
            "    IF ISNULL(NEW.ManufacturerID)",
            "    THEN",
            "        INSERT TKnownManufacturer SET Name='', Products=~0",
            "            ON DUPLICATE KEY UPDATE ID=LAST_INSERT_ID(ID);",
            "        SET NEW.ManufacturerID = LAST_INSERT_ID();",
            "    END IF;",
            "END",
        };

        private static string[] m_procedure_TKnownPaper_bu = new string[] { 
            "CREATE TRIGGER TKnownPaper_bu BEFORE UPDATE ON TKnownPaper FOR EACH ROW",
            "BEGIN",
            "    SET NEW.ModifyUserID = COALESCE(NULLIF(NEW.ModifyUserID, OLD.ModifyUserID), @CURRENT_TUSER_ID, NEW.ModifyUserID);",
            "END",
        };

        /// <summary>
        /// Requires exactly one owner among IsGlobal, DealerID, UserGroupID and UserID, after an
        /// IsGlobal of 0 is turned into NULL so that only 1 counts. MSG lists the owners found:
        /// CONCAT with a NULL column returns NULL, and CONCAT_WS skips it. DealerID 3 plus UserID 5
        /// gives DealerID=3, UserID=5, a count of 2, and an abort. No owner at all gives an empty
        /// string, which NULLIF turns into NULL and IFNULL into none.
        /// </summary>
        private static string[] m_procedure_TKnownPrinter_bi = new string[] {
            "CREATE TRIGGER TKnownPrinter_bi BEFORE INSERT ON TKnownPrinter FOR EACH ROW",
            "BEGIN",
            "    DECLARE CNT INTEGER; DECLARE MSG VARCHAR(255);",
            "    IF NEW.IsGlobal=0 THEN SET NEW.IsGlobal=NULL; END IF;",
            "    SET NEW.CreateTime = NOW();",
            "    SET NEW.CreateUserID = COALESCE(NEW.CreateUserID, NEW.ModifyUserID, @CURRENT_TUSER_ID);",
            "    SET NEW.ModifyUserID = NEW.CreateUserID;",
            "    SET CNT = !ISNULL(NEW.IsGlobal)+!ISNULL(NEW.DealerID)+!ISNULL(NEW.UserGroupID)+!ISNULL(NEW.UserID);",
            "    IF CNT != 1",
            "    THEN",
            "        SET MSG = IFNULL(NULLIF(CONCAT_WS(\", \"",
            "            , CONCAT(\"IsGlobal=\", NEW.IsGlobal)",
            "            , CONCAT(\"DealerID=\", NEW.DealerID)",
            "            , CONCAT(\"UserGroupID=\", NEW.UserGroupID)",
            "            , CONCAT(\"UserID=\", NEW.UserID)), ''), 'none');",
            "        CALL _ABORT_(CONCAT(\"TKnownPrinter need 1 owner but has \",MSG,\" ON INSERT Name='\",NEW.Name,\"'\"));",
            "    END IF;",
            "END",
        };

        /// <summary>
        /// Update counterpart of TKnownPrinter_bi. It applies the shared modifier rule, then the
        /// same one-owner count and message, naming the row by NEW.ID. An update that clears the
        /// only owner, or adds a second one without clearing the first, aborts.
        /// </summary>
        private static string[] m_procedure_TKnownPrinter_bu = new string[] {
            "CREATE TRIGGER TKnownPrinter_bu BEFORE UPDATE ON TKnownPrinter FOR EACH ROW",
            "BEGIN",
            "    DECLARE CNT INTEGER; DECLARE MSG VARCHAR(255);",
            "    SET NEW.ModifyUserID = COALESCE(NULLIF(NEW.ModifyUserID, OLD.ModifyUserID), @CURRENT_TUSER_ID, NEW.ModifyUserID);",
            "    IF NEW.IsGlobal=0 THEN SET NEW.IsGlobal=NULL; END IF;",
            "    SET CNT = !ISNULL(NEW.IsGlobal)+!ISNULL(NEW.DealerID)+!ISNULL(NEW.UserGroupID)+!ISNULL(NEW.UserID);",
            "    IF CNT != 1",
            "    THEN",
            "        SET MSG = IFNULL(NULLIF(CONCAT_WS(\", \"",
            "            , CONCAT(\"IsGlobal=\", NEW.IsGlobal)",
            "            , CONCAT(\"DealerID=\", NEW.DealerID)",
            "            , CONCAT(\"UserGroupID=\", NEW.UserGroupID)",
            "            , CONCAT(\"UserID=\", NEW.UserID)), ''), 'none');",
            "        CALL _ABORT_(CONCAT(\"TKnownPrinter need 1 owner but has \",MSG,\" ON UPDATE ID=\",NEW.ID));",
            "    END IF;",
            "END",
        };

        /// <summary>
        /// Runs before a printer is deleted and checks whether its printer type names this printer
        /// as its dedicated printer. If so, it clears DedicatedPrinterID and marks the type with
        /// RuleParameter for-delete. Through TKnownPrinterType_bu, that marker keeps the now
        /// undedicated type from becoming global, and it lets TKnownPrinter_ad find and remove the
        /// type once the printer row is gone.
        /// </summary>
        private static string[] m_procedure_TKnownPrinter_bd = new string[] {
            "CREATE TRIGGER TKnownPrinter_bd BEFORE DELETE ON TKnownPrinter FOR EACH ROW",
            "BEGIN",
            "    IF OLD.ID = (SELECT DedicatedPrinterID FROM TKnownPrinterType WHERE TKnownPrinterType.ID = OLD.PrinterTypeID)",
            "    THEN",
            "        -- Printer uses its dedicated type. Since this is a reference-loop and neither",
            "        -- printer nor type could be deleted due to constraints. Need to break the loop;",
            "        UPDATE TKnownPrinterType SET",
            "            DedicatedPrinterID = NULL,",
            "            RuleParameter = 'for-delete'    -- prevent IsGlobal (search other triggers for 'for-delete').",
            "        WHERE DedicatedPrinterID = OLD.ID;",
            "    END IF;",
            "END",
        };

        /// <summary>
        /// Removes the printer type that TKnownPrinter_bd marked for deletion, after the printer
        /// itself is deleted. The WHERE clause requires both the deleted printer's own
        /// PrinterTypeID and the for-delete marker. A type without the marker, for example a global
        /// type shared by several printers, stays in place.
        /// </summary>
        private static string[] m_procedure_TKnownPrinter_ad = new string[] {
            "CREATE TRIGGER TKnownPrinter_ad AFTER DELETE ON TKnownPrinter FOR EACH ROW",
            "BEGIN",
            "    DELETE FROM TKnownPrinterType WHERE ID = OLD.PrinterTypeID AND RuleParameter = 'for-delete';",
            "END",
        };
        
        /// <summary>
        /// Derives IsGlobal instead of taking it from the caller: 1 when the type has no dedicated
        /// printer and is not marked for-delete, NULL otherwise. IFNULL(RuleParameter,1) keeps a
        /// NULL RuleParameter from turning the comparison into NULL, so a plain type with no
        /// parameter still becomes global. Example: DedicatedPrinterID 12 gives NULL, while no
        /// dedicated printer and a NULL RuleParameter give 1.
        /// </summary>
        private static string[] m_procedure_TKnownPrinterType_bi = new string[] {
            "CREATE TRIGGER TKnownPrinterType_bi BEFORE INSERT ON TKnownPrinterType FOR EACH ROW",
            "BEGIN",
            "    SET NEW.CreateTime = NOW();",
            "    SET NEW.CreateUserID = COALESCE(NEW.CreateUserID, NEW.ModifyUserID, @CURRENT_TUSER_ID);",
            "    SET NEW.ModifyUserID = NEW.CreateUserID;",
            "    SET NEW.IsGlobal = IF(ISNULL(NEW.DedicatedPrinterID)",
            "                        AND IFNULL(NEW.RuleParameter,1) != 'for-delete', 1, NULL);",
            "END",
        };

        /// <summary>
        /// Recomputes IsGlobal with the same rule on every update. This is what makes a type
        /// non-global when TKnownPrinter_bd clears its dedicated printer and sets the for-delete
        /// marker in one UPDATE.
        /// </summary>
        private static string[] m_procedure_TKnownPrinterType_bu = new string[] {
            "CREATE TRIGGER TKnownPrinterType_bu BEFORE UPDATE ON TKnownPrinterType FOR EACH ROW",
            "BEGIN",
            "    SET NEW.ModifyUserID = COALESCE(NULLIF(NEW.ModifyUserID, OLD.ModifyUserID), @CURRENT_TUSER_ID, NEW.ModifyUserID);",
            "    SET NEW.IsGlobal = IF(ISNULL(NEW.DedicatedPrinterID)",
            "                        AND IFNULL(NEW.RuleParameter,1) != 'for-delete', 1, NULL);",
            "END",
        };


        /// <summary>
        /// Returns 1 when the current schema has a unique index on table TBL that covers as many of
        /// the listed columns as COLUMNS_CSV names. The count of names is one more than the number
        /// of commas: for A,B, CHAR_LENGTH 3 minus 2 after removing the comma, plus 1, gives 2.
        /// INFORMATION_SCHEMA.STATISTICS has one row per indexed column. Grouping by INDEX_NAME
        /// after keeping only listed, non-NON_UNIQUE columns therefore counts how many listed
        /// columns each unique index holds. Names are matched exactly, so a space after a comma
        /// keeps that column from matching.
        /// </summary>
        private static string[] m_procedure__TABLE_HAS_UNIQUE_INDEX_ = new string[] {
            "CREATE FUNCTION _TABLE_HAS_UNIQUE_INDEX_(TBL TEXT, COLUMNS_CSV TEXT) RETURNS INT",
            "RETURN EXISTS(",
            "        SELECT GROUP_CONCAT(COLUMN_NAME) AS COLS",
            "        FROM INFORMATION_SCHEMA.STATISTICS",
            "        WHERE TABLE_SCHEMA=database() AND TABLE_NAME=TBL",
            "            AND FIND_IN_SET(COLUMN_NAME, COLUMNS_CSV) AND NOT NON_UNIQUE",
            "        GROUP BY INDEX_NAME",
            "        HAVING COUNT(*) = 1 + CHAR_LENGTH(COLUMNS_CSV) - CHAR_LENGTH(REPLACE(COLUMNS_CSV, \",\", \"\"))",
            "    )",
        };


        /// <summary>
        /// Requires a new print object to be global or to belong to a realm, after an IsGlobal of 0
        /// is turned into NULL. With a realm, an empty or NULL Name or ProofSupplierName is filled
        /// from the realm, and any other value must equal the realm's. IsGlobal is then copied from
        /// the realm, overriding the value given. Example: a row with RealmID 3 and an empty Name
        /// takes realm 3's Name, while a different, non-empty Name aborts. Without a realm, the row
        /// keeps its own names and must have IsGlobal set.
        /// </summary>
        private static string[] m_procedure_TCPPrintObject_bi = new string[] {
            "CREATE TRIGGER TCPPrintObject_bi BEFORE INSERT ON TCPPrintObject FOR EACH ROW",
            "BEGIN",
            "    DECLARE PON, PSN VARCHAR(255); ",
            "    SET NEW.CreateTime = NOW();",
            "    IF NEW.IsGlobal=0 THEN SET NEW.IsGlobal=NULL; END IF;",
            "    IF ISNULL(NEW.IsGlobal) AND ISNULL(NEW.RealmID)",
            "    THEN",
            "        CALL _ABORT_('TCPPrintObject NEITHER IsGlobal NOR HAS RealmID ON INSERT');",
            "    END IF;",
            "",
            "    IF ! ISNULL(NEW.RealmID)",
            "    THEN",
            "        # Take default Name and ProofSupplierName from realm or ensure that",
            "        # specified names are the same as in realm. ",
            "        SET PON = (SELECT Name              FROM TCPPrintObjectRealm WHERE ID=NEW.RealmID);",
            "        SET PSN = (SELECT ProofSupplierName FROM TCPPrintObjectRealm WHERE ID=NEW.RealmID);",
            "        IF ISNULL(NEW.Name) OR NEW.Name='' # DEFAULT(TCPPrintObject.Name)",
            "        THEN",
            "            SET NEW.Name = PON;",
            "        END IF;",
            "        IF ISNULL(NEW.ProofSupplierName) OR NEW.ProofSupplierName='' # DEFAULT(TCPPrintObject.ProofSupplierName)",
            "        THEN",
            "            SET NEW.ProofSupplierName = PSN;",
            "        END IF;",
            "        IF NEW.Name != PON OR NEW.ProofSupplierName != PSN",
            "        THEN",
            "            CALL _ABORT_('TCPPrintObject Name/ProofSupplierName differs from Realm ON INSERT');",
            "        END IF;",
            "",
            "        SET NEW.IsGlobal = (SELECT IsGlobal FROM TCPPrintObjectRealm WHERE ID=NEW.RealmID);",
            "    END IF;",
            "END",
        };

        /// <summary>
        /// Applies the insert rules again on every update, naming the row by OLD.ID.
        /// TCPPrintObjectRealm_au updates print objects with the realm's own Name,
        /// ProofSupplierName and IsGlobal. This trigger then fires for each of those rows, finds
        /// equal names, and accepts them.
        /// </summary>
        private static string[] m_procedure_TCPPrintObject_bu = new string[] {
            "CREATE TRIGGER TCPPrintObject_bu BEFORE UPDATE ON TCPPrintObject FOR EACH ROW",
            "BEGIN",
            "    DECLARE PON, PSN VARCHAR(255); ",
            "    IF NEW.IsGlobal=0 THEN SET NEW.IsGlobal=NULL; END IF;",
            "    IF ISNULL(NEW.IsGlobal) AND ISNULL(NEW.RealmID)",
            "    THEN",
            "        CALL _ABORT_(CONCAT('TCPPrintObject NEITHER IsGlobal NOR HAS RealmID ON UPDATE ID=',OLD.ID));",
            "    END IF;",
            "",
            "    IF ! ISNULL(NEW.RealmID)",
            "    THEN",
            "        # Take default Name and ProofSupplierName from realm or ensure that",
            "        # specified names are the same as in realm. ",
            "        SET PON = (SELECT Name              FROM TCPPrintObjectRealm WHERE ID=NEW.RealmID);",
            "        SET PSN = (SELECT ProofSupplierName FROM TCPPrintObjectRealm WHERE ID=NEW.RealmID);",
            "        IF ISNULL(NEW.Name) OR NEW.Name='' # DEFAULT(TCPPrintObject.Name)",
            "        THEN",
            "            SET NEW.Name = PON;",
            "        END IF;",
            "        IF ISNULL(NEW.ProofSupplierName) OR NEW.ProofSupplierName='' # DEFAULT(TCPPrintObject.ProofSupplierName)",
            "        THEN",
            "            SET NEW.ProofSupplierName = PSN;",
            "        END IF;",
            "        IF NEW.Name != PON OR NEW.ProofSupplierName != PSN",
            "        THEN",
            "            CALL _ABORT_(CONCAT('TCPPrintObject Name/ProofSupplierName differs from Realm ON UPDATE ID=',OLD.ID));",
            "        END IF;",
            "",
            "        SET NEW.IsGlobal = (SELECT IsGlobal FROM TCPPrintObjectRealm WHERE ID=NEW.RealmID);",
            "    END IF;",
            "END",
        };

        private static string[] m_procedure_TCPPrintObjectRealm_bi = new string[] {
            "CREATE TRIGGER TCPPrintObjectRealm_bi BEFORE INSERT ON TCPPrintObjectRealm FOR EACH ROW",
            "BEGIN",
            "    SET NEW.CreateTime = NOW();",
            "    SET NEW.CreateUserID = COALESCE(NEW.CreateUserID, NEW.ModifyUserID);",
            "    SET NEW.ModifyUserID = NEW.CreateUserID;",
            "END",
        };



        /// <summary>
        /// Pushes a rename of a realm of kind Name down to its print objects, together with the
        /// realm's IsGlobal, so that TCPPrintObject_bu sees names equal to the realm and accepts
        /// the update. The test on OLD.Kind or NEW.Kind also covers a realm whose kind changes in
        /// the same update. Changes to IsGlobal alone, or to realms of any other kind, are not
        /// carried over.
        /// </summary>
        private static string[] m_procedure_TCPPrintObjectRealm_au = new string[] {
            "CREATE TRIGGER TCPPrintObjectRealm_au AFTER UPDATE ON TCPPrintObjectRealm FOR EACH ROW",
            "BEGIN",
            "    # TCPPrintObject has names for downward compatibility only. Keep names in sync.",
            "    IF  (OLD.Kind=\"Name\" OR NEW.Kind=\"Name\") AND",
            "        (OLD.Name!=NEW.Name OR OLD.ProofSupplierName!=NEW.ProofSupplierName)",
            "    THEN",
            "        UPDATE TCPPrintObject",
            "        SET Name = NEW.Name, ProofSupplierName = NEW.ProofSupplierName, IsGlobal = NEW.IsGlobal",
            "        WHERE RealmID = NEW.ID;",
            "    END IF;",
            "END",
        };


        /// <summary>
        /// Creation order for routines. update_db_tables probes each name with SHOW CREATE and
        /// creates only the missing ones, in this order, so _ABORT_, ContactSingleLine and
        /// GenerateLinkSystemSecret come before the triggers that call them. Only the name is
        /// probed. A routine that already exists in the database therefore keeps its current text,
        /// even when its source array here is changed.
        /// </summary>
        private static Tuple<string, string[]>[] g_lynx_procedures = new Tuple<string, string[]>[]
        {
            Tuple.Create("_ABORT_", m_procedure__ABORT_),
            Tuple.Create("ContactSingleLine", m_procedure_ContactSingleLine),
            Tuple.Create("TDeviceLinkGen_bi", m_procedure_TDeviceLinkGen_bi),
            Tuple.Create("TDeviceLinkGen_bu", m_procedure_TDeviceLinkGen_bu),
            Tuple.Create("TDealer_bi", m_procedure_TDealer_bi),
            Tuple.Create("TDealer_bu", m_procedure_TDealer_bu),
            Tuple.Create("TDealer_ParentPath", m_procedure_TDealer_ParentPath),
            Tuple.Create("GenerateLinkSystemSecret", m_procedure_GenerateLinkSystemSecret),
            Tuple.Create("TUserGroupCompanyLink_bi", m_procedure_TUserGroupCompanyLink_bi),
            Tuple.Create("TUserGroupCompanyLink_ai", m_procedure_TUserGroupCompanyLink_ai),
            Tuple.Create("TUserGroupCompanyLink_bu", m_procedure_TUserGroupCompanyLink_bu),
            Tuple.Create("TUserGroupCompanyLink_au", m_procedure_TUserGroupCompanyLink_au),
            Tuple.Create("TUserGroupLinkItem_bi", m_procedure_TUserGroupLinkItem_bi),
            Tuple.Create("TUserGroupLinkItem_ai", m_procedure_TUserGroupLinkItem_ai),
            Tuple.Create("TUserGroupLinkItem_bu", m_procedure_TUserGroupLinkItem_bu),
            Tuple.Create("TUserGroupLinkItem_au", m_procedure_TUserGroupLinkItem_au),
            Tuple.Create("TKnownPaper_bi", m_procedure_TKnownPaper_bi),
            Tuple.Create("TKnownPaper_bu", m_procedure_TKnownPaper_bu),
            Tuple.Create("TKnownPrinter_bi", m_procedure_TKnownPrinter_bi),
            Tuple.Create("TKnownPrinter_bu", m_procedure_TKnownPrinter_bu),
            Tuple.Create("TKnownPrinter_bd", m_procedure_TKnownPrinter_bd),
            Tuple.Create("TKnownPrinter_ad", m_procedure_TKnownPrinter_ad),
            Tuple.Create("TKnownPrinterType_bi", m_procedure_TKnownPrinterType_bi),
            Tuple.Create("TKnownPrinterType_bu", m_procedure_TKnownPrinterType_bu),
            Tuple.Create("_TABLE_HAS_UNIQUE_INDEX_", m_procedure__TABLE_HAS_UNIQUE_INDEX_),
            Tuple.Create("TCPPrintObject_bi", m_procedure_TCPPrintObject_bi),
            Tuple.Create("TCPPrintObject_bu", m_procedure_TCPPrintObject_bu),
            Tuple.Create("TCPPrintObjectRealm_bi", m_procedure_TCPPrintObjectRealm_bi),
            Tuple.Create("TCPPrintObjectRealm_au", m_procedure_TCPPrintObjectRealm_au),
        };

         
      
        /// <summary>
        /// A list of tables types that we would like to check/create in a MySQL database.
        /// </summary>
        private static Type[] g_ctw_tables = new Type[]
        {
            typeof( Dorvotro.ColorTunerWeb.Ctw_ParameterData        ),
            typeof( Dorvotro.ColorTunerWeb.Ctw_ParameterName        ),
            typeof( Dorvotro.ColorTunerWeb.Ctw_ParameterType        ),
            typeof( Dorvotro.ColorTunerWeb.Ctw_StatusDef            ),
            typeof( Dorvotro.ColorTunerWeb.Ctw_NamingConvention     ),
            typeof( Dorvotro.ColorTunerWeb.Ctw_TargetColor          ),
            typeof( Dorvotro.ColorTunerWeb.Ctw_SourceColor          ),
            typeof( Dorvotro.ColorTunerWeb.Ctw_DataSource           ),
            typeof( Dorvotro.ColorTunerWeb.Ctw_FullNames            ),
            typeof( Dorvotro.ColorTunerWeb.Ctw_PublicationDate      ),
            typeof( Dorvotro.ColorTunerWeb.Ctw_Newspaper            ),
            typeof( Dorvotro.ColorTunerWeb.Ctw_Edition              ),
            typeof( Dorvotro.ColorTunerWeb.Ctw_Page                 ),
            typeof( Dorvotro.ColorTunerWeb.Ctw_Separation           ),
            typeof( Dorvotro.ColorTunerWeb.Ctw_Production           ),
            typeof( Dorvotro.ColorTunerWeb.Ctw_ProductionRun        ),
            typeof( Dorvotro.ColorTunerWeb.Ctw_Plate                ),
            typeof( Dorvotro.ColorTunerWeb.Ctw_PlateLocation        ),
            typeof( Dorvotro.ColorTunerWeb.Ctw_InkDensity           ),
            typeof( Dorvotro.ColorTunerWeb.Ctw_PageData             ),
            typeof( Dorvotro.ColorTunerWeb.Ctw_SeparationData       ),
            typeof( Dorvotro.ColorTunerWeb.Ctw_PlateData            ),
            typeof( Dorvotro.ColorTunerWeb.Ctw_DataInfo             ),
            typeof( Dorvotro.ColorTunerWeb.Ctw_DataImage            ),
            typeof( Dorvotro.ColorTunerWeb.Ctw_Atom                 ),
            typeof( Dorvotro.ColorTunerWeb.Ctw_ModificationLog      ),
            typeof( Dorvotro.ColorTunerWeb.Ctw_ResourceLockInfo     ),
            typeof( Dorvotro.ColorTunerWeb.Ctw_User                 ),
            typeof( Dorvotro.ColorTunerWeb.Ctw_UserSession          ),
            typeof( Dorvotro.ColorTunerWeb.Ctw_UserSessionPreferences ),
            typeof( Dorvotro.ColorTunerWeb.Ctw_UserGroup            ),
            typeof( Dorvotro.ColorTunerWeb.Ctw_UserGroupMembership  ),
            typeof( Dorvotro.ColorTunerWeb.Ctw_Customer             ),
            typeof( Dorvotro.ColorTunerWeb.Ctw_Priv                 ),
            typeof( Dorvotro.ColorTunerWeb.Ctw_ImpliedPriv          ),
            typeof( Dorvotro.ColorTunerWeb.Ctw_UserPriv             ),
            typeof( Dorvotro.ColorTunerWeb.Ctw_Printer              ),
            typeof( Dorvotro.ColorTunerWeb.Ctw_WorkflowType         ),
            typeof( Dorvotro.ColorTunerWeb.Ctw_WorkflowNode         ),
            typeof( Dorvotro.ColorTunerWeb.Ctw_Application          ),
            typeof( Dorvotro.ColorTunerWeb.Ctw_ApplParameter        ),
            typeof( Dorvotro.ColorTunerWeb.Ctw_JobStatusCmd         ),
            typeof( Dorvotro.ColorTunerWeb.Ctw_WorkflowPath         ),
            typeof( Dorvotro.ColorTunerWeb.Ctw_JobSchedule          ),
            typeof( Dorvotro.ColorTunerWeb.Ctw_JobTask              ),
            typeof( Dorvotro.ColorTunerWeb.NJM_Job                  ),
            typeof( Dorvotro.ColorTunerWeb.Ctw_JobTimer             ),
            typeof( Dorvotro.ColorTunerWeb.Ctw_JobFiles             ),
            typeof( Dorvotro.ColorTunerWeb.Ctw_JobFlags             ),
            typeof( Dorvotro.ColorTunerWeb.Ctw_File                 ),
            typeof( Dorvotro.ColorTunerWeb.Ctw_FilePreview          ),
            typeof( Dorvotro.ColorTunerWeb.Ctw_FileAttribType       ),
            typeof( Dorvotro.ColorTunerWeb.Ctw_FileAttribData       ),
            typeof( Dorvotro.ColorTunerWeb.Ctw_FileColorSeparation  ),
            typeof( Dorvotro.ColorTunerWeb.Ctw_Hotfolder            ),
            typeof( Dorvotro.ColorTunerWeb.Ctw_KnownFiles           ),
            typeof( Dorvotro.ColorTunerWeb.Ctw_WorksServer          ),
            typeof( Dorvotro.ColorTunerWeb.Ctw_ActionLog            ),
            typeof( Dorvotro.ColorTunerWeb.Ctw_CustomParameter      ),
            typeof( Dorvotro.Certification.NDLG_CPPrintObjectRealm           ),
            typeof( Dorvotro.Certification.NDLG_CPPrintObject                ),
            typeof( Dorvotro.Certification.NDLG_CPMeasurePatchField          ),
            typeof( Dorvotro.Certification.NDLG_CPMeasurement                ),
            typeof( Dorvotro.Certification.NDLG_CPMeasureInks                ),
            typeof( Dorvotro.Certification.NDLG_CPMeasureValue               ),
        };


        #region Check

        /// <summary>
        /// Run the database structure alter routines in this library
        /// to check if a connected database is structured as expected.
        /// </summary>
        /// <param name="p_allow_db_update">Execute required alter statements so tables become structured as requested.</param>
        /// <param name="p_odbc_connection_string"></param>
        /// <param name="p_db_update_string">Stream statements to p_db_update_string along with other info comments.</param>
        /// <param name="p_error_msg">The message in case of a failed connection.</param>
        public static bool update_lynx_db_tables(bool p_allow_db_update, 
                    string p_odbc_connection_string, out string p_db_update_string, out string p_error_msg)
        {
            // The structure pass compares every type in g_lynx_tables, queues seeds and missing
            // routines, and applies them when p_allow_db_update is true. It also fills the report
            // string and the error message.
            bool result = update_db_tables( p_allow_db_update,
                    p_odbc_connection_string, g_lynx_tables, g_lynx_table_seeding, g_lynx_procedures,
                    out p_db_update_string, out p_error_msg);

            // The bootstrap writes into tables that have triggers, so it runs only when the
            // structure pass left no error message.
            if (result) 
            {
                // p_db_update_string is passed by ref, so the bootstrap appends its lines starting
                // with # to the structure report. p_error_msg is replaced with the bootstrap's own
                // outcome.
                result = bootstrap_lynx_db_tables(p_allow_db_update, 
                    p_odbc_connection_string, ref p_db_update_string, 
                    out p_error_msg);
            }

            return result;
        }

        /// <summary>
        /// Checks the second table list with no seed statements and no routines. The null arguments
        /// make update_db_tables skip both of those steps, and no record bootstrap follows for this
        /// list.
        /// </summary>
        public static bool update_ctw_db_tables(bool p_allow_db_update, 
                    string p_odbc_connection_string, out string p_db_update_string, out string p_error_msg)
        {
            bool result = update_db_tables( p_allow_db_update,
                    p_odbc_connection_string, g_ctw_tables, null, null,
                    out p_db_update_string, out p_error_msg);

            return result;
        }

        /// <summary>
        /// Compares each table type with the database and collects ALTER/CREATE text, seed inserts
        /// and missing routine sources. When p_allow_db_update is true, it executes them in three
        /// phases: table statements with foreign key checks off, then routines, then seeds. Every
        /// phase stops at the first error, and later phases are skipped once an error is set.
        /// p_db_update_string receives a readable script and p_error_msg the first failure; the
        /// return value is true exactly when no message is set. Exceptions are caught and reported
        /// the same way.
        /// </summary>
        public static bool update_db_tables(bool p_allow_db_update, 
                    string p_odbc_connection_string, Type[] p_tables, 
                    Tuple<Type, string[]>[] p_simple_seeding,
                    Tuple<string, string[]>[] p_procedures, 
                    out string p_db_update_string, out string p_error_msg)
        {
            bool result;
            // Declared outside the try block, so that finally can hand the connection back to the
            // pool even after an exception.
            OdbcConnection connection = null;

            // Both outputs start null; a run that finds no table statement leaves the report null.
            p_db_update_string = null;
            p_error_msg = null;

            try
            {
                // These stay null until something is found. C# string concatenation treats null as
                // empty, so += on a null value simply starts the text, and the later null checks
                // tell whether anything was added.
                string table_up_strings=null, seed_strings = null, proc_strings=null;
                // statements holds the table changes that run first. last_statements holds seed
                // inserts, which run after the routines, so any trigger created in this pass also
                // fires for them.
                List<string> statements = new List<string>(), last_statements = new List<string>();
                List<string[]> proc_create_statements = new List<string[]>();
                string rslt_sql = null;
                string table_info;
                string seed_string;
                bool success;
                bool needs_update_flag;

                // A pooled connection that must go back through return_persistent_connection. A
                // null result skips all work below, and the message from this call then decides
                // the return value.
                connection = Odbc_intf.get_persistent_connection(p_odbc_connection_string, 
                                out p_error_msg);

                if (connection != null)
                {
                    // Compare table structures with expecatation and check which records must be created initially.
                    for (int li=0; li<p_tables.Length; ++li)
                    {
                        // Asks Column_manager for the SQL that would bring this table in line.
                        // rslt_sql stays null when nothing is needed, and needs_update_flag
                        // decides whether the table's seed rows are queued.
                        success = Column_manager.update_table(connection, p_tables[li], 
                                    out table_info, out rslt_sql, out needs_update_flag, 
                                    false);
                        if (!(success))
                        {
                            // Setting the message here also blocks the execution block below,
                            // since it requires an empty p_error_msg. Statements queued for
                            // earlier tables are reported but not run.
                            p_error_msg = "Failed to compare table structures.";
                            break;
                        }

                        // A null result means the table already matches, so nothing is added for
                        // it.
                        if (rslt_sql != null)
                        { 
                            // The same text is kept twice: in the list for execution and in the
                            // report, with a CRLF line end.
                            statements.Add(rslt_sql);
                            table_up_strings += rslt_sql + "\r\n";
                        }

                        // Seeds are queued only for tables flagged by update_table, and only when
                        // a seed list was passed.
                        if (needs_update_flag && (p_simple_seeding != null))
                        {
                            for (int ls=0; ls<p_simple_seeding.Length; ++ls)  
                            {
                                // The first seeding entry whose type equals the current table type
                                // is used, and the loop stops there.
                                if (p_simple_seeding[ls].Item1 == p_tables[li])
                                {
                                    // Each seed line becomes its own statement. seed_table only
                                    // builds the matching report text.
                                    last_statements.AddRange(p_simple_seeding[ls].Item2);
                                    seed_string = seed_table(p_simple_seeding[ls].Item2);
                                    if(seed_string != null)
                                    {
                                        seed_strings += seed_string + "\r\n";
                                    }
                                    break;
                                }
                            }
                        }
                    }

                    // Compare procs with expectations and list these that shall be created.
                    if (p_procedures != null) 
                    {
                        String proc_name, head;
                        string[] lines;
                        // Runs even if the table loop broke on an error, so the report can still
                        // list missing routines; nothing is executed in that case.
                        for (int li=0; li<p_procedures.Length; ++li)
                        {
                            proc_name = p_procedures[li].Item1;
                            lines = p_procedures[li].Item2;
                       
                            // Only the first line is inspected: its CREATE PROCEDURE, CREATE
                            // FUNCTION or CREATE TRIGGER prefix picks the SHOW command in
                            // proc_exists. An empty source array would throw here and end the run
                            // in the catch block.
                            head = lines[0];

                            // A failed probe counts as missing. In update mode that leads to a
                            // CREATE attempt, whose error then lands in p_error_msg.
                            if (!proc_exists(connection, proc_name, head))
                            {
                                proc_create_statements.Add(lines);
                                // Report text: the routine's lines joined with CRLF, followed by a
                                // blank line.
                                proc_strings += String.Join("\r\n", lines) + "\r\n\r\n";
                            }
                        }
                    }

                    // The report is assembled only when at least one table needs a statement. If
                    // all tables match, missing routines and seeds are still executed below in
                    // update mode, but they do not appear in p_db_update_string.
                    if (table_up_strings != null)
                    {
                        // Wraps the table statements in the same FOREIGN_KEY_CHECKS off/on pair
                        // that the execution below uses, so the script text mirrors what is
                        // actually run.
                        p_db_update_string = "SET FOREIGN_KEY_CHECKS=0;\r\n"
                                                + table_up_strings 
                                                + "SET FOREIGN_KEY_CHECKS=1;\r\n";
                    
                        // Routines follow the table part and seeds come last, in the same order as
                        // execution.
                        if (!string.IsNullOrEmpty(proc_strings)) 
                        {
                            p_db_update_string += "\r\n" + proc_strings;
                        }

                        if (!string.IsNullOrEmpty(seed_strings)) 
                        {
                            p_db_update_string += "\r\n" + seed_strings;
                        }
                    }

                    // Any updates allowed?
                    if (p_allow_db_update && (string.IsNullOrEmpty(p_error_msg)))
                    {
                        // Knowing what the problem is, transmit update statements.
                        if (statements.Count > 0)
                        {
                            // Foreign key checks are switched off so that tables can be altered in
                            // list order, even when one refers to another that has not been
                            // changed yet.
                            Odbc_intf.db_nonquery_ex(connection, "SET FOREIGN_KEY_CHECKS=0;", 
                                ref p_error_msg);

                            for (int li = 0; li < statements.Count; ++li)
                            {
                                // Stops at the first failure, including a failure of the SET
                                // above, so no later statement runs on top of a failed change.
                                if (!string.IsNullOrEmpty(p_error_msg))
                                {
                                    break;
                                }

                                Odbc_intf.db_nonquery_ex(connection, statements[li],
                                    ref p_error_msg);
                            }

                            // The setting belongs to the connection's session, and this connection
                            // goes back to the pool, so checks are switched back on before
                            // leaving.
                            if (string.IsNullOrEmpty(p_error_msg))
                            {
                                Odbc_intf.db_nonquery_ex(connection, "SET FOREIGN_KEY_CHECKS=1;",
                                    ref p_error_msg);
                            }
                            else
                            {
                                // Drop error message to avoid revelaing constraint notices to client.
                                string err_msg = null;

                                // Checks are restored even after a failure. The separate variable
                                // leaves p_error_msg holding the failed statement's error rather
                                // than the result of this reset.
                                Odbc_intf.db_nonquery_ex(connection, "SET FOREIGN_KEY_CHECKS=1;",
                                    ref err_msg);
                            }
                        }

                        // Procedures.
                        if (proc_create_statements.Count > 0)
                        {
                            // Runs only if the table phase left no error, since the loop checks
                            // p_error_msg before each routine.
                            for (int li = 0; li < proc_create_statements.Count; ++li)
                            {
                                if (!string.IsNullOrEmpty(p_error_msg))
                                {
                                    break;
                                }

                                // The routine's lines are joined into one text and sent as a
                                // single command. The semicolons inside BEGIN...END therefore need
                                // no DELIMITER change, which is a feature of the mysql client
                                // rather than of the server.
                                String stmt = String.Join("\r\n", proc_create_statements[li]);

                                Odbc_intf.db_nonquery_ex(connection, stmt,
                                    ref p_error_msg);
                            }
                        }

                        // Additional data required (e.g. when a new constraint was created).
                        if (last_statements.Count > 0)
                        {
                            // Seed inserts run last and are skipped entirely once any earlier
                            // phase has set p_error_msg.
                            for (int li = 0; li < last_statements.Count; ++li)
                            {
                                if (!string.IsNullOrEmpty(p_error_msg))
                                {
                                    break;
                                }

                                Odbc_intf.db_nonquery_ex(connection, last_statements[li],
                                    ref p_error_msg);
                            }                        
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception ends the run with its message as the only error. Statements
                // already sent to the server stay in effect, because no rollback is issued.
                p_error_msg = ex.Message;
            }
            finally 
            {
                if (connection != null) 
                {
                    // Runs on every path, so the borrowed connection is always returned.
                    Odbc_intf.return_persistent_connection(connection);
                }
            }

            // Success is defined by the message alone: a null or empty p_error_msg means true.
            result = string.IsNullOrEmpty(p_error_msg);
            return result;
        }

        // Call only with knwon (constant) p_table_seed_strings.
        private static string seed_table(string[] p_table_seed_strings)
        {
            // Null means no seed text, and it stays null for a null or empty array.
            string result = null;
            if (p_table_seed_strings != null)
            {
                for (int li=0; li<p_table_seed_strings.Length; ++li)
                {
                    // The separator goes between lines, not after the last one: for lines a and b
                    // the result is a, CRLF, b.
                    if (result != null) 
                    {
                        result += "\r\n";
                    }
                    result += p_table_seed_strings[li];
                }
            }
            return result;
        }

        /// <summary>
        /// Reports whether a routine with this name exists, using SHOW CREATE for the kind named by
        /// the first source line. The body is not compared.
        /// </summary>
        private static bool proc_exists(OdbcConnection p_connection, string p_proc_name, string p_proc_code)
        {
            string cmd = null;

            // Case-insensitive prefix match. A source line starting with anything else, including
            // leading whitespace, leaves cmd null.
            if (p_proc_code.StartsWith("CREATE PROCEDURE", StringComparison.InvariantCultureIgnoreCase)) 
            {
                cmd = "SHOW CREATE PROCEDURE";
            }
            else if (p_proc_code.StartsWith("CREATE FUNCTION", StringComparison.InvariantCultureIgnoreCase))
            {
                cmd = "SHOW CREATE FUNCTION";
            }
            else if (p_proc_code.StartsWith("CREATE TRIGGER", StringComparison.InvariantCultureIgnoreCase))
            {
                cmd = "SHOW CREATE TRIGGER";
            }

            bool result;
            if (string.IsNullOrEmpty(cmd))
            {
                // An unrecognised kind is reported as missing, so update_db_tables queues it for
                // creation.
                result = false;
            }
            else 
            {
                bool ret = false;
                string dbresult = null;

                // The name is appended unquoted to the SHOW command. dbresult receives any error
                // text from the query helper, and using disposes the reader.
                using (OdbcDataReader rdr = Odbc_intf.db_query_ex(p_connection, cmd + " " +  p_proc_name, 
                                                ref dbresult))
                {
                    if (!string.IsNullOrEmpty(dbresult)) 
                    {
                        // assume either network error or syntax error.
                        // Create procedure will also show syntax problems.
                        ret = false;
                    }
                    else if (rdr.HasRows)
                    {
                        // SHOW CREATE returns a row for an existing routine; any row present
                        // counts as existing.
                        ret = true;
                    }

                }

                result = ret;
            }

            return result;
        }

        #endregion
        #region Bootstrap for Lynx

        /// <summary>
        /// Typed record sets for the tables the bootstrap reads and writes, built on the base
        /// context with a null first argument and the caller's connection string. The properties
        /// only get and set their backing fields, and this class assigns none of them itself.
        /// </summary>
        private class Lynx_bootstrap_db_context : Dorvotro_db_context
        {
            private Dorvotro_db_set<NDLG_User> m_users;
            private Dorvotro_db_set<NDLG_LicensePool> m_license_pools;
            private Dorvotro_db_set<NDLG_LicenseFlatrate> m_license_flatrates;
            private Dorvotro_db_set<NDLG_LicenseLog> m_license_logs;
            private Dorvotro_db_set<NDLG_Dealer> m_dealers;
            private Dorvotro_db_set<NDLG_UserGroup> m_user_groups;
            private Dorvotro_db_set<NDLG_UserGroupMembership> m_user_group_memberships;
            private Dorvotro_db_set<NDLG_SystemParameter> m_system_parameters;
            private Dorvotro_db_set<NDLG_CPPrintObjectRealm> m_cp_print_object_realms;
            public Lynx_bootstrap_db_context(string p_odbc_connection_string)
            : base(null, p_odbc_connection_string)
            {
            }
            public Dorvotro_db_set<NDLG_User> Users
            { 
                get  { Dorvotro_db_set<NDLG_User> result = this.m_users;  return result; }
                set { this.m_users = value; } 
            }
            public Dorvotro_db_set<NDLG_LicensePool> LicensePools
            { 
                get  { Dorvotro_db_set<NDLG_LicensePool> result = this.m_license_pools;  return result; }
                set { this.m_license_pools = value; } 
            }
            public Dorvotro_db_set<NDLG_LicenseFlatrate> LicenseFlatrates
            { 
                get  { Dorvotro_db_set<NDLG_LicenseFlatrate> result = this.m_license_flatrates;  return result; }
                set { this.m_license_flatrates = value; } 
            }
            public Dorvotro_db_set<NDLG_LicenseLog> LicenseLogs
            {
                get { Dorvotro_db_set<NDLG_LicenseLog> result = this.m_license_logs; return result; }
                set { this.m_license_logs = value; }
            }
            public Dorvotro_db_set<NDLG_Dealer> Dealers 
            { 
                get  { Dorvotro_db_set<NDLG_Dealer> result = this.m_dealers;  return result; }
                set { this.m_dealers = value; } 
            }
            public Dorvotro_db_set<NDLG_UserGroup> UserGroups
            {
                get { Dorvotro_db_set<NDLG_UserGroup> result = this.m_user_groups; return result; }
                set { this.m_user_groups = value; } 
            }
            public Dorvotro_db_set<NDLG_UserGroupMembership> UserGroupMemberships
            {
                get { Dorvotro_db_set<NDLG_UserGroupMembership> result = this.m_user_group_memberships; return result; }
                set { this.m_user_group_memberships = value; }
            }
            public Dorvotro_db_set<NDLG_SystemParameter> SystemParameters
            {
                get { Dorvotro_db_set<NDLG_SystemParameter> result = this.m_system_parameters; return result; }
                set { this.m_system_parameters = value; }
            }
            public Dorvotro_db_set<NDLG_CPPrintObjectRealm> CPPrintObjectRealms
            {
                get { Dorvotro_db_set<NDLG_CPPrintObjectRealm> result = this.m_cp_print_object_realms; return result; }
                set { this.m_cp_print_object_realms = value; } 
            }
        }

        /// <summary>
        /// Makes sure the fixed starting records of the first table list exist, in dependency
        /// order: the SYSTEM user, bootstrap parameters, the SETUP user, the root administrator,
        /// the root pool with its flatrates and log, the root dealer, the root group and
        /// membership, a second pool with its dealer, a support group, dealer and support users
        /// with memberships, and print-object realm rules. Each step looks up a record, aborts on a
        /// lookup error only in update mode, creates the record when it is missing and updates are
        /// allowed, and keeps its ID for later steps. Without p_allow_db_update nothing is written,
        /// and lines starting with # Need to describe what is missing.
        /// </summary>
        private static bool bootstrap_lynx_db_tables(bool p_allow_db_update, string p_odbc_connection_string, 
                                ref string p_db_update_string, out string p_error_msg) 
        {
            bool result;
            // The context uses its own connection string. The connection borrowed below is only
            // used to read metadata.
            Lynx_bootstrap_db_context ctx = new Lynx_bootstrap_db_context(p_odbc_connection_string);
            NDLG_User NDLG_System=null;
            NDLG_User NDLG_Setup = null;
            NDLG_User NDLG_TALNENIXRoot = null;
            NDLG_UserGroup NDLG_TALNENIXRootGroup = null;
            NDLG_User NDLG_TALNENIX = null;
            NDLG_User NDLG_TALNENIXSupport = null;
            NDLG_Dealer NDLG_TALNENIXRootDealer = null;
            NDLG_Dealer NDLG_TALNENIXRootDealerSelf = null;
            NDLG_LicenseLog NDLG_TALNENIXRootLog = null;
            NDLG_LicensePool NDLG_TALNENIXRootPool = null;
            NDLG_LicenseFlatrate NDLG_TALNENIXRootFlatrate = null;
            NDLG_LicenseFlatrate NDLG_TALNENIXRootTrackings = null;
            NDLG_UserGroupMembership NDLG_TALNENIXRootMembership = null;
            NDLG_UserGroupMembership NDLG_TALNENIXMembership = null;
            NDLG_UserGroupMembership NDLG_TALNENIXSupportMembership = null;
            NDLG_Dealer NDLG_TALNENIXDealer = null;
            NDLG_LicensePool NDLG_TALNENIXPool = null;
            NDLG_UserGroup NDLG_TALNENIXGroup = null;
            NDLG_CPPrintObjectRealm NDLG_CPPrintObjectRealm_omit = null;
            // IDs default to 0, meaning not found or not created. Later records store them as
            // references, and the report-only section tests them.
            int NDLG_TALNENIXRootID = 0;
            int NDLG_TALNENIXRootPoolID = 0;
            int NDLG_TALNENIXRootDealerID = 0;
            int NDLG_TALNENIXRootGroupID = 0;
            int NDLG_TALNENIXPoolID = 0;
            int NDLG_TALNENIXDealerID = 0;
            int NDLG_TALNENIXGroupID = 0;
            int NDLG_CGSID = 0;
            int NDLG_TALNENIXSupportID = 0;
            int NDLG_CreatedUserID = 0;
            OdbcConnection connection;
            string err_msg;
            NDLG_SystemParameter parm;
            string db_name, db_version;
            string rec_id;

            // A connection failure is the only case in which this method returns false before any
            // lookup.
            connection = Odbc_intf.get_persistent_connection(p_odbc_connection_string, out p_error_msg);
            if (!string.IsNullOrEmpty(p_error_msg))
            {
                result = false;
                return result;
            }

            // Need database information for system parameter record.
            db_name = connection.Database;
            // Database name and server version are read before the connection is returned; they
            // become the Database and DBVersion parameters.
            db_version = connection.ServerVersion;
            Odbc_intf.return_persistent_connection(connection);

            // Retrieve 'Anonymous System User' for create_user_id.
            NDLG_System = ctx.Users.find_single("WHERE LoginName = 'SYSTEM'", out err_msg);

            // Lookup errors abort only in update mode. In report mode they are ignored and the
            // record then counts as missing, so the report still covers every step. The same
            // pattern repeats after each lookup below.
            if (!string.IsNullOrEmpty(err_msg) && (p_allow_db_update))
            {
                p_error_msg = err_msg;
                result = false;
                return result;
            }

            // Captured before SYSTEM is created, so it is true only when the database had no
            // SYSTEM user at the start of this call. It decides whether SETUP is created.
            bool need_created_user_instrumentation = NDLG_System == null;

            if ( (NDLG_System == null) && p_allow_db_update)
            {
                NDLG_System = new NDLG_User();

                NDLG_System.m_LoginName = "SYSTEM";
                NDLG_System.m_Password = "NO-INTERACTIVE-LOGIN";
                // SYSTEM has no creator or modifier, because no user exists yet for it to refer
                // to.
                NDLG_System.m_ModifyUserID = null;                
                NDLG_System.m_CreateTime = DateTime.Now;
                NDLG_System.m_CreateUserID = null; 
                // No privilege bits at all.
                NDLG_System.m_UserPrivileges = 0x0;
                NDLG_System.m_DefaultGroupID = null;
                NDLG_System.m_IsDealerID = null;
                NDLG_System.m_CompanyName = "TALNENIX DORVOTRO GmbH";
                NDLG_System.m_Department = "Administration";
                NDLG_System.m_FirstName = "Internal";
                NDLG_System.m_LastName = "System";
                NDLG_System.m_Country = "Germany";
                NDLG_System.m_State = "";
                NDLG_System.m_PostalCode = "D-00000";
                NDLG_System.m_Town = "Sampletown";
                NDLG_System.m_Street = "Sample Street 1";
                NDLG_System.m_eMail = "support@vendor.example";
                NDLG_System.m_FonNumber = "00 00 0000 0000 0";
                NDLG_System.m_FaxNumber = "00 00 0000 0000 99";
                NDLG_System.m_MobileNumber = "";
                NDLG_System.m_Description = "System account used by batch processors.";
                NDLG_System.m_PrefLanguage = "DE";
                NDLG_System.m_RejectLoginMessage = "No interactive login possible for this account.";                

                // Uses the overload without a creator ID; every later insert passes one.
                result = ctx.Users.insert_record(NDLG_System, out p_error_msg);
                
                if (!result)
                {
                    return result;
                }

                p_db_update_string += "# Creates user SYSTEM\r\n";
            }

            // Creator ID for system-owned records; it is 0 in report mode when SYSTEM is absent.
            NDLG_CreatedUserID = NDLG_System == null ? 0 : NDLG_System.m_ID;

            // Check additional bootstrapping entries. (System, DB, UUID, ...)
            parm = ctx.SystemParameters.find_single("WHERE Name = '/SystemBootstrap/Time'", out err_msg);

            if (!string.IsNullOrEmpty(err_msg) && (p_allow_db_update))
            {
                p_error_msg = err_msg;
                result = false;
                return result;
            }

            // Each bootstrap parameter is created only if missing, so values written by an earlier
            // run are never overwritten.
            if ((parm == null) && p_allow_db_update)
            {
                parm = new NDLG_SystemParameter();
                parm.m_Name = "/SystemBootstrap/Time";
                // The quoted separators make '-' and ':' literal regardless of culture, giving a
                // four-digit year, month and day, a space, and a 24-hour time with seconds.
                parm.m_Value = DateTime.Now.ToString("yyyy'-'MM'-'dd' 'HH':'mm':'ss");

                result = ctx.SystemParameters.insert_record(parm, NDLG_CreatedUserID, out p_error_msg);
                if (!result)
                {
                    return result;
                }

                // Only the time parameter adds a report line; the other parameters are created
                // without one.
                p_db_update_string += "# Created initial TSystemParameter records\r\n";
            }

            parm = ctx.SystemParameters.find_single("WHERE Name = '/SystemBootstrap/User'", out err_msg);

            if (!string.IsNullOrEmpty(err_msg) && (p_allow_db_update))
            {
                p_error_msg = err_msg;
                result = false;
                return result;
            }

            if ((parm == null) && p_allow_db_update)
            {
                parm = new NDLG_SystemParameter();
                parm.m_Name = "/SystemBootstrap/User";
                // Name of the operating system account that runs this process.
                parm.m_Value = System.Environment.UserName;

                result = ctx.SystemParameters.insert_record(parm, NDLG_CreatedUserID, out p_error_msg);

                if (!result)
                {
                    return result;
                }
            }

            parm = ctx.SystemParameters.find_single("WHERE Name = '/SystemBootstrap/UUID'", out err_msg);

            if (!string.IsNullOrEmpty(err_msg) && (p_allow_db_update))
            {
                p_error_msg = err_msg;
                result = false;
                return result;
            }

            if ((parm == null) && p_allow_db_update)
            {
                parm = new NDLG_SystemParameter();
                parm.m_Name = "/SystemBootstrap/UUID";
                // Hyphenated 36-character form of a new random GUID, fixed at the first bootstrap.
                parm.m_Value = System.Guid.NewGuid().ToString();

                result = ctx.SystemParameters.insert_record(parm, NDLG_CreatedUserID, out p_error_msg);

                if (!result)
                {
                    return result;
                }
            }

            parm = ctx.SystemParameters.find_single("WHERE Name = '/SystemBootstrap/Database'", out err_msg);

            if (!string.IsNullOrEmpty(err_msg) && (p_allow_db_update))
            {
                p_error_msg = err_msg;
                result = false;
                return result;
            }

            if ((parm == null) && p_allow_db_update)
            {
                parm = new NDLG_SystemParameter();
                parm.m_Name = "/SystemBootstrap/Database";
                // Database name read from the connection at the start of this method.
                parm.m_Value = db_name;

                result = ctx.SystemParameters.insert_record(parm, NDLG_CreatedUserID, out p_error_msg);

                if (!result)
                {
                    return result;
                }
            }

            parm = ctx.SystemParameters.find_single("WHERE Name = '/SystemBootstrap/DBVersion'", out err_msg);

            if (!string.IsNullOrEmpty(err_msg) && (p_allow_db_update))
            {
                p_error_msg = err_msg;
                result = false;
                return result;
            }

            if ((parm == null) && p_allow_db_update)
            {
                parm = new NDLG_SystemParameter();
                parm.m_Name = "/SystemBootstrap/DBVersion";
                // Server version string read from the same connection.
                parm.m_Value = db_version;

                result = ctx.SystemParameters.insert_record(parm, NDLG_CreatedUserID, out p_error_msg);

                if (!result)
                {
                    return result;
                }
            }

            parm = ctx.SystemParameters.find_single("WHERE Name = '/SystemBootstrap/DLG_SQL_VERSION'", out err_msg);

            if (!string.IsNullOrEmpty(err_msg) && (p_allow_db_update))
            {
                p_error_msg = err_msg;
                result = false;
                return result;
            }

            if ((parm == null) && p_allow_db_update)
            {
                parm = new NDLG_SystemParameter();
                parm.m_Name = "/SystemBootstrap/DLG_SQL_VERSION";
                parm.m_Value = "Database bootstrapped programmatically via ODBC and C#.";

                result = ctx.SystemParameters.insert_record(parm, NDLG_CreatedUserID, out p_error_msg);

                if (!result)
                {
                    return result;
                }
            }

            NDLG_Setup = ctx.Users.find_single("WHERE LoginName = 'SETUP'", out err_msg);

            if (!string.IsNullOrEmpty(err_msg) && (p_allow_db_update))
            {
                p_error_msg = err_msg;
                result = false;
                return result;
            }

            // SETUP is created only together with a new SYSTEM user. If SYSTEM already existed, a
            // missing SETUP stays missing, and the report section has no line for it.
            if ( (NDLG_Setup == null) && p_allow_db_update && need_created_user_instrumentation)
            {
                NDLG_Setup = new NDLG_User();

                NDLG_Setup.m_LoginName = "SETUP";
                NDLG_Setup.m_Password = "NO-INTERACTIVE-LOGIN";
                NDLG_Setup.m_UserPrivileges = 0x0;
                NDLG_Setup.m_DefaultGroupID = null;
                NDLG_Setup.m_IsDealerID = null;
                NDLG_Setup.m_CompanyName = "TALNENIX DORVOTRO GmbH";
                NDLG_Setup.m_Department = "Administration";
                NDLG_Setup.m_FirstName = "Setup";
                NDLG_Setup.m_LastName = "System";
                NDLG_Setup.m_Country = "Germany";
                NDLG_Setup.m_State = "";
                NDLG_Setup.m_PostalCode = "D-00000";
                NDLG_Setup.m_Town = "Sampletown";
                NDLG_Setup.m_Street = "Sample Street 1";
                NDLG_Setup.m_eMail = "support@vendor.example";
                NDLG_Setup.m_FonNumber = "00 00 0000 0000 0";
                NDLG_Setup.m_FaxNumber = "00 00 0000 0000 99";
                NDLG_Setup.m_MobileNumber = "";
                NDLG_Setup.m_Description = "Account used for system updates.";
                NDLG_Setup.m_PrefLanguage = "DE";
                NDLG_Setup.m_RejectLoginMessage = "No interactive login possible for this account.";                

                // Created with SYSTEM's ID as creator.
                result = ctx.Users.insert_record(NDLG_Setup, NDLG_CreatedUserID, out p_error_msg);
                
                if (!result)
                {
                    return result;
                }

                p_db_update_string += "# Created user SETUP\r\n";
            }

            // Root administrator, found by login name; its ID is the creator of most records that
            // follow.
            NDLG_TALNENIXRoot = ctx.Users.find_single("WHERE LoginName = 'CGSROOT'", out err_msg);

            if (!string.IsNullOrEmpty(err_msg) && (p_allow_db_update))
            {
                p_error_msg = err_msg;
                result = false;
                return result;
            }

            if ( (NDLG_TALNENIXRoot == null) && p_allow_db_update)
            {
                NDLG_TALNENIXRoot = new NDLG_User();

                NDLG_TALNENIXRoot.m_LoginName = "CGSROOT";
                NDLG_TALNENIXRoot.m_Password = "<root-password>";
                // Applying ~ to zero sets every bit, giving this account every Db_user_privileges
                // flag.
                NDLG_TALNENIXRoot.m_UserPrivileges = ~(Db_user_privileges)0;
                NDLG_TALNENIXRoot.m_DefaultGroupID = null;
                NDLG_TALNENIXRoot.m_IsDealerID = null;
                NDLG_TALNENIXRoot.m_CompanyName = "TALNENIX DORVOTRO GmbH";
                NDLG_TALNENIXRoot.m_Department = "Administration";
                NDLG_TALNENIXRoot.m_FirstName = "Anonymous";
                NDLG_TALNENIXRoot.m_LastName = "System Administrator";
                NDLG_TALNENIXRoot.m_Country = "Germany";
                NDLG_TALNENIXRoot.m_State = "";
                NDLG_TALNENIXRoot.m_PostalCode = "D-00000";
                NDLG_TALNENIXRoot.m_Town = "Sampletown";
                NDLG_TALNENIXRoot.m_Street = "Sample Street 1";
                NDLG_TALNENIXRoot.m_eMail = "support@vendor.example";
                NDLG_TALNENIXRoot.m_FonNumber = "00 00 0000 0000 0";
                NDLG_TALNENIXRoot.m_FaxNumber = "00 00 0000 0000 99";
                NDLG_TALNENIXRoot.m_MobileNumber = "";
                NDLG_TALNENIXRoot.m_Description = "Initial System Administrator and root Device Link License Manager.";
                NDLG_TALNENIXRoot.m_PrefLanguage = "DE";

                result = ctx.Users.insert_record(NDLG_TALNENIXRoot, NDLG_CreatedUserID, out p_error_msg);
                if (!result)
                {
                    return result;
                }

                p_db_update_string += "# Created user CGSROOT\r\n";

            }

            // 0 in report mode when the root user is absent; in update mode the user exists at
            // this point.
            NDLG_TALNENIXRootID = NDLG_TALNENIXRoot == null ? 0 : NDLG_TALNENIXRoot.m_ID;

            // The root pool is found by the fixed ID 1, not by a name.
            NDLG_TALNENIXRootPool = ctx.LicensePools.find_id(1, out err_msg);

            if (!string.IsNullOrEmpty(err_msg) && (p_allow_db_update))
            {
                p_error_msg = err_msg;
                result = false;
                return result;
            }

            if ( (NDLG_TALNENIXRootPool == null) && p_allow_db_update)
            {
                NDLG_TALNENIXRootPool = new NDLG_LicensePool();

                // One billion of each kind for the root pool.
                NDLG_TALNENIXRootPool.m_ClicksFree = 1000000000;
                NDLG_TALNENIXRootPool.m_FlatratesFree = 1000000000;
                NDLG_TALNENIXRootPool.m_TrackingsFree = 1000000000;
                NDLG_TALNENIXRootPool.m_Description = "License pool for root Device Link License Manager.";
                NDLG_TALNENIXRootPool.m_Signature = "";

                result = ctx.LicensePools.insert_record(NDLG_TALNENIXRootPool, NDLG_TALNENIXRootID, out p_error_msg);
                if (!result)
                {
                    return result;
                }

                p_db_update_string += "# Created root license pool\r\n";
            }

            NDLG_TALNENIXRootPoolID = NDLG_TALNENIXRootPool == null ? 0 : NDLG_TALNENIXRootPool.m_ID;

            // Flatrate 1 stands for the whole block. When it is missing, both flatrate rows and
            // the license log are created together; when it exists, none of them is checked.
            NDLG_TALNENIXRootFlatrate = ctx.LicenseFlatrates.find_id(1, out err_msg);

            if (!string.IsNullOrEmpty(err_msg) && (p_allow_db_update))
            {
                p_error_msg = err_msg;
                result = false;
                return result;
            }

            if ( (NDLG_TALNENIXRootFlatrate == null) && p_allow_db_update)
            {
                NDLG_TALNENIXRootFlatrate = new NDLG_LicenseFlatrate();

                NDLG_TALNENIXRootFlatrate.m_LicensePoolID = NDLG_TALNENIXRootPoolID;
                // Grants the pool's full flatrate count, taken from the pool object just found or
                // created.
                NDLG_TALNENIXRootFlatrate.m_FlatrateAmount = NDLG_TALNENIXRootPool.m_FlatratesFree;
                NDLG_TALNENIXRootFlatrate.m_FlatrateStartTime = DateTime.Now;
                // Valid for 365 × 20 = 7300 days from now.
                NDLG_TALNENIXRootFlatrate.m_FlatrateEndTime = DateTime.Now + TimeSpan.FromDays(365.0 * 20);
                NDLG_TALNENIXRootFlatrate.m_AssignedToUserID = NDLG_TALNENIXRootID;

                result = ctx.LicenseFlatrates.insert_record(NDLG_TALNENIXRootFlatrate, NDLG_TALNENIXRootID, out p_error_msg);
                if (!result)
                {
                    return result;
                }

                p_db_update_string += "# Created root flatrate\r\n";

                // A second row carries only the tracking amount; no dates or assignee are set on
                // it here.
                NDLG_TALNENIXRootTrackings = new NDLG_LicenseFlatrate();

                NDLG_TALNENIXRootTrackings.m_LicensePoolID = NDLG_TALNENIXRootPoolID;
                NDLG_TALNENIXRootTrackings.m_TrackingAmount = NDLG_TALNENIXRootPool.m_TrackingsFree;

                result = ctx.LicenseFlatrates.insert_record(NDLG_TALNENIXRootTrackings, NDLG_TALNENIXRootID, out p_error_msg);
                if (!result)
                {
                    return result;
                }

                // The log records the move from zero to the pool's amounts. The Old* counts are 0,
                // and the amounts are the pool's values cast to int, so 1000000000 each for a new
                // pool.
                NDLG_TALNENIXRootLog = new NDLG_LicenseLog();

                NDLG_TALNENIXRootLog.m_LicensePoolID = NDLG_TALNENIXRootPoolID;
                NDLG_TALNENIXRootLog.m_OldTrackingsFree = 0;
                NDLG_TALNENIXRootLog.m_OldClicksFree = 0;
                NDLG_TALNENIXRootLog.m_OldFlatratesFree = 0;
                NDLG_TALNENIXRootLog.m_OldFlatrateEndTime = DateTime.Now;
                NDLG_TALNENIXRootLog.m_TrackingAmount = (int)NDLG_TALNENIXRootPool.m_TrackingsFree;
                NDLG_TALNENIXRootLog.m_ClickAmount = (int)NDLG_TALNENIXRootPool.m_ClicksFree;
                NDLG_TALNENIXRootLog.m_FlatratesAmount = (int)NDLG_TALNENIXRootPool.m_FlatratesFree;
                NDLG_TALNENIXRootLog.m_NewFlatrateEndTime = NDLG_TALNENIXRootFlatrate.m_FlatrateEndTime;
                NDLG_TALNENIXRootLog.m_FlatratesAssignedToUserID = NDLG_TALNENIXRootFlatrate.m_AssignedToUserID;
                NDLG_TALNENIXRootLog.m_FlatratesAssignedEndTime = NDLG_TALNENIXRootFlatrate.m_FlatrateEndTime;
                NDLG_TALNENIXRootLog.m_FlatratesAssignedAndInUse = 1;
                NDLG_TALNENIXRootLog.m_DeviceLinkLogID = null;
                NDLG_TALNENIXRootLog.m_Description = "Initial License pool for root Device Link License Manager.";

                result = ctx.LicenseLogs.insert_record(NDLG_TALNENIXRootLog, NDLG_TALNENIXRootID, out p_error_msg);
                if (!result)
                {
                    return result;
                }
            }

            // The root dealer is found by the fixed ID 2, while the branch below checks ID 1 for
            // the internal record.
            NDLG_TALNENIXRootDealer = ctx.Dealers.find_id(2, out err_msg);

            if (!string.IsNullOrEmpty(err_msg) && (p_allow_db_update))
            {
                p_error_msg = err_msg;
                result = false;
                return result;
            }

            if ( (NDLG_TALNENIXRootDealer == null) && p_allow_db_update)
            {
                // The internal record is created first with IsValid false, so it is inserted
                // before the root dealer. TDealer_bi gives it ParentDealerID 1.
                if (ctx.Dealers.find_id(1, out err_msg) == null) 
                {
                    NDLG_TALNENIXRootDealerSelf = new NDLG_Dealer();

                    NDLG_TALNENIXRootDealerSelf.m_IsValid = false;
                    NDLG_TALNENIXRootDealerSelf.m_CompanyName = "If you see this in user interface, something is wrong.";
                    NDLG_TALNENIXRootDealerSelf.m_Description = "Internal root dealer record. The one and only self-referencing TDealer record.";

                    result = ctx.Dealers.insert_record(NDLG_TALNENIXRootDealerSelf, NDLG_CreatedUserID, out p_error_msg);
                    if (!result)
                    {
                        return result;
                    }
                }

                NDLG_TALNENIXRootDealer = new NDLG_Dealer();

                NDLG_TALNENIXRootDealer.m_IsValid = true;
                NDLG_TALNENIXRootDealer.m_CompanyName = "TALNENIX DORVOTRO GmbH";
                NDLG_TALNENIXRootDealer.m_Department = "License management";
                NDLG_TALNENIXRootDealer.m_FirstName = "Master";
                NDLG_TALNENIXRootDealer.m_LastName = "Device link dealer";
                NDLG_TALNENIXRootDealer.m_Country = "Germany";
                NDLG_TALNENIXRootDealer.m_State = "";
                NDLG_TALNENIXRootDealer.m_PostalCode = "D-00000";
                NDLG_TALNENIXRootDealer.m_Town = "Sampletown";
                NDLG_TALNENIXRootDealer.m_Street = "Sample Street 1";
                NDLG_TALNENIXRootDealer.m_eMail = "support@vendor.example";
                NDLG_TALNENIXRootDealer.m_FonNumber = "00 00 0000 0000 0";
                NDLG_TALNENIXRootDealer.m_FaxNumber = "00 00 0000 0000 99";
                NDLG_TALNENIXRootDealer.m_MobileNumber = "";
                NDLG_TALNENIXRootDealer.m_Description = "This is the root device link dealer.";
                NDLG_TALNENIXRootDealer.m_PrefLanguage = "DE";
                // Links the root dealer to the root pool by the pool's ID.
                NDLG_TALNENIXRootDealer.m_LicensePoolID = NDLG_TALNENIXRootPoolID;

                // Created by the root user.
                result = ctx.Dealers.insert_record(NDLG_TALNENIXRootDealer, NDLG_TALNENIXRootID, out p_error_msg);
                if (!result)
                {
                    return result;
                }

                p_db_update_string += "# Created root Dealer\r\n";
            }

            NDLG_TALNENIXRootDealerID = NDLG_TALNENIXRootDealer == null ? 0 : NDLG_TALNENIXRootDealer.m_ID;

            // Sets the root user's dealer link whenever it differs, including on existing users,
            // and writes the change with the root user as modifier.
            if (p_allow_db_update && (NDLG_TALNENIXRootDealerID != 0) && (NDLG_TALNENIXRoot.m_IsDealerID != NDLG_TALNENIXRootDealerID))
            {
                NDLG_TALNENIXRoot.m_IsDealerID = NDLG_TALNENIXRootDealerID;
                
                result = ctx.Users.update_record(NDLG_TALNENIXRoot, NDLG_TALNENIXRootID, out p_error_msg);
                if (!result)
                {
                    return result;
                }
            }

            // Groups are found by InternalName, not by ID.
            NDLG_TALNENIXRootGroup = ctx.UserGroups.find_single("WHERE InternalName = 'CGSROOT'", out err_msg);

            if (!string.IsNullOrEmpty(err_msg) && (p_allow_db_update))
            {
                p_error_msg = err_msg;
                result = false;
                return result;
            }

            if ( (NDLG_TALNENIXRootGroup == null) && p_allow_db_update)
            {
                NDLG_TALNENIXRootGroup = new NDLG_UserGroup();

                NDLG_TALNENIXRootGroup.m_InternalName = "CGSROOT";
                NDLG_TALNENIXRootGroup.m_IsValid = true;
                // The group is a customer group of the root dealer and copies that dealer's
                // contact fields. This assumes the root dealer object was found or created above.
                NDLG_TALNENIXRootGroup.m_CustomersOfDealerID = NDLG_TALNENIXRootDealerID;
                NDLG_TALNENIXRootGroup.m_LicensePoolID = null;
                NDLG_TALNENIXRootGroup.m_CompanyName = NDLG_TALNENIXRootDealer.m_CompanyName;
                NDLG_TALNENIXRootGroup.m_Department = NDLG_TALNENIXRootDealer.m_Department;
                NDLG_TALNENIXRootGroup.m_FirstName = NDLG_TALNENIXRootDealer.m_FirstName;
                NDLG_TALNENIXRootGroup.m_LastName = NDLG_TALNENIXRootDealer.m_LastName;
                NDLG_TALNENIXRootGroup.m_Country = NDLG_TALNENIXRootDealer.m_Country;
                NDLG_TALNENIXRootGroup.m_State = NDLG_TALNENIXRootDealer.m_State;
                NDLG_TALNENIXRootGroup.m_PostalCode = NDLG_TALNENIXRootDealer.m_PostalCode;
                NDLG_TALNENIXRootGroup.m_Town = NDLG_TALNENIXRootDealer.m_Town;
                NDLG_TALNENIXRootGroup.m_Street = NDLG_TALNENIXRootDealer.m_Street;
                NDLG_TALNENIXRootGroup.m_eMail = NDLG_TALNENIXRootDealer.m_eMail;
                NDLG_TALNENIXRootGroup.m_FonNumber = NDLG_TALNENIXRootDealer.m_FonNumber;
                NDLG_TALNENIXRootGroup.m_FaxNumber = NDLG_TALNENIXRootDealer.m_FaxNumber;
                NDLG_TALNENIXRootGroup.m_MobileNumber = NDLG_TALNENIXRootDealer.m_MobileNumber;
                NDLG_TALNENIXRootGroup.m_PrefLanguage = NDLG_TALNENIXRootDealer.m_PrefLanguage;
                NDLG_TALNENIXRootGroup.m_Description = "User group for TALNENIX license management accounts.";

                result = ctx.UserGroups.insert_record(NDLG_TALNENIXRootGroup, NDLG_TALNENIXRootID, out p_error_msg);
                if (!result)
                {
                    return result;
                }

                p_db_update_string += "# Created root UserGroup\r\n";
            }

            NDLG_TALNENIXRootGroupID = NDLG_TALNENIXRootGroup == null ? 0 : NDLG_TALNENIXRootGroup.m_ID;

            // Same check as for the dealer link, this time for the root user's default group.
            if (p_allow_db_update && (NDLG_TALNENIXRootGroupID != 0) && (NDLG_TALNENIXRoot.m_DefaultGroupID != NDLG_TALNENIXRootGroupID))
            {
                NDLG_TALNENIXRoot.m_DefaultGroupID = NDLG_TALNENIXRootGroupID;

                result = ctx.Users.update_record(NDLG_TALNENIXRoot, NDLG_TALNENIXRootID, out p_error_msg);
                if (!result)
                {
                    return result;
                }
            }

            // The filter is built from two integer IDs. In report mode they may be 0, and then it
            // finds nothing.
            NDLG_TALNENIXRootMembership = ctx.UserGroupMemberships.find_single(
                                        "WHERE UserID = " + NDLG_TALNENIXRootID.ToString() 
                                        + " AND UserGroupID = " + NDLG_TALNENIXRootGroupID.ToString(), 
                                        out err_msg);

            if (!string.IsNullOrEmpty(err_msg) && (p_allow_db_update))
            {
                p_error_msg = err_msg;
                result = false;
                return result;
            }

            if ( (NDLG_TALNENIXRootMembership == null) && p_allow_db_update)
            {
                NDLG_TALNENIXRootMembership = new NDLG_UserGroupMembership();

                NDLG_TALNENIXRootMembership.m_UserID = NDLG_TALNENIXRootID;
                NDLG_TALNENIXRootMembership.m_UserGroupID = NDLG_TALNENIXRootGroupID;

                result = ctx.UserGroupMemberships.insert_record(NDLG_TALNENIXRootMembership, NDLG_TALNENIXRootID, out p_error_msg);
                if (!result)
                {
                    return result;
                }
            }

            // Second pool, fixed ID 2, with small starting counts: 6 clicks, 1 flatrate and 2
            // trackings.
            NDLG_TALNENIXPool = ctx.LicensePools.find_id(2, out err_msg);

            if (!string.IsNullOrEmpty(err_msg) && (p_allow_db_update))
            {
                p_error_msg = err_msg;
                result = false;
                return result;
            }

            if ( (NDLG_TALNENIXPool == null) && p_allow_db_update)
            {
                NDLG_TALNENIXPool = new NDLG_LicensePool();

                NDLG_TALNENIXPool.m_ClicksFree = 6;
                NDLG_TALNENIXPool.m_FlatratesFree = 1;
                NDLG_TALNENIXPool.m_TrackingsFree = 2;
                NDLG_TALNENIXPool.m_Description = "Donated licenses for installing and testing.";
                NDLG_TALNENIXPool.m_Signature = "";

                result = ctx.LicensePools.insert_record(NDLG_TALNENIXPool, NDLG_TALNENIXRootID, out p_error_msg);
                if (!result)
                {
                    return result;
                }


                p_db_update_string += "# Created talnenix license pool\r\n";
            }

            NDLG_TALNENIXPoolID = NDLG_TALNENIXPool == null ? 0 : NDLG_TALNENIXPool.m_ID;

            // This dealer is found by its pool link rather than by an ID, so it is whichever
            // dealer uses the second pool.
            NDLG_TALNENIXDealer = ctx.Dealers.find_single("WHERE LicensePoolID = " + NDLG_TALNENIXPoolID.ToString(), out err_msg);

            if (!string.IsNullOrEmpty(err_msg) && (p_allow_db_update))
            {
                p_error_msg = err_msg;
                result = false;
                return result;
            }

            if ( (NDLG_TALNENIXDealer == null) && p_allow_db_update)
            {
                NDLG_TALNENIXDealer = new NDLG_Dealer();

                NDLG_TALNENIXDealer.m_IsValid = true;
                NDLG_TALNENIXDealer.m_CompanyName = "TALNENIX DORVOTRO GmbH";
                NDLG_TALNENIXDealer.m_Department = "Sales force";
                NDLG_TALNENIXDealer.m_FirstName = "Anonymous";
                NDLG_TALNENIXDealer.m_LastName = "TALNENIX device link dealer";
                NDLG_TALNENIXDealer.m_Country = "Germany";
                NDLG_TALNENIXDealer.m_State = "";
                NDLG_TALNENIXDealer.m_PostalCode = "D-00000";
                NDLG_TALNENIXDealer.m_Town = "Sampletown";
                NDLG_TALNENIXDealer.m_Street = "Sample Street 1";
                NDLG_TALNENIXDealer.m_eMail = "support@vendor.example";
                NDLG_TALNENIXDealer.m_FonNumber = "00 00 0000 0000 0";
                NDLG_TALNENIXDealer.m_FaxNumber = "00 00 0000 0000 99";
                NDLG_TALNENIXDealer.m_MobileNumber = "";
                NDLG_TALNENIXDealer.m_Description = "This is a regular TALNENIX device link dealer.";
                NDLG_TALNENIXDealer.m_PrefLanguage = "DE";
                NDLG_TALNENIXDealer.m_LicensePoolID = NDLG_TALNENIXPoolID;

                result = ctx.Dealers.insert_record(NDLG_TALNENIXDealer, NDLG_TALNENIXRootID, out p_error_msg);
                if (!result)
                {
                    return result;
                }

                p_db_update_string += "# Created talnenix Dealer\r\n";
            }

            NDLG_TALNENIXDealerID = NDLG_TALNENIXDealer == null ? 0 : NDLG_TALNENIXDealer.m_ID;

            // The support group, found by InternalName like the root group.
            NDLG_TALNENIXGroup = ctx.UserGroups.find_single("WHERE InternalName = 'CGSSUPPORT'", out err_msg);

            if (!string.IsNullOrEmpty(err_msg) && (p_allow_db_update))
            {
                p_error_msg = err_msg;
                result = false;
                return result;
            }

            if ( (NDLG_TALNENIXGroup == null) && p_allow_db_update)
            {
                NDLG_TALNENIXGroup = new NDLG_UserGroup();

                NDLG_TALNENIXGroup.m_InternalName = "CGSSUPPORT";
                NDLG_TALNENIXGroup.m_IsValid = true;
                // The support group is a customer of the root dealer, not of the second dealer.
                NDLG_TALNENIXGroup.m_CustomersOfDealerID = NDLG_TALNENIXRootDealerID;
                NDLG_TALNENIXGroup.m_LicensePoolID = null;
                NDLG_TALNENIXGroup.m_CompanyName = NDLG_TALNENIXRootDealer.m_CompanyName;
                NDLG_TALNENIXGroup.m_Department = "Support";
                NDLG_TALNENIXGroup.m_FirstName = "Anonymous";
                NDLG_TALNENIXGroup.m_LastName = "TALNENIX Support";
                NDLG_TALNENIXGroup.m_Country = NDLG_TALNENIXRootDealer.m_Country;
                NDLG_TALNENIXGroup.m_State = NDLG_TALNENIXRootDealer.m_State;
                NDLG_TALNENIXGroup.m_PostalCode = NDLG_TALNENIXRootDealer.m_PostalCode;
                NDLG_TALNENIXGroup.m_Town = NDLG_TALNENIXRootDealer.m_Town;
                NDLG_TALNENIXGroup.m_Street = NDLG_TALNENIXRootDealer.m_Street;
                NDLG_TALNENIXGroup.m_eMail = NDLG_TALNENIXRootDealer.m_eMail;
                NDLG_TALNENIXGroup.m_FonNumber = NDLG_TALNENIXRootDealer.m_FonNumber;
                NDLG_TALNENIXGroup.m_FaxNumber = NDLG_TALNENIXRootDealer.m_FaxNumber;
                NDLG_TALNENIXGroup.m_MobileNumber = NDLG_TALNENIXRootDealer.m_MobileNumber;
                NDLG_TALNENIXGroup.m_PrefLanguage = NDLG_TALNENIXRootDealer.m_PrefLanguage;
                NDLG_TALNENIXGroup.m_Description = "Group for TALNENIX employees: developer, support, trainer, ...";

                result = ctx.UserGroups.insert_record(NDLG_TALNENIXGroup, NDLG_TALNENIXRootID, out p_error_msg);
                if (!result)
                {
                    return result;
                }

                p_db_update_string += "# Created talnenix UserGroup\r\n";
            }

            NDLG_TALNENIXGroupID = NDLG_TALNENIXGroup == null ? 0 : NDLG_TALNENIXGroup.m_ID;

            NDLG_TALNENIX = ctx.Users.find_single("WHERE LoginName = 'TALNENIX'", out err_msg);

            if (!string.IsNullOrEmpty(err_msg) && (p_allow_db_update))
            {
                p_error_msg = err_msg;
                result = false;
                return result;
            }

            if ( (NDLG_TALNENIX == null) && p_allow_db_update)
            {
                NDLG_TALNENIX = new NDLG_User();

                NDLG_TALNENIX.m_LoginName = "TALNENIX";
                NDLG_TALNENIX.m_Password = "<default-password>";
                // The dealer account gets dealer and user roles plus customer, company, license
                // history and company link rights, a subset of the full mask given to the root
                // user.
                NDLG_TALNENIX.m_UserPrivileges = Db_user_privileges.k_role_dealer
                                | Db_user_privileges.k_role_user
                                | Db_user_privileges.k_select_group
                                | Db_user_privileges.k_change_password
                                | Db_user_privileges.k_change_contact
                                | Db_user_privileges.k_receive_registration_requests
                                | Db_user_privileges.k_call_certification
                                | Db_user_privileges.k_customer_create
                                | Db_user_privileges.k_customer_delete
                                | Db_user_privileges.k_customer_contact
                                | Db_user_privileges.k_customer_options
                                | Db_user_privileges.k_customer_accounts
                                | Db_user_privileges.k_customer_licenses
                                | Db_user_privileges.k_change_company_contact
                                | Db_user_privileges.k_change_company_style
                                | Db_user_privileges.k_license_history
                                
                                | Db_user_privileges.k_member_of_any_group
                                | Db_user_privileges.k_manage_company_links
                                | Db_user_privileges.k_company_link_edit_get
                                | Db_user_privileges.k_company_link_edit_put
                                | Db_user_privileges.k_company_link_delete
                                | Db_user_privileges.k_company_link_utilize
                                ;
                // Default group and dealer come from the two steps above, so those steps must run
                // first.
                NDLG_TALNENIX.m_DefaultGroupID = NDLG_TALNENIXGroupID;
                NDLG_TALNENIX.m_IsDealerID = NDLG_TALNENIXDealerID;
                NDLG_TALNENIX.m_CompanyName = "TALNENIX DORVOTRO GmbH";
                NDLG_TALNENIX.m_Department = "Sales force";
                NDLG_TALNENIX.m_FirstName = "Anonymous";
                NDLG_TALNENIX.m_LastName = "Device Link License Dealer";
                NDLG_TALNENIX.m_Country = "Germany";
                NDLG_TALNENIX.m_State = "";
                NDLG_TALNENIX.m_PostalCode = "D-00000";
                NDLG_TALNENIX.m_Town = "Sampletown";
                NDLG_TALNENIX.m_Street = "Sample Street 1";
                NDLG_TALNENIX.m_eMail = "support@vendor.example";
                NDLG_TALNENIX.m_FonNumber = "00 00 0000 0000 0";
                NDLG_TALNENIX.m_FaxNumber = "00 00 0000 0000 99";
                NDLG_TALNENIX.m_MobileNumber = "";
                NDLG_TALNENIX.m_Description = "TALNENIX dealer account to manage TALNENIX direct customers.";
                NDLG_TALNENIX.m_PrefLanguage = "DE";

                // Created with SYSTEM's ID as creator.
                result = ctx.Users.insert_record(NDLG_TALNENIX, NDLG_CreatedUserID, out p_error_msg);
                if (!result)
                {
                    return result;
                }

                p_db_update_string += "# Created user TALNENIX\r\n";
            }

            NDLG_CGSID = NDLG_TALNENIX == null ? 0 : NDLG_TALNENIX.m_ID;

            NDLG_TALNENIXMembership = ctx.UserGroupMemberships.find_single(
                                        "WHERE UserID = " + NDLG_CGSID.ToString() 
                                        + " AND UserGroupID = " + NDLG_TALNENIXGroupID.ToString(), 
                                        out err_msg);

            if (!string.IsNullOrEmpty(err_msg) && (p_allow_db_update))
            {
                p_error_msg = err_msg;
                result = false;
                return result;
            }

            if ( (NDLG_TALNENIXMembership == null) && p_allow_db_update)
            {
                NDLG_TALNENIXMembership = new NDLG_UserGroupMembership();

                NDLG_TALNENIXMembership.m_UserID = NDLG_CGSID;
                NDLG_TALNENIXMembership.m_UserGroupID = NDLG_TALNENIXGroupID;

                // The dealer user itself is the creator of its membership.
                result = ctx.UserGroupMemberships.insert_record(NDLG_TALNENIXMembership, NDLG_CGSID, out p_error_msg);
                if (!result)
                {
                    return result;
                }
            }

            NDLG_TALNENIXSupport = ctx.Users.find_single("WHERE LoginName = 'CGSSUPPORT'", out err_msg);

            if (!string.IsNullOrEmpty(err_msg) && (p_allow_db_update))
            {
                p_error_msg = err_msg;
                result = false;
                return result;
            }

            if ( (NDLG_TALNENIXSupport == null) && p_allow_db_update)
            {
                NDLG_TALNENIXSupport = new NDLG_User();

                NDLG_TALNENIXSupport.m_LoginName = "CGSSUPPORT";
                NDLG_TALNENIXSupport.m_Password = "<default-password>";
                // Support account: the user role with group selection and changes to its own
                // password and contact only.
                NDLG_TALNENIXSupport.m_UserPrivileges = Db_user_privileges.k_role_user 
                                | Db_user_privileges.k_select_group
                                | Db_user_privileges.k_change_password
                                | Db_user_privileges.k_change_contact
                                ;
                NDLG_TALNENIXSupport.m_DefaultGroupID = NDLG_TALNENIXGroupID;
                NDLG_TALNENIXSupport.m_CompanyName = "TALNENIX DORVOTRO GmbH";
                NDLG_TALNENIXSupport.m_FirstName = "Anonymous";
                NDLG_TALNENIXSupport.m_LastName = "Device link support";
                NDLG_TALNENIXSupport.m_Country = "Germany";
                NDLG_TALNENIXSupport.m_State = "";
                NDLG_TALNENIXSupport.m_PostalCode = "D-00000";
                NDLG_TALNENIXSupport.m_Town = "Sampletown";
                NDLG_TALNENIXSupport.m_Street = "Sample Street 1";
                NDLG_TALNENIXSupport.m_eMail = "support@vendor.example";
                NDLG_TALNENIXSupport.m_FonNumber = "00 00 0000 0000 0";
                NDLG_TALNENIXSupport.m_FaxNumber = "00 00 0000 0000 99";
                NDLG_TALNENIXSupport.m_MobileNumber = "";
                NDLG_TALNENIXSupport.m_Description = "TALNENIX support account.";
                NDLG_TALNENIXSupport.m_PrefLanguage = "DE";

                // Created by the dealer user.
                result = ctx.Users.insert_record(NDLG_TALNENIXSupport, NDLG_CGSID, out p_error_msg);
                if (!result)
                {
                    return result;
                }

                p_db_update_string += "# Created user CGSSUPPORT\r\n";
            }

            NDLG_TALNENIXSupportID = NDLG_TALNENIXSupport == null ? 0 : NDLG_TALNENIXSupport.m_ID;

            NDLG_TALNENIXSupportMembership = ctx.UserGroupMemberships.find_single(
                                        "WHERE UserID = " + NDLG_TALNENIXSupportID.ToString() 
                                        + " AND UserGroupID = " + NDLG_TALNENIXGroupID.ToString(), 
                                        out err_msg);

            if (!string.IsNullOrEmpty(err_msg) && (p_allow_db_update))
            {
                p_error_msg = err_msg;
                result = false;
                return result;
            }

            if ( (NDLG_TALNENIXSupportMembership == null) && p_allow_db_update)
            {
                NDLG_TALNENIXSupportMembership = new NDLG_UserGroupMembership();

                NDLG_TALNENIXSupportMembership.m_UserID = NDLG_TALNENIXSupportID;
                NDLG_TALNENIXSupportMembership.m_UserGroupID = NDLG_TALNENIXGroupID;

                result = ctx.UserGroupMemberships.insert_record(NDLG_TALNENIXSupportMembership, NDLG_CGSID, out p_error_msg);
                if (!result)
                {
                    return result;
                }
            }

            // The realm rules are checked only through the omit row. When it exists, the other
            // three rule rows are not looked up.
            NDLG_CPPrintObjectRealm_omit = ctx.CPPrintObjectRealms.find_single(
                                        "WHERE Kind = 'Rule' AND Name = 'omit'", 
                                        out err_msg);

            if (!string.IsNullOrEmpty(err_msg) && (p_allow_db_update))
            {
                p_error_msg = err_msg;
                result = false;
                return result;
            }

            if ( (NDLG_CPPrintObjectRealm_omit == null) && p_allow_db_update)
            {
                NDLG_CPPrintObjectRealm_omit = new NDLG_CPPrintObjectRealm();

                NDLG_CPPrintObjectRealm_omit.m_Kind = Db_kind.k_Rule;
                NDLG_CPPrintObjectRealm_omit.m_Name = "omit";
                // Global, so TCPPrintObjectRealm_bi and the print-object triggers see a realm that
                // is not tied to an owner.
                NDLG_CPPrintObjectRealm_omit.m_IsGlobal = true;

                result = ctx.CPPrintObjectRealms.insert_record(NDLG_CPPrintObjectRealm_omit, NDLG_CreatedUserID, out p_error_msg);
                if (!result)
                {
                    return result;
                }

                // The same object is inserted three more times, with only Name changed between
                // inserts.
                NDLG_CPPrintObjectRealm_omit.m_Name = "customlist";
                ctx.CPPrintObjectRealms.insert_record(NDLG_CPPrintObjectRealm_omit, NDLG_CreatedUserID, out rec_id);
                NDLG_CPPrintObjectRealm_omit.m_Name = "inherit";
                ctx.CPPrintObjectRealms.insert_record(NDLG_CPPrintObjectRealm_omit, NDLG_CreatedUserID, out rec_id);
                NDLG_CPPrintObjectRealm_omit.m_Name = "default";
                ctx.CPPrintObjectRealms.insert_record(NDLG_CPPrintObjectRealm_omit, NDLG_CreatedUserID, out rec_id);
            }

            // Report mode: a 0 ID or a null object means the record was not found, since nothing
            // is created in this mode.
            if (!p_allow_db_update)
            {
                if (NDLG_CreatedUserID == 0)
                {
                    p_db_update_string += "# Need to create user SYSTEM\r\n";
                }

                // parm holds the parameter looked up last, DLG_SQL_VERSION, so this line reflects
                // only that parameter.
                if (parm == null)
                {
                    p_db_update_string += "# Need to create initial TSystemParameter records\r\n";
                }

                if (NDLG_TALNENIXRootID == 0)
                {
                    p_db_update_string += "# Need to create user CGSROOT\r\n";
                }

                if (NDLG_TALNENIXRootPoolID == 0)
                {
                    p_db_update_string += "# Need to create root license pool\r\n";
                }

                // The flatrate has no ID variable, so the object itself is tested.
                if (NDLG_TALNENIXRootFlatrate == null)
                {
                    p_db_update_string += "# Need to create root flatrate\r\n";
                }

                if (NDLG_TALNENIXRootDealerID == 0)
                {
                    p_db_update_string += "# Need to create root Dealer\r\n";
                }

                if (NDLG_TALNENIXRootGroupID == 0)
                {
                    p_db_update_string += "# Need to create root UserGroup\r\n";
                }

                if (NDLG_TALNENIXPoolID == 0)
                {
                    p_db_update_string += "# Need to create talnenix license pool\r\n";
                }

                if (NDLG_TALNENIXDealerID == 0)
                {
                    p_db_update_string += "# Need to create talnenix Dealer\r\n";
                }

                if (NDLG_TALNENIXGroupID == 0)
                {
                    p_db_update_string += "# Need to create talnenix UserGroup\r\n";
                }

                if (NDLG_CGSID == 0)
                {
                    p_db_update_string += "# Need to create user TALNENIX\r\n";
                }

                if (NDLG_TALNENIXSupportID == 0)
                {
                    p_db_update_string += "# Need to create user CGSSUPPORT\r\n";
                }

                if (NDLG_CPPrintObjectRealm_omit == null)
                {
                    p_db_update_string += "# Need to seed TCPPrintObjectRealm\r\n";
                }
            }

            if (p_allow_db_update)
            {
                // In update mode every lookup error has already returned, so this hands back the
                // last lookup's message, which is empty.
                p_error_msg = err_msg;
            }
            else 
            {
                // Lookup errors in report mode are dropped, so a database with missing tables
                // still yields a report.
                p_error_msg = null;
            }

            // Reaching this line means success, because every failure in update mode returned
            // earlier.
            result = true;

            return result;
        }

        #endregion
    }

}
