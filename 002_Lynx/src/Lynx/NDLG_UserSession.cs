/*
 * Maps TUserSession rows. Each row holds a numeric m_ID key, the owning user, client and server
 * addresses and host names, a session identifier, a request counter and raw session bytes. Four
 * columns form one unique index named UserID, with m_UserID, m_ClientHostIP, m_ServerHostIP and
 * m_SessID in positions 1 to 4, so one user may have several rows as long as that combination
 * differs. The user link is declared with cascade arguments to TUser. Every property is a plain
 * accessor over its field.
 */
using Dorvotro.DB_interface;
using System;

namespace Lynx
{
    [Table("TUserSession")]
    public class NDLG_UserSession
    {
        private int _id;
        private int _userID;
        private string _clientHostIP;
        private string _serverHostIP;
        private string _sessID;
        private DateTime _modifyTime;
        private DateTime _createTime;
        private int _requestCount;
        private string _clientHostName;
        private string _serverHostName;
        private byte[] _sessionData;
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
        /// <summary>
        /// Named constraint TUser3 to TUser.ID, with k_cascade passed for both constraint arguments
        /// and no default; it is position 1 of the four-column unique index.
        /// </summary>
        [NoDefault]
        [ForeignKey("TUser3", Fk_constraint.k_cascade, Fk_constraint.k_cascade, table="TUser", column="ID")]
        [Index("UserID", 1, is_unique=true)]
        public int m_UserID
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
        [StringLength(46u)]
        [Required]
        [Index("UserID", 2)]
        public string m_ClientHostIP
        {
            get
            {
                return this._clientHostIP;
            }
            set
            {
                this._clientHostIP=value;
            }
        }
        [Required]
        [Index("UserID", 3)]
        [StringLength(46u)]
        public string m_ServerHostIP
        {
            get
            {
                return this._serverHostIP;
            }
            set
            {
                this._serverHostIP=value;
            }
        }
        /// <summary>
        /// m_SessID is part of the unique index but has no Required attribute, so it can be null;
        /// its cap is 128 characters.
        /// </summary>
        [StringLength(128u)]
        [Index("UserID", 4)]
        public string m_SessID
        {
            get
            {
                return this._sessID;
            }
            set
            {
                this._sessID=value;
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
        /// <summary>
        /// Unlike the other tables here, m_CreateTime has no Timestamp or default attribute, and
        /// m_RequestCount has no default either, so both keep their C# defaults (DateTime.MinValue
        /// and 0) until set.
        /// </summary>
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
        public int m_RequestCount
        {
            get
            {
                return this._requestCount;
            }
            set
            {
                this._requestCount=value;
            }
        }
        /// <summary>
        /// Both host names are Required and capped at 255 characters, while the matching IP columns
        /// use a 46-character cap.
        /// </summary>
        [Required]
        [StringLength(255u)]
        public string m_ClientHostName
        {
            get
            {
                return this._clientHostName;
            }
            set
            {
                this._clientHostName=value;
            }
        }
        [Required]
        [StringLength(255u)]
        public string m_ServerHostName
        {
            get
            {
                return this._serverHostName;
            }
            set
            {
                this._serverHostName=value;
            }
        }
        /// <summary>
        /// Raw bytes with no length or required attribute. The getter returns the same array
        /// reference the setter stored, so changing the array's contents also changes this object's
        /// data.
        /// </summary>
        public byte[] m_SessionData
        {
            get
            {
                return this._sessionData;
            }
            set
            {
                this._sessionData=value;
            }
        }
        public NDLG_UserSession()
        {
        }
    }
}
