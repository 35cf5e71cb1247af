/*
 * Holds measured and reference color tables. S_cval_cs carries measured and target Lab values for
 * each field. S_cref_cs carries reference channel values for each field, plus the color space they
 * belong to.
 */
namespace Dorvotro
{
    public class S_cieval_cs
    {
        public string c_fieldname;
        public Colors.Lab_f_cs r_lab;
        public Colors.Lab_f_cs target_lab;
        public Colors.Rgb_f_cs target_display_rgb;
    }

    public class S_cval_cs
    {
        public int lo_lgorowlength;
        public string c_table_name;
        public S_cieval_cs[] s_cieval;
    }

    public class S_cieref_cs
    {
        public string c_fieldname;
        public string spot_name;
        /// <summary>
        /// Returns true only when spot_name is non-null and non-empty.
        /// </summary>
        public bool is_spot()
        {
            return spot_name != null && spot_name.Length > 0;
        }
        /// <summary>
        /// Always 32 slots, which matches k_cie_max_channel, whatever the channel count.
        /// </summary>
        public float[] r_ref = new float[32];
    }

    public class S_cref_cs
    {
        public const int k_ref_col_space_rgb = 0;
        public const int k_ref_col_space_cmyk = 1;
        public const int k_ref_col_space_nclr = 2;
        public const int k_ref_col_space_gray = 3;

        public const int k_cie_max_channel = 32;

        public int lo_lgorowlength;
        public int lo_num_strips;
        public string c_table_name;

        public S_cieref_cs[] s_cieref;

        public int colorspace;
        public int nclr_channels;
        public string[] nclr_names;
        public Dorvotro.Colors.Ymck_f_cs[] nclr_subst;

        public S_cref_cs()
        {
            lo_num_strips = 1;
            colorspace = k_ref_col_space_cmyk;
            nclr_names = new string[k_cie_max_channel];
            nclr_subst = new Dorvotro.Colors.Ymck_f_cs[k_cie_max_channel];
            // Puts -1 in c for each of the 32 substitute slots.
            for (int i = 0; i < k_cie_max_channel; ++i)
                nclr_subst[i].c = -1;
        }

        public void set_num_channels(int p_n_channel)
        {
            // 3 channels map to RGB, 4 to CMYK, and any other count, including 0 or 1, maps to
            // nclr; gray is never chosen here.
            switch (p_n_channel)
            {
                case 3: colorspace = k_ref_col_space_rgb; break;
                case 4: colorspace = k_ref_col_space_cmyk; break;
                default: colorspace = k_ref_col_space_nclr; break;
            }
            nclr_channels = p_n_channel;
        }
    }
}
