using System;

/* -----------------------------------------------------------------------

   + ink pump maintenance timer + 

   -----------------------------------------------------------------------*/

namespace Dorvotro
{
    /// <summary>
    /// Works out when ink pump maintenance is next due from a schedule array: [0] last maintenance
    /// time, [1] interval in weeks, [2..] day names.
    /// </summary>
    public class Ink_maintenance
    {
        /* ---------------------------------

           get_last_maintenance_date

           --------------------------------- */
        public static DateTime get_last_maintenance_date(string p_time)
        {
            bool ok = false;
            // Null, empty or whitespace input falls back to the current local time.
            if (!string.IsNullOrEmpty(p_time) && !string.IsNullOrWhiteSpace(p_time))
                ok = true;

            DateTime date_time;
            if (!ok)
            {
                date_time = DateTime.Now;
            }
            else
            {
                System.Globalization.CultureInfo ci = new System.Globalization.CultureInfo("en");
                // Parsed with English culture so month and day names in the stored text are read
                // the same on every machine; malformed text throws a FormatException to the
                // caller.
                date_time = DateTime.Parse(p_time, ci);
            }
            return date_time;
        }

        /* ---------------------------------

           get_due_date

           --------------------------------- */
        /// <summary>
        /// A negative p_delay_in_secs (the default) means the schedule has no interval in seconds:
        /// without weeks, the next listed weekday after the last maintenance is due.
        /// </summary>
        public static DateTime get_due_date(string[] p_times, int p_delay_in_secs = -1)
        {
            // A null p_times throws here; an empty array starts from now.
            DateTime date_time = get_last_maintenance_date(p_times.Length > 0 ? p_times[0] : null);

            int weeks = 0;
            // A missing or non-numeric week count leaves weeks at 0 and takes the seconds-based
            // branch.
            if (p_times.Length > 1)
                Int32.TryParse(p_times[1], out weeks);

            if (weeks == 0) // interval in seconds ?
            {
                bool secs_available = false;
                bool date_stop = false;

                DateTime tmp_date_time = date_time;

                while (!date_stop)
                {
                    // The first step adds p_delay_in_secs once; after that the search moves a
                    // whole day at a time until an allowed weekday is hit.
                    if (p_delay_in_secs < 0 || secs_available) // initial there are no seconds available
                        tmp_date_time = tmp_date_time.AddDays(1);  // if we have seconds, then we check on calendar day
                    else
                        tmp_date_time = tmp_date_time.AddSeconds(p_delay_in_secs);
                    
                    if (p_times.Length > 2) // day
                    {
                        for (int day_nr = 2; day_nr < p_times.Length; day_nr++)
                        {
                            // Day names must match DayOfWeek member names exactly (for example
                            // "Tuesday"), otherwise Enum.Parse throws.
                            DayOfWeek d = (DayOfWeek)Enum.Parse(typeof(DayOfWeek), p_times[day_nr]);
                            if (tmp_date_time.DayOfWeek == d)
                            {
                                if (p_delay_in_secs < 0 || secs_available) 
                                    date_stop = true;
                                else
                                    date_stop = (tmp_date_time.CompareTo(DateTime.Now) >= 0); // at date is maybe also a later time then >now< is; we have to shift
                                break; // for loop
                            }
                        }
                    }
                    else
                    {
                        // Without a day list the due date is the first Monday reached.
                        if (tmp_date_time.DayOfWeek == DayOfWeek.Monday)
                        {
                            date_stop = true;
                        }
                    }
                    if (!date_stop)
                        secs_available = true;
                }
                date_time = tmp_date_time;
            }
            else // date = date + weeks*7 + 4; date = monday of the next week: 0 = next monday, 1 = 2nd, 2 = 3rd, 3 = 4th; directly after this weeks monday: 5
            {
                // Adding weeks*7+4 and then walking forward to the target day lands in the week
                // after the interval: for example last maintenance on a Monday with weeks=2 gives
                // +18 days, a Friday, then the next Monday at +21 days.
                date_time = date_time.AddDays(weeks*7+4);

                DayOfWeek d = DayOfWeek.Monday;
                if (p_times.Length > 2) // day
                {
                    d = (DayOfWeek)Enum.Parse(typeof(DayOfWeek), p_times[2]);
                }

                // Ends after at most six steps, since every weekday comes round within a week.
                while (!(date_time.DayOfWeek == d))
                {
                    date_time = date_time.AddDays(1);
                }
            }
            return date_time;
        }
    } /* ------------------------------------------------------------------------ Ink_maintenance class end ------------------------------------------------------------------------ */
}
