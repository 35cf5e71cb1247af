using System;
using System.Globalization;
using Dorvotro;
using Xunit;

namespace MelnoRel.Tests
{
    /// <summary>The ink-maintenance rules the tray program rests on.</summary>
    public class InkMaintenanceTests
    {
        [Fact]
        public void Due_date_follows_weeks_and_weekday_from_the_last_maintenance()
        {
            // Monday 2026-11-02 with two weeks: +18 days is a Friday, then the next Monday.
            Assert.Equal(new DateTime(2026, 11, 23), Ink_maintenance.get_due_date(new[] { "11/02/2026", "2" }));
            Assert.Equal(new DateTime(2026, 11, 24), Ink_maintenance.get_due_date(new[] { "11/02/2026", "2", "Tuesday" }));
            // Without weeks: the next listed weekday after the last maintenance.
            Assert.Equal(new DateTime(2026, 11, 6), Ink_maintenance.get_due_date(new[] { "11/02/2026", "0", "Friday", "Sunday" }));
            Assert.Equal(new DateTime(2026, 11, 9), Ink_maintenance.get_due_date(new[] { "11/02/2026" }));
            // With an interval in seconds, a due time still ahead on a listed weekday is kept.
            DateTime tomorrow = DateTime.Today.AddDays(1);
            Assert.Equal(tomorrow, Ink_maintenance.get_due_date(new[] { DateTime.Today.AddDays(-1).ToString("MM/dd/yyyy", CultureInfo.InvariantCulture), "0",
                tomorrow.DayOfWeek.ToString() }, 2 * 24 * 3600));
        }

        [Fact]
        public void Last_maintenance_date_is_read_back_in_the_format_it_is_stored()
        {
            Assert.Equal(new DateTime(2026, 3, 7), Ink_maintenance.get_last_maintenance_date("03/07/2026"));
            Assert.True((DateTime.Now - Ink_maintenance.get_last_maintenance_date(" ")).TotalMinutes < 1);
            Assert.Throws<FormatException>(() => Ink_maintenance.get_last_maintenance_date("not a date"));
        }
    }
}
