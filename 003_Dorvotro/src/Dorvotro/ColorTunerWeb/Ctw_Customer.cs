namespace Dorvotro.ColorTunerWeb {
using Dorvotro.DB_interface;

/// <summary>
/// Customer account with its own login. m_LoginName is unique. All contact fields are required, so
/// optional ones such as fax or mobile must be stored as an empty string rather than null.
/// m_ModifyUserID and m_CreateUserID carry no foreign key, so they are not checked against TUser.
/// </summary>
[Table("TCustomer")]
public class Ctw_Customer {
	// This is the unique number of the entity ("Unique number").
	[Key] public int		m_ID { get; set; }
	// This is the login name ("Login name").
	[Required][StringLength(60)][Index(is_unique=true)] public string		m_LoginName { get; set; }
	// This is the password which will be used for login ("Password") in encrypted form.
	[StringLength(60)][Required][Password] public string		m_Password { get; set; }
	// This is the time of the last modification ("Modification time")
	[DefaultValue("CURRENT_TIMESTAMP")] public System.DateTime	m_ModifyTime { get; set; }
	// This is the unique ID of the user who modified this entry ("Modified by (user ID)").
	public System.Nullable<int>	m_ModifyUserID { get; set; }
	// This is the time the entry was created ("Creation time").
	[Timestamp] public System.DateTime	m_CreateTime { get; set; }
	// This is the unique ID of the user who created this entry ("Created by (user ID)").
	public System.Nullable<int>	m_CreateUserID { get; set; }
	// This is the name of the company ("Company name").
	[StringLength(255)][Required] public string		m_CompanyName { get; set; }
	// This is the first name ("First Name").
	[StringLength(255)][Required] public string		m_FirstName { get; set; }
	// This is the last name ("Last Name").
	[StringLength(255)][Required] public string		m_LastName { get; set; }
	// This is the country ("Country").
	[StringLength(255)][Required] public string		m_Country { get; set; }
	// This is the state or region ("State/Region").
	[StringLength(255)][Required] public string		m_State { get; set; }
	// This is corresponding postal code ("Postal code").
	[StringLength(255)][Required] public string		m_PostalCode { get; set; }
	// This is the city, village or town ("City/Town").
	[Required][StringLength(255)] public string		m_Town { get; set; }
	// This is the street and its number ("Street").
	[StringLength(255)][Required] public string		m_Street { get; set; }
	// This is the E-Mail address ("E-Mail").
	[StringLength(255)][Required] public string		m_eMail { get; set; }
	// This is the fon number ("Fon Number").
	[Required][StringLength(255)] public string		m_FonNumber { get; set; }
	// This is a fax number, if any ("Fax-No.").
	[Required][StringLength(255)] public string		m_FaxNumber { get; set; }
	// This is a mobile phone number, if any ("Mobile").
	[StringLength(255)][Required] public string		m_MobileNumber { get; set; }
	// This is the preffered language for that user ("Preferred language").
	[Required][StringLength(32)] public string		m_PrefLanguage { get; set; }
	// This is a description about that customer ("Description").
	[Required][Text] public string		m_Description { get; set; }
}
}
