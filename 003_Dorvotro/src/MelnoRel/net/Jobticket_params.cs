/*
 * Builds, once per process, static tables that describe job-ticket parameters and the value types
 * those parameters may hold. The static constructor fills five Jobticket_param arrays, wraps them
 * in g_all_job_ticket_params with an integer kind and a postfix string each, and then fills
 * g_predefined_param_types, where each Parameter_type joins a type name to an array of
 * Parameter_attr rows. Lists and types are linked only by text: every non-null third constructor
 * argument in the five lists equals the m_name of some Parameter_type. The class holds data alone
 * and has no lookup or validation logic of its own.
 */
namespace MelnoRel.net
{
    /// <summary>
    /// Serves as a container. Every field is public and static, and each is assigned exactly once,
    /// by the static constructor. Arrays are reference types, so every reader in the process sees
    /// the same array objects, and writing into an element anywhere changes what all other readers
    /// see. Descriptions and labels throughout use three forms: plain text in English or German,
    /// tagged text such as '{ENU:...}{DEU:...}', and empty tags such as '{ENU:}'. Tags come both as
    /// three-letter codes (ENU, DEU, JPN, ITA, FRA, ESP) and as two-letter codes (EN, DE), so a
    /// parser has to accept both.
    /// </summary>
    public class Jobticket_params
    {
        /// <summary>
        /// The main parameter list, registered in g_all_job_ticket_params under m_kind 3 with the
        /// postfix that ends in 'WORKFLOW::'. Each entry's third argument is either null or a type
        /// name found in g_predefined_param_types, such as 'BOOLEAN' or 'CT60:PROOF_COPIES'.
        /// Entries with a null third argument have no type attributes to consult. The array is not
        /// in strict name order, so searches over it have to be linear or build their own index. As
        /// an example of the link, main_action's second argument 'DIRECTPROOF' reappears as the
        /// kind -24 value of 'HFM:T_MAIN_ACTION', whose other values name script files ending in
        /// '.PL'.
        /// </summary>
        public static Jobticket_param[] g_job_ticket_params;
        /// <summary>
        /// The calibration group, registered under m_kind 3 with the postfix that ends in
        /// 'CALIBRATOR::'. It has two entries, queue_id and wait_for_idle_timeout_minutes, and both
        /// use 'HFM:' type names defined in g_predefined_param_types. The array is held by
        /// reference in g_all_job_ticket_params, so changing an element here changes that index as
        /// well.
        /// </summary>
        public static Jobticket_param[] g_calib_job_ticket_params;
        /// <summary>
        /// The job-creator group, registered under m_kind 3 with the postfix that ends in
        /// 'JOBCREATOR::'. Of its two entries only job_workflow_type names a type.
        /// process_instruction_files_only passes null as both its second and its third argument, so
        /// no type row constrains its value.
        /// </summary>
        public static Jobticket_param[] g_creator_job_ticket_params;
        /// <summary>
        /// System-wide settings. This is the only list registered with m_kind -1, and it has an
        /// empty postfix. The other lists mostly end their entries with 10000f, but these entries
        /// end with distinct floats in bands of hundreds: 100 to 101, 200 to 202, 300 to 305, 400
        /// to 404, 500 and 600. The array is not ordered by those numbers: 403f comes first and
        /// 400f eighth. Code that wants that sequence has to sort.
        /// </summary>
        public static Jobticket_param[] g_predefined_system_param_names;
        /// <summary>
        /// Mail settings at workflow level, registered under m_kind 3 with an empty postfix. This
        /// list and the system list are therefore the two groups without a postfix. Five of the six
        /// entries end with 10000f. mail_smtp_server ends with 306f, the number right after the 300
        /// to 305 used by the SYSTEM_* mail entries in g_predefined_system_param_names.
        /// </summary>
        public static Jobticket_param[] g_predefined_workflow_param_names;
        /// <summary>
        /// Index over all five lists, in this order: system, workflow mail, main, calibration, job
        /// creator. Each Param_info stores the same array reference as the matching static field,
        /// not a copy, so element changes show through both. If one of those fields is later
        /// assigned a new array, the Param_info keeps pointing at the old one, and the two views
        /// drift apart.
        /// </summary>
        public static Jobticket_params.Param_info[] g_all_job_ticket_params;
        /// <summary>
        /// Type catalogue consulted by name. Names are free-form strings, some prefixed with
        /// 'HFM:', 'CT60:' or 'DDS:' and some containing spaces and operators. 'INTEGER', 'INTEGER
        /// &gt;= 0' and 'INTEGER &gt; 0' are three distinct types, so a lookup must compare the
        /// full text exactly, spaces included. Several types fill their choices from kind-12 SQL
        /// rows that select two columns: a composed value and a display text. For example, the
        /// certification print-object query builds values of the form exact,'name','supplier' with
        /// QUOTE, alongside the fixed choices 'auto,jobname' and 'auto,customer'. Those queries
        /// rely on CONCAT, CONCAT_WS and QUOTE being available in the database dialect.
        /// </summary>
        public static Jobticket_params.Parameter_type[] g_predefined_param_types;

        /// <summary>
        /// Instances carry no state, since all data lives in static fields. Constructing one still
        /// runs the static constructor first if it has not yet run, so creating an instance is one
        /// way to force the tables to be built.
        /// </summary>
        public Jobticket_params()
        {
        }

        /// <summary>
        /// Runs at most once, before the first instance is created or any static member is
        /// referenced, as C# guarantees for a type with an explicit static constructor. The order
        /// of the assignments matters. g_all_job_ticket_params reads the five list fields, so it
        /// must come after them, or its Param_info entries would capture null. If any call here
        /// throws, the runtime raises TypeInitializationException, and every later use of this type
        /// in the application domain throws again. New entries must therefore be built from
        /// arguments that cannot fail.
        /// </summary>
        static Jobticket_params()
        {
            // Long second arguments, such as those of parse_psin_singlepages, print_proof and
            // reco_out, are slash-separated option strings. Each is stored as one opaque text, and
            // nothing in this file splits them. print_extra_info_select has '2183'; read as a sum
            // of the values its type lists, that is 2048 + 128 + 4 + 2 + 1. Those values are
            // labelled name of document, resolution in default units, dimensions in default units,
            // color space and type of document. The PMW_*_RENAMING_RULE_n blocks run n from 0 to 9
            // while their descriptions count from 1 to 10, so PMW_OUTPUT_RENAMING_RULE_0 reads
            // 'Umbenennungsregel 1'.
            g_job_ticket_params = new Jobticket_param[]
            {
                new Jobticket_param("cp_certification_print_object", null, "HFM:T_CP_CERTIFICATION_PRINT_OBJECT", "{ENU:DORVOTRO Certified Proof print target}{DEU:DORVOTRO Certified Proof Druckobjekt}", 1, 2, 10000f),
                new Jobticket_param("CT60_AUTOCALIB_DENSITY_STANDARD_NAME", null, null, "Name of density standard to use", 2, 2, 0f),
                new Jobticket_param("CT60_AUTOCALIB_DRY_AIR_SECONDS", "0", "INTEGER >= 0", "Air drying duration in seconds", 2, 2, 0f),
                new Jobticket_param("CT60_AUTOCALIB_DRY_FAN_POSITION", "0", "INTEGER", "Drying Fan Position Code", 2, 2, 0f),
                new Jobticket_param("CT60_AUTOCALIB_DRY_FAN_POWER_PERCENT", "0", "INTEGER >= 0", "Fan drying power in percent", 2, 2, 0f),
                new Jobticket_param("CT60_AUTOCALIB_DRY_FAN_SECONDS", "0", "INTEGER >= 0", "Fan drying duration in seconds", 2, 2, 0f),
                new Jobticket_param("CT60_AUTOCALIB_DRY_FAN_SECONDS_MAX", "0", "INTEGER >= 0", "Fan drying max. duration in seconds", 2, 2, 0f),
                new Jobticket_param("CT60_AUTOCALIB_MAX_DELTAE_AVG", "0.8", "FLOAT >= 0", "Akzeptables durchschnitts-dE bei automatischer Kalibrierung", 2, 2, 0f),
                new Jobticket_param("CT60_AUTOCALIB_MAX_DELTAE_MAX", "5.0", "FLOAT >= 0", "Akzeptables maximum-dE bei automatischer Kalibrierung", 2, 2, 0f),
                new Jobticket_param("CT60_AUTOCALIB_MAX_ITERATIONS", "4", "INTEGER > 0", "Maximale Anzahl Iterationen bei Automatischer Kalibrierung", 2, 2, 0f),
                new Jobticket_param("CT60_AUTOCALIB_MEASURE_REVERSE_DIRECTION", "0", "BOOLEAN", "Measure in reverse direction", 2, 2, 0f),
                new Jobticket_param("CT60_AUTOCALIB_TESTCHART_EXTRA_ROWSPACING", "0", "BOOLEAN", "Extra spacing between testchart rows (for foils)", 2, 2, 0f),
                new Jobticket_param("CT60_AUTOCALIB_USE_EXPRESS_CALIBRATION", "0", "BOOLEAN", "Vor Kalibrierung Linearisierung der Expresskalibrierung verwenden", 0, 1, 0f),
                new Jobticket_param("CT60_AUTOCALIB_USE_LINEARISATION", "0", "BOOLEAN", "Vor Kalibrierung Linearisierung durchführen", 0, 1, 0f),
                new Jobticket_param("CT60_AUTOCALIB_USE_UVCUT_FILTER", "0", "BOOLEAN", "Use UV-cut Filter", 2, 2, 0f),
                new Jobticket_param("CT60_AUTOCALIB_USE_XRGA_STANDARD", "0", "BOOLEAN", "Use XRGA standard", 2, 2, 0f),
                new Jobticket_param("CT60_CERTIFY_CUSTOM_LOGOPATH", null, null, "Pathname of custom logo on certification label", 2, 2, 0f),
                new Jobticket_param("CT60_CERTIFY_JOB", "0", "BOOLEAN", "{ENU:CT60_CERTIFY_JOB}", 3, 3, 10000f),
                new Jobticket_param("CT60_CERTIFY_SPOTCOLORS", "0", "BOOLEAN", "CT60_CERTIFY_SPOTCOLORS", 3, 3, 0f),
                new Jobticket_param("CT60_CERTIFY_STATUS_MINIMUM", "MISS", "CT60:PROOF_CERTIFICATION_STATUS", "Minimum Proof Certifiction Level", 0, 1, 0f),
                new Jobticket_param("CT60_COLOR_DE_FORMULA", null, "CT60:COLOR_DE_FORMULA", "{DE:Farbabstands-Formel}{EN:Color Distance Formula}", 1, 2, 0f),
                new Jobticket_param("CT60_FINAL_ERROR_FOLDER", null, null, "Ausgabeverzeichnis bei Fehler", 0, 1, 0f),
                new Jobticket_param("CT60_FINAL_SUCCESS_FOLDER", null, null, "Ausgabeverzeichnis bei Erfolg", 0, 1, 0f),
                new Jobticket_param("CT60_GENERATE_SOFTPROOF", "0", "BOOLEAN", "{ENU:CT60_GENERATE_SOFTPROOF}", 3, 3, 10000f),
                new Jobticket_param("CT60_PRINTER_DEVICE", null, "CT60:PRINTER_DEVICE", "{ENU:CT60_PRINTER_DEVICE}", 3, 3, 10000f),
                new Jobticket_param("CT60_PRINT_STOP_REQUEST", null, null, "Comma separated list of codes why to stop printing", 1, 2, 0f),
                new Jobticket_param("CT60_PROOF_COPIES", "1", "CT60:PROOF_COPIES", "{ENU:CT60_PROOF_COPIES}", 3, 3, 10000f),
                new Jobticket_param("CT60_PROOF_DOC_ORIENT_MODE", "0", "CT60:PROOF_DOC_ORIENT_MODE", "{ENU:CT60_PROOF_DOC_ORIENT_MODE}", 3, 3, 10000f),
                new Jobticket_param("CT60_PROOF_DOC_SCALE_MODE", "shrink_to_paper", "CT60:PROOF_DOC_SCALE_MODE", "{ENU:CT60_PROOF_DOC_SCALE_MODE}", 3, 3, 10000f),
                new Jobticket_param("CT60_PROOF_DOC_SCALE_X", "1", "CT60:PROOF_DOC_SCALE_FACTOR", "{ENU:CT60_PROOF_DOC_SCALE_X}", 3, 3, 10000f),
                new Jobticket_param("CT60_PROOF_DOC_SCALE_Y", null, "CT60:PROOF_DOC_SCALE_FACTOR_OPTIONAL", "{ENU:CT60_PROOF_DOC_SCALE_Y}", 3, 3, 10000f),
                new Jobticket_param("CT60_PROOF_FILTER_HCROP", "0", "CT60:PROOF_FILTER_PERCENT", "{ENU:CT60_PROOF_FILTER_HCROP}", 3, 3, 10000f),
                new Jobticket_param("CT60_PROOF_FILTER_NOISE_C", "0", "CT60:PROOF_FILTER_PERCENT", "{ENU:CT60_PROOF_FILTER_NOISE_C}", 3, 3, 10000f),
                new Jobticket_param("CT60_PROOF_FILTER_NOISE_K", "0", "CT60:PROOF_FILTER_PERCENT", "{ENU:CT60_PROOF_FILTER_NOISE_K}", 3, 3, 10000f),
                new Jobticket_param("CT60_PROOF_FILTER_NOISE_M", "0", "CT60:PROOF_FILTER_PERCENT", "{ENU:CT60_PROOF_FILTER_NOISE_M}", 3, 3, 10000f),
                new Jobticket_param("CT60_PROOF_FILTER_NOISE_S", "0", "CT60:PROOF_FILTER_PERCENT", "{ENU:CT60_PROOF_FILTER_NOISE_S}", 3, 3, 10000f),
                new Jobticket_param("CT60_PROOF_FILTER_NOISE_Y", "0", "CT60:PROOF_FILTER_PERCENT", "{ENU:CT60_PROOF_FILTER_NOISE_Y}", 3, 3, 10000f),
                new Jobticket_param("CT60_PROOF_LAYOUT_CENTER", "center_none", "CT60:PROOF_LAYOUT_CENTER", "{ENU:CT60_PROOF_LAYOUT_CENTER}", 3, 3, 10000f),
                new Jobticket_param("CT60_PROOF_LAYOUT_INVERT", "0", "BOOLEAN", "{ENU:CT60_PROOF_LAYOUT_INVERT}", 3, 3, 10000f),
                new Jobticket_param("CT60_PROOF_LAYOUT_MIRROR", "0", "BOOLEAN", "{ENU:CT60_PROOF_LAYOUT_MIRROR}", 3, 3, 10000f),
                new Jobticket_param("CT60_PROOF_LAYOUT_TWOSIDED", "0", "BOOLEAN", "{ENU:CT60_PROOF_LAYOUT_TWOSIDED}", 3, 3, 10000f),
                new Jobticket_param("CT60_PROOF_LAYOUT_TWOSIDED_OFS_X_EVEN", "0", "HFM:T_CT60_PROOF_LAYOUT_TWOSIDED_OFS_X_EVEN", "{ENU:CT60_PROOF_LAYOUT_TWOSIDED_OFS_X_EVEN}", 3, 3, 10000f),
                new Jobticket_param("CT60_PROOF_LAYOUT_TWOSIDED_OFS_X_ODD", "0", "HFM:T_CT60_PROOF_LAYOUT_TWOSIDED_OFS_X_ODD", "{ENU:CT60_PROOF_LAYOUT_TWOSIDED_OFS_X_ODD}", 3, 3, 10000f),
                new Jobticket_param("CT60_PROOF_LAYOUT_TWOSIDED_OFS_Y_EVEN", "0", "HFM:T_CT60_PROOF_LAYOUT_TWOSIDED_OFS_Y_EVEN", "{ENU:CT60_PROOF_LAYOUT_TWOSIDED_OFS_Y_EVEN}", 3, 3, 10000f),
                new Jobticket_param("CT60_PROOF_LAYOUT_TWOSIDED_OFS_Y_ODD", "0", "HFM:T_CT60_PROOF_LAYOUT_TWOSIDED_OFS_Y_ODD", "{ENU:CT60_PROOF_LAYOUT_TWOSIDED_OFS_Y_ODD}", 3, 3, 10000f),
                new Jobticket_param("CT60_PROOF_MANUAL_START", "0", "BOOLEAN", "{ENU:CT60_PROOF_MANUAL_START}", 3, 3, 10000f),
                new Jobticket_param("CT60_PROOF_MODIFY_COLOR", null, null, "How to change job separations for proof.", 2, 2, 0f),
                new Jobticket_param("CT60_PROOF_SEPSELECT", "ALL", "CT60:PROOF_SEPSELECT", "{ENU:CT60_PROOF_SEPSELECT}", 3, 3, 10000f),
                new Jobticket_param("CT60_PROOF_SEQNUM", "0", "INTEGER", "{DEU:Proof Sequenz-Nummer}{ENU:Proof sequence number}", 2, 3, 0f),
                new Jobticket_param("CT60_PROOF_TITLE", null, "CT60:PROOF_TITLE", "{ENU:CT60_PROOF_TITLE}", 3, 3, 10000f),
                new Jobticket_param("CTW_FINAL_OUTPUT_FOLDER", null, null, "{ENU:Folder receiving job processing log in case of errors.}", 2, 2, 0f),
                new Jobticket_param("CTW_PROTOCOL_ERROR_FOLDER", null, null, "{ENU:Folder receiving file output results.}", 2, 2, 0f),
                new Jobticket_param("CTW_PROTOCOL_SUCCESS_FOLDER", null, null, "{ENU:Folder receiving job processing log in case of success.}", 2, 2, 0f),
                new Jobticket_param("karat_dir_structure", null, "HFM:T_KARAT_DIR_STRUCTURE", "{DEU:Karat-Ausgabeverzeichnisse}{ENU:Karat directory structure}{JPN:Karat ディレクトリ構造}", 1, 1, 10000f),
                new Jobticket_param("mail_on_events", "error,warning", null, "csv of internal events that trigger email notification.", 2, 2, 0f),
                new Jobticket_param("mail_recipient", null, "INET_EMAIL_LIST", "{ENU:Mail recipient}{DEU:Mail-Empfänger}", 3, 3, 10000f),
                new Jobticket_param("main_action", "DIRECTPROOF", "HFM:T_MAIN_ACTION", "{ENU:Output format}", 3, 3, 10000f),
                new Jobticket_param("dorvotro_scatter_bleed", null, "HFM:T_DORVOTRO_SCATTER_BLEED", "{JPN:カラーバーを追加}{ENU:Include color bar}{DEU:Farbkeil einfügen}", 2, 2, 10000f),
                new Jobticket_param("parse_psin_singlepages", "/PAGESIZE=(0,0,210,297)/PSFLAGS=537264269/MOREPSFLAGS=2048/STRICT=(VALUE=0)/PARSE_MM_RES=12", "DDS:T_PS_INPUT", "{DEU:PS/PDF/DCS-Eingabe-Parameter}{ENU:PS/PDF/DCS input parameters}{JPN:PS/PDF/DCS 入力パラメータ}", 1, 1, 10000f),
                new Jobticket_param("PMW_ERROR_RENAMING_RULE_0", null, null, "Error Renaming Rule 1", 0, 1, 0f),
                new Jobticket_param("PMW_ERROR_RENAMING_RULE_1", null, null, "Error Renaming Rule 2", 0, 1, 0f),
                new Jobticket_param("PMW_ERROR_RENAMING_RULE_2", null, null, "Error Renaming Rule 3", 0, 1, 0f),
                new Jobticket_param("PMW_ERROR_RENAMING_RULE_3", null, null, "Error Renaming Rule 4", 0, 1, 0f),
                new Jobticket_param("PMW_ERROR_RENAMING_RULE_4", null, null, "Error Renaming Rule 5", 0, 1, 0f),
                new Jobticket_param("PMW_ERROR_RENAMING_RULE_5", null, null, "Error Renaming Rule 6", 0, 1, 0f),
                new Jobticket_param("PMW_ERROR_RENAMING_RULE_6", null, null, "Error Renaming Rule 7", 0, 1, 0f),
                new Jobticket_param("PMW_ERROR_RENAMING_RULE_7", null, null, "Error Renaming Rule 8", 0, 1, 0f),
                new Jobticket_param("PMW_ERROR_RENAMING_RULE_8", null, null, "Error Renaming Rule 9", 0, 1, 0f),
                new Jobticket_param("PMW_ERROR_RENAMING_RULE_9", null, null, "Error Renaming Rule 10", 0, 1, 0f),
                new Jobticket_param("PMW_FINAL_RENAMING_RULE_0", null, null, "Final Renaming Rule 1", 0, 1, 0f),
                new Jobticket_param("PMW_FINAL_RENAMING_RULE_1", null, null, "Final Renaming Rule 2", 0, 1, 0f),
                new Jobticket_param("PMW_FINAL_RENAMING_RULE_2", null, null, "Final Renaming Rule 3", 0, 1, 0f),
                new Jobticket_param("PMW_FINAL_RENAMING_RULE_3", null, null, "Final Renaming Rule 4", 0, 1, 0f),
                new Jobticket_param("PMW_FINAL_RENAMING_RULE_4", null, null, "Final Renaming Rule 5", 0, 1, 0f),
                new Jobticket_param("PMW_FINAL_RENAMING_RULE_5", null, null, "Final Renaming Rule 6", 0, 1, 0f),
                new Jobticket_param("PMW_FINAL_RENAMING_RULE_6", null, null, "Final Renaming Rule 7", 0, 1, 0f),
                new Jobticket_param("PMW_FINAL_RENAMING_RULE_7", null, null, "Final Renaming Rule 8", 0, 1, 0f),
                new Jobticket_param("PMW_FINAL_RENAMING_RULE_8", null, null, "Final Renaming Rule 9", 0, 1, 0f),
                new Jobticket_param("PMW_FINAL_RENAMING_RULE_9", null, null, "Final Renaming Rule 10", 0, 1, 0f),
                new Jobticket_param("PMW_IMPLICIT_INKCHECK_ENABLED", null, null, "Enable implicit inkcheck calculation after file ouput", 0, 1, 0f),
                new Jobticket_param("PMW_IMPLICIT_INKCHECK_REPORT_FOLDER", null, null, "Target folder receiving implicit inkcheck report files", 0, 1, 0f),
                new Jobticket_param("PMW_OUTPUT_RENAMING_RULE_0", null, null, "Umbenennungsregel 1", 0, 1, 0f),
                new Jobticket_param("PMW_OUTPUT_RENAMING_RULE_1", null, null, "Umbenennungsregel 2", 0, 1, 0f),
                new Jobticket_param("PMW_OUTPUT_RENAMING_RULE_2", null, null, "Umbenennungsregel 3", 0, 1, 0f),
                new Jobticket_param("PMW_OUTPUT_RENAMING_RULE_3", null, null, "Umbenennungsregel 4", 0, 1, 0f),
                new Jobticket_param("PMW_OUTPUT_RENAMING_RULE_4", null, null, "Umbenennungsregel 5", 0, 1, 0f),
                new Jobticket_param("PMW_OUTPUT_RENAMING_RULE_5", null, null, "Umbenennungsregel 6", 0, 1, 0f),
                new Jobticket_param("PMW_OUTPUT_RENAMING_RULE_6", null, null, "Umbenennungsregel 7", 0, 1, 0f),
                new Jobticket_param("PMW_OUTPUT_RENAMING_RULE_7", null, null, "Umbenennungsregel 8", 0, 1, 0f),
                new Jobticket_param("PMW_OUTPUT_RENAMING_RULE_8", null, null, "Umbenennungsregel 9", 0, 1, 0f),
                new Jobticket_param("PMW_OUTPUT_RENAMING_RULE_9", null, null, "Umbenennungsregel 10", 0, 1, 0f),
                new Jobticket_param("PMW_SUCCESS_RENAMING_RULE_0", null, null, "Success Renaming Rule 1", 0, 1, 0f),
                new Jobticket_param("PMW_SUCCESS_RENAMING_RULE_1", null, null, "Success Renaming Rule 2", 0, 1, 0f),
                new Jobticket_param("PMW_SUCCESS_RENAMING_RULE_2", null, null, "Success Renaming Rule 3", 0, 1, 0f),
                new Jobticket_param("PMW_SUCCESS_RENAMING_RULE_3", null, null, "Success Renaming Rule 4", 0, 1, 0f),
                new Jobticket_param("PMW_SUCCESS_RENAMING_RULE_4", null, null, "Success Renaming Rule 5", 0, 1, 0f),
                new Jobticket_param("PMW_SUCCESS_RENAMING_RULE_5", null, null, "Success Renaming Rule 6", 0, 1, 0f),
                new Jobticket_param("PMW_SUCCESS_RENAMING_RULE_6", null, null, "Success Renaming Rule 7", 0, 1, 0f),
                new Jobticket_param("PMW_SUCCESS_RENAMING_RULE_7", null, null, "Success Renaming Rule 8", 0, 1, 0f),
                new Jobticket_param("PMW_SUCCESS_RENAMING_RULE_8", null, null, "Success Renaming Rule 9", 0, 1, 0f),
                new Jobticket_param("PMW_SUCCESS_RENAMING_RULE_9", null, null, "Success Renaming Rule 10", 0, 1, 0f),
                new Jobticket_param("print_cost_file", null, "HFM:T_PRINT_COST_FILE", "{JPN:コスト情報ログファイル}{ENU:Printing costs log file}{DEU:Druckkosten-Protokolldatei}", 2, 2, 10000f),
                new Jobticket_param("print_cost_format", "0", "HFM:T_PRINT_COST_FORMAT", "{JPN:コスト情報}{ENU:Printing costs information}{DEU:Druckkosten-Informationen}", 2, 2, 10000f),
                new Jobticket_param("print_distancebetweenimages", "0.000000", "HFM:T_PRINT_DISTANCEBETWEENIMAGES", "{JPN:複数ページ出力のページ間隔 (mm)}{ENU:Distance between multiple documents (in mm)}{DEU:Abstand zwischen mehreren Dokumenten (in mm)}", 2, 2, 10000f),
                new Jobticket_param("print_endless_size", "500.000000", "HFM:T_PRINT_ENDLESS_SIZE", "{JPN:タイリング/スキャッタプルーフの場合の長尺出力時の最大出力長の指定 (mm)}{ENU:Maximum usage of endless paper for tiling/scatter proofing (in mm)}{DEU:Maximale Ausnutzung von Endlospapier bei Kachel-/Sammeldruck (in mm)}", 1, 1, 10000f),
                new Jobticket_param("print_extra_info_select", "2183", "HFM:T_PRINT_EXTRA_INFO_SELECT", "{JPN:追加情報のプリント}{ENU:Additional information for each document}{DEU:Zusatzinformationen drucken für jedes Dokument}", 2, 2, 10000f),
                new Jobticket_param("print_extra_info_text", null, "HFM:T_PRINT_EXTRA_INFO_TEXT", "{JPN:ドキュメントごとの追加テキスト}{ENU:Additional text for each document}{DEU:Zusatztext für jedes Dokument}", 2, 2, 10000f),
                new Jobticket_param("print_extra_options", "2", "HFM:T_PRINT_EXTRA_OPTIONS", "{JPN:用紙サイズを超えるドキュメントの処理}{ENU:Options: Oversized jobs, aligning jobs}{DEU:Optionen: Zu große Dokumente,  Ausrichtung}", 2, 2, 10000f),
                new Jobticket_param("print_imageborderwidth", "0.000000", "HFM:T_PRINT_IMAGEBORDERWIDTH", "{JPN:ドキュメント枠の幅 (mm)}{ENU:Width of border around documents (in mm)}{DEU:Breite des Rahmens um Dokumente (in mm)}", 2, 2, 10000f),
                new Jobticket_param("print_needspaceusedpercent", "100.000000", "HFM:T_PRINT_NEEDSPACEUSEDPERCENT", "{JPN:用紙サイズに対するデータの割合(%)}{ENU:Required paper usage (in %)}{DEU:Erforderliche Papierausnutzung (in %)}", 2, 2, 10000f),
                new Jobticket_param("print_pagesize_max", null, "HFM:T_PRINT_PAGESIZE_MAX", "{JPN:印刷可能エリア (mm)}{ENU:Size of printable area (in mm)}{DEU:Größe des bedruckbaren Bereiches (in mm)}", 2, 2, 10000f),
                new Jobticket_param("print_proof", "/DEV=\"EPSON Stylus Pro 7600\"/PRINTER=EPSON/TYPE=STYLUS_PRO_7600/PDPI=720/DITH=33/PSIZE=A1/BIN=ROLL/MEDIUM=TALNENIX_PEARL_SMW/MES/HEADLINE=(OFF,INFO=274)/TITLE=(MODE=NONE,FLAGS=4)/ADJUST=(MODE=ORIG,AUTO=(ROTATE),USER=(ORIEN=0,MODE=NOSCALE,SCALE=1,))/SEPSELECT=(OFF)/FILTER=OFF/MULTI1BIT/RASTERRES=150/INTERPOL=NONE/PAGESIZE=(0,0,210,297)/PSFLAGS=537264781/STRICT=(VALUE=0)/PARSE_MM_RES=12", "MELNOREL:PRINTER_PROFILE", "{JPN:プリンタ設定}{ENU:Printer settings}{DEU:Druckereinstellungen}", 3, 3, 10000f),
                new Jobticket_param("pssep", null, "HFM:T_PSSEP", "{DEU:Reihenfolge der Farbauszüge}{ENU:Sequence of separations}{JPN:分版ファイル設定}", 1, 2, 10000f),
                new Jobticket_param("reco_auto_orientation", null, "HFM:T_RECO_AUTO_ORIENTATION", "{DEU:Automatisches Drehen}{ENU:Automatic rotation}{JPN:自動回転}", 1, 1, 10000f),
                new Jobticket_param("reco_mm_res_lowres", "35.4330714", "HFM:T_RECO_MM_RES_LOWRES", "{ENU:Resolution of soft proof file (virtual high-res value in lines per mm)}", 2, 2, 10000f),
                new Jobticket_param("reco_out", "/MM_R=12./SCALE=1./ORIENTATION=0/TRF_I=(NONE)/STRICT=(MINLPCM=0.,VALUE=31)/COL_SCALE=EURO/PGSELECT=(ALL,FILT=ALL,OUT=(MULTI))", "HFM:T_RECO_OUT", "{DEU:Export parameters}{ENU:Export parameters}{JPN:Export parameters}", 3, 3, 10000f),
                new Jobticket_param("reco_softproof_filt_parameters", ",JPG2000=", "HFM:T_RECO_SOFTPROOF_FILT_PARAMETERS", "{JPN:Bildkomprimierung der Softproof-Datei}{ENU:Image compression for soft proof files}{DEU:Bildkomprimierung der Softproof-Datei}", 2, 2, 10000f),
                new Jobticket_param("reco_softproof_icc_out", null, "HFM:T_RECO_SOFTPROOF_ICC_OUT", "{JPN:ICC-Ausgabeprofil}{ENU:ICC output profile}{DEU:ICC-Ausgabeprofil}", 2, 2, 10000f),
                new Jobticket_param("SCATTER_PROOF_QUEUE_FOLDER", null, null, "Folder containing the scatter proof queue for this workflow", 2, 3, 0f),
                new Jobticket_param("SCATTER_PROOF_QUEUE_MEMBER", "0", "INTEGER >= 0", "Scatter queue member count of this job", 1, 2, 0f),
                new Jobticket_param("softproof_approval3", null, "HFM:T_SOFTPROOF_APPROVAL3", "{ENU:Softproof Approval}{DEU:Softproof Beurteilung}", 3, 3, 10000f),
                new Jobticket_param("softproof_gamut", "80", "HFM:T_SOFTPROOF_GAMUT_V01", "{ENU:Minimum gamut match between monitor and output profile (in %)}{DEU:Mindestübereinstimmung von Monitor- und Ausgabeprofil (in %)}", 2, 2, 10000f),
                new Jobticket_param("softproof_max_deltae", "12.000000", "HFM:T_SOFTPROOF_MAX_DELTAE", "{ENU:Maximum deviation between monitor and output profile (in dE)}{DEU:Maximale Abweichung von Monitor- und Ausgabeprofil (in dE)}", 1, 2, 10000f),
                new Jobticket_param("softproof_valid_time", "30", "HFM:T_SOFTPROOF_VALID_TIME_V02", "{ENU:Validity of monitor calibration (in days)}{DEU:Gültigkeit der Monitor-Kalibrierung (in Tagen)}{DE:Gültigkeit der Monitor-Kalibrierung (in Tagen)}{EN:Validity of monitor calibration (in days)}", 2, 2, 10000f)
            };

            // queue_id has a null second argument. Its type 'HFM:T_QUEUE_ID' offers a null value
            // labelled as a request to pick a queue, a '~~' value, and a kind-12 query whose first
            // column is CONCAT(wt.ID,',',wt.InternalName). A chosen value therefore looks like
            // '7,PROOF' for workflow type ID 7. wait_for_idle_timeout_minutes has '15'. That lies
            // between the '0' and '2147483647' (int.MaxValue) in its type's kind-2 and kind-3
            // rows, and it matches the 15 minutes or more that the type's help text recommends.
            g_calib_job_ticket_params = new Jobticket_param[]
            {
                new Jobticket_param("queue_id", null, "HFM:T_QUEUE_ID", "{ENU:Printer queue to calibrate}", 1, 2, 10000f),
                new Jobticket_param("wait_for_idle_timeout_minutes", "15", "HFM:T_WAIT_FOR_IDLE_TIMEOUT_MINUTES", "{ENU:Maximum time to wait for currently printing jobs to finish}", 1, 1, 10000f)
            };

            // job_workflow_type uses 'HFM:T_JOB_WORKFLOW_TYPE'. Its query selects
            // CONCAT(ID,',',InternalName) and Name from TWorkflowType ordered by InternalName.
            // That is the same id-comma-name form the queue query produces, so both parameters
            // hold text such as '3,PROOF' rather than a bare number.
            // process_instruction_files_only has no type, so only its description says the value
            // is a comma-separated list of instruction-file types.
            g_creator_job_ticket_params = new Jobticket_param[]
            {
                new Jobticket_param("job_workflow_type", null, "HFM:T_JOB_WORKFLOW_TYPE", "{ENU:Workflow to execute}{DEU:Workflow, der auszuführen ist}", 1, 3, 10000f),
                new Jobticket_param("process_instruction_files_only", null, null, "{ENU:Comma separated list of instruction-file-types to process}{DEU:Komma-getrennte Liste von zu verarbeitenden Instruktions-Datei-Typen}", 3, 3, 10000f)
            };

            // The four JOBID_* entries with a second argument ('UNKNOWN USER', 'UNKNOWN CUSTOMER',
            // 'ANY USER', 'PRIVATE') all pass the JOBID_TEXT pattern '^[A-Za-z0-9 =#@]*$'. That
            // pattern admits only ASCII letters, digits, space, '=', '#' and '@'; 'ANY-USER' would
            // fail on the hyphen. JOB_ROOT_FOLDER is written with a doubled backslash in source,
            // which is one backslash at run time. SYSTEM_SMTP_SERVERPORT has '25' but a null type,
            // so no digit-only row from the type table applies to it, unlike mail_smtp_port in the
            // workflow list.
            g_predefined_system_param_names = new Jobticket_param[]
            {
                new Jobticket_param("JOBID_UNKNOWN_USER_PREFIX", "UNKNOWN USER", "JOBID_TEXT", "{DEU:Works-Job-ID für unbekannte Job-Besitzer}{ENU:Works-Job-ID for unknown job owner}", 3, 3, 403f),
                new Jobticket_param("UPLOAD_FILE_SIZE_LIMIT", "0", "INTEGER >= 0", "{DEU:Max. Größe für Datei-Upload (KB)}{ENU:Maximum upload file size (KB)}{ITA:Formato di lima massimo di upload (KB)}{FRA:Volume de fichier max. de téléchargement (KB)}{ESP:Tamaño del archivo máximo del upload (KB)}", 0, 2, 202f),
                new Jobticket_param("JOBID_UNKNOWN_CUSTOMER_PREFIX", "UNKNOWN CUSTOMER", "JOBID_TEXT", "{DEU:Works-Job-ID für unbekannte Kunden}{ENU:Works-Job-ID for unknown customers}", 3, 3, 402f),
                new Jobticket_param("JOB_ROOT_FOLDER", "C:\\DORVOTRO Color Server Jobs", "DIRECTORYNAME", "{DEU:Wurzelverzeichnis für neue Aufräge}{ENU:Root folder for new jobs}{ITA:Cartella principale per i nuovi lavori}{FRA:Dossier racine du fichier pour les nouveaux jobs}{ESP:Carpeta de la raíz para los nuevos trabajos}", 0, 2, 200f),
                new Jobticket_param("BROADCAST_MESSAGE", null, null, "{DEU:Allgemeine Mitteilung}{ENU:Message of the day}{ITA:Messaggio del giorno}{FRA:Message du jour}{ESP:Mensaje del día}", 0, 2, 101f),
                new Jobticket_param("JOBID_DEFAULT_USER_NAME", "ANY USER", "JOBID_TEXT", "{DEU:Works-Job-ID für Jobs ohne Besitzer}{ENU:Works-Job-ID for jobs without owner}", 3, 3, 404f),
                new Jobticket_param("JOBID_PRIVATE_USER_PREFIX", "PRIVATE", "JOBID_TEXT", "{DEU:Works-Job-ID Prefix für Benutzer}{ENU:Works-Job-ID prefix for users}", 3, 3, 401f),
                new Jobticket_param("JOBID_KNOWN_CUSTOMER_PREFIX", null, "JOBID_TEXT", "{DEU:Works-Job-ID Prefix für Kunden}{ENU:Works-Job-ID prefix for customers}", 3, 3, 400f),
                new Jobticket_param("SITE_IDENT_EXTERN", "Ihr Standortname oder Ihre Firmenbezeichnung", null, "{DEU:Standortname (Firma)}{ENU:Site name (company)}{ITA:Nome del luogo (di azienda)}{FRA:Nom d'emplacement (de compagnie)}{ESP:Nombre del sitio (de compañía)}", 0, 3, 100f),
                new Jobticket_param("DEFAULT_WEB_JOB_PRIO_BOOST", null, "JOB_PRIO_BOOST", "{DEU:Beschleunigung für neue Aufträge}{ENU:Acceleration of new jobs}{FRA:Accélération des nouveaux travaux}{ITA:Accelerazione di nuovi lavori}{ESP:Aceleración de nuevos trabajos}", 1, 2, 201f),
                new Jobticket_param("SYSTEM_EMAIL_ADDRESS", null, "INET_EMAIL", "{DEU:System E-Mail Adresse}{ENU:System e-mail address}", 2, 3, 300f),
                new Jobticket_param("SYSTEM_EMAIL_NAME", null, null, "{DEU:System E-Mail Absender Name}{ENU:System e-mail sender name}", 2, 3, 301f),
                new Jobticket_param("SYSTEM_SMTP_SERVERNAME", null, "INET_HOSTNAME", "{DEU:SMTP Server Adresse}{ENU:SMTP server address}", 3, 3, 302f),
                new Jobticket_param("SYSTEM_SMTP_SERVERPORT", "25", null, "{DEU:SMTP Server Port}{ENU:SMTP server port}", 3, 3, 303f),
                new Jobticket_param("SYSTEM_SMTP_USERNAME", null, null, "{DEU:SMTP Server Konto Name}{ENU:SMTP server account name}", 3, 3, 304f),
                new Jobticket_param("SYSTEM_SMTP_PASSWORD", null, null, "{DEU:SMTP Server Konto Kennwort}{ENU:SMTP server account password}", 3, 3, 305f),
                new Jobticket_param("JMF_CONTROLLER_URL", null, "URL", "{DEU:JMF Controller URL}{ENU:JMF Controller URL}", 2, 3, 500f),
                new Jobticket_param("CT60_CURRENT_OBJECT", null, null, "Object currently selected by native CT6.0 user", 3, 3, 600f)
            };

            // mail_smtp_port has no second argument. Its type carries '^[0123456789]*$', whose '*'
            // also admits the empty string, which fits the help text's rule that an empty box
            // means port 25: '' and '587' match, '25a' does not. mail_sender_name and both
            // mail_smtp_auth_* entries use types whose only pattern is '^[^"]*$' at run time,
            // meaning any text without a double quote. mail_smtp_server shares INET_HOSTNAME,
            // whose pattern rejects backslash, slash, colon, space and '@', so 'host:25' fails on
            // the colon.
            g_predefined_workflow_param_names = new Jobticket_param[]
            {
                new Jobticket_param("mail_sender_addr", null, "INET_EMAIL", "{ENU:Sender address}{DEU:Absender-Adresse}", 2, 2, 10000f),
                new Jobticket_param("mail_sender_name", null, "HFM:T_MAIL_SENDER_NAME", "{ENU:Sender name}{DEU:Absender-Name}", 2, 2, 10000f),
                new Jobticket_param("mail_smtp_auth_pass", null, "HFM:T_MAIL_SMTP_AUTH_PASS", "{ENU:Password for authentication on SMTP server}{DEU:Kennwort zur Authentifizierung am SMTP-Server}", 3, 3, 10000f),
                new Jobticket_param("mail_smtp_auth_user", null, "HFM:T_MAIL_SMTP_AUTH_USER", "{ENU:User name for authentication on SMTP server}{DEU:Benutzername zur Authentifizierung am SMTP-Server}", 3, 3, 10000f),
                new Jobticket_param("mail_smtp_port", null, "HFM:T_MAIL_SMTP_PORT", "{ENU:SMTP port}{DEU:SMTP-Port}", 3, 3, 10000f),
                new Jobticket_param("mail_smtp_server", null, "INET_HOSTNAME", "{DE:SMTP-Server}{EN:SMTP Server}", 3, 3, 306f)
            };

            // Uses object initializers, so any field left out stays at its default of 0 or null.
            // m_kind -1 marks only the system list; the other four entries share 3. m_kind alone
            // therefore cannot tell those four apart, and m_postfix or the array reference has to
            // be used. The three non-empty postfixes each start with '@' and end with '::', and no
            // two are equal.
            g_all_job_ticket_params = new Param_info[]
            {
                new Param_info { m_kind = -1, m_postfix = "", m_param_list = g_predefined_system_param_names },
                new Param_info { m_kind = 3, m_postfix = "", m_param_list = g_predefined_workflow_param_names },
                new Param_info { m_kind = 3, m_postfix = "@TALNENIX_CT60_WORKFLOW::", m_param_list = g_job_ticket_params },
                new Param_info { m_kind = 3, m_postfix = "@TALNENIX_CT60_CALIBRATOR::", m_param_list = g_calib_job_ticket_params },
                new Param_info { m_kind = 3, m_postfix = "@TALNENIX_CT60_JOBCREATOR::", m_param_list = g_creator_job_ticket_params }
            };

            // Where a type has negative kinds, they number its choices from -1 downward without
            // gaps, but the rows are not written in that order. Code that shows choices in order
            // has to sort by kind. JOB_PRIO_BOOST is an example. Its kinds -1 to -12 appear as
            // -10, -2, -5 and so on. Their values are seconds that match the labels: 60 for '01
            // min', 3600 for '01 h', 86400 = 24 × 3600 for '1 day', 604800 = 7 × 86400 for '7
            // days'. A kind-16 row with a null value is labelled 'Never'.
            g_predefined_param_types = new Parameter_type[]
            {
                new Parameter_type("0", "JOBID_TEXT", new Parameter_attr[]
                {
                    new Parameter_attr(4, "^[A-Za-z0-9 =#@]*$", "In Job-ID Ersatztext sind nur die Zeichen A-Z a-z 0-9 = ( ) # @ und Leerzeichen erlaubt.")
                }),
                new Parameter_type("1", "INTEGER >= 0", new Parameter_attr[]
                {
                    new Parameter_attr(2, "0", "Der Wert darf nicht negativ sein.")
                }),
                new Parameter_type("4", "DIRECTORYNAME", new Parameter_attr[0]),
                new Parameter_type("1", "JOB_PRIO_BOOST", new Parameter_attr[]
                {
                    new Parameter_attr(-10, "86400", "{DEU:1 Tag}{ENU:1 day}{FRA:1 jour}{ITA:1 giorno}"),
                    new Parameter_attr(-2, "120", "{ENU:02 min}"),
                    new Parameter_attr(-5, "1800", "{ENU:30 min}"),
                    new Parameter_attr(-8, "21600", "{DEU:06 std}{ENU:06 h}"),
                    new Parameter_attr(16, null, "{DEU:Nie}{ENU:Never}{FRA:Jamais}{ITA:Mai}{ESP:Nunca}"),
                    new Parameter_attr(-11, "172800", "{DEU:2 Tage}{ENU:2 days}{ITA:2 giorni}{FRA:2 jours}"),
                    new Parameter_attr(-3, "300", "{ENU:05 min}"),
                    new Parameter_attr(-6, "3600", "{DEU:01 std}{ENU:01 h}"),
                    new Parameter_attr(-9, "43200", "{DEU:12 std}{ENU:12 h}"),
                    new Parameter_attr(-12, "604800", "{DEU:7 Tage}{ENU:7 days}{ITA:7 giorni}{FRA:7 jours}"),
                    new Parameter_attr(-1, "60", "{ENU:01 min}"),
                    new Parameter_attr(-4, "600", "{ENU:10 min}"),
                    new Parameter_attr(-7, "7200", "{DEU:02 std}{ENU:02 h}")
                }),
                new Parameter_type("0", "INET_EMAIL", new Parameter_attr[]
                {
                    new Parameter_attr(13, "{DE:Geben Sie die Mail-Adresse des Empfängers an. Beispiele:\n\tjane.roe@mail.example\n\tMs. Jane Roe <jane.roe@mail.example>\nSie können auch mehrere Empfänger angeben, indem Sie Adressen durch\nKommata trennen. Beispiel:\n\tjane.roe@mail.example, feedback@company.example}{EN:Enter the e-mail address of the recipient. Examples:\n\tjane.roe@mail.example\n\tMs. Jane Roe <jane.roe@mail.example>\nYou can also specify multiple recipients delimited by commas.\nExample:\n\tjane.roe@mail.example, feedback@company.example}", null),
                    new Parameter_attr(4, "\\(^[_[:alnum:].-]\\+@[_[:alnum:].-]\\+$\\)\\|\\(^$\\)\\|\\(~~\\)\\|\\(^WEBWORKS\\.THIS\\.\\)", "{DE:Eine E-Mail Addresse ist sowas wie \"name@host\"}{EN:An email address is something like \"name@host\"}")
                }),
                new Parameter_type("0", "INET_HOSTNAME", new Parameter_attr[]
                {
                    new Parameter_attr(13, "{DE:Geben Sie den Namen (oder die IP-Adresse) des SMPT-Servers an, über den\ndie Mails verschickt werden sollen.\nFragen Sie ggf. Ihren Netzwerk-Administrator oder Internet-Provider nach\ndem Namen dieses Servers.}{EN:Enter the host name (or IP address) of the SMTP server to be used for\nsending e-mails.\nIf required, ask your network administrator or Internet provider for\nthe name of this server.}", null),
                    new Parameter_attr(4, "^[^\\\\/: @]*$", "{DEU:Es muß eine IP-Adresse (n.n.n.n) oder ein Rechnername (ftp.host.example) angegeben werden.}{ENU:An IP-address (n.n.n.n) or a hostname (ftp.host.example) must be specified.}")
                }),
                new Parameter_type("0", "URL", new Parameter_attr[]
                {
                    new Parameter_attr(4, "\\(^$\\)\\|\\(^\\(http\\|https\\|file\\)://.\\+$\\)", "{DEU:Die Schreibweise der URL ist falsch.}{ENU:The URL syntax is wrong.}")
                }),
                new Parameter_type("0", "HFM:T_MAIL_SMTP_PORT", new Parameter_attr[]
                {
                    new Parameter_attr(13, "{ENU:Enter the number of the port to be used on the SMTP server.\nLeave the input box empty to use the default port (25).}{DEU:Geben Sie die Nummer des zu verwendenden Ports auf dem SMPT-Server an.\nLassen Sie das Feld leer, um den Standard-Port (25) zu verwenden.}", null),
                    new Parameter_attr(4, "^[0123456789]*$", "{ENU:}")
                }),
                new Parameter_type("0", "HFM:T_MAIL_SENDER_NAME", new Parameter_attr[]
                {
                    new Parameter_attr(13, "{ENU:You can specify a sender name in addition to the sender address specified above.\nThis is usually the personal name of the address owner. The address may be repeated\nin the name. In this case it must be enclosed in pointed brackets <>. Examples:\n   William Works\n   William Works <works@company.example>\nSpecifying the sender name is recommended if the personal name is not part of the\ne-mail address.}{DEU:Zur oben angegebenen Absender-Adresse kann zusätzlich ein Absender-Name\nangegeben werden. Dies ist normalerweise der persönliche Name des Adressinhabers.\nDie Addresse kann im Namen wiederholt werden und muss dann in spitzen Klammern\n<> stehen. Beispiele:\n   Willi Works\n   Willi Works <works@company.example>\n\nDie Angabe des Namens ist immer dann zu empfehlen, wenn die Absender-Adresse\nden persönlichen Namen des Absenders nicht enthält.}", null),
                    new Parameter_attr(4, "^[^\"]*$", "{ENU:}")
                }),
                new Parameter_type("0", "HFM:T_MAIL_SMTP_AUTH_PASS", new Parameter_attr[]
                {
                    new Parameter_attr(13, "{ENU:The SMTP server may require a client to authenticate before allowing e-mails to be sent.\nYou may have to ask your network administrator or Internet provider for the authentication\nuser name and password.\n\nIf you have a user name for authentication, enter the corresponding password here,\notherwise leave the input box empty.\n\n*Security Note*\nThe password is stored unencrypted.}{DEU:Möglicherweise verlangt der SMTP-Server eine Authentifizierung, bevor er\nIhre E-Mails verschickt. Fragen Sie ggf. Ihren Netzwerk-Administrator oder\nInternet-Provider nach dem Benutzernamen und dem Kennwort für die Authentifizierung.\n\nWenn Sie einen Benutzername zur Authentifizierung haben, geben Sie\nhier das zugehörige Kennwort ein, andernfalls lassen Sie das Feld leer.\n\n*Sicherheitshinweis:* Das Kennwort wird hier im Klartext gespeichert.}", null),
                    new Parameter_attr(4, "^[^\"]*$", "{ENU:}")
                }),
                new Parameter_type("0", "HFM:T_MAIL_SMTP_AUTH_USER", new Parameter_attr[]
                {
                    new Parameter_attr(13, "{ENU:The SMTP server may require a client to authenticate before allowing e-mails to be sent.\nYou may have to ask your network administrator or Internet provider for the authentication\nuser name and password.\n\nEnter the authentication user name here of leave the box empty if no authentication is required.}{DEU:Möglicherweise verlangt der SMTP-Server eine Authentifizierung, bevor er\nIhre E-Mails verschickt. Fragen Sie ggf. Ihren Netzwerk-Administrator oder\nInternet-Provider nach dem Benutzernamen und dem Kennwort für die Authentifizierung.\n\nGeben Sie hier den Benutzernamen an oder lassen Sie das Feld leer, wenn keine\nAuthentifizierung erforderlich ist.}", null),
                    new Parameter_attr(4, "^[^\"]*$", "{ENU:}")
                }),
                new Parameter_type("0", "BOOLEAN", new Parameter_attr[]
                {
                    new Parameter_attr(-2, "0", "{ENU:No}"),
                    new Parameter_attr(-3, "1", "{ENU:Yes}"),
                    new Parameter_attr(-1, "~~", "{ENU:(Workflow Standard)}")
                }),
                new Parameter_type("0", "CT60:PROOF_TITLE", new Parameter_attr[0]),
                new Parameter_type("2", "CT60:PROOF_FILTER_PERCENT", new Parameter_attr[]
                {
                    new Parameter_attr(2, "0", "{ENU:}"),
                    new Parameter_attr(13, "{ENU:Noise for spot colors (in percent)}", null),
                    new Parameter_attr(3, "100", "{ENU:}")
                }),
                new Parameter_type("0", "CT60:PROOF_SEPSELECT", new Parameter_attr[]
                {
                    new Parameter_attr(2, "1", "{ENU:}"),
                    new Parameter_attr(13, "{ENU:Comma separated list of separation combinations:\nC,M,Y,K,CM,CY,CK,MY,YK,CMY,SPOT,ALL,PRINTGRAY}", null),
                    new Parameter_attr(4, "^[^ ]*$", "{ENU:}")
                }),
                new Parameter_type("6", "MELNOREL:PRINTER_PROFILE", new Parameter_attr[]
                {
                    new Parameter_attr(13, "{JPN:このパラメータでは、すべてのプリンタ設定を変更することができます。\n\nもし手順説明が必要であれば、'プリンタセットアップウィザード'を\nご使用ください。}{ENU:This parameter allows you to modify all of the available printer settings.\n\nUse the 'Printer Setup Wizard' instead, if you want to be guided through\nthe printer setup process.}{DEU:Mit diesem Parameter können Sie gezielt Änderungen an allen verfügbaren\nDruckereinstellungen vornehmen.\n\nWenn Sie durch die Einstellungen geführt werden wollen, verwenden Sie\nstattdessen den 'Drucker-Einrichtungs-Assistenten'.}", null),
                    new Parameter_attr(7, "\"{icc_dorvotro_color_tuner}\" /PRINTDLG /PRIVILEGE={HFM_PROG_MODE} \"%S\"", "Druckerparameter"),
                    new Parameter_attr(9, "\\(.*\\)", "%s")
                }),
                new Parameter_type("2", "HFM:T_CT60_PROOF_LAYOUT_TWOSIDED_OFS_Y_EVEN", new Parameter_attr[0]),
                new Parameter_type("2", "HFM:T_CT60_PROOF_LAYOUT_TWOSIDED_OFS_X_EVEN", new Parameter_attr[0]),
                new Parameter_type("2", "HFM:T_CT60_PROOF_LAYOUT_TWOSIDED_OFS_Y_ODD", new Parameter_attr[0]),
                new Parameter_type("2", "HFM:T_CT60_PROOF_LAYOUT_TWOSIDED_OFS_X_ODD", new Parameter_attr[0]),
                new Parameter_type("0", "CT60:PROOF_LAYOUT_CENTER", new Parameter_attr[]
                {
                    new Parameter_attr(-2, "center_none", "{ENU:Do not center}"),
                    new Parameter_attr(-3, "center_width", "{ENU:Center width only}"),
                    new Parameter_attr(-1, "~~", "{ENU:(Workflow Standard)}"),
                    new Parameter_attr(-4, "center_all", "{ENU:Center width and height}")
                }),
                new Parameter_type("2", "CT60:PROOF_DOC_SCALE_FACTOR_OPTIONAL", new Parameter_attr[]
                {
                    new Parameter_attr(2, "0", "{ENU:}"),
                    new Parameter_attr(16, null, null),
                    new Parameter_attr(13, "{ENU:Leave empty to use same as CT60_PROOF_DOC_SCALE_X.}", null)
                }),
                new Parameter_type("0", "CT60:PROOF_DOC_ORIENT_MODE", new Parameter_attr[]
                {
                    new Parameter_attr(-10, "fit_to_paper", "{ENU:Fit to paper}"),
                    new Parameter_attr(-2, "0", "{ENU:0}"),
                    new Parameter_attr(-5, "3", "{ENU:3}"),
                    new Parameter_attr(-8, "6", "{ENU:6}"),
                    new Parameter_attr(13, "{ENU:Select 0 for same orientation as original.}", null),
                    new Parameter_attr(-3, "1", "{ENU:1}"),
                    new Parameter_attr(-6, "4", "{ENU:4}"),
                    new Parameter_attr(-9, "7", "{ENU:7}"),
                    new Parameter_attr(-1, "~~", "{ENU:(Workflow Standard)}"),
                    new Parameter_attr(-4, "2", "{ENU:2}"),
                    new Parameter_attr(-7, "5", "{ENU:5}")
                }),
                new Parameter_type("2", "CT60:PROOF_DOC_SCALE_FACTOR", new Parameter_attr[]
                {
                    new Parameter_attr(2, "0", "{ENU:}")
                }),
                new Parameter_type("0", "CT60:PROOF_DOC_SCALE_MODE", new Parameter_attr[]
                {
                    new Parameter_attr(-2, "use_factor", "{ENU:Use Factor}"),
                    new Parameter_attr(13, "{ENU:Select 0 for same orientation as original.}", null),
                    new Parameter_attr(-3, "shrink_to_paper", "{ENU:Shrink to paper}"),
                    new Parameter_attr(-1, "~~", "{ENU:(Workflow Standard)}"),
                    new Parameter_attr(-4, "fit_to_paper", "{ENU:Fit to paper}")
                }),
                new Parameter_type("1", "CT60:PROOF_COPIES", new Parameter_attr[]
                {
                    new Parameter_attr(2, "1", "{ENU:}"),
                    new Parameter_attr(3, "2147483647", "{ENU:}")
                }),
                new Parameter_type("0", "CT60:PRINTER_DEVICE", new Parameter_attr[]
                {
                    new Parameter_attr(13, "{ENU:Output to printer of that name. Empty for default.}", null)
                }),
                new Parameter_type("0", "HFM:T_SOFTPROOF_APPROVAL3", new Parameter_attr[]
                {
                    new Parameter_attr(-2, null, "{ENU:Offen}{DEU:Offen}"),
                    new Parameter_attr(-5, "release_but", "{ENU:Freigegeben unter Vorbehalt (erfordert Korrektur ohne Wiedervorlage)}{DEU:Freigegeben unter Vorbehalt (erfordert Korrektur ohne Wiedervorlage)}"),
                    new Parameter_attr(-3, "reject", "{ENU:Zurückgewiesen}{DEU:Zurückgewiesen}"),
                    new Parameter_attr(-1, "~~", "{ENU:(Workflow Standard)}{DEU:(Workflow Standard)}"),
                    new Parameter_attr(-4, "release", "{ENU:Freigegeben}{DEU:Freigegeben}")
                }),
                new Parameter_type("0", "INET_EMAIL_LIST", new Parameter_attr[]
                {
                    new Parameter_attr(2, "3", "{ENU:}"),
                    new Parameter_attr(16, null, null),
                    new Parameter_attr(13, "{ENU:Enter the e-mail address of the recipient. Examples:\n   jane.roe@mail.example\n   Ms. Jane Roe <jane.roe@mail.example>\nYou can also specify multiple recipients separated by commas.\nExample:\n   jane.roe@mail.example, feedback@company.example\n\n<embeddeddoc language=\"html\">\n<h4>DORVOTRO Color Server Note</h4>\n<p>Some generic e-mail addresses are recognized if the hotfolder is part\nof a workflow in an DORVOTRO Color Server environment:</p>\n<ul>\n  <li><kbd>creator@this.job</kbd> :             Job creator's e-mail address</li>\n  <li><kbd>owner@this.job</kbd> :               Job owners's e-mail address</li>\n  <li><kbd>customer@this.job</kbd> :            Customer's e-mail if present, empty for jobs without customer</li>\n  <li><kbd>customer_or_creator@this.job</kbd> : Customer's e-mail if present, else job creator</li>\n  <li><kbd>customer_or_owner@this.job</kbd> :   Customer's e-mail if present, else job owner</li>\n</ul>\n\n<p>At run time the system automatically replaces generic addresses by the corresponding addresses\nfound in the job ticket.</p>\n\n<p><b>Restriction:</b> Generic e-mail addresses must be used alone. They are not recognized in\nlists of multiple recipients. These addresses are case sensitive.</p>\n\n</embeddeddoc>}{DEU:Geben Sie hier die E-Mail-Adresse des Empfängers an. Beispiele:\n   jane.roe@mail.example\n   Ms. Jane Roe <jane.roe@mail.example>\nSie können auch mehrere Empfänger angeben, indem Sie die Adressen\nmit Kommata abtrennen. Beispiel:\n   jane.roe@mail.example, feedback@company.example\n\n<embeddeddoc language=\"html\">\n<h4>Hinweis für DORVOTRO Color Server</h4>\n<p>Einige generische E-Mail-Adressen werden erkannt, wenn der Hotfolder\nTeil eines Workflows in einer DORVOTRO Color Server Umgebung ist:</p>\n<ul>\n  <li><kbd>creator@this.job</kbd> :             E-Mail von Ersteller des Auftrages</li>\n  <li><kbd>owner@this.job</kbd> :               E-Mail von Besitzer des Auftrages</li>\n  <li><kbd>customer@this.job</kbd> :            E-Mail von Kunde, wenn vorhanden, leer bei Auftrag ohne Kunde</li>\n  <li><kbd>customer_or_creator@this.job</kbd> : E-Mail von Kunde, wenn vorhanden, sonst von Ersteller</li>\n  <li><kbd>customer_or_owner@this.job</kbd> :   E-Mail von Kunde, wenn vorhanden, sonst von Besitzer</li>\n</ul>\n\n<p>Das System ersetzt zur Laufzeit die generischen Adressen automatisch mit entsprechenden\nE-Mail-Adressen aus dem Jobticket.</p>\n\n<p><b>Einschränkung</b>: Die generischen E-Mail-Adressen dürfen nur einzeln verwendet\nwerden. Sie funktionieren nicht in einer Liste von mehreren Empfängern.\nDie Groß-/Kleinschreibung ist relevant.</p>\n\n</embeddeddoc>}", null),
                    new Parameter_attr(4, "[^/\\\\\\\\\"][^/\\\\\\\\\"]*@[^/\\\\\\\\\"][^/\\\\\\\\\"]*", "{ENU:}")
                }),
                new Parameter_type("0", "HFM:T_JOB_WORKFLOW_TYPE", new Parameter_attr[]
                {
                    new Parameter_attr(-2, null, "{ENU:Bitte wählen Sie einen Workklow aus!}{DEU:Bitte wählen Sie einen Workklow aus!}"),
                    new Parameter_attr(13, null, null),
                    new Parameter_attr(12, "SELECT CONCAT(ID,',',InternalName), Name FROM TWorkflowType ORDER BY InternalName", "{ENU:}{DEU:}"),
                    new Parameter_attr(-1, "~~", "{ENU:(Workflow Standard)}{DEU:(Workflow Standard)}")
                }),
                new Parameter_type("0", "HFM:T_RECO_SOFTPROOF_ICC_OUT", new Parameter_attr[]
                {
                    new Parameter_attr(-2, "..\\common files\\icc\\ISOcoated.icc", "{JPN:Standard (ISOcoated.icc)}{ENU:Standard (ISOcoated.icc)}{DEU:Standard (ISOcoated.icc)}"),
                    new Parameter_attr(-5, null, "No Softproof"),
                    new Parameter_attr(13, null, null),
                    new Parameter_attr(-3, ":JOBTICKET:", "{JPN:Von Exportparametern}{ENU:Von Exportparametern}{DEU:Von Exportparametern}"),
                    new Parameter_attr(-1, "~~", "{JPN:(Workflow Standard)}{ENU:(Workflow Standard)}{DEU:(Workflow Standard)}"),
                    new Parameter_attr(-4, "%s", "{JPN:ICC-Ausgabeprofil}{ENU:ICC-Ausgabeprofil}{DEU:ICC-Ausgabeprofil}", 3, "*.ICC; *.ICM")
                }),
                new Parameter_type("0", "HFM:T_CP_CERTIFICATION_PRINT_OBJECT", new Parameter_attr[]
                {
                    new Parameter_attr(-2, null, "{DE:Keine Zertifizierung erforderlich}{EN:No certification required}"),
                    new Parameter_attr(13, "{DE:Geben Sie an, ob Proof-Ausrucke an einem DORVOTRO Certified Proof\nArbeitsplatz zertifiziert werden sollen und welches DORVOTRO Certified Proof\nDruckobjekt dabei verwendet werden soll.\n}{EN:Specify, if you want proofs to be certified on DORVOTRO Certified Proof\nworkstation and which print object to use for certification.\n}", null),
                    new Parameter_attr(-3, "auto,jobname", "{DE:Via Aufrags-Name automatisch zuordnen}{EN:Automatic association via job name}"),
                    new Parameter_attr(12, "SELECT CONCAT('exact,',QUOTE(Name),',',QUOTE(ProofSupplierName)), CONCAT_WS(' / ',Name,NULLIF(ProofSupplierName,'')) FROM TCPPrintObject WHERE HISTORY=0 ORDER BY Name, ProofSupplierName", "{DE:}{EN:}"),
                    new Parameter_attr(-1, "~~", "{DE:(Workflow-Standardeinstellung)}{EN:(Workflow-Standardeinstellung)}"),
                    new Parameter_attr(-4, "auto,customer", "{DE:Via Auftags-Kunde automatisch zuordnen}{EN:Automatic association via job customer}")
                }),
                new Parameter_type("2", "HFM:T_PRINT_ENDLESS_SIZE", new Parameter_attr[]
                {
                    new Parameter_attr(2, "100", "{ENU:}"),
                    new Parameter_attr(16, null, null),
                    new Parameter_attr(13, "{JPN:ロール紙を使用している場合の、ひとつのジョブに使用する最大の長さを指定します。\n単位はミリメートルです。 有効な指定範囲は 100 から 200000ミリメートルです。\n\nロール紙を使用していない場合は、空白にしてください。\n\n*注意:* もし指定された長さよりドキュメントの長さが長い場合でも、ドキュメント全体が\n正しく出力されるように、設定値は自動的に調整されます。}{ENU:When using roll paper, specify the maximum length of the paper to be used for a proof job.\nThe unit is millimeters. Valid inputs range between 100 and 200000.\n\nLeave the input box left empty if no roll paper is used.\n\n*Note:* If a document is higher than the specified value, the value will\nbe increased automatically to make sure documents are printed completely.}{DEU:Wenn Sie Endlospapier verwenden, geben Sie hier an, wieviel Papier\nfür einen Ausdruck höchstens verwendet werden darf. Geben Sie\ndie maximale Länge in Millimetern an (100 bis 200000).\n\nLassen Sie das Feld leer, wenn Sie kein Endlospapier verwenden.\n\n*Hinweis:* Ist ein Dokument höher als der hier eingestellte Wert,\nwird dieser automatisch auf die Höhe des Dokumentes vergrößert.}", null),
                    new Parameter_attr(3, "200000", "{ENU:}")
                }),
                new Parameter_type("2", "HFM:T_PRINT_NEEDSPACEUSEDPERCENT", new Parameter_attr[]
                {
                    new Parameter_attr(2, "0", "{ENU:}"),
                    new Parameter_attr(16, null, null),
                    new Parameter_attr(13, "{JPN:スキャッタープルーフ出力で、自動的に出力が開始されるための、指定された\n用紙サイズに対するデータの割合を％で設定します。  推奨値は、80-90%です。\n\n*参考:* 出力待ちのデータを、手動で任意に出力開始できます。\nまたは'ホットフォルダ設定'の'ファンクションの設定'タブで、\n一定間隔で自動的に出力開始するよう設定することもできます。}{ENU:For scatter proofing, specify the percentage of a sheet that must be\ncovered before printing starts automatically. We recommend 80-90%.\n\n*Tip:* Users can cause the program to print the waiting documents at any time.\nWaiting documents can also be printed automatically at regular intervals. This\ncan be achieved via a command in the 'Hotfolder' menu or an option on the\n'Function' tab, respectively.}{DEU:Für den Sammeldruck geben Sie hier an, bis zu wieviel Prozent ein Blatt ausgenutzt\nsein muss, damit der Ausdruck automatisch beginnt. Emfehlenswert sind 80-90%.\n\n*Tipp:* Der Ausdruck wartendender Dokumente kann jederzeit vom Benutzer oder\nautomatisch in regelmäßigen Zeitabständen ausgelöst werden. Dazu dient ein\nBefehl im Menü 'Hotfolder' bzw. eine Einstellung auf der Registerkarte 'Funktion'.}", null),
                    new Parameter_attr(3, "100", "{ENU:}")
                }),
                new Parameter_type("0", "HFM:T_PRINT_PAGESIZE_MAX", new Parameter_attr[]
                {
                    new Parameter_attr(16, null, null),
                    new Parameter_attr(13, "{JPN:このパラメータは、シートまたはユーザー定義用紙サイズを使用する場合に\n必要となります。\n\n印刷可能なサイズの幅と高さを指定します。\n単位はmm。印刷可能範囲は、通常、用紙サイズより、少し小さい値になります。\n例えば、A4(210*297 mm)用紙の場合で、各辺に3mmのマージンがある場合、\n'204,291'と指定します。\n\n空白で選択された用紙サイズが使用されます。\n\n*注意:*  もし出力ドキュメントが指定されたサイズよりも大きかった場合、\n自動的に縮小されてプリントされます。}{ENU:Usually this parameter is only relevant for sheet paper and user-defined\npaper formats.\n\nSpecify the minimum width and height of the area that must be covered\nbefore printing starts. The unit is millimeters. This area is usually\na little smaller than the paper size. Enter e.g. '204,291' for A4 paper\n(210*297 mm), if there are non-printable margins of 3 mm on each side.\n\nLeave this box empty to use defaults depending on the selected paper\nsize.\n\n*Note:* If a document is larger than the specified value, it will be\nscaled down automatically to make sure it is printed completely.}{DEU:Dieser Parameter ist normalerweise nur relevant bei Einzelblattpapier und\nbenutzerspezifischen Papierformaten.\n\nGeben Sie die Breite und Höhe des Bereiches an, der ausgefüllt sein muss,\nbevor der Sammeldruck ausgelöst wird. Die Einheit ist Millimeter.\n\nDer Bereich ist normalerweise etwas kleiner als die Papiergröße. Geben Sie z.B.\n'204,291' ein bei A4-Papier (210*297 mm), wenn jede Seite einen nicht bedruckbaren\nRand von 3 mm hat.\n\nLassen Sie das Feld leer, um Standardwerte je nach Papier zu verwenden.\n\n*Hinweis:* Ist ein Dokument größer als der hier angegebene Wert, wird es\nautomatisch so weit verkleinert, dass es vollständig gedruckt werden kann.}", null),
                    new Parameter_attr(4, "[0123456789][0123456789.,]*,[0123456789][0123456789.,]*", "{ENU:}")
                }),
                new Parameter_type("2", "HFM:T_PRINT_IMAGEBORDERWIDTH", new Parameter_attr[]
                {
                    new Parameter_attr(2, "0", "{ENU:}"),
                    new Parameter_attr(16, null, null),
                    new Parameter_attr(13, "{JPN:ドキュメントの枠をプリントすると、ドキュメントの寸法を確認するのに役に立ちます。\n\n枠をプリントする場合は、枠の線幅を指定してください。空白の場合は、\nデフォルト幅が適用されます。'0'を入力すると枠はプリントされません。}{ENU:Borders around a document help you to recognize the dimensions of\ndocuments which are extremely bright or almost empty.\n\nTo create borders, enter the border width you want or leave the input\nbox empty to use the default width. Enter '0' to create no borders.}{DEU:Mit einem Rahmen können Sie die Abmessungen eines sehr hellen oder fast leeren\nDokumentes besser erkennen.\n\nWenn ein Rahmen erzeugt werden soll, geben Sie die Breite in Millimetern ein.\nWenn Sie das Feld leer lassen, wird ein Rahmen mit Standardbreite erzeugt.\n\nSoll kein Rahmen erzeugt werden, geben Sie '0' ein.}", null),
                    new Parameter_attr(3, "100", "{ENU:}")
                }),
                new Parameter_type("2", "HFM:T_PRINT_DISTANCEBETWEENIMAGES", new Parameter_attr[]
                {
                    new Parameter_attr(2, "0", "{ENU:}"),
                    new Parameter_attr(16, null, null),
                    new Parameter_attr(13, "{JPN:間隔をミリメートルで指定してください。\n空白でプログラムが自動計算した間隔が使用されます。}{ENU:Enter the distance in millimeters.\nLeave the input box empty if the program should automatically use the optimum value.}{DEU:Geben sie den Abstand in Millimetern an.\nLassen Sie das Feld leer, wenn das Programm den\ngünstigsten Wert selbst ermitteln soll.}", null),
                    new Parameter_attr(3, "100", "{ENU:}")
                }),
                new Parameter_type("8", "HFM:T_PRINT_EXTRA_OPTIONS", new Parameter_attr[]
                {
                    new Parameter_attr(-2, "4", "{JPN:ドキュメントを縮小}{ENU:Oversized documents may be scaled down}{DEU:Zu große Dokumente können skaliert werden}"),
                    new Parameter_attr(13, "{JPN:ドキュメントのサイズが用紙より大きい場合の処理を指定します。\n\nまず、オプションが設定されている場合は、プログラムは90度回転を試みます。\n回転しても、用紙に収まらない場合、オプションが設定されている場合は、プログラムは\nドキュメントのサイズを小さくします。 もし、どちらのオプションも設定されていない場合、\nプログラムは、用紙サイズでカットされます。}{ENU:Use the 'Oversized documents...' options to specify what to do if a document is larger than the print medium.\n\nFirst, the program tries to rotate the document by 90°, provided that you have enabled this option. If it still doesn't fit on the print medium, the document is scaled down, if you have enabled this option. If the first both options are disabled, the document is cut off at the paper edge.\n\nEnable 'Align documents...' to easily cut documents from the scatter proof form. This causes the documents to take up more room, however, so that optimum paper usage is no longer possible.}{DEU:Mit den Optionen 'Zu große Dokumente...' geben Sie an, was mit Dokumenten geschehen soll, die nicht auf das Ausgabemedium passen.\n\nDas Programm versucht zuerst, das Dokument um 90° zu drehen, sofern Sie diese Option zugelassen haben. Ist es auch nach einer Drehung noch zu groß, wird es auf die Papiergröße skaliert, falls Sie diese Option zugelassen haben. Sind die beide ersten Optionen ausgeschaltet, wird am Papierrand abgeschnitten.\n\nDie Option 'Dokumente ausrichten...' ermöglicht ein einfacheres Ausschneiden einzelner Dokumente aus der Sammeldruckform. Die Dokumente benötigen jedoch mehr Platz und der Druckbereich kann nicht mehr optimal ausgenutzt werden.}", null),
                    new Parameter_attr(-3, "64", "{JPN:Alle Dokumente können gedreht werden}{ENU:Any document may be rotated}{DEU:Alle Dokumente können gedreht werden}"),
                    new Parameter_attr(-1, "1", "{JPN:ドキュメントを回転}{ENU:Oversized documents may be rotated}{DEU:Zu große Dokumente können gedreht werden}"),
                    new Parameter_attr(-4, "32", "{JPN:Dokumente ausrichten: Einfacheres Ausschneiden, größerer Platzbedarf}{ENU:Align documents: Easy cutting, more room required}{DEU:Dokumente ausrichten: Einfacheres Ausschneiden, größerer Platzbedarf}")
                }),
                new Parameter_type("8", "HFM:T_PRINT_EXTRA_INFO_SELECT", new Parameter_attr[]
                {
                    new Parameter_attr(-10, "256", "{JPN:解像度 lpmm}{ENU:Resolution in lpmm}{DEU:Auflösung in lpmm}"),
                    new Parameter_attr(-13, "4096", "{JPN:プリントジョブの日付}{ENU:Date of print job}{DEU:Datum des Druckauftrages}"),
                    new Parameter_attr(-2, "1", "{JPN:ドキュメントのタイプ}{ENU:Type of document}{DEU:Typ des Dokumentes}"),
                    new Parameter_attr(-5, "8", "{JPN:寸法 mm}{ENU:Dimensions in mm}{DEU:Abmessungen in mm}"),
                    new Parameter_attr(-8, "64", "{JPN:寸法 pixels}{ENU:Dimensions in pixels}{DEU:Abmessungen in Pixel}"),
                    new Parameter_attr(-11, "512", "{JPN:解像度 lpcm}{ENU:Resolution in lpcm}{DEU:Auflösung in lpcm}"),
                    new Parameter_attr(-14, "8192", "{JPN:プリントジョブの時間}{ENU:Time of print job}{DEU:Uhrzeit des Druckauftrages}"),
                    new Parameter_attr(13, "{JPN:選択された情報が、スキャッタプルーフのそれぞれのドキュメントに対して\nプリントされます。 もし、追加情報のプリントが'プリント'ダイアログでも\n指定されていた場合、スキャッタプルーフ全体のページに対してプリントされます。\n\n*注意:* 'デフォルト単位' は、プログラムが自動的に適切な測定単位を\n決定するということです。}{ENU:Enable the options below to select the information to be printed\nfor every scatter proof document. If additional information has\nalso been specified in the 'Print' dialog, it will additionally\nbe printed once for the entire scatter proof page.\n\n*Note:* 'Default units' means the program will automatically\ndetermine the appropriate unit of measurement.}{DEU:Klicken Sie die gewünschten Informationen an, die zusätzlich für\njedes Sammeldruck-Dokument ausgedruckt werden sollen.\nFalls im Druckdialog ebenfalls Zusatzinformationen angegeben wurden,\nwerden diese zusätzlich einmal für die gesamte Sammeldruckform gedruckt.\n\n*Hinweis:* 'Standardeinheiten' bedeutet, dass das Programm\nautomatisch die am besten geeignete Maßeinheit verwendet.}", null),
                    new Parameter_attr(-3, "2", "{JPN:カラースペース\"}{ENU:Color space}{DEU:Farbraum}"),
                    new Parameter_attr(-6, "16", "{JPN:寸法 cm}{ENU:Dimensions in cm}{DEU:Abmessungen in cm}"),
                    new Parameter_attr(-9, "128", "{JPN:解像度 デフォルト単位}{ENU:Resolution in default units}{DEU:Auflösung in Standardeinheiten}"),
                    new Parameter_attr(-12, "1024", "{JPN:解像度 dpi}{ENU:Resolution in dpi}{DEU:Auflösung in dpi}"),
                    new Parameter_attr(-1, "2048", "{JPN:ドキュメント名}{ENU:Name of document}{DEU:Name des Dokumentes}"),
                    new Parameter_attr(-4, "4", "{JPN:寸法 デフォルト単位}{ENU:Dimensions in default units}{DEU:Abmessungen in Standardeinheiten}"),
                    new Parameter_attr(-7, "32", "{JPN:寸法 inch}{ENU:Dimensions in inch}{DEU:Abmessungen in inch}")
                }),
                new Parameter_type("0", "HFM:T_PRINT_EXTRA_INFO_TEXT", new Parameter_attr[]
                {
                    new Parameter_attr(13, "{JPN:このパラメータを使って、スキャッタプルーフの各ドキュメントにテキストを追加する\nことができます。もし、追加テキストが'プリント'ダイアログでも指定されていた場合、\nスキャッタプルーフ全体のページに対してプリントされます\n\n空白で追加テキストはプリントされません。}{ENU:Use this parameter to add a text to every scatter proof document.\nIf an additional text was also specified in the 'Print' dialog, it\nwill additionally be printed once for the entire scatter proof page.\n\nLeave this box empty if no additional text should be printed.}{DEU:Mit diesem Parameter können Sie einen beliebigen Text für jedes\nDokument eines Sammeldrucks erzeugen. Falls im Druckdialog ebenfalls\nein Zusatztext angegeben wurde, wird dieser zusätzlich einmal für\ndie gesamte Sammeldruckform gedruckt.\n\nLassen Sie das Feld leer, wenn kein Zusatztext gedruckt werden soll.}", null),
                    new Parameter_attr(4, "^[^\"]*$", "{ENU:}")
                }),
                new Parameter_type("0", "HFM:T_DORVOTRO_SCATTER_BLEED", new Parameter_attr[]
                {
                    new Parameter_attr(-2, null, "{JPN:なし}{ENU:None}{DEU:Keinen}"),
                    new Parameter_attr(13, "{JPN:このパラメータで、スキャッタプルーフ出力の下部にカラーバーを追加して出力する\nことができます。 また'プリント'ダイアログでカラーバーが設定されていた場合、\nそれぞれのスキャッタプルーフドキュメントにもカラーバーがプリントされます。\n\nPredefined color bars such as the 'TR001 Proofing Bar' のような定義済み\nカラーバーがインストールディレクトリにインストールされています。:\n   ...\\Program Files\\TALNENIX\\Common Files\\Extras}{ENU:Use this parameter to add a color bar at the bottom of the scatter proof page. IDEAlliance, SWOP and DORVOTRO color bars are available under '…\\Program Files\\TALNENIX\\Common Files\\Extras'.\n\nIf a color bar has also been specified in the 'Print' dialog, it will be printed additionally for every scatter proof document.}{DEU:Mit diesem Parameter können Sie einen Farbkeil am unteren Rand der Sammeldruckform einfügen.\n\nFarbkeile von IDEAlliance, SWOP und DORVOTRO finden Sie im Verzeichnis '…\\Programme\\TALNENIX\\Common Files\\Extras'.\n\nFalls im Druckdialog ebenfalls ein Farbkeil angegeben wurde, erscheint dieser zusätzlich für jedes der einzelnen Sammeldruck-Dokumente.}", null),
                    new Parameter_attr(-3, "%s", "{JPN:Farbkeil}{ENU:Farbkeil}{DEU:Farbkeil}", 3, "TIFF (*.tif, *.tiff)|*.tif;*.tiff|JPEG (*.jpg, *.jpe, *.jpeg)|*.jpg;*.jpe;*.jpeg"),
                    new Parameter_attr(-1, "~~", "{JPN:(Workflow Standard)}{ENU:(Workflow Standard)}{DEU:(Workflow Standard)}")
                }),
                new Parameter_type("0", "HFM:T_PRINT_COST_FILE", new Parameter_attr[]
                {
                    new Parameter_attr(-2, null, "{JPN:コスト情報ログファイルなし}{ENU:No printing costs log file}{DEU:Keine Druckkosten-Protokolldatei}"),
                    new Parameter_attr(13, "{JPN:このパラメータを使用して、プリント出力のコストを計算するための情報のみを\n書き出したログファイルに自動的に作成することができます。\n\n新規ログファイルをテキスト編集のアプリケーション(例:Windowsの'メモ帳(NotePad)')\nで作成します。このパラメータで'コスト情報ログファイル'を選択して、\n'参照'ボタンをクリックし、作成したテキストファイルを選択します。}{ENU:Using this parameter you can create an additional log file which\nrecords information for calculating printing costs only.\n\nYou first have to create an empty text file, e.g. using the 'Notepad'\ntext editor. Then set this parameter to 'Printing costs log file'\nand locate the text file using the 'Browse' button.}{DEU:Mit diesem Parameter können Sie eine zusätzliche Protokolldatei erstellen,\nin die ausschließlich Daten zur Ermittlung von Druckkosten geschrieben werden.\n\nLegen Sie dazu zunächst eine leere Textdatei an, z.B. mit dem Texteditor 'Notepad'.\nWählen Sie dann die Einstellung 'Druckkosten-Protokolldatei' und wählen Sie mit\n'Suchen' die Textdatei aus.}", null),
                    new Parameter_attr(-3, "%s", "{JPN:Druckkosten-Protokolldatei}{ENU:Druckkosten-Protokolldatei}{DEU:Druckkosten-Protokolldatei}", 3, "*.*"),
                    new Parameter_attr(-1, "~~", "{JPN:(Workflow Standard)}{ENU:(Workflow Standard)}{DEU:(Workflow Standard)}")
                }),
                new Parameter_type("8", "HFM:T_PRINT_COST_FORMAT", new Parameter_attr[]
                {
                    new Parameter_attr(-10, "512", "{JPN:画像ファイルサイズ-Byte, KB, MB または GB}{ENU:Image file size in bytes, KB, MB or GB}{DEU:Druckdateigröße in Byte, KB, MB oder GB}"),
                    new Parameter_attr(-13, "4096", "{JPN:画像の幅 mm}{ENU:Image width in mm}{DEU:Druckbildbreite in mm}"),
                    new Parameter_attr(-16, "32768", "{JPN:画像の高さ inch}{ENU:Image height in inch}{DEU:Druckbildhöhe in Inch}"),
                    new Parameter_attr(-2, "8", "{JPN:*フォルダ名とファイル名}{ENU:*Directory and file name}{DEU:*Verzeichnis und Dateiname}"),
                    new Parameter_attr(-19, "262144", "{JPN:*ステータス ('OK' または '失敗')}{ENU:*Status ('OK' or 'Failed')}{DEU:*Status ('OK' oder 'Fehler')}"),
                    new Parameter_attr(-5, "16", "{JPN:*プリントアウトが終了した日付}{ENU:*Date when printout finished}{DEU:*Datum der Druckfertigstellung}"),
                    new Parameter_attr(-22, "2097152", "{JPN:コピー枚数}{ENU:Number of copies}{DEU:Anzahl der Exemplare}"),
                    new Parameter_attr(-8, "128", "{JPN:画像の縦ピクセル数}{ENU:Image height in pixels}{DEU:Druckbildhöhe in Pixel}"),
                    new Parameter_attr(-25, "16777216", "{JPN:スポットカラーコレクションテーブル名}{ENU:Name of spot color correction table}{DEU:Sonderfarbenkorrekturtabelle}"),
                    new Parameter_attr(-11, "1024", "{JPN:*画像サイズ mm (幅 x 高さ)}{ENU:*Image size in mm (width x height)}{DEU:*Druckbildgröße in mm (Breite x Höhe)}"),
                    new Parameter_attr(16, null, null),
                    new Parameter_attr(-14, "8192", "{JPN:画像の高さ mm}{ENU:Image height in mm}{DEU:Druckbildhöhe in mm}"),
                    new Parameter_attr(13, "{JPN:コスト情報ログファイルを作成する場合、ログファイルに書出す情報を\nチェックボックスをチェックして、選択してください。\n\nもし何もチェックしなかった場合、ログファイルにはアスタリスク(*)が着いた\nチェックボックスの情報が書出されます。\n\n各情報は、カンマまたはスペースで区切られただけで書出されます。}{ENU:If a printing cost log file is created (as defined above), select the\ninformation to be included in this file by clicking on the check boxes.\n\nIf you select nothing, the log file will include the information of the\ncheck boxes marked with an asterisk (*).\n\nThe pieces of information will be written directly one after the other,\nonly separated by a comma and a blank.}{DEU:Wenn Sie mit dem vorausgehenden Parameter eine Druckkosten-Protokolldatei anlegen,\nbestimmen Sie hier, welche Informationen in diese Datei geschrieben werden sollen.\n\nKlicken Sie dazu in die gewünschten Kontrollkästchen. Wenn Sie alle Kästchen leer\nlassen, werden automatisch die mit einem Stern (*) gekennzeicheten Informationen\nin die Datei geschrieben.\n\nDie Informationen werden für jeden Druckjob direkt hintereinander\ngeschrieben und nur durch ein Komma und Leerzeichen getrennt.}", null),
                    new Parameter_attr(-17, "65536", "{JPN:用紙サイズ mm (幅 x 高さ)}{ENU:Gross paper size in mm (width x height)}{DEU:Bruttopapiergröße in mm (Breite x Höhe)}"),
                    new Parameter_attr(-3, "4", "{JPN:ファイル名と拡張子}{ENU:File name with extension}{DEU:Dateiname mit Erweiterung}"),
                    new Parameter_attr(-20, "524288", "{JPN:用紙の種類}{ENU:Paper type}{DEU:Papiersorte}"),
                    new Parameter_attr(-6, "32", "{JPN:*プリントアウトが終了した時間}{ENU:*Time when printout finished}{DEU:*Uhrzeit der Druckfertigstellung}"),
                    new Parameter_attr(-23, "4194304", "{JPN:カラーコレクションテーブル名}{ENU:Name of color correction table}{DEU:Farbkorrekturtabelle}"),
                    new Parameter_attr(-9, "256", "{JPN:画像ファイルサイズ-Byte}{ENU:Image file size in bytes}{DEU:Druckdateigröße in Byte}"),
                    new Parameter_attr(-26, "33554432", "{JPN:作成者/ユーザ名}{ENU:Author/user name}{DEU:Autor-/Benutzername}"),
                    new Parameter_attr(-12, "2048", "{JPN:画像サイズ inch (幅 x 高さ)}{ENU:Image size in inch (width x height)}{DEU:Druckbildgröße in Inch (Breite x Höhe)}"),
                    new Parameter_attr(-15, "16384", "{JPN:画像の幅 inch}{ENU:Image width in inch}{DEU:Druckbildbreite in Inch}"),
                    new Parameter_attr(-1, "1", "{JPN:*プリンタ名}{ENU:*Printer name}{DEU:*Druckername}"),
                    new Parameter_attr(-18, "131072", "{JPN:用紙サイズ inch (幅 x 高さt)}{ENU:Gross paper size in inch (width x height)}{DEU:Bruttopapiergröße in Inch (Breite x Höhe)}"),
                    new Parameter_attr(-4, "2", "{JPN:ファイル名}{ENU:File name}{DEU:Dateiname}"),
                    new Parameter_attr(-21, "1048576", "{JPN:プリント解像度}{ENU:Print resolution}{DEU:Druckauflösung}"),
                    new Parameter_attr(-7, "64", "{JPN:画像の幅ピクセル数}{ENU:Image width in pixels}{DEU:Druckbildbreite in Pixel}"),
                    new Parameter_attr(-24, "8388608", "{JPN:リニアライゼーション/キャリブレーションファイル名}{ENU:Name of linearization/calibration file}{DEU:Linearisierungs-/Kalibrierungsdatei}")
                }),
                new Parameter_type("1", "INTEGER", new Parameter_attr[0]),
                new Parameter_type("1", "HFM:T_SOFTPROOF_VALID_TIME_V02", new Parameter_attr[]
                {
                    new Parameter_attr(2, "1", "{ENU:}"),
                    new Parameter_attr(13, "{ENU:Specify the maximum number of days for which the monitor calibration\nremains valid. If the monitor ICC profile is older than specified here,\nthe soft proof status is set to 'rejected'.}{DEU:Geben Sie hier ein, wieviele Tage maximal seit der letzten Monitorkalibrierung vergangen sein dürfen.\nIst das Monitor-ICC-Profil älter als hier angegeben, wird der Softproof-Status auf 'zurückgewiesen' gesetzt.}", null),
                    new Parameter_attr(3, "2147483647", "{ENU:}")
                }),
                new Parameter_type("1", "HFM:T_SOFTPROOF_GAMUT_V01", new Parameter_attr[]
                {
                    new Parameter_attr(2, "0", "{ENU:}"),
                    new Parameter_attr(13, "{ENU:A monitor is only capable of correctly simulating a printing process,\nif its color gamut is large enough.\n\nUse this parameter to specify the extent (in percent) to which the gamut\nof the monitor ICC profile should match the gamut of the output ICC profile.\nThe soft proof status is set to 'rejected' if the color gamut match is lower\nthan this value.}{DEU:Geben Sie hier an, zu welchem Prozentsatz der Farbraum des Monitor-ICC-Profils\nmit dem Farbraum des Ausgabe-ICC-Profils mindestens übereinstimmen muss. Wird\ndieser Wert unterschritten, wird der Softproof-Status auf 'zurückgewiesen' gesetzt.\n\nBei einer zu geringen Übereinstimmung reicht der Farbumfang des Monitors nicht aus,\num den Druckprozess korrekt zu simulieren.}", null),
                    new Parameter_attr(3, "100", "{ENU:}")
                }),
                new Parameter_type("2", "HFM:T_RECO_MM_RES_LOWRES", new Parameter_attr[]
                {
                    new Parameter_attr(2, "1", "{ENU:}"),
                    new Parameter_attr(16, null, null),
                    new Parameter_attr(13, null, null),
                    new Parameter_attr(3, "20000", "{ENU:}")
                }),
                new Parameter_type("0", "HFM:T_RECO_SOFTPROOF_FILT_PARAMETERS", new Parameter_attr[]
                {
                    new Parameter_attr(-2, ",JPEG=", "{JPN:JPEG}{ENU:JPEG}{DEU:JPEG}"),
                    new Parameter_attr(13, "{JPN:Geben Sie an, mit welcher Methode die Bilddaten in der Softproof-Datei\nkomprimiert werden sollen.}{ENU:Select the compression method to be used for image data in\nDORVOTRO Soft Proof files.}{DEU:Geben Sie an, mit welcher Methode die Bilddaten in der Softproof-Datei\nkomprimiert werden sollen.}", null),
                    new Parameter_attr(-3, ",JPG2000=", "{JPN:JPEG2000}{ENU:JPEG2000}{DEU:JPEG2000}"),
                    new Parameter_attr(-1, "~~", "{JPN:(Workflow Standard)}{ENU:(Workflow Standard)}{DEU:(Workflow Standard)}")
                }),
                new Parameter_type("2", "HFM:T_SOFTPROOF_MAX_DELTAE", new Parameter_attr[]
                {
                    new Parameter_attr(2, "0", "{ENU:}"),
                    new Parameter_attr(13, "{ENU:A monitor is only capable of correctly simulating a printing process,\nif shown colors are close enough. Use this parameter to specify the\nmaximum deviation (in dE) of monitor colors and printing colors.\nThe soft proof status is set to 'rejected' if the actual deviation is higher.}{DEU:Geben sie an, wie weit eine auf dem Monitor angezeigte Farbe von der gleichen\nFarbe auf dem Ausgabegerät abweichen darf. Überschreitet ein Monitor diesen Wert,\nwird der Softproof-Status auf 'zurückgewiesen' gesetzt.\n\nBei einer zu großen Abweichung reicht die Farbdarstellung des Monitors nicht aus,\num den Druckprozess korrekt zu simulieren.}", null)
                }),
                new Parameter_type("0", "HFM:T_MAIN_ACTION", new Parameter_attr[]
                {
                    new Parameter_attr(-10, "HFI_CVTTOSOFTPROOF.PL", "{ENU:Flat PDF/Softproof (*.PDF)}"),
                    new Parameter_attr(-13, "HFI_CVTTOORIS.PL", "{ENU:DORVOTRO Layout}"),
                    new Parameter_attr(-16, "HFI_CVTTOPDF.PL", "{ENU:PDF (*.PDF)}"),
                    new Parameter_attr(-2, null, "{ENU:Please select}"),
                    new Parameter_attr(-19, "HFI_CVTTOTIFF.PL", "{ENU:Tiff (*.TIF)}"),
                    new Parameter_attr(-5, "HFI_CVTTODS.PL", "{ENU:Dainippon Screen (DS_FINAL)}"),
                    new Parameter_attr(-22, "HFI_CVTTOFUJI.PL", "{ENU:Fuji Tiff/It}"),
                    new Parameter_attr(-8, "HFI_CVTTOCORRPS.PL", "{ENU:Flat PostScript, color corrected (*.PS)}"),
                    new Parameter_attr(-25, "HFI_CVTTOSAME.PL", "PicConvert"),
                    new Parameter_attr(-11, "HFI_CVTTOHANDSHAKE.PL", "{ENU:Scitex Handshake}"),
                    new Parameter_attr(13, "{ENU:Select the target image format or output function\n*IMPORTANT*: This parameter has impact on existence of other parameters\nwhich are specific to the selected format or function.\nAfter changing this parameter, apply and close the settings dialog\nto force a configuration reload with correct set of parameters!}", null),
                    new Parameter_attr(-14, "HFI_CVTTOORISVMS.PL", "{ENU:DORVOTRO VMS Layout}"),
                    new Parameter_attr(-17, "HFI_CVTTOTRUEPROOF.PL", "{ENU:PDF/Trueproof (*.PDF)}"),
                    new Parameter_attr(-3, "HFI_CVTTOBMP.PL", "{ENU:Windows Bitmap (*.BMP)}"),
                    new Parameter_attr(-20, "HFI_CVTTOTIFFIT.PL", "{ENU:Tiff/It}"),
                    new Parameter_attr(-6, "HFI_CVTTOFLATEPS.PL", "{ENU:Flat EPS/DCS (*.EPS)}"),
                    new Parameter_attr(-23, "HFI_CVTTODIRECTPDF.PL", "{ENU:Only PDF to PDF, color corrected (*.PDF)}"),
                    new Parameter_attr(-9, "HFI_CVTTOFLATPDF.PL", "{ENU:Flat PDF (*.PDF)}"),
                    new Parameter_attr(-12, "HFI_CVTTOKARAT.PL", "{ENU:Scitex Handshake Karat compatible}"),
                    new Parameter_attr(-15, "HFI_CVTTOEPS.PL", "{ENU:EPS/DCS (*.EPS)}"),
                    new Parameter_attr(-1, "~~", "{ENU:(Workflow Standard)}"),
                    new Parameter_attr(-18, "HFI_CVTTOPS.PL", "{ENU:PostScript (*.PS)}"),
                    new Parameter_attr(-4, "HFI_CVTTOJPEG.PL", "{ENU:Jpeg (*.JPG)}"),
                    new Parameter_attr(-21, "HFI_CVTTOINKCHECK.PL", "{ENU:Tiff/inkcheck}"),
                    new Parameter_attr(-7, "HFI_CVTTOFLATPS.PL", "{ENU:Flat PostScript (*.PS)}"),
                    new Parameter_attr(-24, "DIRECTPROOF", "{ENU:Proof on printer device}")
                }),
                new Parameter_type("0", "HFM:T_RECO_OUT", new Parameter_attr[]
                {
                    new Parameter_attr(13, "{DEU:}{ENU:}{JPN:}", null)
                }),
                new Parameter_type("0", "HFM:T_RECO_AUTO_ORIENTATION", new Parameter_attr[]
                {
                    new Parameter_attr(-2, null, "{DEU:Nicht automatisch drehen}{ENU:No automatic rotation}{JPN:自動回転しない}"),
                    new Parameter_attr(13, "{DEU:Mit diesem Parameter kann eingestellt werden, dass das Ausgabedokument\nje nach Seitenformat automatisch gedreht wird. Es kann gedreht werden,\nwenn die Breite (X) größer als die Höhe (Y) ist oder umgekehrt.\n\nDie Richtung des automatischen Drehens legen Sie mit dem Parameter\n'Orientierung' fest. Diesen finden Sie im Dialog, der durch Doppelklick\nauf den Parameter '...Exportparameter' erscheint.}{ENU:Use this parameter to automatically rotate output documents depending\non the page format. They can be rotated if the width (X) is greater than\nthe height (Y) or vice versa.\n\nUse the 'Orientation' option to specify the direction of automatic\nrotation. This option is located in the dialog which appears when\ndouble-clicking the '... export parameters' option.}{JPN:このパラメータは、ページのフォーマットによってドキュメントを自動的に\n回転させる場合に使用します。 例えば、幅(X)が高さ(Y)より大きい場合や、または、\nその逆の場合など。\n\n'回転' オプションを使用して、自動回転の方向を指定することができます。\nこのオプションは、'...出力パラメータ'オプションをダブルクリックすると表示される\nダイアログにあります。}", null),
                    new Parameter_attr(-3, "1", "{DEU:Automatisch drehen, wenn X größer Y}{ENU:Automatic rotation if X greater than Y}{JPN:幅(X)が高さ(Y)より大きい場合に自動回転}"),
                    new Parameter_attr(-1, "~~", "{DEU:(Workflow Standard)}{ENU:(Workflow Standard)}{JPN:(Workflow Standard)}"),
                    new Parameter_attr(-4, "2", "{DEU:Automatisch drehen, wenn X kleiner Y}{ENU:Automatic rotation if X less than Y}{JPN:幅(X)が高さ(Y)より小さい場合に自動回転}")
                }),
                new Parameter_type("0", "HFM:T_PSSEP", new Parameter_attr[]
                {
                    new Parameter_attr(13, "{DEU:Verwenden Sie diesen Parameter bei der Verarbeitung separierter Postscript-\nund PDF-Dateien, die aus einer einzelnen Datei bestehen, wenn in dieser Datei\nkeine Informtationen über die Reihenfolge der Farbauszüge gespeichert ist.\n\nGeben Sie die Farbauszüge an in der Reihenfolge, in der sie in der Datei\ngespeichert sind. Die Namen müssen jeweils durch ein Komma getrennt werden.\nAuszugsnamen, die Leerzeichen enthalten, müssen in doppelte Anführungszeichen\ngesetzt werden. Beispiel:\n   C,M,K,Y,\"HKS 54 E\"\n\nDer vorliegende Parameter ist ist nur verfügbar, wenn für den Parameter 'Eingabeformat'\ndie Einstellung 'Standard', 'PS/PDF' oder 'PS/PDF, immer unsepariert ausgeben' gewählt wurde.}{ENU:Use this parameter when processing separated PostScript and PDF documents\nconsisting of a single file, if this file does not contain any information\nabout the sequence of color separations.\n\nEnter the color separation names in the order in which they are stored in the\nfile using a comma as a separator. Spot color names containing blanks must be\nenclosed in double quotes. Example:\n   C,M,K,Y,\"HKS 54 E\"\n\nThis parameter is only available if the 'Input format' parameter has\nbeen set to 'Default', 'PS/PDF' or 'PS/PDF, always composite output'.}{JPN:この設定は、分版されていて色分解の順序等の情報を含んでいない PostScript や PDF を\n処理する時に用います。\n\n色分解の順序と同にようにコンマで区切って、色分解を指定します。\nスポットカラー名にスペースが含まれる場合は、ダブルコーテーションで\n囲む必要があります。 例:\n   C,M,K,Y,\"HKS 54 E\"\n\nこの設定は'入力フォーマット'設定で、'デフォルト'、'PS/PDF'、または'PostScript/PDF, コンポジット出力'を選択した場合に\n'PostScript/PDF, コンポジット出力'を選択した場合に有効となります。}", null)
                }),
                new Parameter_type("6", "DDS:T_PS_INPUT", new Parameter_attr[]
                {
                    new Parameter_attr(13, "{DEU:Mit einem Doppelklick auf diesen Parameter öffnen Sie einen Dialog,\nin dem Sie Einstellungen zur Verarbeitung von PS-, EPS-, PDF- und\nDCS-Dokumenten vornehmen können.}{ENU:Double-click this parameter to open a dialog allowing you to make\nsettings regarding the processing of PS, EPS, PDF and DCS documents.}{JPN:このパラメータをダブルクリックするとPS/PDF/DCS ドキュメントの処理に\n関する設定のダイアログが表示されます。}", null),
                    new Parameter_attr(7, "\"dds.exe\" /DIALOG=PS_INPUT/SINGLEPAGES/PRIVILEGE={HFM_PROG_MODE} \"%S\"", "PostScript/PDF/DCS-Eingabe-Parameter"),
                    new Parameter_attr(9, "\\(.*\\)", "%s")
                }),
                new Parameter_type("0", "HFM:T_QUEUE_ID", new Parameter_attr[]
                {
                    new Parameter_attr(-2, null, "{ENU:Please select a printer queue!}"),
                    new Parameter_attr(12, "SELECT CONCAT(wt.ID,',',wt.InternalName), CONCAT(pr.DisplayName,'/',wn.Name) FROM TWorkflowType wt,TWorkflowNode wn,TPrinter pr WHERE pr.ID = wn.PrinterID AND wt.ID = wn.WorkflowTypeID ORDER BY wt.InternalName", "{ENU:}"),
                    new Parameter_attr(-1, "~~", "{ENU:(Workflow Standard)}")
                }),
                new Parameter_type("1", "HFM:T_WAIT_FOR_IDLE_TIMEOUT_MINUTES", new Parameter_attr[]
                {
                    new Parameter_attr(2, "0", "{ENU:}"),
                    new Parameter_attr(13, "{ENU:Calibration starts as soon as the printer becomes idle.\nIf this takes too long, calibration will give up.\nEnter number of minutes a long-term job usually takes to print.\nRecommended are 15 minutes or more.}", null),
                    new Parameter_attr(3, "2147483647", "{ENU:}")
                }),
                new Parameter_type("0", "HFM:T_KARAT_DIR_STRUCTURE", new Parameter_attr[]
                {
                    new Parameter_attr(-2, null, "{DEU:Keine}{ENU:None}{JPN:なし}"),
                    new Parameter_attr(13, "{DEU:Stellen Sie hier ein, ob die Ausgabedokumente innerhalb der von\n'74 Karat'-Druckmaschinen benötigten Ordnerstruktur abgelegt werden sollen.\n\nMit 'Für Job' wird die Ordnerstruktur für hoch aufgelöste Daten erzeugt,\nmit 'Für Voransicht' die Struktur für die Grobdaten. Bei Auswahl von\n'Keine' werden alle Dateien im gleichen Verzeichnis abgelegt.}{ENU:Choose whether to store the output documents in the directory\nstructure required by '74 Karat' presses.\n\nSelect 'For jobs' to create the directory structure required for high-res data\nor 'For previews' to create the structure required for low-res data.\nIf you choose 'None' all files will be stored in the same directory.}{JPN:74 Karat印刷機用のディレクトリ構造を持つ出力ドキュメントをどこに保存するかを\n選択します。\n\n高解像度データ用のディレクトリ構造を作成する場合は、'For jobs'を選択します。\n低解像度データ用のディレクトリ構造を作成する場合は、'For previews'を選択します。\n'なし'を選択すると、全てのデータは同一のディレクトリに保存されます。}", null),
                    new Parameter_attr(-3, "JOB", "{DEU:Für Job}{ENU:For jobs}{JPN:For jobs}"),
                    new Parameter_attr(-1, "~~", "{DEU:(Workflow Standard)}{ENU:(Workflow Standard)}{JPN:(Workflow Standard)}"),
                    new Parameter_attr(-4, "ATTACHED", "{DEU:Für Voransicht}{ENU:For previews}{JPN:For previews}")
                }),
                new Parameter_type("1", "INTEGER > 0", new Parameter_attr[]
                {
                    new Parameter_attr(2, "1", "Der Wert muß 1 oder mehr betragen.")
                }),
                new Parameter_type("2", "FLOAT >= 0", new Parameter_attr[]
                {
                    new Parameter_attr(10, "this>=0", "Der Wert darf nicht negativ sein.")
                }),
                new Parameter_type("0", "CT60:COLOR_DE_FORMULA", new Parameter_attr[]
                {
                    new Parameter_attr(-2, "de94", "dE 94"),
                    new Parameter_attr(-5, "decmc_2_1", "dE CMC 2:1"),
                    new Parameter_attr(16, null, "{EN:Default}{DE:Standard}"),
                    new Parameter_attr(-3, "de2000", "dE 2000"),
                    new Parameter_attr(-6, "de96", "dE 96"),
                    new Parameter_attr(-1, "de", "dE"),
                    new Parameter_attr(-4, "decmc_1_1", "dE CMC 1:1"),
                    new Parameter_attr(-7, "de2000_2_1_1", "de 2000 2:1:1")
                }),
                new Parameter_type("0", "CT60:PROOF_CERTIFICATION_STATUS", new Parameter_attr[]
                {
                    new Parameter_attr(-2, "FAIL", "Certification failed"),
                    new Parameter_attr(16, null, "Certification not defined"),
                    new Parameter_attr(-3, "WARN", "Certified with warnings"),
                    new Parameter_attr(-1, "MISS", "Certification outstanding"),
                    new Parameter_attr(-4, "GOOD", "Certified")
                })
            };
        }

        /// <summary>
        /// Ties one Jobticket_param array to an integer kind and a postfix string, so the five
        /// lists can be walked as one sequence through g_all_job_ticket_params. It is a class, so
        /// the array holds shared references, and a change to a field is seen by every holder of
        /// that entry.
        /// </summary>
        public class Param_info
        {
            /// <summary>
            /// Set to -1 for the system list and to 3 for the other four entries built in this
            /// file. No code in this file interprets it, so the value carries no checked rule here;
            /// it only distinguishes the system list from the rest.
            /// </summary>
            public int m_kind;
            /// <summary>
            /// An empty string for the system and workflow-mail groups and never null for the
            /// entries built here. The three other groups use distinct texts that begin with '@'
            /// and end with '::'. A Param_info created without setting this field holds null, so
            /// code combining it with other text has to handle that case for instances it builds
            /// itself.
            /// </summary>
            public string m_postfix;
            /// <summary>
            /// The same array object as the corresponding static list field, not a copy. Edits to
            /// its elements show in both places, while replacing the static field with a new array
            /// does not update this reference.
            /// </summary>
            public Jobticket_param[] m_param_list;

            /// <summary>
            /// Empty constructor, used by the object initializers in the static constructor. Fields
            /// start at 0 and null until the initializer assigns them.
            /// </summary>
            public Param_info()
            {
            }
        }

        /// <summary>
        /// A value type. The arrays in g_predefined_param_types hold these rows inline, so
        /// assigning through m_attributes[i].m_Value changes the table. Copying an element into a
        /// local and editing the local leaves the table unchanged. default(Parameter_attr), or new
        /// Parameter_attr(), gives kind 0, null strings and no embedded type, which differs from
        /// what the declared constructor stores for omitted arguments.
        /// </summary>
        public struct Parameter_attr
        {
            /// <summary>
            /// Values used in this file are the negative choice numbers and the positive values 2,
            /// 3, 4, 7, 9, 10, 12, 13 and 16. Pairings hold without exception here. Every kind-13
            /// row has a null description, with m_Value null or tagged text. Every kind-16 row has
            /// a null m_Value. Every kind-12 value is an SQL SELECT statement. Every kind-4 value
            /// is a pattern string, with a message or an empty tag as its description.
            /// </summary>
            public int m_AttributeType;
            /// <summary>
            /// May be null. Holds numbers as strings ('0', '2147483647'), choice values
            /// ('use_factor', 'HFI_CVTTOPDF.PL'), '~~' in rows labelled '(Workflow Standard)', the
            /// placeholders '%s' and '%S', and pattern, SQL or command-line text. Some patterns,
            /// such as those of INET_EMAIL and URL, group with \( \), alternate with \| and repeat
            /// with \+ at run time, which is GNU basic regular-expression notation. .NET's Regex
            /// reads those escapes as literal characters. Others use only '^', '[...]', '*' and
            /// '$', which read the same in both notations.
            /// </summary>
            public string m_Value;
            /// <summary>
            /// Null, plain text, empty tags such as '{ENU:}' or '{DE:}{EN:}', or localized tagged
            /// text. In pattern rows it holds the message text, for example 'Der Wert darf nicht
            /// negativ sein.'. In choice rows it holds the label, for example '{ENU:1 day}' for
            /// 86400. The kind-7 rows carry an untagged German title and the kind-9 rows carry
            /// '%s', so a reader cannot assume the tagged form.
            /// </summary>
            public string m_Description;
            /// <summary>
            /// Null unless the fourth constructor argument is passed. Three rows pass 3: one choice
            /// row each in the soft-proof ICC output type, the scatter-bleed type and the
            /// print-cost-file type. Each of those rows also has m_Value '%s' and a browse string.
            /// As an int?, it has to be tested with HasValue or compared with null; reading .Value
            /// on any other row throws InvalidOperationException.
            /// </summary>
            public int? m_EmbeddedScalarType;
            /// <summary>
            /// Holds '' whenever the constructor default applies, which covers every row here
            /// except those three. They pass either a bare wildcard list ('*.ICC; *.ICM', '*.*') or
            /// 'description|patterns' pairs joined by '|', such as 'TIFF (*.tif,
            /// *.tiff)|*.tif;*.tiff|JPEG ...'. A default(Parameter_attr) leaves the field null
            /// instead, so a test for no browse info should use string.IsNullOrEmpty.
            /// </summary>
            public string m_EmbeddedBrowseInfo;

            /// <summary>
            /// Copies the five arguments into the fields without checks. Null values and
            /// descriptions are accepted and occur often in the tables. The two optional parameters
            /// give null and '' when omitted. Every call in this file passes either three or five
            /// arguments.
            /// </summary>
            public Parameter_attr(int p_attribute_type, string p_value, string p_description, int? p_embedded_scalar_type = null, string p_embedded_browse_info = "")
            {
                m_AttributeType = p_attribute_type;
                m_Value = p_value;
                m_Description = p_description;
                m_EmbeddedScalarType = p_embedded_scalar_type;
                m_EmbeddedBrowseInfo = p_embedded_browse_info;
            }
        }

        /// <summary>
        /// Names a value type and lists its attribute rows. Parameters link to it by carrying the
        /// same string as their third argument. Three types list distinct powers of two as choices.
        /// The print-cost format's 26 rows run from 1 to 33554432 (2^25), so all of them together
        /// give 67108863, still inside int range. The extra-info select's 14 rows run from 1 to
        /// 8192, at most 16383 together. It is a class, so every reader shares the same instances
        /// and attribute arrays.
        /// </summary>
        public class Parameter_type
        {
            /// <summary>
            /// Kept as a string even though every value used here is a single digit: '0', '1', '2',
            /// '4', '6' or '8'. Comparing it with a number needs parsing first, and a text
            /// comparison has to match exactly. No code in this file reads it.
            /// </summary>
            public string m_type;
            /// <summary>
            /// The key that parameters refer to, for example 'BOOLEAN', 'CT60:PROOF_COPIES' or
            /// 'INTEGER &gt;= 0'. Nothing here enforces uniqueness. If two types ever shared a
            /// name, a lookup that stops at the first match would never see the second.
            /// </summary>
            public string m_name;
            /// <summary>
            /// Never null for the types built here. Seven types pass an empty array: DIRECTORYNAME,
            /// CT60:PROOF_TITLE, the four two-sided offset types and INTEGER. Code has to treat
            /// Length 0 as a type without attribute rows rather than expect at least one. Rows are
            /// not sorted by kind, so lookups by kind have to scan the whole array.
            /// </summary>
            public Jobticket_params.Parameter_attr[] m_attributes;

            /// <summary>
            /// Stores its arguments as given, without validation or copying. The attribute array
            /// passed in becomes m_attributes itself, so the caller's array and the type share
            /// storage, and a null name or null array would be stored unchanged.
            /// </summary>
            public Parameter_type(string p_type, string p_name, Jobticket_params.Parameter_attr[] p_attributes)
            {
                m_type = p_type;
                m_name = p_name;
                m_attributes = p_attributes;
            }
        }
    }
}
