// Stand-in for ctw_maintenance.exe, the RIP's renderer that the console starts to examine a job's
// preview (GUI.start_pje_image_calc). The renderer is not rebuilt: for
// "pl_sub_create_deepzoom_image" it writes the DeepZoom output the preview page reads, from the
// job's rows: "<view>.xml" (size, tile size and the separations of the job's master file), one
// blank white tile per tile position of every level (with the "_spot_<n>" tiles of the further
// separations), its log on standard output in the renderer's form "-CTWMAINT-<severity>,<text>",
// and it then switches the job's flag to "available". A job whose master file has no separation
// rows yet (the job server fills them) gets the four process separations the renderer would find.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Text;
using Dorvotro.Colors;
using MelnoRel.net;

public static class Program
{
    private const int k_size = 512;
    private const int k_tile_size = 256;

    public static int Main(string[] p_args)
    {
        // Started as "<works>\ctw_maintenance.exe": the library beside it is found by that folder.
        string folder = Path.GetDirectoryName(typeof(Program).Assembly.Location.Replace('\\', '/'));
        AppDomain.CurrentDomain.AssemblyResolve += (sender, args) =>
        {
            string file = Path.Combine(folder, new System.Reflection.AssemblyName(args.Name).Name + ".dll");
            return File.Exists(file) ? System.Reflection.Assembly.LoadFrom(file) : null;
        };
        return run(p_args);
    }

    private static int run(string[] p_args)
    {
        Dictionary<string, string> options = new Dictionary<string, string>();
        for (int i = 1; i < p_args.Length; i++)
        {
            if (!p_args[i].StartsWith("--"))
                continue;
            bool has_value = i + 1 < p_args.Length && !p_args[i + 1].StartsWith("--");
            options[p_args[i].Substring(2)] = has_value ? p_args[++i] : "";
        }
        if (p_args.Length == 0 || p_args[0] != "pl_sub_create_deepzoom_image" || !options.ContainsKey("dsn") || !options.ContainsKey("jobid")
            || !options.ContainsKey("target_name") || !options.ContainsKey("flag_name"))
        {
            Console.Error.WriteLine("usage: ctw_maintenance pl_sub_create_deepzoom_image --dsn <dsn> --jobid <id> --target_name <view> --flag_name <flag>");
            return 2;
        }
        DB.init_db(options["dsn"]);
        string error;
        Job_info job = Job_info.create_with_id(int.Parse(options["jobid"], CultureInfo.InvariantCulture), out error);
        if (job == null)
        {
            log("E", "job " + options["jobid"] + ": " + error);
            return 1;
        }
        try
        {
            // System.Drawing writes through the native library, which wants '/' in paths.
            string folder = job.get_deep_zoom_image_folder(options["target_name"]).Replace('\\', '/');
            List<Pje_separation> separations = job.get_separation_info(out error);
            if (separations == null || separations.Count == 0)
            {
                separations = new List<Pje_separation>();
                foreach (string name_visual in new[] { "Cyan=C255", "Magenta=M255", "Yellow=Y255", "Black=K255" })
                    separations.Add(new Pje_separation(name_visual.Split('=')[0], name_visual.Split('=')[1]));
            }
            log("I", "job " + job.id + ": " + separations.Count + " separation(s) into " + folder);
            write_description(folder + ".xml", separations);
            int files_per_tile = Math.Max(1, (separations.Count + 3) / 4);
            int max_level = (int)Math.Ceiling(Math.Log(k_size, 2));
            using (Bitmap blank = new Bitmap(k_tile_size, k_tile_size, PixelFormat.Format24bppRgb))
            {
                using (Graphics graphics = Graphics.FromImage(blank))
                    graphics.Clear(Color.White);
                for (int level = 0; level <= max_level; level++)
                {
                    int size = Math.Max(1, k_size >> (max_level - level));
                    int tiles = (size + k_tile_size - 1) / k_tile_size;
                    string level_folder = Path.Combine(folder, level.ToString(CultureInfo.InvariantCulture));
                    Directory.CreateDirectory(level_folder);
                    for (int x = 0; x < tiles; x++)
                        for (int y = 0; y < tiles; y++)
                            for (int f = 0; f < files_per_tile; f++)
                                blank.Save(Path.Combine(level_folder, x + "_" + y + (f == 0 ? "" : "_spot_" + f) + ".jpg"), ImageFormat.Jpeg);
                }
            }
            job.set_flag(options["flag_name"], Job_info.Job_sep_status.c_available);
            log("S", "done");
            return 0;
        }
        catch (Exception ex)
        {
            log("E", ex.Message);
            job.set_flag(options["flag_name"], Job_info.Job_sep_status.c_error);
            return 1;
        }
    }

    private static void log(string p_severity, string p_text)
    {
        Console.WriteLine("-CTWMAINT-" + p_severity + "," + p_text);
    }

    private static void write_description(string p_file, List<Pje_separation> p_separations)
    {
        StringBuilder xml = new StringBuilder("<?xml version=\"1.0\" encoding=\"utf-8\"?>\n");
        xml.Append("<Image xmlns=\"http://schemas.microsoft.com/deepzoom/2008\" TileSize=\"" + k_tile_size + "\" Overlap=\"0\" Format=\"jpg\">\n");
        xml.Append("  <Size Width=\"" + k_size + "\" Height=\"" + k_size + "\"/>\n  <ArrayOfSeparation>\n");
        foreach (Pje_separation sep in p_separations)
        {
            float[] cmyk = new float[4];
            Dorvotro.Basics.dds_parse_sep_color(sep.visual, "CMYK", cmyk, 0);
            xml.Append("    <Separation Name=\"" + System.Security.SecurityElement.Escape(sep.name) + "\""
                + " CMYK_C=\"" + (cmyk[0] / 2.55f).ToString(CultureInfo.InvariantCulture) + "\" CMYK_M=\"" + (cmyk[1] / 2.55f).ToString(CultureInfo.InvariantCulture)
                + "\" CMYK_Y=\"" + (cmyk[2] / 2.55f).ToString(CultureInfo.InvariantCulture) + "\" CMYK_K=\"" + (cmyk[3] / 2.55f).ToString(CultureInfo.InvariantCulture) + "\"/>\n");
        }
        xml.Append("  </ArrayOfSeparation>\n</Image>\n");
        Directory.CreateDirectory(Path.GetDirectoryName(p_file));
        File.WriteAllText(p_file, xml.ToString());
    }
}
