/*
 * Maps one privilege grant for a user onto TUserPriv, keyed by the pair of user ID and granted
 * privilege ID, in that order.
 */
using System;
using System.Data.SqlClient;

using Dorvotro.DB_interface;

namespace Dorvotro.ColorTunerWeb {
  [Table("TUserPriv")]
  public class Ctw_UserPriv {
    /// <summary>
    /// The foreign key TUser2 to TUser.ID passes k_cascade for both constraint arguments.
    /// </summary>
    [Key(Order = 1)]
    [NoDefault]
    [ForeignKey("TUser2", Fk_constraint.k_cascade, Fk_constraint.k_cascade, table = "TUser", column = "ID")]
      public Int32 m_UserID { get; set; }

    [Key(Order = 2)]
    [NoDefault]
      public Int32 m_GrantedPrivID { get; set; }

    [DefaultValue("CURRENT_TIMESTAMP")]
    public DateTime m_ModifyTime { get; set; }

    public Nullable<Int32> m_ModifyUserID { get; set; }

    [Timestamp]
    public DateTime m_CreateTime { get; set; }

    public Nullable<Int32> m_CreateUserID { get; set; }

    [StringLength(255u)]
    [Required]
      public String m_Description { get; set; }
  }
}
