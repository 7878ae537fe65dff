using System;

namespace OncoBox2.Extensions
{
    /// <summary>
    /// Provides extension methods for working with DateTime instances, including methods to get the beginning and end
    /// of a day.
    /// </summary>
    /// <remarks>These extensions are useful when you need to compare or manipulate date and time values to cover
    /// the complete range of a day, such as for filtering events or generating reports. All returned DateTime values
    /// specify UTC as their kind.</remarks>
    public static class DateTimeExtensions
    {
        /// <summary>
        /// Returns a new DateTime value representing the start of the specified day (midnight).
        /// </summary>
        /// <param name="dt">The DateTime value representing the day whose beginning to return. The time portion is ignored.</param>
        /// <returns>A DateTime value set to midnight (00:00:00.000) of the specified day, with the same date as the input and a
        /// kind of UTC.</returns>
        public static DateTime BeginOfDay(this DateTime dt)
        {
            // The input's Kind is not converted, only relabelled. A local 2024-05-01 23:30 becomes
            // 2024-05-01 00:00 UTC, not the UTC date of that instant.
            return new DateTime(dt.Year, dt.Month, dt.Day, 0, 0, 0, 0, DateTimeKind.Utc);
        }

        /// <summary>
        /// Returns a new DateTime value representing the end of the day (23:59:59.999) in UTC for the specified date.
        /// </summary>
        /// <param name="dt">The DateTime value for which to determine the corresponding end-of-day time. The time component is ignored.</param>
        /// <returns>A DateTime value set to 23:59:59.999 UTC on the same date as the input value.</returns>
        public static DateTime EndOfDay(this DateTime dt)
        {
            // The end is 999 ms past 23:59:59, so ticks between .999 and midnight fall outside the
            // range. Range checks with <= miss values up to 0.9999 ms before midnight.
            return new DateTime(dt.Year, dt.Month, dt.Day, 23, 59, 59, 999, DateTimeKind.Utc);
        }
    }
}
