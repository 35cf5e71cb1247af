/*
 * Holds one row of the TCPPrintObject table as a plain data class. Each private field backs
 * exactly one public property whose getter returns the field and whose setter stores the value
 * unchanged. The class itself does no validation, conversion or computation, so no call order
 * matters. The column rules live only in the attributes from Dorvotro.DB_interface: the key,
 * required flags, length limits, textual defaults, two composite indexes and a cascading foreign
 * key to TCPPrintObjectRealm. The class enforces none of these rules when a property is set.
 */
using System;
using Dorvotro.DB_interface;

namespace Dorvotro.Certification
{
    /// <summary>
    /// Names the table this type maps to. Renaming the class does not change the table name, but
    /// changing this string does.
    /// </summary>
    [Table("TCPPrintObject")]
    public class NDLG_CPPrintObject
    {
        private int _ID;
        private string _Name;
        private string _ProofSupplierName;
        /// <summary>
        /// Non-nullable int, so a new instance holds 0 here until it is set. It belongs to both
        /// composite indexes declared on the properties below.
        /// </summary>
        private int _History;
        private bool _IsGlobal;
        /// <summary>
        /// Nullable so that a row can exist without a realm. Nothing in this class ties a null here
        /// to the value of _IsGlobal; any such pairing is only a convention.
        /// </summary>
        private int? _RealmID;
        private DateTime _ModificationTime;


        private DateTime _CreateTime;
        private string _RefValueIdent;
        private DateTime _RefValueTimestamp;
        /// <summary>
        /// An unsigned 32-bit field can hold sizes from 0 up to 4,294,967,295. A size beyond that
        /// cannot be stored, and casting a larger long into it without a check wraps around. For
        /// example, (uint)4294967296L gives 0.
        /// </summary>
        private uint _RefValueFileSize;
        private string _TargetValueIdent;
        private DateTime _TargetValueTimestamp;
        private uint _TargetValueFileSize;
        private int _PatchFieldsPerLine;
        private int _NumChannels;
        private string _XmlToleranceData;
        /// <summary>
        /// The declared type has no nullable marker and no attribute, so every row carries a value
        /// for it.
        /// </summary>
        private Db_certification_delta_e_type _DeltaEType;
        /// <summary>
        /// Each tolerance is stored as a nullable float paired with a field of the same name plus
        /// "Warn". Null means no value was stored for that limit, which is distinct from 0.
        /// </summary>
        private float? _TolerancePaperSimul;
        private float? _TolerancePaperSimulWarn;

        private float? _TolerancePaperWhiteL;
        private float? _TolerancePaperWhiteLWarn;

        private float? _TolerancePaperWhiteA;
        private float? _TolerancePaperWhiteAWarn;

        private float? _TolerancePaperWhiteB;
        private float? _TolerancePaperWhiteBWarn;

        private float? _TolerancePrimColor;
        private float? _TolerancePrimColorWarn;

        private float? _TolerancePriaSecColor;
        private float? _TolerancePriaSecColorWarn;

        private float? _ToleranceMeanValue;
        private float? _ToleranceMeanValueWarn;

        private float? _ToleranceAbsMaximum;
        private float? _ToleranceAbsMaximumWarn;

        private float? _Tolerance95Quantile;
        private float? _Tolerance95QuantileWarn;

        private float? _ToleranceGray;
        private float? _ToleranceGrayWarn;

        private float? _ToleranceMeanGray;
        private float? _ToleranceMeanGrayWarn;

        private float? _ToleranceSkin;
        private float? _ToleranceSkinWarn;

        private float? _ToleranceMeanSkin;
        private float? _ToleranceMeanSkinWarn;

        private float? _ToleranceHue;
        private float? _ToleranceHueWarn;

        private float? _TolerancePriaSecHue;
        private float? _TolerancePriaSecHueWarn;

        private float? _ToleranceGrayHue;
        private float? _ToleranceGrayHueWarn;

        private float? _ToleranceGrayChroma;
        private float? _ToleranceGrayChromaWarn;

        private float? _ToleranceSpot;
        private float? _ToleranceSpotWarn;

        private float? _ToleranceMeanSpot;
        private float? _ToleranceMeanSpotWarn;

        private float? _ToleranceMeanOuterGamut;
        private float? _ToleranceMeanOuterGamutWarn;

        private float? _ToleranceMeanGrayChroma;
        private float? _ToleranceMeanGrayChromaWarn;

        private string _ProofStandardName;
        /// <summary>
        /// There are eight ink name slots, channels 0 through 7, regardless of _NumChannels. The
        /// channel count and these slots are stored independently.
        /// </summary>
        private string _InkNameCh0;
        private string _InkNameCh1;
        private string _InkNameCh2;
        private string _InkNameCh3;
        private string _InkNameCh4;
        private string _InkNameCh5;
        private string _InkNameCh6;
        private string _InkNameCh7;

        /// <summary>
        /// These eight slots mirror the ink name slots index for index: slot N here goes with
        /// _InkNameChN.
        /// </summary>
        private string _InkSubstCh0;
        private string _InkSubstCh1;
        private string _InkSubstCh2;
        private string _InkSubstCh3;
        private string _InkSubstCh4;
        private string _InkSubstCh5;
        private string _InkSubstCh6;
        private string _InkSubstCh7;


        private Db_proof_standard_code _ProofStandardCode;
        /// <summary>
        /// Density, dot gain and print contrast each have one target per C, M, Y and K plus one
        /// shared threshold. Trap has R, G and B targets plus its own threshold. All of them are
        /// nullable, and none has a declared default.
        /// </summary>
        private float? _OutputDensityTargetC;
        private float? _OutputDensityTargetM;
        private float? _OutputDensityTargetY;
        private float? _OutputDensityTargetK;
        private float? _OutputDensityThreshold;
        private float? _OutputDotgainTargetC;
        private float? _OutputDotgainTargetM;
        private float? _OutputDotgainTargetY;
        private float? _OutputDotgainTargetK;
        private float? _OutputDotgainThreshold;
        private float? _OutputPrintContrastTargetC;
        private float? _OutputPrintContrastTargetM;
        private float? _OutputPrintContrastTargetY;
        private float? _OutputPrintContrastTargetK;
        private float? _OutputPrintContrastThreshold;
        private float? _OutputTrapTargetR;
        private float? _OutputTrapTargetG;
        private float? _OutputTrapTargetB;
        private float? _OutputTrapThreshold;
        /// <summary>
        /// These four nullable slots record an ink for each of four positions. Null means no ink is
        /// recorded for that position.
        /// </summary>
        private Db_process_color? _OutputPrintFirstInk;
        private Db_process_color? _OutputPrintSecondInk;
        private Db_process_color? _OutputPrintThirdInk;
        private Db_process_color? _OutputPrintFourthInk;

        private string _OutputSubstrateManufacturer;
        private string _OutputSubstrateSKU;
        private string _OutputSubstrateBatch;
        private string _OutputInkManufacturer;
        private string _OutputInkSKU;
        private string _OutputInkBatch;
        private string _OutputChemistryManufacturer;
        private string _OutputChemistrySKU;
        private string _OutputChemistryBatch;
        /// <summary>
        /// Resolution and line screen are each stored next to a separate factor field. The class
        /// never combines a value with its factor.
        /// </summary>
        private float? _OutputResolution;
        private float? _OutputResolutionFactorToDPI;
        private float? _OutputLineScreen;
        private float? _OutputLineScreenFactorToLPI;
        private string _OutputDotShape;
        private string _Comment;

        /// <summary>
        /// Primary key of the table. As a plain int it reads 0 on an unsaved instance, so 0 cannot
        /// tell "not yet stored" apart from a real key without outside knowledge.
        /// </summary>
        [Key]
        public int m_ID { get { return this._ID; } set { this._ID = value; } }

        /// <summary>
        /// Position 1 of the index named "Name", which carries the unique flag. Uniqueness is
        /// therefore declared over the index columns as a group (m_Name, m_ProofSupplierName,
        /// m_History, m_IsGlobal), not over m_Name alone. Two rows may share a name if, for
        /// example, their m_History differs.
        /// </summary>
        [Required, StringLength(120), Index("Name", 1, is_unique = true)]
        public string m_Name { get { return this._Name; } set { this._Name = value; } }

        /// <summary>
        /// Position 2 of the "Name" index. It is required and limited to 80 characters, a smaller
        /// limit than m_Name's 120.
        /// </summary>
        [Required, StringLength(80), Index("Name", 2)]
        public string m_ProofSupplierName
        {
            get { return this._ProofSupplierName; }
            set { this._ProofSupplierName = value; }
        }
        /// <summary>
        /// Marked NoDefault, so no default value is declared for this column. The same column sits
        /// at position 3 of the "Name" index and at position 2 of the "RealmID" index.
        /// </summary>
        [NoDefault, Index("Name", 3), Index("RealmID", 2)]
        public int m_History { get { return this._History; } set { this._History = value; } }

        /// <summary>
        /// The declared default is the bool true, whereas other defaults in this class are strings.
        /// A newly constructed C# instance still holds false, because the attribute does not set
        /// the field. Any code that builds an object and saves it without assigning this property
        /// stores false unless something applies the declared default. This is position 4 of the
        /// "Name" index.
        /// </summary>
        [DefaultValue(true), BoolIsEnum, Index("Name", 4)]
        public bool m_IsGlobal { get { return this._IsGlobal; } set { this._IsGlobal = value; } }

        /// <summary>
        /// Position 1 of the "RealmID" index, which is flagged unique together with m_History at
        /// position 2. The foreign key references TCPPrintObjectRealm.ID and passes k_cascade for
        /// both of its constraint arguments. Nullable, so a row may have no realm.
        /// </summary>
        [Index("RealmID", 1, is_unique = true),
         ForeignKey("TCPPrintObjectRealm1", Fk_constraint.k_cascade, Fk_constraint.k_cascade,
                    table = "TCPPrintObjectRealm", column = "ID")]
        public int? m_RealmID { get { return this._RealmID; } set { this._RealmID = value; } }


        /// <summary>
        /// The default is the SQL function text CURRENT_TIMESTAMP, written as a string rather than
        /// a C# value. In memory, an unset instance holds DateTime's default value instead.
        /// </summary>
        [DefaultValue("CURRENT_TIMESTAMP")]
        public DateTime m_ModificationTime { get { return this._ModificationTime; } set { this._ModificationTime = value; } }

        /// <summary>
        /// Marked Timestamp rather than DefaultValue. Like every DateTime property here, it is
        /// non-nullable, so an unset value reads as DateTime's default, not null.
        /// </summary>
        [Timestamp]
        public DateTime m_CreateTime { get { return this._CreateTime; } set { this._CreateTime = value; } }

        /// <summary>
        /// Required, with a limit of 255 characters. It forms a set with m_RefValueTimestamp and
        /// m_RefValueFileSize, and the m_TargetValue* trio below repeats the same shape.
        /// </summary>
        [Required, StringLength(255)]
        public string m_RefValueIdent { get { return this._RefValueIdent; } set { this._RefValueIdent = value; } }

        /// <summary>
        /// NoDefault, so no default is declared for this column and callers must supply the value
        /// themselves.
        /// </summary>
        [NoDefault]
        public DateTime m_RefValueTimestamp { get { return this._RefValueTimestamp; } set { this._RefValueTimestamp = value; } }

        /// <summary>
        /// Unsigned, so a negative size cannot be represented. NoDefault, so no value is filled in
        /// for the caller.
        /// </summary>
        [NoDefault]
        public uint m_RefValueFileSize { get { return this._RefValueFileSize; } set { this._RefValueFileSize = value; } }

        [Required, StringLength(255)]
        public string m_TargetValueIdent { get { return this._TargetValueIdent; } set { this._TargetValueIdent = value; } }

        [NoDefault]
        public DateTime m_TargetValueTimestamp { get { return this._TargetValueTimestamp; } set { this._TargetValueTimestamp = value; } }

        [NoDefault]
        public uint m_TargetValueFileSize { get { return this._TargetValueFileSize; } set { this._TargetValueFileSize = value; } }
        /// <summary>
        /// Carries no attributes at all. As a plain int, it reads 0 unless a value is assigned.
        /// </summary>
        public int m_PatchFieldsPerLine { get { return this._PatchFieldsPerLine; } set { this._PatchFieldsPerLine = value; } }

        /// <summary>
        /// The declared default is the text "4", while the ink slots above go up to channel 7. The
        /// C# field itself starts at 0 until a value is set.
        /// </summary>
        [DefaultValue("4")]
        public int m_NumChannels { get { return this._NumChannels; } set { this._NumChannels = value; } }

        /// <summary>
        /// Marked Text with no StringLength, unlike the 255-limited strings. The XML content is
        /// kept as an opaque string and never parsed by this class.
        /// </summary>
        [Text]
        public string m_XmlToleranceData { get { return this._XmlToleranceData; } set { this._XmlToleranceData = value; } }

        public Db_certification_delta_e_type m_DeltaEType { get { return this._DeltaEType; } set { this._DeltaEType = value; } }

        /// <summary>
        /// The default values appear as strings such as "3" or "1.5". Some warn/limit pairs share
        /// one default, for example PaperSimul 3/3 and Hue 1.5/1.5. In others the Warn default is
        /// larger: Gray is 5/6, and MeanGray is 3/4. The class does not enforce any ordering
        /// between a limit and its Warn partner.
        /// </summary>
        [DefaultValue("3")]
        public float? m_TolerancePaperSimul { get { return this._TolerancePaperSimul; } set { this._TolerancePaperSimul = value; } }

        [DefaultValue("3")]
        public float? m_TolerancePaperSimulWarn { get { return this._TolerancePaperSimulWarn; } set { this._TolerancePaperSimulWarn = value; } }

        [DefaultValue("3")]
        public float? m_TolerancePaperWhiteL { get { return this._TolerancePaperWhiteL; } set { this._TolerancePaperWhiteL = value; } }

        [DefaultValue("3")]
        public float? m_TolerancePaperWhiteLWarn { get { return this._TolerancePaperWhiteLWarn; } set { this._TolerancePaperWhiteLWarn = value; } }

        [DefaultValue("2")]
        public float? m_TolerancePaperWhiteA { get { return this._TolerancePaperWhiteA; } set { this._TolerancePaperWhiteA = value; } }

        [DefaultValue("2")]
        public float? m_TolerancePaperWhiteAWarn { get { return this._TolerancePaperWhiteAWarn; } set { this._TolerancePaperWhiteAWarn = value; } }

        [DefaultValue("2")]
        public float? m_TolerancePaperWhiteB { get { return this._TolerancePaperWhiteB; } set { this._TolerancePaperWhiteB = value; } }

        [DefaultValue("2")]
        public float? m_TolerancePaperWhiteBWarn { get { return this._TolerancePaperWhiteBWarn; } set { this._TolerancePaperWhiteBWarn = value; } }

        [DefaultValue("5")]
        public float? m_TolerancePrimColor { get { return this._TolerancePrimColor; } set { this._TolerancePrimColor = value; } }

        [DefaultValue("5")]
        public float? m_TolerancePrimColorWarn { get { return this._TolerancePrimColorWarn; } set { this._TolerancePrimColorWarn = value; } }

        [DefaultValue("8")]
        public float? m_TolerancePriaSecColor { get { return this._TolerancePriaSecColor; } set { this._TolerancePriaSecColor = value; } }

        [DefaultValue("8")]
        public float? m_TolerancePriaSecColorWarn { get { return this._TolerancePriaSecColorWarn; } set { this._TolerancePriaSecColorWarn = value; } }

        [DefaultValue("4")]
        public float? m_ToleranceMeanValue { get { return this._ToleranceMeanValue; } set { this._ToleranceMeanValue = value; } }

        [DefaultValue("4")]
        public float? m_ToleranceMeanValueWarn { get { return this._ToleranceMeanValueWarn; } set { this._ToleranceMeanValueWarn = value; } }

        [DefaultValue("10")]
        public float? m_ToleranceAbsMaximum { get { return this._ToleranceAbsMaximum; } set { this._ToleranceAbsMaximum = value; } }

        [DefaultValue("10")]
        public float? m_ToleranceAbsMaximumWarn { get { return this._ToleranceAbsMaximumWarn; } set { this._ToleranceAbsMaximumWarn = value; } }

        /// <summary>
        /// The 95Quantile pair is the only tolerance pair with no DefaultValue attribute. It
        /// therefore carries no declared default, and an unset value stays null.
        /// </summary>
        public float? m_Tolerance95Quantile { get { return this._Tolerance95Quantile; } set { this._Tolerance95Quantile = value; } }

        public float? m_Tolerance95QuantileWarn { get { return this._Tolerance95QuantileWarn; } set { this._Tolerance95QuantileWarn = value; } }

        /// <summary>
        /// Gray, Skin and Spot share the defaults 5 and 6 for limit and warn. Their Mean variants
        /// share 3 and 4.
        /// </summary>
        [DefaultValue("5")]
        public float? m_ToleranceGray { get { return this._ToleranceGray; } set { this._ToleranceGray = value; } }

        [DefaultValue("6")]
        public float? m_ToleranceGrayWarn { get { return this._ToleranceGrayWarn; } set { this._ToleranceGrayWarn = value; } }

        [DefaultValue("3")]
        public float? m_ToleranceMeanGray { get { return this._ToleranceMeanGray; } set { this._ToleranceMeanGray = value; } }

        [DefaultValue("4")]
        public float? m_ToleranceMeanGrayWarn { get { return this._ToleranceMeanGrayWarn; } set { this._ToleranceMeanGrayWarn = value; } }

        [DefaultValue("5")]
        public float? m_ToleranceSkin { get { return this._ToleranceSkin; } set { this._ToleranceSkin = value; } }

        [DefaultValue("6")]
        public float? m_ToleranceSkinWarn { get { return this._ToleranceSkinWarn; } set { this._ToleranceSkinWarn = value; } }

        [DefaultValue("3")]
        public float? m_ToleranceMeanSkin { get { return this._ToleranceMeanSkin; } set { this._ToleranceMeanSkin = value; } }

        [DefaultValue("4")]
        public float? m_ToleranceMeanSkinWarn { get { return this._ToleranceMeanSkinWarn; } set { this._ToleranceMeanSkinWarn = value; } }

        /// <summary>
        /// Hue and GrayHue default to 1.5, while PriaSecHue defaults to 6.5. Each Warn value equals
        /// its limit in these three pairs.
        /// </summary>
        [DefaultValue("1.5")]
        public float? m_ToleranceHue { get { return this._ToleranceHue; } set { this._ToleranceHue = value; } }

        [DefaultValue("1.5")]
        public float? m_ToleranceHueWarn { get { return this._ToleranceHueWarn; } set { this._ToleranceHueWarn = value; } }

        [DefaultValue("6.5")]
        public float? m_TolerancePriaSecHue { get { return this._TolerancePriaSecHue; } set { this._TolerancePriaSecHue = value; } }

        [DefaultValue("6.5")]
        public float? m_TolerancePriaSecHueWarn { get { return this._TolerancePriaSecHueWarn; } set { this._TolerancePriaSecHueWarn = value; } }

        [DefaultValue("1.5")]
        public float? m_ToleranceGrayHue { get { return this._ToleranceGrayHue; } set { this._ToleranceGrayHue = value; } }

        [DefaultValue("1.5")]
        public float? m_ToleranceGrayHueWarn { get { return this._ToleranceGrayHueWarn; } set { this._ToleranceGrayHueWarn = value; } }

        [DefaultValue("2.5")]
        public float? m_ToleranceGrayChroma { get { return this._ToleranceGrayChroma; } set { this._ToleranceGrayChroma = value; } }

        [DefaultValue("2.5")]
        public float? m_ToleranceGrayChromaWarn { get { return this._ToleranceGrayChromaWarn; } set { this._ToleranceGrayChromaWarn = value; } }

        [DefaultValue("5")]
        public float? m_ToleranceSpot { get { return this._ToleranceSpot; } set { this._ToleranceSpot = value; } }

        [DefaultValue("6")]
        public float? m_ToleranceSpotWarn { get { return this._ToleranceSpotWarn; } set { this._ToleranceSpotWarn = value; } }

        [DefaultValue("3")]
        public float? m_ToleranceMeanSpot { get { return this._ToleranceMeanSpot; } set { this._ToleranceMeanSpot = value; } }

        [DefaultValue("4")]
        public float? m_ToleranceMeanSpotWarn { get { return this._ToleranceMeanSpotWarn; } set { this._ToleranceMeanSpotWarn = value; } }

        [DefaultValue("4")]
        public float? m_ToleranceMeanOuterGamut { get { return this._ToleranceMeanOuterGamut; } set { this._ToleranceMeanOuterGamut = value; } }

        [DefaultValue("4")]
        public float? m_ToleranceMeanOuterGamutWarn { get { return this._ToleranceMeanOuterGamutWarn; } set { this._ToleranceMeanOuterGamutWarn = value; } }

        [DefaultValue("4.5")]
        public float? m_ToleranceMeanGrayChroma { get { return this._ToleranceMeanGrayChroma; } set { this._ToleranceMeanGrayChroma = value; } }

        [DefaultValue("4.5")]
        public float? m_ToleranceMeanGrayChromaWarn { get { return this._ToleranceMeanGrayChromaWarn; } set { this._ToleranceMeanGrayChromaWarn = value; } }

        /// <summary>
        /// Required, with a limit of 255 characters. It is stored separately from
        /// m_ProofStandardCode, and nothing here keeps the two consistent.
        /// </summary>
        [Required, StringLength(255)]
        public string m_ProofStandardName { get { return this._ProofStandardName; } set { this._ProofStandardName = value; } }

        /// <summary>
        /// All eight ink name properties are Required. A row therefore needs a non-null string in
        /// every slot from 0 to 7, even when m_NumChannels is smaller.
        /// </summary>
        [Required, StringLength(255)]
        public string m_InkNameCh0 { get { return this._InkNameCh0; } set { this._InkNameCh0 = value; } }

        [Required, StringLength(255)]
        public string m_InkNameCh1 { get { return this._InkNameCh1; } set { this._InkNameCh1 = value; } }

        [Required, StringLength(255)]
        public string m_InkNameCh2 { get { return this._InkNameCh2; } set { this._InkNameCh2 = value; } }

        [Required, StringLength(255)]
        public string m_InkNameCh3 { get { return this._InkNameCh3; } set { this._InkNameCh3 = value; } }

        [Required, StringLength(255)]
        public string m_InkNameCh4 { get { return this._InkNameCh4; } set { this._InkNameCh4 = value; } }

        [Required, StringLength(255)]
        public string m_InkNameCh5 { get { return this._InkNameCh5; } set { this._InkNameCh5 = value; } }

        [Required, StringLength(255)]
        public string m_InkNameCh6 { get { return this._InkNameCh6; } set { this._InkNameCh6 = value; } }

        [Required, StringLength(255)]
        public string m_InkNameCh7 { get { return this._InkNameCh7; } set { this._InkNameCh7 = value; } }

        /// <summary>
        /// The substitution slots carry the same Required and 255-character rules as the ink names,
        /// so all eight must be filled as well.
        /// </summary>
        [Required, StringLength(255)]
        public string m_InkSubstCh0 { get { return this._InkSubstCh0; } set { this._InkSubstCh0 = value; } }

        [Required, StringLength(255)]
        public string m_InkSubstCh1 { get { return this._InkSubstCh1; } set { this._InkSubstCh1 = value; } }

        [Required, StringLength(255)]
        public string m_InkSubstCh2 { get { return this._InkSubstCh2; } set { this._InkSubstCh2 = value; } }

        [Required, StringLength(255)]
        public string m_InkSubstCh3 { get { return this._InkSubstCh3; } set { this._InkSubstCh3 = value; } }

        [Required, StringLength(255)]
        public string m_InkSubstCh4 { get { return this._InkSubstCh4; } set { this._InkSubstCh4 = value; } }

        [Required, StringLength(255)]
        public string m_InkSubstCh5 { get { return this._InkSubstCh5; } set { this._InkSubstCh5 = value; } }

        [Required, StringLength(255)]
        public string m_InkSubstCh6 { get { return this._InkSubstCh6; } set { this._InkSubstCh6 = value; } }

        [Required, StringLength(255)]
        public string m_InkSubstCh7 { get { return this._InkSubstCh7; } set { this._InkSubstCh7 = value; } }

        /// <summary>
        /// Carries no attribute, unlike the other fields around it that describe the proof
        /// standard.
        /// </summary>
        public Db_proof_standard_code m_ProofStandardCode { get { return this._ProofStandardCode; } set { this._ProofStandardCode = value; } }

        /// <summary>
        /// The Output* numeric properties have no attributes and are nullable, so each can be left
        /// null on its own. Only the two factor properties further down declare a default.
        /// </summary>
        public float? m_OutputDensityTargetC { get { return this._OutputDensityTargetC; } set { this._OutputDensityTargetC = value; } }

        public float? m_OutputDensityTargetM { get { return this._OutputDensityTargetM; } set { this._OutputDensityTargetM = value; } }

        public float? m_OutputDensityTargetY { get { return this._OutputDensityTargetY; } set { this._OutputDensityTargetY = value; } }

        public float? m_OutputDensityTargetK { get { return this._OutputDensityTargetK; } set { this._OutputDensityTargetK = value; } }

        public float? m_OutputDensityThreshold { get { return this._OutputDensityThreshold; } set { this._OutputDensityThreshold = value; } }

        public float? m_OutputDotgainTargetC { get { return this._OutputDotgainTargetC; } set { this._OutputDotgainTargetC = value; } }

        public float? m_OutputDotgainTargetM { get { return this._OutputDotgainTargetM; } set { this._OutputDotgainTargetM = value; } }

        public float? m_OutputDotgainTargetY { get { return this._OutputDotgainTargetY; } set { this._OutputDotgainTargetY = value; } }

        public float? m_OutputDotgainTargetK { get { return this._OutputDotgainTargetK; } set { this._OutputDotgainTargetK = value; } }

        public float? m_OutputDotgainThreshold { get { return this._OutputDotgainThreshold; } set { this._OutputDotgainThreshold = value; } }

        public float? m_OutputPrintContrastTargetC { get { return this._OutputPrintContrastTargetC; } set { this._OutputPrintContrastTargetC = value; } }

        public float? m_OutputPrintContrastTargetM { get { return this._OutputPrintContrastTargetM; } set { this._OutputPrintContrastTargetM = value; } }

        public float? m_OutputPrintContrastTargetY { get { return this._OutputPrintContrastTargetY; } set { this._OutputPrintContrastTargetY = value; } }

        public float? m_OutputPrintContrastTargetK { get { return this._OutputPrintContrastTargetK; } set { this._OutputPrintContrastTargetK = value; } }

        public float? m_OutputPrintContrastThreshold { get { return this._OutputPrintContrastThreshold; } set { this._OutputPrintContrastThreshold = value; } }

        public float? m_OutputTrapTargetR { get { return this._OutputTrapTargetR; } set { this._OutputTrapTargetR = value; } }

        public float? m_OutputTrapTargetG { get { return this._OutputTrapTargetG; } set { this._OutputTrapTargetG = value; } }

        public float? m_OutputTrapTargetB { get { return this._OutputTrapTargetB; } set { this._OutputTrapTargetB = value; } }

        public float? m_OutputTrapThreshold { get { return this._OutputTrapThreshold; } set { this._OutputTrapThreshold = value; } }

        /// <summary>
        /// The four ink position properties are independent. No check exists here against two
        /// positions holding the same ink or against gaps, such as a third ink set while the second
        /// is null.
        /// </summary>
        public Db_process_color? m_OutputPrintFirstInk { get { return this._OutputPrintFirstInk; } set { this._OutputPrintFirstInk = value; } }

        public Db_process_color? m_OutputPrintSecondInk { get { return this._OutputPrintSecondInk; } set { this._OutputPrintSecondInk = value; } }

        public Db_process_color? m_OutputPrintThirdInk { get { return this._OutputPrintThirdInk; } set { this._OutputPrintThirdInk = value; } }

        public Db_process_color? m_OutputPrintFourthInk { get { return this._OutputPrintFourthInk; } set { this._OutputPrintFourthInk = value; } }

        /// <summary>
        /// Optional material details: manufacturer, SKU and batch for substrate, ink and chemistry.
        /// Each is limited to 255 characters and none is Required, so null is a valid value.
        /// </summary>
        [StringLength(255)]
        public string m_OutputSubstrateManufacturer { get { return this._OutputSubstrateManufacturer; } set { this._OutputSubstrateManufacturer = value; } }

        [StringLength(255)]
        public string m_OutputSubstrateSKU { get { return this._OutputSubstrateSKU; } set { this._OutputSubstrateSKU = value; } }

        [StringLength(255)]
        public string m_OutputSubstrateBatch { get { return this._OutputSubstrateBatch; } set { this._OutputSubstrateBatch = value; } }

        [StringLength(255)]
        public string m_OutputInkManufacturer { get { return this._OutputInkManufacturer; } set { this._OutputInkManufacturer = value; } }

        [StringLength(255)]
        public string m_OutputInkSKU { get { return this._OutputInkSKU; } set { this._OutputInkSKU = value; } }

        [StringLength(255)]
        public string m_OutputInkBatch { get { return this._OutputInkBatch; } set { this._OutputInkBatch = value; } }

        [StringLength(255)]
        public string m_OutputChemistryManufacturer { get { return this._OutputChemistryManufacturer; } set { this._OutputChemistryManufacturer = value; } }

        [StringLength(255)]
        public string m_OutputChemistrySKU { get { return this._OutputChemistrySKU; } set { this._OutputChemistrySKU = value; } }

        [StringLength(255)]
        public string m_OutputChemistryBatch { get { return this._OutputChemistryBatch; } set { this._OutputChemistryBatch = value; } }

        /// <summary>
        /// Has no declared default, so an unset value stays null. This holds even though its
        /// companion factor declares "1".
        /// </summary>
        public float? m_OutputResolution { get { return this._OutputResolution; } set { this._OutputResolution = value; } }

        /// <summary>
        /// The declared default is "1". The same default appears on m_OutputLineScreenFactorToLPI.
        /// Neither factor is applied by this class.
        /// </summary>
        [DefaultValue("1")]
        public float? m_OutputResolutionFactorToDPI { get { return this._OutputResolutionFactorToDPI; } set { this._OutputResolutionFactorToDPI = value; } }

        public float? m_OutputLineScreen { get { return this._OutputLineScreen; } set { this._OutputLineScreen = value; } }

        [DefaultValue("1")]
        public float? m_OutputLineScreenFactorToLPI { get { return this._OutputLineScreenFactorToLPI; } set { this._OutputLineScreenFactorToLPI = value; } }

        [StringLength(255)]
        public string m_OutputDotShape { get { return this._OutputDotShape; } set { this._OutputDotShape = value; } }

        /// <summary>
        /// Marked Text and Required with no length limit. A row therefore needs a non-null comment,
        /// and the class does not reject an empty string.
        /// </summary>
        [Text, Required]
        public string m_Comment { get { return this._Comment; } set { this._Comment = value; } }
    }


}
