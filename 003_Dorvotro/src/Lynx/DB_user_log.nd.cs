namespace Lynx
{
	using System;

	using Dorvotro;
	using Dorvotro.DB_interface;

	/// <summary>
	/// Each log row keeps a copy of the login names, companies and departments involved next to
	/// their IDs, so the entry can still be read after the referenced user, group or dealer has
	/// been changed. All of these copies are required, so a value that does not apply has to be
	/// written as an empty string.
	/// </summary>
	[Table("TUserAndGroupLog")]
	public class NDLG_UserAndGroupLog
	{
		int		                      mb_ID;
		DateTime                      mh_ModifyTime;
		Nullable<int>                 mh_ModifyUserID;
		DateTime                      mh_CreateTime;
		Nullable<int>                 mh_CreateUserID;
		string                        mh_CreateUserLoginName;
		string                        mh_ModifyUserLoginName;
		Nullable<int>                 mm_OpUserId;
		Nullable<int>                 mm_OpUserGroupID;
		Nullable<int>                 mm_OpDealerID;
		string                        mm_OpUserLoginName;
		string                        mm_OpUserCompany;
		string                        mm_OpUserGroupCompany;
		string                        mm_OpUserGroupDepartment;
		string                        mm_OpDealerCompany;
		string                        mm_OpDealerDepartment;
		Nullable<Db_user_log_operation> mp_Operation;
		string                        mp_OpDetail1;
		string                        mp_OpDetail2;
		string                        mp_OpDetail3;
		string                        ms_ClientHostIP;
		string                        ms_ClientHostName;
			

[Key]
public int m_ID
{
	get { return mb_ID; }
	set { mb_ID = value; }
}

/// <summary>
/// Time stamp for last database update 
/// </summary>
[DefaultValue("CURRENT_TIMESTAMP")]
public DateTime m_ModifyTime
{
	get { return mh_ModifyTime; }
	set { mh_ModifyTime = value; }
}

/// <summary>
/// User ID of the user who made the last update.
/// </summary>
[ForeignKey(table="TUser",column="ID")]
public Nullable<int> m_ModifyUserID
{
	get { return mh_ModifyUserID; }
	set { mh_ModifyUserID = value; }
}

/// <summary>
/// Time stamp for the creation of this database entry.
/// </summary>
[Timestamp]
[Index]
public DateTime m_CreateTime
{
	get { return mh_CreateTime; }
	set { mh_CreateTime = value; }
}

/// <summary>
/// User ID of the user who created this entry.
/// </summary>
[ForeignKey(table="TUser",column="ID"),Index]
public Nullable<int> m_CreateUserID
{
	get { return mh_CreateUserID; }
	set { mh_CreateUserID = value; }
}

/// <summary>
/// Login name of the user who created this data base entry 
/// </summary>
[StringLength(255)][NoDefault][Required]
public string m_CreateUserLoginName
{
	get { return mh_CreateUserLoginName; }
	set { mh_CreateUserLoginName = value; }
}

/// <summary>
/// Login name of the user who made the las update
/// </summary>
[Required][StringLength(255)][NoDefault]
public string m_ModifyUserLoginName
{
	get { return mh_ModifyUserLoginName; }
	set { mh_ModifyUserLoginName = value; }
}

/// <summary>
/// Operator on the user or group which has been changed
/// </summary>
[Index][ForeignKey(table="TUser",column="ID")]
public Nullable<int> m_OpUserId
{
	get { return mm_OpUserId; }
	set { mm_OpUserId = value; }
}

/// <summary>
/// Operator on the group
/// </summary>
[Index][ForeignKey(table="TUserGroup",column="ID")]
public Nullable<int> m_OpUserGroupID
{
	get { return mm_OpUserGroupID; }
	set { mm_OpUserGroupID = value; }
}

/// <summary>
/// Operator on the dealer.
/// </summary>
[Index][ForeignKey(table="TDealer",column="ID")]
public Nullable<int> m_OpDealerID
{
	get { return mm_OpDealerID; }
	set { mm_OpDealerID = value; }
}

/// <summary>
/// Login name of the user that has been modified 
/// </summary>
[StringLength(255)][Required][NoDefault]
public string m_OpUserLoginName
{
	get { return mm_OpUserLoginName; }
	set { mm_OpUserLoginName = value; }
}

/// <summary>
/// User company of the user who has been changed
/// </summary>
[Required][StringLength(255)][NoDefault]
public string m_OpUserCompany
{
	get { return mm_OpUserCompany; }
	set { mm_OpUserCompany = value; }
}

/// <summary>
/// Company of the group which has been chnaged.
/// </summary>
[Required][StringLength(255)][NoDefault]
public string m_OpUserGroupCompany
{
	get { return mm_OpUserGroupCompany; }
	set { mm_OpUserGroupCompany = value; }
}

/// <summary>
/// Department of the group which has been chnaged.
/// </summary>
[Required][StringLength(255)][NoDefault]
public string m_OpUserGroupDepartment
{
	get { return mm_OpUserGroupDepartment; }
	set { mm_OpUserGroupDepartment = value; }
}

/// <summary>
/// Company of the dealde which has been changed
/// </summary>
[Required][StringLength(255)][NoDefault]
public string m_OpDealerCompany
{
	get { return mm_OpDealerCompany; }
	set { mm_OpDealerCompany = value; }
}

/// <summary>
/// Department of the dealer which has been changed
/// </summary>
[Required][StringLength(255)][NoDefault]
public string m_OpDealerDepartment
{
	get { return mm_OpDealerDepartment; }
	set { mm_OpDealerDepartment = value; }
}

/// <summary>
/// Type of user operation.
/// </summary>
public Nullable<Db_user_log_operation> m_Operation
{
	get { return mp_Operation; }
	set { mp_Operation = value; }
}

/// <summary>
/// Old value of changed item. Depending on activity, there is no old value.
/// </summary>
[Required][Text]
public string m_OpDetail1
{
	get { return mp_OpDetail1; }
	set { mp_OpDetail1 = value; }
}

/// <summary>
/// New value of the chnaged item. Depending on activity, there is no new value.
/// </summary>
[Required][Text]
public string m_OpDetail2
{
	get { return mp_OpDetail2; }
	set { mp_OpDetail2 = value; }
}

/// <summary>
/// Secondary item that has been changed.
/// </summary>
[Required][Text]
public string m_OpDetail3
{
	get { return mp_OpDetail3; }
	set { mp_OpDetail3 = value; }
}

/// <summary>
/// IP of the user who did the chnage
/// </summary>
[StringLength(255)]
public string m_ClientHostIP
{
	get { return ms_ClientHostIP; }
	set { ms_ClientHostIP = value; }
}

/// <summary>
/// Host name of the user who did the chnage
/// </summary>
[StringLength(255)]
public string m_ClientHostName
{
	get { return ms_ClientHostName; }
	set { ms_ClientHostName = value; }
}

}

[Table("TUserGroup")]
public class NDLG_UserGroup {
	#region private variables.
	int pb_ID;
	string pb_InternalName;
	bool pb_IsValid;
	DateTime pp_ModifyTime;
	Nullable<int> pp_ModifyUserID;
	DateTime pp_CreateTime;
	Nullable<int> pp_CreateUserID;
	Nullable<int> pp_LicensePoolID;
	sbyte pp_LicenseIsSuspended;
	Nullable<int> mm_CustomersOfDealerID;
	string ms_IdentCode;
	string ms_CompanyName;
	string ms_Department;
	string ms_CompanyName2;
	string ms_Salutation;
	string ms_FirstName;
	string ms_LastName;
	string ms_Country;
	string ms_State;
	string ms_PostalCode;
	string ms_Town;
	string ms_Street;
	string ms_AddressSupplement;
	string ms_eMail;
	string ms_FonNumber;
	string ms_FaxNumber;
	string ms_MobileNumber;
	string ms_Description;
	string ms_PrefLanguage;
	string mh_DeviceTypeNames;
	string mh_DeviceSerialNumbers;
	string mp_EvaluationToolURL;
	string mp_PostLoginMessage;
	string mp_MPLicenseID;
	string mh_ErpCode;
	string mh_XmlParameters;
	#endregion
	/// <summary>
	/// The ID is the unique number which identifies the group and primary key
	/// in the data base.
	/// </summary>
	[Key]
	public int m_ID
	{
		get { return pb_ID; }
		set { pb_ID = value; }
	}

	/// <summary>
	/// The internal name is an alias name of the group which is only used for
	/// LynxMonitor.
	/// </summary>
	[StringLength(255)][Index(is_unique = true)]
	public string m_InternalName
	{
		get { return pb_InternalName; }
		set { pb_InternalName = value; }
	}

	/// <summary>
	/// Flag indicates whether this group is valid. Invalid groups are
	/// ignored. Normally all users are shown. Only if an expert needs to see
	/// an invalid user, that user is shown.
	/// </summary>
	[Index("CompanyName", 5)]
	[DefaultValue(true)]
	[BoolIsEnum]
	public bool m_IsValid
	{
		get { return pb_IsValid; }
		set { pb_IsValid = value; }
	}

	/// <summary>
	/// Time stamp for last database update 
	/// </summary>
	[DefaultValue("CURRENT_TIMESTAMP")]
	public DateTime m_ModifyTime
	{
		get { return pp_ModifyTime; }
		set { pp_ModifyTime = value; }
	}

	/// <summary>
	/// User ID of the user who made the last update.
	/// </summary>
	[ForeignKey(table="TUser",column="ID")]
	public Nullable<int> m_ModifyUserID
	{
		get { return pp_ModifyUserID; }
		set { pp_ModifyUserID = value; }
	}

	/// <summary>
	/// Time stamp for the creation of this database entry.
	/// </summary>
	[Timestamp]
	public DateTime m_CreateTime
	{
		get { return pp_CreateTime; }
		set { pp_CreateTime = value; }
	}

	/// <summary>
	/// User ID of the user who created this entry.
	/// </summary>
	[ForeignKey(table="TUser",column="ID")]
	public Nullable<int> m_CreateUserID
	{
		get { return pp_CreateUserID; }
		set { pp_CreateUserID = value; }
	}

	/// <summary>
	/// ID of the license pool of this group.
	/// </summary>
	[Index(is_unique=true)]
	[ForeignKey("TUserGroupLic1", Fk_constraint.k_cascade, Fk_constraint.k_restrict, table="TLicensePool", column="ID")]
	public Nullable<int> m_LicensePoolID
	{
		get { return pp_LicensePoolID; }
		set { pp_LicensePoolID = value; }
	}

	/// <summary>
	/// 0: Not suspended
	/// 1: Suspended by dealer
	/// 2: Suspended by administrator
	/// </summary>
	public sbyte m_LicenseIsSuspended
	{
		get { return pp_LicenseIsSuspended; }
		set { pp_LicenseIsSuspended = value; }
	}

	/// <summary>
	/// ID of the dealer for this group. Each Group is assigned to a dealer
	/// for software license administration purposes.
	/// </summary>
	[ForeignKey("TUserGroupDealer1", Fk_constraint.k_cascade, Fk_constraint.k_restrict, table="TDealer", column="ID")]
	public Nullable<int> m_CustomersOfDealerID
	{
		get { return mm_CustomersOfDealerID; }
		set { mm_CustomersOfDealerID = value; }
	}

	/// <summary>
	/// Ident code of the group. This can be empty.
	/// </summary>
	[StringLength(255)]
	[Required]
	public string m_IdentCode
	{
		get { return ms_IdentCode; }
		set { ms_IdentCode = value; }
	}

	/// <summary>
	/// Company name of the customer. This also indicates the group name. 
	/// Therefore this field can not be empty string.
	/// </summary>
	[Required][StringLength(140)][Index("CompanyName", 1)]
	public string m_CompanyName
	{
		get { return ms_CompanyName; }
		set { ms_CompanyName = value; }
	}

	/// <summary>
	/// Department of the customer.
	/// </summary>
	[Index("CompanyName", 2)][Required][StringLength(60)]
	public string m_Department
	{
		get { return ms_Department; }
		set { ms_Department = value; }
	}

	/// <summary>
	/// An other company name. This field just for storing additional 
	/// information. This field can be empty string
	/// </summary>
	[Required][StringLength(255)]
	public string m_CompanyName2
	{
		get { return ms_CompanyName2; }
		set { ms_CompanyName2 = value; }
	}

	/// <summary>
	/// Salutation e.g. "Mr." "Miss"
	/// </summary>
	[Required][StringLength(255)]
	public string m_Salutation
	{
		get { return ms_Salutation; }
		set { ms_Salutation = value; }
	}

	/// <summary>
	/// First name of the customer.
	/// </summary>
	[Required][StringLength(255)]
	public string m_FirstName
	{
		get { return ms_FirstName; }
		set { ms_FirstName = value; }
	}

	/// <summary>
	/// Last name of the customer.
	/// </summary>
	[Required][StringLength(255)]
	public string m_LastName
	{
		get { return ms_LastName; }
		set { ms_LastName = value; }
	}

	/// <summary>
	/// Country in which the customer lives.
	/// </summary>
	[Required][StringLength(70)][Index("CompanyName", 3)]
	public string m_Country
	{
		get { return ms_Country; }
		set { ms_Country = value; }
	}

	/// <summary>
	/// State where the customer lives.
	/// </summary>
	[Required][StringLength(255)]
	public string m_State
	{
		get { return ms_State; }
		set { ms_State = value; }
	}

	/// <summary>
	/// Postal code number
	/// </summary>
	[Required][StringLength(255)]
	public string m_PostalCode
	{
		get { return ms_PostalCode; }
		set { ms_PostalCode = value; }
	}

	/// <summary>
	/// Town where the customer lives.
	/// </summary>
	[Required][StringLength(70)][Index("CompanyName", 4)]
	public string m_Town
	{
		get { return ms_Town; }
		set { ms_Town = value; }
	}

	/// <summary>
	/// Street, number of the address
	/// </summary>
	[Required][StringLength(255)]
	public string m_Street
	{
		get { return ms_Street; }
		set { ms_Street = value; }
	}

	/// <summary>
	/// Addition to the address. Could be empty string.
	/// </summary>
	[Required][StringLength(255)]
	public string m_AddressSupplement
	{
		get { return ms_AddressSupplement; }
		set { ms_AddressSupplement = value; }
	}

	/// <summary>
	/// e-Mail address of the group.
	/// </summary>
	[Required][StringLength(255)]
	public string m_eMail
	{
		get { return ms_eMail; }
		set { ms_eMail = value; }
	}

	/// <summary>
	/// Phone number
	/// </summary>
	[Required][StringLength(255)]
	public string m_FonNumber
	{
		get { return ms_FonNumber; }
		set { ms_FonNumber = value; }
	}

	/// <summary>
	/// Fax number.
	/// </summary>
	[Required][StringLength(255)]
	public string m_FaxNumber
	{
		get { return ms_FaxNumber; }
		set { ms_FaxNumber = value; }
	}

	/// <summary>
	/// Mobile phone number
	/// </summary>
	[Required][StringLength(255)]
	public string m_MobileNumber
	{
		get { return ms_MobileNumber; }
		set { ms_MobileNumber = value; }
	}

	/// <summary>
	/// Internal description of the customer e.g. Export number, ...
	/// </summary>
    [Required]
	[StringLength(255)]
	public string m_Description
	{
		get { return ms_Description; }
		set { ms_Description = value; }
	}

	/// <summary>
	/// Contains the prefered language of the group.
	/// </summary>
	[Required][StringLength(32)]
	public string m_PrefLanguage
	{
		get { return ms_PrefLanguage; }
		set { ms_PrefLanguage = value; }
	}

	/// <summary>
	/// Internal names of all devices. Seperated by ';'.
	/// </summary>
	[Required][StringLength(255)]
	public string m_DeviceTypeNames
	{
		get { return mh_DeviceTypeNames; }
		set { mh_DeviceTypeNames = value; }
	}

	/// <summary>
	/// The serial numbers of all devices. Seperated by ';'.
	/// </summary>
	[Required][StringLength(255)]
	public string m_DeviceSerialNumbers
	{
		get { return mh_DeviceSerialNumbers; }
		set { mh_DeviceSerialNumbers = value; }
	}

	/// <summary>
	/// The URL, which is contacted download demonstration tools.
	/// </summary>
	[StringLength(255)]
	public string m_EvaluationToolURL
	{
		get { return mp_EvaluationToolURL; }
		set { mp_EvaluationToolURL = value; }
	}

	/// <summary>
	/// Message which is shown after the specific user of the group loggs in.
	/// </summary>
	[StringLength(255)][Required]
	public string m_PostLoginMessage
	{
		get { return mp_PostLoginMessage; }
		set { mp_PostLoginMessage = value; }
	}

	/// <summary>
	/// Internal license ID of the MES server. This ID has to be in syn with
	/// that of the MES server.
	/// </summary>
	[StringLength(36)]
	public string m_MPLicenseID
	{
		get { return mp_MPLicenseID; }
		set { mp_MPLicenseID = value; }
	}

	/// <summary>
	/// Used to authenticate a customer with the SAP ERP system.
	/// </summary>
	[StringLength(255)]
	public string m_ErpCode
	{
		get { return mh_ErpCode; }
		set { mh_ErpCode = value; }
	}

	/// <summary>
	/// Parameters for LynxMonitor. This is a basic XML format. With this XML
	/// format permanent settings for LynxMonitor are possible. Only LynxMonitor
	/// can use this section.
	/// </summary>
	[Text][Required]
	public string m_XmlParameters
	{
		get { return mh_XmlParameters; }
		set { mh_XmlParameters = value; }
	}
}

[Table("TUserGroupMembership")]
public class NDLG_UserGroupMembership
{
	#region private variables.
	int mb_UserID;
	int mb_UserGroupID;
	DateTime mh_ModifyTime;
	Nullable<int> mp_ModifyUserID;
	#endregion

	/// <summary>
	/// ID of the user. This ID is a foreign key in the TUser table.
	/// </summary>
	[NoDefault][Key(Order=1), Index("UserGroupID", 2), ForeignKey("TUser1", Fk_constraint.k_cascade, Fk_constraint.k_cascade, table="TUser", column="ID")]
	public int m_UserID
	{
		get { return mb_UserID; }
		set { mb_UserID = value; }
	}

	/// <summary>
	/// ID of a user group. This ID is a foreigen key in the TUserGroup table.
	/// </summary>
	[NoDefault][Key(Order=2), ForeignKey("TUserGroup1", Fk_constraint.k_cascade, Fk_constraint.k_cascade, table="TUserGroup", column="ID"), Index("UserGroupID", 1, is_unique = true)]
	public int m_UserGroupID
	{
		get { return mb_UserGroupID; }
		set { mb_UserGroupID = value; }
	}

	/// <summary>
	/// Time stamp for last database update 
	/// </summary>
	[DefaultValue("CURRENT_TIMESTAMP")]
	public DateTime m_ModifyTime
	{
		get { return mh_ModifyTime; }
		set { mh_ModifyTime = value; }
	}

	/// <summary>
	/// User ID of the user who made the last update.
	/// </summary>
	[ForeignKey(table="TUser",column="ID")]
	public Nullable<int> m_ModifyUserID
	{
		get { return mp_ModifyUserID; }
		set { mp_ModifyUserID = value; }
	}
}

}
