/*
 * Checks the schema updater against empty databases that Db.Fresh drops and recreates for each
 * test. One test runs the whole schema update twice and expects a report containing TJobTask's
 * creation the first time and no report the second time. The other builds one table from
 * Schema_probe's attributes, runs the returned SQL itself, and then reads information_schema and
 * inserts rows to confirm the index name, the default and the cascading foreign key.
 */
using System;
using System.Data.Odbc;
using Dorvotro.DB_interface;
using Xunit;

namespace MelnoRel.Tests
{
    public class SchemaTests
    {
        [Fact]
        public void Schema_start_creates_every_table_and_a_second_run_changes_nothing()
        {
            string connection = Db.Fresh("schema");
            string report, error;
            // The error text is passed as the assert message, so a failing run shows why.
            Assert.True(DB_struct_updater.update_ctw_db_tables(true, connection, out report, out error), error);
            Assert.Contains("CREATE TABLE TJobTask", report);
            Assert.True(DB_struct_updater.update_ctw_db_tables(true, connection, out report, out error), error);
            // A null report on the second run means the first run left nothing to change.
            Assert.Null(report);
        }

        [Flags]
        public enum Probe_flags : byte { k_first = 1, k_second = 2 }

        /// <summary>A table with a named order-0 index, a byte flags set, a dated default, a binary string and a delete-only foreign key.</summary>
        [Table("TSchemaProbe")]
        public class Schema_probe
        {
            /// <summary>
            /// The queries below name the columns ID, Solo, Since and ParentID, so column names are
            /// the property names without their m_ prefix.
            /// </summary>
            [Key] public int m_ID { get; set; }
            [Index("Solo", 0)] public int m_Solo { get; set; }
            public Probe_flags m_Flags { get; set; }
            [DefaultValue("2000-01-02 03:04:05")] public DateTime m_Since { get; set; }
            [Required, Binary, StringLength(20)] public string m_Code { get; set; }
            [ForeignKey("TSchemaProbeParent", on_delete = Fk_constraint.k_cascade, table = "TSchemaProbe", column = "ID")]
            public int? m_ParentID { get; set; }
        }

        [Fact]
        public void A_table_gets_each_declared_column_and_key_and_a_second_run_changes_nothing()
        {
            using (var connection = new OdbcConnection(Db.Fresh("probe")))
            {
                connection.Open();
                string table, sql;
                bool seeding;
                Func<string, object> run = p_sql => new OdbcCommand(p_sql, connection).ExecuteScalar();
                // The returned SQL is not run here; the test runs it itself, and the second call
                // must then find the table complete and return null SQL.
                Assert.True(Column_manager.update_table(connection, typeof(Schema_probe), out table, out sql, out seeding, false));
                run(sql);
                Assert.True(Column_manager.update_table(connection, typeof(Schema_probe), out table, out sql, out seeding, false));
                Assert.Null(sql);
                Assert.Equal("Solo", run("SELECT INDEX_NAME FROM information_schema.STATISTICS WHERE TABLE_SCHEMA=DATABASE() AND COLUMN_NAME='Solo'"));
                Assert.Contains("2000-01-02 03:04:05", (string)run("SELECT COLUMN_DEFAULT FROM information_schema.COLUMNS WHERE TABLE_SCHEMA=DATABASE() AND COLUMN_NAME='Since'"));
                run("INSERT INTO TSchemaProbe (ID) VALUES (1)");
                // Row 2 points at row 1 through ParentID, so deleting row 1 must cascade to row 2
                // and leave the table empty.
                run("INSERT INTO TSchemaProbe (ID, ParentID) VALUES (2, 1)");
                run("DELETE FROM TSchemaProbe WHERE ID = 1");
                Assert.Equal(0L, Convert.ToInt64(run("SELECT COUNT(*) FROM TSchemaProbe")));
            }
        }
    }
}
