namespace Jalnovex.Library.Logging
{
    /// <summary>
    /// List of log categories corresponding to custom categories 1 through 8.
    /// To use a custom log category, the client program could define its own
    /// enumeration of LogCategory objects.  The following enum declaration
    /// could be used, for example:
    /// <code>
    /// enum CustomerLogCategory
    /// {
    ///   Profile   = (LogCategory) CustomLogCategory.CustomLogCategory1,
    ///   TrxCount  = (LogCategory) CustomLogCategory.CustomLogCategory2,
    ///   TrxElapse = (LogCategory) CustomLogCategory.CustomLogCategory3,
    ///   TRxQueue  = (LogCategory) CustomLogCategory.CustomLogCategory4,
    /// }
    /// </code>
    /// </summary>
    public enum CustomLogCategory : uint
    {

        /// <summary>
        /// Log a user-defined category
        /// </summary>
        CustomLogCategory1 = 1u << 31,  

        /// <summary>
        /// Log a user-defined category
        /// </summary>
        CustomLogCategory2 = 1 << 30,  

        /// <summary>
        /// Log a user-defined category
        /// </summary>
        CustomLogCategory3 = 1 << 29,  

        /// <summary>
        /// Log a user-defined category
        /// </summary>
        CustomLogCategory4 = 1 << 28,  

        /// <summary>
        /// Log a user-defined category
        /// </summary>
        CustomLogCategory5 = 1 << 27,  

        /// <summary>
        /// Log a user-defined category
        /// </summary>
        CustomLogCategory6 = 1 << 26,  

        /// <summary>
        /// Log a user-defined category
        /// </summary>
        CustomLogCategory7 = 1 << 25,  

        /// <summary>
        /// Log a user-defined category
        /// </summary>
        CustomLogCategory8 = 1 << 24,  

    }
}
