/*
 * Wraps Monitor on the LogLock instance itself. When the Threading category is on, it logs each
 * attempt, acquisition and release with the thread name and nesting depth. A thread blocked in
 * Lock leaves a locking line with no matching locked line, which points at contention or deadlock.
 * Because Monitor is reentrant, the owning thread may nest Lock calls, and each one needs a
 * matching Unlock.
 */
namespace Jalnovex.Library.Logging
{
    using System;
    using System.Threading;

    /// <summary>
    /// An instrumented lock implementation to enable detection of
    /// deadlocks and feedback on lock contention.
    /// </summary>
    public class LogLock
    {
        private readonly string name;
        private int recursionLevel;
        private String lockedBy;
        private int lockingThreadId;

        public LogLock(string name)
        {
            this.name = name;
        }

        public string Name
        {
            get
            {
                return name;
            }
        }

        public int RecursionLevel
        {
            get
            {
                return recursionLevel;
            }
        }

        public String LockedBy
        {
            get
            {
                return lockedBy;
            }
        }

        public void Lock(string source)
        {
            string threadName = Translation.CurrentThreadName();

            if (Log.IsCategoryEnabled(LogCategory.Threading))
            {
                Log.Write(LogCategory.Threading, source, String.Format("TID {0} locking {1}", threadName, this.name));
            }

            Monitor.Enter(this);

            // Counted only after Monitor.Enter, so the monitor guards it; nested Lock calls by the
            // owner raise it to 1, 2, 3.
            ++recursionLevel;

            if (Log.IsCategoryEnabled(LogCategory.Threading))
            {
                Log.Write(LogCategory.Threading, source, String.Format("TID {0} locked {1} ({2})", threadName, this.name, recursionLevel));
            }

            lockingThreadId = AppDomain.GetCurrentThreadId();
            lockedBy = threadName;
        }

        public void Unlock(String source)
        {
            // Logs the owner recorded by Lock rather than reading the current thread name.
            string threadName = lockedBy;

            if (Log.IsCategoryEnabled(LogCategory.Threading))
            {
                Log.Write(LogCategory.Threading, source, String.Format("TID {0} unlocking {1} ({2})", threadName, this.name, recursionLevel));
            }

            // Decremented and cleared before Monitor.Exit, so no other thread sees stale owner
            // data; the local copy keeps the level for the message written after release.
            int level = --recursionLevel;
            if (recursionLevel == 0)
            {
                lockedBy = null;
                lockingThreadId = 0;
            }

            Monitor.Exit(this);
            if (Log.IsCategoryEnabled(LogCategory.Threading))
            {
                Log.Write(LogCategory.Threading, source, String.Format("TID {0} unlocked {1} ({2})", threadName, this.name, level));
            }

        }
    }
}
