using System;
using Dorvotro.DB_interface;

namespace Dorvotro.ColorTunerWeb
{
   /// <summary>
   /// Structure for a LactBoard Application Job Status Command.
   /// </summary>
   [Table ("TJobStatusCmd")]
   public class Ctw_JobStatusCmd
   {
      //
      //  Members
      //

      private Int32? _workflowNodeID;
      /// <summary>
      /// Part of the unique "StatusProgram" index together with the workflow node ID and the
      /// program step, so one node cannot hold two commands with the same name and step.
      /// </summary>
      private String _programName;
      /// <summary>
      /// Third column of the unique "StatusProgram" index; the steps of one program are told apart
      /// only by this number.
      /// </summary>
      private Int32 _programStep;
      private String _comment;
      /// <summary>
      /// The database fills in the current timestamp when the insert gives no value.
      /// </summary>
      private DateTime _modifyTime;
      /// <summary>
      /// Nullable, so a row can be saved without a known editing user.
      /// </summary>
      private Int32? _modifyUserID;
      /// <summary>
      /// Operation and options are stored as enum values; renumbering either enum changes the
      /// meaning of rows already stored.
      /// </summary>
      private Db_job_status_operation _operation;
      private Db_job_status_options _options;
      /// <summary>
      /// Nullable; both object kinds are stored as plain integers, so no enum or foreign key checks
      /// their values here.
      /// </summary>
      private Int32? _triggerOnObjectKind;
      private Int32? _applyToObjectKind;
      private String _name;
      /// <summary>
      /// Marked Text rather than StringLength, so the value has no 255 character limit, unlike the
      /// name.
      /// </summary>
      private String _value;
      private String _message;
      /// <summary>
      /// Required and stored as Text, so a command with no extra SQL must carry a non-null string.
      /// </summary>
      private String _extraSQL;

      //
      //  Properties
      //

      /// <summary>
      /// Workflow Node ID
      /// </summary>
      [ForeignKey ("TWorkflowNode1", Fk_constraint.k_cascade, Fk_constraint.k_cascade, table="TWorkflowNode", column="ID" )]
      [DB_interface.Index ("StatusProgram", 1, is_unique = true)]
      public Int32? m_WorkflowNodeID
      {
         get { return _workflowNodeID; }
         set { _workflowNodeID = value; }
      }

      /// <summary>
      /// State programm name
      /// </summary>
      [StringLength (255)]
      [Required]
      [DB_interface.Index ("StatusProgram", 2)]
      public String m_ProgramName
      {
         get { return _programName; }
         set { _programName = value; }
      }

      /// <summary>
      /// state program step
      /// </summary>
      [DB_interface.Index ("StatusProgram", 3)]
      public Int32 m_ProgramStep
      {
         get { return _programStep; }
         set { _programStep = value; }
      }

      /// <summary>
      /// Comment about this command
      /// </summary>
      [Required]
      [StringLength (255)]
      public String m_Comment
      {
         get { return _comment; }
         set { _comment = value; }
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

      /// <summary>
      /// Operation kind
      /// </summary>
      public Db_job_status_operation m_Operation
      {
         get { return _operation; }
         set { _operation = value; }
      }

      /// <summary>
      /// Operation options
      /// </summary>
      public Db_job_status_options m_Options
      {
         get { return _options; }
         set { _options = value; }
      }

      /// <summary>
      /// On what kind of object should this rule towork on
      /// </summary>
      public Int32? m_TriggerOnObjectKind
      {
         get { return _triggerOnObjectKind; }
         set { _triggerOnObjectKind = value; }
      }

      /// <summary>
      /// On what kind of object should this rule towork on
      /// </summary>
      public Int32? m_ApplyToObjectKind
      {
         get { return _applyToObjectKind; }
         set { _applyToObjectKind = value; }
      }

      /// <summary>
      /// Name of the Optin/etc
      /// </summary>
      [StringLength (255)]
      public String m_Name
      {
         get { return _name; }
         set { _name = value; }
      }

      /// <summary>
      /// Value of the Option/etc
      /// </summary>
      [Required]
      [Text]
      public String m_Value
      {
         get { return _value; }
         set { _value = value; }
      }

      /// <summary>
      /// Diagnose message if it exists
      /// </summary>
      [StringLength (255)]
      public String m_Message
      {
         get { return _message; }
         set { _message = value; }
      }

      /// <summary>
      /// Extra SQL to earn bonus Points :-D
      /// </summary>
      [Required]
      [Text]
      public String m_ExtraSQL
      {
         get { return _extraSQL; }
         set { _extraSQL = value; }
      }
   }
}
