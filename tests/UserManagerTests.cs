/*
 * Drives the user manager through its form posts and AsyncCT requests, then checks each outcome by
 * reading the database directly. Each test makes its own uniquely named printers, queues and
 * users, and touches no existing row except the administrator account. Sessions opened with the
 * native flag are the ones expected to manage users, and plain sessions are expected to be
 * refused. Several refusals show nothing in the answer, so they are checked as unchanged rows or
 * as message codes appended to the site's log.
 */
using Dorvotro;
using Dorvotro.ColorTunerWeb;
using MelnoRel.net;
using Xunit;

namespace MelnoRel.Tests
{
    /// <summary>usermanager2.aspx and its AsyncCT requests.</summary>
    public class UserManagerTests
    {
        /// <summary>
        /// Looks the user up by login name rather than ID, so a refused rename shows as the old
        /// name still found, and a deletion shows as null.
        /// </summary>
        private static User_info Load(string p_login_name)
        {
            string error;
            var row = DB.g_db_context.Users.find_single("WHERE LoginName = " + DB.db_quote(p_login_name), out error);
            return row == null ? null : User_info.create_with_id(row.m_ID, out error);
        }

        [Fact]
        public void A_super_user_creates_edits_lists_and_deletes_a_user()
        {
            var printer = Site.Printer();
            var queue = Site.Queue(printer);
            string error;
            var queue_info = Queue_info.create_with_id(queue.m_WorkflowTypeID, out error);
            var admin = new Site(Site.User().m_ID, true);
            string name = Site.Unique("a_new");
            // Fields go as name/value pairs; the queue ID is in both the list and the enabled
            // arrays, which the test expects to grant the new user that queue.
            admin.Post("usermanager2.aspx", "formname", "userform", "mode", "new_user", "um_input_name", name, "um_input_passwd", "secret",
                "um_input_email", "new@localhost", "um_input_priv_super_user", "1", "um_input_priv_certify_print", "1",
                "um_queues_inlist[]", queue.m_WorkflowTypeID.ToString(), "um_queues_enabled[]", queue.m_WorkflowTypeID.ToString());
            var user = Load(name);
            Assert.NotNull(user);
            Assert.Equal("new@localhost", user.email_address);
            Assert.True(user.get_privilege(Priv.super_user));
            Assert.True(user.get_privilege(Priv.certify_print));
            Assert.False(user.get_privilege(Priv.limit_print));
            Assert.True(queue_info.get_printer_queue_privilege(user));

            admin.Post("usermanager2.aspx", "formname", "userform", "mode", "edit_user", "userid", user.id.ToString(), "um_input_email", "changed@localhost",
                "um_input_priv_super_user", "1", "um_input_priv_certify_print", "1");
            Assert.Equal("changed@localhost", Load(name).email_address);

            var other = Site.User();
            // The leading "0" makes this login sort just before the new user's name in ascending
            // order.
            other.m_LoginName = "0" + name;
            DB.g_db_context.Users.update_record(other, out error);
            // The same request is expected to reverse the order on its second call, so the site
            // keeps the sort direction between requests of one session.
            string list = admin.Async("REQTYPE=getUm2UserView&REQPARAM1=1");
            // Matching ">name<" avoids hitting the other login, which contains the name as a
            // suffix.
            Assert.True(list.IndexOf(other.m_LoginName) < list.IndexOf(">" + name + "<"));
            list = admin.Async("REQTYPE=getUm2UserView&REQPARAM1=1");
            Assert.True(list.IndexOf(other.m_LoginName) > list.IndexOf(">" + name + "<"));
            Assert.Contains("name=\"userid\" value=\"" + user.id + "\"", admin.Async("REQTYPE=um2EditUser&REQPARAM1=" + user.id));

            admin.Async("REQTYPE=deleteUser&REQPARAM1=" + user.id);
            Assert.Null(Load(name));
        }

        [Fact]
        public void The_user_manager_refuses_what_its_checks_forbid()
        {
            var plain_user = Site.User();
            var plain = new Site(plain_user.m_ID);
            // A plain session asking for the new-user form is expected to get this message code in
            // brackets in the answer.
            Assert.Contains("[" + 134850219 + "]", plain.Async("REQTYPE=um2NewUser"));
            // A self-rename attempt; finding the old name afterward shows that it was refused.
            plain.Post("usermanager2.aspx", "formname", "userform", "mode", "edit_user", "userid", plain_user.m_ID.ToString(), "um_input_name", plain_user.m_LoginName + "x");
            Assert.NotNull(Load(plain_user.m_LoginName));
            // A plain user creates no user and grants no privilege or queue, not even to themself.
            string error, name = Site.Unique("by_plain");
            plain.Post("usermanager2.aspx", "formname", "userform", "mode", "new_user", "um_input_name", name, "um_input_passwd", "secret");
            Assert.Null(Load(name));
            plain.Post("usermanager2.aspx", "formname", "userform", "mode", "edit_user", "userid", plain_user.m_ID.ToString(), "um_input_priv_super_user", "1");
            Assert.False(Load(plain_user.m_LoginName).get_privilege(Priv.super_user));
            var group = Site.Insert(DB.g_db_context.UserGroups, new Ctw_UserGroup { m_Name = Site.Unique("group"), m_InternalName = Site.Unique("group") });
            var queue = Site.Queue(Site.Printer(), group.m_ID);
            plain.Post("usermanager2.aspx", "formname", "userqueueform", "queueid", queue.m_WorkflowTypeID.ToString(),
                "um_user_queue_inlist[]", plain_user.m_ID.ToString(), "um_user_queue_enabled[]", plain_user.m_ID.ToString());
            // The queue is limited to a fresh group the plain user is not in, and the plain user's
            // own post must not add them to it.
            Assert.False(Queue_info.create_with_id(queue.m_WorkflowTypeID, out error).get_printer_queue_privilege(Load(plain_user.m_LoginName)));

            var admin_user = Site.User();
            var admin = new Site(admin_user.m_ID, true);
            // Neither the acting user nor the administrator account may be deleted, even from a
            // native session; the administrator is created first if the database lacks it.
            admin.Async("REQTYPE=deleteUser&REQPARAM1=" + admin_user.m_ID);
            Assert.NotNull(Load(admin_user.m_LoginName));
            var administrator = Load("administrator") ?? User_info.create_new_user("administrator", "pw", 0, out error);
            admin.Async("REQTYPE=deleteUser&REQPARAM1=" + administrator.id);
            Assert.NotNull(Load("administrator"));

            var taken = Site.User();
            // Taking the log end before each post makes Log return only what that post appended.
            long log = Site.Log_end();
            admin.Post("usermanager2.aspx", "formname", "userform", "mode", "edit_user", "userid", plain_user.m_ID.ToString(), "um_input_name", taken.m_LoginName);
            Assert.Contains("[" + Message.USER_NAME_USED + "]", Site.Log(log));
            log = Site.Log_end();
            // A name with a slash is expected to be rejected as invalid.
            admin.Post("usermanager2.aspx", "formname", "userform", "mode", "edit_user", "userid", plain_user.m_ID.ToString(), "um_input_name", "bad/name");
            Assert.Contains("[" + Message.INVALID_USER_NAME + "]", Site.Log(log));
            // Both renames were refused, so the original login name still loads.
            Assert.NotNull(Load(plain_user.m_LoginName));
        }
    }
}
