using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Threading;

namespace Jalnovex.Library
{
    /// <summary>
    /// Utc Timestamp Instance
    /// </summary>
    public static class CxUtcTimestamp
    {
        /// <summary>
        /// Lock guarding the start of the Timer Resolution Thread
        /// </summary>
        private static readonly object _syncLock = new object();

        /// <summary>
        /// True while the Timer Resolution Thread is running
        /// </summary>
        private static volatile bool _resolutionTimerStarted = false;

        /// <summary>
        /// The Timer Resolution Thread last started
        /// </summary>
        private static Thread _fileTimeThread;

        /// <summary>
        /// Frequency of the Stopwatch in ticks per second
        /// </summary>
        private static long _stopwatchFrequency;

        /// <summary>
        /// Stopwatch timestamp of the reference point
        /// </summary>
        private static long _stopwatchZero;

        /// <summary>
        /// System file time of the reference point
        /// </summary>
        private static long _resolutionTimerZero;

        /// <summary>
        /// Double buffer of the most recent high-resolution file times
        /// </summary>
        private static volatile long[] _nowValues = new long[2];

        /// <summary>
        /// Index of the current value in the double buffer
        /// </summary>
        private static volatile int _nowIndex = 0;

        /// <summary>
        /// Constructor
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static CxUtcTimestamp()
        {
            // Determine if the system timer supports fine enough resolution for our needs.
            // If it does, we'll avoid spawning a separate, high-priority thread for getting
            // timestamps (i.e., the Timer Resolution Thread) since, being a busy thread,
            // all it takes is one or two buggy applications to devastate a system.

            DateTime utcNow = DateTime.UtcNow;

            // Samples ten successive changes of the system clock and sums their step sizes to
            // measure its resolution.
            long prev = utcNow.ToFileTime();
            long delta = 0;

            for (int i = 0; i < 10; ++i)
            {
                utcNow = DateTime.UtcNow;
                long next = utcNow.ToFileTime();

                // Spins until the clock value changes, so each delta is exactly one clock step.
                while (next == prev)
                {
                    utcNow = DateTime.UtcNow;
                    next = utcNow.ToFileTime();
                }

                delta += (next - prev);
                prev = next;
            }

            // We use the system timer only if ten consecutive timer ticks span no
            // more than 11 milliseconds (110,000 file time units of 100 nanoseconds).

            UseSystemTimer = (delta <= 110000);

            _stopwatchZero = Stopwatch.GetTimestamp();
            _stopwatchFrequency = Stopwatch.Frequency;

            _resolutionTimerZero = DateTime.UtcNow.ToFileTime();

            for (int i = 0; i < 2; ++i)
            {
                // Both buffer slots start at the reference time so Now never reads zero before the
                // thread runs.
                _nowValues[i] = _resolutionTimerZero;
            }
        }

        /// <summary>
        /// Stops the Timer Resolution Thread
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Shutdown()
        {
            // The thread checks this flag each pass, so it stops within about a millisecond; Now
            // also falls back to the system clock straight away.
            _resolutionTimerStarted = false;
        }

        /// <summary>
        /// Starts the Timer Resolution Thread if the system timer can't keep up and if the
        /// Timer Resolution Thread hasn't been started already.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void StartHiResolutionTimer()
        {
            // If the system timer is too coarse and if the _now
            // properties are not yet being filled by the separate thread, start it.

            if (UseSystemTimer)
            {
                return;
            }

            // The check and set happen together under the lock so only one caller starts the
            // thread.
            lock (_syncLock)
            {
                if (_resolutionTimerStarted)
                {
                    return;
                }

                // A thread stopped by Shutdown is let finish first, so two never run at once.
                if (_fileTimeThread != null)
                {
                    _fileTimeThread.Join();
                }

                _resolutionTimerStarted = true;

                // A background thread so it does not keep the process alive at exit.
                _fileTimeThread = new Thread(FileTimeThreadLoop) { Priority = ThreadPriority.Highest, IsBackground = true };

                _fileTimeThread.Start();
            }
        }

        /// <summary>
        /// Code for the Timer Resolution Thread
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void FileTimeThreadLoop()
        {
            while (_resolutionTimerStarted)
            {
                // Update the System.DateTime value first.

                long systemFileTimeNow = DateTime.UtcNow.ToFileTime();

                // Now, update the performance counter value.

                long stopwatchNow = Stopwatch.GetTimestamp();

                // Writes go to the slot not currently published, and _nowIndex flips only after
                // the write, so readers always see a complete value.
                int lowValueIdx = ((_nowIndex == 0) ? 1 : 0);

                // While the system clock has not stepped, the time is extrapolated from the
                // Stopwatch: for a frequency of 10,000,000 and 5,000 elapsed counts the result is
                // the reference plus 5,000 file-time units.
                if (systemFileTimeNow == _resolutionTimerZero)
                {
                    if (stopwatchNow > _stopwatchZero)
                    {
                        _nowValues[lowValueIdx] = (systemFileTimeNow + ((stopwatchNow - _stopwatchZero) * 10000000L / _stopwatchFrequency));
                    }
                    else
                    {
                        // If the Stopwatch has not moved, the value still advances by one unit so
                        // successive readings keep increasing.
                        _nowValues[lowValueIdx] = (_nowValues[_nowIndex] + 1);
                    }
                }
                else
                {
                    // When the system clock steps, both reference points are reset to it so
                    // extrapolation restarts from the new value.
                    _resolutionTimerZero = systemFileTimeNow;
                    _stopwatchZero = stopwatchNow;
                    _nowValues[lowValueIdx] = systemFileTimeNow;
                }

                _nowIndex = lowValueIdx;

                Thread.Sleep(1);
            }
        }

        /// <summary>
        /// Returns true if the system timer has a fine enough resolution to support our
        /// high-resolution now needs.
        /// </summary>
        public static bool UseSystemTimer { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] private set; }

        /// <summary>
        /// Returns the current UTC time as a file time.
        /// </summary>
        public static long Now
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Returns the greater of either the system's fine-resolution clock, or
                // in the absence of a fine resolution timer, what DateTime.UtcNow.ToFileTime()
                // might return.

                if (_resolutionTimerStarted)
                {
                    // Taking the larger of the two keeps the result from falling behind the system
                    // clock if the thread is delayed.
                    return (Math.Max(_nowValues[_nowIndex], DateTime.UtcNow.ToFileTime()));
                }
                else
                {
                    return (DateTime.UtcNow.ToFileTime());
                }
            }
        }

        /// <summary>
        /// Convert an integer tick stamp to a local DateTime object.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DateTime ToDateTime(long utcTimestamp)
        {
            // FromFileTime converts to local time, unlike ToDateTimeUtc below.
            return DateTime.FromFileTime(utcTimestamp);
        }

        /// <summary>
        /// Convert an integer tick stamp to a UTC DateTime object.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DateTime ToDateTimeUtc(long utcTimestamp)
        {
            return DateTime.FromFileTimeUtc(utcTimestamp);
        }

        /// <summary>
        /// Create a string representation of a UTC timestamp with the time zone offset.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ToString(long utcTimestamp)
        {
            // Formats in local time with the machine's offset in the zzz part.
            return (DateTime.FromFileTime(utcTimestamp).ToString("yyyy-MM-ddTHH:mm:ss.fffzzz"));
        }

        /// <summary>
        /// Create a string representation of a UTC timestamp with an offset of 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ToStringZeroOffset(long utcTimestamp)
        {
            DateTimeOffset offset = DateTimeOffset.FromFileTime(utcTimestamp);
            // The Z is a literal; the time is first shifted to offset zero so the text is UTC.
            return (offset.ToOffset(TimeSpan.FromHours(0)).ToString("yyyy-MM-ddTHH:mm:ss.fffZ"));
        }

        /// <summary>
        /// Create a string representation of a UTC timestamp with the specified time zone offset.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ToStringWithOffset(long utcTimestamp, int offsetInHours)
        {
            DateTimeOffset offset = DateTimeOffset.FromFileTime(utcTimestamp);
            return (offset.ToOffset(TimeSpan.FromHours(offsetInHours)).ToString("yyyy-MM-ddTHH:mm:ss.fffzzz"));
        }

        /// <summary>
        /// Parses a timestamp string in the format YYYY-MM-DDTHH:MM:SS.FFFZZ
        /// and returns it as a file time.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static long Parse(string timestamp)
        {
            // A trailing Z selects the UTC format; anything else must carry a numeric offset such
            // as +02:00. A null timestamp throws here.
            if (timestamp.Trim().EndsWith("Z"))
            {
                // The untrimmed string is parsed, so surrounding whitespace that passed the Z
                // check still fails the exact parse.
                return DateTimeOffset.ParseExact(
                   timestamp,
                   "yyyy-MM-ddTHH:mm:ss.fffZ",
                   null,
                   System.Globalization.DateTimeStyles.AssumeUniversal).ToFileTime();
            }

            return DateTime.ParseExact(
                timestamp,
                "yyyy-MM-ddTHH:mm:ss.fffzzz",
                null).ToFileTime();
        }
    }
}
