/*
 * Serves one JPEG tile of a session-held tiled image as an ASP.NET HTTP handler. ProcessRequest
 * finds the job's image info in the session by job_id. It then applies per-separation overrides
 * from a session cache keyed by modid, omitting some separations and recoloring others from CMYK
 * or LAB values. Tile file paths are built from the level and x/y query values, and each must
 * resolve inside the image folder before Tile_loader fills a locked bitmap that is encoded as JPEG
 * into the response. The low bit of status marks success throughout, and any failure ends in a
 * plain-text "Error" body.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Web;
using System.Drawing;
using System.Drawing.Imaging;
using Dorvotro.Colors;
using Dorvotro;
using static Dorvotro.Basics;

namespace MelnoRel.net {
/// <summary>
/// IReadOnlySessionState gives the handler read-only session access, so it does not take the
/// session's exclusive lock.
/// </summary>
public class Tile_sender: IHttpHandler, System.Web.SessionState.IReadOnlySessionState {
    public void ProcessRequest(HttpContext p_context) {
        int status = 1;
        string status_string = null;

        Session_state l_session_state = Session_state.get_state(p_context, false);
        NameValueCollection url_params = p_context.Request.QueryString;
        string job_id = url_params.Get("job_id");
        // A missing job_id clears the success bit, which skips every later step and leads to the
        // error reply.
        if (string.IsNullOrEmpty(job_id)) {
            status = 0;
        }
        Dz_image_info l_image_info = null;
        if ((status & 1) != 0) {
            l_session_state.m_dz_image_info.TryGetValue(job_id, out l_image_info);
            if (l_image_info == null) {
                status = 0;
            }
        }
        if ((status & 1) != 0) {
            int l_separation_count = 0;
            if (l_image_info.m_separations != null) {
                l_separation_count = l_image_info.m_separations.Count;
            }
            // Rounds up by fours: 0 separations give 0, 1 to 4 give 1, and 5 give 2.
            int l_file_count = (l_separation_count + 3) / 4;

            // Set up front; the error paths below switch it to text/plain.
            p_context.Response.ContentType = "image/jpeg";
            string l_level = url_params.Get("tileLevel");
            string l_y_offset;
            string l_x_offset = url_params.Get("tilePositionX");
            l_y_offset = url_params.Get("tilePositionY");
            int l_separation_bits = 0;
            // An absent or non-numeric separations value leaves the mask at 0.
            Int32.TryParse(url_params.Get("separations"), out l_separation_bits);

            string l_mod_id = url_params.Get("modid");
            Dictionary<string, Pje_separation> l_mod_dic = null;
            // With no modid or no separations, no overrides apply and each separation goes through
            // as stored.
            if (!string.IsNullOrEmpty(l_mod_id) && l_separation_count!=0) {
                l_session_state.m_mod_id_cache.TryGetValue(l_mod_id, out l_mod_dic);
            }
            List<Image_separation> l_modded_separations = new List<Image_separation>();
            for (int i = 0; i < l_separation_count; i++) {
                Image_separation l_sep = l_image_info.m_separations[i];
                Pje_separation l_mod_sep;
                if (l_mod_dic!=null && l_mod_dic.TryGetValue(l_sep.m_name, out l_mod_sep)) {
                    if (l_mod_sep.name == "OMIT") {
                        // An override named OMIT sets that separation's own bit in the mask, so
                        // index 2 sets 4. The original separation stays in the list so that
                        // indexes still line up with the bits.
                        l_separation_bits = l_separation_bits | (1 << i);
                    }
                    else {
                        float[] l_color_val = new float[4];
                        if (dds_parse_sep_color(l_mod_sep.visual, "CMYK", l_color_val, 0)) {
                            l_sep = new Image_separation(){
                                m_name = l_mod_sep.name,
                                m_cmyk_c = l_color_val[0]/ 2.55f,
                                m_cmyk_m = l_color_val[1] / 2.55f,
                                m_cmyk_y = l_color_val[2] / 2.55f,
                                m_cmyk_k = l_color_val[3] / 2.55f
                            };
                        }
                        else {
                            float[] l_lab_val = new float[3];
                            // When CMYK parsing fails, a LAB value is tried and converted by
                            // ColorMgmt.simple_lab_to_cmyk, whose results are stored without the
                            // 2.55 scaling. If neither parses, the original separation is kept.
                            if (dds_parse_sep_color(l_mod_sep.visual, "LAB", l_lab_val, 0)) {
                                Lab_f_cs l_lab_info;
                                l_lab_info.l = l_lab_val[0];
                                l_lab_info.a = l_lab_val[1];
                                l_lab_info.b = l_lab_val[2];
                                Ymck_f_cs l_cmyk_info;
                                l_cmyk_info.y = 0;
                                l_cmyk_info.m = 0;
                                l_cmyk_info.c = 0;
                                l_cmyk_info.k = 0;
                                ColorMgmt.simple_lab_to_cmyk(l_lab_info, ref l_cmyk_info);
                                l_sep = new Image_separation() {
                                    m_name = l_mod_sep.name,
                                    m_cmyk_c = l_cmyk_info.c,
                                    m_cmyk_m = l_cmyk_info.m,
                                    m_cmyk_y = l_cmyk_info.y,
                                    m_cmyk_k = l_cmyk_info.k
                                };
                            }
                        }
                    }
                }
                // One entry per original separation, in the same order, whether modified or not.
                l_modded_separations.Add(l_sep);
            }

            string l_image_folder = l_image_info.m_dz_image_folder + "\\";
            string[] l_files = new string[Math.Max(l_file_count, 1)];
            // For level 12 at position 3, 4 this gives folder\12\3_4.jpg, and further files are
            // named 3_4_spot_1.jpg, 3_4_spot_2.jpg and so on.
            string l_base_name = l_image_folder + l_level + "\\" + l_x_offset + "_" + l_y_offset;
            l_files[0] = l_base_name + ".jpg";
            for (int i = 1; i < l_file_count; ++i) {
                l_files[i] = l_base_name + "_spot_" + i.ToString() + ".jpg";
            }
            foreach (string l_file in l_files) {
                // A level or position whose full path, for example one containing "..", resolves
                // outside the image folder makes the whole request answer "Error".
                if (!is_inside_folder(l_image_folder, l_file)) {
                    p_context.Response.ContentType = "text/plain";
                    p_context.Response.Write("Error");
                    return;
                }
            }

            Bitmap l_tile_image = null;
            int l_tile_width = l_image_info.m_tile_size;
            int l_tile_height = l_image_info.m_tile_size;
            l_tile_image = new Bitmap(l_tile_width, l_tile_height, PixelFormat.Format24bppRgb);
            // Locking exposes the pixel buffer's address and stride so Tile_loader can write the
            // tile straight into the bitmap; the bits are unlocked before the bitmap is saved.
            BitmapData l_bitmap_data = l_tile_image.LockBits(
                new Rectangle(0, 0, l_tile_width, l_tile_height),
                ImageLockMode.ReadWrite,
                l_tile_image.PixelFormat
            );
            // With no separations, l_file_count is 0 and l_files holds only the plain tile path.
            if (l_separation_count == 0) {
                //assumed this is quite efficient
                 status = Tile_loader.load_tile_into_bitmap(l_files[0], l_tile_width, l_tile_height, l_bitmap_data.Stride, l_bitmap_data.Scan0);
            }
            else {
                status = Tile_loader.load_cmyk_tile_info_bitmap(l_files, l_image_info.m_nclr_icc_profile, l_modded_separations,
                        l_separation_bits, l_tile_width, l_tile_height, l_bitmap_data.Stride, l_bitmap_data.Scan0);
            }
            l_tile_image.UnlockBits(l_bitmap_data);

            // Encoded into memory first, then copied to the response stream.
            if ((status & 1) != 0) {
                MemoryStream l_stream = new MemoryStream();
                l_tile_image.Save(l_stream, ImageFormat.Jpeg);
                l_stream.WriteTo(p_context.Response.OutputStream);
            }
            if ((status & 1) != 0) {
                return;
            }
        }
        // Reached on any failure; text/plain replaces the image type set earlier.
        if ((status & 1) == 0) {
            if (status_string == null) {
                status_string = "Error";
            }
            p_context.Response.ContentType = "text/plain";
            p_context.Response.Write(status_string);
       }
     }
    /// <summary>
    /// Both paths are made absolute before comparing, and the folder gets a trailing separator so
    /// that C:\tiles does not accept C:\tiles2\x.jpg. The comparison ignores case, and any
    /// exception from path handling counts as outside.
    /// </summary>
    private static bool is_inside_folder(string p_folder, string p_file_name)
    {
        try {
            string l_folder = Path.GetFullPath(p_folder);
            if (!l_folder.EndsWith(Path.DirectorySeparatorChar.ToString())) {
                l_folder += Path.DirectorySeparatorChar;
            }
            return Path.GetFullPath(p_file_name).StartsWith(l_folder, StringComparison.OrdinalIgnoreCase);
        }
        catch (Exception) {
            return false;
        }
    }
    private int transmit_from_file(HttpResponse p_response, string p_file_name, ref string p_status_string)
    {
        //Given a file name will spit bytes in the file into HttpResponse specified in
        //the first parameter
        int status = 1;
        try {
            p_response.TransmitFile(p_file_name);
        }
        catch(Exception l_exception) {
            if (l_exception is System.IO.FileNotFoundException ||
                    l_exception is System.IO.DirectoryNotFoundException) {
                status = 0;
                p_status_string = "FileNotFound";
            }
            else {
                status = 0;
                p_status_string = "FileNotFound";
            }
        } 
        return status;      
    }
    /// <summary>
    /// False tells ASP.NET not to hand this handler instance to another request.
    /// </summary>
    public bool IsReusable {
        get {
            return false;
        }
    }
}
}
