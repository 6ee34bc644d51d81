using System.Linq;
using System.ServiceModel;

namespace Jalnovex.Library.Logging
{
    /// <summary>
    /// Sessions are required because the server must hold each client's callback channel to push
    /// SetEnabledCategories later. The binding therefore has to support sessions and duplex
    /// callbacks. Subscribe and Unsubscribe are one-way, so a failed call reports no fault to the
    /// client.
    /// </summary>
    [ServiceContract(SessionMode = SessionMode.Required,
    CallbackContract = typeof(ILogServerCallback))]
  public interface ILogServer
  {
    // Return the categories that LogServer's client will log.
    [OperationContract]  
    LogCategory GetEnabledCategories();

    // Forward messages to this LogServer
      [OperationContract]
      [FaultContract(typeof(LogServerFault))]
      void Write(LogMessage[] messages);

    // Add this logging client to the list of subscribers that receives
    // SetEnabledCategories messages when LogServer's logging categories
    // are changed by another client.
    [OperationContract(IsOneWay = true)]
    void Subscribe();

    // Remove this logging client from the list of subscribers that
    // receives SetEnabledCategories messages from LogServer.
    [OperationContract(IsOneWay = true)]
    void Unsubscribe();
  }

  // Callback interface that defines messages forwarded to the logging client.
  // Also see the ILogSink interface.
  [ServiceContract()]
  public interface ILogServerCallback
  {
    // Indicate to the client the categories that are to be logged by the server.
    [OperationContract(IsOneWay = true)]
    void SetEnabledCategories(LogCategory enabledCategories);
  }
}
