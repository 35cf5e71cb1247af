#pragma warning disable CS0660, CS0661

using System;

namespace Lynx {
/// <summary>
/// Each named setting owns one bit, from 0x00001 up to 0x80000, so a value can record any subset of
/// the twenty settings. Test membership with (value &amp; k_X) != 0 rather than by equality.
/// </summary>
[Flags]
public enum Db_devlink_settings {
    k_ICCProfileName                = 0x00001,
    k_TestchartName                 = 0x00002,
    k_keep_pure_black               = 0x00004,
    k_keep_100p_black               = 0x00008,
    k_BlackStartPercent             = 0x00010,
    k_GCRLevel                      = 0x00020,
    k_TotalInkCoverage              = 0x00040,
    k_ProfileType                   = 0x00080,
    k_RGBICCProfileName             = 0x00100,
    k_RGBRenderingIntent            = 0x00200,
    k_RenderingIntent               = 0x00400,
    k_MeasureMode                   = 0x00800,
    k_DeltaEType                    = 0x01000,
    k_use_xrite_prism               = 0x02000,
    k_keep_pure_colors              = 0x04000,
    k_PrinterProfileName            = 0x08000,
    k_PrinterName                   = 0x10000,
    k_PrintTargetName               = 0x20000,
    k_PaperName                     = 0x40000,
    k_use_inksaver                  = 0x80000,
    /// <summary>
    /// 0xfdfff is every bit from 0x00001 to 0x80000 except 0x02000 (0xfffff - 0x02000), so these
    /// defaults select all settings but k_use_xrite_prism. Both defaults have the same number and
    /// are aliases: comparing against either gives the same result, and ToString may print either
    /// name.
    /// </summary>
    k_user_default                  = 0xfdfff,
    k_dealer_default                = 0xfdfff,
}
public enum Db_icc_color_space {
    k_CMYK                      = 0,
    k_RGB                       = 1,
}
/// <summary>
/// Only one bit is defined; 0 means k_is_initial_iteration is clear.
/// </summary>
[Flags]
public enum Db_iter_options {
    k_is_initial_iteration      = 0x00001,
}
/// <summary>
/// Numbers run 0 to 8 in step order. Each member also appears in Db_link_log_operation under the
/// same name at this value plus 2: k_printed_testchart is 3 here and 5 there. Converting by cast
/// needs that offset, and reordering either list breaks the match.
/// </summary>
public enum Db_iter_status {
    k_changed_options           = 0,
    k_calculated_testchart      = 1,
    k_downloaded_testchart      = 2,
    k_printed_testchart         = 3,
    k_uploaded_measurement      = 4,
    k_calculated_colormatch     = 5,
    k_optimized_colormatch      = 6,
    k_generated_devicelink      = 7,
    k_downloaded_devicelink     = 8,
}
/// <summary>
/// Single-bit flag enum; 0 means no costly operation is set.
/// </summary>
[Flags]
public enum Db_license_costly_ops {
    k_create_genjob             = 0x00001,
}
/// <summary>
/// Values are explicit and run from 0 to 19 without gaps. Entries 2 to 10 mirror Db_iter_status
/// shifted by 2; the rest have no counterpart there.
/// </summary>
public enum Db_link_log_operation {
    k_created_genjob            = 0,
    k_locked_genjob             = 1,
    k_changed_options           = 2,
    k_calculated_testchart      = 3,
    k_downloaded_testchart      = 4,
    k_printed_testchart         = 5,
    k_uploaded_measurement      = 6,
    k_calculated_colormatch     = 7,
    k_optimized_colormatch      = 8,
    k_generated_devicelink      = 9,
    k_downloaded_devicelink     = 10,
    k_allocated_license         = 11,
    k_dismissed_colormatch      = 12,
    k_unlocked_genjob           = 13,
    k_deleted_genjob            = 14,
    k_renamed_genjob            = 15,
    k_created_template          = 16,
    k_changed_template          = 17,
    k_deleted_template          = 18,
    k_applied_template          = 19,
}
/// <summary>
/// Flag enum, so one value may mark several kinds at once; k_printer | k_paper gives 0x06.
/// </summary>
[Flags]
public enum Db_manufacturer_products {
    k_other                     = 0x00001,
    k_printer                   = 0x00002,
    k_paper                     = 0x00004,
    k_ink                       = 0x00008,
}
/// <summary>
/// The number of each member equals the digit in its condition name, m0 to m3, so (int)mode gives
/// that digit directly.
/// </summary>
public enum Db_measure_mode {
    k_illumination_condition_m0 = 0,
    k_illumination_condition_m1 = 1,
    k_illumination_condition_m2 = 2,
    k_illumination_condition_m3 = 3,
}
public enum Db_name_or_rule {
    k_Name                      = 0,
    k_Rule                      = 1,
}
public enum Db_preferred_profiler {
    k_cgs                       = 0,
    k_syvoza__minolta           = 1,
    k_xrite                     = 2,
}
/// <summary>
/// 0 is k_device_link_profile, so a default-initialised value reads as that type.
/// </summary>
public enum Db_profile_type {
    k_device_link_profile       = 0,
    k_output_profile            = 1,
}
/// <summary>
/// Values 0 to 4 match Db_rgb_rendering_intent member for member. But 5 is k_media_relative here
/// and k_default there, and k_default is 6 here, so a cast between the two enums is correct only
/// for k_perceptual through k_absolute_perceptual.
/// </summary>
public enum Db_rendering_intent {
    k_perceptual                = 0,
    k_relative                  = 1,
    k_saturation                = 2,
    k_absolute                  = 3,
    k_absolute_perceptual       = 4,
    k_media_relative            = 5,
    k_default                   = 6,
}
/// <summary>
/// This list has no k_media_relative, so k_default sits at 5 instead of the 6 used by
/// Db_rendering_intent.
/// </summary>
public enum Db_rgb_rendering_intent {
    k_perceptual                = 0,
    k_relative                  = 1,
    k_saturation                = 2,
    k_absolute                  = 3,
    k_absolute_perceptual       = 4,
    k_default                   = 5,
}
/// <summary>
/// default(Db_user_denied_reason) is k_internal_error, the 0 member, so an unset reason reads as
/// that value.
/// </summary>
public enum Db_user_denied_reason {
    k_internal_error            = 0,
    k_client_host               = 1,
    k_license_shop              = 2,
    k_reject_msg                = 3,
    k_abstime                   = 4,
    k_reltime                   = 5,
    k_logincount                = 6,
    k_no_license                = 7,
}
/// <summary>
/// k_SECOND is 0 and therefore the default expire type.
/// </summary>
public enum Db_user_expire_type {
    k_SECOND                    = 0,
    k_MONTH                     = 1,
    k_LOGINCOUNT                = 2,
}
/// <summary>
/// Unlike the other log enum here, this one is [Flags]. Each operation has its own bit from 0x00001
/// to 0x01000, so several can be combined, e.g. k_login | k_logout = 0x60.
/// </summary>
[Flags]
public enum Db_user_log_operation {
    k_other                     = 0x00001,
    k_created                   = 0x00002,
    k_deleted                   = 0x00004,
    k_purged                    = 0x00008,
    k_recovered                 = 0x00010,
    k_login                     = 0x00020,
    k_logout                    = 0x00040,
    k_joining                   = 0x00080,
    k_leaving                   = 0x00100,
    k_updated                   = 0x00200,
    k_login_failure             = 0x00400,
    k_suspended                 = 0x00800,
    k_resumed                   = 0x01000,
}
/// <summary>
/// Backed by long because the bits run from bit 0 up to bit 47 (0x800000000000), past what a 32-bit
/// int holds. Each member is one bit, so a set of privileges combines with | into one 64-bit value
/// and is tested with &amp;.
/// </summary>
[Flags]
public enum Db_user_privileges : long {
    k_manage_system             = 0x00000001L,
    k_manage_dealers            = 0x00000002L,
    k_role_dealer               = 0x00000004L,
    k_role_user                 = 0x00000008L,
    k_select_group              = 0x00000010L,
    k_change_password           = 0x00000020L,
    k_change_contact            = 0x00000040L,
    k_see_all_options           = 0x00000080L,
    k_mod_all_options           = 0x00000100L,
    k_receive_registration_requests = 0x00000200L,
    k_debug_system              = 0x00000400L,
    k_recover_deleted_items     = 0x00000800L,
    k_any_license_shop_url      = 0x00001000L,
    k_call_certification        = 0x00002000L,
    k_call_ink_saver            = 0x00004000L,
    k_call_evaluation           = 0x00008000L,
    k_system_users              = 0x00010000L,
    k_system_events             = 0x00020000L,
    k_system_licenses           = 0x00040000L,
    k_system_testcharts         = 0x00080000L,
    k_system_iccprofiles        = 0x00100000L,
    k_system_printer_devices    = 0x00200000L,
    k_system_print_targets      = 0x00400000L,
    k_system_print_media        = 0x00800000L,
    k_system_settings           = 0x01000000L,
    k_dealer_create             = 0x02000000L,
    k_dealer_delete             = 0x04000000L,
    k_dealer_contact            = 0x08000000L,
    k_dealer_options            = 0x10000000L,
    k_dealer_accounts           = 0x20000000L,
    k_dealer_licenses           = 0x40000000L,
    /// <summary>
    /// 0x80000000 is bit 31 and would be negative as an int. The long base type and the L suffix
    /// keep it and every later value positive.
    /// </summary>
    k_customer_create           = 0x80000000L,
    k_customer_delete           = 0x100000000L,
    k_customer_contact          = 0x200000000L,
    k_customer_options          = 0x400000000L,
    k_customer_accounts         = 0x800000000L,
    k_customer_licenses         = 0x1000000000L,
    k_change_company_contact    = 0x2000000000L,
    k_change_company_style      = 0x4000000000L,
    k_license_history           = 0x8000000000L,
    k_select_dealer             = 0x10000000000L,
    k_member_of_any_group       = 0x20000000000L,
    k_manage_company_links      = 0x40000000000L,
    k_company_link_edit_get     = 0x80000000000L,
    k_company_link_edit_put     = 0x100000000000L,
    k_company_link_delete       = 0x200000000000L,
    k_company_link_utilize      = 0x400000000000L,
    k_enable_g7_calcs           = 0x800000000000L,
}
}

namespace Dorvotro {
/// <summary>
/// Plain pair of 32-bit floats; a default FPoint is (0, 0).
/// </summary>
public struct FPoint {
    public float m_x;
    public float m_y;
}

/// <summary>
/// Children can be reached by index through num_nodes and get_child, or by name through find_node.
/// value has both get and set, so content can be read and replaced on the same object.
/// </summary>
public interface Xml_node {
    string name { get; }
    int num_nodes();
    Xml_node get_child(int p_index);
    string value { get; set; }
    Xml_node find_node(string p_node_name);
    string find_attr(string p_attr_name);
    /// <summary>
    /// This overload returns a bool and passes the value out, so a caller can branch on the result
    /// instead of inspecting the returned string.
    /// </summary>
    bool find_attr(string p_attr_name, out string p_attr_value);
    /// <summary>
    /// p_element_value defaults to "", so new_node(name) needs only the element name; the created
    /// node is returned for further calls such as add_attr.
    /// </summary>
    Xml_node new_node(string p_element_name, string p_element_value = "");
    void add_attr(string p_attr_name, string p_attr_value);
    void clear_node();
    void delete_node(string p_node_name);
}
}

namespace Dorvotro.Certification {
/// <summary>
/// One bit is defined; 0 means no listed action is recorded.
/// </summary>
[Flags]
public enum Db_certification_actions_done {
    k_fuji_data_sent            = 0x00001,
}
/// <summary>
/// Selects the colour-difference formula. k_decmc_1_1 and k_decmc_2_1 are the same CMC formula with
/// lightness:chroma weights of 1:1 and 2:1.
/// </summary>
public enum Db_certification_delta_e_type {
    k_dE                        = 0,
    k_de94                      = 1,
    k_de2000                    = 2,
    k_decmc_1_1                 = 3,
    k_decmc_2_1                 = 4,
}
/// <summary>
/// Numbers rise from k_inside (0) through k_warning (1) to k_outside (2). The larger of two results
/// is therefore the one farther outside, so a plain &gt; comparison can pick it.
/// </summary>
public enum Db_certification_result {
    k_inside                    = 0,
    k_warning                   = 1,
    k_outside                   = 2,
}
/// <summary>
/// Shares 0 to 2 (cmyk, rgb, lab) with Db_chan_target_usage. But 3 is k_nclr here and k_displayrgb
/// there, so a cast between the two is meaningful only below 3.
/// </summary>
public enum Db_chan_ref_usage {
    k_cmyk                      = 0,
    k_rgb                       = 1,
    k_lab                       = 2,
    k_nclr                      = 3,
}
public enum Db_chan_target_usage {
    k_cmyk                      = 0,
    k_rgb                       = 1,
    k_lab                       = 2,
    k_displayrgb                = 3,
}
/// <summary>
/// Same numbers as Lynx.Db_name_or_rule: 0 for k_Name and 1 for k_Rule.
/// </summary>
public enum Db_kind {
    k_Name                      = 0,
    k_Rule                      = 1,
}
/// <summary>
/// Numbered in C, M, Y, K order and usable as a 0-based channel index. Ymck_f_cs declares its
/// fields as y, m, c, k, so this number is not a field position in that struct.
/// </summary>
public enum Db_process_color {
    k_C                         = 0,
    k_M                         = 1,
    k_Y                         = 2,
    k_K                         = 3,
}
/// <summary>
/// Every member carries an explicit value, running 0 to 53 without gaps, so stored numbers stay
/// valid if lines move. A new code takes the next free number, 54.
/// </summary>
public enum Db_proof_standard_code {
    k_other                     = 0,
    k_validation_print          = 1,
    k_validation_print_testchart = 2,
    k_fogra                     = 3,
    k_fogratestchart            = 4,
    k_fogra2007                 = 5,
    k_swop                      = 6,
    k_sicogif                   = 7,
    k_dap                       = 8,
    k_newspaper                 = 9,
    k_softproof                 = 10,
    k_japancolor                = 11,
    k_japancolortestchart       = 12,
    k_psd_mr_a                  = 13,   // Minware Digital Proof
    k_psd_mr_b                  = 14,   // Minware Digital Proof
    k_psd_mr_c                  = 15,   // Minware Digital Proof
    k_psd_sbs_a                 = 16,   // CGATS 21.2 Scatter
    k_psd_sbs_b                 = 17,   // Scatter
    k_psd_sbs_c                 = 18,   // Newspaper Wet Blend
    k_psd_pv_a                  = 19,   // PSD Validation
    k_psd_pv_b                  = 20,   // PSD Validation
    k_psd_pv_c                  = 21,   // PSD Validation
    k_idea_cw2013               = 22,
    k_idea_rpc2011              = 23,
    k_psd_sbs_a_2016            = 24,   // CGATS 21.3 Scatter
    k_psd_sbs_b_2016            = 25,   // Scatter No Achromatic
    k_psd_sbs_c_2016            = 26,   // Scatter Mixed Inking
    k_psd_mr_a_2016             = 27,   // Digital Proof
    k_psd_mr_b_2016             = 28,   // Digital Proof No Achromatic
    k_psd_mr_c_2016             = 29,   // Digital Proof Mixed Inking
    k_fogra_2016                = 30,   // FOGRA 2016
    k_gracol_digital_press      = 31,
    k_it874_fogra_valid         = 32,
    k_it874_idealliance         = 33,
    k_it874_japan_instr         = 34,
    k_japancolor_km             = 35,
    k_japancolor_proof_km       = 36,
    k_g7_sf_offset_print        = 37,
    k_g7_proof                  = 38,
    k_g7_targeted               = 39,
    k_g7_grayscale              = 40,
    k_jmpa_color_2018           = 41,
    k_psd_sbs_a_2018            = 42,
    k_psd_sbs_b_2018            = 43,
    k_psd_sbs_c_2018            = 44,
    k_g7_proof_std              = 45,
    k_g7_targeted_std           = 46,
    k_apple_v5_g13_tk_f         = 47,
    k_japancolor_rev            = 48,
    k_iso_validation_print_2021 = 49,
    k_iso_validation_print_2021_tc= 50,
    k_psd_mr_a_2022             = 51,   // Digital Proof
    k_psd_mr_b_2022             = 52,   // Digital Proof No Achromatic
    k_psd_mr_c_2022             = 53,   // Digital Proof Mixed Inking
}
} // Dorvotro.Certification

namespace Dorvotro.ColorTunerWeb {
/// <summary>
/// Numbers 0 to 3 match Db_job_task_status name for name; k_stopped (4) and k_deleted (5) exist
/// only here.
/// </summary>
public enum Db_action_log_status {
    k_suspended                 = 0,
    k_waiting                   = 1,
    k_executing                 = 2,
    k_terminated                = 3,
    k_stopped                   = 4,
    k_deleted                   = 5,
}
public enum Db_appl_action_type {
    k_action_none               = 0,
    k_action_copy               = 1,
    k_action_launch_application = 2,
    k_action_create_shortcut    = 3,
    k_action_dummy_application  = 4,
    k_action_null               = 5,
}
public enum Db_appl_load_balance_type {
    k_none                      = 0,
    k_file_count                = 1,
    k_file_size                 = 2,
    k_file_date                 = 3,
}
public enum Db_appl_load_limit_option {
    k_treat_as_error            = 0,
    k_create_new_dir            = 1,
}
/// <summary>
/// Flag bits 0x01 to 0x40; they combine, so test each with &amp; rather than by equality.
/// </summary>
[Flags]
public enum Db_appl_options {
    k_move_referenced_file      = 0x00001,
    k_update_target_links       = 0x00002,
    k_backup_target_files       = 0x00004,
    k_delete_target_files       = 0x00008,
    k_case_sensitive_names      = 0x00010,
    //^ this option is now ignored
    k_all_matching_output_path  = 0x00020,
    k_allow_call_on_hold_queue  = 0x00040,
}
/// <summary>
/// Three combinable bits; 0 means no option is set.
/// </summary>
[Flags]
public enum Db_appl_param_option {
    k_imported_file             = 0x00001,
    k_allow_nul_dir             = 0x00002,
    k_quote_backslashes         = 0x00004,
}
/// <summary>
/// k_par_hot_none is 0, so a default parameter type reads as none. The other members are
/// consecutive up to 13.
/// </summary>
public enum Db_appl_param_type {
    k_par_hot_none              = 0,
    k_par_hot_document          = 1,
    k_par_config_filename       = 2,
    k_par_user_defined          = 3,
    k_par_hot_original_document = 4,
    k_par_hot_temp_file         = 5,
    k_par_hot_link              = 6,
    k_par_hot_output_dir        = 7,
    k_par_hot_relative_dir      = 8,
    k_par_hot_root_dir          = 9,
    k_par_hot_error_dir         = 10,
    k_par_hot_success_dir       = 11,
    k_par_hot_temp_dir          = 12,
    k_par_hot_jobid             = 13,
}
/// <summary>
/// Ordered by rising priority, but k_normal is 1, not 0, so default(Db_appl_priority) is
/// k_below_normal.
/// </summary>
public enum Db_appl_priority {
    k_below_normal              = 0,
    k_normal                    = 1,
    k_above_normal              = 2,
}
/// <summary>
/// The only member is k_yes with value 0, so every default-initialised value already reads as
/// k_yes; no other value has a name.
/// </summary>
public enum Db_custom_parameter_system_wide {
    k_yes                       = 0,
}
/// <summary>
/// Three combinable bits; 0 means none is set.
/// </summary>
[Flags]
public enum Db_hotfolder_options {
    k_persistent                = 0x00001,
    k_valid                     = 0x00002,
    k_use_polling               = 0x00004,
}
/// <summary>
/// 0 is k_missing, so an unset status reads as missing.
/// </summary>
public enum Db_job_files_status {
    k_missing                   = 0,
    k_receiving                 = 1,
    k_available                 = 2,
    k_warning                   = 3,
    k_error                     = 4,
}
/// <summary>
/// Four single bits. k_no_automatic_file_preview is 0x00002 here, not the 0x04000 used by
/// Db_workflow_node_options.
/// </summary>
[Flags]
public enum Db_job_options {
    k_ignore_dorvotro_works_files   = 0x00001,
    k_no_automatic_file_preview = 0x00002,
    k_def_subfolder_schedule    = 0x00004,
    k_no_subfolder_schedule     = 0x00008,
}
/// <summary>
/// Seven classes numbered 0 to 6 from lowest to highest, so numeric comparison orders them;
/// default(Db_job_prio_class) is k_idle.
/// </summary>
public enum Db_job_prio_class {
    k_idle                      = 0,
    k_low                       = 1,
    k_below_normal              = 2,
    k_normal                    = 3,
    k_above_normal              = 4,
    k_high                      = 5,
    k_urgent                    = 6,
}
public enum Db_job_status_operation {
    k_terminate                 = 0,
    k_assign                    = 1,
    k_test                      = 2,
}
[Flags]
public enum Db_job_status_options {
    k_recalculate_job_version   = 0x00001,
    k_remember_log_info         = 0x00002,
    k_if_false                  = 0x00004,
    k_if_true                   = 0x00008,
    k_test_is_and_op            = 0x00010,
}
/// <summary>
/// Eight single bits from 0x01 to 0x80, so any combination of these task flags fits in the low
/// byte.
/// </summary>
[Flags]
public enum Db_job_task_flags {
    k_kill_requested            = 0x00001,
    k_kill_request_seen         = 0x00002,
    k_is_startup_timer_task     = 0x00004,
    k_is_busy_empty_file        = 0x00008,
    k_is_lock_retry             = 0x00010,
    k_is_applctrl_disconnected  = 0x00020,
    k_is_applctrl_no_openresult = 0x00040,
    k_is_applctrl_needs_retry   = 0x00080,
}
/// <summary>
/// Bits of TWorkflowNode.QueueIsHeld. The console's queue hold and the hold after a counted
/// release are the file-trigger bit 0x01; 0x80 is the master hold that calibration sets.
/// </summary>
[Flags]
public enum Db_workflow_node_queue_is_held {
    /// <summary>
    /// The first three bits equal 1 &lt;&lt; (int)Db_job_task_issued_by: k_file 0 gives 0x01,
    /// k_time 1 gives 0x02, k_user 2 gives 0x04. 0x80 sits apart, so it can be set or cleared
    /// without touching them.
    /// </summary>
    k_hold_issuedby_file        = 0x01,
    k_hold_issuedby_time        = 0x02,
    k_hold_issuedby_user        = 0x04,
    k_all_queues_held           = 0x80,
}
/// <summary>
/// These numbers 0 to 2 line up as shift counts with the hold bits of
/// Db_workflow_node_queue_is_held and the timer-advance bits of Db_workflow_node_options.
/// Renumbering them breaks both correspondences.
/// </summary>
public enum Db_job_task_issued_by {
    k_file                      = 0,
    k_time                      = 1,
    k_user                      = 2,
}
/// <summary>
/// Flag enum despite the graded names, so one value can hold several severities, e.g. k_warning |
/// k_error = 0x06.
/// </summary>
[Flags]
public enum Db_job_task_severity {
    k_success                   = 0x00001,
    k_warning                   = 0x00002,
    k_error                     = 0x00004,
    k_fatal                     = 0x00008,
    k_internal                  = 0x00010,
}
public enum Db_job_task_status {
    k_suspended                 = 0,
    k_waiting                   = 1,
    k_executing                 = 2,
    k_terminated                = 3,
}
/// <summary>
/// Bit n stands for hour n, from k_H00 at bit 0 to k_H23 at bit 23. Hour 14 is 1 &lt;&lt; 14 =
/// 0x4000 = k_H14, and every hour together is 0x00FFFFFF.
/// </summary>
[Flags]
public enum Db_job_timer_hours {
    k_H00                       = 0x00000001,
    k_H01                       = 0x00000002,
    k_H02                       = 0x00000004,
    k_H03                       = 0x00000008,
    k_H04                       = 0x00000010,
    k_H05                       = 0x00000020,
    k_H06                       = 0x00000040,
    k_H07                       = 0x00000080,
    k_H08                       = 0x00000100,
    k_H09                       = 0x00000200,
    k_H10                       = 0x00000400,
    k_H11                       = 0x00000800,
    k_H12                       = 0x00001000,
    k_H13                       = 0x00002000,
    k_H14                       = 0x00004000,
    k_H15                       = 0x00008000,
    k_H16                       = 0x00010000,
    k_H17                       = 0x00020000,
    k_H18                       = 0x00040000,
    k_H19                       = 0x00080000,
    k_H20                       = 0x00100000,
    k_H21                       = 0x00200000,
    k_H22                       = 0x00400000,
    k_H23                       = 0x00800000,
}
/// <summary>
/// Day d is bit d - 1: k_D01 is 0x1 and k_D31 is 1 &lt;&lt; 30 = 0x40000000. All 31 days together
/// give 0x7FFFFFFF, which still fits the int base type; a further bit would be bit 31, the sign
/// bit.
/// </summary>
[Flags]
public enum Db_job_timer_monthdays {
    k_D01                       = 0x00000001,
    k_D02                       = 0x00000002,
    k_D03                       = 0x00000004,
    k_D04                       = 0x00000008,
    k_D05                       = 0x00000010,
    k_D06                       = 0x00000020,
    k_D07                       = 0x00000040,
    k_D08                       = 0x00000080,
    k_D09                       = 0x00000100,
    k_D10                       = 0x00000200,
    k_D11                       = 0x00000400,
    k_D12                       = 0x00000800,
    k_D13                       = 0x00001000,
    k_D14                       = 0x00002000,
    k_D15                       = 0x00004000,
    k_D16                       = 0x00008000,
    k_D17                       = 0x00010000,
    k_D18                       = 0x00020000,
    k_D19                       = 0x00040000,
    k_D20                       = 0x00080000,
    k_D21                       = 0x00100000,
    k_D22                       = 0x00200000,
    k_D23                       = 0x00400000,
    k_D24                       = 0x00800000,
    k_D25                       = 0x01000000,
    k_D26                       = 0x02000000,
    k_D27                       = 0x04000000,
    k_D28                       = 0x08000000,
    k_D29                       = 0x10000000,
    k_D30                       = 0x20000000,
    k_D31                       = 0x40000000,
}
/// <summary>
/// Month m, with January as 1, is bit m - 1; all twelve together are 0xFFF.
/// </summary>
[Flags]
public enum Db_job_timer_months {
    k_jan                       = 0x00001,
    k_feb                       = 0x00002,
    k_mar                       = 0x00004,
    k_apr                       = 0x00008,
    k_may                       = 0x00010,
    k_jun                       = 0x00020,
    k_jul                       = 0x00040,
    k_aug                       = 0x00080,
    k_sep                       = 0x00100,
    k_oct                       = 0x00200,
    k_nov                       = 0x00400,
    k_dec                       = 0x00800,
}
/// <summary>
/// Sunday is bit 0 and Saturday bit 6, matching System.DayOfWeek numbers (Sunday = 0). So 1
/// &lt;&lt; (int)dayOfWeek yields the member, and all seven days are 0x7F.
/// </summary>
[Flags]
public enum Db_job_timer_weekdays {
    k_sun                       = 0x00001,
    k_mon                       = 0x00002,
    k_tue                       = 0x00004,
    k_wed                       = 0x00008,
    k_thu                       = 0x00010,
    k_fri                       = 0x00020,
    k_sat                       = 0x00040,
}
[Flags]
public enum Db_printer_capabilities {
    k_autocalibration           = 0x00001,
}
/// <summary>
/// 0 is k_printer, so an unset device kind reads as k_printer rather than k_fileout.
/// </summary>
public enum Db_printer_device_kind {
    k_printer                   = 0,
    k_fileout                   = 1,
}
/// <summary>
/// Three combinable bits, e.g. k_same_user | k_same_customer = 0x05.
/// </summary>
[Flags]
public enum Db_priv_accept_owner {
    k_same_user                 = 0x00001,
    k_same_usergroup            = 0x00002,
    k_same_customer             = 0x00004,
}
[Flags]
public enum Db_priv_options {
    k_assignable                = 0x00001,
}
public enum Db_user_session_is_console {
    k_yes                       = 0,
}
/// <summary>
/// 0 is k_jobcond_none, the default condition.
/// </summary>
public enum Db_workflow_node_job_plan_condition {
    k_jobcond_none              = 0,
    k_jobcond_needid            = 1,
    k_jobcond_needplan          = 2,
    k_jobcond_implplan          = 3,
}
/// <summary>
/// 0 is k_jobvers_use_recent, so that is the default version option.
/// </summary>
public enum Db_workflow_node_job_version_option {
    k_jobvers_use_recent        = 0,
    k_jobvers_use_highest_used  = 1,
    k_jobvers_use_next_unused   = 2,
    k_jobvers_create_next       = 3,
}
/// <summary>
/// Fifteen single bits from 0x00001 to 0x04000. Some names recur in other flag enums with different
/// bits, so never compare these numerically with a Db_job_options or Db_workflow_type_options
/// value.
/// </summary>
[Flags]
public enum Db_workflow_node_options {
    k_no_hotfolder_schedule     = 0x00001,
    k_job_tracking_enabled      = 0x00002,
    k_delete_empty_subdir       = 0x00004,
    k_no_subfolder_schedule     = 0x00008,
    k_manual_start              = 0x00010,
    k_ignore_dotstar_names      = 0x00020,
    k_task_requires_file        = 0x00040,
    /// <summary>
    /// The three timer-advance bits are 0x80 &lt;&lt; (int)Db_job_task_issued_by: file 0 gives
    /// 0x80, time 1 gives 0x100, user 2 gives 0x200.
    /// </summary>
    k_timer_advance_on_file_issued_task= 0x00080,
    k_timer_advance_on_time_issued_task= 0x00100,
    k_timer_advance_on_user_issued_task= 0x00200,
    k_timer_advance_on_app_start= 0x00400,
    k_timer_triggers_on_startup = 0x00800,
    k_only_workflowtype_timer   = 0x01000,
    k_timer_triggers_job_delete = 0x02000,
    /// <summary>
    /// k_no_automatic_file_preview is 0x04000 here but 0x00002 in Db_job_options and
    /// Db_workflow_type_options.
    /// </summary>
    k_no_automatic_file_preview = 0x04000,
}
/// <summary>
/// Five single bits from 0x01 to 0x10; they combine freely.
/// </summary>
[Flags]
public enum Db_workflow_path_options {
    k_pattern_use_full_path     = 0x00001,
    k_keep_output_tree          = 0x00002,
    k_create_extra_link         = 0x00004,
    k_apply_next_rule           = 0x00008,
    k_delete_file               = 0x00010,
}
/// <summary>
/// k_job_tracking_enabled is 0x00001 here but 0x00002 in Db_workflow_node_options.
/// </summary>
[Flags]
public enum Db_workflow_type_options {
    k_job_tracking_enabled      = 0x00001,
    k_no_automatic_file_preview = 0x00002,
    k_preview_for_all_pages     = 0x00004,
}
/// <summary>
/// default(Db_works_server_status) is k_stopped; the numbers follow stopped, starting, alive,
/// stopping.
/// </summary>
public enum Db_works_server_status {
    k_stopped                   = 0,
    k_starting                  = 1,
    k_alive                     = 2,
    k_stopping                  = 3,
}
} // Dorvotro.ColorTunerWeb

namespace Dorvotro.Colors {
public enum Color_space {
    k_single_separation     = 0,
    k_multi_separation      = 1,
}
/// <summary>
/// Three floats named after the L, a and b axes of Lab colour, declared in that order.
/// </summary>
public struct Lab_f_cs {
    public    float         l;
    public    float         a;
    public    float         b;
}
public struct Ymck_f_cs {
    public    float         y;
    public    float         m;
    public    float         c;
    public    float         k;
}
} // Dorvotro.Colors

namespace Dorvotro.DB_interface {
/// <summary>
/// No explicit values, so members count up from k_unknown = 0; k_int8 is 20 and k_uint8 is 21.
/// Inserting a member anywhere but the end shifts every later number.
/// </summary>
public enum Column_type {
    k_unknown,
    k_in_attributes,
    k_int16,
    k_uint16,
    k_int32,
    k_uint32,
    k_int64,
    k_uint64,
    k_decimal,          // in .NET decimal
    k_float,            ///< C# Single
    k_guid,
    k_bool,
    k_date,
    k_date_time,
    k_mysql_timestamp,
    k_byte_array,       ///< C# byte[]
    k_string,           ///< C# string
    k_binary_string,    ///< C# string with ISO Latin1 encoding
    k_mysql_enum,
    k_mysql_set,
    k_int8,
    k_uint8
}
/// <summary>
/// Largest byte sizes for text and blob columns. The values equal the MySQL limits for TEXT and
/// BLOB (65535), MEDIUMTEXT (16777215), and LONGTEXT and LONGBLOB (4294967295).
/// </summary>
internal static class Constants {
    public const    UInt32      k_db_max_text_size        = (1u << 16) - 1;
    public const    UInt32      k_db_max_medium_text_size = (1u << 24) - 1;
    /// <summary>
    /// 1u &lt;&lt; 31 is 0x80000000; doubling it wraps to 0 in 32 bits, and subtracting 1 wraps to
    /// 0xFFFFFFFF = 4294967295, the UInt32 maximum. Constant expressions are checked at compile
    /// time, so without unchecked this line would not compile.
    /// </summary>
    public const    UInt32      k_db_max_long_text_size   = unchecked((1u << 31) * 2 - 1);
    public const    UInt32      k_db_max_blob_size        = (1u << 16) - 1;
    public const    UInt32      k_db_max_long_blob_size   = unchecked((1u << 31) * 2 - 1);
}
/// <summary>
/// Implicit numbering from 0, so a default Db_key_type is k_unknown and k_foreign_key is 4.
/// </summary>
public enum Db_key_type {
    k_unknown,
    k_primary_key,
    k_unique_key,
    k_index,
    k_foreign_key
}
/// <summary>
/// default(Fk_constraint) is k_nothing (0); k_set_null is 3.
/// </summary>
public enum Fk_constraint {
    k_nothing,
    k_cascade,
    k_restrict,
    k_set_null
}
/// <summary>
/// k_read_option_none is 0, and HasFlag with a zero flag returns true for every value. To detect no
/// options, compare with == instead.
/// </summary>
[Flags]
public enum Read_option {
    k_read_option_none         = 0,
    k_read_password_hashes     = 1,
}
} // DB_interface

namespace Dorvotro.Drawing {
/// <summary>
/// Lower-case member names; default(Drwc_draw_pattern) is normal.
/// </summary>
public enum Drwc_draw_pattern {
    normal  = 0,
    dot     = 1,
    dash    = 2,
}
/// <summary>
/// default(Drwc_text_align) is left; right is 1 and center is 2, not the other way round.
/// </summary>
public enum Drwc_text_align {
    left    = 0,
    right   = 1,
    center  = 2,
}
} // Dorvotro.Drawing
