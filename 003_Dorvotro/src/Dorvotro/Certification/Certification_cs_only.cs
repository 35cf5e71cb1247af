/*
 * Renders a score as a square gauge image: a dark gray disk with a white-masked sector, a white
 * centre hole, a percentage label and an outline ring. The drawing goes through the abstract
 * Drwc_block_int_cs API and is produced by the GDI+ backend Drwc_block_int_gdi. That backend works
 * in y-up coordinates with the origin at the bottom-left, flipping each y against the bitmap
 * height before calling System.Drawing, and it rebuilds its cached brush and pen only when the
 * requested color, width or pattern changes. Drwc_block_int adds a float-coordinate layer that
 * maps points through an affine transform and floors them to pixels before calling the integer
 * primitives. A context must be used in the order get_drawing_context, drawing calls, then one of
 * get_drawing_into_stream or get_drawing_into_bitmap, because both dispose its Graphics. The
 * remaining types hold color-channel indices, column and key descriptions, and marker attributes
 * for database columns.
 */
using System;
using Dorvotro.Colors;
using Dorvotro.Drawing;

namespace Dorvotro.Certification /*C#Start*/
{
    /// <summary>
    /// Holds no per-card state besides the two shared colors; the static helpers create a fresh
    /// context and instance for each image, so separate calls share no drawing state.
    /// </summary>
    public class Draw_score_bridge
    {
        /// <summary>
        /// Gray is used for the visible sector, the label and the outline ring, and white for the
        /// background, the masks and the centre hole.
        /// </summary>
        private static readonly Rgb_l k_dark_gray = new Rgb_l(135,135,135); // 878787
        private static readonly Rgb_l k_white = new Rgb_l(255,255,255);     // ffffff

        /// <summary>
        /// Draws a square of side min(width, height) starting at the origin of the y-up area. The
        /// whole 90% disk is painted gray, then white shapes cover the part the score does not
        /// reach. The score maps to 3.6 degrees per percent, counted counterclockwise from twelve
        /// o'clock, so each 12.5 percent band is one 45 degree octant. Each band branch whites out
        /// the octants beyond the current one. Below the band's upper bound it also adds a triangle
        /// cut along the score ray inside the current octant.
        /// </summary>
        public void draw_score_card(Drwc_block_int_cs p_drwc_block,int p_draw_area_size_x,int p_draw_area_size_y,float p_score_value)
        {
            float inf = p_draw_area_size_x;
            float inf1 = p_draw_area_size_y;
            // For a 400x280 area the side is 280. That gives size2 = 140 (the centre coordinate
            // and the hole diameter), size4 = 252 (the disk diameter, 90% of the side) and
            // arrow_high = 10.
            float size = Math.Min(inf1,inf);
            float size1 = size*0.5f;
            // Math.Round rounds halves to even, so an odd side such as 281 gives size1 = 140.5 and
            // size2 = 140, not 141.
            int size2 = (int)Math.Round(size1);
            float size3 = size*0.9f;
            int size4 = (int)Math.Round(size3);
            // Centre in the y-up coordinates the backend expects. The angle points name the
            // bottom-left corner (1), top-right corner (2), right-edge midpoint (3), top-edge
            // midpoint (4) and centre (5).
            int scent_x = size2;
            int scent_y = size2;
            int size_x = (int)Math.Round(size);
            int size_y = size_x;  
            // Overlap margin: the white masks reach this many pixels past the quadrant lines, so
            // adjacent masks cover each other's edges.
            int arrow_high = (int)Math.Round(size/28);
            // angle1 is the origin, and every corner point below is offset from it.
            int angle1_x = 0;
            int angle1_y = 0;
            int angle2_x = angle1_x + size_x;
            int angle2_y = angle1_y + size_x;
            int angle3_x = angle1_x + size_x;
            int angle3_y = angle1_y + scent_y;
            int angle4_x = angle1_x + scent_x;
            int angle4_y = angle1_y + size_y;
            int angle5_x = angle1_x + scent_x;
            int angle5_y = angle1_y + scent_y;
            Rgb_l dark_gray_color = k_dark_gray; 
            Rgb_l white_color = k_white;
            // White background over the whole square before the disk is painted.
            p_drwc_block.set_color(white_color);
            p_drwc_block.fill_rect(angle1_x,angle1_y,size_x,size_x);
            p_drwc_block.set_color(dark_gray_color);
            // fill_ellipse takes doubled centre coordinates, so passing size_x (280, twice the
            // centre 140 for side 280) centres the 252-pixel disk in the square.
            p_drwc_block.fill_ellipse(size_x,size_x,size4,size4);

            p_drwc_block.set_color(white_color);
                // A score of zero or below whites out the whole square, erasing the disk.
                if (p_score_value<=0.0f)
                {
                 p_drwc_block.fill_rect(angle1_x,angle1_y,size_x,size_x);
                }
                else
                {
                    // Band 0–12.5, the octant between twelve o'clock and the top-left corner. The
                    // triangle covers the lower half of the top-left quadrant, the first rectangle
                    // covers the bottom-left quadrant widened by arrow_high, and the second covers
                    // the right half. At exactly 12.5 no cut follows, because the visible octant
                    // is then complete.
                    if (p_score_value<=12.5f)
           		    {
               	     p_drwc_block.fill_triangle(angle1_x,angle2_y,angle5_x,angle5_y,angle1_x,angle5_y - arrow_high);   
               	     p_drwc_block.fill_rect(angle1_x,angle1_y,scent_x + arrow_high,scent_y);
               	     p_drwc_block.fill_rect(angle5_x,angle1_y,scent_x,size_x);
                     if (p_score_value<12.5f) 
                     {
                      // The score ray meets the top edge at x = size1 - tan(3.6*score
                      // degrees)*size1, where 0.017453292 converts degrees to radians. For side
                      // 280 and score 5: tan 18° ≈ 0.3249, so x = 140 - 45.49 = 94.51, rounded to
                      // 95. The triangle from (0, size-arrow_high) through the centre to that
                      // point leaves gray only the wedge between twelve o'clock and the ray.
                      int angle_x = (int)Math.Round(angle1_x + size1 - Math.Tan(p_score_value*3.6f*0.017453292f)*size1);
                      p_drwc_block.fill_triangle(angle1_x,angle2_y - arrow_high,angle5_x,angle5_y,angle_x,angle2_y);
                     }
                  	}
           	        else
           		    {
           		      // Band 12.5–25, the octant between the top-left corner and the left-edge
           		      // midpoint. The bottom-left quadrant and the right half stay covered, and
           		      // the cut now runs down the left edge.
           		      if (p_score_value<=25.0f)
           		      {
           		      p_drwc_block.fill_rect(angle1_x,angle1_y,scent_x+arrow_high,scent_y);
           		      p_drwc_block.fill_rect(angle5_x,angle1_y,scent_x,size_x);
           		          if (p_score_value<25.0f) 
                     {
                       // Left-edge crossing y = size1 + tan(90 - 3.6*score degrees)*size1, moving
                       // from the top-left corner at 12.5 to the left midpoint at 25. For score 20
                       // and side 280 it is 140 + 45.49, rounded to 185.
                       int angle_y = (int)Math.Round(angle1_y + size1 + Math.Tan((90 - p_score_value*3.6f)*0.017453292f)*size1);
                       p_drwc_block.fill_triangle(angle1_x,angle_y,angle5_x,angle5_y,angle1_x,angle5_y - arrow_high);
                     }
           		      }
           		      else
           		      {
           		       // Band 25–37.5. The triangle covers the octant between the bottom-left
           		       // corner and just past the bottom midpoint, and the rectangle covers the
           		       // right half.
           		       if (p_score_value<=37.5f)
           		       {
           		        p_drwc_block.fill_triangle(angle1_x,angle1_y,angle5_x,angle5_y,angle4_x+arrow_high,angle1_y);
           		        p_drwc_block.fill_rect(angle4_x,angle1_y,scent_x,size_x);
           		          if (p_score_value<37.5f) 
                       {
                       // Left-edge crossing below the midpoint, size1 - tan(3.6*(score-25)
                       // degrees)*size1, reaching the bottom-left corner at 37.5. The result is
                       // used as the triangle's first y coordinate.
                       int angle_x = (int)Math.Round(angle1_y + size1 - Math.Tan(3.6f*(p_score_value - 25)*0.017453292f)*size1);
                       p_drwc_block.fill_triangle(angle1_x,angle_x,angle1_x+arrow_high,angle1_y,angle5_x,angle5_y);
                       }
           		       }
           		       else
           		       {
           		        // Band 37.5–50: only the right half stays covered, and the cut runs along
           		        // the bottom edge.
           		        if (p_score_value<=50.0f)
           		        {
           		         p_drwc_block.fill_rect(angle4_x,angle1_y,scent_x,size_x);
           		          if (p_score_value<50.0f)
                       {
                        // Bottom-edge crossing x = size1 - tan(180 - 3.6*score degrees)*size1,
                        // moving from the bottom-left corner at 37.5 to the bottom midpoint at 50.
                        // It is passed as the triangle's first x coordinate.
                        int angle_y = (int)Math.Round(angle1_x + size1 - Math.Tan((180 - 3.6f*p_score_value)*0.017453292f)*size1);
                        p_drwc_block.fill_triangle(angle_y,angle1_y,angle5_x,angle5_y,angle4_x+arrow_high,angle1_y);
                       }   
           		        }
           		        else
           		        {
           		         // Band 50–62.5: the whole left half is now visible. The masks cover the
           		         // top-right quadrant and the triangle from the centre to the bottom-right
           		         // corner and up to arrow_high above the right-edge midpoint.
           		         if (p_score_value<=62.5f)
           		         {
           		          p_drwc_block.fill_triangle(angle5_x,angle5_y,angle2_x,angle1_y,angle3_x,angle3_y + arrow_high);
           		          // In y-up coordinates, a rectangle anchored at the centre with side
           		          // size2 is the top-right quadrant.
           		          p_drwc_block.fill_rect(angle5_x,angle5_y,size2,size2);
           		          if (p_score_value<62.5f)
                        {
                        // Bottom-edge crossing right of the midpoint, size1 + tan(3.6*(score-50)
                        // degrees)*size1, reaching the bottom-right corner at 62.5.
                        int angle_x = (int)Math.Round(angle1_x + size1 + Math.Tan(3.6f*(p_score_value - 50)*0.017453292f)*size1);
                        p_drwc_block.fill_triangle(angle5_x,angle5_y,angle_x,angle1_y,angle2_x,angle1_y + arrow_high);
                        } 
           		         }
           		         else
           		         {
           		          // Band 62.5–75: only the top-right quadrant stays covered, and the cut
           		          // runs up the right edge toward its midpoint.
           		          if (p_score_value<=75.0f)
           		          {
           		           p_drwc_block.fill_rect(angle5_x,angle5_y,size2,size2);
           		             if (p_score_value<75.0f)
                     {
                       // y = size1 - tan(3.6*(75-score) degrees)*size1, moving from the
                       // bottom-right corner at 62.5 up to the right midpoint at 75.
                       int angle_y = (int)Math.Round(angle1_y + size1 - Math.Tan(3.6f*(75 - p_score_value)*0.017453292f)*size1);
                       p_drwc_block.fill_triangle(angle5_x,angle5_y,angle2_x,angle_y,angle3_x,angle3_y + arrow_high);
                     }
           		          }
           		          else
           		          {
           		           // Band 75–87.5: the triangle covers the octant between twelve o'clock
           		           // and the top-right corner.
           		           if (p_score_value<=87.5f)
           		           {
           		           p_drwc_block.fill_triangle(angle4_x,angle4_y,angle5_x,angle5_y,angle2_x,angle2_y);
           		            if (p_score_value<87.5f)
                       {
                       // Right-edge crossing above the midpoint, size1 + tan(3.6*(score-75)
                       // degrees)*size1, reaching the top-right corner at 87.5. It is passed as a
                       // y coordinate.
                       int angle_x = (int)Math.Round(angle1_y + size1 + Math.Tan(3.6f*(p_score_value - 75)*0.017453292f)*size1);
                       p_drwc_block.fill_triangle(angle5_x,angle5_y,angle2_x,angle_x,angle2_x-arrow_high,angle4_y);
                       }
           		           }
           		           else
           		           { 
           		            // Band 87.5–100: the cut runs along the top edge back toward twelve
           		            // o'clock. A score of 100 or more draws no mask, so the whole disk
           		            // stays gray.
           		            if (p_score_value<100.0f)
           		            {
           		            // x = size1 + tan(3.6*(100-score) degrees)*size1. For score 95 and
           		            // side 280 this is 140 + 45.49, rounded to 185.
           		            int angle_x = (int)Math.Round(angle1_x + size1 + Math.Tan(3.6f*(100 - p_score_value)*0.017453292f)*size1);
           		            p_drwc_block.fill_triangle(angle4_x,angle4_y,angle5_x,angle5_y,angle_x,angle4_y);
           		            }
           		           }
           		          }
           		         }
           		        }
           		       }
           		      }
           		    }
                }
           //ellipse
           p_drwc_block.set_color(white_color);
           // The white inner disk of diameter size2, half the side, turns the sector into a ring
           // and leaves room for the label.
           p_drwc_block.fill_ellipse(size_x,size_x,size2,size2); 
        // The label is sized from the hole: size2 140 gives font_size (int)(140/2.5) = 56 and
        // center (int)(56/3.5) = 16, which lowers the text anchor 16 pixels below the centre.
        int font_size = (int)(size2/2.5f);
        int center = (int)(font_size/3.5f);
//text settings
        p_drwc_block.set_text_color(dark_gray_color);
        // Flags value 2 equals k_draw_text_bold. The backend multiplies the height by
        // k_font_height_factor, so 56 becomes a 35.84-point font.
        p_drwc_block.set_font("Helvetica",font_size,2);
        // Alignment 2 is k_draw_text_center_align, which centres the label on scent_x. The printed
        // value uses Math.Round, which rounds halves to even, so 12.5 prints as 12% and 13.5 as
        // 14%.
        p_drwc_block.draw_text(scent_x,scent_y-center,String.Format("{0}%",(int)Math.Round(p_score_value)),2);
//circle
        p_drwc_block.set_color(dark_gray_color);
        // Ring thickness is size2/14 by integer division, which is 10 pixels for size2 140. The
        // outline uses the gray disk's diameter size4.
        int line_size = (int)(size2/14);
        p_drwc_block.set_pen_width(line_size);
        p_drwc_block.draw_ellipse(size_x,size_x,size4,size4); 
        }
        

		public Draw_score_bridge()
		  {
		  }
        /// <summary>
        /// Renders a card of the given size and returns it as a PNG in a MemoryStream positioned at
        /// 0; the caller owns the stream. The card draws no pictures, so no image folder is passed.
        /// </summary>
        public static System.IO.Stream score_image_to_stream(int p_size_x, int p_size_y,
                                                              float p_score_value)
        {
           Drwc_block_int_gdi  obj_drwc_block = Drwc_block_int_gdi.get_drawing_context(p_size_x,p_size_y,null);
           Draw_score_bridge  obj_draw_score_card = new Draw_score_bridge();
           obj_draw_score_card.draw_score_card(obj_drwc_block,p_size_x,p_size_y,p_score_value);
           System.IO.Stream  obj_drawing = obj_drwc_block.get_drawing_into_stream();
           return (obj_drawing);
        }
        /// <summary>
        /// Renders a card like score_image_to_stream but returns the bitmap itself. Its Graphics
        /// has already been disposed, and disposing the bitmap is left to the caller.
        /// </summary>
        public static System.Drawing.Bitmap score_image_to_bitmap(int p_size_x, int p_size_y, float p_score_value)
        {
           Drwc_block_int_gdi  obj_drwc_block = Drwc_block_int_gdi.get_drawing_context(p_size_x,p_size_y,null);
           Draw_score_bridge  obj_draw_score_card = new Draw_score_bridge();
           
           obj_draw_score_card.draw_score_card(obj_drwc_block,p_size_x,p_size_y,p_score_value);
           // get_drawing_into_bitmap disposes the context's Graphics, so obj_drwc_block must not
           // be drawn on after this call.
           System.Drawing.Bitmap  obj_bitmap = obj_drwc_block.get_drawing_into_bitmap();
           return (obj_bitmap);
        }
    }
}/*C#End*/

namespace Dorvotro.Drawing/*C#Start*/
{
	/// <summary>
	/// Abstract drawing surface. The integer methods take device coordinates, which grow upward in
	/// Drwc_block_int_gdi, while the real_ methods take float coordinates that implementations may
	/// transform. The short overloads fill in the normal brush, left alignment or zero max width
	/// and delegate to the abstract full versions.
	/// </summary>
	public abstract class Drwc_block_int_cs
	  {
		abstract public void draw_vector(int p_from_x,int p_from_y,int p_to_x,int p_to_y);
        abstract public void set_transform(float p_a, float p_b, float p_c, float p_d, 
                                           float p_t_x, float p_t_y);
        abstract public void set_font(string p_font_name, int p_height, int p_font_flags);
        abstract public void set_text_color(Rgb_l p_rgb_color);
        abstract public void real_draw_image(float p_pict_x,float p_pict_y,
                                          float p_width,float p_height, 
                                          string p_image_name,int p_flags); 
        abstract public void set_color(Rgb_l p_rgb_color); 


        abstract public void set_pen_width(float n_width);
        /// <summary>
        /// Delegates to the five-argument abstract overload with k_fill_normal_brush.
        /// </summary>
        public void real_fill_rect (float p_low_x, float p_low_y,
                                    float p_size_x, float p_size_y)
        {
         real_fill_rect(p_low_x,p_low_y,p_size_x,p_size_y,k_fill_normal_brush);
        }
        abstract public void real_vector(float p_x1, float p_y1,
                                         float p_x2, float p_y2); 
        abstract public void real_draw_text(float p_text_x,float p_text_y,string p_text,
                                         int p_alignment,int p_max_width);

        /// <summary>
        /// Variant that takes a message id; Drwc_block_int_gdi resolves the id to text through
        /// Messages.get_message.
        /// </summary>
        abstract public void real_draw_text(float p_text_x,float p_text_y,int p_message_id,
                                            int p_alignment,int p_max_width);
                                            
        abstract public void real_fill_ellipse(float p_xcent, float p_ycent,
                                               float p_a, float p_b);
        abstract public void real_fill_rect (float p_low_x, float p_low_y,
                                             float p_size_x, float p_size_y,
                                             int p_brush); 
        /// <summary>
        /// The integer shortcuts pass k_fill_normal_brush to their seven- or five-argument abstract
        /// forms.
        /// </summary>
        public void fill_rect (int p_low_x, int p_low_y, int p_size_x, int p_size_y)
        {
        fill_rect(p_low_x,p_low_y,p_size_x,p_size_y,k_fill_normal_brush);
        }
        
        public void fill_triangle(int p_x1, int p_y1,
                                  int p_x2, int p_y2, int p_x3, int p_y3)
                               {
                               fill_triangle(p_x1,p_y1,p_x2,p_y2,p_x3,p_y3,k_fill_normal_brush);
                               }
        
        
        abstract public void fill_rect(int p_low_x,int p_low_y,int p_size_x,
                                       int p_size_y,int p_brush);
        
        /**
         * Draws the fully or in the part (approximatelly) visible ellipse.
         * @param p_center_x x-coordinate of the center of the ellipse.
         * @param p_center_y y-coordinate of the center of the ellipse.
         * @param p_a x-coordinates of the major diameter of the ellipse.
         * @param p_b y-coordinates of the minor diameter of the ellipse.
         */
        abstract public void fill_ellipse(int p_center_x, int p_center_y,
                                          int p_a, int p_b);
       
        
        abstract public void fill_triangle(int p_x1,int p_y1,int p_x2,int p_y2,
                                           int p_x3, int p_y3,int p_brush);
        abstract public void draw_ellipse(int p_center_x,int p_center_y,int p_a,int p_b);
        /// <summary>
        /// Passes the alignment through with a max width of 0.
        /// </summary>
        public void draw_text(int p_text_x,int p_text_y,string p_text,int p_alignment)
        {
         draw_text(p_text_x,p_text_y,p_text,p_alignment,0);
        }
        
        /// <summary>
        /// Draws left-aligned (0) with a max width of 0.
        /// </summary>
        public void draw_text(int p_text_x,int p_text_y,string p_text)
        {
         draw_text(p_text_x,p_text_y,p_text,0,0);
        }
        abstract public void draw_text(int p_text_x,int p_text_y,string p_text,
                                       int p_alignment,int p_max_width);

        /// <summary>
        /// Style flags are separate bits (2, 4, 8) and may be OR-ed; bold|italic is 6.
        /// k_draw_text_normal is 0, meaning no style bit is set.
        /// </summary>
        public const int k_draw_text_normal=0;
        public const int k_draw_text_bold=1<<1;
        public const int k_draw_text_italic=1<<2;
        public const int k_draw_text_underline=1<<3;
        /// <summary>
        /// Alignment codes are plain values 0–2, not bits; Drwc_block_int_gdi draws any other value
        /// left-aligned.
        /// </summary>
        public const int k_draw_text_left_align =0;
        public const int k_draw_text_right_align=1;
        public const int k_draw_text_center_align=2;
        /// <summary>
        /// Line patterns read by setup_drawing_pen; any value other than dot or dash gives a solid
        /// line.
        /// </summary>
        public const int k_draw_pattern_normal=0;
        public const int k_draw_pattern_dot=1;
        public const int k_draw_pattern_dash=2;
        public const int k_fill_normal_brush=0; //Глобальная константа. 
	  }
}/*C#End*/

namespace Dorvotro.Drawing/*C#Start*/
{
	/// <summary>
	/// Adds an affine transform to the float real_ methods: each point is mapped through m_trf,
	/// floored to an int and handed to the subclass's integer primitives. The integer methods
	/// bypass the transform, so set_transform affects only real_ calls made after it.
	/// </summary>
	public abstract class Drwc_block_int : Drwc_block_int_cs
	  {
        /// <summary>
        /// Starts as the identity, so real_ calls made before any set_transform only floor their
        /// coordinates.
        /// </summary>
        private Drwc_transform m_trf = new Drwc_transform();

        abstract public void draw_image(int p_pict_x,int p_pict_y,
                                       int p_width,int p_height,string p_image_name,
                                       int p_flags=0);

        public Drwc_block_int()
        {
        }

        /// <summary>
        /// Overwrites all six coefficients. transform_x computes a·x + b·y + t_x and transform_y
        /// computes c·x + d·y + t_y.
        /// </summary>
        public override void set_transform(float p_a, float p_b, float p_c, float p_d, 
                                           float p_t_x, float p_t_y)
        {
         m_trf.m_a = p_a;
         m_trf.m_b = p_b;
         m_trf.m_c = p_c;
         m_trf.m_d = p_d;
         m_trf.m_t_x = p_t_x;
         m_trf.m_t_y = p_t_y;
        }

        /// <summary>
        /// Transforms both endpoints separately and draws between them in device coordinates
        /// through draw_vector.
        /// </summary>
        public override void real_vector(float p_x1, float p_y1,
                                         float p_x2, float p_y2)
        {
         int from_x = transform_x(p_x1,p_y1);
         int from_y = transform_y(p_x1,p_y1);
         int to_x = transform_x(p_x2,p_y2);
         int to_y = transform_y(p_x2,p_y2);
         draw_vector(from_x,from_y,to_x,to_y);
        }

        public int transform_x(float p_x, float p_y)
        {
         double value = m_trf.m_a*p_x + m_trf.m_b*p_y + m_trf.m_t_x;
         int result = (int)value;
         // A cast truncates toward zero, so a negative non-integral value is lowered by one to
         // give the floor. For example, -2.5 casts to -2 and becomes -3, while 2.7 stays 2 and
         // -3.0 stays -3.
         if ((value<0.0) && (value!=(float)result)) result = result - 1;
         return (result);
        }

        public int transform_y(float p_x, float p_y)
        {
         double value = m_trf.m_c*p_x + m_trf.m_d*p_y + m_trf.m_t_y;
         int result = (int)value;
         if ((value<0.0) && (value!=(float)result)) result = result - 1;
         return (result);
        }

        /// <summary>
        /// Transforms the corners centre±(a,b), then passes their sum (twice the centre) and their
        /// absolute difference (the full diameters), matching fill_ellipse's doubled-centre
        /// convention. With the identity transform, centre (10,20) and a=3, b=4 give
        /// fill_ellipse(20,40,6,8).
        /// </summary>
        public override void real_fill_ellipse(float p_xcent, float p_ycent,
                                               float p_a, float p_b)
        {
         int high_x = transform_x(p_xcent + p_a,p_ycent + p_b);
         int high_y = transform_y(p_xcent + p_a,p_ycent + p_b);
         int low_x = transform_x(p_xcent - p_a,p_ycent - p_b);
         int low_y = transform_y(p_xcent - p_a,p_ycent - p_b);
         fill_ellipse(high_x + low_x,high_y + low_y,
                      Math.Abs(high_x - low_x),Math.Abs(high_y - low_y));
        }

        /// <summary>
        /// Maps the low corner and the opposite corner, and the size is their difference. A
        /// transform that flips an axis therefore yields a negative size.
        /// </summary>
        public override void real_fill_rect (float p_low_x, float p_low_y,
                                             float p_size_x, float p_size_y,
                                             int p_brush=0)
        {
         int low_x = transform_x(p_low_x,p_low_y);
         int low_y = transform_y(p_low_x,p_low_y);
         int size_x = transform_x(p_low_x + p_size_x,p_low_y + p_size_y) - low_x;
         int size_y = transform_y(p_low_x + p_size_x,p_low_y + p_size_y) - low_y;
         fill_rect(low_x,low_y,size_x,size_y,p_brush);
        }

        /// <summary>
        /// Only the anchor point is transformed; the text's size and direction are unaffected.
        /// </summary>
        public override void real_draw_text(float p_text_x,float p_text_y,string p_text,
                                            int p_alignment=0,int p_max_width=0)
        {
         int text_x = transform_x(p_text_x,p_text_y);
         int text_y = transform_y(p_text_x,p_text_y);
         draw_text(text_x,text_y,p_text,p_alignment,p_max_width);
        }

        /// <summary>
        /// Sizes the image like real_fill_rect, from the difference between the mapped opposite
        /// corners.
        /// </summary>
        public override void real_draw_image(float p_pict_x,float p_pict_y,
                                             float p_width,float p_height, 
                                             string p_image_name,int p_flags=0)
        {
         int pict_x = transform_x(p_pict_x,p_pict_y);
         int pict_y = transform_y(p_pict_x,p_pict_y);
         int width = transform_x(p_pict_x + p_width,p_pict_y + p_height) - pict_x;
         int height = transform_y(p_pict_x + p_width,p_pict_y + p_height) - pict_y;
         draw_image(pict_x,pict_y,width,height,p_image_name,p_flags);
        }
	  }
}/*C#End*/


// ------------------------------------------------------------------
// ------------------------ Dorvotro.measurements -----------------------
// ------------------------------------------------------------------
namespace Dorvotro.Measurements /*C#Start*/
{
    /// <summary>
    /// Holds an int index for each named colorant and for channels 5 to 8, with -1 meaning unset.
    /// The fields are public and written directly.
    /// </summary>
    public class Special_color_indices_cs
    {
        public int m_cyan_index;
        public int m_magenta_index;
        public int m_yellow_index;
        public int m_black_index;
        public int m_white_index;
        public int m_red_index;
        public int m_blue_index;
        public int m_green_index;

        public int m_channel_5_index;
        public int m_channel_6_index;
        public int m_channel_7_index;
        public int m_channel_8_index;
/**
 * Создает объект с незаполненными полями, явно непригодный к использованию.
 */

        public Special_color_indices_cs()
        {
         initialize();
        }

/**
 * Устанавливает поля класса в неопределенное состояние. Уже существующие значения затираются.
 * Все значения устанавливаются в -1.
 */

        private void initialize()
        {
         m_cyan_index = -1;
         m_magenta_index = -1;
         m_yellow_index = -1;
         m_black_index = -1;
         m_white_index = -1;
         m_red_index = -1;
         m_blue_index = -1;
         m_green_index = -1;

         m_channel_5_index = -1;
         m_channel_6_index = -1;
         m_channel_7_index = -1;
         m_channel_8_index = -1;
        }

    }

    /// <summary>
    /// Records p_ii as the index of whichever of the eight named colors equals p_ymck_val. A later
    /// call with the same color overwrites it, and a value matching none leaves every field
    /// unchanged. The channel 5–8 fields are not set here.
    /// </summary>
    public class Special_color_indices : Special_color_indices_cs
    {
        public void find_corner_color(Ymck_f p_ymck_val, int p_ii)
        {
         if (p_ymck_val==Ymck_f.cyan_color)
            m_cyan_index = p_ii;
            else if (p_ymck_val==Ymck_f.magenta_color)
                    m_magenta_index = p_ii;
            else if (p_ymck_val==Ymck_f.yellow_color)
                    m_yellow_index = p_ii;
            else if (p_ymck_val==Ymck_f.black_color)
                    m_black_index = p_ii;
            else if (p_ymck_val==Ymck_f.white_color)
                    m_white_index = p_ii;
            else if (p_ymck_val==Ymck_f.red_color)
                    m_red_index = p_ii;
            else if (p_ymck_val==Ymck_f.blue_color)
                    m_blue_index = p_ii;
            else if (p_ymck_val==Ymck_f.green_color)
                    m_green_index = p_ii;
        }

        public Special_color_indices()
        {
        }
    }
}
/*C#End*/
namespace Dorvotro.Drawing /*C#Start*/
{
    /// <summary>
    /// Coefficients of the affine map used by Drwc_block_int; the initial values form the identity.
    /// </summary>
    internal class Drwc_transform
    {
        public float m_a = 1.0f;
        public float m_b = 0.0f;
        public float m_c = 0.0f;
        public float m_d = 1.0f;
        public float m_t_x = 0.0f;
        public float m_t_y = 0.0f;
    }
}/*C#End*/
namespace Dorvotro.Certification /*C#Start*/
{
/// <summary>
/// GDI+ backend drawing onto an in-memory 32-bit ARGB bitmap. Each primitive converts y-up
/// coordinates to the bitmap's downward rows, with m_size_y - 1 - y, or m_size_y - (y + height) for
/// rectangles. It can only be created through get_drawing_context, because the constructor is
/// private.
/// </summary>
public class Drwc_block_int_gdi : Drwc_block_int
  {
  /// <summary>
  /// Requested font heights are multiplied by 0.64 before the Font is built.
  /// </summary>
  private const float k_font_height_factor=1.28f/2.0f;
  private String m_font_name = null;
  private float m_font_height = 0;
  private int m_font_flags = 0;
  private System.Drawing.Font m_draw_font = null;
  private System.Drawing.Brush m_text_brush = null;
  private System.Drawing.Bitmap m_bitmap;
  private System.Drawing.Graphics m_graphics;
  /// <summary>
  /// Folder that draw_image combines with image names; the score helpers pass null.
  /// </summary>
  private string m_image_folder;
  private int m_size_x;
  private int m_size_y;
  /// <summary>
  /// m_current_color is the last set_color value. m_path_color and m_vector_color record the colors
  /// the cached brush and pen were built with, so a change is detected by comparing r, g and b.
  /// </summary>
  private Rgb_l m_current_color;
  private Rgb_l m_path_color;
  private Rgb_l m_vector_color;
  /// <summary>
  /// The current_ values are what the setters requested, and the actual_ values describe the cached
  /// pen.
  /// </summary>
  private float m_current_pen_width = 1.0f;
  private float m_actual_pen_width = 1.0f;
  private int m_current_draw_pattern = k_draw_pattern_normal;
  private int m_actual_draw_pattern = k_draw_pattern_normal;
  private System.Drawing.Pen m_draw_hpen = null;
  private System.Drawing.Brush m_draw_hbrush = null;
  /// <summary>
  /// Sets defaults (magenta fill and pen color, black text, a 12-height "MS Sans Serif" font) so
  /// each primitive has a color and font before the caller sets its own.
  /// </summary>
  private Drwc_block_int_gdi(System.Drawing.Bitmap p_bitmap,
                              System.Drawing.Graphics p_graphics,
                              int p_size_x,int p_size_y,
		            string p_image_folder)
    {
    m_bitmap        = p_bitmap;
    m_graphics      = p_graphics;
    m_image_folder  = p_image_folder;
    m_size_x        = p_size_x;
    m_size_y        = p_size_y;
    set_color(new Rgb_l(255,0,255));
    set_text_color(new Rgb_l(0,0,0));
    set_font("MS Sans Serif",12,k_draw_text_normal);
    }
  /// <summary>
  /// Allocates the bitmap and its Graphics, draws a one-pixel white rectangle outline starting at
  /// the top-left pixel, and wraps both in a new context.
  /// </summary>
  public static Drwc_block_int_gdi get_drawing_context(int p_size_x,
                                                       int p_size_y,string p_image_folder)
    {
    System.Drawing.Bitmap  bitmap = null;
    System.Drawing.Graphics  graphics = null;
    bitmap  = new System.Drawing.Bitmap(p_size_x,p_size_y,System.Drawing.Imaging.PixelFormat.Format32bppArgb);
    graphics = System.Drawing.Graphics.FromImage(bitmap);
    System.Drawing.Pen pen = new System.Drawing.Pen(System.Drawing.Color.White);
    graphics.DrawRectangle(pen, 0, 0, p_size_x,p_size_y);
    pen.Dispose();

    Drwc_block_int_gdi drwc_block_int_gdi = 
                       new Drwc_block_int_gdi(bitmap,graphics,p_size_x,p_size_y,p_image_folder);
    return (drwc_block_int_gdi);
    }
  /// <summary>
  /// Disposes the Graphics, encodes the bitmap as PNG into memory and then disposes the bitmap.
  /// After this the context can neither draw nor export again.
  /// </summary>
  public System.IO.Stream get_drawing_into_stream()
    {
    m_graphics.Dispose();
    System.IO.MemoryStream mem_stream = null;
    mem_stream = new System.IO.MemoryStream();
    m_bitmap.Save(mem_stream,System.Drawing.Imaging.ImageFormat.Png);//или Gif или Bmp или Png
    m_bitmap.Dispose();
    // Rewinds after writing; otherwise a reader would start at the end of the stream and find no
    // data.
    mem_stream.Position = 0;
    return (mem_stream);
    } 
  /// <summary>
  /// Disposes the Graphics and hands over the bitmap itself; the context must not draw afterwards,
  /// and the caller must dispose the bitmap.
  /// </summary>
  public System.Drawing.Bitmap get_drawing_into_bitmap()
  {
  m_graphics.Dispose();
  return (m_bitmap);
  }

  /// <summary>
  /// The centre arguments are doubled coordinates, and p_a, p_b are the full width and height. The
  /// box's left is (p_center_x - p_a)/2 and its top row is m_size_y - 1 - (p_center_y + p_b)/2. For
  /// fill_ellipse(20,40,6,8) in a 280-high bitmap the box starts at x 7, row 255, and is 6 by 8.
  /// </summary>
  public override void fill_ellipse(int p_center_x,int p_center_y,int p_a,int p_b)
    {
    // fill_rect and fill_triangle share this brush; it is rebuilt only when missing or when the
    // current color differs from the one it was built with, and the old brush is disposed first.
    if ((m_draw_hbrush==null) || (m_current_color.r!=m_path_color.r) ||
        (m_current_color.g!=m_path_color.g) || (m_current_color.b!=m_path_color.b))
       {
       if (m_draw_hbrush!=null) m_draw_hbrush.Dispose();
       m_draw_hbrush  = new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(m_current_color.r,
                                          m_current_color.g,m_current_color.b));
       m_path_color        = m_current_color;
       }
    m_graphics.FillEllipse(m_draw_hbrush,(p_center_x-p_a)/2.0f,
                           m_size_y-1-(p_center_y+p_b)/2.0f,(float)p_a,(float)p_b);
    }
    /// <summary>
    /// Uses the doubled-centre convention of fill_ellipse but halves with integer division, and the
    /// box is one pixel wider and taller than the size. For draw_ellipse(280,280,252,252) the box
    /// starts at x 14, row m_size_y - 1 - 266, and is 253 pixels square.
    /// </summary>
    public override void draw_ellipse(int p_center_x,int p_center_y,int p_a,int p_b)
    {
  int p_size_x = Math.Abs(p_a);
  int p_size_y = Math.Abs(p_b);
  int p_low_x =((p_center_x - p_size_x) / 2);
  int p_high_y = ((p_center_y + p_size_y) / 2);
  System.Drawing.Rectangle p_rect = new System.Drawing.Rectangle(p_low_x,
                                  m_size_y - 1 - p_high_y, p_size_x + 1, p_size_y + 1);
   setup_drawing_pen();
   m_graphics.DrawArc(m_draw_hpen, p_rect, 0, 360);
    }
    public override void draw_image(int p_pict_x, int p_pict_y,
                                    int p_width, int p_height, string p_image_name,
                                    int p_flags=0)
    {
    // The file name is the folder plus the name plus ".png". p_flags is not used. The native
    // image loader takes the path as given, so the folder's '\' become this system's separator.
    System.Drawing.Image image = System.Drawing.Image.FromFile(System.IO.Path.Combine(m_image_folder,p_image_name+".png").Replace('\\', System.IO.Path.DirectorySeparatorChar));
    // The finally block disposes the loaded image even when DrawImage throws.
    try
    {
    if (image!=null)
      m_graphics.DrawImage(image,p_pict_x,m_size_y-1-p_pict_y,p_width,p_height); 
    }
    finally
    {
    if (image!=null) image.Dispose();
    }
    }
    /// <summary>
    /// Treats p_text_y as the baseline: the layout box's top is placed one ascent above it. The
    /// font's cell ascent is converted from design units to points (SizeInPoints divided by em
    /// height, times ascent), then to pixels at the Graphics' vertical DPI.
    /// </summary>
    public override void draw_text(int p_text_x,int p_text_y,string p_text,
                                     int p_alignment=0,int p_max_width=0)
    {
    System.Drawing.StringFormat p_string_format = new System.Drawing.StringFormat();
    // Codes other than center (2) and right (1) fall back to left alignment. With a point anchor,
    // Center puts the string's middle on p_text_x and Far puts its right end there.
    if (p_alignment==k_draw_text_center_align)
       p_string_format.Alignment = System.Drawing.StringAlignment.Center;
        else if (p_alignment==k_draw_text_right_align)
                p_string_format.Alignment = System.Drawing.StringAlignment.Far;
                else  p_string_format.Alignment = System.Drawing.StringAlignment.Near;
    float font_height = (((float)m_draw_font.SizeInPoints)/((float)m_draw_font.FontFamily.GetEmHeight(m_draw_font.Style)))*((float)m_draw_font.FontFamily.GetCellAscent(m_draw_font.Style));
   float scale = ((float)m_graphics.DpiY)/72.0f;
   // pixels = points × DpiY / 72; at 96 DPI a 30-point ascent is 40 pixels.
   float FUNCTION = (float)(scale*font_height);

   m_graphics.DrawString(p_text,m_draw_font,m_text_brush,p_text_x,
                          m_size_y - 1 - (p_text_y + (float)FUNCTION), p_string_format); 
    }
    /// <summary>
    /// Rebuilds the pen only when its color, width or dash pattern differ from those it was built
    /// with, disposing the old pen first.
    /// </summary>
    private void setup_drawing_pen()
    {
    if ((m_draw_hpen==null) || (m_current_color.r!=m_vector_color.r) || 
        (m_current_color.g!=m_vector_color.g) || (m_current_color.b!=m_vector_color.b) ||
        (m_current_pen_width!=m_actual_pen_width) || (m_current_draw_pattern!=m_actual_draw_pattern))
       {
     System.Drawing.Drawing2D.DashStyle dash_patt;
     if (m_current_draw_pattern==k_draw_pattern_dot)
        dash_patt = System.Drawing.Drawing2D.DashStyle.Dot;
        else  if (m_current_draw_pattern==k_draw_pattern_dash)
                    dash_patt = System.Drawing.Drawing2D.DashStyle.Dash;
                    else dash_patt = System.Drawing.Drawing2D.DashStyle.Solid;
       if (m_draw_hpen!=null) m_draw_hpen.Dispose();
       m_draw_hpen  = new System.Drawing.Pen(System.Drawing.Color.FromArgb(m_current_color.r,
                                        m_current_color.g,m_current_color.b),m_current_pen_width);
       m_draw_hpen.DashStyle = dash_patt;
       m_vector_color = m_current_color;
       m_actual_pen_width = m_current_pen_width;
       m_actual_draw_pattern = m_current_draw_pattern;
       }
    }
  public override void draw_vector(int p_from_x,int p_from_y,int p_to_x,int p_to_y)
    {
    setup_drawing_pen();
    // Both endpoints are flipped with m_size_y - 1 - y.
    m_graphics.DrawLine(m_draw_hpen,p_from_x,(m_size_y-1-p_from_y),p_to_x,(m_size_y-1-p_to_y));
    }
  /// <summary>
  /// A null name or zero height keeps the previous value, but the flags are always replaced. The
  /// new Font is then built from the kept name and height, and the old one is disposed. For
  /// set_font("Helvetica", 56, k_draw_text_bold) the result is a 35.84-point bold font.
  /// </summary>
  public override void set_font(String p_font_name, int p_height, int p_font_flags)
    {
    System.Drawing.FontStyle p_font_styles = System.Drawing.FontStyle.Regular;
    
    if (p_font_name!=null) m_font_name = p_font_name;
    if (p_height!=0) m_font_height = p_height*k_font_height_factor;
    m_font_flags = p_font_flags;
    // Bold sets the style outright, then italic and underline are OR-ed in, so flags 6 give
    // Bold|Italic.
    if ((m_font_flags&k_draw_text_bold)!=0)
       p_font_styles = System.Drawing.FontStyle.Bold;
    if ((m_font_flags&k_draw_text_italic)!=0)
       p_font_styles = p_font_styles | System.Drawing.FontStyle.Italic;
    if ((m_font_flags&k_draw_text_underline)!=0)
       p_font_styles = p_font_styles | System.Drawing.FontStyle.Underline;
    if (m_draw_font!=null) m_draw_font.Dispose();
    m_draw_font = new System.Drawing.Font(m_font_name,m_font_height, p_font_styles);
    }
  /// <summary>
  /// Only records the color; the brush and pen pick it up on their next use.
  /// </summary>
  public override void set_color(Rgb_l p_rgb_color)
    {
    m_current_color = p_rgb_color;
    }
  /// <summary>
  /// Unlike set_color, builds the text brush immediately and disposes the previous one.
  /// </summary>
  public override void set_text_color(Rgb_l p_rgb_color)
    {
    if (m_text_brush!=null) m_text_brush.Dispose();
    m_text_brush = new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(
                                          p_rgb_color.r,p_rgb_color.g,p_rgb_color.b));
    }

  /// <summary>
  /// Takes effect the next time setup_drawing_pen runs.
  /// </summary>
  public override void set_pen_width(float n_width)
    {
    m_current_pen_width = n_width;
    }


  /// <summary>
  /// Here the flip is m_size_y - (p_low_y + p_size_y), giving the rectangle's top row. In a
  /// 280-high bitmap, fill_rect(140,140,140,140) fills x 140–279 and rows 0–139, the top-right
  /// quadrant.
  /// </summary>
  public override void fill_rect(int p_low_x,int p_low_y,int p_size_x,int p_size_y,
                                 int p_brush)
    {
    if ((m_draw_hbrush==null) || (m_current_color.r!=m_path_color.r) ||
        (m_current_color.g!=m_path_color.g) || (m_current_color.b!=m_path_color.b))
       {
       if (m_draw_hbrush!=null) m_draw_hbrush.Dispose();
       m_draw_hbrush  = new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(m_current_color.r,
                                          m_current_color.g,m_current_color.b));
       m_path_color        = m_current_color;
       }
    m_graphics.FillRectangle(m_draw_hbrush,p_low_x,m_size_y-(p_low_y + p_size_y),p_size_x,p_size_y);

    }
  /// <summary>
  /// Vertices are flipped with m_size_y - 1 - y and filled as a polygon with the shared cached
  /// brush.
  /// </summary>
  public override void fill_triangle(int p_x1,int p_y1,int p_x2,int p_y2,
                                     int p_x3,int p_y3,int p_brush)
    {
    if ((m_draw_hbrush==null) || (m_current_color.r!=m_path_color.r) ||
        (m_current_color.g!=m_path_color.g) || (m_current_color.b!=m_path_color.b))
       {
       if (m_draw_hbrush!=null) m_draw_hbrush.Dispose();
       m_draw_hbrush  = new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(m_current_color.r,
                                          m_current_color.g,m_current_color.b));
       m_path_color        = m_current_color;
       }
    System.Drawing.Point[] points = {new System.Drawing.Point(p_x1,m_size_y-1-p_y1),
                                    new System.Drawing.Point(p_x2,m_size_y-1-p_y2),
                                    new System.Drawing.Point(p_x3,m_size_y-1-p_y3)};
    System.Drawing.Point[] curvePoints = points;
    m_graphics.FillPolygon(m_draw_hbrush, curvePoints);
    }
    /// <summary>
    /// Looks up the text for p_message_id and draws it through the string overload, so the anchor
    /// still goes through the transform.
    /// </summary>
    public override void real_draw_text (float p_text_x,float p_text_y,
                                         int p_message_id,int p_alignment=0, int p_max_width=0)
    {
    String l_message;
    l_message = Messages.get_message(p_message_id);
    real_draw_text(p_text_x,p_text_y,l_message,p_alignment,p_max_width);
    }
  }
}/*C#End*/
namespace Dorvotro.DB_interface /*C#Start*/
{
    /**
 * Информация об одной колонке таблицы.
 */

    public class Column_description
    {
        /**
         * Имя колонки
         */
        public String m_name;

        /**
         * Тип колонки в xl и c#
         */
        public Column_type m_datatype;
        /**
         * Тип колонки в SQL
         */
        public String m_datatype_name;
        /**
         * Для строковых полей - ранее введенное ограничение.
         */
        public uint m_column_size;
        /**
         * Для enum полей -- список символических констант.
         */
        public String m_set_enum_values;

        /**
         * Если разрешены отсутствующие значения
         */

        public bool m_allow_null;

        /// <summary>
        /// Default value kept as text; nothing in this class converts it to m_datatype.
        /// </summary>
        public String m_default_value;
    }
}/*C#End*/

namespace Dorvotro.DB_interface /*C#Start*/
{
    /// <summary>
    /// Plain data holder for one key definition. The fields are public and are set directly or, for
    /// the first three, by the three-argument constructor.
    /// </summary>
    public class Db_key_description
    {
        /**
         * Имя индексной записи
         */
        public String m_key_name;

        /**
         * Какого типа ключ
         */
        public Db_key_type m_key_type;

        /**
         * Список колонок, по которым строится ключ через запятую
         */
        public String m_index_columns;


        /**
         * Иностранная таблица
         */
        public String m_foreign_table;

        /**
         * Иностранная колонка
         */
        public String m_foreign_column;

        /**
         * Правило для обработки ON UPDATE
         */
        public Fk_constraint m_foreign_on_update;

        /**
         * Правило для обработки ON DELETE
         */
        public Fk_constraint m_foreign_on_delete;

        public bool m_has_implicit_index;

        public String m_index_name;

        public int m_index_order;

        /// <summary>
        /// Leaves every field at its default: null, false, 0 or the enum's zero value.
        /// </summary>
        public Db_key_description()
        {
        }

        /**
         * Первичная установка конструктора. Все значения, которые
         * не передаются - пустые.
         */

        public Db_key_description(String p_key_name, Db_key_type p_key_type,
                                    String p_index_columns)
        {
            m_key_name = p_key_name;
            m_key_type = p_key_type;
            m_index_columns = p_index_columns;
        }
    }
}/*C#End*/

namespace Dorvotro.DB_interface /*C#Start*/
{
    /**
     * Аттрибут определяет максимальную длину строки.
     */
public sealed class StringLengthAttribute : System.Attribute
  {
    private uint m_max_length;
  public StringLengthAttribute(uint p_max_length)
  {
  MaximumLength= p_max_length;
  }
  /// <summary>
  /// Readable by anyone; only the constructor assigns it, through the private setter.
  /// </summary>
  public uint MaximumLength
  {
  get{return (m_max_length);}
  private set{m_max_length = value;}
  }

  }
}/*C#End*/

namespace Dorvotro.DB_interface /*C#Start*/
{
      /// <summary>
      /// Carries no data, so only its presence matters. With no AttributeUsage given, C# allows it
      /// on any target, once per target.
      /// </summary>
      public sealed class TextAttribute : System.Attribute
    {
    public TextAttribute()
    {
    } 
    }
}/*C#End*/

namespace Dorvotro.DB_interface /*C#Start*/
{
    /**
     * Аттрибут указывает, что строка очень длинная.
     */
  public sealed class LongTextAttribute : System.Attribute
  {
    public LongTextAttribute()
    {
    }
  }
}/*C#End*/

namespace Dorvotro.DB_interface /*C#Start*/
{
public sealed class MediumTextAttribute : System.Attribute
  {
    public MediumTextAttribute()
    {
    }
  }
}/*C#End*/

namespace Dorvotro.DB_interface /*C#Start*/
{
    /**
     * Аттрибут указывает, что поле типа BLOB.
     */
public sealed class LongBlobAttribute : System.Attribute
  {
    public LongBlobAttribute()
    {
    }
  }
}/*C#End*/

namespace Dorvotro.DB_interface /*C#Start*/
{
    /**
     * Аттрибут указывает, что поле обязательно к заполнению.
     */
  public sealed class RequiredAttribute : System.Attribute
  {
    public RequiredAttribute()
    {
    }
  }
}/*C#End*/

namespace Dorvotro.DB_interface /*C#Start*/
{
  public sealed class BinaryAttribute : System.Attribute
  {
    public BinaryAttribute()
    {
    }
  }
}/*C#End*/

namespace Dorvotro.DB_interface /*C#Start*/
{
  public sealed class PasswordAttribute : System.Attribute
  {
    public PasswordAttribute()
    {
    }
}
}/*C#End*/

namespace Dorvotro.DB_interface /*C#Start*/
{
  public sealed class TimestampAttribute : System.Attribute
  {
    public TimestampAttribute()
    {
    }
  }
}/*C#End*/

namespace Dorvotro.DB_interface /*C#Start*/
{
public sealed class DateAttribute : System.Attribute
  {
    public DateAttribute()
    {
    }
  }
}/*C#End*/

namespace Dorvotro.DB_interface /*C#Start*/
{
    /**
     * Аттрибуту указывает, что текущее поле-ключ.
     * Таблица может иметь несколько полей - ключей.
     */

public sealed class KeyAttribute : System.Attribute
{
      private int m_column_order;
    /**
     * Порядковый номер ключа.
     */
   
    private bool m_explicit_auto_increment;
    /**
     * Было ли явно указано, является ли поле автоинкрементальным.
     */


    private bool m_auto_increment;
    /**
     * Если было задано, указывает, должно ли поле быть auto_increment.
     */
  public KeyAttribute()
  {
  // These fields are assigned directly rather than through AutoIncrement, so
  // m_explicit_auto_increment stays false.
  Order = 0;
  m_auto_increment = false;
  m_explicit_auto_increment = false;
  }
  public int Order
  {
  get{return (m_column_order);}
  set{m_column_order = value;}
  }
  /// <summary>
  /// Any assignment, including false, marks the value as explicit; in attribute syntax that happens
  /// only when AutoIncrement is named.
  /// </summary>
  public bool AutoIncrement
  {
  get{return (m_auto_increment);}
  set{m_explicit_auto_increment = true;m_auto_increment=value;}
  }
  /// <summary>
  /// Returns true unless AutoIncrement was explicitly set to false: unset gives true, set true
  /// gives true, set false gives false.
  /// </summary>
  public bool implicit_auto_increment()
  {
  return (!m_explicit_auto_increment || m_auto_increment);
  }
  }
}/*C#End*/
