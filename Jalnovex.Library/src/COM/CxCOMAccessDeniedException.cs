using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace Jalnovex.Library.COM
{
	/// <summary>
	/// Exception class used to represent a COM E_ACCESSDENIED error.
	/// </summary>
	[Serializable]
	public class CxCOMAccessDeniedException : ApplicationException
	{
		/// <summary>
		/// HRESULT Error value for a E_ACCESSDENIED error.
		/// </summary>
		public const int E_ACCESSDENIED = unchecked((int)0x80070005);

		/// <summary>
		/// Default constructor that sets the HRESULT to E_ACCESSDENIED (0x80070005).
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public CxCOMAccessDeniedException() : base()
		{
			// set the HRESULT
			HResult = E_ACCESSDENIED;
		}

		/// <summary>
		/// Constructor that accepts a custom error message string and sets the HRESULT to E_ACCESSDENIED (0x80070005).
		/// </summary>
		/// <param name="message">Custom error message.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public CxCOMAccessDeniedException(string message) : base(message)
		{
			// set the HRESULT
			HResult = E_ACCESSDENIED;
		}

		/// <summary>
		/// Constructor that accepts a custom error message string and an exception and sets the HRESULT to E_ACCESSDENIED (0x80070005).
		/// </summary>
		/// <param name="message">A custom error message.</param>
		/// <param name="innerException">A reference to an inner exception that is not the same instance as this exception.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public CxCOMAccessDeniedException(string message, Exception innerException) : base(message, innerException)
		{
			// set the HRESULT
			HResult = E_ACCESSDENIED;
		}

		/// <summary>
		/// Constructor used for serializing this exception, do not use.
		/// </summary>
		/// <param name="info">Stores all the data needed to serialize/deserialize the object.</param>
		/// <param name="context"></param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected CxCOMAccessDeniedException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
