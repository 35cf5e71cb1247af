/*
 * Stores a user whose login name contains an apostrophe through the record update, then finds it
 * with a ? parameter on a pooled connection. Getting back the same ID shows that the quote
 * travelled as bound data and not as SQL text.
 */
using Dorvotro.ColorTunerWeb;
using MelnoRel.net;
using Xunit;

namespace MelnoRel.Tests
{
    public class DbSetTests
    {
        [Fact]
        public void A_value_with_a_quote_goes_through_the_parameter_binding()
        {
            string error = null;
            var connection = Dorvotro.Odbc_intf.get_persistent_connection("DSN=" + Db.Dsn, out error);
            var user = Site.User();
            user.m_LoginName = Site.Unique("o'brien");
            Assert.True(DB.g_db_context.Users.update_record(user, out error), error);
            using (var reader = Dorvotro.Odbc_intf.db_query_ex(connection, "SELECT ID FROM TUser WHERE LoginName=?", ref error, user.m_LoginName))
            {
                Assert.Null(error);
                Assert.True(reader.Read());
                Assert.Equal(user.m_ID, reader.GetInt32(0));
            }
            Dorvotro.Odbc_intf.return_persistent_connection(connection);
        }
    }
}
