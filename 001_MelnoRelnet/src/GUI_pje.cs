using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using Dorvotro;
using Dorvotro.Colors;

namespace MelnoRel.net
{
    /// <summary>
    /// The preview examination's helpers: the timeout of a preview calculation, the palette files
    /// offered for spot colours, and the dialog that renames or recolours a separation.
    /// </summary>
    public partial class GUI
    {
        /// <summary>A preview calculation still "examining" after this long is taken as lost.</summary>
        private const long k_pje_image_calc_timeout_seconds = 600;

        /// <summary>
        /// Puts the "JOBSEPARATIONS:&lt;view&gt;" flag back from "examining" to "unknown" when the
        /// calculation started (…/examining-since, Unix seconds) longer ago than the timeout, or
        /// when its start time is missing, so that the next request starts it again.
        /// </summary>
        public static void check_pje_image_calc_for_timeout(Job_info p_job_info, string p_view_name)
        {
            string flag_name = "JOBSEPARATIONS:" + p_view_name;
            long started;
            long.TryParse(p_job_info.get_flag(flag_name + "/examining-since", null), out started);
            long now = (long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds;
            if (p_job_info.get_flag(flag_name, Job_info.Job_sep_status.c_unknown) == Job_info.Job_sep_status.c_examining
                && now - started > k_pje_image_calc_timeout_seconds)
                p_job_info.set_flag(flag_name, Job_info.Job_sep_status.c_unknown);
        }

        /// <summary>
        /// The job's own palette: the spot-colour table of its job ticket, when that file exists.
        /// </summary>
        public static Palette_file get_job_scgx_palette(Job_info p_job_info)
        {
            string file = JT.get_param_spoco_table(p_job_info);
            if (string.IsNullOrEmpty(file) || !File.Exists(file))
                return null;
            return new Palette_file { m_palette_file = file, m_palette_title = Path.GetFileNameWithoutExtension(file) };
        }

        /// <summary>
        /// The system palettes: every .osc file under the common files folder, sorted by path.
        /// </summary>
        public static List<Palette_file> get_dorvotro_system_palette_files()
        {
            List<Palette_file> result = new List<Palette_file>();
            if (string.IsNullOrEmpty(Global.g_common_files_dir) || !Directory.Exists(Global.g_common_files_dir))
                return result;
            string[] files = Directory.GetFiles(Global.g_common_files_dir, "*.osc", SearchOption.AllDirectories);
            Array.Sort(files, StringComparer.OrdinalIgnoreCase);
            foreach (string file in files)
                result.Add(new Palette_file { m_palette_file = file, m_palette_title = Path.GetFileNameWithoutExtension(file) });
            return result;
        }

        /// <summary>The palettes offered in the separation dialog: the job's own first, then the system's.</summary>
        private static List<Palette_file> get_offered_palette_files(Job_info p_job_info)
        {
            List<Palette_file> palettes = get_dorvotro_system_palette_files();
            Palette_file job_palette = get_job_scgx_palette(p_job_info);
            if (job_palette != null)
                palettes.Insert(0, job_palette);
            return palettes;
        }

        /// <summary>
        /// The dialog for one separation (p_sep_name, p_sep_visual): its new name and visual, and
        /// the palettes to pick a spot colour from. The new name and visual start as p_spot_name
        /// and p_spot_visual, or as the separation's own.
        /// </summary>
        public static string modify_job_separation_dialog(Session_state p_session_state, Job_info p_job_info, string p_spot_name, string p_sep_visual,
            string p_sep_name, string p_spot_visual, string p_user_agent)
        {
            List<Palette_file> palettes = get_offered_palette_files(p_job_info);
            StringBuilder html = new StringBuilder("<div class=\"modifyJobSeparation\" id=\"modifyJobSeparation\">");
            html.Append("<input type=\"hidden\" id=\"mjs_sep_name\" value=\"" + WebUtility.HtmlEncode(p_sep_name) + "\" />");
            html.Append("<input type=\"hidden\" id=\"mjs_sep_visual\" value=\"" + WebUtility.HtmlEncode(p_sep_visual) + "\" />");
            html.Append("<div>" + WebUtility.HtmlEncode(p_sep_name) + "</div>");
            html.Append("<input type=\"text\" id=\"mjs_spot_name\" value=\"" + WebUtility.HtmlEncode(string.IsNullOrEmpty(p_spot_name) ? p_sep_name : p_spot_name) + "\" />");
            html.Append("<input type=\"text\" id=\"mjs_spot_visual\" value=\"" + WebUtility.HtmlEncode(string.IsNullOrEmpty(p_spot_visual) ? p_sep_visual : p_spot_visual) + "\" />");
            html.Append("<select id=\"mjs_palette\" onchange=\"selectPaletteFile(" + p_job_info.id + ", this.value);\"><option value=\"\"></option>");
            foreach (Palette_file palette in palettes)
                html.Append("<option value=\"" + WebUtility.HtmlEncode(palette.m_palette_file) + "\">" + WebUtility.HtmlEncode(palette.m_palette_title) + "</option>");
            html.Append("</select><div id=\"mjs_palette_colors\"></div><div id=\"mjs_notice\"></div>");
            html.Append("<input type=\"button\" value=\"OK\" onclick=\"modifyJobSeparation(" + p_job_info.id + ");\" />");
            html.Append("<input type=\"button\" value=\"X\" onclick=\"endModalDialog();\" /></div>");
            return html.ToString();
        }

        /// <summary>
        /// Remembers the palette chosen in the dialog and lists its colours; a click on one asks
        /// select_color_from_palette for it.
        /// </summary>
        public static string select_palette_file(Session_state p_session_state, Job_info p_job_info, string p_sep_name, string p_palette_file)
        {
            Palette_file chosen = get_offered_palette_files(p_job_info).Find(p => p.m_palette_file == p_palette_file);
            p_session_state.m_modify_job_separation_dialog_selected_palette = chosen;
            if (chosen == null)
                return "";
            Spot_color_data_file data = get_spot_color_data_file(p_session_state, chosen.m_palette_file);
            StringBuilder html = new StringBuilder("<ul class=\"paletteColors\">");
            foreach (Color_block_cs color in data.m_spot_colors)
            {
                html.Append("<li data-visual=\"" + WebUtility.HtmlEncode(color.visual) + "\" onclick=\"selectColorFromPalette(" + p_job_info.id + ", "
                    + WebUtility.HtmlEncode(Utilities.json_from(chosen.m_palette_file)) + ", " + WebUtility.HtmlEncode(Utilities.json_from(color.name)) + ", this);\">"
                    + WebUtility.HtmlEncode(color.name) + "</li>");
            }
            return html.Append("</ul>").ToString();
        }

        /// <summary>
        /// Stores the separation p_sep_name under the new name and visual in the job ticket
        /// (CT60_PROOF_MODIFY_COLOR); an empty new name, or the separation's own name and visual,
        /// takes its modification back.
        /// </summary>
        public static void modify_job_separation(Session_state p_session_state, Job_info p_job_info, string p_spot_name, string p_sep_visual,
            string p_sep_name, string p_spot_visual, out string p_error_msg)
        {
            p_error_msg = null;
            if (string.IsNullOrEmpty(p_sep_name))
            {
                p_error_msg = Messages.get_message(Msgnums.GUI_NAME_UNKNOWN);
                return;
            }
            Dictionary<string, Pje_separation> modified = p_job_info.modified_colors ?? new Dictionary<string, Pje_separation>();
            if (string.IsNullOrEmpty(p_spot_name) || (p_spot_name == p_sep_name && p_spot_visual == p_sep_visual))
                modified.Remove(p_sep_name);
            else
                modified[p_sep_name] = new Pje_separation(p_spot_name, p_spot_visual ?? "");
            p_error_msg = p_job_info.save_modified_colors(modified);
        }
    }
}
