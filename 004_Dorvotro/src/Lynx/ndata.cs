/*
 * Maps rows of six database tables onto plain classes, one class per table, so that a data layer
 * in Dorvotro.DB_interface can read and write them through properties. Each property only reads or
 * writes its private backing field, with no validation, and the instances share no state. The
 * schema lives in the attributes: table names, primary and composite keys, foreign keys to TUser
 * and other tables, unique indexes assembled from numbered column positions, string length limits
 * and database-side defaults. Limits such as StringLength or Required are therefore not checked
 * when a property is set in memory.
 */
using System;
using Dorvotro.DB_interface;

namespace Lynx {
	/// <summary>
	/// Carries no Key attribute; a row is instead identified by the unique index named UserID,
	/// which spans the user and the print object realm columns.
	/// </summary>
	[Table ("TUserPrintObjectSet")]
	public class NDLG_UserPrintObjectSet {
		private global::System.Int32 userId;
		private global::System.Int32 poRealmId;
		private global::System.String ruleParameter;
		private global::System.DateTime modifyTime;
		private global::System.Nullable<global::System.Int32> modifyUserId;

		/// <summary>
		/// Position 1 of the unique UserID index, with m_PORealmID at position 2, so uniqueness
		/// applies to the pair. For example, rows (5, 2) and (5, 3) can coexist, but a second (5,
		/// 2) is rejected. Both constraint arguments of the foreign key are k_cascade.
		/// </summary>
		[ForeignKey ("TCPPrintObjectRealmUserGroup4", Fk_constraint.k_cascade, Fk_constraint.k_cascade, table = "TUser", column = "ID")]
		[NoDefault]
		[Index ("UserID", 1, is_unique = true)]
		public int m_UserID {
			get {
				int result = userId;
				return result;
			}
			set {
				userId = value;
			}
		}

		/// <summary>
		/// Second column of the UserID index. The referenced table name is written in lower case,
		/// unlike the TUser references in this file.
		/// </summary>
		[ForeignKey ("TCPPrintObjectRealm4", Fk_constraint.k_cascade, Fk_constraint.k_cascade, table = "tcpprintobjectrealm", column = "ID")]
		[Index ("UserID", 2)]
		[NoDefault]
		public int m_PORealmID {
			get {
				int result = poRealmId;
				return result;
			}
			set {
				poRealmId = value;
			}
		}

		/// <summary>
		/// Not marked Required, so the column may be left null; values are capped at 255
		/// characters.
		/// </summary>
		[StringLength (255u)]
		public string m_RuleParameter {
			get {
				string result = ruleParameter;
				return result;
			}
			set {
				ruleParameter = value;
			}
		}

		/// <summary>
		/// The default is given as the SQL keyword CURRENT_TIMESTAMP rather than as a literal. In
		/// the object itself, an unset DateTime still holds DateTime.MinValue.
		/// </summary>
		[DefaultValue ("CURRENT_TIMESTAMP")]
		public DateTime m_ModifyTime {
			get {
				DateTime result = modifyTime;
				return result;
			}
			set {
				modifyTime = value;
			}
		}

		/// <summary>
		/// Nullable reference to TUser.ID, declared with no constraint name or cascade arguments,
		/// unlike m_UserID; null means no modifying user is recorded.
		/// </summary>
		[ForeignKey (table = "TUser", column = "ID")]
		public int? m_ModifyUserID {
			get {
				global::System.Nullable<global::System.Int32> result = modifyUserId;
				return result;
			}
			set {
				modifyUserId = value;
			}
		}
	}

	/// <summary>
	/// One row per user session, keyed by an integer id, with the client and server endpoints,
	/// request count and an opaque session payload.
	/// </summary>
	[Table ("TUserSession")]
	public class NDLG_UserSession {
		private global::System.Int32 id;
		private global::System.Int32 userId;
		private global::System.String clientHostIp;
		private global::System.String serverHostIp;
		private global::System.String sessId;
		private global::System.DateTime modifyTime;
		private global::System.DateTime createTime;
		private global::System.Int32 requestCount;
		private global::System.String clientHostName;
		private global::System.String serverHostName;
		private global::System.Byte[] sessionData;

		[Key]
		public int m_ID {
			get {
				int result = id;
				return result;
			}
			set {
				id = value;
			}
		}

		/// <summary>
		/// First of four positions in a unique index over user, client IP, server IP and session
		/// id. A user can therefore hold several sessions, for example from two client addresses,
		/// but not two with all four values equal.
		/// </summary>
		[Index ("UserID", 1, is_unique = true)]
		[ForeignKey ("TUser3", Fk_constraint.k_cascade, Fk_constraint.k_cascade, table = "TUser", column = "ID")]
		[NoDefault]
		public int m_UserID {
			get {
				int result = userId;
				return result;
			}
			set {
				userId = value;
			}
		}

		/// <summary>
		/// Forty-six characters is enough for the longest textual IPv6 address.
		/// </summary>
		[Required]
		[StringLength (46u)]
		[Index ("UserID", 2)]
		public string m_ClientHostIP {
			get {
				string result = clientHostIp;
				return result;
			}
			set {
				clientHostIp = value;
			}
		}

		[Required]
		[Index ("UserID", 3)]
		[StringLength (46u)]
		public string m_ServerHostIP {
			get {
				string result = serverHostIp;
				return result;
			}
			set {
				serverHostIp = value;
			}
		}

		/// <summary>
		/// Optional, unlike the other three columns of the UserID index.
		/// </summary>
		[StringLength (128u)]
		[Index ("UserID", 4)]
		public string m_SessID {
			get {
				string result = sessId;
				return result;
			}
			set {
				sessId = value;
			}
		}

		[DefaultValue ("CURRENT_TIMESTAMP")]
		public DateTime m_ModifyTime {
			get {
				DateTime result = modifyTime;
				return result;
			}
			set {
				modifyTime = value;
			}
		}

		/// <summary>
		/// Unlike the create times in the tables below, this one carries neither a default nor a
		/// Timestamp attribute, so the caller must supply it.
		/// </summary>
		public DateTime m_CreateTime {
			get {
				DateTime result = createTime;
				return result;
			}
			set {
				createTime = value;
			}
		}

		/// <summary>
		/// Nothing here increments the count; callers read it, change it and set it back.
		/// </summary>
		public int m_RequestCount {
			get {
				int result = requestCount;
				return result;
			}
			set {
				requestCount = value;
			}
		}

		[Required]
		[StringLength (255u)]
		public string m_ClientHostName {
			get {
				string result = clientHostName;
				return result;
			}
			set {
				clientHostName = value;
			}
		}

		[Required]
		[StringLength (255u)]
		public string m_ServerHostName {
			get {
				string result = serverHostName;
				return result;
			}
			set {
				serverHostName = value;
			}
		}

		/// <summary>
		/// The getter returns the stored array itself, not a copy, so changing its elements changes
		/// the entity's data.
		/// </summary>
		public byte[] m_SessionData {
			get {
				byte[] result = sessionData;
				return result;
			}
			set {
				sessionData = value;
			}
		}
	}

	/// <summary>
	/// A name and value store: m_Name is the sole key, so each parameter name occurs at most once.
	/// </summary>
	[Table ("TSystemParameter")]
	public class NDLG_SystemParameter {
		private global::System.DateTime modifyTime;
		private global::System.Nullable<global::System.Int32> modifyUserId;
		private global::System.String name;
		private global::System.String parameterValue;

		[DefaultValue ("CURRENT_TIMESTAMP")]
		public DateTime m_ModifyTime {
			get {
				DateTime result = modifyTime;
				return result;
			}
			set {
				modifyTime = value;
			}
		}

		[ForeignKey (table = "TUser", column = "ID")]
		public int? m_ModifyUserID {
			get {
				global::System.Nullable<global::System.Int32> result = modifyUserId;
				return result;
			}
			set {
				modifyUserId = value;
			}
		}

		[StringLength (255u)]
		[NoDefault]
		[Required]
		[Key]
		public string m_Name {
			get {
				string result = name;
				return result;
			}
			set {
				name = value;
			}
		}

		/// <summary>
		/// Marked Text rather than given a StringLength, so it has no length limit here; it is also
		/// Required.
		/// </summary>
		[Required]
		[Text]
		public string m_Value {
			get {
				string result = parameterValue;
				return result;
			}
			set {
				parameterValue = value;
			}
		}
	}

	/// <summary>
	/// Keyed on the pair of purpose name and attribute (Key orders 1 and 2). One purpose can list
	/// many attributes, but each attribute only once: ("demo", "quota") and ("demo", "expiry") can
	/// coexist, while a second ("demo", "quota") cannot.
	/// </summary>
	[Table ("TTestAccountPurpose")]
	public class NDLG_TestAccountPurpose {
		private global::System.DateTime modifyTime;
		private global::System.Nullable<global::System.Int32> modifyUserId;
		private global::System.String purposeName;
		private global::System.String attribute;
		private global::System.String attributeValue;

		[DefaultValue ("CURRENT_TIMESTAMP")]
		public DateTime m_ModifyTime {
			get {
				DateTime result = modifyTime;
				return result;
			}
			set {
				modifyTime = value;
			}
		}

		[ForeignKey (table = "TUser", column = "ID")]
		public int? m_ModifyUserID {
			get {
				global::System.Nullable<global::System.Int32> result = modifyUserId;
				return result;
			}
			set {
				modifyUserId = value;
			}
		}

		[Key (Order = 1)]
		[StringLength (128u)]
		[NoDefault]
		[Required]
		public string m_PurposeName {
			get {
				string result = purposeName;
				return result;
			}
			set {
				purposeName = value;
			}
		}

		[Key (Order = 2)]
		[NoDefault]
		[StringLength (128u)]
		[Required]
		public string m_Attribute {
			get {
				string result = attribute;
				return result;
			}
			set {
				attribute = value;
			}
		}

		[Required]
		[Text]
		public string m_Value {
			get {
				string result = attributeValue;
				return result;
			}
			set {
				attributeValue = value;
			}
		}
	}

	/// <summary>
	/// Holds one id and password pair per user group, plus create and modify audit columns that
	/// reference TUser.
	/// </summary>
	[Table ("THgnCredentials")]
	public class NDLG_HgnCredentials {
		private global::System.Int32 id;
		private global::System.DateTime modifyTime;
		private global::System.Nullable<global::System.Int32> modifyUserId;
		private global::System.DateTime createTime;
		private global::System.Nullable<global::System.Int32> createUserId;
		private global::System.Nullable<global::System.Int32> userGroupId;
		private global::System.String hgnId;
		private global::System.String hgnPassword;

		[Key]
		public int m_ID {
			get {
				int result = id;
				return result;
			}
			set {
				id = value;
			}
		}

		[DefaultValue ("CURRENT_TIMESTAMP")]
		public DateTime m_ModifyTime {
			get {
				DateTime result = modifyTime;
				return result;
			}
			set {
				modifyTime = value;
			}
		}

		[ForeignKey (table = "TUser", column = "ID")]
		public int? m_ModifyUserID {
			get {
				global::System.Nullable<global::System.Int32> result = modifyUserId;
				return result;
			}
			set {
				modifyUserId = value;
			}
		}

		[Timestamp]
		public DateTime m_CreateTime {
			get {
				DateTime result = createTime;
				return result;
			}
			set {
				createTime = value;
			}
		}

		[ForeignKey (table = "TUser", column = "ID")]
		public int? m_CreateUserID {
			get {
				global::System.Nullable<global::System.Int32> result = createUserId;
				return result;
			}
			set {
				createUserId = value;
			}
		}

		/// <summary>
		/// Nullable and the only column of a unique index, so a non-null group id appears in at
		/// most one row; unlike the user references, it has no ForeignKey attribute.
		/// </summary>
		[NoDefault]
		[Index ("UserGroupID", 1, is_unique = true)]
		public int? m_UserGroupID {
			get {
				global::System.Nullable<global::System.Int32> result = userGroupId;
				return result;
			}
			set {
				userGroupId = value;
			}
		}

		[Required]
		[StringLength (255u)]
		public string m_HgnID {
			get {
				string result = hgnId;
				return result;
			}
			set {
				hgnId = value;
			}
		}

		/// <summary>
		/// Required, and stored as a string of up to 255 characters.
		/// </summary>
		[Required]
		[StringLength (255u)]
		public string m_HgnPassword {
			get {
				string result = hgnPassword;
				return result;
			}
			set {
				hgnPassword = value;
			}
		}
	}

	/// <summary>
	/// A license record with audit columns, order and customer details, a callback URL and an
	/// optional flatrate reference.
	/// </summary>
	[Table ("TLicenseSyvozaMP")]
	public class NDLG_LicenseSyvozaMP {
		private global::System.Int32 id;
		private global::System.DateTime modifyTime;
		private global::System.Nullable<global::System.Int32> modifyUserId;
		private global::System.DateTime createTime;
		private global::System.Nullable<global::System.Int32> createUserId;
		private global::System.String catalogUid;
		private global::System.Int32 quantity;
		private global::System.String userId;
		private global::System.String requestId;
		private global::System.String subscriberId;
		private global::System.String licenseId;
		private global::System.Int32 licTimestamp;
		private global::System.Int32 licExpiration;
		private global::System.String orderNr;
		private global::System.String customerName;
		private global::System.String callbackUrl;
		private global::System.Nullable<global::System.Int32> licenseFlatrateId;

		[Key]
		public int m_ID {
			get {
				int result = id;
				return result;
			}
			set {
				id = value;
			}
		}

		[DefaultValue ("CURRENT_TIMESTAMP")]
		public DateTime m_ModifyTime {
			get {
				DateTime result = modifyTime;
				return result;
			}
			set {
				modifyTime = value;
			}
		}

		[ForeignKey (table = "TUser", column = "ID")]
		public int? m_ModifyUserID {
			get {
				global::System.Nullable<global::System.Int32> result = modifyUserId;
				return result;
			}
			set {
				modifyUserId = value;
			}
		}

		[Timestamp]
		public DateTime m_CreateTime {
			get {
				DateTime result = createTime;
				return result;
			}
			set {
				createTime = value;
			}
		}

		[ForeignKey (table = "TUser", column = "ID")]
		public int? m_CreateUserID {
			get {
				global::System.Nullable<global::System.Int32> result = createUserId;
				return result;
			}
			set {
				createUserId = value;
			}
		}

		/// <summary>
		/// Most required string columns in this class default to the empty string, so an insert
		/// that omits them stores "" rather than null.
		/// </summary>
		[StringLength (255u)]
		[Required]
		[DefaultValue ("")]
		public string m_CatalogUID {
			get {
				string result = catalogUid;
				return result;
			}
			set {
				catalogUid = value;
			}
		}

		/// <summary>
		/// Integer defaults are written as text ("1", "0") because the attribute takes the SQL
		/// default expression as a string.
		/// </summary>
		[Required]
		[DefaultValue ("1")]
		public int m_Quantity {
			get {
				int result = quantity;
				return result;
			}
			set {
				quantity = value;
			}
		}

		[Required]
		[StringLength (255u)]
		[DefaultValue ("")]
		public string m_UserID {
			get {
				string result = userId;
				return result;
			}
			set {
				userId = value;
			}
		}

		[DefaultValue ("")]
		[Required]
		[StringLength (36u)]
		public string m_RequestID {
			get {
				string result = requestId;
				return result;
			}
			set {
				requestId = value;
			}
		}

		[Required]
		[StringLength (36u)]
		[DefaultValue ("")]
		public string m_SubscriberID {
			get {
				string result = subscriberId;
				return result;
			}
			set {
				subscriberId = value;
			}
		}

		/// <summary>
		/// Unique on its own. Since the default is the empty string, only one row can keep that
		/// default value.
		/// </summary>
		[DefaultValue ("")]
		[Index ("LicenseID", 1, is_unique = true)]
		[Required]
		[StringLength (36u)]
		public string m_LicenseID {
			get {
				string result = licenseId;
				return result;
			}
			set {
				licenseId = value;
			}
		}

		[DefaultValue ("0")]
		[Required]
		public int m_LicTimestamp {
			get {
				int result = licTimestamp;
				return result;
			}
			set {
				licTimestamp = value;
			}
		}

		[DefaultValue ("0")]
		[Required]
		public int m_LicExpiration {
			get {
				int result = licExpiration;
				return result;
			}
			set {
				licExpiration = value;
			}
		}

		/// <summary>
		/// A second separate unique index, so order numbers must also be distinct across rows, with
		/// the same single-empty-value rule as m_LicenseID.
		/// </summary>
		[StringLength (255u)]
		[Index ("OrderNr", 1, is_unique = true)]
		[Required]
		[DefaultValue ("")]
		public string m_OrderNr {
			get {
				string result = orderNr;
				return result;
			}
			set {
				orderNr = value;
			}
		}

		[Required]
		[StringLength (255u)]
		[DefaultValue ("")]
		public string m_CustomerName {
			get {
				string result = customerName;
				return result;
			}
			set {
				customerName = value;
			}
		}

		[DefaultValue ("")]
		[Required]
		[StringLength (255u)]
		public string m_CallbackURL {
			get {
				string result = callbackUrl;
				return result;
			}
			set {
				callbackUrl = value;
			}
		}

		/// <summary>
		/// Has no attributes: it is nullable, not indexed and declares no foreign key.
		/// </summary>
		public int? m_LicenseFlatrateID {
			get {
				global::System.Nullable<global::System.Int32> result = licenseFlatrateId;
				return result;
			}
			set {
				licenseFlatrateId = value;
			}
		}
	}
}
