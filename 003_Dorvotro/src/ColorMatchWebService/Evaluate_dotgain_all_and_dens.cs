/*
 * Holds arrays kept per color plus an error message; nothing here keeps their lengths equal.
 */
namespace ColorMatchWebService
{
    public class Evaluate_dotgain_all_and_dens
    {
        public string[] strColorname;
        public int[] target_cmyk_val;
        public float[] dotgain_val;
        public float[] density_cmyk_100_val;
        public string m_ErrorMsg;
    }
}
