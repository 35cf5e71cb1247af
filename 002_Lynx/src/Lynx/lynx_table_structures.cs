/*
 * Declares three classes that describe database tables through attributes from the DB_interface
 * namespace: a log of user and group operations, the user groups themselves, and the rows linking
 * users to groups. Each class pairs a private field with a public m_ property whose getter and
 * setter only read and write that field, so every table, key, index, length and default rule is
 * held in the attributes, not in code. All three share the column pattern m_ModifyTime with a
 * CURRENT_TIMESTAMP default and a nullable m_ModifyUserID pointing at TUser.ID.
 */
using Dorvotro.DB_interface;
using System;

namespace Lynx
{
	/// <summary>
	/// The acting user, group and dealer appear twice, as nullable foreign key ids and as text
	/// columns for login name, company and department; the ids may be null while those text columns
	/// are marked Required.
	/// </summary>
	[Table("TUserAndGroupLog")]
	public class NDLG_UserAndGroupLog {
		private int id;
		private DateTime modifyTime;
		private int? modifyUserId;
		private DateTime createTime;
		private int? createUserId;
		private string createUserLoginName;
		private string modifyUserLoginName;
		private int? opUserId;
		private int? opUserGroupId;
		private int? opDealerId;
		private string opUserLoginName;
		private string opUserCompany;
		private string opUserGroupCompany;
		private string opUserGroupDepartment;
		private string opDealerCompany;
		private string opDealerDepartment;
		/// <summary>
		/// The only enum-typed column in the log, and it has no attributes, so no length, default
		/// or Required flag is declared for it.
		/// </summary>
		private Db_user_log_operation? operation;
		private string opDetail1;
		private string opDetail2;
		private string opDetail3;
		private string clientHostIp;
		private string clientHostName;

		[Key]
		public int m_ID
		{
			get { return id; }
			set { id = value; }
		}

		/// <summary>
		/// The default is passed as the SQL expression text CURRENT_TIMESTAMP, not as a DateTime
		/// constant.
		/// </summary>
		[DefaultValue("CURRENT_TIMESTAMP")]
		public DateTime m_ModifyTime
		{
			get { return modifyTime; }
			set { modifyTime = value; }
		}

		[ForeignKey(table = "TUser", column = "ID")]
		public int? m_ModifyUserID
		{
			get { return modifyUserId; }
			set { modifyUserId = value; }
		}

		/// <summary>
		/// CreateTime is both indexed and marked Timestamp, unlike ModifyTime, which only has the
		/// CURRENT_TIMESTAMP default; m_CreateUserID below is indexed as well.
		/// </summary>
		[Index]
		[Timestamp]
		public DateTime m_CreateTime
		{
			get { return createTime; }
			set { createTime = value; }
		}

		[ForeignKey(table = "TUser", column = "ID")]
		[Index]
		public int? m_CreateUserID
		{
			get { return createUserId; }
			set { createUserId = value; }
		}

		/// <summary>
		/// Login names are marked Required together with NoDefault, so the schema declares no
		/// fallback value and each insert is expected to set them; 255 is the declared character
		/// limit.
		/// </summary>
		[StringLength(255)]
		[Required]
		[NoDefault]
		public string m_CreateUserLoginName
		{
			get { return createUserLoginName; }
			set { createUserLoginName = value; }
		}

		[NoDefault]
		[StringLength(255)]
		[Required]
		public string m_ModifyUserLoginName
		{
			get { return modifyUserLoginName; }
			set { modifyUserLoginName = value; }
		}

		/// <summary>
		/// Each of the three op ids gets its own index and points at a different table: TUser,
		/// TUserGroup and TDealer.
		/// </summary>
		[Index]
		[ForeignKey(table = "TUser", column = "ID")]
		public int? m_OpUserId
		{
			get { return opUserId; }
			set { opUserId = value; }
		}

		[Index]
		[ForeignKey(table = "TUserGroup", column = "ID")]
		public int? m_OpUserGroupID
		{
			get { return opUserGroupId; }
			set { opUserGroupId = value; }
		}

		[Index]
		[ForeignKey(table = "TDealer", column = "ID")]
		public int? m_OpDealerID
		{
			get { return opDealerId; }
			set { opDealerId = value; }
		}

		[StringLength(255)]
		[Required]
		[NoDefault]
		public string m_OpUserLoginName
		{
			get { return opUserLoginName; }
			set { opUserLoginName = value; }
		}

		[StringLength(255)]
		[Required]
		[NoDefault]
		public string m_OpUserCompany
		{
			get { return opUserCompany; }
			set { opUserCompany = value; }
		}

		[NoDefault]
		[Required]
		[StringLength(255)]
		public string m_OpUserGroupCompany
		{
			get { return opUserGroupCompany; }
			set { opUserGroupCompany = value; }
		}

		[Required]
		[NoDefault]
		[StringLength(255)]
		public string m_OpUserGroupDepartment
		{
			get { return opUserGroupDepartment; }
			set { opUserGroupDepartment = value; }
		}

		[Required]
		[NoDefault]
		[StringLength(255)]
		public string m_OpDealerCompany
		{
			get { return opDealerCompany; }
			set { opDealerCompany = value; }
		}

		[Required]
		[StringLength(255)]
		[NoDefault]
		public string m_OpDealerDepartment
		{
			get { return opDealerDepartment; }
			set { opDealerDepartment = value; }
		}

		public Db_user_log_operation? m_Operation
		{
			get { return operation; }
			set { operation = value; }
		}

		/// <summary>
		/// The three detail columns use Text instead of StringLength, so unlike the other log
		/// strings they carry no 255 limit.
		/// </summary>
		[Required]
		[Text]
		public string m_OpDetail1
		{
			get { return opDetail1; }
			set { opDetail1 = value; }
		}

		[Required]
		[Text]
		public string m_OpDetail2
		{
			get { return opDetail2; }
			set { opDetail2 = value; }
		}

		[Required]
		[Text]
		public string m_OpDetail3
		{
			get { return opDetail3; }
			set { opDetail3 = value; }
		}

		/// <summary>
		/// The two client host columns are the only strings in the log without Required.
		/// </summary>
		[StringLength(255)]
		public string m_ClientHostIP
		{
			get { return clientHostIp; }
			set { clientHostIp = value; }
		}

		[StringLength(255)]
		public string m_ClientHostName
		{
			get { return clientHostName; }
			set { clientHostName = value; }
		}
	}

	/// <summary>
	/// Rows of TUserGroup: an id, a validity flag, license and dealer links, and company, contact
	/// and address text, most of it Required with an explicit length.
	/// </summary>
	[Table("TUserGroup")]
	public class NDLG_UserGroup {
		private int id;
		private string internalName;
		private bool isValid;
		private DateTime modifyTime;
		private int? modifyUserId;
		private DateTime createTime;
		private int? createUserId;
		private int? licensePoolId;
		private sbyte licenseIsSuspended;
		private int? customersOfDealerId;
		private string identCode;
		private string companyName;
		private string department;
		private string companyName2;
		private string salutation;
		private string firstName;
		private string lastName;
		private string country;
		private string state;
		private string postalCode;
		private string town;
		private string street;
		private string addressSupplement;
		private string eMail;
		private string fonNumber;
		private string faxNumber;
		private string mobileNumber;
		private string description;
		private string prefLanguage;
		private string deviceTypeNames;
		private string deviceSerialNumbers;
		private string evaluationToolUrl;
		private string postLoginMessage;
		private string mpLicenseId;
		private string erpCode;
		private string xmlParameters;

		[Key]
		public int m_ID
		{
			get { return id; }
			set { id = value; }
		}

		/// <summary>
		/// InternalName carries a unique index but, unlike most strings in this class, is not
		/// Required.
		/// </summary>
		[StringLength(255)]
		[Index(is_unique = true)]
		public string m_InternalName
		{
			get { return internalName; }
			set { internalName = value; }
		}

		/// <summary>
		/// IsValid is position 5 of the composite index named CompanyName, whose columns in order
		/// are CompanyName (1), Department (2), Country (3), Town (4) and IsValid (5); changing any
		/// of these position numbers reorders that index.
		/// </summary>
		[DefaultValue(true)]
		[BoolIsEnum]
		[Index("CompanyName", 5)]
		public bool m_IsValid
		{
			get { return isValid; }
			set { isValid = value; }
		}

		[DefaultValue("CURRENT_TIMESTAMP")]
		public DateTime m_ModifyTime
		{
			get { return modifyTime; }
			set { modifyTime = value; }
		}

		[ForeignKey(table = "TUser", column = "ID")]
		public int? m_ModifyUserID
		{
			get { return modifyUserId; }
			set { modifyUserId = value; }
		}

		[Timestamp]
		public DateTime m_CreateTime
		{
			get { return createTime; }
			set { createTime = value; }
		}

		[ForeignKey(table = "TUser", column = "ID")]
		public int? m_CreateUserID
		{
			get { return createUserId; }
			set { createUserId = value; }
		}

		/// <summary>
		/// The constraint is named TUserGroupLic1, and the unique index means a given license pool
		/// id can appear on at most one group row.
		/// </summary>
		[ForeignKey("TUserGroupLic1", Fk_constraint.k_cascade, Fk_constraint.k_restrict, table = "TLicensePool", column = "ID")]
		[Index(is_unique = true)]
		public int? m_LicensePoolID
		{
			get { return licensePoolId; }
			set { licensePoolId = value; }
		}

		/// <summary>
		/// Suspension is a signed byte with no attributes, unlike IsValid, which is a bool marked
		/// BoolIsEnum with a default of true.
		/// </summary>
		public sbyte m_LicenseIsSuspended
		{
			get { return licenseIsSuspended; }
			set { licenseIsSuspended = value; }
		}

		/// <summary>
		/// The dealer link has its own named constraint, TUserGroupDealer1, with the same
		/// cascade/restrict pair as the license pool link.
		/// </summary>
		[ForeignKey("TUserGroupDealer1", Fk_constraint.k_cascade, Fk_constraint.k_restrict, table = "TDealer", column = "ID")]
		public int? m_CustomersOfDealerID
		{
			get { return customersOfDealerId; }
			set { customersOfDealerId = value; }
		}

		[StringLength(255)]
		[Required]
		public string m_IdentCode
		{
			get { return identCode; }
			set { identCode = value; }
		}

		/// <summary>
		/// CompanyName, Department, Country and Town have shorter limits (140, 60, 70, 70) than the
		/// 255 used by most strings here; they are also the first four columns of the CompanyName
		/// composite index.
		/// </summary>
		[Index("CompanyName", 1)]
		[Required]
		[StringLength(140)]
		public string m_CompanyName
		{
			get { return companyName; }
			set { companyName = value; }
		}

		[Required]
		[Index("CompanyName", 2)]
		[StringLength(60)]
		public string m_Department
		{
			get { return department; }
			set { department = value; }
		}

		[Required]
		[StringLength(255)]
		public string m_CompanyName2
		{
			get { return companyName2; }
			set { companyName2 = value; }
		}

		[Required]
		[StringLength(255)]
		public string m_Salutation
		{
			get { return salutation; }
			set { salutation = value; }
		}

		[Required]
		[StringLength(255)]
		public string m_FirstName
		{
			get { return firstName; }
			set { firstName = value; }
		}

		[Required]
		[StringLength(255)]
		public string m_LastName
		{
			get { return lastName; }
			set { lastName = value; }
		}

		[StringLength(70)]
		[Required]
		[Index("CompanyName", 3)]
		public string m_Country
		{
			get { return country; }
			set { country = value; }
		}

		[Required]
		[StringLength(255)]
		public string m_State
		{
			get { return state; }
			set { state = value; }
		}

		[Required]
		[StringLength(255)]
		public string m_PostalCode
		{
			get { return postalCode; }
			set { postalCode = value; }
		}

		[Index("CompanyName", 4)]
		[StringLength(70)]
		[Required]
		public string m_Town
		{
			get { return town; }
			set { town = value; }
		}

		[StringLength(255)]
		[Required]
		public string m_Street
		{
			get { return street; }
			set { street = value; }
		}

		[Required]
		[StringLength(255)]
		public string m_AddressSupplement
		{
			get { return addressSupplement; }
			set { addressSupplement = value; }
		}

		[Required]
		[StringLength(255)]
		public string m_eMail
		{
			get { return eMail; }
			set { eMail = value; }
		}

		[StringLength(255)]
		[Required]
		public string m_FonNumber
		{
			get { return fonNumber; }
			set { fonNumber = value; }
		}

		[StringLength(255)]
		[Required]
		public string m_FaxNumber
		{
			get { return faxNumber; }
			set { faxNumber = value; }
		}

		[StringLength(255)]
		[Required]
		public string m_MobileNumber
		{
			get { return mobileNumber; }
			set { mobileNumber = value; }
		}

		[Required]
		[StringLength(255)]
		public string m_Description
		{
			get { return description; }
			set { description = value; }
		}

		[Required]
		[StringLength(32)]
		public string m_PrefLanguage
		{
			get { return prefLanguage; }
			set { prefLanguage = value; }
		}

		[StringLength(255)]
		[Required]
		public string m_DeviceTypeNames
		{
			get { return deviceTypeNames; }
			set { deviceTypeNames = value; }
		}

		[StringLength(255)]
		[Required]
		public string m_DeviceSerialNumbers
		{
			get { return deviceSerialNumbers; }
			set { deviceSerialNumbers = value; }
		}

		/// <summary>
		/// InternalName, EvaluationToolURL, MPLicenseID and ErpCode are the only strings in the
		/// group table without Required.
		/// </summary>
		[StringLength(255)]
		public string m_EvaluationToolURL
		{
			get { return evaluationToolUrl; }
			set { evaluationToolUrl = value; }
		}

		[Required]
		[StringLength(255)]
		public string m_PostLoginMessage
		{
			get { return postLoginMessage; }
			set { postLoginMessage = value; }
		}

		[StringLength(36)]
		public string m_MPLicenseID
		{
			get { return mpLicenseId; }
			set { mpLicenseId = value; }
		}

		[StringLength(255)]
		public string m_ErpCode
		{
			get { return erpCode; }
			set { erpCode = value; }
		}

		/// <summary>
		/// XmlParameters is the group's only Text column, so it has no StringLength limit.
		/// </summary>
		[Text]
		[Required]
		public string m_XmlParameters
		{
			get { return xmlParameters; }
			set { xmlParameters = value; }
		}
	}

	/// <summary>
	/// Link rows joining TUser and TUserGroup; UserID and UserGroupID together form the key, so any
	/// one user can be linked to any one group only once.
	/// </summary>
	[Table("TUserGroupMembership")]
	public class NDLG_UserGroupMembership {
		private int userId;
		private int userGroupId;
		private DateTime modifyTime;
		private int? modifyUserId;

		/// <summary>
		/// UserID is key position 1 but index position 2: the index named UserGroupID lists
		/// UserGroupID first and UserID second, so lookups by group alone can use it. Both foreign
		/// keys here are cascade/cascade, unlike the group table's cascade/restrict links.
		/// </summary>
		[NoDefault]
		[ForeignKey("TUser1", Fk_constraint.k_cascade, Fk_constraint.k_cascade, table = "TUser", column = "ID")]
		[Key(Order = 1)]
		[Index("UserGroupID", 2)]
		public int m_UserID
		{
			get { return userId; }
			set { userId = value; }
		}

		/// <summary>
		/// The is_unique flag sits on this position-1 entry of the UserGroupID index, which holds
		/// UserID at position 2.
		/// </summary>
		[Key(Order = 2)]
		[ForeignKey("TUserGroup1", Fk_constraint.k_cascade, Fk_constraint.k_cascade, table = "TUserGroup", column = "ID")]
		[NoDefault]
		[Index("UserGroupID", 1, is_unique = true)]
		public int m_UserGroupID
		{
			get { return userGroupId; }
			set { userGroupId = value; }
		}

		[DefaultValue("CURRENT_TIMESTAMP")]
		public DateTime m_ModifyTime
		{
			get { return modifyTime; }
			set { modifyTime = value; }
		}

		[ForeignKey(table = "TUser", column = "ID")]
		public int? m_ModifyUserID
		{
			get { return modifyUserId; }
			set { modifyUserId = value; }
		}
	}
}
