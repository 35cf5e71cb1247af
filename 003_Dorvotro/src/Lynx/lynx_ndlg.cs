/*
 * Maps printer-related database tables onto plain C# classes. Attributes on the classes and
 * properties declare each table's name, key, column lengths, required flags, defaults, indexes and
 * foreign keys, and every property just stores and returns its private backing field.
 * NDLG_KnownPrinterType rows describe printer types by manufacturer and model. NDLG_KnownPrinter
 * rows point at a type through m_PrinterTypeID, and a type can in turn point back at one dedicated
 * printer. The five set classes have no key property; each pairs a dealer, user group or user with
 * a known printer or a print object realm, and each pair is declared unique through a two-column
 * index.
 */
using System;

using Dorvotro.DB_interface;

namespace Lynx
{
	/// <summary>
	/// Database description for known printer types
	/// </summary>
	[Table("TKnownPrinterType")]
	public class NDLG_KnownPrinterType
	{
		/// <summary>
		/// Backing fields for the mapped properties; the nullable ints match columns that may hold
		/// no reference, such as the user links and the dedicated printer link.
		/// </summary>
		private int __id;
		private string __name, __comment, __ruleParameter;
		private DateTime __modifyTime, __createTime;
		private int? __modifyUserID, __createUserID;
		private bool __isGlobal;
		private int? __dedicatedPrinterID;
		private string __manufacturer, __model, __dfeType;
		private Db_preferred_profiler? __preferredProfiler;
		
		/// <summary>
		/// Primary key; the setter accepts any value and does no checking, so whatever writes the
		/// row decides the ID.
		/// </summary>
		[Key] public int m_ID
		{
			get {return this.__id;}
			set
			{
				this.__id = value;
			}
		}
		/// <summary>
		/// m_Name and m_IsGlobal (position 2) form the unique index "Name". For example, a global
		/// "Laser" type and a non-global "Laser" type can coexist, but a second global "Laser"
		/// cannot.
		/// </summary>
		[StringLength(255)]
		[Required]
		[Index("Name",1,is_unique=true)]
		public string m_Name
		{
			get {return this.__name;}
			set
			{
				this.__name = value;
			}
		}
		[StringLength(255)]
		[Required]
		public string m_Comment
		{
			get {return this.__comment;}
			set
			{
				this.__comment = value;
			}
		}
		/// <summary>
		/// The declared default is the string "1"; unlike the printer and set tables, the type
		/// table also marks this rule parameter as required.
		/// </summary>
		[StringLength(255)]
		[Required]
		[DefaultValue("1")]
		public string m_RuleParameter
		{
			get {return this.__ruleParameter;}
			set
			{
				this.__ruleParameter = value;
			}
		}
		/// <summary>
		/// Modify time is declared with a CURRENT_TIMESTAMP default, while the create time below
		/// carries [Timestamp] instead; neither setter updates anything beyond its own field.
		/// </summary>
		[DefaultValue("CURRENT_TIMESTAMP")]
		public DateTime m_ModifyTime
		{
			get {return this.__modifyTime;}
			set
			{
				this.__modifyTime = value;
			}
		}
		/// <summary>
		/// Both user IDs are nullable references to TUser.ID, so a row can exist without a recorded
		/// editor or creator.
		/// </summary>
		[ForeignKey(table="TUser", column="ID")]
		public int? m_ModifyUserID
		{
			get {return this.__modifyUserID;}
			set
			{
				this.__modifyUserID = value;
			}
		}
		[Timestamp]
		public DateTime m_CreateTime
		{
			get {return this.__createTime;}
			set
			{
				this.__createTime = value;
			}
		}
		[ForeignKey(table="TUser", column="ID")]
		public int? m_CreateUserID
		{
			get {return this.__createUserID;}
			set
			{
				this.__createUserID = value;
			}
		}
		[BoolIsEnum]
		[Index("Name",2)]
		public bool m_IsGlobal
		{
			get {return this.__isGlobal;}
			set
			{
				this.__isGlobal = value;
			}
		}
		/// <summary>
		/// Links the type to a row of TknownPrinter by ID, with cascade declared for both update
		/// and delete. The unique index lets at most one type claim any given non-null printer ID.
		/// </summary>
		[ForeignKey("TDedicatedPrinterType", Fk_constraint.k_nothing, Fk_constraint.k_nothing,
					table="TknownPrinter", column="ID",
					on_update=Fk_constraint.k_cascade, on_delete=Fk_constraint.k_cascade)]
		[Index(is_unique=true)]
		public int? m_DedicatedPrinterID
		{
			get {return this.__dedicatedPrinterID;}
			set
			{
				this.__dedicatedPrinterID = value;
			}
		}
		/// <summary>
		/// Must match a TKnownManufacturer.Name: renaming a manufacturer cascades here, while
		/// deleting one that a type still uses is restricted. It leads the non-unique
		/// "Manufacturer" index, with m_Model second, so lookups by manufacturer alone or by
		/// manufacturer plus model are covered.
		/// </summary>
		[ForeignKey("TPrinterManufacturer1", Fk_constraint.k_nothing, Fk_constraint.k_nothing,
					table="TKnownManufacturer", column="Name",
					on_update=Fk_constraint.k_cascade, on_delete=Fk_constraint.k_restrict)]
		[Index("Manufacturer",1)]
		[Required]
		[StringLength(100)]
		public string m_Manufacturer
		{
			get {return this.__manufacturer;}
			set
			{
				this.__manufacturer = value;
			}
		}
		[Required]
		[StringLength(200)]
		[Index("Manufacturer",2)]
		public string m_Model
		{
			get {return this.__model;}
			set
			{
				this.__model = value;
			}
		}
		[Required]
		[StringLength(255)]
		public string m_DFEType
		{
			get {return this.__dfeType;}
			set
			{
				this.__dfeType = value;
			}
		}
		/// <summary>
		/// Nullable enum; null leaves the type without a preferred profiler.
		/// </summary>
		public Db_preferred_profiler? m_PreferredProfiler
		{
			get {return this.__preferredProfiler;}
			set
			{
				this.__preferredProfiler = value;
			}
		}
	}

	/// <summary>
	/// Database description for known printers
	/// </summary>
	[Table("TKnownPrinter")]
	public class NDLG_KnownPrinter
	{
		private int __id;
		private Db_name_or_rule __kind;
		private string __name, __comment, __ruleParameter;
		private DateTime __modifyTime, __createTime;
		private int? __modifyUserID, __createUserID;
		private bool __isGlobal;
		private int? __dealerID, __userGroupID, __userID;
		private string __branchName, __serialNumber;
		private int? __printerTypeID;
		private uint __flags;
		
		[Key] public int m_ID
		{
			get {return this.__id;}
			set
			{
				this.__id = value;
			}
		}
		/// <summary>
		/// m_Kind is the second column of every name index, so printer names are scoped by kind
		/// within each owner scope.
		/// </summary>
		[Index("PrNameGrp",2)]
		[Index("PrNameUsr",2)]
		[Index("PrNameDlr",2)]
		[Index("PrNameGbl",2)]
		[Index("Name",2)]
		public Db_name_or_rule m_Kind
		{
			get {return this.__kind;}
			set
			{
				this.__kind = value;
			}
		}
		/// <summary>
		/// m_Name closes four unique indexes: PrNameGbl (IsGlobal, Kind, Name), PrNameDlr
		/// (DealerID, Kind, Name), PrNameUsr (UserID, Kind, Name) and PrNameGrp (UserGroupID, Kind,
		/// BranchName, Name). For example, dealer 7 can hold one printer named "Front" of a given
		/// kind, while user group 3 can reuse "Front" once per branch. The non-unique "Name" index
		/// starts with the name so rows can be searched across scopes.
		/// </summary>
		[StringLength(120)]
		[Required]
		[Index("PrNameGrp",4)]
		[Index("PrNameUsr",3)]
		[Index("PrNameDlr",3)]
		[Index("PrNameGbl",3)]
		[Index("Name",1)]
		public string m_Name
		{
			get {return this.__name;}
			set
			{
				this.__name = value;
			}
		}
		[StringLength(255)]
		[Required]
		public string m_Comment
		{
			get {return this.__comment;}
			set
			{
				this.__comment = value;
			}
		}
		/// <summary>
		/// Unlike in NDLG_KnownPrinterType, this rule parameter is neither required nor given a
		/// default.
		/// </summary>
		[StringLength(255)]
		public string m_RuleParameter
		{
			get {return this.__ruleParameter;}
			set
			{
				this.__ruleParameter = value;
			}
		}
		[DefaultValue("CURRENT_TIMESTAMP")]
		public DateTime m_ModifyTime
		{
			get {return this.__modifyTime;}
			set
			{
				this.__modifyTime = value;
			}
		}
		[ForeignKey(table="TUser", column="ID")]
		public int? m_ModifyUserID
		{
			get {return this.__modifyUserID;}
			set
			{
				this.__modifyUserID = value;
			}
		}
		[Timestamp]
		public DateTime m_CreateTime
		{
			get {return this.__createTime;}
			set
			{
				this.__createTime = value;
			}
		}
		[ForeignKey(table="TUser", column="ID")]
		public int? m_CreateUserID
		{
			get {return this.__createUserID;}
			set
			{
				this.__createUserID = value;
			}
		}
		[BoolIsEnum]
		[Index("PrNameGbl",1,is_unique=true)]
		public bool m_IsGlobal
		{
			get {return this.__isGlobal;}
			set
			{
				this.__isGlobal = value;
			}
		}
		/// <summary>
		/// m_DealerID and m_UserGroupID reference TDealer and TUserGroup with k_cascade for both
		/// constraint arguments; m_UserID below has a unique index but no foreign key declaration.
		/// </summary>
		[ForeignKey("TCPPrinterDealer1", Fk_constraint.k_cascade, Fk_constraint.k_cascade,
					table="TDealer", column="ID")]
		[Index("PrNameDlr",1,is_unique=true)]
		public int? m_DealerID
		{
			get {return this.__dealerID;}
			set
			{
				this.__dealerID = value;
			}
		}
		[ForeignKey("TCPPrinterUserGroup1", Fk_constraint.k_cascade, Fk_constraint.k_cascade,
					table="TUserGroup", column="ID")]
		[Index("PrNameGrp",1,is_unique=true)]
		public int? m_UserGroupID
		{
			get {return this.__userGroupID;}
			set
			{
				this.__userGroupID = value;
			}
		}
		[Index("PrNameUsr",1,is_unique=true)]
		public int? m_UserID
		{
			get {return this.__userID;}
			set
			{
				this.__userID = value;
			}
		}
		/// <summary>
		/// Required for every printer, although only PrNameGrp includes it; there the branch splits
		/// a group's names, so the same name can repeat across branches of one group.
		/// </summary>
		[StringLength(255)]
		[Required]
		[Index("PrNameGrp",3)]
		public string m_BranchName
		{
			get {return this.__branchName;}
			set
			{
				this.__branchName = value;
			}
		}
		/// <summary>
		/// Serial numbers are unique per printer type through PrSerNum (PrinterTypeID first, serial
		/// second), so the same serial can recur under a different type.
		/// </summary>
		[StringLength(255)]
		[Index("PrSerNum",2,is_unique=true)]
		public string m_SerialNumber
		{
			get {return this.__serialNumber;}
			set
			{
				this.__serialNumber = value;
			}
		}
		/// <summary>
		/// Points at TKnownPrinterType.ID, the reverse direction of the type's
		/// m_DedicatedPrinterID, so the two tables reference each other.
		/// </summary>
		[ForeignKey("TPrinterType1", Fk_constraint.k_cascade, Fk_constraint.k_restrict,
					table="TKnownPrinterType", column="ID")]
		[Index("PrSerNum",1,is_unique=true)]
		public int? m_PrinterTypeID
		{
			get {return this.__printerTypeID;}
			set
			{
				this.__printerTypeID = value;
			}
		}
		/// <summary>
		/// Plain unsigned integer column with no index, default or constraint declared.
		/// </summary>
		public uint m_Flags
		{
			get {return this.__flags;}
			set
			{
				this.__flags = value;
			}
		}
	}

	/// <summary>
	/// Database description for dealter printer set
	/// </summary>
	[Table("TDealerPrinterSet")]
	public class NDLG_DealerPrinterSet
	{
		private int __dealID, __printerID;
		private string __ruleParameter;
		private DateTime __modifyTime;
		private int? __modifyUserID;
		
		/// <summary>
		/// Both IDs are non-nullable ints declared without a default, so a row needs both set. The
		/// unique "DealerID" index (dealer first, printer second) admits each dealer–printer pair
		/// once.
		/// </summary>
		[NoDefault]
		[Index("DealerID",1,is_unique=true)]
		[ForeignKey("TKnownPrinterDealer2", Fk_constraint.k_cascade, Fk_constraint.k_cascade,
					table="TDealer", column="ID")]
		public int m_DealerID
		{
			get {return this.__dealID;}
			set
			{
				this.__dealID = value;
			}
		}
		/// <summary>
		/// Cascade is declared for both constraint arguments toward TKnownPrinter.ID, matching the
		/// dealer side.
		/// </summary>
		[NoDefault]
		[ForeignKey("TKnownPrinter2", Fk_constraint.k_cascade, Fk_constraint.k_cascade,
					table="TKnownPrinter", column="ID")]
		[Index("DealerID",2)]
		public int m_PrinterID
		{
			get {return this.__printerID;}
			set
			{
				this.__printerID = value;
			}
		}
		/// <summary>
		/// Optional rule parameter of up to 255 characters for this pairing, stored separately from
		/// the printer's own m_RuleParameter.
		/// </summary>
		[StringLength(255)]
		public string m_RuleParameter
		{
			get {return this.__ruleParameter;}
			set
			{
				this.__ruleParameter = value;
			}
		}
		[DefaultValue("CURRENT_TIMESTAMP")]
		public DateTime m_ModifyTime
		{
			get {return this.__modifyTime;}
			set
			{
				this.__modifyTime = value;
			}
		}
		[ForeignKey(table="TUser", column="ID")]
		public int? m_ModifyUserID
		{
			get {return this.__modifyUserID;}
			set
			{
				this.__modifyUserID = value;
			}
		}
	}

	/// <summary>
	/// Database description for user group printer set
	/// </summary>
	[Table("TUserGroupPrinterSet")]
	public class NDLG_UserGroupPrinterSet
	{
		private int __userGroupID, __printerID;
		private string __ruleParameter;
		private DateTime __modifyTime;
		private int? __modifyUserID;
		
		/// <summary>
		/// Same layout as the dealer set: the unique "UserGroupID" index over group then printer
		/// admits each group–printer pair once, and both IDs reference their tables with k_cascade.
		/// </summary>
		[NoDefault]
		[Index("UserGroupID",1,is_unique=true)]
		[ForeignKey("TKnownPrinterUserGroup3", Fk_constraint.k_cascade, Fk_constraint.k_cascade,
					table="TUserGroup", column="ID")]
		public int m_UserGroupID
		{
			get {return this.__userGroupID;}
			set
			{
				this.__userGroupID = value;
			}
		}
		[NoDefault]
		[ForeignKey("TKnownPrinter3", Fk_constraint.k_cascade, Fk_constraint.k_cascade,
					table="TKnownPrinter", column="ID")]
		[Index("UserGroupID",2)]
		public int m_PrinterID
		{
			get {return this.__printerID;}
			set
			{
				this.__printerID = value;
			}
		}
		[StringLength(255)]
		public string m_RuleParameter
		{
			get {return this.__ruleParameter;}
			set
			{
				this.__ruleParameter = value;
			}
		}
		[DefaultValue("CURRENT_TIMESTAMP")]
		public DateTime m_ModifyTime
		{
			get {return this.__modifyTime;}
			set
			{
				this.__modifyTime = value;
			}
		}
		[ForeignKey(table="TUser", column="ID")]
		public int? m_ModifyUserID
		{
			get {return this.__modifyUserID;}
			set
			{
				this.__modifyUserID = value;
			}
		}
	}

	/// <summary>
	/// Database description for user printer set
	/// </summary>
	[Table("TUserPrinterSet")]
	public class NDLG_UserPrinterSet
	{
		private int __userID, __printerID;
		private string __ruleParameter;
		private DateTime __modifyTime;
		private int? __modifyUserID;
		
		/// <summary>
		/// References TUser.ID; through the unique "UserID" index, each user–printer pair appears
		/// at most once.
		/// </summary>
		[NoDefault]
		[Index("UserID",1,is_unique=true)]
		[ForeignKey("TKnownPrinterUserGroup4", Fk_constraint.k_cascade, Fk_constraint.k_cascade,
					table="TUser", column="ID")]
		public int m_UserID
		{
			get {return this.__userID;}
			set
			{
				this.__userID = value;
			}
		}
		[NoDefault]
		[ForeignKey("TKnownPrinter4", Fk_constraint.k_cascade, Fk_constraint.k_cascade,
					table="TKnownPrinter", column="ID")]
		[Index("UserID",2)]
		public int m_PrinterID
		{
			get {return this.__printerID;}
			set
			{
				this.__printerID = value;
			}
		}
		[StringLength(255)]
		public string m_RuleParameter
		{
			get {return this.__ruleParameter;}
			set
			{
				this.__ruleParameter = value;
			}
		}
		[DefaultValue("CURRENT_TIMESTAMP")]
		public DateTime m_ModifyTime
		{
			get {return this.__modifyTime;}
			set
			{
				this.__modifyTime = value;
			}
		}
		[ForeignKey(table="TUser", column="ID")]
		public int? m_ModifyUserID
		{
			get {return this.__modifyUserID;}
			set
			{
				this.__modifyUserID = value;
			}
		}
	}

	/// <summary>
	/// Database description for dealter print object set
	/// </summary>
	[Table("TDealerPrintObjectSet")]
	public class NDLG_DealerPrintObjectSet
	{
		private int __dealID, __PORealmID;
		private string __ruleParameter;
		private DateTime __modifyTime;
		private int? __modifyUserID;
		
		/// <summary>
		/// Here the second column is a print object realm in tcpprintobjectrealm rather than a
		/// printer, so a dealer can hold each realm once.
		/// </summary>
		[NoDefault]
		[Index("DealerID",1,is_unique=true)]
		[ForeignKey("TCPPrintObjectRealmDealer2", Fk_constraint.k_cascade, Fk_constraint.k_cascade,
					table="TDealer", column="ID")]
		public int m_DealerID
		{
			get {return this.__dealID;}
			set
			{
				this.__dealID = value;
			}
		}
		[ForeignKey("TCPPrintObjectRealm2", Fk_constraint.k_cascade, Fk_constraint.k_cascade,
					table="tcpprintobjectrealm", column="ID")]
		[NoDefault]
		[Index("DealerID",2)]
		public int m_PORealmID
		{
			get {return this.__PORealmID;}
			set
			{
				this.__PORealmID = value;
			}
		}
		[StringLength(255)]
		public string m_RuleParameter
		{
			get {return this.__ruleParameter;}
			set
			{
				this.__ruleParameter = value;
			}
		}
		[DefaultValue("CURRENT_TIMESTAMP")]
		public DateTime m_ModifyTime
		{
			get {return this.__modifyTime;}
			set
			{
				this.__modifyTime = value;
			}
		}
		[ForeignKey(table="TUser", column="ID")]
		public int? m_ModifyUserID
		{
			get {return this.__modifyUserID;}
			set
			{
				this.__modifyUserID = value;
			}
		}
	}

	/// <summary>
	/// Database description for user group print object set
	/// </summary>
	[Table("TUserGroupPrintObjectSet")]
	public class NDLG_UserGroupPrintObjectSet
	{
		private int __userGroupID, __PORealmID;
		private string __ruleParameter;
		private DateTime __modifyTime;
		private int? __modifyUserID;
		
		/// <summary>
		/// Carries the unique index with m_PORealmID second but has no foreign key declaration,
		/// unlike m_PORealmID, which references tcpprintobjectrealm.ID with cascade.
		/// </summary>
		[NoDefault]
		[Index("UserGroupID",1,is_unique=true)]
		public int m_UserGroupID
		{
			get {return this.__userGroupID;}
			set
			{
				this.__userGroupID = value;
			}
		}
		[ForeignKey("TCPPrintObjectRealm3", Fk_constraint.k_cascade, Fk_constraint.k_cascade,
					table="tcpprintobjectrealm", column="ID")]
		[NoDefault]
		[Index("UserGroupID",2)]
		public int m_PORealmID
		{
			get {return this.__PORealmID;}
			set
			{
				this.__PORealmID = value;
			}
		}
		[StringLength(255)]
		public string m_RuleParameter
		{
			get {return this.__ruleParameter;}
			set
			{
				this.__ruleParameter = value;
			}
		}
		[DefaultValue("CURRENT_TIMESTAMP")]
		public DateTime m_ModifyTime
		{
			get {return this.__modifyTime;}
			set
			{
				this.__modifyTime = value;
			}
		}
		[ForeignKey(table="TUser", column="ID")]
		public int? m_ModifyUserID
		{
			get {return this.__modifyUserID;}
			set
			{
				this.__modifyUserID = value;
			}
		}
	}
}
