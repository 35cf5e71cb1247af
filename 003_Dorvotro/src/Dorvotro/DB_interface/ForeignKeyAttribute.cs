/*
 * Attribute that carries foreign-key metadata: an optional constraint name fixed at construction,
 * the referenced table and column set as named properties, and the update and delete actions as
 * Fk_constraint values.
 */
using System;

namespace Dorvotro.DB_interface
{
    public sealed class ForeignKeyAttribute : Attribute
    {
        private string m_name;
        private string m_table;
        private string m_column;
        private Fk_constraint m_on_update;
        private Fk_constraint m_on_delete;

        /// <summary>
        /// Plain [ForeignKey] binds to this parameterless constructor rather than the all-optional
        /// one; both leave Name null and both actions at k_nothing.
        /// </summary>
        public ForeignKeyAttribute()
        {
            Name = null;
            on_update = Fk_constraint.k_nothing;
            on_delete = Fk_constraint.k_nothing;
        }

        public ForeignKeyAttribute(string p_constraint_name = null, Fk_constraint on_update = Fk_constraint.k_nothing, Fk_constraint on_delete = Fk_constraint.k_nothing)
        {
            Name = p_constraint_name;
            this.on_update = on_update;
            this.on_delete = on_delete;
        }

        public string Name
        {
            get { return m_name; }
            private set { m_name = value; }
        }
      
        /// <summary>
        /// No constructor takes table or column, so they are only set through named arguments or
        /// assignment and stay null otherwise.
        /// </summary>
        public string table
        {
            get { return m_table; }
            set { m_table = value; }
        }
        public string column
        {
            get { return m_column; }
            set { m_column = value; }
        }
        public Fk_constraint on_update
        {
            get { return m_on_update; }
            set { m_on_update = value; }
        }
        public Fk_constraint on_delete
        {
            get { return m_on_delete; }
            set { m_on_delete = value; }
        }
    }
}
