/*
 * Formats how far a DateTime lies from now into an upper-case phrase counting days, hours, minutes
 * or seconds, either ahead ("TO COME") or past ("AGO"). The value is subtracted from
 * DateTime.UtcNow with no time-zone conversion.
 */
using System;
namespace Zalreria
{
    public static class TimePassedConverter
    {
        public static string Convert (DateTime time)
        {
            var diff = DateTime.UtcNow - time;
            var seconds = diff.TotalSeconds;
            // Future times are tested from the widest unit down, so -90000 seconds gives 90000 /
            // 86400 ≈ 1.04, which rounds to "1 DAY TO COME".
            if (seconds < -86400)
            {
                var coming_days = System.Convert.ToInt32(Math.Abs(seconds/86400));
                if (coming_days == 1)
                {
                    return coming_days + " DAY TO COME";
                }
                return coming_days + " DAYS TO COME";
            }
            if (seconds < -3600)
            {
                var coming_hours = System.Convert.ToInt32(Math.Abs(seconds/3600));
                if (coming_hours == 1)
                {
                    return coming_hours + " HOUR TO COME";
                }
                return coming_hours + " HOURS TO COME";
            }
            if (seconds < -60)
            {
                var coming_mins = System.Convert.ToInt32(Math.Abs(seconds/60));
                if (coming_mins == 1)
                {
                    return coming_mins + " MINUTE TO COME";
                }
                return coming_mins + " MINUTES TO COME";
            }
            if (seconds < 0)
            {
                return System.Convert.ToInt32(Math.Abs(seconds)) + " SECONDS TO COME";
            }
            if (seconds < 60)
            {
                // Convert.ToInt32 rounds to the nearest integer with halves going to even, so 59.6
                // seconds reads "60 SECONDS AGO" and 150 seconds in the next branch reads "2
                // MINUTES AGO".
                return System.Convert.ToInt32(seconds) + " SECONDS AGO";
            }
            if (seconds < 3600)
            {
                var mins = System.Convert.ToInt32(seconds/60);
                if (mins == 1)
                {
                    return mins + " MINUTE AGO";
                }
                return mins + " MINUTES AGO";
            }
            if (seconds < 86400)
            {
                var hours = System.Convert.ToInt32(seconds/3600);
                if (hours == 1)
                {
                    return hours + " HOUR AGO";
                }
                return hours + " HOURS AGO";

            }
            // Anything from a day up counts in days, so 129600 seconds (1.5 days) rounds to even
            // and reads "2 DAYS AGO".
            var days = System.Convert.ToInt32(seconds/86400);
            if (days == 1)
            {
                return days + " DAY AGO";
            }
            return days + " DAYS AGO";
        }
    }
}
