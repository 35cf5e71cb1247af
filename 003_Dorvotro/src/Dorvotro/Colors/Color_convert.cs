/*
 * Turns colors given as CMYK percentages, CMYK on a 0–255 scale, or CIE Lab into "#RRGGBB"
 * strings. Every path ends in cvt_rgb255_to_html_color: CMYK goes through interpolation in a table
 * of sixteen RGB corner colors, and Lab goes through XYZ and sRGB gamma. Color_block_cs holds a
 * named separation with an optional Lab value or four CMYK values; when both are set, the Lab
 * value is used. Pje_separation builds such a block from one text line. The small structs wrap
 * field-only structs and compare them field by field.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Dorvotro.Colors {
   public struct Rgb_f_cs {
      public float r;
      public float g;
      public float b;

      public Rgb_f_cs(float p_red, float p_green, float p_blue) {
         r = p_red;
         g = p_green;
         b = p_blue;
      }
   }

   public struct Rgb_l_cs {
      public int r;
      public int g;
      public int b;

      public Rgb_l_cs(int p_red, int p_green, int p_blue) {
         r = p_red;
         g = p_green;
         b = p_blue;
      }
   }

   /// <summary>
   /// Wraps Ymck_f_cs behind properties; equality and Equals compare all four floats with exact ==,
   /// so values that differ only by rounding are unequal.
   /// </summary>
   public struct Ymck_f {
      public float y { get { return m_ymck.y; } set { m_ymck.y = value; } }
      public float m { get { return m_ymck.m; } set { m_ymck.m = value; } }
      public float c { get { return m_ymck.c; } set { m_ymck.c = value; } }
      public float k { get { return m_ymck.k; } set { m_ymck.k = value; } }

      private Ymck_f_cs m_ymck;

      /// <summary>
      /// Parameter order is y, m, c, k, not CMYK order, which is why red_color below is (100, 100,
      /// 0, 0): full yellow plus full magenta on a 0–100 scale.
      /// </summary>
      public Ymck_f(float p_y, float p_m, float p_c, float p_k) {
         m_ymck = new Ymck_f_cs();
         m_ymck.y = p_y;
         m_ymck.m = p_m;
         m_ymck.c = p_c;
         m_ymck.k = p_k;
      }

      public static bool operator ==(Ymck_f p_left, Ymck_f p_right) {
         return
             p_left.m_ymck.y == p_right.m_ymck.y &&
             p_left.m_ymck.m == p_right.m_ymck.m &&
             p_left.m_ymck.c == p_right.m_ymck.c &&
             p_left.m_ymck.k == p_right.m_ymck.k;
      }

      public static bool operator !=(Ymck_f p_left, Ymck_f p_right) {
         return !(p_left == p_right);
      }

      public static Ymck_f cyan_color {
         get { return new Ymck_f(0, 0, 100, 0); }
      }

      public static Ymck_f magenta_color {
         get { return new Ymck_f(0, 100, 0, 0); }
      }

      public static Ymck_f yellow_color {
         get { return new Ymck_f(100, 0, 0, 0); }
      }

      public static Ymck_f black_color {
         get { return new Ymck_f(0, 0, 0, 100); }
      }

      public static Ymck_f white_color {
         get { return new Ymck_f(0, 0, 0, 0); }
      }

      public static Ymck_f register_color {
         get { return new Ymck_f(100, 100, 100, 100); }
      }

      public static Ymck_f red_color {
         get { return new Ymck_f(100, 100, 0, 0); }
      }

      public static Ymck_f blue_color {
         get { return new Ymck_f(0, 100, 100, 0); }
      }

      public static Ymck_f green_color {
         get { return new Ymck_f(100, 0, 100, 0); }
      }

      public override bool Equals(object p_obj) {
         if (p_obj is Ymck_f) {
            Ymck_f o = (Ymck_f)p_obj;
            return
               this.m_ymck.y == o.m_ymck.y &&
               this.m_ymck.m == o.m_ymck.m &&
               this.m_ymck.c == o.m_ymck.c &&
               this.m_ymck.k == o.m_ymck.k;
         }
         return false;
      }

      public override int GetHashCode() {
         return this.m_ymck.GetHashCode();
      }
   }

   public struct Rgb_l {
      public int r { get { return m_rgb.r; } set { m_rgb.r = value; } }
      public int g { get { return m_rgb.g; } set { m_rgb.g = value; } }
      public int b { get { return m_rgb.b; } set { m_rgb.b = value; } }

      private Rgb_l_cs m_rgb;

      public Rgb_l(int p_r, int p_g, int p_b) {
         m_rgb = new Rgb_l_cs();
         m_rgb.r = p_r;
         m_rgb.g = p_g;
         m_rgb.b = p_b;
      }

      public static bool operator ==(Rgb_l p_left, Rgb_l p_right) {
         return
             p_left.m_rgb.r == p_right.m_rgb.r &&
             p_left.m_rgb.g == p_right.m_rgb.g &&
             p_left.m_rgb.b == p_right.m_rgb.b;
      }

      public static bool operator !=(Rgb_l p_left, Rgb_l p_right) {
         return !(p_left == p_right);
      }

      public override bool Equals(object p_obj) {
         if (p_obj is Rgb_l) {
            Rgb_l o = (Rgb_l)p_obj;
            return
               this.m_rgb.r == o.m_rgb.r &&
               this.m_rgb.g == o.m_rgb.g &&
               this.m_rgb.b == o.m_rgb.b;
         }
         return false;
      }

      public override int GetHashCode() {
         return this.m_rgb.GetHashCode();
      }
   }

   public class Color_convert {
      public static string cvt_cmyk100_to_html_color(float[] p_cmyk100) {
         return cvt_rgb255_to_html_color(ct_guess_rgb_from_cmyk(p_cmyk100, 100));
      }

      /// <summary>
      /// Reads only the first three elements. Math.Round rounds halves to even, and each byte is
      /// written as two uppercase hex digits, e.g. {255, 128.4, 0} gives "#FF8000".
      /// </summary>
      public static string cvt_rgb255_to_html_color(float[] rgb255) {
         string val;
         byte r = (byte)(Math.Round(rgb255[0]));
         byte g = (byte)(Math.Round(rgb255[1]));
         byte b = (byte)(Math.Round(rgb255[2]));
         val = "#" + r.ToString("X2") + g.ToString("X2") + b.ToString("X2");
         return val;
      }

      /// <summary>
      /// Does multilinear interpolation over a 2x2x2x2 cube. Row index bits are C=1, M=2, Y=4, K=8
      /// (row 5 = Y+C), and p_cmyk must hold at least four values in C, M, Y, K order. Each value
      /// is divided by p_cmyk_range and not clamped, so values beyond the range extrapolate.
      /// Example: all zeros returns the white row (237.5, 236.8, 241.6), which becomes "#EEEDF2".
      /// </summary>
      public static float[] ct_guess_rgb_from_cmyk(float[] p_cmyk, float p_cmyk_range = 100.0f) {
         int j, i;
         int n = 4; // C M Y K
         float[,] m = new float[,] {
                    { 237.54475f, 236.75876f, 241.63036f },     // white
                    { 2.077821f, 118.28016f, 204.10506f },      // cyan
                    { 170.179f, 0, 103.618675f },               // magenta
                    { 27.225681f, 1.233463f, 93.37743f },       // C + M
                    { 239.1712f, 220.37354f, 6.809339f },       // yellow
                    { 14.66537f, 105.136185f, 38.587547f },     // Y + C
                    { 168.42412f, 15.992218f, 30.540855f },     // Y + M
                    { 29.350195f, 28.389105f, 35.07393f },      // Y + C + M
                    { 22.233463f, 21.750973f, 25.459145f },     // black
                    { 15.054475f, 20.684824f, 29.571985f },     // C + K
                    { 22.622568f, 16.241245f, 26.085604f },     // M + K
                    { 17.972763f, 17.43969f, 30.723736f },      // C + M + K
                    { 22.525291f, 24.836576f, 22.568094f },     // Y + K
                    { 16.44358f, 25.937744f, 25.968872f },      // Y + C + K
                    { 25.097277f, 19.447472f, 24.093386f },     // Y + M + K
                    { 19.163424f, 20.33074f, 25.828794f }};     // Y + C + M + K
         float[,] p = new float[8, 3];
         float[] res = new float[3];

         // Each pass folds away one ink: C collapses 16 rows to 8, M to 4, Y to 2, and K to the
         // single result.
         for (j = 0; j < n; j++) {
            float c = p_cmyk[j] / p_cmyk_range;

            // 1 << (n - j - 1) gives 8, 4, 2, 1 pairs. Overwriting p in place works because p[i]
            // is written only after its source rows p[2i] and p[2i+1] have been read, and i never
            // exceeds 2i.
            for (i = 0; i < (1 << (n - j - 1)); i++) {
               for (var k = 0; k < 3; k++) {
                  if (j == 0) {
                     p[i, k] = ratio(m[2 * i, k], m[2 * i + 1, k], c);
                  } else if ((j + 1) == n) {
                     res[k] = ratio(p[2 * i, k], p[2 * i + 1, k], c);
                  } else {
                     p[i, k] = ratio(p[2 * i, k], p[2 * i + 1, k], c);
                  }
               }
            }
         }

         return res;
      }

      /// <summary>
      /// Linear interpolation: c = 0 yields a, c = 1 yields b, c = 0.5 the midpoint.
      /// </summary>
      private static float ratio(float a, float b, float c) {
         float ap1 = a + (b - a) * c;
         return ap1;
      }

      /// <summary>
      /// Inverts the Lab transfer against reference white X 0.9642, Y 1.0, Z 0.8249. Here a ends up
      /// holding Y, c holds X and b holds Z. The 3x3 sRGB matrix then gives linear RGB, and helper
      /// f2 applies sRGB gamma, scaling and clamping. Example: L=0, a=0, b=0 makes all three helper
      /// f1 inputs 16/116, so X, Y and Z are 0 and the result is "#000000".
      /// </summary>
      public static float[] ct_guess_rgb_from_lab(float p_l, float p_a, float p_b) {
         float a, b, c;

         var YG = 1.0f;
         var YB = 0.8249f;
         var Xn = 0.9642f;

         a = (16.0f + p_l) / 116.0f;
         c = a + p_a / 500.0f;
         b = a - p_b / 200.0f;

         c = _lab2rgb_helper_f1(c) * Xn;
         a = _lab2rgb_helper_f1(a) * YG;
         b = _lab2rgb_helper_f1(b) * YB;

         var r = c * 3.2404542f + a * -1.5371385f + b * -0.4985314f;
         var g = c * -0.9692660f + a * 1.8760108f + b * 0.0415560f;
         var blue = c * 0.0556434f + a * -0.2040259f + b * 1.0572252f;

         r = _lab2rgb_helper_f2(r, -17.32f);
         g = _lab2rgb_helper_f2(g, 2.75f);
         blue = _lab2rgb_helper_f2(blue, 38.76f);

         return new float[] { r, g, blue };
      }

      /// <summary>
      /// The cube branch is used above 216/24389, about 0.008856. Below it the linear segment maps
      /// 16/116 to exactly 0.
      /// </summary>
      private static float _lab2rgb_helper_f1(float f) {
         float f3 = f * f * f;
         float ret;
         if (f3 > 216.0f / 24389.0f) {
            ret = f3;
         } else {
            ret = (f - 16.0f / 116.0f) / 7.787f;
         }
         return ret;
      }

      /// <summary>
      /// Gamma-encodes, then scales by 255 plus a per-channel offset, so red uses 237.68 and blue
      /// 293.76. The result is rounded and clamped to 0..255, which keeps the byte casts in
      /// cvt_rgb255_to_html_color in range.
      /// </summary>
      private static float _lab2rgb_helper_f2(float f, float c) {
         float ret;
         if (f > 0.0031308f) {
            f = (float)(1.055 * Math.Pow(f, (1 / 2.4)) - 0.055);
         } else {
            f = f * 12.92f;
         }
         f = (float)(Math.Round(f * (255 + c)));
         if (f <= 0) {
            ret = 0;
         } else if (f >= 255.0) {
            ret = 255.0f;
         } else {
            ret = f;
         }
         return ret;
      }

      /// <summary>
      /// Converts lab to html color
      /// </summary>
      public static string cvt_lab_to_html_color(float p_l, float p_a, float p_b) {
         return cvt_rgb255_to_html_color(ct_guess_rgb_from_lab(p_l, p_a, p_b));
      }

      /// <summary>
      /// Converts cmyk 255 values  to hex html name.
      /// </summary>
      public static string cvt_cmyk255_to_html_color(float[] cmyk) {
         // Same as the percentage path, but the four values are divided by 255 instead of 100.
         return cvt_rgb255_to_html_color(ct_guess_rgb_from_cmyk(cmyk, 255.0f));

      }
   }

   #region Pje color structures 

   /// <summary>
   /// m_separation_list_is_cmyk gates the CMYK branch of get_html_color_and_visual; with it false
   /// and no Lab value, that method returns false.
   /// </summary>
   public class Multi_sep_colspace {
      public bool m_separation_list_is_cmyk;
      public System.Collections.Generic.List<string> m_separations;
   }

   public class Color_block_cs {

      private string m_name;

      public Color_space m_color_space;
      public Multi_sep_colspace m_separations;

      public float[] m_values;
      /// <summary>
      /// When set, this takes precedence over m_values in get_html_color_and_visual.
      /// </summary>
      public Nullable<Lab_f_cs> m_lab_value;
      private string m_visual;

      /// <summary>
      /// Returns visual color info display string.
      /// </summary>
      public string visual
      {
          get
          {
             return m_visual;
          }
      }

      /// <summary>
      /// Returns color separation name
      /// </summary>
      public string name
      {
          get
          {
             return m_name;
          }
      }

      private Color_block_cs() { }
      /// <summary>
      /// Creates a Color_block_cs class from supplied values.
      /// </summary>
      public static Color_block_cs create_single_sep_cmyk(string p_name, float p_c, float p_m, float p_y, float p_k) {
         var res = new Color_block_cs() {
            m_name = p_name,
            m_color_space = Color_space.k_single_separation,
            m_separations = new Multi_sep_colspace() { m_separation_list_is_cmyk = true },
            m_values = new float[] { p_c, p_m, p_y, p_k }
         };

         return res;
      }

      /// <summary>
      /// Creates a single separation color with a visual string.
      /// </summary>
      public Color_block_cs(String p_name, String p_visual) {
         m_name = p_name;
         m_color_space = Color_space.k_single_separation;
         m_separations = new Multi_sep_colspace() { m_separation_list_is_cmyk = true };
         m_visual = p_visual;
      }

      /// <summary>
      /// Invariant culture keeps '.' as the decimal point on any locale, e.g. L50A-10.5B20 for (50,
      /// -10.5, 20).
      /// </summary>
      private static string lab_to_string(Lab_f_cs p_lab_value) {
         return "L" + p_lab_value.l.ToString(CultureInfo.InvariantCulture) + "A" + p_lab_value.a.ToString(CultureInfo.InvariantCulture) + "B" + p_lab_value.b.ToString(CultureInfo.InvariantCulture);
      }

      /// <summary>
      /// Returns the html color that is the approximate color of this block.
      /// </summary>
      public bool get_html_color_and_visual(out string spot_htmlcolor, out string spot_visual) {

         Lab_f_cs lab;
         double k, c, m, y;

         spot_htmlcolor = null;
         spot_visual = null;

         if (m_lab_value != null) {
            lab = (Lab_f_cs)m_lab_value;

            spot_visual = lab_to_string(lab);
            spot_htmlcolor = Color_convert.cvt_lab_to_html_color(lab.l, lab.a, lab.b);
         } else {
            // Both outs stay null when false is returned. The CMYK branch also needs at least four
            // entries in m_values.
            if (m_values == null) return false;
            if (!m_separations.m_separation_list_is_cmyk) return false;

            spot_htmlcolor = Color_convert.cvt_cmyk100_to_html_color(new float[] { m_values[0], m_values[1], m_values[2], m_values[3] });

            // Despite the variable names, k holds m_values[0] and gets the "C" prefix, c gets "M",
            // m gets "Y" and y gets "K". Each value is scaled from percent to 0–255 and rounded.
            // Example: {100, 0, 20, 0} gives "C255Y51".
            k = Math.Round(m_values[0] * 2.55f, 0);
            c = Math.Round(m_values[1] * 2.55f, 0);
            m = Math.Round(m_values[2] * 2.55f, 0);
            y = Math.Round(m_values[3] * 2.55f, 0);

            spot_visual = "";
            if (k > 0) {
               spot_visual += "C" + k.ToString(CultureInfo.InvariantCulture);
            }
            if (c > 0) {
               spot_visual += "M" + c.ToString(CultureInfo.InvariantCulture);
            }

            if (m > 0) {
               spot_visual += "Y" + m.ToString(CultureInfo.InvariantCulture);
            }

            if (y > 0) {
               spot_visual += "K" + y.ToString(CultureInfo.InvariantCulture);
            }

            // With every channel rounding to 0, the visual string would be empty, so "K0" stands
            // in for it.
            if (String.IsNullOrEmpty(spot_visual)) {
               spot_visual = "K0";
            }
         }

         return true;
      }

      /// <summary>
      /// Returns html color and visual string for lab color.
      /// </summary>
      public static bool get_html_color_and_visual_for_lab(Lab_f_cs p_lab_value, out string p_spot_htmlcolor, out string p_spot_visual) {

         p_spot_visual = lab_to_string(p_lab_value);
         p_spot_htmlcolor = Color_convert.cvt_lab_to_html_color(p_lab_value.l, p_lab_value.a, p_lab_value.b);

         return true;
      }
   }
   #endregion

   #region ColorMatch engine specific color structures

   /// <summary>
   /// Stores spot color and offset data for a print file.
   /// </summary>
   public class Spot_color_data_file {
      public string m_spot_color_file;
      public DateTime m_file_last_write_time;
      public List<Color_block_cs> m_spot_colors = new List<Color_block_cs>();
      public List<Lab_f_cs> m_spot_lab_values = new List<Lab_f_cs>();
      public List<String> m_colorant_names = new List<string>();
      public List<Lab_f_cs> m_colorant_lab_values = new List<Lab_f_cs>();
      public List<Boolean> m_has_cxf_data = new List<Boolean>();
   }

   /// <summary>
   /// Stores the offset file information
   /// </summary>
   public class Calibration_data_file {
      public String print_profile;
      public String gradation;
      public String resolution;
      public String ink_limit;
   }

   /// <summary>
   /// Key to the color_match info file.
   /// </summary>
   public class ColorMatch_data_file {
      public String ink_limit;
      public String rgb_icc;
      public Single start_k;
      public Single cmy_reduction;
   }

   #endregion


   #region Utility classes for color
   public class Pje_separation : Color_block_cs {
      public Pje_separation(string p_name, string p_visual) : base(p_name, p_visual) { }

      /// <summary>
      /// Strips one pair of surrounding double quotes, then parses either a ()-delimited or a
      /// '-delimited name into seg. On success, flags is used as the length of the tail to keep.
      /// That tail needs at least two commas: the trimmed text after the second comma becomes the
      /// visual string. Returns null when the parse result is not 1 or a comma is missing.
      /// </summary>
      public static Pje_separation parse_color_info(string p_line) {
         string line = p_line;

         if (line.StartsWith("\"") && line.EndsWith("\"")) {
            line = line.Substring(1, line.Length - 2);
         }

         int flags = 0;
         string seg;
         int parsed;
         if (line.StartsWith("(")) {
            parsed = Basics.dds_parse_qquoted_string(line, out flags, out seg, @"()");
         } else {
            parsed = Basics.dds_parse_qquoted_string(line, out flags, out seg, "'");
         }
         if (parsed != 1) {
            return null;
         }

         line = line.Substring(line.Length - flags, flags);

         int pos = line.IndexOf(',');
         if (pos >= 0) {
            line = line.Substring(pos + 1);
            pos = line.IndexOf(',');
         }
         if (pos < 0) return null;

         string channel_count = line.Substring(pos + 1);
         channel_count = channel_count.Trim();

         return new Pje_separation(seg, channel_count);
      }
   }
   #endregion
}
