using System;

using Dorvotro.DB_interface;

namespace Dorvotro.ColorTunerWeb
{
    /// <summary>
    /// One account per row in TUser. m_ID is the key, and m_LoginName is a separate unique index.
    /// Rows refer back to this same table through m_ModifyUserID and m_CreateUserID.
    /// </summary>
    [Table("TUser")]
    public class Ctw_User
    {
        /// <summary>
        /// Dieses Is dient der eindeutigen Kennzeichnung eines Nutzers.
        /// So können einzelne Datensätze leicht verändert werden ohne
        /// LoginName oder primärenKey (customerID, firstname, lastname) ändern zu müssen.
        /// </summary>
        private int id;

        /// <summary>
        /// Dieser Login-Name wird benötigt um sich im Tool einzuloggen. Ist dieser
        /// Name gelöscht, so ist der Benutzer deaktiviert.
        /// </summary>
        private string loginName;

        /// <summary>
        /// Password in encoded format
        /// </summary>
        private string password;

        /// <summary>
        /// Zeitpunkt der letzten Änderung
        /// </summary>
        private DateTime modifyTime;

        /// <summary>
        /// User der letzten Änderung
        /// </summary>
        private int? modifyUserID;

        /// <summary>
        /// Erstellt TimeStamp
        /// </summary>
        private DateTime createTime;

        /// <summary>
        /// ID des Benutzers der dieses Objekt erstellt hat.
        /// </summary>
        private int? createUserID;

        /// <summary>
        /// Hier stehen alle Rechte für diesen Nutzer drin
        /// </summary>
        private int? defaultPrivID;

        /// <summary>
        /// Zeitpunkt des ersten Login -> wann und wie wurde
        /// die Anwendung zum ersten Mal geöffnet und der Benutzer
        /// begann sich egal auf welchem Wege einzuloggen.
        /// </summary>
        private DateTime? firstLoginTime;

        /// <summary>
        /// Zeitpunkt des letzten Login -> wann und wie wurde
        /// die Anwendung zuletzt geöffnet und der Benutzer
        /// ist egal auf welchem Wege eingeloggt worden.
        /// </summary>
        private DateTime? lastLoginTime;

        /// <summary>
        /// Host des letzten Login
        /// Nützlich für die Diagnose für tatsächlichen Host des Kunden, hinter Proxy Server
        /// </summary>
        private string lastLoginHost;

        /// <summary>
        /// Gibt die Anzahl der zulässigen zeitgleichen Logins mit follgende Wert an:
        /// 
        ///     0 - Zeitgleiche Logins SIND NICHT zulässig
        /// 
        ///     1 bis 999 - Liste der zulässigen gleichzeitigen Anmeldungen
        /// </summary>
        private uint concurrentLogins;

        /// <summary>
        /// Gesamtzahl der erfolgreichen Anmeldungen
        /// </summary>
        private uint loginCount;

        /// <summary>
        /// Anmeldung - Diese Meldung wird dann zum Kunden geschickt wenn die Anfrage erfolgt ist
        /// </summary>
        private string rejectLoginMessage;

        /// <summary>
        /// Anzahl fehgeschlagener Loginversuche
        /// </summary>
        private uint failedLoginCount;

        /// <summary>
        /// IP der fehlgeschlagenen Loginversuche
        /// </summary>
        private string failedLoginHost;

        /// <summary>
        /// Zeitpunkt der letzten fehlgeschlagenen Loginversuche
        /// </summary>
        private DateTime? failedLoginTime;

        /// <summary>
        /// Anzahl alter ungültiger Loginversuche
        /// </summary>
        private uint oldFailedLoginCount;

        /// <summary>
        /// IP des alten ungültigen Loginversuche
        /// </summary>
        private string oldFailedLoginHost;

        /// <summary>
        /// Zeitpunkt des alten ungültigen Loginversuche
        /// </summary>
        private DateTime? oldFailedLoginTime;

        /// <summary>
        /// Zeitpunkt des letzten Kennwortwechsels
        /// </summary>
        private DateTime? pwdLastChange;

        /// <summary>
        /// Alternatives Kennwort
        /// </summary>
        private string altPwd;

        /// <summary>
        /// Das alternative Kennwort ist bis zu diesem Zeitpunkt gültig
        /// </summary>
        private DateTime? altPwdExpireTime;

        /// <summary>
        /// Adresse, an die das alternative Kennwort verschickt wurde
        /// </summary>
        private string altPwdMailedTo;

        /// <summary>
        /// Zeitpunkt, zu dem das alternative Kennwort verschickt wurde
        /// </summary>
        private DateTime? altPwdMailedTime;

        /// <summary>
        /// Bevorzugte Sprache, language string (for example: de_DE)
        /// </summary>
        private string prefLangage;

        /// <summary>
        /// CustomerID -> Siehe: Interface: Ocl_unit für mehr Details
        /// </summary>
        private int customerID;

        /// <summary>
        /// Firmenname
        /// </summary>
        private string companyName;

        /// <summary>
        /// Vorname
        /// </summary>
        private string firstName;

        /// <summary>
        /// Nachname
        /// </summary>
        private string lastName;

        /// <summary>
        /// Land
        /// </summary>
        private string country;

        /// <summary>
        /// Wohnort bzw. Bundesland
        /// </summary>
        private string state;

        /// <summary>
        /// Postleitzahl
        /// </summary>
        private string postalCode;

        /// <summary>
        /// Ort
        /// </summary>
        private string town;

        /// <summary>
        /// Straße
        /// </summary>
        private string street;

        /// <summary>
        /// E-Mailadresse
        /// </summary>
        private string eMail;

        /// <summary>
        /// TelefonNummer
        /// </summary>
        private string fonNumber;

        /// <summary>
        /// FaxNummer
        /// </summary>
        private string faxNumber;

        /// <summary>
        /// Mobilnummer
        /// </summary>
        private string mobileNumber;

        /// <summary>
        /// Beschreibung
        /// </summary>
        private string description;

        /// <summary>
        /// XML-Parameter
        /// </summary>
        private string xmlParameter;

        /// <summary>
        /// Dieses Is dient der eindeutigen Kennzeichnung eines Nutzers.
        /// So können einzelne Datensätze leicht verändert werden ohne
        /// LoginName oder primärenKey (customerID, firstname, lastname) ändern zu müssen.
        /// </summary>
        [Key()]
        public int m_ID
        {
            // The surrogate key that other rows point to. m_ModifyUserID and m_CreateUserID here
            // hold values of this column, so renumbering IDs breaks those references.
            get { return id; }
            set { id = value; }
        }

        /// <summary>
        /// Dieser Login-Name wird benötigt um sich im Tool einzuloggen. Ist dieser
        /// Name gelöscht, so ist der Benutzer deaktiviert.
        /// </summary>
        [Required, StringLength(60), Index(is_unique = true)]
        public string m_LoginName
        {
            // Unique across all rows and Required, limited to 60 characters. Two accounts can't
            // share a name, so a rename has to check for collisions first.
            get { return loginName; }
            set { loginName = value; }
        }

        /// <summary>
        /// Password in encoded format
        /// </summary>
        [StringLength(60), Required, Password]
        public string m_Password
        {
            // Holds the stored password form in no more than 60 characters and is Required. Any
            // encoding written here must fit that length, or the write will not fit the column.
            get { return password; }
            set { password = value; }
        }

        /// <summary>
        /// Zeitpunkt der letzten Änderung
        /// </summary>
        [DefaultValue("CURRENT_TIMESTAMP")]
        public DateTime m_ModifyTime
        {
            // The default is given as the string "CURRENT_TIMESTAMP", so the database supplies the
            // time when the column is left out. The property itself is never updated by this
            // class.
            get { return modifyTime; }
            set { modifyTime = value; }
        }

        /// <summary>
        /// User der letzten Änderung
        /// </summary>
        [ForeignKey(table = "TUser", column = "ID")]
        public int? m_ModifyUserID
        {
            // A self-reference to TUser.ID. It is nullable so that a change made without a user,
            // or by a deleted user, can still be recorded.
            get { return modifyUserID; }
            set { modifyUserID = value; }
        }

        /// <summary>
        /// Erstellt TimeStamp
        /// </summary>
        [Timestamp]
        public DateTime m_CreateTime
        {
            // Marked as Timestamp, unlike m_ModifyTime, which uses a default value. Code setting
            // the creation time should treat the two columns differently.
            get { return createTime; }
            set { createTime = value; }
        }

        /// <summary>
        /// ID des Benutzers der dieses Objekt erstellt hat.
        /// </summary>
        [ForeignKey(table = "TUser", column = "ID")]
        public int? m_CreateUserID
        {
            // Nullable for the same reason as m_ModifyUserID. The first account in the table can
            // have no creator to point at.
            get { return createUserID; }
            set { createUserID = value; }
        }

        /// <summary>
        /// Hier stehen alle Rechte für diesen Nutzer drin
        /// </summary>
        [ForeignKey(table = "TPriv", column = "ID")]
        public int? m_DefaultPrivID
        {
            // Nullable, so an account may exist without a default privilege row in TPriv.
            get { return defaultPrivID; }
            set { defaultPrivID = value; }
        }

        /// <summary>
        /// Zeitpunkt des ersten Login -> wann und wie wurde
        /// die Anwendung zum ersten Mal geöffnet und der Benutzer
        /// begann sich egal auf welchem Wege einzuloggen.
        /// </summary>
        public DateTime? m_FirstLoginTime
        {
            // Null until the first login. Code recording a login should set this only while it is
            // still null, and set m_LastLoginTime every time.
            get { return firstLoginTime; }
            set { firstLoginTime = value; }
        }

        /// <summary>
        /// Zeitpunkt des letzten Login -> wann und wie wurde
        /// die Anwendung zuletzt geöffnet und der Benutzer
        /// ist egal auf welchem Wege eingeloggt worden.
        /// </summary>
        public DateTime? m_LastLoginTime
        {
            get { return lastLoginTime; }
            set { lastLoginTime = value; }
        }

        /// <summary>
        /// Host des letzten Login
        /// Nützlich für die Diagnose für tatsächlichen Host des Kunden, hinter Proxy Server
        /// </summary>
        [StringLength(255)]
        public string m_LastLoginHost
        {
            // The host is kept as text up to 255 characters, so a longer host string must be cut
            // short before it is saved.
            get { return lastLoginHost; }
            set { lastLoginHost = value; }
        }

        /// <summary>
        /// Gibt die Anzahl der zulässigen zeitgleichen Logins mit follgende Wert an:
        /// 
        ///     0 - Zeitgleiche Logins SIND NICHT zulässig
        /// 
        ///     1 bis 999 - Liste der zulässigen gleichzeitigen Anmeldungen
        /// </summary>
        public uint m_ConcurrentLogins
        {
            // By the doc comment, 0 forbids concurrent logins and 1 to 999 give the allowed count.
            // The uint type itself doesn't enforce the upper limit of 999.
            get { return concurrentLogins; }
            set { concurrentLogins = value; }
        }

        /// <summary>
        /// Gesamtzahl der erfolgreichen Anmeldungen
        /// </summary>
        public uint m_LoginCount
        {
            // An unsigned counter. Incrementing past uint.MaxValue wraps to 0 unless the code runs
            // in a checked context.
            get { return loginCount; }
            set { loginCount = value; }
        }

        /// <summary>
        ///  Anmeldung - Diese Meldung wird dann zum Kunden geschickt wenn die Anfrage erfolgt ist
        /// </summary>
        [StringLength(255)]
        public string m_RejectLoginMessage
        {
            get { return rejectLoginMessage; }
            set { rejectLoginMessage = value; }
        }

        /// <summary>
        /// Anzahl fehgeschlagener Loginversuche
        /// </summary>
        public uint m_FailedLoginCount
        {
            // Counts failed attempts. It is paired with m_FailedLoginHost and m_FailedLoginTime,
            // and the three should be updated together.
            get { return failedLoginCount; }
            set { failedLoginCount = value; }
        }

        /// <summary>
        /// IP der fehlgeschlagenen Loginversuche
        /// </summary>
        [StringLength(255)]
        public string m_FailedLoginHost
        {
            get { return failedLoginHost; }
            set { failedLoginHost = value; }
        }

        /// <summary>
        /// Zeitpunkt der letzten fehlgeschlagenen Loginversuche
        /// </summary>
        public DateTime? m_FailedLoginTime
        {
            get { return failedLoginTime; }
            set { failedLoginTime = value; }
        }

        /// <summary>
        /// Anzahl alter ungültiger Loginversuche
        /// </summary>
        public uint m_OldFailedLoginCount
        {
            // The Old* fields keep a second set of counter, host and time next to the current
            // failed-login set. Moving values across means copying all three fields, not just the
            // count.
            get { return oldFailedLoginCount; }
            set { oldFailedLoginCount = value; }
        }

        /// <summary>
        /// IP des alten ungültigen Loginversuche
        /// </summary>
        [StringLength(255)]
        public string m_OldFailedLoginHost
        {
            get { return oldFailedLoginHost; }
            set { oldFailedLoginHost = value; }
        }

        /// <summary>
        /// Zeitpunkt des alten ungültigen Loginversuche
        /// </summary>
        public DateTime? m_OldFailedLoginTime
        {
            get { return oldFailedLoginTime; }
            set { oldFailedLoginTime = value; }
        }

        /// <summary>
        /// Zeitpunkt des letzten Kennwortwechsels
        /// </summary>
        public DateTime? m_PWDLastChange
        {
            get { return pwdLastChange; }
            set { pwdLastChange = value; }
        }

        /// <summary>
        /// Alternatives Kennwort
        /// </summary>
        [StringLength(60)]
        public string m_ALTPWD
        {
            // The alternative password is limited to 60 characters, like m_Password. It is not
            // Required, so null means no alternative password is set.
            get { return altPwd; }
            set { altPwd = value; }
        }

        /// <summary>
        /// Das alternative Kennwort ist bis zu diesem Zeitpunkt gültig
        /// </summary>
        public DateTime? m_ALTPWDExpireTime
        {
            // Gives the validity limit of m_ALTPWD. A null here leaves the limit undefined, so
            // code that checks it has to decide how to treat null.
            get { return altPwdExpireTime; }
            set { altPwdExpireTime = value; }
        }

        /// <summary>
        /// Adresse, an die das alternative Kennwort verschickt wurde
        /// </summary>
        [StringLength(255)]
        public string m_ALTPWDMailedTo
        {
            // Records the mail address and time of sending, separately from m_eMail, so the target
            // of a past sending stays known after the contact address changes.
            get { return altPwdMailedTo; }
            set { altPwdMailedTo = value; }
        }

        /// <summary>
        /// Zeitpunkt, zu dem das alternative Kennwort verschickt wurde
        /// </summary>
        public DateTime? m_ALTPWDMailedTime
        {
            get { return altPwdMailedTime; }
            set { altPwdMailedTime = value; }
        }

        /// <summary>
        /// Bevorzugte Sprache, language string (for example: de_DE)
        /// </summary>
        [StringLength(32), Required]
        public string m_PrefLangage
        {
            // Required, with at most 32 characters. By the doc comment the value is a language
            // string such as de_DE.
            get { return prefLangage; }
            set { prefLangage = value; }
        }

        /// <summary>
        /// CustomerID -> Siehe: Interface: Ocl_unit für mehr Details
        /// </summary>
        [ForeignKey(table = "TCustomer", column = "ID")]
        public int m_CustomerID
        {
            // Not nullable, unlike the other foreign keys here. Every account must point at an
            // existing TCustomer row, and a value of 0 would have to exist there too.
            get { return customerID; }
            set { customerID = value; }
        }

        /// <summary>
        /// Firmenname
        /// </summary>
        [StringLength(255), Required]
        public string m_CompanyName
        {
            // All contact fields from here on are Required, fax and mobile numbers included.
            // Accounts without such data need some non-null value to be stored.
            get { return companyName; }
            set { companyName = value; }
        }

        /// <summary>
        /// Vorname
        /// </summary>
        [StringLength(255), Required]
        public string m_FirstName
        {
            get { return firstName; }
            set { firstName = value; }
        }

        /// <summary>
        /// Nachname
        /// </summary>
        [StringLength(255), Required]
        public string m_LastName
        {
            get { return lastName; }
            set { lastName = value; }
        }

        /// <summary>
        /// Land
        /// </summary>
        [StringLength(255), Required]
        public string m_Country
        {
            get { return country; }
            set { country = value; }
        }

        /// <summary>
        /// Wohnort bzw. Bundesland
        /// </summary>
        [StringLength(255), Required]
        public string m_State
        {
            get { return state; }
            set { state = value; }
        }

        /// <summary>
        /// Postleitzahl
        /// </summary>
        [StringLength(255), Required]
        public string m_PostalCode
        {
            get { return postalCode; }
            set { postalCode = value; }
        }

        /// <summary>
        /// Ort
        /// </summary>
        [StringLength(255), Required]
        public string m_Town
        {
            get { return town; }
            set { town = value; }
        }

        /// <summary>
        /// Straße
        /// </summary>
        [StringLength(255), Required]
        public string m_Street
        {
            get { return street; }
            set { street = value; }
        }

        /// <summary>
        /// E-Mailadresse
        /// </summary>
        [StringLength(255), Required]
        public string m_eMail
        {
            get { return eMail; }
            set { eMail = value; }
        }

        /// <summary>
        /// TelefonNummer
        /// </summary>
        [StringLength(255), Required]
        public string m_FonNumber
        {
            get { return fonNumber; }
            set { fonNumber = value; }
        }

        /// <summary>
        /// FaxNummer
        /// </summary>
        [StringLength(255), Required]
        public string m_FaxNumber
        {
            get { return faxNumber; }
            set { faxNumber = value; }
        }

        /// <summary>
        /// Mobilnummer
        /// </summary>
        [StringLength(255), Required]
        public string m_MobileNumber
        {
            get { return mobileNumber; }
            set { mobileNumber = value; }
        }

        /// <summary>
        /// Beschreibung
        /// </summary>
        [Text, Required]
        public string m_Description
        {
            // The Text attribute is used instead of a StringLength, so the description has no
            // 255-character limit. It is still Required.
            get { return description; }
            set { description = value; }
        }

        /// <summary>
        /// XML-Parameter
        /// </summary>
        [Text]
        public string m_XMLParameter
        {
            // Also unbounded Text, but optional, so null is allowed. Its XML content isn't checked
            // by this class.
            get { return xmlParameter; }
            set { xmlParameter = value; }
        }
    }
}
