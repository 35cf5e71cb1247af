/*
 * Holds display data for an info view, grouped into global queue and job counts, calibration file
 * details, color matching settings, calibration file paths, ICC profile details and softproofing
 * settings. The constructor sets only InfoType. Every other property starts at its type default
 * and is filled by whoever builds the view model. The section comments mark which properties
 * belong to which kind of info, and the ICC group is noted as DLP only. No logic runs inside the
 * class, so any consistency between InfoType and the filled properties rests with the caller.
 */
using Dorvotro.ColorTunerWeb;
using System;

namespace MelnoRel.net.ViewModel
{
  public class InfoVm
  {
    /// <summary>
    /// The only constructor takes the info type, so no instance can be created without one. Strings
    /// and nullable dates stay null, numbers stay zero and flags stay false until assigned.
    /// </summary>
    public InfoVm(string infotype)
    {
      InfoType = infotype;
    }

    public string InfoType { get; set; }
    
    // Global 
    public string QueueName { get; set; }
    public string PrinterName { get; set; }
    public int TotalNumberOfJobs { get; set; }
    public int TotalNumberOfDoneJobs { get; set; }
    public int TotalNumberOfWarningJobs { get; set; }
    public int TotalNumberOfAbortingJobs { get; set; }
    public int TotalNumberOfErrorJobs { get; set; }
    public int TotalNumberOfWaitJobs { get; set; }
    public int TotalNumberOfHoldJobs { get; set; }

    // CalibrationFileInfo
    public string JobName { get; set; }
    public string ColorMatchingProfileName { get; set; }
    public string CalibrationFileName { get; set; }
    /// <summary>
    /// Creation dates are nullable, so an unset date stays null instead of defaulting to
    /// DateTime.MinValue.
    /// </summary>
    public DateTime? CalibrationFileCreationDate { get; set; }
    public string PrintProfile { get; set; }
    public string Gradation { get; set; }
    public string CalibInkLimit { get; set; }
    public string SpotColorTableFileName { get; set; }

    // Colormatching 
    public string ColorMatchingProfilePath { get; set; }
    public DateTime? ColorMatchingProfileCreationDate { get; set; }
    /// <summary>
    /// StartK is a float while CmyReduction is a double, so assignments from the other numeric type
    /// may need a cast.
    /// </summary>
    public float StartK { get; set; }
    public double CmyReduction { get; set; }
    public string InkLimit { get; set; }
    public string RgbIcc { get; set; }
     
    // Calibration 
    public string CalibrationFilePath { get; set; }
    public string SpotColorTableFilePath { get; set; }
    public DateTime? SpotColorTableCreationDate { get; set; }

    // DlpIccInfo, for DLP only 
    public string IccProfileFileName { get; set; }
    public DateTime? IccProfileFileCreationDate { get; set; }
    public bool IsDorvotroCC { get; set; }
    public bool IsDlpCC { get; set; }
    public string IccOutProfileFileName { get; set; }
    public DateTime? IccOutProfileFileCreationDate { get; set; }
    public string IccCmykProfileFileName { get; set; }
    public DateTime? IccCmykProfileFileCreationDate { get; set; }
    public string IccRgbProfileFileName { get; set; }
    public DateTime? IccRgbProfileFileCreationDate { get; set; }
    public string IccGrayProfileFileName { get; set; }
    public DateTime? IccGrayProfileFileCreationDate { get; set; }
    public string IccNclrProfileFileName { get; set; }
    public DateTime? IccNclrProfileFileCreationDate { get; set; }

    // Softproofing 
    public string ColorMode { get; set; }
    public string PaperFormat { get; set; }
    public string PrintResolution { get; set; }
    public string PreviewPage { get; set; }
  }
}
