/*
 * Two entity classes map colour-patch measurement data onto database tables through the attributes
 * from Dorvotro.DB_interface, and hold no logic beyond plain property storage. NDLG_CPMeasureValue
 * stores one row per pair of measurement and patch field: four channel readings, an optional
 * density, several optional colour-difference values, and optional tolerance limits.
 * NDLG_CPMeasureInks stores one row per ink name within a measurement. Both classes reference
 * TCPMeasurement.ID through a foreign key whose two constraint arguments are both k_cascade, so
 * their rows depend on an existing measurement row.
 */
using System;
using Dorvotro.DB_interface;

namespace Dorvotro.Certification {
  /// <summary>
  /// NeuDrucker Profile Colorpatch measurement
  /// </summary>
  [Table("TCPMeasureValue")]
  public class NDLG_CPMeasureValue {
    private int cpMeasurementId;
    private int cpMeasurePatchFieldId;
    /// <summary>
    /// The attribute on m_ChanUsage gives the column the default k_lab.
    /// </summary>
    private Db_chan_target_usage chanUsage;
    /// <summary>
    /// The four channel fields are non-nullable, so an object whose channels are never set still
    /// carries 0 in each.
    /// </summary>
    private float chan0;
    private float chan1;
    private float chan2;
    private float chan3;
    /// <summary>
    /// Nullable from here down, so null stands for a value that was not stored, unlike the channel
    /// floats.
    /// </summary>
    private float? density;
    private float? deltaE;
    private float? deltaE94;
    private float? deltaE2000;
    private float? deltaEcmc11;
    private float? deltaEcmc21;
    private float? deltaHue;
    private float? deltaChroma;
    private float? deltaChromaGray;
    private float? deltaEToleranceOK;
    private float? deltaEToleranceWarn;
    private float? deltaHueToleranceOK;
    private float? deltaHueToleranceWarn;

    /// <summary>
    /// Order = 1 makes this the first column of the composite key. The pair with
    /// m_CPMeasurePatchField_ID must be unique, so saving a second value for the same patch in one
    /// measurement collides on the key.
    /// </summary>
    [Key(Order = 1), NoDefault,
     ForeignKey("TCPMeasureValue1", Fk_constraint.k_cascade,
                Fk_constraint.k_cascade, table = "TCPMeasurement",
                column = "ID")]
    public int m_CPMeasurement_ID {
      get { return cpMeasurementId; }
      set { cpMeasurementId = value; }
    }

    /// <summary>
    /// This is the second key column, and it also carries its own Index.
    /// </summary>
    [Key(Order = 2),
     ForeignKey("TCPMeasureValue2", Fk_constraint.k_cascade,
                Fk_constraint.k_cascade, table = "TCPMeasurePatchField", column = "ID"), NoDefault,
     Index]
    public int m_CPMeasurePatchField_ID {
      get { return cpMeasurePatchFieldId; }
      set { cpMeasurePatchFieldId = value; }
    }

    [DefaultValue(Db_chan_target_usage.k_lab)]
    public Db_chan_target_usage m_ChanUsage {
      get { return chanUsage; }
      set { chanUsage = value; }
    }

    [NoDefault]
    public float m_Chan0 {
      get { return chan0; }
      set { chan0 = value; }
    }

    [NoDefault]
    public float m_Chan1 {
      get { return chan1; }
      set { chan1 = value; }
    }

    [NoDefault]
    public float m_Chan2 {
      get { return chan2; }
      set { chan2 = value; }
    }

    [NoDefault]
    public float m_Chan3 {
      get { return chan3; }
      set { chan3 = value; }
    }

    public float? m_Density {
      get { return density; }
      set { density = value; }
    }

    /// <summary>
    /// The colour-difference columns through m_DeltaChromaGray are indexed, while the tolerance
    /// columns below are not.
    /// </summary>
    [Index]
    public float? m_DeltaE {
      get { return deltaE; }
      set { deltaE = value; }
    }

    [Index]
    public float? m_DeltaE94 {
      get { return deltaE94; }
      set { deltaE94 = value; }
    }

    [Index]
    public float? m_DeltaE2000 {
      get { return deltaE2000; }
      set { deltaE2000 = value; }
    }

    [Index]
    public float? m_DeltaEcmc_1_1 {
      get { return deltaEcmc11; }
      set { deltaEcmc11 = value; }
    }

    [Index]
    public float? m_DeltaEcmc_2_1 {
      get { return deltaEcmc21; }
      set { deltaEcmc21 = value; }
    }

    [Index]
    public float? m_DeltaHue {
      get { return deltaHue; }
      set { deltaHue = value; }
    }

    [Index]
    public float? m_DeltaChroma {
      get { return deltaChroma; }
      set { deltaChroma = value; }
    }

    [Index]
    public float? m_DeltaChromaGray {
      get { return deltaChromaGray; }
      set { deltaChromaGray = value; }
    }

    /// <summary>
    /// The OK and Warn limits are stored per row beside the differences, and nothing in this class
    /// compares them.
    /// </summary>
    public float? m_DeltaEToleranceOK {
      get { return deltaEToleranceOK; }
      set { deltaEToleranceOK = value; }
    }

    public float? m_DeltaEToleranceWarn {
      get { return deltaEToleranceWarn; }
      set { deltaEToleranceWarn = value; }
    }

    public float? m_DeltaHueToleranceOK {
      get { return deltaHueToleranceOK; }
      set { deltaHueToleranceOK = value; }
    }

    public float? m_DeltaHueToleranceWarn {
      get { return deltaHueToleranceWarn; }
      set { deltaHueToleranceWarn = value; }
    }
  }

  /// <summary>
  /// NeuDrucker Profile Colorpatch ink levels
  /// </summary>
  [Table("TCPMeasureInks")]
  public class NDLG_CPMeasureInks {
    private int cpMeasurementId;
    private string inkName;
    private int inkMaxLevel;
    private int inkCurLevel;

    /// <summary>
    /// The key is the pair of measurement and ink name, so each ink name can appear at most once
    /// per measurement.
    /// </summary>
    [Key(Order = 1), NoDefault,
     ForeignKey("TCPMeasureInks1", Fk_constraint.k_cascade,
                Fk_constraint.k_cascade, table = "TCPMeasurement",
                column = "ID")]
    public int m_CPMeasurement_ID {
      get { return cpMeasurementId; }
      set { cpMeasurementId = value; }
    }

    /// <summary>
    /// Required and limited to 255 characters, because this string is part of the key.
    /// </summary>
    [Key(Order = 2), Required, StringLength(255)]
    public string m_InkName {
      get { return inkName; }
      set { inkName = value; }
    }

    /// <summary>
    /// The setters store levels as given, with no range check and no check that the current level
    /// stays at or below the maximum.
    /// </summary>
    [NoDefault]
    public int m_InkMaxLevel {
      get { return inkMaxLevel; }
      set { inkMaxLevel = value; }
    }

    [NoDefault]
    public int m_InkCurLevel {
      get { return inkCurLevel; }
      set { inkCurLevel = value; }
    }
  }
}
