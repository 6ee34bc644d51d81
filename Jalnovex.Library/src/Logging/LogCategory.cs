namespace Jalnovex.Library.Logging
{
    using System;

    /// <summary>
    /// The categories a LogMessage is written under, one bit each, so a sink's enabled set is a
    /// mask: a message is logged when (enabled &amp; message.Category) != 0. The top eight bits are
    /// the custom categories of CustomLogCategory.
    /// </summary>
    [Flags]
    public enum LogCategory : uint
    {
        None = 0,
        Error = 1 << 0,
        Warning = 1 << 1,
        Information = 1 << 2,
        OperatorAttention = 1 << 3,
        Debug = 1 << 4,
        EntryExit = 1 << 5,
        Threading = 1 << 6,
        Callback = 1 << 7,
        EquipmentMessageReceiving = 1 << 8,
        EquipmentMessageSending = 1 << 9,
        CustomLogCategory8 = (uint)CustomLogCategory.CustomLogCategory8,
        CustomLogCategory7 = (uint)CustomLogCategory.CustomLogCategory7,
        CustomLogCategory6 = (uint)CustomLogCategory.CustomLogCategory6,
        CustomLogCategory5 = (uint)CustomLogCategory.CustomLogCategory5,
        CustomLogCategory4 = (uint)CustomLogCategory.CustomLogCategory4,
        CustomLogCategory3 = (uint)CustomLogCategory.CustomLogCategory3,
        CustomLogCategory2 = (uint)CustomLogCategory.CustomLogCategory2,
        CustomLogCategory1 = (uint)CustomLogCategory.CustomLogCategory1,
        All = uint.MaxValue,
    }
}
