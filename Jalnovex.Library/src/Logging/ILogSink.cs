namespace Jalnovex.Library.Logging
{
  // Defines a logging interface that supports conditional logging.
  //
  // If the message is categorized with a LogCategory that is not in the
  // EnabledCategories set, the message is not logged.
  public interface ILogSink
  {
    // LogCategory values that indicate which messages are to be logged.
    //
    // This property supports the disabling of logging messages that the
    // client does not wish to receive, or that are not of interest.  Messages
    // are logged if their category is in the enabled set, as follows:
    // 
    //     (enabled & message.Category) != 0
    //
    // The enabled property contains all categories for which logging
    // is enabled.  That is, messages are logged if the category is
    // enabled; otherwise, they are not logged.  The format for each member
    // of LogCategory is in a bit-mask form:  one bit for each category.
    LogCategory EnabledCategories { get; set; }

    // For optimization purposes, returns true if the specified logging
    // category is enabled; otherwise, false.
    bool IsCategoryEnabled(LogCategory logCategory);

    // Write a logging message, unless its category is disabled by way of
    // the EnabledCategories property.
    //
    // Returns true if the message was logged; otherwise false if the message
    // was not logged.
    bool Write(LogMessage message);

    // Write an array of log messages.
    // Returns the number of messages that were logged.
    int Write(LogMessage[] messages);
  }
}
