/*
 * Holds one set of proofing tolerances and their related settings as public string fields, with no
 * constructor or logic, so every field starts null. Numeric tolerances are carried as text, and
 * nothing here rejects empty or non-numeric values. Most tolerances come in pairs: a base field
 * followed by a field with the same name and a Warn suffix. The two fields in a pair are
 * independent, and nothing here checks how their values compare.
 */
namespace ColorMatchWebService
{
    public class Evaluate_tolerances
    {
        /// <summary>
        /// The identifier is a string as well, not a number.
        /// </summary>
        public string m_po_ID;
        public string m_po_Name;
        public string m_po_ProofSupplier;
        /// <summary>
        /// From here through the single-patch pair, each tolerance field is directly followed by
        /// its Warn counterpart.
        /// </summary>
        public string m_po_TolPaperSimul;
        public string m_po_TolPaperSimulWarn;
        public string m_po_TolPrimCol;
        public string m_po_TolPrimColWarn;
        public string m_po_TolAverage;
        public string m_po_TolAverageWarn;
        public string m_po_TolAbsMax;
        public string m_po_TolAbsMaxWarn;
        public string m_po_Tol95Quantile;
        public string m_po_Tol95QuantileWarn;
        public string m_po_TolMaxGray;
        public string m_po_TolMaxGrayWarn;
        public string m_po_TolMeanGray;
        public string m_po_TolMeanGrayWarn;
        public string m_po_TolSkin;
        public string m_po_TolSkinWarn;
        public string m_po_TolMeanSkin;
        public string m_po_TolMeanSkinWarn;
        public string m_po_TolHue;
        public string m_po_TolHueWarn;
        public string m_po_TolGrayHue;
        public string m_po_TolGrayHueWarn;
        public string m_po_TolGrayChroma;
        public string m_po_TolGrayChromaWarn;
        public string m_po_TolSpot;
        public string m_po_TolSpotWarn;
        public string m_po_TolMeanSpot;
        public string m_po_TolMeanSpotWarn;
        /// <summary>
        /// These tolerance names use a longer Tolerance prefix but follow the same pairing with a
        /// Warn field.
        /// </summary>
        public string m_po_ToleranceMeanOuterGamut;
        public string m_po_ToleranceMeanOuterGamutWarn;
        public string m_po_ToleranceMeanGrayChroma;
        public string m_po_ToleranceMeanGrayChromaWarn;
        public string m_po_TolerancePaperWhiteL;
        public string m_po_TolerancePaperWhiteLWarn;
        public string m_po_TolerancePaperWhiteA;
        public string m_po_TolerancePaperWhiteAWarn;
        public string m_po_TolerancePaperWhiteB;
        public string m_po_TolerancePaperWhiteBWarn;
        public string m_po_TolerancePriaSecColor;
        public string m_po_TolerancePriaSecColorWarn;
        public string m_po_TolerancePriaSecHue;
        public string m_po_TolerancePriaSecHueWarn;
        public string m_po_ToleranceBlackPointDiff;
        public string m_po_ToleranceBlackPointDiffWarn;
        public string m_po_ToleranceWhitePointDiff;
        public string m_po_ToleranceWhitePointDiffWarn;
        public string m_po_SinglePatchTolerances;
        public string m_po_SinglePatchTolerancesWarn;
        public string m_po_ProofStandName;
        public string m_po_ProofStandCode;
        /// <summary>
        /// File names are plain strings; nothing here checks that the files exist.
        /// </summary>
        public string m_po_RefValueFilename;
        public string m_po_TargetValueFilename;
        /// <summary>
        /// The delta E type and patch count per line are also kept as text, not as an enum or
        /// integer.
        /// </summary>
        public string m_po_DeltaEType;
        public string m_po_PatchFieldsPerLine;
        public string m_po_Comment;
        /// <summary>
        /// These last three fields lack the m_po_ prefix used by the rest of the class.
        /// </summary>
        public string m_UploadFilePath;
        public string m_TagetVisFor;
        public string m_meas_condition;
    }
}
