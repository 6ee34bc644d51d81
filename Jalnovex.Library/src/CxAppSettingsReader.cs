using System;
using System.Configuration;
using System.Runtime.CompilerServices;

namespace Jalnovex.Library
{
	/// <summary>
	/// Wrapper for <see cref="AppSettingsReader"/>
	/// </summary>
	public static class CxAppSettingsReader
	{
		private static readonly AppSettingsReader appSettingsReader;

		[MethodImpl(MethodImplOptions.NoInlining)]
		static CxAppSettingsReader()
		{
			appSettingsReader = new AppSettingsReader();
		}

		/// <summary>
		/// Get value for specified key; an override for generic type.
		/// </summary>
		/// <typeparam name="T">Type of key value to return</typeparam>
		/// <param name="key">Key name.</param>
		/// <param name="defaultValue">Default value if key is not found.</param>
		/// <returns>Value for key, or defaultValue if key not found.</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static T GetValue<T>(string key, T defaultValue)
		{
			if (key == null)
			{
				throw new ArgumentNullException("key");
			}
			try
			{
				// is key an enum?
				if (typeof (T).IsEnum)
				{
					// yes, convert string to enum
					String s = CxAppSettingsReader.GetValue(key, "");
					// Enum.Parse is case-sensitive here; a missing key gives an empty string,
					// which makes Parse throw ArgumentException and so falls back to defaultValue.
					return (T) Enum.Parse(typeof (T), s);
				}
				// AppSettingsReader throws InvalidOperationException when the key is absent or the
				// text cannot be converted to T, which is caught below.
				return (T) appSettingsReader.GetValue(key, typeof (T));
			}
			catch (ArgumentException)
			{
			}
			catch (InvalidOperationException)
			{
			}
			// Reached only when the lookup or conversion failed; a null key never gets here
			// because it throws above.
			return defaultValue;
		}
	}
}
