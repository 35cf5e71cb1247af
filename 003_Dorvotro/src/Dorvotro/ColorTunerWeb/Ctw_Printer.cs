/*
 * Maps a printer record onto the TPrinter table using attributes from Dorvotro.DB_interface. The
 * class has only auto-properties, and the attributes declare the key, column defaults, length
 * limits and composite indexes. The m_ModifyTime default is given as the SQL text
 * "CURRENT_TIMESTAMP" rather than as a C# value.
 */
using System;
using System.Data.SqlClient;

using Dorvotro.DB_interface;

namespace Dorvotro.ColorTunerWeb {
  [Table("TPrinter")]
  public class Ctw_Printer {
    [Key]
    public Int32 m_ID { get; set; }

    [DefaultValue("CURRENT_TIMESTAMP")]
    public DateTime m_ModifyTime { get; set; }

    /// <summary>
    /// Index "Manufacturer" puts this column at position 1 and m_SerialNumber at position 2, and
    /// the unique flag is set only on this position-1 entry.
    /// </summary>
    [Index("Manufacturer", 1, is_unique = true)]
    [Required]
    [StringLength(255u)]
    public String m_Manufacturer { get; set; }

    [Index("Manufacturer", 2)]
    [StringLength(78u)]
    public String m_SerialNumber { get; set; }

    [StringLength(255u)]
    [Required]
    public String m_Model { get; set; }

    /// <summary>
    /// Device kind is position 1 of two unique indexes, with m_DeviceName or m_DisplayName at
    /// position 2. Names therefore pair with a kind instead of being indexed on their own.
    /// </summary>
    [DefaultValue(Db_printer_device_kind.k_printer)]
    [Index("DeviceName", 1, is_unique = true)]
    [Index("DisplayName", 1, is_unique = true)]
    public Db_printer_device_kind m_DeviceKind { get; set; }

    [StringLength(255u)]
    [Required]
    [Index("DeviceName", 2)]
    public String m_DeviceName { get; set; }

    [StringLength(255u)]
    [Required]
    [Index("DisplayName", 2)]
    public String m_DisplayName { get; set; }

    [Text]
    [Required]
    public String m_Description { get; set; }

    /// <summary>
    /// NoDefault stands in place of the DefaultValue used on m_DeviceKind.
    /// </summary>
    [NoDefault]
    public Db_printer_capabilities m_Capabilities { get; set; }

    [Timestamp]
    public Nullable<DateTime> m_LastPrintStartTime { get; set; }

    public Nullable<DateTime> m_CalibrationStartTime { get; set; }

    public Nullable<DateTime> m_CalibrationAliveTime { get; set; }

    public Nullable<DateTime> m_CalibrationEndTime { get; set; }

    public Nullable<Int32> m_CalibrationWorkflowTypeID { get; set; }
  }
}
