/*
 * Three attributes: one holds a default value of any type, fixed at construction, and two carry no
 * data, so only their presence on a member counts.
 */
using System;

namespace Dorvotro.DB_interface
{
    public sealed class DefaultValueAttribute : Attribute
    {
        private object m_default;

        public DefaultValueAttribute(object p_default_value)
        {
            Default = p_default_value;
        }

        public object Default 
        {
            get { return m_default; }
            private set { m_default = value; }
        }
    }
    
    public sealed class NoDefaultAttribute : Attribute { }
    
    public sealed class BoolIsEnumAttribute : Attribute { }

}
