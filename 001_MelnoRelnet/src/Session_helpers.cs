using System;
using System.Collections.Generic;

namespace MelnoRel.net
{
    /// <summary>
    /// A palette file offered for spot-colour search: its path and its display title.
    /// </summary>
    public class Palette_file
    {
        public string m_palette_file;
        public string m_palette_title;
    }

    /// <summary>
    /// The colours of one palette file whose names matched a spot-colour search.
    /// </summary>
    public class Spot_color_find_hit : Palette_file
    {
        public int m_num_matches;
        public List<string> m_names;
        public List<string> m_visuals;
        public List<bool> m_has_cxf_data;
    }

    /// <summary>
    /// A palette file known not to hold a colour name, as long as the file keeps its write time.
    /// </summary>
    public class Spot_color_find_miss
    {
        public string m_spot_color_file;
        public string m_spot_color_name;
        public DateTime m_file_time;

        public Spot_color_find_miss(string p_spot_color_file, string p_spot_color_name, DateTime p_file_time)
        {
            m_spot_color_file = p_spot_color_file;
            m_spot_color_name = p_spot_color_name;
            m_file_time = p_file_time;
        }
    }

    /// <summary>
    /// The unit selector index the user last chose for each page offset field.
    /// </summary>
    public class Session_selected_units
    {
        public int m_offset_x_odd;
        public int m_offset_y_odd;
        public int m_offset_x_even;
        public int m_offset_y_even;
    }

    /// <summary>
    /// What the settings window last offered: its target job or queue and the notification
    /// events shown, so that the posted form is read only for those.
    /// </summary>
    public class Settings_dialog_state
    {
        public int m_target_id;
        public bool m_target_is_job;
        public List<string> m_shown_events = new List<string>();
    }

    /// <summary>
    /// Per view name, the separations shown in the job preview.
    /// </summary>
    public class Pje_view_cache : Dictionary<string, Dictionary<string, int>>
    {
    }
}
