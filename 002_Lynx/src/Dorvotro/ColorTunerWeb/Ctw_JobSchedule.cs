using System;
using Dorvotro.DB_interface;

namespace Dorvotro.ColorTunerWeb
{
   /// <summary>
   /// structure to describe an individual rip job
   /// </summary>
   [Table ("TJobSchedule")]
   public class Ctw_JobSchedule
   {
      //
      //  Members
      //

      private Int32 _jobID;
      /// <summary>
      /// Second key part after the job ID; it also has its own index so schedules can be found by
      /// node without the job.
      /// </summary>
      private Int32 _workflowNodeID;
      private DateTime _modifyTime;
      private Int32? _modifyUserID;
      /// <summary>
      /// The Timestamp attribute is placed above the doc comment of this property but still applies
      /// to it.
      /// </summary>
      private DateTime _createTime;
      private Int32? _createUserID;
      /// <summary>
      /// Required Text, so a schedule must carry a non-null comment of any length.
      /// </summary>
      private String _comment;

      //
      //  Properties
      //

      /// <summary>
      /// the ID for the job
      /// </summary>
      [Key (Order = 1)]
      public Int32 m_JobID
      {
         get { return _jobID; }
         set { _jobID = value; }
      }

      /// <summary>
      /// the ID for the workflow node
      /// </summary>
      [Key (Order = 2)]
      [Index]
      public Int32 m_WorkflowNodeID
      {
         get { return _workflowNodeID; }
         set { _workflowNodeID = value; }
      }

      /// <summary>
      /// Time of last modification
      /// </summary>
      [DefaultValue ("CURRENT_TIMESTAMP")]
      public DateTime m_ModifyTime
      {
         get { return _modifyTime; }
         set { _modifyTime = value; }
      }

      /// <summary>
      /// who changed it last time
      /// </summary>
      public Int32? m_ModifyUserID
      {
         get { return _modifyUserID; }
         set { _modifyUserID = value; }
      }

      [Timestamp]
      /// <summary>
      /// When this was scheduled
      /// </summary>
      public DateTime m_CreateTime
      {
         get { return _createTime; }
         set { _createTime = value; }
      }

      /// <summary>
      /// Creator of this schedule
      /// </summary>
      public Int32? m_CreateUserID
      {
         get { return _createUserID; }
         set { _createUserID = value; }
      }

      /// <summary>
      /// comment
      /// </summary>
      [Required]
      [Text]
      public String m_Comment
      {
         get { return _comment; }
         set { _comment = value; }
      }

   }
}
