using Dorvotro.Drawing;

namespace Dorvotro.Certification
{
    /// <summary>
    /// Message ids of the gamut-chart labels (facility 2060, distinct from the report captions).
    /// </summary>
    public static class Txt_id
    {
        private const int k_base = (2060 << 16) + (100 << 3) + 3;
        public const int TXT_CERT_RED = k_base + (1 << 3);
        public const int TXT_CERT_GREEN = k_base + (2 << 3);
        public const int TXT_CERT_BLUE = k_base + (3 << 3);
        public const int TXT_CERT_CYAN = k_base + (4 << 3);
        public const int TXT_CERT_MAGENTA = k_base + (5 << 3);
        public const int TXT_CERT_YELLOW = k_base + (6 << 3);
        public const int TXT_CERT_WHITE = k_base + (7 << 3);
        public const int TXT_CERT_LIGHT_BLUE = k_base + (8 << 3);
        public const int TXT_CERT_VIOLET_BLUE = k_base + (9 << 3);
        public const int TXT_CERT_YELLOW_GREEN = k_base + (10 << 3);
        public const int TXT_CERT_AVERAGE = k_base + (11 << 3);
        public const int TXT_CERT_MAXIMUM = k_base + (12 << 3);
    }

    /// <summary>
    /// The hue points of the gamut outline, in the order Draw_report traces them.
    /// </summary>
    public enum Cert_colors
    {
        RED,
        MAGENTA,
        BLUE,
        VIOLET_BLUE,
        CYAN,
        GREEN,
        YELLOW_GREEN,
        YELLOW
    }

    public enum Font_style
    {
        PLAIN = Drwc_block_int_cs.k_draw_text_normal
    }

    /// <summary>
    /// Text directions; 0 is horizontal.
    /// </summary>
    public enum DRWC_DIR
    {
        DRWC_DIR_0 = 0
    }
}
