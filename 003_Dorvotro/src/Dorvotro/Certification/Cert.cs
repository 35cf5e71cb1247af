/*
 * Maps three database tables to plain C# classes whose properties carry mapping attributes from
 * Dorvotro.DB_interface: table names, keys, indexes, foreign keys, length limits and defaults.
 * Each property only reads and writes its own private backing field, so the classes hold no logic
 * and every rule sits in the attributes read by the mapping layer. NDLG_CPMeasurePatchField rows
 * point to a TCPPrintObject row, NDLG_CPMeasurePatchFieldTol rows point to a patch field row, and
 * NDLG_CPMeasurement rows may point to a TCPPrintObject row. Every foreign key shown passes
 * k_cascade for both constraint arguments.
 */
using System;
using System.Data.SqlClient;
using Dorvotro.DB_interface;

using Dorvotro;

namespace Dorvotro.Certification
{
    //Class for Certification DB
#region EntityFramework
    [Table("TCPMeasurePatchField")]
    public class NDLG_CPMeasurePatchField
    {
        /// <summary>
        /// Backing fields, one per property below. The entity's whole state lives here, and the
        /// properties add no checks or conversions, so any value can be set regardless of the
        /// attributes.
        /// </summary>
        int m_ID_value;     //Primary key
        string m_Name_value;
        int m_CPPrintObject_ID_value;
        int m_Job_ID_value;
        /// <summary>
        /// Eight reference channels (0 to 7) pair with this usage value. Four target channels (0 to
        /// 3) pair with m_TargetChanUsage_value.
        /// </summary>
        Db_chan_ref_usage m_RefChanUsage_value;
        float m_RefChan0_value;
        float m_RefChan1_value;
        float m_RefChan2_value;
        float m_RefChan3_value;
        float m_RefChan4_value;
        float m_RefChan5_value;
        float m_RefChan6_value;
        float m_RefChan7_value;
        Db_chan_target_usage m_TargetChanUsage_value;
        float m_TargetChan0_value;
        float m_TargetChan1_value;
        float m_TargetChan2_value;
        float m_TargetChan3_value;
        bool m_IsSkin_value;
        bool m_IsGray_value;
        bool m_IsSpot_value;
        float m_SpotDensityPercent_value;


        /// <summary>
        /// Primary key of TCPMeasurePatchField. TCPMeasurePatchFieldTol refers to this column as
        /// ID.
        /// </summary>
        [Key]
        public int m_ID { get { return m_ID_value; } set { m_ID_value = value; } }

        /// <summary>
        /// Third and last column of the composite index named CPPrintObject_ID. Required and
        /// StringLength are written with their full namespace, so they resolve to the DB_interface
        /// attributes. A name longer than 255 characters exceeds the declared length.
        /// </summary>
        [Index("CPPrintObject_ID", 3)]
        [Dorvotro.DB_interface.Required]
        [Dorvotro.DB_interface.StringLength(255)]
        public string m_Name { get { return m_Name_value; } set { m_Name_value = value; } }

        /// <summary>
        /// First column of the CPPrintObject_ID index and the one carrying is_unique, so the triple
        /// (print object ID, job ID, name) is declared unique. For example, two patch fields of
        /// print object 7 and job 3 may not both be named "A". Also a foreign key named
        /// TCPMeasurePatchField1 to TCPPrintObject.ID.
        /// </summary>
        [Index("CPPrintObject_ID", 1, is_unique = true)]
        [ForeignKey("TCPMeasurePatchField1", Fk_constraint.k_cascade, Fk_constraint.k_cascade,
                    table = "TCPPrintObject", column = "ID")]
        [NoDefault]
        public int m_CPPrintObject_ID { get { return m_CPPrintObject_ID_value; } set { m_CPPrintObject_ID_value = value; } }

        /// <summary>
        /// Second column of the same index. Unlike m_CPPrintObject_ID it has no ForeignKey
        /// attribute, so nothing here ties it to another table.
        /// </summary>
        [Index("CPPrintObject_ID", 2)]
        public int m_Job_ID { get { return m_Job_ID_value; } set { m_Job_ID_value = value; } }

        /// <summary>
        /// Declared default k_cmyk applies to rows written without a reference usage.
        /// </summary>
        [DefaultValue(Db_chan_ref_usage.k_cmyk)]
        public Db_chan_ref_usage m_RefChanUsage { get { return m_RefChanUsage_value; } set { m_RefChanUsage_value = value; } }

        [NoDefault]
        public float m_RefChan0 { get { return m_RefChan0_value; } set { m_RefChan0_value = value; } }

        [NoDefault]
        public float m_RefChan1 { get { return m_RefChan1_value; } set { m_RefChan1_value = value; } }

        [NoDefault]
        public float m_RefChan2 { get { return m_RefChan2_value; } set { m_RefChan2_value = value; } }

        [NoDefault]
        public float m_RefChan3 { get { return m_RefChan3_value; } set { m_RefChan3_value = value; } }

        [NoDefault]
        public float m_RefChan4 { get { return m_RefChan4_value; } set { m_RefChan4_value = value; } }

        [NoDefault]
        public float m_RefChan5 { get { return m_RefChan5_value; } set { m_RefChan5_value = value; } }

        [NoDefault]
        public float m_RefChan6 { get { return m_RefChan6_value; } set { m_RefChan6_value = value; } }

        /// <summary>
        /// Last of the eight reference channels. Every channel is NoDefault, unlike the usage value
        /// above them.
        /// </summary>
        [NoDefault]
        public float m_RefChan7 { get { return m_RefChan7_value; } set { m_RefChan7_value = value; } }

        /// <summary>
        /// Declared default k_lab for the usage of the four target channels below.
        /// </summary>
        [DefaultValue(Db_chan_target_usage.k_lab)]
        public Db_chan_target_usage m_TargetChanUsage { get { return m_TargetChanUsage_value; } set { m_TargetChanUsage_value = value; } }

        [NoDefault]
        public float m_TargetChan0 { get { return m_TargetChan0_value; } set { m_TargetChan0_value = value; } }

        [NoDefault]
        public float m_TargetChan1 { get { return m_TargetChan1_value; } set { m_TargetChan1_value = value; } }

        [NoDefault]
        public float m_TargetChan2 { get { return m_TargetChan2_value; } set { m_TargetChan2_value = value; } }

        [NoDefault]
        public float m_TargetChan3 { get { return m_TargetChan3_value; } set { m_TargetChan3_value = value; } }

        /// <summary>
        /// IsSkin, IsGray and IsSpot are independent bools. Nothing in this class stops more than
        /// one of them from being true.
        /// </summary>
        [NoDefault]
        public bool m_IsSkin { get { return m_IsSkin_value; } set { m_IsSkin_value = value; } }

        [NoDefault]
        public bool m_IsGray { get { return m_IsGray_value; } set { m_IsGray_value = value; } }

        [NoDefault]
        public bool m_IsSpot { get { return m_IsSpot_value; } set { m_IsSpot_value = value; } }

        /// <summary>
        /// The default is written as the string "100", not as a float literal, and is handed to the
        /// mapping layer in that form.
        /// </summary>
        [DefaultValue("100")]
        public float m_SpotDensityPercent { get { return m_SpotDensityPercent_value; } set { m_SpotDensityPercent_value = value; } }
    }

    /// <summary>
    /// Tolerance data for one patch field. It declares no [Key] property, and its only non-nullable
    /// column is the reference to its patch field.
    /// </summary>
    [Table("TCPMeasurePatchFieldTol")]
    public class NDLG_CPMeasurePatchFieldTol
    {
        int m_CPMeasurePatchField_ID_value;

        /// <summary>
        /// Both tolerances are nullable, so a row can set either limit alone, both or neither.
        /// </summary>
        float? m_DeltaEToleranceOK_value;
        float? m_DeltaEToleranceWarn_value;


        /// <summary>
        /// Foreign key TCPMeasurePatchFieldTol1 to TCPMeasurePatchField.ID. The bare Index carries
        /// no name or is_unique flag, so this declaration does not limit a patch field to one
        /// tolerance row.
        /// </summary>
        [NoDefault]
        [ForeignKey("TCPMeasurePatchFieldTol1", Fk_constraint.k_cascade, Fk_constraint.k_cascade,
                    table = "TCPMeasurePatchField", column = "ID")]
        [Index]
        public int m_CPMeasurePatchField_ID { get { return m_CPMeasurePatchField_ID_value; } set { m_CPMeasurePatchField_ID_value = value; } }

        public float? m_DeltaEToleranceOK { get { return m_DeltaEToleranceOK_value; } set { m_DeltaEToleranceOK_value = value; } }

        public float? m_DeltaEToleranceWarn { get { return m_DeltaEToleranceWarn_value; } set { m_DeltaEToleranceWarn_value = value; } }
    }



    /// <summary>
    /// One stored chart measurement with its certificate outcome, the proof printer setup it refers
    /// to, and the job, client and operator text.
    /// </summary>
    [Table("TCPMeasurement")]
    public class NDLG_CPMeasurement
    {
        /// <summary>
        /// Nullable value types here (deadline, delta E type, result, score, print object, job,
        /// patch fields per line, sequence number) can be absent. The other value-typed fields
        /// always hold a value, which is zero or the type default when unset.
        /// </summary>
        int m_ID_value;     //Primary key
        int m_MeasureID_value;
        string m_MeasureHost_value;

        string m_MeasureDeviceType_value;
        string m_MeasureDeviceProperties_value;
        DateTime? m_MeasureDeadlineTime_value;
        DateTime m_MeasureFinishedTime_value;
        uint m_MeasureFinishedCount_value;

        string m_MeasureChartGeometryName_value;
        string m_MeasureChartGeometryData_value;
        Db_certification_delta_e_type? m_CertificateDeltaEType_value;
        Db_certification_result? m_CertificateResult_value;
        string m_XmlCertificateResult_value;
        float? m_ScoreCertificateResult_value;
        DateTime m_ModificationTime_value;
        string m_CPSerialNumber_value;

        string m_OperatorName_value;
        string m_ProofPrinterName_value;
        int? m_CPPrintObject_ID_value;
        string m_JobName_value;
        int? m_Job_ID_value;
        string m_ClientName_value;
        int? m_PatchFieldsPerLine_value;
        int? m_ProofSequenceNumber_value;
        Db_certification_actions_done m_ActionsDone_value;
        string m_ProofPrintedTimeFormatted_value;
        string m_ProofPrinterSerialNumber_value;
        string m_ProofPrinterModel_value;
        string m_ProofPrinterState_value;
        string m_ProofMediaName_value;
        string m_ProofCutterName_value;
        int m_ProofCutterMaxLevel_value;
        int m_ProofCutterCurLevel_value;
        string m_ProofORISdatName_value;
        string m_ProofCalibrationName_value;
        string m_ProofScgName_value;
        string m_ProofIccProfileNameProof_value;
        string m_ProofIccProfileNameInputYmck_value;
        string m_Comment_value;
        string m_Originator_value;


        // ======================  Primary Key Attribute  ========================

        [Key]
        public int m_ID { get { return m_ID_value; } set { m_ID_value = value; } }

        /// <summary>
        /// First column of the composite index MeasureID, followed by m_MeasureHost. The pair is
        /// indexed for lookups, but is_unique is not set, so duplicate pairs are not ruled out
        /// here.
        /// </summary>
        [Index("MeasureID", 1)]
        [NoDefault]
        public int m_MeasureID { get { return m_MeasureID_value; } set { m_MeasureID_value = value; } }

        [Index("MeasureID", 2)]
        [Required]
        [StringLength(255)]
        public string m_MeasureHost { get { return m_MeasureHost_value; } set { m_MeasureHost_value = value; } }

        [Required]
        [StringLength(255)]
        public string m_MeasureDeviceType { get { return m_MeasureDeviceType_value; } set { m_MeasureDeviceType_value = value; } }

        [Required]
        [StringLength(255)]
        public string m_MeasureDeviceProperties { get { return m_MeasureDeviceProperties_value; } set { m_MeasureDeviceProperties_value = value; } }

        public DateTime? m_MeasureDeadlineTime { get { return m_MeasureDeadlineTime_value; } set { m_MeasureDeadlineTime_value = value; } }

        /// <summary>
        /// Not nullable, so an unset finish time reads as DateTime.MinValue.
        /// </summary>
        [NoDefault]
        public DateTime m_MeasureFinishedTime { get { return m_MeasureFinishedTime_value; } set { m_MeasureFinishedTime_value = value; } }

        /// <summary>
        /// Declared as uint, so the count can never be negative. Its range is 0 to 4,294,967,295.
        /// </summary>
        [NoDefault]
        public uint m_MeasureFinishedCount { get { return m_MeasureFinishedCount_value; } set { m_MeasureFinishedCount_value = value; } }

        [Required]
        [StringLength(255)]
        public string m_MeasureChartGeometryName { get { return m_MeasureChartGeometryName_value; } set { m_MeasureChartGeometryName_value = value; } }

        /// <summary>
        /// Marked [Text] in place of StringLength(255), so the geometry data is not held to the
        /// 255-character limit of the geometry name.
        /// </summary>
        [Required]
        [Text]
        public string m_MeasureChartGeometryData { get { return m_MeasureChartGeometryData_value; } set { m_MeasureChartGeometryData_value = value; } }

        /// <summary>
        /// The delta E type, result, XML result and score carry neither Required nor a non-nullable
        /// type, so a measurement can exist with no certificate outcome.
        /// </summary>
        public Db_certification_delta_e_type? m_CertificateDeltaEType { get { return m_CertificateDeltaEType_value; } set { m_CertificateDeltaEType_value = value; } }

        public Db_certification_result? m_CertificateResult { get { return m_CertificateResult_value; } set { m_CertificateResult_value = value; } }

        [Text]
        public string m_XmlCertificateResult { get { return m_XmlCertificateResult_value; } set { m_XmlCertificateResult_value = value; } }

        public float? m_ScoreCertificateResult { get { return m_ScoreCertificateResult_value; } set { m_ScoreCertificateResult_value = value; } }

        /// <summary>
        /// CURRENT_TIMESTAMP is a SQL expression, so the database supplies the insert time when no
        /// value is written. Nothing in this class updates the C# property itself.
        /// </summary>
        [DefaultValue("CURRENT_TIMESTAMP")]
        public DateTime m_ModificationTime { get { return m_ModificationTime_value; } set { m_ModificationTime_value = value; } }

        /// <summary>
        /// One of the few strings without Required, so it may stay null.
        /// </summary>
        [StringLength(255)]
        public string m_CPSerialNumber { get { return m_CPSerialNumber_value; } set { m_CPSerialNumber_value = value; } }

        [Required]
        [Index]
        [StringLength(255)]
        public string m_OperatorName { get { return m_OperatorName_value; } set { m_OperatorName_value = value; } }

        [Required]
        [Index]
        [StringLength(255)]
        public string m_ProofPrinterName { get { return m_ProofPrinterName_value; } set { m_ProofPrinterName_value = value; } }

        /// <summary>
        /// Nullable foreign key TCPMeasurement1 to TCPPrintObject.ID. A measurement may have no
        /// print object, and when one is set it uses the same k_cascade arguments as the patch
        /// field key.
        /// </summary>
        [ForeignKey("TCPMeasurement1", Fk_constraint.k_cascade, Fk_constraint.k_cascade,
                    table = "TCPPrintObject", column = "ID")]
        [Index]
        public int? m_CPPrintObject_ID { get { return m_CPPrintObject_ID_value; } set { m_CPPrintObject_ID_value = value; } }

        [Required]
        [StringLength(255)]
        public string m_JobName { get { return m_JobName_value; } set { m_JobName_value = value; } }

        /// <summary>
        /// Indexed but not a foreign key. m_JobName is Required on its own, so the job name is kept
        /// even when this ID is null.
        /// </summary>
        [Index]
        public int? m_Job_ID { get { return m_Job_ID_value; } set { m_Job_ID_value = value; } }

        [Required]
        [StringLength(255)]
        public string m_ClientName { get { return m_ClientName_value; } set { m_ClientName_value = value; } }

        public int? m_PatchFieldsPerLine { get { return m_PatchFieldsPerLine_value; } set { m_PatchFieldsPerLine_value = value; } }

        public int? m_ProofSequenceNumber { get { return m_ProofSequenceNumber_value; } set { m_ProofSequenceNumber_value = value; } }

        /// <summary>
        /// NoDefault, so the column declares no default for the actions done. How its values
        /// combine is set by Db_certification_actions_done.
        /// </summary>
        [NoDefault]
        public Db_certification_actions_done m_ActionsDone { get { return m_ActionsDone_value; } set { m_ActionsDone_value = value; } }

        [Required]
        [StringLength(255)]
        public string m_ProofPrintedTimeFormatted { get { return m_ProofPrintedTimeFormatted_value; } set { m_ProofPrintedTimeFormatted_value = value; } }

        [Required]
        [StringLength(255)]
        public string m_ProofPrinterSerialNumber { get { return m_ProofPrinterSerialNumber_value; } set { m_ProofPrinterSerialNumber_value = value; } }

        [Required]
        [StringLength(255)]
        public string m_ProofPrinterModel { get { return m_ProofPrinterModel_value; } set { m_ProofPrinterModel_value = value; } }

        [Required]
        [StringLength(255)]
        public string m_ProofPrinterState { get { return m_ProofPrinterState_value; } set { m_ProofPrinterState_value = value; } }

        [Required]
        [StringLength(255)]
        public string m_ProofMediaName { get { return m_ProofMediaName_value; } set { m_ProofMediaName_value = value; } }

        [Required]
        [StringLength(255)]
        public string m_ProofCutterName { get { return m_ProofCutterName_value; } set { m_ProofCutterName_value = value; } }

        /// <summary>
        /// Maximum and current cutter levels are plain ints. Nothing here checks that the current
        /// level stays within the maximum.
        /// </summary>
        [NoDefault]
        public int m_ProofCutterMaxLevel { get { return m_ProofCutterMaxLevel_value; } set { m_ProofCutterMaxLevel_value = value; } }

        [NoDefault]
        public int m_ProofCutterCurLevel { get { return m_ProofCutterCurLevel_value; } set { m_ProofCutterCurLevel_value = value; } }

        [Required]
        [StringLength(255)]
        public string m_ProofORISdatName { get { return m_ProofORISdatName_value; } set { m_ProofORISdatName_value = value; } }

        [Required]
        [StringLength(255)]
        public string m_ProofCalibrationName { get { return m_ProofCalibrationName_value; } set { m_ProofCalibrationName_value = value; } }

        [Required]
        [StringLength(255)]
        public string m_ProofScgName { get { return m_ProofScgName_value; } set { m_ProofScgName_value = value; } }

        [Required]
        [StringLength(255)]
        public string m_ProofIccProfileNameProof { get { return m_ProofIccProfileNameProof_value; } set { m_ProofIccProfileNameProof_value = value; } }

        [Required]
        [StringLength(255)]
        public string m_ProofIccProfileNameInputYmck { get { return m_ProofIccProfileNameInputYmck_value; } set { m_ProofIccProfileNameInputYmck_value = value; } }

        /// <summary>
        /// Required like the 255-limited strings around it, but marked [Text], so no length limit
        /// is declared for the comment.
        /// </summary>
        [Required]
        [Text]
        public string m_Comment { get { return m_Comment_value; } set { m_Comment_value = value; } }

        /// <summary>
        /// Required and limited to 255 characters, like the proof printer fields above.
        /// </summary>
        [Required]
        [StringLength(255)]
        public string m_Originator { get { return m_Originator_value; } set { m_Originator_value = value; } }

    }

#endregion;	// EntityFramework

}
