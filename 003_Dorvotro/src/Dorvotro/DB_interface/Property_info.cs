/*
 * Describes one reflected property as a database column. It records the column name, the enum type
 * behind the property with its converted-name-to-value map and [Flags] state, and the key,
 * required, default, date, password and bool-as-enum settings read from the property's attributes.
 * get_enum_type_info is shared with Dorvotro_db_context.string_to_enum, so parsing a stored enum
 * string and describing a column use the same name map.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Dorvotro.DB_interface
{
    public class Property_info
    {
        public PropertyInfo m_property = null;

        public String m_db_field_name = null;
      
        /// <summary>
        /// The enum type behind the property, unwrapped from Nullable&lt;E&gt;; it stays null when
        /// the property is not an enum.
        /// </summary>
        public Type m_enum_property = null;
        /// <summary>
        /// Filled only when m_enum_property is set, by get_enum_type_info.
        /// </summary>
        public Dictionary<String, Int64> m_enum_values_map = null;

        public Object m_default_value = null;
        public Int32 m_primary_key_order = 0; // 0 means no key (like "id"), 1 means first key column(usually the only one), 2 means second key column, etc.
        /// <summary>
        /// Set by any KeyAttribute, including one whose Order is 0.
        /// </summary>
        public Boolean m_is_primary_key_column = false;
        public Boolean m_is_auto_increment_column = false;

        public Boolean m_enum_is_flags = false;

        public Boolean m_is_required = false;
        public Boolean m_is_date_only = false;
        public Boolean m_is_password_field = false;

        public Boolean m_bool_is_enum = false;

        /// <summary>
        /// Reads only attributes declared on the property itself (inherit is false). If one kind of
        /// attribute appears twice, the later one in the returned array sets the default or key
        /// values.
        /// </summary>
        public static Property_info create_from_property(PropertyInfo p_property)
        {
            Property_info retval = new Property_info();

            // Strip any "m_" prefix.
            retval.m_property = p_property;
            retval.m_db_field_name = retval.m_property.Name;
            // Example: m_user_id becomes user_id; a name without the prefix is used unchanged.
            if (retval.m_db_field_name.StartsWith("m_"))
                retval.m_db_field_name = retval.m_db_field_name.Substring(2);
                
            System.Type prop_type = retval.m_property.PropertyType;
            if (prop_type.BaseType == typeof(System.Enum))
            {
                retval.m_enum_property = prop_type;
            }
            else
            {
                if (prop_type.IsGenericType && prop_type.GetGenericTypeDefinition() == typeof(Nullable<>))
                {
                    if (prop_type.GetGenericArguments()[0].BaseType == typeof(System.Enum))
                    {
                        retval.m_enum_property = prop_type.GetGenericArguments()[0];
                    }
                }
            }

            if (retval.m_enum_property != null)
            {
                get_enum_type_info(retval.m_enum_property, out retval.m_enum_values_map, out retval.m_enum_is_flags);
            }

            Object[] attributes;
            attributes = retval.m_property.GetCustomAttributes(false);
            for (Int32 i = 0; i < attributes.Length; i ++)
            {
                Object an_attribute = attributes[i];
                if (an_attribute is RequiredAttribute)
                {
                    retval.m_is_required = true;
                }
                else if (an_attribute is DefaultValueAttribute)
                {
                    DefaultValueAttribute a_default_value_attribute = (DefaultValueAttribute)an_attribute;
                    retval.m_default_value = a_default_value_attribute.Default;
                }
                else if (an_attribute is KeyAttribute)
                {
                    retval.m_is_primary_key_column = true;
                    KeyAttribute a_key_attribute = (KeyAttribute)an_attribute;
                    retval.m_primary_key_order = a_key_attribute.Order;
                    // Order 0 makes the column auto increment whatever AutoIncrement says; any
                    // other order copies AutoIncrement as given.
                    if (retval.m_primary_key_order == 0)
                        retval.m_is_auto_increment_column = true; // Only implicity or single id keys are auto increment, otherwise, they cannot be inferred.
                    else
                        retval.m_is_auto_increment_column = a_key_attribute.AutoIncrement;
                }
                else if (an_attribute is DateAttribute)
                {
                    retval.m_is_date_only = true;
                }
                else if (an_attribute is PasswordAttribute)
                {
                    retval.m_is_password_field = true;
                }
                else if (an_attribute is BoolIsEnumAttribute)
                {
                    retval.m_bool_is_enum = true;
                }
            }

            return retval;
        }

        /// <summary>
        /// Maps each member's converted name to its Int64 value and reports whether FlagsAttribute
        /// sits on the enum type. If two members convert to the same name, the later member's value
        /// stays in the map.
        /// </summary>
        public static void get_enum_type_info(Type p_enum_property, out Dictionary<String, Int64> p_enum_values_map, out Boolean p_enum_is_flags)
        {
            p_enum_values_map = new Dictionary<String, Int64>();

            p_enum_is_flags = false;

            String[] enum_names = p_enum_property.GetEnumNames();
            Array enum_values = p_enum_property.GetEnumValues();

            TypeCode type_code = Type.GetTypeCode(p_enum_property);

            for (Int32 i3 = 0; i3 < enum_names.Length; i3++)
            {
                String a_name = Column_manager.gen_odbc_enum_name(enum_names[i3]);
                // The value is read at the same index as the name, relying on GetEnumNames and
                // GetEnumValues listing members in the same order.
                p_enum_values_map[a_name] = Column_manager.get_enum_value(enum_values, i3, type_code);
            }

            Object[] enum_attributes = p_enum_property.GetCustomAttributes(false);
            for (Int32 i4 = 0; i4 < enum_attributes.Length; i4++)
            {
                Object an_attribute = enum_attributes[i4];
                if (an_attribute is System.FlagsAttribute)
                {
                    p_enum_is_flags = true;
                }
            }
        }
    }
}
