/*
 * Plain data holders describing a deep zoom image set: its folder, a color profile path, pixel
 * size, tiling, and a list of named separations with CMYK values.
 */
using System.Collections.Generic;
using System.Web;

namespace MelnoRel.net {
    public class Dz_image_info 
    {
        public string m_dz_image_folder = null;    // file path to the deepzoom images
        public string m_nclr_icc_profile = null;    // a file path

        public int m_width = 0;
        public int m_height = 0;
        public int m_tile_size = 0;
        public int m_overlap = 0;

        /// <summary>
        /// Has no initializer, so it stays null until assigned and callers must check before
        /// iterating.
        /// </summary>
        public List<Image_separation> m_separations;
    }

    public class Image_separation
    {
        public string m_name = null;
        public float m_cmyk_c = 0;
        public float m_cmyk_m = 0;
        public float m_cmyk_y = 0;
        public float m_cmyk_k = 0;
    }
}
