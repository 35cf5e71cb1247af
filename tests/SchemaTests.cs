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
            Assert.True(DB_struct_updater.update_ctw_db_tables(true, connection, out report, out error), error);
            Assert.Contains("CREATE TABLE TJobTask", report);
            Assert.True(DB_struct_updater.update_ctw_db_tables(true, connection, out report, out error), error);
            // A second run on the updated database has nothing to change, so the report is null.
            Assert.Null(report);
        }
    }
}
