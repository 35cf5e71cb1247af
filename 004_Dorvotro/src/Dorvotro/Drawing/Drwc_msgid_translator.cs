namespace Dorvotro.Drawing
{
   /// <summary>
   /// Takes a message identifier and returns the text to display for it.
   /// </summary>
   public delegate string Drwc_msgid_translator( string p_msgid_string );
   
} // end namespace Dorvotro.Drawing
