/*
 * Marks a property as part of an index; AllowMultiple lets one property sit in several indexes,
 * each with a name and an order, plus uniqueness and auto-increment flags.
 */
using System;

namespace Dorvotro.DB_interface
{
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = true)]
    public sealed class IndexAttribute : Attribute
    {
        private string m_name;   
        private int m_order;
        private bool m_is_unique;
        private bool m_auto_increment;
    
        /// <summary>
        /// With no arguments Name stays null and Order is -1 rather than the default 0.
        /// </summary>
        public IndexAttribute() 
        { 
            Order = -1; 
        }
       
        public IndexAttribute(string p_index_name, int p_order)
        {
            Name = p_index_name;
            Order = p_order;
        }
      
        public string Name
        {
            get { return m_name; }
            private set { m_name = value; }
        }
        public int Order
        {
            get { return m_order; }
            private set { m_order = value; }
        }

        public bool is_unique
        {
            get { return m_is_unique; }
            set { m_is_unique = value; }
        }

        public bool AutoIncrement
        {
            get { return m_auto_increment; }
            set { m_auto_increment = value; }
        }
    }
       
   
}
