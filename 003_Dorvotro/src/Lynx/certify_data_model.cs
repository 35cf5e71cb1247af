/*
 * Declares enumerations used by certification and printing code: delta E formula choices, the
 * purpose, status, events and operations of links between companies, device link options, extra
 * print options and user privileges. Three are [Flags] enums whose members are single bits meant
 * to be combined into masks. The rest number their members from 0 in declaration order, so a
 * member's position is its value.
 */
using System;
using MelnoRel.net;
using Lynx;

namespace Lynx {
  /* ---------------------------------------------------------------------

     + Db_delta_e_type +

     --------------------------------------------------------------------- */
  public enum Db_delta_e_type {
    /// <summary>
    /// Members take implicit values 0 to 4. If these numbers are stored or exchanged, inserting or
    /// reordering members changes their meaning.
    /// </summary>
    k_dE,
    k_dE94,
    k_dE2000,
    k_decmc_1_1,
    k_decmc_2_1
  } /* ------------------------ Db_delta_e_type enum end ------------------------ */

    /* ---------------------------------------------------------------------

       + Db_company_link_purpose +

       --------------------------------------------------------------------- */
    public enum Db_company_link_purpose
    {
        k_autotelic,
        k_notifications,
        k_devicelink_templates,
        k_measurement_data
    } /* ------------------------ Db_company_link_purpose enum end ------------------------ */

  /* ---------------------------------------------------------------------

     + Db_company_link_status +

     --------------------------------------------------------------------- */
  public enum Db_company_link_status {
    /// <summary>
    /// Values run 0 to 5 in declaration order.
    /// </summary>
    k_planned,
    k_examined,
    k_refused,
    k_accepted,
    k_utilized,
    k_closed
  } /* ------------------------ Db_company_link_status enum end ------------------------ */

  /* ---------------------------------------------------------------------

     + Db_company_link_event +

     --------------------------------------------------------------------- */
  [Flags] public enum Db_company_link_event {
    /// <summary>
    /// Each event is its own bit, so several can be reported together; k_StatusChange |
    /// k_PurposeChange = 3. A new event needs the next free shift, 1 &lt;&lt; 6.
    /// </summary>
    k_StatusChange = 1 << 0,
    k_PurposeChange = 1 << 1,
    k_NewOpenerSecret = 1 << 2,
    k_BadOpenerSecret = 1 << 3,
    k_ProviderNotesChange = 1 << 4,
    k_AcceptorNotesChange = 1 << 5
  } /* ------------------------ Db_company_link_event enum end ------------------------ */
    
  /* ---------------------------------------------------------------------

     + Db_company_link_op +

     --------------------------------------------------------------------- */
  public enum Db_company_link_op {
    /// <summary>
    /// k_other is 0, so it is the default value of any uninitialized field of this type.
    /// </summary>
    k_other,
    k_provided,
    k_revoked,
    k_accepted,
    k_released
  } /* ------------------------ Db_company_link_op enum end ------------------------ */

  /* ---------------------------------------------------------------------

     + Db_devlink_options +

     --------------------------------------------------------------------- */
  [Flags] public enum Db_devlink_options {
    /// <summary>
    /// Eight bits from 1 to 128, so any combined mask fits in one byte.
    /// </summary>
    k_keep_pure_black = 1 << 0,
    k_keep_100p_black = 1 << 1,
    k_measure_use_xrga = 1 << 2,
    k_measure_uv_cut = 1 << 3,
    k_use_xrite_prism = 1 << 4,
    k_keep_pure_colors = 1 << 5,
    k_use_inksaver = 1 << 6,
    k_use_km_profiler = 1 << 7
  } /* ------------------------ Db_devlink_options enum end ------------------------ */
} /* ------------------------------------------------------------------------ Lynx namespace end ------------------------------------------------------------------------ */

namespace MelnoRel.net {
  /* ---------------------------------------------------------------------

     + Db_print_extra_options +

     --------------------------------------------------------------------- */
  [Flags] public enum Db_print_extra_options {
    /// <summary>
    /// Nine bits from 1 to 256. The last, k_sp_is_paused at 1 &lt;&lt; 8, no longer fits in a byte.
    /// </summary>
    k_rotate = 1 << 0,
    k_single = 1 << 1,
    k_scaling = 1 << 2,
    k_cutting = 1 << 3,
    k_manual = 1 << 4,
    k_easycuttable = 1 << 5,
    k_packmayrotate = 1 << 6,
    k_sp_wait_for_client = 1 << 7,
    k_sp_is_paused = 1 << 8
  } /* ------------------------ Db_print_extra_options enum end ------------------------ */

  /* ---------------------------------------------------------------------

     + Priv +

     --------------------------------------------------------------------- */
  public enum Priv {
    /// <summary>
    /// Values run from 0 upward in declaration order.
    /// </summary>
    all_jobs_access,
    job_create,
    job_delete,
    job_control,
    job_jobticket_edit,
    queue_jobticket_edit,
    queue_control,
    job_scatterproof_edit,
    softproof_view,
    job_softproof_edit,
    certify_view,
    job_certify_edit,
    customizing_edit,
    // The administration privileges the user manager sets.
    oration_access,
    printer_queue_change,
    printer_priv_change,
    information_access,
    replotting_access,
    queue_management,
    certify_print,
    super_user,
    allow_printer_admin,
    limit_print,
    /// <summary>
    /// As the last member its value is 23, the number of privileges before it. Adding a new
    /// privilege just above it keeps that count correct.
    /// </summary>
    k_num_privileges
  } /* ------------------------ Priv enum end ------------------------ */
} /* ------------------------------------------------------------------------ MelnoRel.net namespace end ------------------------ */
