/*
 * Holds one patch result as public string fields with no logic, so every delta, density and
 * channel value is carried as text.
 */
namespace ColorMatchWebService
{
    public class Evaluate_cert_results
    {
        public string m_PatchField_ID;
        public string m_DeltaE;
        public string m_DeltaE94;
        public string m_DeltaE2000;
        public string m_DeltaEcmc_1_1;
        public string m_DeltaEcmc_2_1;
        public string m_DeltaHue;
        public string m_DeltaChroma;
        /// <summary>
        /// Density and the three channel values are strings too, so callers must parse them.
        /// </summary>
        public string m_Density;
        public string m_Chan0;
        public string m_Chan1;
        public string m_Chan2;
        public string m_Measurement_ID;
        public string m_TolSpotOK;
        public string m_TolSpotWarn;
    }
}
