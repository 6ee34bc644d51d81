/*
 * Forwards log messages to a remote log server over a WCF duplex channel and receives the server's
 * enabled categories back through the ILogServerCallback callback. The channel is created on the
 * first Write that has messages: it subscribes, fetches the enabled categories and filters that
 * first batch by them, and later batches are sent as given. Timeouts, communication errors and
 * disposal abort and drop the channel, so the next Write reconnects and resubscribes. When the
 * server pushes new categories, they are stored, and if EnabledCategoriesChanged has handlers, the
 * event is raised on a thread-pool thread.
 */
using System;
using System.ComponentModel;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Linq;
using System.Threading;
using Jalnovex.Library;
using Jalnovex.Library.Logging;

namespace Jalnovex.Library.Services
{
   internal class LogSinkProxy : ILogSink, ILogServerCallback, IDisposable
   {
      #region Fields

      #region Private

      /// <summary>
      /// Starts as LogCategory.All and is replaced only by values from the server, either fetched
      /// on connect or pushed through SetEnabledCategories.
      /// </summary>
      LogCategory _enabledCategories;
      EventHandler<EnabledCategoriesChangedEventArgs> _enabledCategoriesChanged;
      DuplexChannelFactory<ILogServer> _proxyFactory;
      /// <summary>
      /// Null until the first connect and again after a timeout, communication error or disposal.
      /// Write treats null as the signal to create and subscribe a new channel.
      /// </summary>
      ILogServer _proxy;

      #endregion

      #endregion

      #region Construction and Destruction

      #region Public

      public LogSinkProxy()
         : this(null)
      {
      }

      public LogSinkProxy(string serviceEndpointName)
      {
         _enabledCategories = LogCategory.All;

         if (serviceEndpointName == null)
         {
            // This is the name of a client endpoint looked up in the application's WCF
            // configuration.
            serviceEndpointName = "LogServerEndpoint";
         }

         // Passing this as the InstanceContext makes this object the receiver of the server's
         // callbacks.
         _proxyFactory = new DuplexChannelFactory<ILogServer>(new InstanceContext(this), serviceEndpointName);
      }

      #endregion

      #endregion

      #region Public Methods

      #region ILogSink Members

      public LogCategory EnabledCategories
      {
         get { return _enabledCategories; }
         // Assignments are discarded; only the server decides which categories are enabled.
         set { }
      }

      public bool IsCategoryEnabled(LogCategory category)
      {
         return ((category & _enabledCategories) != 0);
      }

      public bool Write(LogMessage message)
      {
         if (message == null)
         {
            return true;
         }

         // True only if the array overload reports exactly one message sent. Any failure there
         // returns 0 and so gives false.
         return (Write(new LogMessage[] { message }) == 1);
      }

      public int Write(LogMessage[] messages)
      {
         try
         {
            if ((messages == null) || (messages.Length == 0))
            {
               return 0;
            }

            if (_proxy == null)
            {
               _proxy = _proxyFactory.CreateChannel();
               _proxy.Subscribe();
               _enabledCategories = _proxy.GetEnabledCategories();

               // Only the first batch after connecting is filtered. If the server enables only
               // Error, an Information message in that batch is not sent, yet the return value
               // below still counts it.
               LogMessage[] enabledMessages = messages.Where(x => ((x.Category & _enabledCategories) != 0)).ToArray();
               if (enabledMessages.Length > 0)
               {
                  _proxy.Write(enabledMessages);
               }
            }
            else
            {
               _proxy.Write(messages);
            }

            return messages.Length;
         }
         catch (Exception e)
         {
            // TIMEOUTS
            if (e is TimeoutException)
            {
               (_proxy as IChannel)?.Abort();
               // Abort tears the failed channel down at once, without a graceful close. Clearing
               // _proxy makes the next Write build a fresh channel.
               _proxy = null;
            }
            // COMMUNICATION ERRORS OTHER THAN FAULTS
            else if (e is CommunicationException && !(e is FaultException))
            {
               (_proxy as IChannel)?.Abort();
               // A FaultException is an error returned by the service over a working channel, so
               // in that case the channel is kept.
               _proxy = null;
            }
            // DISPOSED
            else if (e is ObjectDisposedException)
            {
               (_proxy as IChannel)?.Abort();
               _proxy = null;
            }
         }

         // Every failure, including exceptions not matched above, reports zero messages written
         // and is not rethrown.
         return 0;
      }

      public event EventHandler<EnabledCategoriesChangedEventArgs> EnabledCategoriesChanged
      {
         add
         {
            CxEventHandler.AddDelegate(ref _enabledCategoriesChanged, value);
         }
         remove
         {
            CxEventHandler.RemoveDelegate(ref _enabledCategoriesChanged, value);
         }
      }

      // ClientLogSink's EnabledCategoriesChanged hands its handlers on through these two.
      public void AddEnabledCategoriesChangedHandler(EventHandler<EnabledCategoriesChangedEventArgs> handler)
      {
         EnabledCategoriesChanged += handler;
      }

      public void RemoveEnabledCategoriesChangedHandler(EventHandler<EnabledCategoriesChangedEventArgs> handler)
      {
         EnabledCategoriesChanged -= handler;
      }

      #endregion

      #region IDisposable

      public void Dispose()
      {
         Dispose(true);
      }

      /// <summary>
      /// Protected implementation of Dispose
      /// </summary>
      /// <param name="disposed">Flag to indicate whether to dispose managed objects.</param>
      protected virtual void Dispose(bool disposed)
      {
         if (disposed)
         {
            if (_proxyFactory != null)
            {
               try
               {
                  // Exceptions from closing are ignored so that disposal always completes and the
                  // factory is dropped.
                  _proxyFactory.Close();
               }
               catch
               {
               }

               _proxyFactory = null;
            }
         }
      }

      #endregion

      #region ILogServerCallback Members

      public void SetEnabledCategories(LogCategory enabledCategories)
      {
         // The new value takes effect for IsCategoryEnabled and Write straight away, before any
         // handler runs.
         _enabledCategories = enabledCategories;

         if (_enabledCategoriesChanged != null)
         {
            //
            // Creation of a duplex channel blocks until the connection is made. The connection
            // will not be made until this callback returns. So to allow the connection to complete
            // we will spawn a new worker thread for our processing. This allows this callback
            // the ability to return to the service.
            ThreadPool.QueueUserWorkItem(new WaitCallback(this.EnabledCategoriesChangedWorkerProcedure));
         }
      }

      #endregion

      #endregion

      #region Private Methods

      private void EnabledCategoriesChangedWorkerProcedure(object state)
      {
         // Checked again because handlers may have been removed between queueing and running. The
         // value handed to handlers is read at this point, so it reflects the latest callback.
         if (_enabledCategoriesChanged != null)
         {
            Log.WriteIfEnabled(LogCategory.Callback, "ClientLogSink", "EnabledCategoriesChanged event enabledCategories: {0}", new object[] { _enabledCategories });
            CxEventHandler.Invoke(_enabledCategoriesChanged, this, new EnabledCategoriesChangedEventArgs(_enabledCategories));
         }
      }

      #endregion
   }
}
