/*
 * Declares plain row classes whose properties each wrap one private field and carry attributes
 * from Dorvotro.DB_interface naming the table, keys, indexes, foreign keys, string lengths and
 * column defaults. NJM_Job is the TJob row, and Ctw_JobTimer, Ctw_JobFiles and Ctw_JobFlags each
 * point back to it through a foreign key on m_JobID that also leads their composite keys. Ctw_File
 * and Ctw_FilePreview form a second group, where preview rows hang off a TFile row per page.
 * Ctw_FileAttribType has its own key and unique internal name and is referenced by nothing in this
 * file. The classes hold no logic, so every rule on stored values is stated only through the
 * attributes.
 */
using System;
using Dorvotro.DB_interface;
using System.Data.SqlClient;

namespace Dorvotro.ColorTunerWeb
{
/// <summary>
/// Row of TJob. Its ID is the target of the TJob foreign keys on m_JobID below. Three separate
/// unique rules apply: the custom job ID, the root folder, and the name triple formed with customer
/// and workflow type.
/// </summary>
[Table("TJob")]
public class NJM_Job
{
  private int              jobID;
  private string           custJobID;
  private string           dispName;
  private DateTime         modifyTime;
  private Nullable<int>    modifyUserID;
  private DateTime         createTime;
  private Nullable<int>    createUserID;
  private string           name;
  /// <summary>
  /// Declared together but used differently: customerID and workflowTypeID are also parts 2 and 3
  /// of the unique Name index and foreign keys, while ownerUserID has no attributes at all.
  /// </summary>
  private Nullable<int>    customerID, workflowTypeID, ownerUserID;
  private string           typeName;
  private Db_job_prio_class prioClass;
  private Nullable<int>    prioBoostAfterSeconds;
  private uint            maxServerHog;
  private string           description;
  private string           jobRootFolder, masterFilename;
  private Db_job_options   options;

  private Nullable<DateTime> classModifyTime;
  private Nullable<int>    classModifyUserID;
  private string classModifyReason;

  private Nullable<DateTime> dueDateTime;
  /// <summary>
  /// Outcome times and the matching delete-after seconds below are all nullable with no declared
  /// default, so each stays null in the object until code sets it.
  /// </summary>
  private Nullable<DateTime> statusSuccessTime, statusErrorTime;
  private Nullable<int> deleteSuccessAfterSeconds, deleteErrorAfterSeconds;

  private string taskRequireHost;

  [ Key ]
  public int m_ID
        { get { return jobID; }
          set { jobID = value; }
        } 

  /// <summary>
  /// Unique on its own, independent of the Name index, so no two jobs may store the same custom job
  /// ID value.
  /// </summary>
  [ Index(is_unique=true), StringLength(255) ]
  public string m_CustomJobID
         { get { return custJobID; }
           set { custJobID = value; }
         } 

  [ StringLength(255) ]
  public string m_DisplayName
        { get { return dispName; }
          set { dispName = value; }
        }

  /// <summary>
  /// The default is passed as the string CURRENT_TIMESTAMP for the column, while the C# field
  /// itself starts at DateTime.MinValue until something sets it.
  /// </summary>
  [ DefaultValue("CURRENT_TIMESTAMP") ]
  public DateTime m_ModifyTime
         { get { return modifyTime; }
           set { modifyTime = value; }
         }

  public Nullable<int> m_ModifyUserID
         { get { return modifyUserID; }
           set { modifyUserID = value; }
         }

  /// <summary>
  /// Marked Timestamp rather than given a default as m_ModifyTime is; the setter still accepts any
  /// value written in code.
  /// </summary>
  [ Timestamp ]
  public DateTime m_CreateTime
         { get { return createTime; }
           set { createTime = value; }
         }

  public Nullable<int> m_CreateUserID
         { get { return createUserID; }
           set { createUserID = value; }
         }

  /// <summary>
  /// Parts 1 to 3 of one unique index named Name, shared with m_CustomerID and m_WorkflowTypeID.
  /// For example, two jobs named A can both exist if they differ in customer ID or workflow type
  /// ID; the same name with the same pair is rejected by the index.
  /// </summary>
  [ Index("Name", 1, is_unique=true) ]
  [ StringLength(255) ]
  [ Required ]
  public string m_Name
         { get { return name; }
           set { name = value; }
          }

  [ Index("Name", 2, is_unique=true) ]
  [ ForeignKey(table="TCustomer", column="ID") ]
  public Nullable<int> m_CustomerID
         { get { return customerID; }
           set { customerID = value; }
         }

  [ Index("Name", 3, is_unique=true) ]
  [ ForeignKey(table="TWorkflowType", column="ID") ]
  public Nullable<int> m_WorkflowTypeID
         { get { return workflowTypeID; }
           set { workflowTypeID = value; }
         }

  public Nullable<int> m_OwnerUserID
         { get { return ownerUserID; }
           set { ownerUserID = value; }
         }

  [ Required, StringLength(255) ]
  public string m_TypeName
         { get { return typeName; }
           set { typeName = value; }
         }

  public Db_job_prio_class m_PrioClass
         { get { return prioClass; }
           set { prioClass = value; }
         }
  public Nullable<int> m_PrioBoostAfterSeconds
         { get { return prioBoostAfterSeconds; }
           set { prioBoostAfterSeconds = value; }
         }

  /// <summary>
  /// Held as uint in C#, so it cannot be negative, but the column default is passed as the string
  /// "5".
  /// </summary>
  [ DefaultValue("5") ]
  public uint m_MaxServerHog
         { get { return maxServerHog; }
           set { maxServerHog = value; }
         }

  [ Required, Text ]
  public string m_Description
         { get { return description; }
           set { description = value; }
         }

  /// <summary>
  /// Unique index: no two jobs may store the same root folder value.
  /// </summary>
  [ StringLength(255), Index(is_unique=true) ]
  public string m_JobRootFolder
         { get { return jobRootFolder; }
           set { jobRootFolder = value; }
         }

  [ StringLength(255) ]
  public string m_MasterFilename
         { get { return masterFilename; }
           set { masterFilename = value; }
         }

  /// <summary>
  /// Column default is the k_ignore_dorvotro_works_files option.
  /// </summary>
  [ DefaultValue(Db_job_options.k_ignore_dorvotro_works_files) ]
  public Db_job_options m_Options
         { get { return options; }
           set { options = value; }
         }

  public Nullable<DateTime> m_ClassModifyTime
         { get { return classModifyTime;}
           set { classModifyTime = value; }
         }

  public Nullable<int> m_ClassModifyUserID
         { get { return classModifyUserID;}
           set { classModifyUserID = value; }
         }

  [ Required, StringLength(255) ]
  public string m_ClassModifyReason
         { get { return classModifyReason;}
           set { classModifyReason = value; }
         }

  public Nullable<DateTime> m_DueDateTime
         { get { return dueDateTime; }
           set { dueDateTime = value; }
         }


  public Nullable<DateTime> m_Status_Success_Time
         { get { return statusSuccessTime; }
           set { statusSuccessTime = value; }
         }

  public Nullable<DateTime> m_Status_Error_Time
         { get { return statusErrorTime; }
           set { statusErrorTime = value; }
         }

  public Nullable<int> m_Delete_Success_AfterSeconds
         { get { return deleteSuccessAfterSeconds;}
           set { deleteSuccessAfterSeconds = value; }
         }

  public Nullable<int> m_Delete_Error_AfterSeconds
         { get { return deleteErrorAfterSeconds;}
           set { deleteErrorAfterSeconds = value; }
         }

  [ StringLength(255) ]
  public string m_TaskRequireHost
         { get { return taskRequireHost;}
           set { taskRequireHost = value; }
         }
};

/*============================================================================
M_JOBTIMER.CS
==============================================================================*/

[Table("TJobTimer")]
public class Ctw_JobTimer
{
  /// <summary>
  /// Row of TJobTimer, keyed by job then workflow node, so each job has at most one timer row per
  /// node. The schedule fields below are all nullable and independent of each other; this class
  /// neither combines nor checks them.
  /// </summary>
  private int   jobID;
  private int   workflowNodeID;
  private DateTime     modifyTime;
  private Nullable<DateTime> timerTime;
  /// <summary>
  /// Interval kept as uint, so it cannot go negative; null when no interval is given.
  /// </summary>
  private Nullable<uint> timerSeconds;
  /// <summary>
  /// Hours, weekdays, month days and months each use their own Db_job_timer_* type wrapped in
  /// Nullable, so an unset field is null rather than the type's zero value.
  /// </summary>
  private Nullable<Db_job_timer_hours> timerAtHours;
  private Nullable<Db_job_timer_weekdays> timerAtWDays;
  private Nullable<Db_job_timer_monthdays> timerAtMDays;
  private Nullable<Db_job_timer_months> timerAtMonths;

  [ ForeignKey(table="TJob", column="ID") ]
  [ Key(Order=1) ]
  public int m_JobID
         { get { return jobID; }
           set { jobID = value; }
         }

  /// <summary>
  /// Second key part and a foreign key to TWorkflowNode under the constraint name TJobTimer1, with
  /// k_cascade passed for both constraint arguments.
  /// </summary>
  [ Key(Order=2) ]
  [ ForeignKey( "TJobTimer1", 
                Fk_constraint.k_cascade, 
                Fk_constraint.k_cascade,
                table="TWorkflowNode",
                column= "ID") ]
  public int m_WorkflowNodeID
         { get { return workflowNodeID; }
           set { workflowNodeID = value; }
         }

  [ DefaultValue("CURRENT_TIMESTAMP") ]
  public DateTime m_ModifyTime
         { get { return modifyTime;}
           set { modifyTime = value; }
         }

  public Nullable<DateTime> m_TimerTimestamp
         { get { return timerTime; }
           set { timerTime = value; }
         }

  public Nullable<uint> m_TimerIntervalSeconds
         { get { return timerSeconds; }
           set { timerSeconds = value; }
         }

  public Nullable<Db_job_timer_hours> m_TimerAtHours
         { get { return timerAtHours; }
           set { timerAtHours = value; }
         }

  public Nullable<Db_job_timer_weekdays> m_TimerAtWDays
         { get { return timerAtWDays; }
           set { timerAtWDays = value; }
         }

  public Nullable<Db_job_timer_monthdays> m_TimerAtMDays
         { get { return timerAtMDays; }
           set { timerAtMDays = value; }
         }

  public Nullable<Db_job_timer_months> m_TimerAtMonths
         { get { return timerAtMonths; }
           set { timerAtMonths = value; }
         }
};



/*============================================================================
M_JOBFILES.CS
==============================================================================*/


[Table("TJobFiles")]
public class Ctw_JobFiles
{
  /// <summary>
  /// Row of TJobFiles, keyed by job, workflow node, file name and version in that order. One job
  /// node can therefore hold several files, and one file name several versions.
  /// </summary>
  private int   jobID;
  private int   workflowNodeID;
  private string filename;
  private int    version;
  private DateTime     modifyTime;
  private Db_job_files_status status;
  private string message;
  private string persistAsFilename;
  private Nullable<DateTime> receivedAtTime;
  private Nullable<int> receivedFromUserID;
  private string receivedFromHost;


  [ ForeignKey(table="TJob", column="ID") ]
  [ Key(Order=1) ]
  public int m_JobID
         { get { return jobID; }
           set { jobID = value; }
         }

  [ ForeignKey(table="TWorkflowNode", column="ID") ]
  [ Key(Order=2) ]
  public int m_WorkflowNodeID
         { get { return workflowNodeID; }
           set { workflowNodeID = value; }
         }

  [ Key(Order=3) ]
  [ Required ]
  [ StringLength(255) ]
  public string m_Filename
         { get { return filename; }
           set { filename = value; }
         }

  /// <summary>
  /// Last key part, flagged AutoIncrement: rows that share job, node and file name differ only in
  /// this number.
  /// </summary>
  [ Key(AutoIncrement = true, Order=4) ]
  public int m_Version
        { get { return version; }
          set { version = value; }
        }

  [ DefaultValue("CURRENT_TIMESTAMP") ]
  public DateTime m_ModifyTime
         { get { return modifyTime;}
           set { modifyTime = value; }
         }

  /// <summary>
  /// Column default is k_available; the C# field starts at the enum's zero value until set.
  /// </summary>
  [ DefaultValue(Db_job_files_status.k_available) ]
  public Db_job_files_status m_Status
         { get { return status;}
           set { status = value; }
         }

  /// <summary>
  /// Required, so each row needs a non-null message even when the status is the default; an empty
  /// string still satisfies this.
  /// </summary>
  [ Required ]
  [ StringLength(255) ]
  public string m_Message
         { get { return message; }
           set { message = value; }
         }

  [ StringLength(255) ]
  public string m_PersistAsFilename
         { get { return persistAsFilename; }
           set { persistAsFilename = value; }
         }

  /// <summary>
  /// Receipt details, time, user and host, are all optional and have no default.
  /// </summary>
  public Nullable<DateTime> m_ReceivedAtTime
         { get { return receivedAtTime; }
           set { receivedAtTime = value; }
         }

  public Nullable<int> m_ReceivedFromUserID
         { get { return receivedFromUserID; }
           set { receivedFromUserID = value; }
         }

  [ StringLength(255) ]
  public string m_ReceivedFromHost
         { get { return receivedFromHost; }
           set { receivedFromHost = value; }
         }

};


/*============================================================================
M_JOBFLAGS.CS
==============================================================================*/

[Table("TJobFlags")]
public class Ctw_JobFlags
{
  /// <summary>
  /// Row of TJobFlags, a name/value store per job. The key of job then name allows exactly one
  /// value per flag name per job, and both name and value are Required strings of up to 255
  /// characters.
  /// </summary>
  private int   jobID;
  private string name;
  private string value;
  private DateTime     modifyTime;

  [ ForeignKey(table="TJob", column="ID") ]
  [ Key(Order=1) ]
  public int m_JobID
         { get { return jobID; }
           set { jobID = value; }
         }

  [ Key(Order=2) ]
  [ Required ]
  [ StringLength(255) ]
  public string m_Name
         { get { return name; }
           set { name = value; }
         }

  [ Required ]
  [ StringLength(255) ]
  public string m_Value
         { get { return value; }
           // this. is needed because the setter's implicit value parameter hides the field named
           // value; without it the line would assign the parameter to itself and the field would
           // never change.
           set { this.value = value; }
         }

  [ DefaultValue("CURRENT_TIMESTAMP") ]
  public DateTime m_ModifyTime
         { get { return modifyTime;}
           set { modifyTime = value; }
         }
};


/*============================================================================
M_FILE.CS
==============================================================================*/
[Table("TFile")]
public class Ctw_File
{
  /// <summary>
  /// Row of TFile. Unlike the job tables its ID is uint, and the studied times, size and detection
  /// time are marked NoDefault instead of getting a default value.
  /// </summary>
  private uint    fileID;
  private string  name;
  private DateTime studiedCreationTimestamp;
  private DateTime studiedModificationTimestamp;
  /// <summary>
  /// ulong, so sizes beyond the int and uint ranges fit.
  /// </summary>
  private ulong studiedFilesize;
  private DateTime modificationDetectedTimestamp;
  /// <summary>
  /// Stored as a byte rather than bool; the class places no limit on its value.
  /// </summary>
  private byte isDeleteCandidate;
  private string actionsSinceModDetected;


  [ Key ]
  public uint m_ID
        { get { return fileID; }
          set { fileID = value; }
        } 

  [ Required, StringLength(255), Index(is_unique=true) ]
  public string m_Name
         { get { return name; }
           set { name = value; }
         } 

  [ NoDefault ]
  public DateTime m_CTime
         { get { return studiedCreationTimestamp; }
           set { studiedCreationTimestamp = value; }
         }

  [ NoDefault ]
  public DateTime m_MTime
         { get { return studiedModificationTimestamp; }
           set { studiedModificationTimestamp = value; }
         }

  [ NoDefault ]
  public ulong m_Size
         { get { return studiedFilesize; }
           set { studiedFilesize = value; }
         }

  [ NoDefault ]
  public DateTime m_ModDetectTime
         { get { return modificationDetectedTimestamp; }
           set { modificationDetectedTimestamp = value; }
         }

  public byte m_DeleteCandidate
         { get { return isDeleteCandidate; }
           set { isDeleteCandidate = value; }
         }

  /// <summary>
  /// Defaults to an empty string and carries a plain index, unlike m_Name whose index is unique.
  /// </summary>
  [ StringLength(255), DefaultValue("") ]
  [ Index ]
  public string m_ActionsSinceModDetected
         { get { return actionsSinceModDetected; }
           set { actionsSinceModDetected = value; }
         }
};


 

/*============================================================================
M_FILEPREVIEW.CS
==============================================================================*/

[Table("TFilePreview")]
public class Ctw_FilePreview
{
  /// <summary>
  /// uint to match Ctw_File.m_ID, the column its foreign key points to.
  /// </summary>
  private uint   fileID;
  private int   page;
  private DateTime previewTime;
  private string mimeType;
  private Nullable<int> pixelX;
  private Nullable<int> pixelY;
  /// <summary>
  /// Required image bytes, stored alongside m_MimeType (default text/plain) and the optional pixel
  /// X and Y values.
  /// </summary>
  private byte [ ] image;

  /// <summary>
  /// Foreign key C1 to TFile with k_cascade for both constraint arguments, and first part of the
  /// key of file then page, so each file has at most one preview row per page number.
  /// </summary>
  [ ForeignKey ( "C1", 
                Fk_constraint.k_cascade, 
                Fk_constraint.k_cascade,
                 table = "TFile", 
                 column = "ID")]
  [ Key(Order = 1) ]
  [ NoDefault]
  public uint m_FileID
         { get { return this.fileID; }
           set { this.fileID = value; }
         }

  [ Key(Order = 2) ]
  public int m_Page
         { get { return this.page; }
           set { this.page = value; }
         }

  [ NoDefault ]
  public DateTime m_PreviewTime
         { get { return this.previewTime; }
           set { this.previewTime = value; }
         }

  [ DefaultValue("text/plain") ]
  [ Required, StringLength(255) ]
  public string m_MimeType
         { get { return this.mimeType; }
           set { this.mimeType = value; }
         }

  public Nullable<int> m_PixelX
         { get { return this.pixelX; }
           set { this.pixelX = value; }
         }

  public Nullable<int> m_PixelY
         { get { return this.pixelY; }
           set { this.pixelY = value; }
         }

  [ Required ]
  public byte [ ] m_Image 
         { get { return this.image; } 
           set { this.image = value; }
         }
};



/*============================================================================
M_FILEATTRIBTYPE.CS
==============================================================================*/
[Table("TFileAttribType")]
public class Ctw_FileAttribType
{
  /// <summary>
  /// Private backing field despite its m_ prefix; it is reached only through m_ID, the property
  /// that carries the Key attribute.
  /// </summary>
  int m_TypeID;
  string internalName;
  /// <summary>
  /// Backing field for m_ModifyTime, whose column default is CURRENT_TIMESTAMP.
  /// </summary>
  DateTime m_ModificationTime;


  [ Key ]
  public int m_ID
        { get { return m_TypeID; }
          set { m_TypeID = value; }
        } 

  [ Required, StringLength(255), Index(is_unique=true) ]
  public string m_InternalName
         { get { return this.internalName; }
           set { this.internalName = value; }
         }

  [ DefaultValue("CURRENT_TIMESTAMP") ]
  public DateTime m_ModifyTime
         { get { return this.m_ModificationTime; }
           set { this.m_ModificationTime = value; }
         }

};

}
