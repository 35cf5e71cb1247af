using System;
using Dorvotro.DB_interface;

namespace Dorvotro.ColorTunerWeb
{
   /// <summary>
   /// A path from node to node
   /// </summary>
   [Table ("TWorkflowPath")]
   public class Ctw_WorkflowPath
   {
      //
      //  Members
      //

      private Int32 _workflowNodeID;
      /// <summary>
      /// Second part of the three-column key; it has no foreign key, so deleting a successor node
      /// does not cascade to this path.
      /// </summary>
      private Int32 _nextWorkflowNodeID;
      /// <summary>
      /// Third key part, so two nodes may be joined by several paths as long as each has a
      /// different usage name.
      /// </summary>
      private String _pathUsage;
      private DateTime _modifyTime;
      private Int32? _modifyUserID;
      /// <summary>
      /// The Timestamp attribute sits above the doc comment of this property; it still applies to
      /// the property, but moving it below the comment would attach the comment to the attribute
      /// list instead.
      /// </summary>
      private DateTime _createTime;
      private Int32? _createUserID;
      private String _description;
      /// <summary>
      /// Nullable and limited to 255 characters; it is stored here as text and is not checked as a
      /// regular expression.
      /// </summary>
      private String _fileNameRegex;
      /// <summary>
      /// Unlike the path's own node IDs, the load balance and link node IDs are nullable and have
      /// no foreign key, so they may point at nodes that no longer exist.
      /// </summary>
      private Int32? _loadWorkflowNodeID;
      private String _loadBalanceFolder;
      private String _fileOutputFolder;
      /// <summary>
      /// Required, and meant to hold only a file name with extension and no folder part; the output
      /// folder is kept apart.
      /// </summary>
      private String _fileOutputName;
      private Int32? _linkWorkflowNodeID;
      private String _linkOutputFolder;
      /// <summary>
      /// Path options are stored as an enum value; changing the enum numbers changes the meaning of
      /// rows already stored.
      /// </summary>
      private Db_workflow_path_options _options;

      //
      //  Properties
      //

      /// <summary>
      /// erste knote
      /// </summary>
      [ForeignKey ("TWorkflowNode2", Fk_constraint.k_cascade, Fk_constraint.k_cascade, table="TWorkflowNode", column="ID" )]
      [Key (Order = 1)]
      [NoDefault]
      public Int32 m_WorkflowNodeID
      {
         get { return _workflowNodeID; }
         set { _workflowNodeID = value; }
      }

      /// <summary>
      /// nachfolge knote
      /// </summary>
      [Key (Order = 2)]
      [NoDefault]
      public Int32 m_NextWorkflowNodeID
      {
         get { return _nextWorkflowNodeID; }
         set { _nextWorkflowNodeID = value; }
      }

      /// <summary>
      /// pfad verwendung, Name des paths
      /// </summary>
      [Required]
      [Key (Order = 3)]
      [StringLength (255)]
      public String m_PathUsage
      {
         get { return _pathUsage; }
         set { _pathUsage = value; }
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
      /// Creation of this path
      /// </summary>
      public DateTime m_CreateTime
      {
         get { return _createTime; }
         set { _createTime = value; }
      }

      /// <summary>
      /// Who created this path
      /// </summary>
      public Int32? m_CreateUserID
      {
         get { return _createUserID; }
         set { _createUserID = value; }
      }

      /// <summary>
      /// Description of this path
      /// </summary>
      [Required]
      [StringLength (255)]
      public String m_Description
      {
         get { return _description; }
         set { _description = value; }
      }

      /// <summary>
      /// select this path for a job
      /// </summary>
      [StringLength (255)]
      public String m_FileNameRegex
      {
         get { return _fileNameRegex; }
         set { _fileNameRegex = value; }
      }

      /// <summary>
      /// where jobs get loadbalanced on site of this next node
      /// </summary>
      public Int32? m_LoadWorkflowNodeID
      {
         get { return _loadWorkflowNodeID; }
         set { _loadWorkflowNodeID = value; }
      }

      /// <summary>
      /// folder wher the direct folowing node will get its files named
      /// </summary>
      [StringLength (255)]
      public String m_LoadBalanceFolder
      {
         get { return _loadBalanceFolder; }
         set { _loadBalanceFolder = value; }
      }

      /// <summary>
      /// always get this file to that folder for the next workflow node
      /// </summary>
      [StringLength (255)]
      public String m_FileOutputFolder
      {
         get { return _fileOutputFolder; }
         set { _fileOutputFolder = value; }
      }

      /// <summary>
      /// new file name, without path, just filename+extension
      /// </summary>
      [Required]
      [StringLength (255)]
      public String m_FileOutputName
      {
         get { return _fileOutputName; }
         set { _fileOutputName = value; }
      }

      /// <summary>
      /// where jobs get hardlynked on site of this next node
      /// </summary>
      public Int32? m_LinkWorkflowNodeID
      {
         get { return _linkWorkflowNodeID; }
         set { _linkWorkflowNodeID = value; }
      }

      /// <summary>
      /// make hardlynked files for that folder for the next workflow node
      /// </summary>
      [StringLength (255)]
      public String m_LinkOutputFolder
      {
         get { return _linkOutputFolder; }
         set { _linkOutputFolder = value; }
      }

      /// <summary>
      /// Path Options
      /// </summary>
      public Db_workflow_path_options m_Options
      {
         get { return _options; }
         set { _options = value; }
      }

   }
}
