/*
 * Carries a marketplace license record between code and the data layer. Every property is a direct
 * getter and setter over its own field, and the attributes declare the stored column rules.
 * Besides the m_ID key, two separate unique indexes are declared, one on m_LicenseID and one on
 * m_OrderNr, so each of those values alone is meant to pick out a single row. Most text columns
 * are both Required and given an empty-string default in their attributes, yet a fresh instance
 * holds null in them until they are set.
 */
using Dorvotro.DB_interface;
using System;

namespace Lynx
{
    /// <summary>
    /// Maps one row of TLicenseSyvozaMP per license bought through the marketplace; the attributes
    /// define the schema, the class holds no logic.
    /// </summary>
    [Table("TLicenseSyvozaMP")]
    public class NDLG_LicenseSyvozaMP
    {
        private int _id;
        private DateTime _modifyTime;
        private int? _modifyUserID;
        private DateTime _createTime;
        private int? _createUserID;
        private string _catalogUID;
        private int _quantity;
        private string _userID;
        private string _requestID;
        private string _subscriberID;
        private string _licenseID;
        private int _licTimestamp;
        private int _licExpiration;
        private string _orderNr;
        private string _customerName;
        private string _callbackURL;
        private int? _licenseFlatrateID;
        [Key]
        public int m_ID
        {
            get
            {
                return this._id;
            }
            set
            {
                this._id=value;
            }
        }
        [DefaultValue("CURRENT_TIMESTAMP")]
        public DateTime m_ModifyTime
        {
            get
            {
                return this._modifyTime;
            }
            set
            {
                this._modifyTime=value;
            }
        }
        [ForeignKey(column="ID", table="TUser")]
        public int? m_ModifyUserID
        {
            get
            {
                return this._modifyUserID;
            }
            set
            {
                this._modifyUserID=value;
            }
        }
        [Timestamp]
        public DateTime m_CreateTime
        {
            get
            {
                return this._createTime;
            }
            set
            {
                this._createTime=value;
            }
        }
        [ForeignKey(column="ID", table="TUser")]
        public int? m_CreateUserID
        {
            get
            {
                return this._createUserID;
            }
            set
            {
                this._createUserID=value;
            }
        }
        /// <summary>
        /// The empty-string default lives only in the attribute; the C# field starts as null, so
        /// code that builds an instance must assign it to hold an empty value.
        /// </summary>
        [DefaultValue("")]
        [Required]
        [StringLength(255u)]
        public string m_CatalogUID
        {
            get
            {
                return this._catalogUID;
            }
            set
            {
                this._catalogUID=value;
            }
        }
        /// <summary>
        /// The declared default is the text "1", but the int field starts at 0, not 1, until it is
        /// assigned.
        /// </summary>
        [DefaultValue("1")]
        [Required]
        public int m_Quantity
        {
            get
            {
                return this._quantity;
            }
            set
            {
                this._quantity=value;
            }
        }
        /// <summary>
        /// Holds the user as text of up to 255 characters, unlike the int? modify and create IDs,
        /// so no foreign key to TUser is declared for it.
        /// </summary>
        [DefaultValue("")]
        [Required]
        [StringLength(255u)]
        public string m_UserID
        {
            get
            {
                return this._userID;
            }
            set
            {
                this._userID=value;
            }
        }
        /// <summary>
        /// Capped at 36 characters, shorter than the 255 used for the other text columns here;
        /// m_SubscriberID and m_LicenseID share the same cap.
        /// </summary>
        [Required]
        [DefaultValue("")]
        [StringLength(36u)]
        public string m_RequestID
        {
            get
            {
                return this._requestID;
            }
            set
            {
                this._requestID=value;
            }
        }
        [DefaultValue("")]
        [StringLength(36u)]
        [Required]
        public string m_SubscriberID
        {
            get
            {
                return this._subscriberID;
            }
            set
            {
                this._subscriberID=value;
            }
        }
        [DefaultValue("")]
        [Required]
        [StringLength(36u)]
        [Index("LicenseID", 1, is_unique=true)]
        public string m_LicenseID
        {
            get
            {
                return this._licenseID;
            }
            set
            {
                this._licenseID=value;
            }
        }
        /// <summary>
        /// m_LicTimestamp and m_LicExpiration are plain int with a declared default of "0", so the
        /// type limits them to the Int32 range, up to 2147483647.
        /// </summary>
        [DefaultValue("0")]
        [Required]
        public int m_LicTimestamp
        {
            get
            {
                return this._licTimestamp;
            }
            set
            {
                this._licTimestamp=value;
            }
        }
        [DefaultValue("0")]
        [Required]
        public int m_LicExpiration
        {
            get
            {
                return this._licExpiration;
            }
            set
            {
                this._licExpiration=value;
            }
        }
        [Required]
        [DefaultValue("")]
        [Index("OrderNr", 1, is_unique=true)]
        [StringLength(255u)]
        public string m_OrderNr
        {
            get
            {
                return this._orderNr;
            }
            set
            {
                this._orderNr=value;
            }
        }
        [DefaultValue("")]
        [Required]
        [StringLength(255u)]
        public string m_CustomerName
        {
            get
            {
                return this._customerName;
            }
            set
            {
                this._customerName=value;
            }
        }
        [Required]
        [DefaultValue("")]
        [StringLength(255u)]
        public string m_CallbackURL
        {
            get
            {
                return this._callbackURL;
            }
            set
            {
                this._callbackURL=value;
            }
        }
        /// <summary>
        /// The only property with no attributes at all, so no length, required flag, default or
        /// foreign key is declared for it; int? lets it stay null.
        /// </summary>
        public int? m_LicenseFlatrateID
        {
            get
            {
                return this._licenseFlatrateID;
            }
            set
            {
                this._licenseFlatrateID=value;
            }
        }
        /// <summary>
        /// All fields start at C# defaults (null strings, 0 for m_Quantity and the two license
        /// ints) rather than the attribute defaults.
        /// </summary>
        public NDLG_LicenseSyvozaMP()
        {
        }
    }
}
