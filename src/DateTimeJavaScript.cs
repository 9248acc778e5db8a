/*
 * Converts DateTime and TimeSpan values into JavaScript millisecond counts. DateTime is measured
 * from the Unix epoch in UTC.
 */
using System;

namespace DevExpress.ExpressApp.Mobile {
    public static class DateTimeJavaScript {
        static readonly long DateTimeMinTimeTicks = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).Ticks;
        public static long ToJavaScriptTicks(this DateTime dateTime) {
            // A DateTime tick is 100 ns, so 10,000 ticks make 1 ms. One second after the epoch
            // gives 10,000,000 / 10,000 = 1000.
            return (dateTime.ToUniversalTime().Ticks - DateTimeMinTimeTicks) / 10000;
        }
        public static long ToJavaScriptTicks(this TimeSpan timeSpan) {
            return timeSpan.Ticks / 10000;
        }
    }
}
