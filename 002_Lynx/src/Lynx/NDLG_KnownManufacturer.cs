/*
 * Describes a manufacturer in TKnownManufacturer with an ID, a name of at most 100 characters and
 * a Db_manufacturer_products value. The unique index on m_Name allows each name only once, and
 * TKnownPaper rows point here.
 */
namespace Lynx
{
    using Dorvotro.DB_interface;
    using System;
    using System.Data.SqlClient;
    using System.Diagnostics.CodeAnalysis;

    [Table("TKnownManufacturer")]
    public class NDLG_KnownManufacturer
    {
        private int _id;
        private string _name;
        private Db_manufacturer_products _products;

        [Key]
        public int m_ID { get { return this._id; } set { this._id = value; } }

        [Required, NoDefault, StringLength(100), Index(is_unique = true)]
        public string m_Name { get { return this._name; } set { this._name = value; } }

        [NoDefault]
        public Db_manufacturer_products m_Products { get { return this._products; } set { this._products = value; } }
    }
}
