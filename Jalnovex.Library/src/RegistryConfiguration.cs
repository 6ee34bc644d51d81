using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;

namespace Jalnovex.Library
{
	/// <summary>
	/// Main configuration provider, backed by the Windows Registry
	/// </summary>
	public class RegistryConfiguration:IConfiguration
	{
		private readonly Microsoft.Win32.RegistryKey baseRegistryKey;

		/// <summary>
		/// Initializes a new instance of the RegistryConfiguration class
		/// </summary>
		/// <param name="baseRegistryKey"></param>
		public RegistryConfiguration(Microsoft.Win32.RegistryKey baseRegistryKey)
		{
			this.baseRegistryKey = baseRegistryKey;
		}

		#region IConfiguration Members

		/// <summary>
		/// Creates a new subconfiguratin
		/// </summary>
		/// <param name="configurationName"></param>
		/// <returns></returns>
		public IConfiguration CreateSubConfiguration(string configurationName)
		{
			//check to see if this RegistryConfigruation already has this subconfiguration
			if(!this.baseRegistryKey.GetSubKeyNames().Contains(configurationName))
			{
				//if it doesn't, then make one
				this.baseRegistryKey.CreateSubKey(configurationName).Close();
			}
			// The child key is opened writable so that SetValue on the sub-configuration works.
			return new RegistryConfiguration(this.baseRegistryKey.OpenSubKey(configurationName, true));
		}

		// Gets a value of type double from the registry as a string and lazily converts it to a double
		private object GetConfigValueDouble(string valueName, object defaultValue)
		{
			double tempDouble;

			// If valuName doesn't exist in registry, return defaultValue else try to get valueName
			// and convert it from a string value to a double.  If this fails return defaultValue;
			if(!double.TryParse((string)baseRegistryKey.GetValue(valueName, ((double)defaultValue).ToString(CultureInfo.InvariantCulture)), NumberStyles.Float, CultureInfo.InvariantCulture, out tempDouble))
				return defaultValue;

			return tempDouble;
		}

		// Gets values that are normal (strings) and types that need to be cast and returnes the object
		// to be type casted by GetValue<T>
		private object GetConfigValue(string valueName, object defaultValue)
		{
			// The registry returns string values as string and DWord values as int, which the
			// caller then casts to T.
			return this.baseRegistryKey.GetValue(valueName, defaultValue);
		}

		private void SetConfigValue_Double(string valueName, object newValue)
		{
			// Invariant culture keeps the decimal separator a period, e.g. 2.5 is stored as "2.5"
			// and not "2,5".
			this.baseRegistryKey.SetValue(valueName, ((double)newValue).ToString(CultureInfo.InvariantCulture), Microsoft.Win32.RegistryValueKind.String);
		}

		private void SetConfigValue_String(string valueName, object newValue)
		{
			this.baseRegistryKey.SetValue(valueName, newValue, Microsoft.Win32.RegistryValueKind.String);
		}

		private void SetConfigValue_Integer(string valueName, object newValue)
		{
			// Integers are stored as DWord so they read back as Int32 without parsing.
			this.baseRegistryKey.SetValue(valueName, newValue, Microsoft.Win32.RegistryValueKind.DWord);
		}

		/// <summary>
		/// Gets a configuration value by name, specifying the type
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="valueName"></param>
		/// <param name="defaultValue"></param>
		/// <returns></returns>
		public T GetValue<T>(string valueName, T defaultValue)
		{
			// Only double, string and Int32 are handled; any other T throws instead of returning a
			// default.
			if (typeof(T) == typeof(double))
				return (T)GetConfigValueDouble(valueName, defaultValue);

			// An existing value of another registry kind makes the cast to T throw.
			if (typeof(T) == typeof(string) || typeof(T) == typeof(Int32))
				return (T)GetConfigValue(valueName, defaultValue);

			throw new NotSupportedException(string.Format("Don't know how to GetValue on type {0}", typeof(T)));
		}

		/// <summary>
		/// Sets a configuration value by name
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="valueName"></param>
		/// <param name="newValue"></param>
		public void SetValue<T>(string valueName, T newValue)
		{
			//find out what type we're trying to set
			if (typeof(T) == typeof(double))
			{
				SetConfigValue_Double(valueName, newValue);
				return;
			}

			if (typeof(T) == typeof(string))
			{
				SetConfigValue_String(valueName, newValue);
				return;
			}

			if (typeof(T) == typeof(Int32))
			{
				SetConfigValue_Integer(valueName, newValue);
				return;
			}

			throw new NotSupportedException(string.Format("Don't know how to SetValue on type {0}", typeof(T)));
		}

		/// <summary>
		/// Deletes a subconfiguration
		/// </summary>
		/// <param name="configurationName"></param>
		public void DeleteSubConfiguration(string configurationName)
		{
			//make sure this RegistryConfiguration has this subconfiguration before trying to delete it
			if (this.baseRegistryKey.HasSubKey(configurationName))
			{
				// Deletes the whole tree, including any nested sub-configurations.
				this.baseRegistryKey.DeleteSubKeyTree(configurationName);
			}
		}

		/// <summary>
		/// Enumerates the configuration value names for possible querying
		/// </summary>
		/// <returns></returns>
		public IEnumerable<string> GetValueNames()
		{
			return this.baseRegistryKey.GetValueNames();
		}
		#endregion
	}

	internal static class RegistryKeyExtension
	{
		/// <summary>
		/// The opened key is closed straight away so the handle is not held; only existence is
		/// reported.
		/// </summary>
		public static bool HasSubKey(this Microsoft.Win32.RegistryKey key, string subKeyName)
		{
			var subKey = key.OpenSubKey(subKeyName);
			if (subKey == null)
				return false;

			// Closing releases the handle opened just for the existence check.
			subKey.Close();
			return true;
		}
	}
}
