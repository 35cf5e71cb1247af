// Stand-in for the native tile loader, which decodes the JPEG tiles of a DeepZoom preview and
// composites the separation tiles through the job's NCLR ICC profile (a renderer, not rebuilt
// here). It decodes the first tile file with System.Drawing into the caller's 24-bit RGB bitmap
// memory; the colour compositing of the separations is not done. Compiled into MelnoRel.net.dll.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;

namespace MelnoRel.net
{
    public static class Tile_loader
    {
        /// <summary>Returns 1 (bit 0 set) when the tile was loaded, 0 otherwise.</summary>
        public static int load_tile_into_bitmap(string p_file, int p_width, int p_height, int p_stride, IntPtr p_scan0)
        {
            if (!File.Exists(p_file))
                return 0;
            // The native library wants '/' in paths.
            using (Bitmap source = new Bitmap(p_file.Replace('\\', '/')))
            using (Bitmap tile = new Bitmap(p_width, p_height, PixelFormat.Format24bppRgb))
            {
                using (Graphics graphics = Graphics.FromImage(tile))
                {
                    graphics.Clear(Color.White);
                    graphics.DrawImage(source, 0, 0, source.Width, source.Height);
                }
                BitmapData bits = tile.LockBits(new Rectangle(0, 0, p_width, p_height), ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);
                byte[] row = new byte[Math.Min(bits.Stride, p_stride)];
                for (int y = 0; y < p_height; y++)
                {
                    Marshal.Copy(bits.Scan0 + y * bits.Stride, row, 0, row.Length);
                    Marshal.Copy(row, 0, p_scan0 + y * p_stride, row.Length);
                }
                tile.UnlockBits(bits);
            }
            return 1;
        }

        public static int load_cmyk_tile_info_bitmap(string[] p_files, string p_nclr_icc_profile, List<Image_separation> p_separations,
            int p_hidden_separation_bits, int p_width, int p_height, int p_stride, IntPtr p_scan0)
        {
            return load_tile_into_bitmap(p_files[0], p_width, p_height, p_stride, p_scan0);
        }
    }
}
