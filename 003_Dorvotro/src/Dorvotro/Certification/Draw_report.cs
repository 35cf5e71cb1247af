/*
 * Draws the certification chart of the Lab a/b plane through a Drwc_block_int_cs drawing block, in
 * a 0–100 coordinate square whose point 50,50 is a = b = 0. The static transform helper maps that
 * square onto a centred, undistorted square of the output area. The axis-range method widens the
 * shared field m_minAxisColorSpace to fit the measured special colours. The background routine and
 * the curve routine both read that field, so the range must be set before either of them draws.
 * The curve routine plots one chain of special colours per call, one call for the average values
 * and one for the maximum values, and adds a legend box. A print flag scales pen widths, font
 * sizes and pixel-based offsets by the resolution factor, so one code path serves both screen and
 * print.
 */
using System;
using System.Web.Script.Serialization;

using Dorvotro.Drawing;
using Dorvotro.Colors;
using Dorvotro.Measurements;

namespace Dorvotro.Certification {
    /// <summary>
    /// Contains drawing of certification colorspace graph.
    /// </summary>
    public class Draw_report {
        /// <summary>
        /// Pixel size of the drawing area, from the constructor. Each plus_ps calculation divides
        /// 100 by the smaller of the two to turn a pixel length into chart units.
        /// </summary>
        float m_DrawW;
        float m_DrawH;
        /// <summary>
        /// Resolution times 0.3527. It turns point sizes into font sizes and, in print mode, scales
        /// pen widths and every pixel-based label offset.
        /// </summary>
        float m_one_ps_point;
        /// <summary>
        /// Negative end of the symmetric a/b axis range, -120 unless widened by
        /// set_draw_min_axis_colorspace. It sets the grid line count in draw_color_space_back and
        /// the scale pener in draw_color_space_curve.
        /// </summary>
        int m_minAxisColorSpace;
        /// <summary>
        /// Border taken off twice from the smaller side in each plus_ps calculation. It is set to 0
        /// and nothing here changes it.
        /// </summary>
        float m_fBorder;
        string m_default_font;

        /// <summary>
        /// Fixed palette. k draws the axes and is the default label colour. line draws the grid.
        /// aver and max colour the average and maximum curves and their legends. The rest colour
        /// the per-colour label boxes, and aver also serves the yellow-green labels.
        /// </summary>
        Rgb_l m_pencolor_k;
        Rgb_l m_pencolor_line;
        Rgb_l m_pencolor_aver;
        Rgb_l m_pencolor_max;
        Rgb_l m_pencolor_pw;
        Rgb_l m_pencolor_y;
        Rgb_l m_pencolor_c;
        Rgb_l m_pencolor_m;
        Rgb_l m_pencolor_ga;
        Rgb_l m_pencolor_o;
        Rgb_l m_pencolor_v;
        Rgb_l m_pencolor_lilac;

        /// <summary>
        /// Only stores the sizes and the fixed palette; no drawing happens here. For example, a
        /// resolution of 10 gives m_one_ps_point = 3.527.
        /// </summary>
        public Draw_report(int p_size_x, int p_size_y, float p_resolution) {
            m_DrawW = p_size_x;
            m_DrawH = p_size_y;
            // All print scaling in this class multiplies by this one factor.
            m_one_ps_point = p_resolution * 0.3527f;
            m_fBorder = 0;
            m_minAxisColorSpace = -120;
            m_default_font = "Helvetica";
            m_pencolor_k = new Rgb_l(0, 0 , 0);
            m_pencolor_line = new Rgb_l(100, 100, 110);
            m_pencolor_aver = new Rgb_l(155, 253, 169);
            m_pencolor_max = new Rgb_l(255, 106, 1);
            m_pencolor_pw = new Rgb_l(255, 255, 255);
            m_pencolor_y = new Rgb_l(255, 240, 0);
            m_pencolor_c = new Rgb_l(0, 246, 255);
            m_pencolor_m = new Rgb_l(253, 155, 252);
            m_pencolor_ga = new Rgb_l(166, 170, 252);
            m_pencolor_o = new Rgb_l(255, 128, 0);
            m_pencolor_v = new Rgb_l(128, 2, 255);
            m_pencolor_lilac = new Rgb_l(147, 147, 255);
        }

        /// <summary>
        /// Truncates toward zero. With m_one_ps_point 3.527, a 7-point request becomes 24.689 and
        /// is returned as 24.
        /// </summary>
        int get_font_size(float p_size_in) {
            int size = (int)(p_size_in * m_one_ps_point);

            return size;
        }

        /// <summary>
        /// Draw background of colorspace.
        /// </summary>
        public void draw_color_space_back(Drwc_block_int_cs p_drwc_block, bool bPrint) {
            // Draws the background image, the two black centre axes, a grid line every 20 Lab
            // units, and tick labels for every inner grid line, all in 0–100 chart units.
            int i, axis_no;
            float plus_ps, ang, print_ratio, color_pos, axis_pos_x_back_slash, axis_pos_x_normal;
            int cur_cl;

            // Drawn first so the axes and grid drawn after it lie on top of it.
            p_drwc_block.real_draw_image(0, 100, 100, 100, "CP_COLOR_SPACE_BACK", 0);

            p_drwc_block.set_color(m_pencolor_k);
            // Only print output gets the thicker pen; screen output keeps the block's current
            // width.
            if (bPrint) //ps_file
            {
                p_drwc_block.set_pen_width(1.1f * m_one_ps_point);
            }
            // The lines at 50 are a = 0 and b = 0, drawn in black before the grey grid.
            p_drwc_block.real_vector(0, 50, 100, 50);
            p_drwc_block.real_vector(50, 0, 50, 100);
            if (bPrint) //ps_file
            {
                // Puts the pen width back to 0 so the grid lines that follow are not drawn with
                // the axis width.
                p_drwc_block.set_pen_width(0);
            }

            p_drwc_block.set_color(m_pencolor_line);
            if (bPrint) //ps_file
            {
                p_drwc_block.set_font(m_default_font, get_font_size(7.0f), (int)Font_style.PLAIN);
                // print_ratio makes the pixel-based label offsets below grow with resolution in
                // print mode.
                print_ratio = m_one_ps_point;
            }
            else {
                p_drwc_block.set_font(m_default_font, 11, (int)Font_style.PLAIN);
                print_ratio = (float)(1.0);
            }
            // plus_ps converts one pixel, times print_ratio, into chart units. For a 500×400
            // screen area: 100 / 400 = 0.25.
            plus_ps = print_ratio * 100.0f / ((float)(Math.Min((float)(this.m_DrawW), (float)(this.m_DrawH)) - 2 * this.m_fBorder));
            // With plus_ps 0.25: color_pos = 49, the back-slash offset = -2.75, and
            // axis_pos_x_normal = 46.75. This keeps the labels just beside the centre axes.
            color_pos = 50.0f - 4.0f * plus_ps;
            axis_pos_x_back_slash = (float)(-11) * plus_ps;
            axis_pos_x_normal = 50.0f - 13.0f * plus_ps;
            cur_cl = this.m_minAxisColorSpace;
            // For -120 this gives 13 lines over 240 units, 20 units apart. For -140, 15 lines over
            // 280 units, so the spacing stays at 20 for each range.
            axis_no = Math.Abs((int)this.m_minAxisColorSpace) / 10 + 1;
            for (i = 0; i < axis_no; i++) {
                // The middle line is skipped because the black centre axes already cover it.
                if (i != (axis_no - 1) / 2) {
                    // With 13 lines, i = 3 gives ang = 25, the line for -60 at the default range.
                    ang = (float)((i) * 100.0f / (float)(axis_no - 1));
                    p_drwc_block.real_vector(ang, 0, ang, 100);
                    p_drwc_block.real_vector(0, ang, 100, ang);
                    // The first and last lines are the frame edges and carry no label.
                    if (i > 0 && i < axis_no - 1) {
                        string message = (Convert.ToString(cur_cl));
                        p_drwc_block.real_draw_text(ang, axis_pos_x_normal, message, (int)Drwc_text_align.center, (int)Font_style.PLAIN);
                        p_drwc_block.real_draw_text(color_pos, ang + axis_pos_x_back_slash, message, (int)Drwc_text_align.left, (int)Font_style.PLAIN);
                    }
                }

                // cur_cl also advances on the skipped middle line, so labels stay paired with
                // their lines. At -120, i = 6 would be 0, and i = 1 is labelled -100.
                cur_cl += 20;
            }
        }

        /// <summary>
        /// Static method. Transforms coordinates so that there should not be distortion
        /// on the colorspace graph.
        /// </summary>
        public static void set_gamut_image_transform(Drwc_block_int_cs p_drwc_block, int p_draw_area_size_x, int p_draw_area_size_y, int p_graphic_border) {
            // Takes the border off both sides, fits the largest square into what remains, and
            // centres it on the longer side.
            int width = p_draw_area_size_x - 2 * p_graphic_border;
            int height = p_draw_area_size_y - 2 * p_graphic_border;
            float draw_x, draw_y, width_out, height_out;

            // When width equals height the else branch runs; the result is the same because the
            // centring offset is 0.
            if (width > height) {
                height_out = height;
                width_out = height;
                // Example: a 600×400 area with border 10 gives 580×380, side 380, draw_x = 100 +
                // 10 = 110, draw_y = 10. An odd difference gives a half-unit offset because the
                // division is in float.
                draw_x = (width - height) / 2.0f + p_graphic_border;
                draw_y = p_graphic_border;
            }
            else {
                height_out = width;
                width_out = width;
                draw_x = p_graphic_border;
                draw_y = (height - width) / 2.0f + p_graphic_border;
            }
            // A scale of 0.01 × side stretches the 100-unit chart over the square. Both offsets
            // are shifted by another half unit.
            p_drwc_block.set_transform(0.01f * width_out, 0, 0, 0.01f * height_out, draw_x + 0.5f, draw_y + 0.5f);
        }

        /// <summary>
        /// Method searches for axis max values of a,b of the special colors
        /// and sets axis range values accordingly.
        /// </summary>
        public void set_draw_min_axis_colorspace(Lab_f_cs[] p_cval_desired, Lab_f_cs[] p_cval_actual, Special_color_indices_cs p_special) {
            // Starts at 120, so nothing smaller than the default range is ever chosen here.
            float max = 120;

            // Each block checks |a| and |b| in both the desired and actual arrays at one special
            // index; a negative index skips the block. Both arrays must be long enough for each
            // non-negative index.
            if (p_special.m_yellow_index >= 0) {
                if (Math.Abs(p_cval_desired[p_special.m_yellow_index].a) > max) {
                    max = Math.Abs(p_cval_desired[p_special.m_yellow_index].a);
                }
                if (Math.Abs(p_cval_desired[p_special.m_yellow_index].b) > max) {
                    max = Math.Abs(p_cval_desired[p_special.m_yellow_index].b);
                }
                if (Math.Abs(p_cval_actual[p_special.m_yellow_index].a) > max) {
                    max = Math.Abs(p_cval_actual[p_special.m_yellow_index].a);
                }
                if (Math.Abs(p_cval_actual[p_special.m_yellow_index].b) > max) {
                    max = Math.Abs(p_cval_actual[p_special.m_yellow_index].b);
                }
            }
            if (p_special.m_red_index >= 0) {
                if (Math.Abs(p_cval_desired[p_special.m_red_index].a) > max) {
                    max = Math.Abs(p_cval_desired[p_special.m_red_index].a);
                }
                if (Math.Abs(p_cval_desired[p_special.m_red_index].b) > max) {
                    max = Math.Abs(p_cval_desired[p_special.m_red_index].b);
                }
                if (Math.Abs(p_cval_actual[p_special.m_red_index].a) > max) {
                    max = Math.Abs(p_cval_actual[p_special.m_red_index].a);
                }
                if (Math.Abs(p_cval_actual[p_special.m_red_index].b) > max) {
                    max = Math.Abs(p_cval_actual[p_special.m_red_index].b);
                }
            }
            if (p_special.m_blue_index >= 0) {
                if (Math.Abs(p_cval_desired[p_special.m_blue_index].a) > max) {
                    max = Math.Abs(p_cval_desired[p_special.m_blue_index].a);
                }
                if (Math.Abs(p_cval_desired[p_special.m_blue_index].b) > max) {
                    max = Math.Abs(p_cval_desired[p_special.m_blue_index].b);
                }
                if (Math.Abs(p_cval_actual[p_special.m_blue_index].a) > max) {
                    max = Math.Abs(p_cval_actual[p_special.m_blue_index].a);
                }
                if (Math.Abs(p_cval_actual[p_special.m_blue_index].b) > max) {
                    max = Math.Abs(p_cval_actual[p_special.m_blue_index].b);
                }
            }
            if (p_special.m_green_index >= 0) {
                if (Math.Abs(p_cval_desired[p_special.m_green_index].a) > max) {
                    max = Math.Abs(p_cval_desired[p_special.m_green_index].a);
                }
                if (Math.Abs(p_cval_desired[p_special.m_green_index].b) > max) {
                    max = Math.Abs(p_cval_desired[p_special.m_green_index].b);
                }
                if (Math.Abs(p_cval_actual[p_special.m_green_index].a) > max) {
                    max = Math.Abs(p_cval_actual[p_special.m_green_index].a);
                }
                if (Math.Abs(p_cval_actual[p_special.m_green_index].b) > max) {
                    max = Math.Abs(p_cval_actual[p_special.m_green_index].b);
                }
            }
            if (p_special.m_cyan_index >= 0) {
                if (Math.Abs(p_cval_desired[p_special.m_cyan_index].a) > max) {
                    max = Math.Abs(p_cval_desired[p_special.m_cyan_index].a);
                }
                if (Math.Abs(p_cval_desired[p_special.m_cyan_index].b) > max) {
                    max = Math.Abs(p_cval_desired[p_special.m_cyan_index].b);
                }
                if (Math.Abs(p_cval_actual[p_special.m_cyan_index].a) > max) {
                    max = Math.Abs(p_cval_actual[p_special.m_cyan_index].a);
                }
                if (Math.Abs(p_cval_actual[p_special.m_cyan_index].b) > max) {
                    max = Math.Abs(p_cval_actual[p_special.m_cyan_index].b);
                }
            }
            if (p_special.m_magenta_index >= 0) {
                if (Math.Abs(p_cval_desired[p_special.m_magenta_index].a) > max) {
                    max = Math.Abs(p_cval_desired[p_special.m_magenta_index].a);
                }
                if (Math.Abs(p_cval_desired[p_special.m_magenta_index].b) > max) {
                    max = Math.Abs(p_cval_desired[p_special.m_magenta_index].b);
                }
                if (Math.Abs(p_cval_actual[p_special.m_magenta_index].a) > max) {
                    max = Math.Abs(p_cval_actual[p_special.m_magenta_index].a);
                }
                if (Math.Abs(p_cval_actual[p_special.m_magenta_index].b) > max) {
                    max = Math.Abs(p_cval_actual[p_special.m_magenta_index].b);
                }
            }
            if (p_special.m_channel_5_index >= 0) {
                if (Math.Abs(p_cval_desired[p_special.m_channel_5_index].a) > max) {
                    max = Math.Abs(p_cval_desired[p_special.m_channel_5_index].a);
                }
                if (Math.Abs(p_cval_desired[p_special.m_channel_5_index].b) > max) {
                    max = Math.Abs(p_cval_desired[p_special.m_channel_5_index].b);
                }
                if (Math.Abs(p_cval_actual[p_special.m_channel_5_index].a) > max) {
                    max = Math.Abs(p_cval_actual[p_special.m_channel_5_index].a);
                }
                if (Math.Abs(p_cval_actual[p_special.m_channel_5_index].b) > max) {
                    max = Math.Abs(p_cval_actual[p_special.m_channel_5_index].b);
                }
            }
            if (p_special.m_channel_6_index >= 0) {
                if (Math.Abs(p_cval_desired[p_special.m_channel_6_index].a) > max) {
                    max = Math.Abs(p_cval_desired[p_special.m_channel_6_index].a);
                }
                if (Math.Abs(p_cval_desired[p_special.m_channel_6_index].b) > max) {
                    max = Math.Abs(p_cval_desired[p_special.m_channel_6_index].b);
                }
                if (Math.Abs(p_cval_actual[p_special.m_channel_6_index].a) > max) {
                    max = Math.Abs(p_cval_actual[p_special.m_channel_6_index].a);
                }
                if (Math.Abs(p_cval_actual[p_special.m_channel_6_index].b) > max) {
                    max = Math.Abs(p_cval_actual[p_special.m_channel_6_index].b);
                }
            }
            if (p_special.m_channel_7_index >= 0) {
                if (Math.Abs(p_cval_desired[p_special.m_channel_7_index].a) > max) {
                    max = Math.Abs(p_cval_desired[p_special.m_channel_7_index].a);
                }
                if (Math.Abs(p_cval_desired[p_special.m_channel_7_index].b) > max) {
                    max = Math.Abs(p_cval_desired[p_special.m_channel_7_index].b);
                }
                if (Math.Abs(p_cval_actual[p_special.m_channel_7_index].a) > max) {
                    max = Math.Abs(p_cval_actual[p_special.m_channel_7_index].a);
                }
                if (Math.Abs(p_cval_actual[p_special.m_channel_7_index].b) > max) {
                    max = Math.Abs(p_cval_actual[p_special.m_channel_7_index].b);
                }
            }
            if (p_special.m_channel_8_index >= 0) {
                if (Math.Abs(p_cval_desired[p_special.m_channel_8_index].a) > max) {
                    max = Math.Abs(p_cval_desired[p_special.m_channel_8_index].a);
                }
                if (Math.Abs(p_cval_desired[p_special.m_channel_8_index].b) > max) {
                    max = Math.Abs(p_cval_desired[p_special.m_channel_8_index].b);
                }
                if (Math.Abs(p_cval_actual[p_special.m_channel_8_index].a) > max) {
                    max = Math.Abs(p_cval_actual[p_special.m_channel_8_index].a);
                }
                if (Math.Abs(p_cval_actual[p_special.m_channel_8_index].b) > max) {
                    max = Math.Abs(p_cval_actual[p_special.m_channel_8_index].b);
                }
            }

            // Only the three open ranges change the field. A max of 120 or less, exactly 140 or
            // 160, or 180 and above leaves the previous value in place, since the field is not
            // reset here.
            if (max > 120 && max < 140) {
                m_minAxisColorSpace = -140;
            }
            else {
                if (max > 140 && max < 160) {
                    m_minAxisColorSpace = -160;
                }
                else {
                    if (max > 160 && max < 180) {
                        m_minAxisColorSpace = -180;
                    }
                }
            }
        }

        /// <summary>
        /// Method draws curve connecting the special colors on the picture of
        /// certification colorspace.
        /// </summary>
        public void draw_color_space_curve(Drwc_block_int_cs p_drwc_block, int p_color_index, Lab_f_cs[] p_lab_values, Special_color_indices_cs p_special, bool bPrint) {
            // xy holds three chart points as a,b pairs: the current start, the current end, and
            // the white point. xyt is the label anchor for the current end.
            float[] xy = new float[6];
            float[] xyt;
            int id, d_color_index, draw_color_index;
            float cx, cy, print_ratio;
            Rgb_l c_pen_color;
            Drwc_block_int_cs draw;
            int comb_cyan = 0, comb_red = 0, comb_yellow = 0, comb_green = 0, comb_magenta = 0, comb_blue = 0;

            // Whether channel 5 exists changes both the first segment's end point and which index
            // each loop case follows.
            bool exist_deltaC = p_special.m_channel_5_index >= 0;

            // -1 marks a slot that has no channel assigned.
            comb_cyan = comb_red = comb_yellow = comb_green = comb_magenta = comb_blue = -1;
            // Channel 5 is sorted by its Lab values. a>0 and b>0 goes to red; otherwise a ≥ -10
            // and b<0 goes to blue; otherwise a<0 goes to magenta. A value such as a=5, b=0 fits
            // none and is left out.
            if (p_special.m_channel_5_index >= 0) {
                if (p_lab_values[p_special.m_channel_5_index].a > 0 && p_lab_values[p_special.m_channel_5_index].b > 0) {
                    comb_red = p_special.m_channel_5_index;
                }
                else {
                    if (p_lab_values[p_special.m_channel_5_index].a >= -10 && p_lab_values[p_special.m_channel_5_index].b < 0) {
                        comb_blue = p_special.m_channel_5_index;
                    }
                    else {
                        if (p_lab_values[p_special.m_channel_5_index].a < 0) {
                            comb_magenta = p_special.m_channel_5_index;
                        }
                    }
                }
            }
            // Channels 6–8 use the same tests, except red accepts b ≥ 0. A second hit in a taken
            // slot moves to its paired slot (red→yellow, blue→cyan, magenta→green). A third hit
            // overwrites the paired slot. Example: channels 5 and 7 both with a>0, b>0 give
            // comb_red = channel 5 and comb_yellow = channel 7.
            if (p_special.m_channel_6_index >= 0) {
                if (p_lab_values[p_special.m_channel_6_index].a > 0 && p_lab_values[p_special.m_channel_6_index].b >= 0) {
                    if (comb_red < 0) {
                        comb_red = p_special.m_channel_6_index;
                    }
                    else {
                        comb_yellow = p_special.m_channel_6_index;
                    }
                }
                else {
                    if (p_lab_values[p_special.m_channel_6_index].a >= -10 && p_lab_values[p_special.m_channel_6_index].b < 0) {
                        if (comb_blue < 0) {
                            comb_blue = p_special.m_channel_6_index;
                        }
                        else {
                            comb_cyan = p_special.m_channel_6_index;
                        }
                    }
                    else {
                        if (p_lab_values[p_special.m_channel_6_index].a < 0) {
                            if (comb_magenta < 0) {
                                comb_magenta = p_special.m_channel_6_index;
                            }
                            else {
                                comb_green = p_special.m_channel_6_index;
                            }
                        }
                    }
                }
            }
            if (p_special.m_channel_7_index >= 0) {
                if (p_lab_values[p_special.m_channel_7_index].a > 0 && p_lab_values[p_special.m_channel_7_index].b >= 0) {
                    if (comb_red < 0) {
                        comb_red = p_special.m_channel_7_index;
                    }
                    else {
                        comb_yellow = p_special.m_channel_7_index;
                    }
                }
                else {
                    if (p_lab_values[p_special.m_channel_7_index].a >= -10 && p_lab_values[p_special.m_channel_7_index].b < 0) {
                        if (comb_blue < 0) {
                            comb_blue = p_special.m_channel_7_index;
                        }
                        else {
                            comb_cyan = p_special.m_channel_7_index;
                        }
                    }
                    else {
                        if (p_lab_values[p_special.m_channel_7_index].a < 0) {
                            if (comb_magenta < 0) {
                                comb_magenta = p_special.m_channel_7_index;
                            }
                            else {
                                comb_green = p_special.m_channel_7_index;
                            }
                        }
                    }
                }
            }
            if (p_special.m_channel_8_index >= 0) {
                if (p_lab_values[p_special.m_channel_8_index].a > 0 && p_lab_values[p_special.m_channel_8_index].b >= 0) {
                    if (comb_red < 0) {
                        comb_red = p_special.m_channel_8_index;
                    }
                    else {
                        comb_yellow = p_special.m_channel_8_index;
                    }
                }
                else {
                    if (p_lab_values[p_special.m_channel_8_index].a >= -10 && p_lab_values[p_special.m_channel_8_index].b < 0) {
                        if (comb_blue < 0) {
                            comb_blue = p_special.m_channel_8_index;
                        }
                        else {
                            comb_cyan = p_special.m_channel_8_index;
                        }
                    }
                    else {
                        if (p_lab_values[p_special.m_channel_8_index].a < 0) {
                            if (comb_magenta < 0) {
                                comb_magenta = p_special.m_channel_8_index;
                            }
                            else {
                                comb_green = p_special.m_channel_8_index;
                            }
                        }
                    }
                }
            }

            // Index 0 draws the average set; any other index draws the maximum set.
            if (p_color_index == 0) {
                c_pen_color = m_pencolor_aver;
            }
            else {
                c_pen_color = m_pencolor_max;
            }

            // The chain always starts at yellow, so m_yellow_index must be a valid index.
            xy[0] = p_lab_values[p_special.m_yellow_index].a;
            xy[1] = p_lab_values[p_special.m_yellow_index].b;

            // The first end point with channel 5 is comb_yellow, else comb_red, else magenta.
            // Without channel 5 it is red if present.
            if (exist_deltaC) {
                if (comb_yellow >= 0) {
                    xy[2] = p_lab_values[comb_yellow].a;
                    xy[3] = p_lab_values[comb_yellow].b;
                }
                else {
                    if (comb_red >= 0) {
                        xy[2] = p_lab_values[comb_red].a;
                        xy[3] = p_lab_values[comb_red].b;
                    }
                    else {
                        xy[2] = p_lab_values[p_special.m_magenta_index].a;
                        xy[3] = p_lab_values[p_special.m_magenta_index].b;
                    }
                }
            }
            else {
                if (p_special.m_red_index >= 0) {
                    xy[2] = p_lab_values[p_special.m_red_index].a;
                    xy[3] = p_lab_values[p_special.m_red_index].b;
                }
                else {
                    // 1001 marks a missing point. At the default range it maps to about 467 chart
                    // units, past the 400 cutoff used by the checks below.
                    xy[2] = 1001;
                    xy[3] = 1001;
                }
            }

            if (p_special.m_white_index >= 0) {
                xy[4] = p_lab_values[p_special.m_white_index].a;
                xy[5] = p_lab_values[p_special.m_white_index].b;
            }
            else {
                xy[4] = 1001;
                xy[5] = 1001;
            }

            // pener maps ±|range| onto 0–100 around 50. At -120 it is 0.4167, so a = 60 lands at
            // 75 and a = -120 at 0.
            float pener = 50.0f / (float)(Math.Abs(m_minAxisColorSpace));
            for (id = 0; id < 6; id++) {
                xy[id] = xy[id] * pener + 50.0f;
            }

            draw = p_drwc_block;
            // Font and colour are set on the passed block before any segment is drawn.
            draw.set_font(m_default_font, 0, (int)Font_style.PLAIN);
            draw.set_color(c_pen_color);
            // The test on the x values alone decides whether both ends exist, since the sentinel
            // sets a and b together.
            if (xy[0] < 400 && xy[2] < 400) {
                draw.set_pen_width(1.1f * m_one_ps_point);
                draw.real_vector(xy[0], xy[1], xy[2], xy[3]);
            }
            if (xy[4] < 400) {
                // White is only marked with a small filled dot, not joined into the chain.
                draw.real_fill_ellipse(xy[4], xy[5], 1.2f, 1.2f);
            }

            // Point labels are drawn only for the average set, so the maximum call does not draw
            // them a second time.
            if (p_color_index == 0) {
                if (bPrint) //ps_file
                {
                    draw.set_font(null, get_font_size(7), (int)Font_style.PLAIN);
                }
                else {
                    draw.set_font(null, 12, (int)Font_style.PLAIN);
                }

                if (xy[4] < 400) {
                    draw_color_label(draw, m_pencolor_pw, Txt_id.TXT_CERT_WHITE, xy[4] - 3.0f, xy[5] + 5.0f, bPrint);
                }
                // Near the top edge (b-chart value above 91) the yellow box moves closer to the
                // point and uses the TXT_CERT_WHITE text id; otherwise it uses TXT_CERT_YELLOW, 6
                // units away.
                if (xy[1] > 91) {
                    draw_color_label(draw, m_pencolor_y, Txt_id.TXT_CERT_WHITE, xy[0] - 3.0f, xy[1] + 2.0f, bPrint);
                }
                else {
                    draw_color_label(draw, m_pencolor_y, Txt_id.TXT_CERT_YELLOW, xy[0] - 3.0f, xy[1] + 6.0f, bPrint);
                }
            }

            cx = cy = 0;
            d_color_index = -1;
            xyt = new float[2];
            // Each pass labels the end point reached by the previous step, or the first end point
            // on the first pass. It then advances the chain to the vertex chosen by the case for
            // this pass. The vertex order follows the numeric values of Cert_colors.
            for (draw_color_index = 0; draw_color_index < 8; draw_color_index++) {
                int letter = 0;
                Rgb_l letter_color = m_pencolor_k;

                // The label anchor starts at the current end point and each case nudges it to its
                // own side.
                xyt[0] = xy[2];
                xyt[1] = xy[3];

                switch (draw_color_index) {
                    // With channel 5, this case follows comb_red only when comb_yellow is also
                    // set, since otherwise red was already the first end point; else the step is
                    // skipped with -1.
                    case (int)Cert_colors.RED:
                        d_color_index = p_special.m_red_index;
                        if (exist_deltaC) {
                            if (comb_yellow >= 0 && comb_red >= 0) {
                                d_color_index = comb_red;
                            }
                            else {
                                d_color_index = -1;
                            }
                        }
                        // Both branches choose the red label. With neither slot set, letter stays
                        // 0 and no label is drawn.
                        if (comb_yellow >= 0) {
                            letter = Txt_id.TXT_CERT_RED;
                            letter_color = m_pencolor_o;
                        }
                        else if (comb_red >= 0) {
                            letter = Txt_id.TXT_CERT_RED;
                            letter_color = m_pencolor_o;
                        }
                        xyt[0] += 5;
                        xyt[1] += 5;
                        break;
                    // Magenta is always the next vertex. The label names red when channel 5 exists
                    // and comb_red is set, because that point is then the red one.
                    case (int)Cert_colors.MAGENTA:
                        d_color_index = p_special.m_magenta_index;
                        if (!exist_deltaC) {
                            letter = Txt_id.TXT_CERT_MAGENTA;
                            letter_color = m_pencolor_max;
                        }
                        else if (comb_red >= 0) {
                            letter = Txt_id.TXT_CERT_RED;
                            letter_color = m_pencolor_o;
                        }
                        else {
                            letter = Txt_id.TXT_CERT_MAGENTA;
                            letter_color = m_pencolor_max;
                        }
                        xyt[0] += 5;
                        xyt[1] += 5;
                        break;
                    // Follows the blue slot only. Without extra channels it is -1 and nothing is
                    // joined.
                    case (int)Cert_colors.BLUE:
                        d_color_index = comb_blue;
                        letter = Txt_id.TXT_CERT_BLUE;
                        letter_color = m_pencolor_m;
                        xyt[0] -= 8;
                        xyt[1] += 5;
                        break;
                    // With channel 5 the violet-blue step follows comb_cyan or is skipped;
                    // otherwise it follows m_blue_index.
                    case (int)Cert_colors.VIOLET_BLUE:
                        d_color_index = p_special.m_blue_index;
                        if (exist_deltaC) {
                            if (comb_cyan >= 0) {
                                d_color_index = comb_cyan;
                            }
                            else {
                                d_color_index = -1;
                            }
                        }
                        if (comb_blue >= 0) {
                            letter = Txt_id.TXT_CERT_VIOLET_BLUE;
                            letter_color = m_pencolor_v;
                        }
                        else {
                            letter = Txt_id.TXT_CERT_BLUE;
                            letter_color = m_pencolor_m;
                        }
                        xyt[0] += 5;
                        xyt[1] -= 8;
                        break;
                    // With channel 5 and neither comb_cyan nor comb_blue set, no label is chosen
                    // here.
                    case (int)Cert_colors.CYAN:
                        d_color_index = p_special.m_cyan_index;
                        if (!exist_deltaC) {
                            letter = Txt_id.TXT_CERT_CYAN;
                            letter_color = m_pencolor_ga;
                        }
                        else if (comb_cyan >= 0) {
                            letter = Txt_id.TXT_CERT_LIGHT_BLUE;
                            letter_color = m_pencolor_lilac;
                        }
                        else if (comb_blue >= 0) {
                            letter = Txt_id.TXT_CERT_VIOLET_BLUE;
                            letter_color = m_pencolor_v;
                        }
                        xyt[0] += 3;
                        xyt[1] -= 8;
                        break;
                    // The next vertex is taken from comb_magenta as the code stands.
                    case (int)Cert_colors.GREEN:
                        d_color_index = comb_magenta;
                        letter = Txt_id.TXT_CERT_GREEN;
                        letter_color = m_pencolor_c;
                        xyt[0] -= 10;
                        xyt[1] += 5;
                        break;
                    // Same pattern as the violet-blue step, using comb_green under channel 5.
                    case (int)Cert_colors.YELLOW_GREEN:
                        d_color_index = p_special.m_green_index;
                        if (exist_deltaC) {
                            if (comb_green >= 0) {
                                d_color_index = comb_green;
                            }
                            else {
                                d_color_index = -1;
                            }
                        }
                        if (comb_magenta >= 0) {
                            letter = Txt_id.TXT_CERT_YELLOW_GREEN;
                            letter_color = m_pencolor_aver;
                        }
                        else {
                            letter = Txt_id.TXT_CERT_GREEN;
                            letter_color = m_pencolor_c;
                        }
                        xyt[0] -= 10;
                        xyt[1] -= 8;
                        break;
                    // Closes the chain back at yellow. With channel 5 but neither comb_green nor
                    // comb_magenta set, no label is chosen.
                    case (int)Cert_colors.YELLOW:
                        d_color_index = p_special.m_yellow_index;
                        if (!exist_deltaC) {
                            letter = Txt_id.TXT_CERT_YELLOW_GREEN;
                            letter_color = m_pencolor_aver;
                        }
                        else if (comb_green >= 0) {
                            letter = Txt_id.TXT_CERT_YELLOW_GREEN;
                            letter_color = m_pencolor_aver;
                        }
                        else if (comb_magenta >= 0) {
                            letter = Txt_id.TXT_CERT_YELLOW_GREEN;
                            letter_color = m_pencolor_aver;
                        }
                        xyt[0] -= 10;
                        xyt[1] += 5;
                        break;
                }

                // The label is drawn only for an existing end point. The anchor is clamped to x in
                // [-5, 98] and y in [0, 98], so a point at a = 110 (chart ≈ 95.8) plus an offset
                // of 5 is pulled back to 98.
                if (p_color_index == 0) {
                    if (xyt[0] < 400) {
                        if (xyt[0] < -5) {
                            xyt[0] = -5;
                        }
                        else if (98 < xyt[0]) {
                            xyt[0] = 98;
                        }
                        if (xyt[1] < 0) {
                            xyt[1] = 0;
                        }
                        else if (98 < xyt[1]) {
                            xyt[1] = 98;
                        }
                        if (letter != 0) {
                            draw_color_label(draw, letter_color, letter, xyt[0] + 3.0f, xyt[1], bPrint);
                        }
                    }
                }
                // A missing end point leaves the start where it was, so the next existing vertex
                // still connects to the last drawn one.
                if (xy[2] < 400) {
                    xy[0] = xy[2];
                    xy[1] = xy[3];
                }

                if (d_color_index >= 0) {
                    xy[2] = p_lab_values[d_color_index].a;
                    xy[3] = p_lab_values[d_color_index].b;
                }
                else {
                    xy[2] = 1001;
                    xy[3] = 1001;
                }
                // Only the new end point needs scaling; xy[0..1] already hold chart units.
                for (id = 2; id < 4; id++) {
                    xy[id] = xy[id] * pener + 50.0f;
                }

                // A segment is drawn only when both ends exist. The pen is then reset to 0 so the
                // label boxes are not drawn with the wide pen.
                if (xy[0] < 400 && xy[2] < 400) {
                    draw.set_color(c_pen_color);
                    draw.set_pen_width(1.1f * m_one_ps_point);
                    draw.real_vector(xy[0], xy[1], xy[2], xy[3]);
                    draw.set_pen_width(0);
                }
            }

            {
                // Legend box in the top-right region. The average and maximum boxes get different
                // y positions so that both calls can share one chart.
                print_ratio = 1;
                if (bPrint) //ps_file
                {
                    print_ratio = m_one_ps_point;
                }
                // On a 400-pixel screen side, plus_ps = 0.25 gives cx = 88.75, cy = 10 and dd =
                // 3.75.
                float plus_ps = print_ratio * 100.0f / ((float)(Math.Min((float)(this.m_DrawW), (float)(this.m_DrawH)) - 2 * this.m_fBorder));
                cx = 100.0f - 45.0f * plus_ps;
                cy = 40.0f * plus_ps;
                float dd = 15.0f * plus_ps;

                if (p_color_index == 0) {
                    draw_color_label(draw, m_pencolor_aver, Txt_id.TXT_CERT_AVERAGE, cx, cy, bPrint);
                }
                else {
                    draw_color_label(draw, m_pencolor_max, Txt_id.TXT_CERT_MAXIMUM, cx, dd, bPrint);
                }
            }
        }

        /// <summary>
        /// Method draws color boxes and legend text on them.
        /// </summary>
        void draw_color_label(Drwc_block_int_cs p_drwc_block, Rgb_l p_color, int p_message_id, float pos_x, float pos_y, bool bPrint) {
            // Fills a box centred horizontally on pos_x, then writes the text for p_message_id
            // centred at pos_x, pos_y. Sizes scale with plus_ps so the box keeps its pixel size at
            // any chart size.
            float print_ratio, plus_ps, star, height, len;

            print_ratio = 1;
            if (bPrint) //ps_file
            {
                print_ratio = m_one_ps_point;
            }
            // Same pixel-to-chart factor as in the other methods; in print mode it grows with the
            // resolution factor.
            plus_ps = print_ratio * 100.0f / ((float)(Math.Min((float)(this.m_DrawW), (float)(this.m_DrawH)) - 2 * this.m_fBorder));
            // With plus_ps 0.25 the box is 17.5 units wide (2 × 8.75) and 5 units tall (star),
            // starting 1.25 units before pos_y.
            len = 35 * plus_ps;
            height = 5 * plus_ps;
            star = 20 * plus_ps;

            p_drwc_block.set_color(p_color);
            p_drwc_block.real_fill_rect(pos_x - len, pos_y - height, 2 * len, star);
            // The int overload takes a text id rather than a string; it is drawn after the fill so
            // it lies on top of the box.
            p_drwc_block.real_draw_text(pos_x, pos_y, p_message_id, (int)Drwc_text_align.center, (int)Font_style.PLAIN);
        }
    }
}
