/*
 * Maps one row of the TCPPrintObject table onto a plain C# class. Each public property reads and
 * writes exactly one private field and does nothing else. The column rules (key, composite
 * indexes, lengths, required flags, defaults, a cascading foreign key) exist only as attributes
 * from DB_interface, and this class checks none of them itself. The columns fall into groups: the
 * identity and index columns, reference and target file triples, paired limit and warn tolerances,
 * eight ink-name and substitute channels, output measurement targets, consumable details and free
 * comment text.
 */
using System;
using System.Data.Common;

namespace Dorvotro.Certification
{
    using DB_interface;

    /// <summary>
    /// There is no constructor, so a new instance starts with C# defaults: null strings and
    /// nullables, zero numbers, false for the bool and DateTime.MinValue for dates. The Required
    /// and DefaultValue attributes below do not change that.
    /// </summary>
    [Table("TCPPrintObject")]
    public class NDLG_CPPrintObject
    {
        /// <summary>
        /// As a plain int this is 0 on a new object, and the setter accepts any value, negatives
        /// and repeats included. Any uniqueness comes from whatever reads the Key attribute, not
        /// from this code.
        /// </summary>
        [Key]
        public int m_ID { 
            get { return this.id; }
            set { this.id = value; }
        }

        /// <summary>
        /// The Name index has four parts: m_Name (1), m_ProofSupplierName (2), m_History (3) and
        /// m_IsGlobal (4). It is declared unique on the first, so two rows with the same name and
        /// supplier differ only through history or the global flag, for example history 0 and 1.
        /// The 120-character limit is declared only: the setter neither trims nor checks length.
        /// </summary>
        [Index("Name", 1,is_unique=true)]
        [StringLength(120)]
        [Required]
        public string m_Name { 
            get { return this.name; }
            set { this.name = value; }
        }

        /// <summary>
        /// Second part of the Name index, with a declared limit of 80 characters, shorter than the
        /// 255 used by most other text columns here.
        /// </summary>
        [StringLength(80)]
        [Required]
        [Index("Name", 2)]
        public string m_ProofSupplierName { 
			get { return this.proofSupplierName; }
			set { this.proofSupplierName = value; }
		}

        /// <summary>
        /// This column belongs to both declared indexes, at position 3 of Name and position 2 of
        /// RealmID, so changing it changes both keys. NoDefault declares no column default, while
        /// the int field itself still starts at 0.
        /// </summary>
        [Index("Name", 3)]
        [Index("RealmID", 2)]
        [NoDefault()]
        public int m_History
        {
            get { return this.history; }
            set { this.history = value; }
        }

        /// <summary>
        /// Unlike the numeric defaults below, this DefaultValue takes a bool literal, not text. The
        /// backing field still starts false in C#, so true is only the declared column default.
        /// </summary>
        [Index("Name", 4)]
        [BoolIsEnum()]
        [DefaultValue(true)]
        public bool m_IsGlobal { 
			get { return this.isGlobal; }
			set { this.isGlobal = value; }
		}

        /// <summary>
        /// First part of the RealmID index, declared unique, with m_History as its second part. The
        /// foreign key points at TCPPrintObjectRealm.ID with the cascade option in both positions.
        /// Being int?, the value can be null, which stands for a row with no realm link.
        /// </summary>
        [Index("RealmID", 1, is_unique = true)]
        [ForeignKey("TCPPrintObjectRealm1", Fk_constraint.k_cascade,
                   Fk_constraint.k_cascade, table = "TCPPrintObjectRealm",
                   column = "ID")]
        public int? m_RealmID { 
			get { return this.realmId; }
			set { this.realmId = value; }
		}

        /// <summary>
        /// The default is given as the text CURRENT_TIMESTAMP, not a DateTime. Setting other
        /// properties never updates this value, so it changes only when something assigns it.
        /// </summary>
        [DefaultValue("CURRENT_TIMESTAMP")]
        public DateTime m_ModificationTime { 
			get { return this.modificationTime; }
			set { this.modificationTime = value; }
		}

        /// <summary>
        /// Marked with Timestamp(). Within this class it changes only through its own setter; the
        /// field starts at DateTime.MinValue.
        /// </summary>
        [Timestamp()]
        public DateTime m_CreateTime { 
			get { return this.createTime; }
			set { this.createTime = value; }
		}

        /// <summary>
        /// Together with m_RefValueTimestamp and m_RefValueFileSize this forms the reference
        /// triple. The target triple below has the same shape and attributes, so changes to one
        /// side usually belong on both.
        /// </summary>
        [StringLength(255)]
        [Required]
        public string m_RefValueIdent { 
            get { return this.refValueIdent; }
            set { this.refValueIdent = value; }
        }

        /// <summary>
        /// NoDefault on a non-nullable DateTime: an unset value reaches storage as
        /// DateTime.MinValue rather than null.
        /// </summary>
        [NoDefault()]
        public DateTime m_RefValueTimestamp { 
			get { return this.refValueTimestamp; }
			set { this.refValueTimestamp = value; }
		}

        /// <summary>
        /// Because the type is uint, negative sizes cannot be held and the maximum is
        /// 4,294,967,295. Casting a larger long wraps in an unchecked context and throws in a
        /// checked one.
        /// </summary>
        [NoDefault()]
        public uint m_RefValueFileSize { 
			get { return this.refValueFileSize; }
			set { this.refValueFileSize = value; }
		}

        /// <summary>
        /// Target counterpart of m_RefValueIdent, also declared required with a 255-character
        /// limit.
        /// </summary>
        [StringLength(255)]
        [Required()]
        public string m_TargetValueIdent { 
			get { return this.targetValueIdent; }
			set { this.targetValueIdent = value; }
		}

        [NoDefault()]
        public DateTime m_TargetValueTimestamp { 
			get { return this.targetValueTimestamp; }
			set { this.targetValueTimestamp = value; }
		}

        [NoDefault()]
        public uint m_TargetValueFileSize { 
			get { return this.targetValueFileSize; }
			set { this.targetValueFileSize = value; }
		}

        /// <summary>
        /// The only int column with no attribute at all: no default, no length, no index. It starts
        /// at 0.
        /// </summary>
        public int m_PatchFieldsPerLine { 
			get { return this.patchFieldsPerLine; }
			set { this.patchFieldsPerLine = value; }
		}

        /// <summary>
        /// The default is the text "4", while eight ink-name and eight substitute slots follow.
        /// Nothing in this class links how many slots are filled to this count.
        /// </summary>
        [DefaultValue("4")]
        public int m_NumChannels
        {
            get { return this.numChannels; }
            set { this.numChannels = value; }
        }

        /// <summary>
        /// Declared as Text, so it has no length limit. The class neither parses this XML nor keeps
        /// it in step with the separate float tolerance columns below.
        /// </summary>
        [Text()]
        public string m_XmlToleranceData { 
			get { return this.xmlToleranceData; }
			set { this.xmlToleranceData = value; }
		}

        /// <summary>
        /// An enum column with no DefaultValue, so an unset instance carries the enum's zero value.
        /// </summary>
        public Db_certification_delta_e_type m_DeltaEType
        {
            get { return this.deltaEType; }
            set { this.deltaEType = value; }
        }

        /// <summary>
        /// Each tolerance comes as a limit plus a Warn partner, both float?, where null means not
        /// set. Defaults are written as text, here "3" for both. The setters never check that a
        /// warn value sits on any particular side of its limit.
        /// </summary>
        [DefaultValue("3")]
        public float? m_TolerancePaperSimul { 
			get { return this.tolerancePaperSimul; }
			set { this.tolerancePaperSimul = value; }
		}

        [DefaultValue("3")]
		public float? m_TolerancePaperSimulWarn { 
			get { return this.tolerancePaperSimulWarn; }
			set { this.tolerancePaperSimulWarn = value; }
		}

        [DefaultValue("3")]
        public float? m_TolerancePaperWhiteL { 
			get { return this.tolerancePaperWhiteL; }
			set { this.tolerancePaperWhiteL = value; }
		}

        [DefaultValue("3")]
		public float? m_TolerancePaperWhiteLWarn { 
			get { return this.tolerancePaperWhiteLWarn; }
			set { this.tolerancePaperWhiteLWarn = value; }
		}

        [DefaultValue("2")]
        public float? m_TolerancePaperWhiteA { 
			get { return this.tolerancePaperWhiteA; }
			set { this.tolerancePaperWhiteA = value; }
		}

        [DefaultValue("2")]
		public float? m_TolerancePaperWhiteAWarn { 
			get { return this.tolerancePaperWhiteAWarn; }
			set { this.tolerancePaperWhiteAWarn = value; }
		}

        [DefaultValue("2")]
        public float? m_TolerancePaperWhiteB { 
			get { return this.tolerancePaperWhiteB; }
			set { this.tolerancePaperWhiteB = value; }
		}

        [DefaultValue("2")]
		public float? m_TolerancePaperWhiteBWarn { 
			get { return this.tolerancePaperWhiteBWarn; }
			set { this.tolerancePaperWhiteBWarn = value; }
		}

        /// <summary>
        /// The primary colour pair defaults to 5 and 5, and the m_TolerancePriaSecColor pair that
        /// follows defaults to 8 and 8.
        /// </summary>
        [DefaultValue("5")]
        public float? m_TolerancePrimColor { 
			get { return this.tolerancePrimColor; }
			set { this.tolerancePrimColor = value; }
		}

        [DefaultValue("5")]
		public float? m_TolerancePrimColorWarn { 
			get { return this.tolerancePrimColorWarn; }
			set { this.tolerancePrimColorWarn = value; }
		}

        [DefaultValue("8")]
        public float? m_TolerancePriaSecColor { 
			get { return this.tolerancePriaSecColor; }
			set { this.tolerancePriaSecColor = value; }
		}

        [DefaultValue("8")]
		public float? m_TolerancePriaSecColorWarn { 
			get { return this.tolerancePriaSecColorWarn; }
			set { this.tolerancePriaSecColorWarn = value; }
		}

        [DefaultValue("4")]
        public float? m_ToleranceMeanValue { 
			get { return this.toleranceMeanValue; }
			set { this.toleranceMeanValue = value; }
		}

        [DefaultValue("4")]
		public float? m_ToleranceMeanValueWarn { 
			get { return this.toleranceMeanValueWarn; }
			set { this.toleranceMeanValueWarn = value; }
		}

        /// <summary>
        /// The largest defaults among the tolerance pairs are here, "10" for both the limit and its
        /// warn partner.
        /// </summary>
        [DefaultValue("10")]
        public float? m_ToleranceAbsMaximum { 
			get { return this.toleranceAbsMaximum; }
			set { this.toleranceAbsMaximum = value; }
		}

        [DefaultValue("10")]
		public float? m_ToleranceAbsMaximumWarn { 
			get { return this.toleranceAbsMaximumWarn; }
			set { this.toleranceAbsMaximumWarn = value; }
		}

        /// <summary>
        /// Unlike its neighbours, this pair has no DefaultValue, so it stays null unless set.
        /// </summary>
        public float? m_Tolerance95Quantile { 
			get { return this.tolerance95Quantile; }
			set { this.tolerance95Quantile = value; }
		}

        public float? m_Tolerance95QuantileWarn { 
			get { return this.tolerance95QuantileWarn; }
			set { this.tolerance95QuantileWarn = value; }
		}

        /// <summary>
        /// From here the pairs diverge: the gray limit defaults to 5 and its warn to 6. The skin
        /// and spot pairs repeat this 5/6 pattern, and their mean pairs use 3/4.
        /// </summary>
        [DefaultValue("5")]
        public float? m_ToleranceGray { 
			get { return this.toleranceGray; }
			set { this.toleranceGray = value; }
		}

        [DefaultValue("6")]
		public float? m_ToleranceGrayWarn { 
			get { return this.toleranceGrayWarn; }
			set { this.toleranceGrayWarn = value; }
		}

        [DefaultValue("3")]
        public float? m_ToleranceMeanGray { 
			get { return this.toleranceMeanGray; }
			set { this.toleranceMeanGray = value; }
		}

        [DefaultValue("4")]
		public float? m_ToleranceMeanGrayWarn { 
			get { return this.toleranceMeanGrayWarn; }
			set { this.toleranceMeanGrayWarn = value; }
		}

        [DefaultValue("5")]
        public float? m_ToleranceSkin { 
			get { return this.toleranceSkin; }
			set { this.toleranceSkin = value; }
		}

        [DefaultValue("6")]
		public float? m_ToleranceSkinWarn { 
			get { return this.toleranceSkinWarn; }
			set { this.toleranceSkinWarn = value; }
		}

        [DefaultValue("3")]
        public float? m_ToleranceMeanSkin { 
			get { return this.toleranceMeanSkin; }
			set { this.toleranceMeanSkin = value; }
		}

        [DefaultValue("4")]
		public float? m_ToleranceMeanSkinWarn { 
			get { return this.toleranceMeanSkinWarn; }
			set { this.toleranceMeanSkinWarn = value; }
		}

        /// <summary>
        /// Defaults may be decimal text such as "1.5" or "6.5". Both values are exact in binary
        /// float, so there is no rounding once parsed.
        /// </summary>
        [DefaultValue("1.5")]
        public float? m_ToleranceHue { 
			get { return this.toleranceHue; }
			set { this.toleranceHue = value; }
		}

        [DefaultValue("1.5")]
		public float? m_ToleranceHueWarn { 
			get { return this.toleranceHueWarn; }
			set { this.toleranceHueWarn = value; }
		}

        [DefaultValue("6.5")]
        public float? m_TolerancePriaSecHue { 
			get { return this.tolerancePriaSecHue; }
			set { this.tolerancePriaSecHue = value; }
		}

        [DefaultValue("6.5")]
		public float? m_TolerancePriaSecHueWarn { 
			get { return this.tolerancePriaSecHueWarn; }
			set { this.tolerancePriaSecHueWarn = value; }
		}

        [DefaultValue("1.5")]
        public float? m_ToleranceGrayHue { 
			get { return this.toleranceGrayHue; }
			set { this.toleranceGrayHue = value; }
		}

        [DefaultValue("1.5")]
		public float? m_ToleranceGrayHueWarn { 
			get { return this.toleranceGrayHueWarn; }
			set { this.toleranceGrayHueWarn = value; }
		}

        /// <summary>
        /// The gray chroma pair defaults to "2.5"; the mean gray chroma pair further down uses
        /// "4.5".
        /// </summary>
        [DefaultValue("2.5")]
        public float? m_ToleranceGrayChroma { 
			get { return this.toleranceGrayChroma; }
			set { this.toleranceGrayChroma = value; }
		}

        [DefaultValue("2.5")]
		public float? m_ToleranceGrayChromaWarn { 
			get { return this.toleranceGrayChromaWarn; }
			set { this.toleranceGrayChromaWarn = value; }
		}

        [DefaultValue("5")]
        public float? m_ToleranceSpot { 
			get { return this.toleranceSpot; }
			set { this.toleranceSpot = value; }
		}

        [DefaultValue("6")]
		public float? m_ToleranceSpotWarn { 
			get { return this.toleranceSpotWarn; }
			set { this.toleranceSpotWarn = value; }
		}

        [DefaultValue("3")]
        public float? m_ToleranceMeanSpot { 
			get { return this.toleranceMeanSpot; }
			set { this.toleranceMeanSpot = value; }
		}

        [DefaultValue("4")]
		public float? m_ToleranceMeanSpotWarn { 
			get { return this.toleranceMeanSpotWarn; }
			set { this.toleranceMeanSpotWarn = value; }
		}

        /// <summary>
        /// The mean outer gamut pair defaults to 4 for both values, like m_ToleranceMeanValue.
        /// </summary>
        [DefaultValue("4")]
        public float? m_ToleranceMeanOuterGamut { 
			get { return this.toleranceMeanOuterGamut; }
			set { this.toleranceMeanOuterGamut = value; }
		}

        [DefaultValue("4")]
		public float? m_ToleranceMeanOuterGamutWarn { 
			get { return this.toleranceMeanOuterGamutWarn; }
			set { this.toleranceMeanOuterGamutWarn = value; }
		}

        [DefaultValue("4.5")]
        public float? m_ToleranceMeanGrayChroma { 
			get { return this.toleranceMeanGrayChroma; }
			set { this.toleranceMeanGrayChroma = value; }
		}

        [DefaultValue("4.5")]
		public float? m_ToleranceMeanGrayChromaWarn { 
			get { return this.toleranceMeanGrayChromaWarn; }
			set { this.toleranceMeanGrayChromaWarn = value; }
		}

        /// <summary>
        /// This name is declared required and sits beside m_ProofStandardCode. The class keeps no
        /// link between the name and the enum code.
        /// </summary>
        [StringLength(255)]
        [Required]
        public string m_ProofStandardName { 
			get { return this.proofStandardName; }
			set { this.proofStandardName = value; }
		}

        /// <summary>
        /// There are exactly eight required name slots, Ch0 to Ch7, as separate properties rather
        /// than an array. Code that loops over channels must therefore address each property by
        /// name.
        /// </summary>
        [StringLength(255)]
        [Required]
        public string m_InkNameCh0 { 
			get { return this.inkNameCh0; }
			set { this.inkNameCh0 = value; }
		}

        [StringLength(255)]
        [Required]
        public string m_InkNameCh1 { 
			get { return this.inkNameCh1; }
			set { this.inkNameCh1 = value; }
		}

        [StringLength(255)]
        [Required]
        public string m_InkNameCh2 { 
			get { return this.inkNameCh2; }
			set { this.inkNameCh2 = value; }
		}

        [StringLength(255)]
        [Required]
        public string m_InkNameCh3 { 
			get { return this.inkNameCh3; }
			set { this.inkNameCh3 = value; }
		}

        [StringLength(255)]
        [Required]
        public string m_InkNameCh4 { 
			get { return this.inkNameCh4; }
			set { this.inkNameCh4 = value; }
		}

        [StringLength(255)]
        [Required]
        public string m_InkNameCh5 { 
			get { return this.inkNameCh5; }
			set { this.inkNameCh5 = value; }
		}

        [StringLength(255)]
        [Required]
        public string m_InkNameCh6 { 
			get { return this.inkNameCh6; }
			set { this.inkNameCh6 = value; }
		}

        [StringLength(255)]
        [Required]
        public string m_InkNameCh7 { 
			get { return this.inkNameCh7; }
			set { this.inkNameCh7 = value; }
		}

        /// <summary>
        /// The substitute slots match the name slots by suffix: m_InkSubstCh3 pairs with
        /// m_InkNameCh3. Both sets are declared required for all eight channels.
        /// </summary>
        [StringLength(255)]
        [Required]
        public string m_InkSubstCh0 { 
			get { return this.inkSubstCh0; }
			set { this.inkSubstCh0 = value; }
		}

        [StringLength(255)]
        [Required]
        public string m_InkSubstCh1 { 
			get { return this.inkSubstCh1; }
			set { this.inkSubstCh1 = value; }
		}

        [StringLength(255)]
        [Required]
        public string m_InkSubstCh2 { 
			get { return this.inkSubstCh2; }
			set { this.inkSubstCh2 = value; }
		}

        [StringLength(255)]
        [Required]
        public string m_InkSubstCh3 { 
			get { return this.inkSubstCh3; }
			set { this.inkSubstCh3 = value; }
		}

        [StringLength(255)]
        [Required]
        public string m_InkSubstCh4 { 
			get { return this.inkSubstCh4; }
			set { this.inkSubstCh4 = value; }
		}

        [StringLength(255)]
        [Required]
        public string m_InkSubstCh5 { 
			get { return this.inkSubstCh5; }
			set { this.inkSubstCh5 = value; }
		}

        [StringLength(255)]
        [Required]
        public string m_InkSubstCh6 { 
			get { return this.inkSubstCh6; }
			set { this.inkSubstCh6 = value; }
		}

        [StringLength(255)]
        [Required]
        public string m_InkSubstCh7 { 
			get { return this.inkSubstCh7; }
			set { this.inkSubstCh7 = value; }
		}

        /// <summary>
        /// An enum with no DefaultValue. Like m_DeltaEType, it holds the enum's zero value until it
        /// is set.
        /// </summary>
        public Db_proof_standard_code m_ProofStandardCode { 
			get { return this.proofStandardCode; }
			set { this.proofStandardCode = value; }
		}

        /// <summary>
        /// Density targets come as four per-ink values (C, M, Y, K) plus a single threshold. All
        /// are nullable and have no default.
        /// </summary>
        public float? m_OutputDensityTargetC { 
			get { return this.outputDensityTargetC; }
			set { this.outputDensityTargetC = value; }
		}

        public float? m_OutputDensityTargetM { 
			get { return this.outputDensityTargetM; }
			set { this.outputDensityTargetM = value; }
		}

        public float? m_OutputDensityTargetY { 
			get { return this.outputDensityTargetY; }
			set { this.outputDensityTargetY = value; }
		}

        public float? m_OutputDensityTargetK { 
			get { return this.outputDensityTargetK; }
			set { this.outputDensityTargetK = value; }
		}

        public float? m_OutputDensityThreshold { 
			get { return this.outputDensityThreshold; }
			set { this.outputDensityThreshold = value; }
		}

        /// <summary>
        /// Dot gain follows the same four-targets-plus-threshold shape as density.
        /// </summary>
        public float? m_OutputDotgainTargetC { 
			get { return this.outputDotgainTargetC; }
			set { this.outputDotgainTargetC = value; }
		}

        public float? m_OutputDotgainTargetM { 
			get { return this.outputDotgainTargetM; }
			set { this.outputDotgainTargetM = value; }
		}

        public float? m_OutputDotgainTargetY { 
			get { return this.outputDotgainTargetY; }
			set { this.outputDotgainTargetY = value; }
		}

        public float? m_OutputDotgainTargetK { 
			get { return this.outputDotgainTargetK; }
			set { this.outputDotgainTargetK = value; }
		}

        public float? m_OutputDotgainThreshold { 
			get { return this.outputDotgainThreshold; }
			set { this.outputDotgainThreshold = value; }
		}

        /// <summary>
        /// Print contrast also uses four ink targets plus one threshold.
        /// </summary>
        public float? m_OutputPrintContrastTargetC { 
			get { return this.outputPrintContrastTargetC; }
			set { this.outputPrintContrastTargetC = value; }
		}

        public float? m_OutputPrintContrastTargetM { 
			get { return this.outputPrintContrastTargetM; }
			set { this.outputPrintContrastTargetM = value; }
		}

        public float? m_OutputPrintContrastTargetY { 
			get { return this.outputPrintContrastTargetY; }
			set { this.outputPrintContrastTargetY = value; }
		}

        public float? m_OutputPrintContrastTargetK { 
			get { return this.outputPrintContrastTargetK; }
			set { this.outputPrintContrastTargetK = value; }
		}

        public float? m_OutputPrintContrastThreshold { 
			get { return this.outputPrintContrastThreshold; }
			set { this.outputPrintContrastThreshold = value; }
		}

        /// <summary>
        /// Trap has three targets (R, G, B) rather than four, plus its own threshold.
        /// </summary>
        public float? m_OutputTrapTargetR { 
			get { return this.outputTrapTargetR; }
			set { this.outputTrapTargetR = value; }
		}

        public float? m_OutputTrapTargetG { 
			get { return this.outputTrapTargetG; }
			set { this.outputTrapTargetG = value; }
		}

        public float? m_OutputTrapTargetB { 
			get { return this.outputTrapTargetB; }
			set { this.outputTrapTargetB = value; }
		}

        public float? m_OutputTrapThreshold { 
			get { return this.outputTrapThreshold; }
			set { this.outputTrapThreshold = value; }
		}

        /// <summary>
        /// There are four nullable ink-order slots, first to fourth. Nothing stops the same
        /// Db_process_color from appearing in more than one slot, or any slot from staying null.
        /// </summary>
        public Db_process_color? m_OutputPrintFirstInk { 
			get { return this.outputPrintFirstInk; }
			set { this.outputPrintFirstInk = value; }
		}

        public Db_process_color? m_OutputPrintSecondInk { 
			get { return this.outputPrintSecondInk; }
			set { this.outputPrintSecondInk = value; }
		}

        public Db_process_color? m_OutputPrintThirdInk { 
			get { return this.outputPrintThirdInk; }
			set { this.outputPrintThirdInk = value; }
		}

        public Db_process_color? m_OutputPrintFourthInk { 
			get { return this.outputPrintFourthInk; }
			set { this.outputPrintFourthInk = value; }
		}

        /// <summary>
        /// Substrate, ink and chemistry each get a manufacturer, SKU and batch triple with a
        /// 255-character limit. Unlike the ink-name columns, none of these is declared required, so
        /// null is allowed.
        /// </summary>
        [StringLength(255)]
        public string m_OutputSubstrateManufacturer { 
			get { return this.outputSubstrateManufacturer; }
			set { this.outputSubstrateManufacturer = value; }
		}

        [StringLength(255)]
        public string m_OutputSubstrateSKU {
            get { return this.outputSubstrateSKU; }
            set { this.outputSubstrateSKU = value; }
        }

        [StringLength(255)]
        public string m_OutputSubstrateBatch { 
			get { return this.outputSubstrateBatch; }
			set { this.outputSubstrateBatch = value; }
		}

        [StringLength(255)]
        public string m_OutputInkManufacturer { 
			get { return this.outputInkManufacturer; }
			set { this.outputInkManufacturer = value; }
		}

        [StringLength(255)]
        public string m_OutputInkSKU { 
			get { return this.outputInkSKU; }
			set { this.outputInkSKU = value; }
		}

        [StringLength(255)]
        public string m_OutputInkBatch { 
			get { return this.outputInkBatch; }
			set { this.outputInkBatch = value; }
		}

        [StringLength(255)]
        public string m_OutputChemistryManufacturer { 
			get { return this.outputChemistryManufacturer; }
			set { this.outputChemistryManufacturer = value; }
		}

        [StringLength(255)]
        public string m_OutputChemistrySKU { 
			get { return this.outputChemistrySKU; }
			set { this.outputChemistrySKU = value; }
		}

        [StringLength(255)]
        public string m_OutputChemistryBatch { 
			get { return this.outputChemistryBatch; }
			set { this.outputChemistryBatch = value; }
		}

        /// <summary>
        /// Resolution has no default, while its companion factor defaults to "1". The line screen
        /// pair below follows the same pattern.
        /// </summary>
        public float? m_OutputResolution { 
			get { return this.outputResolution; }
			set { this.outputResolution = value; }
		}

        [DefaultValue("1")]
        public float? m_OutputResolutionFactorToDPI { 
			get { return this.outputResolutionFactorToDPI; }
			set { this.outputResolutionFactorToDPI = value; }
		}

        public float? m_OutputLineScreen { 
			get { return this.outputLineScreen; }
			set { this.outputLineScreen = value; }
		}

        [DefaultValue("1")]
        public float? m_OutputLineScreenFactorToLPI { 
			get { return this.outputLineScreenFactorToLPI; }
			set { this.outputLineScreenFactorToLPI = value; }
		}

        /// <summary>
        /// Free text with a 255-character limit; the class does not restrict it to any set of
        /// shapes.
        /// </summary>
        [StringLength(255)]
        public string m_OutputDotShape { 
			get { return this.outputDotShape; }
			set { this.outputDotShape = value; }
		}

        /// <summary>
        /// Declared both required and Text, yet the field starts null on a new instance. A caller
        /// must assign at least an empty string if the required rule is enforced when the row is
        /// stored.
        /// </summary>
        [Required]
        [Text()]
        public string m_Comment { 
			get { return this.comment; }
			set { this.comment = value; }
		}

        /// <summary>
        /// These are the backing fields, in the same order as the properties. Each is touched only
        /// by its own getter and setter, and none has an initializer.
        /// </summary>
        private int id;
        private string name;
        private string proofSupplierName;
        private int history;
        private bool isGlobal;
        /// <summary>
        /// Nullable to match m_RealmID, so null passes through unchanged in both directions.
        /// </summary>
        private int? realmId;
        private DateTime modificationTime;
        private DateTime createTime;
        private string refValueIdent;
        private DateTime refValueTimestamp;
        private uint refValueFileSize;
        private string targetValueIdent;
        private DateTime targetValueTimestamp;
        private uint targetValueFileSize;
        private int patchFieldsPerLine;
        private int numChannels;
        private string xmlToleranceData;
        private Db_certification_delta_e_type deltaEType;
        private float? tolerancePaperSimul;
        private float? tolerancePaperSimulWarn;
        private float? tolerancePaperWhiteL;
        private float? tolerancePaperWhiteLWarn;
        private float? tolerancePaperWhiteA;
        private float? tolerancePaperWhiteAWarn;
        private float? tolerancePaperWhiteB;
        private float? tolerancePaperWhiteBWarn;
        private float? tolerancePrimColor;
        private float? tolerancePrimColorWarn;
        private float? tolerancePriaSecColor;
        private float? tolerancePriaSecColorWarn;
        private float? toleranceMeanValue;
        private float? toleranceMeanValueWarn;
        private float? toleranceAbsMaximum;
        private float? toleranceAbsMaximumWarn;
        private float? tolerance95Quantile;
        private float? tolerance95QuantileWarn;
        private float? toleranceGray;
        private float? toleranceGrayWarn;
        private float? toleranceMeanGray;
        private float? toleranceMeanGrayWarn;
        private float? toleranceSkin;
        private float? toleranceSkinWarn;
        private float? toleranceMeanSkin;
        private float? toleranceMeanSkinWarn;
        private float? toleranceHue;
        private float? toleranceHueWarn;
        private float? tolerancePriaSecHue;
        private float? tolerancePriaSecHueWarn;
        private float? toleranceGrayHue;
        private float? toleranceGrayHueWarn;
        private float? toleranceGrayChroma;
        private float? toleranceGrayChromaWarn;
        private float? toleranceSpot;
        private float? toleranceSpotWarn;
        private float? toleranceMeanSpot;
        private float? toleranceMeanSpotWarn;
        private float? toleranceMeanOuterGamut;
        private float? toleranceMeanOuterGamutWarn;
        private float? toleranceMeanGrayChroma;
        private float? toleranceMeanGrayChromaWarn;
        private string proofStandardName;
        private string inkNameCh0;
        private string inkNameCh1;
        private string inkNameCh2;
        private string inkNameCh3;
        private string inkNameCh4;
        private string inkNameCh5;
        private string inkNameCh6;
        private string inkNameCh7;
        private string inkSubstCh0;
        private string inkSubstCh1;
        private string inkSubstCh2;
        private string inkSubstCh3;
        private string inkSubstCh4;
        private string inkSubstCh5;
        private string inkSubstCh6;
        private string inkSubstCh7;
        private Db_proof_standard_code proofStandardCode;
        private float? outputDensityTargetC;
        private float? outputDensityTargetM;
        private float? outputDensityTargetY;
        private float? outputDensityTargetK;
        private float? outputDensityThreshold;
        private float? outputDotgainTargetC;
        private float? outputDotgainTargetM;
        private float? outputDotgainTargetY;
        private float? outputDotgainTargetK;
        private float? outputDotgainThreshold;
        private float? outputPrintContrastTargetC;
        private float? outputPrintContrastTargetM;
        private float? outputPrintContrastTargetY;
        private float? outputPrintContrastTargetK;
        private float? outputPrintContrastThreshold;
        private float? outputTrapTargetR;
        private float? outputTrapTargetG;
        private float? outputTrapTargetB;
        private float? outputTrapThreshold;
        /// <summary>
        /// The four ink-order fields are nullable enums, so an unset slot is null rather than the
        /// enum's zero value.
        /// </summary>
        private Db_process_color? outputPrintFirstInk;
        private Db_process_color? outputPrintSecondInk;
        private Db_process_color? outputPrintThirdInk;
        private Db_process_color? outputPrintFourthInk;
        private string outputSubstrateManufacturer;
        private string outputSubstrateSKU;
        private string outputSubstrateBatch;
        private string outputInkManufacturer;
        private string outputInkSKU;
        private string outputInkBatch;
        private string outputChemistryManufacturer;
        private string outputChemistrySKU;
        private string outputChemistryBatch;
        private float? outputResolution;
        private float? outputResolutionFactorToDPI;
        private float? outputLineScreen;
        private float? outputLineScreenFactorToLPI;
        /// <summary>
        /// Output text fields such as this one and the consumable fields above are not declared
        /// required, so they may legitimately remain null.
        /// </summary>
        private string outputDotShape;
        /// <summary>
        /// The last field, backing m_Comment. It is null until assigned.
        /// </summary>
        private string comment;
    }
}
