/*
 * Names the table a class maps to; the name comes only from the required constructor argument.
 */
using System;

namespace Dorvotro.DB_interface
{
    public sealed class TableAttribute : Attribute
    {
        private string m_name;

        public TableAttribute(string p_table_name)
        {
            Name = p_table_name;
        }
        
        public string Name
        {
            get { return m_name; }
            private set { m_name = value; }
        }
    }
}
