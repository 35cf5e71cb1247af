using Dorvotro.Colors;
using Dorvotro.Drawing;
using Dorvotro.Measurements;

namespace Dorvotro.Certification
{
  public class Draw_report_bridge
  {
    /// <summary> Draw gammut image into Gamut block </summary>
    public void gen_gamut_image( Drwc_block_int_cs p_drwc_block,
                                 int                 p_draw_area_size_x, // in draw coord
                                 int p_draw_area_size_y, // in draw coord
                                 int p_graphic_border,        // in draw coord
                                 Lab_f_cs[] p_lab_desired,
                                 Lab_f_cs[] p_lab_actual,
                                 Special_color_indices_cs p_special )
    {
      // The transform is set first, so every later draw call, including the error panels, uses
      // draw coordinates inside the border.
      Draw_report.set_gamut_image_transform( p_drwc_block, p_draw_area_size_x, p_draw_area_size_y, p_graphic_border );	

      // there are three drawings: 
      // 1. axis colorspace -- if desired and actual data and the cyan, magenta and yellow patches exist
      // 2. error message -- if the cyan, magenta or yellow patch is missing
      // 3. error message -- if either desired or actual data or both are missing

      int w = ( p_draw_area_size_x - 2 * p_graphic_border);
      // Inner area after removing the border on both sides, e.g. 400 wide with border 20 gives
      // 360.
      int h = ( p_draw_area_size_y - 2 * p_graphic_border);

      if ( p_lab_desired != null && p_lab_actual != null )
      {
        // A negative index means that ink patch was not found; all three of cyan, magenta and
        // yellow are needed before the gamut can be drawn.
        if ( p_special.m_cyan_index >= 0 && p_special.m_magenta_index >= 0 && p_special.m_yellow_index >= 0 )
        {
          // draw background
          Draw_report report = new Draw_report( w, h, 2.84f );	

          p_drwc_block.set_font( "Helvetica", 0, (int)DRWC_DIR.DRWC_DIR_0 );

          report.set_draw_min_axis_colorspace( p_lab_desired, p_lab_actual, p_special );

          report.draw_color_space_back( p_drwc_block, false );

          // Draw Gamut 

          report.draw_color_space_curve( p_drwc_block, 0, p_lab_desired, p_special, false );
          // Curve 1 is the measured gamut, drawn after curve 0 (the target), so it lies on top.
          report.draw_color_space_curve( p_drwc_block, 1, p_lab_actual, p_special, false );
        }
        else
        {
          // draw error message

          // background

          p_drwc_block.set_color( new Rgb_l( 150, 150, 150 ));			
          p_drwc_block.fill_rect( p_graphic_border, p_graphic_border, w, h );

          // Text

          p_drwc_block.set_font( "Helvetica", 16, (int)DRWC_DIR.DRWC_DIR_0  );

          // Shadow

          p_drwc_block.real_draw_text( 50, 50 + 5.0f, 134646187, 2, (int)DRWC_DIR.DRWC_DIR_0 ); 
          // The second draw sits 5 units above the first, so the first call acts as a shadow
          // behind it; the first id and this one form a pair and must change together.
          p_drwc_block.real_draw_text( 50,  50,            134646283, 2, (int)DRWC_DIR.DRWC_DIR_0 );
        }
      }
      else
      {
        // draw error message

        // background

        p_drwc_block.set_color( new Rgb_l( 150, 150, 150 ));			
        p_drwc_block.fill_rect( p_graphic_border, p_graphic_border, w, h );

        // Text

        p_drwc_block.set_font( "Helvetica", 16, (int)DRWC_DIR.DRWC_DIR_0  );

        // Shadow

        p_drwc_block.real_draw_text( 50, 50 + 5.0f, 134646195, 2, (int)DRWC_DIR.DRWC_DIR_0 ); 
        // Same text ids as the missing-ink branch except each is offset by 8, so this panel
        // reports absent data rather than an absent patch; keep both pairs in step when ids
        // change.
        p_drwc_block.real_draw_text( 50,  50,            134646291, 2, (int)DRWC_DIR.DRWC_DIR_0 );
      }
    }
  }
}
