/*
 * Runs as a single-instance WCF duplex service. Clients push batches of log messages through
 * Write, which fans them out to the local Log.Sinks, and they register callback channels through
 * Subscribe. Changing EnabledCategories pushes the new set to every subscriber, and any subscriber
 * whose call fails is aborted and dropped. StartServiceHost opens the host for clients, and
 * Dispose closes it.
 */
namespace Jalnovex.Library.Logging
{
    using System;
    using System.Collections.Generic;
    using System.ServiceModel;
    using System.ServiceModel.Channels;

    /// <summary>
    /// ServiceHost(this) in StartServiceHost hosts this very object, which WCF only allows when the
    /// instance context mode is Single.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public sealed class LogServer : ILogServer, IDisposable
    {
        private readonly List<ILogServerCallback> subscribers;
        private readonly object logLock;
        private LogCategory enabledCategories;
        private ServiceHost serviceHost;

        public LogServer()
        {
            subscribers = new List<ILogServerCallback>();
            logLock = new object();
            // Clients calling GetEnabledCategories see every category until the setter narrows it.
            enabledCategories = LogCategory.All;
        }

        // control the lifetime of the service host here.
        public void Dispose()
        {
            Dispose(true);
        }

        private void Dispose(bool disposing)
        {
            if (disposing && serviceHost != null)
            {
                ((IDisposable)serviceHost).Dispose();
                serviceHost = null;
            }
        }

        // control which log messages will be sent on the wire to avoid overwhelming the number of bytes hitting the transmission medium
        public LogCategory EnabledCategories
        {
            get { return enabledCategories; }

            set
            {
                // Subscribers are contacted only on an actual change, so reassigning the same
                // value costs no remote calls.
                if (enabledCategories != value)
                {
                    enabledCategories = value;
                    ConfigureAllCallbacks();
                }
            }
        }

        private List<ILogServerCallback> Subscribers
        {
            get { return subscribers; }
        }

		// this method is called from a client to ask the server the enabled log categories
        public LogCategory GetEnabledCategories()
        {
            return EnabledCategories;
        }

        // this method is called on the server to accept log messages from a client
        public void Write(LogMessage[] messages)
        {
            if (messages == null)
            {
                return;
            }

            ILogSink[] sinkSet;
            // Holding logLock makes concurrent Write calls reach the sinks one batch at a time,
            // and looping over the copy lets a failed sink be removed from Log.Sinks mid-loop.
            lock (logLock)
            {
                sinkSet = Log.Sinks.ToArray();
                if (sinkSet == null)
                {
                    return;
                }
                foreach (ILogSink sink in sinkSet)
                {
                    try
                    {
                        sink.Write( messages );
                    }
                    catch
                    {
                        // A sink that throws is dropped from Log.Sinks, so it gets no later
                        // batches.
                        Log.Sinks.Remove( sink );
                    }
                }
            }
        }

        /// <summary>
        /// Must run within a WCF operation from a duplex client, or ObtainCallback yields null and
        /// nothing is registered; subscribing twice adds the channel twice.
        /// </summary>
        public void Subscribe()
        {
            ILogServerCallback callback = ObtainCallback();
            if (callback == null)
            {
                return;
            }

            AddCallback(callback);
        }

        public void Unsubscribe()
        {
            ILogServerCallback callback = ObtainCallback();
            if (callback == null)
            {
                return;
            }

            // List.Remove drops only the first match, so a client subscribed twice needs two
            // Unsubscribe calls.
            RemoveCallback(callback);
        }

        /// <summary>
        /// Any existing host is disposed before a new one is opened, so repeated calls replace
        /// hosts rather than stack them.
        /// </summary>
        public void StartServiceHost()
        {
            if (serviceHost != null)
            {
                ((IDisposable)serviceHost).Dispose();
                serviceHost = null;
            }

            serviceHost = new ServiceHost(this);

            serviceHost.Open();
        }

		// returns the current callback 
        private ILogServerCallback ObtainCallback()
        {
            ILogServerCallback callback = null;

            try
            {
                if (OperationContext.Current != null)
                {
                    callback = OperationContext.Current.GetCallbackChannel<ILogServerCallback>();
                }
            }
            catch
            {
            }
            return callback;
        }

        private void AddCallback(ILogServerCallback c)
        {
            if (c == null)
            {
                return;
            }

            lock (Subscribers)
            {
                Subscribers.Add(c);
            }
        }

        private void RemoveCallback(ILogServerCallback c)
        {
            if (c == null)
            {
                return;
            }

            lock (Subscribers)
            {
                Subscribers.Remove(c);
            }
        }

		// push remote execution to set the enabled logging categories
        private void ConfigureAllCallbacks()
        {
            ILogServerCallback[] callbackSet;

            // Only the copy is taken under the lock; the remote calls run outside it, so slow
            // clients do not block Subscribe or Unsubscribe, and RemoveCallback can take the lock
            // again.
            lock (Subscribers)
            {
                callbackSet = Subscribers.ToArray();
            }

            if (callbackSet == null)
            {
                return;
            }

            foreach (ILogServerCallback c in callbackSet)
            {
                try
                {
                    c.SetEnabledCategories(enabledCategories);
                }
                catch
                {
                    IChannel channel = c as IChannel;
                    if (channel != null)
                    {
                        channel.Abort();
                    }

                    RemoveCallback(c);
                }
            }
        }
    }
}
