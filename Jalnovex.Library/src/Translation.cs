namespace Jalnovex.Library
{
    using System.Threading;

    /// <summary>
    /// Turns runtime identities into the text the log shows.
    /// </summary>
    public static class Translation
    {
        // The current thread's name, or its managed id when it has none.
        public static string CurrentThreadName()
        {
            Thread thread = Thread.CurrentThread;
            return string.IsNullOrEmpty(thread.Name) ? thread.ManagedThreadId.ToString() : thread.Name;
        }
    }
}
