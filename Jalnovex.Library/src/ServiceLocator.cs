using System;

namespace Jalnovex.Library
{
	/// <summary>
	/// Basic locator (aka factory) for a named service. the service may be set to change behavior
	/// </summary>
	/// <typeparam name="TServiceInterface"></typeparam>
	/// <typeparam name="TDefaultServiceClass"></typeparam>
	public class ServiceLocator<TServiceInterface, TDefaultServiceClass> where TServiceInterface : class where TDefaultServiceClass : TServiceInterface, new()
	{
		protected static TServiceInterface service;
		private static readonly object syncRoot = new object();

		/// <summary>
		/// Singleton service. May be set to a custom implementation (but will default if accessed before setting).
		/// </summary>
		public static TServiceInterface Service
		{
			get
			{
				lock (syncRoot)
				{
					// The default is built through the setter so the creation is logged like any
					// explicit assignment. The lock is reentrant, so calling the setter while
					// holding it is allowed.
					if (service == null)
						Service = new TDefaultServiceClass();
					return service;
				}
			}
			set
			{
				lock (syncRoot)
				{
					//dispose the previous service first
					(service as IDisposable).DisposeIfNeeded();
					service = value;
				}

				//write results to the log
				if (value == null)
					Logging.Log.WriteIfEnabled(Logging.LogCategory.Debug, typeof(TServiceInterface).Name, "Setting service to null");
				else
					Logging.Log.WriteIfEnabled(Logging.LogCategory.Debug, typeof(TServiceInterface).Name, "Setting service to be of type {0}", value.GetType().ToString());
			}
		}
	}

	/// <summary>
	/// Basic locator (aka factory) for a named service. the service may be set to change behavior
	/// </summary>
	/// <typeparam name="T"></typeparam>
	public class ServiceLocator<T> where T : class
	{
		private static T _service = null;

		/// <summary>
		/// Singleton service. May be set to a custom implementation.
		/// </summary>
		public static T Service
		{
			get
			{
				// No default is created: this stays null until it is set.
				return _service;
			}
			set
			{
				// Exchange swaps atomically, so when two setters race each old instance is
				// disposed exactly once.
				T oldService = System.Threading.Interlocked.Exchange(ref _service, value);
				(oldService as IDisposable).DisposeIfNeeded();
				if (value == null)
					Logging.Log.WriteIfEnabled(Logging.LogCategory.Debug, typeof(T).Name, "Setting service to null");
				else
					Logging.Log.WriteIfEnabled(Logging.LogCategory.Debug, typeof(T).Name, "Setting service to be of type {0}", value.GetType().ToString());
			}
		}
	}
}
