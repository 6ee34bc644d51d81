/*
 * Carries one read-only flag that tells LogSpooler.FaultStateChanged handlers whether spooling is
 * faulted.
 */
using System;

namespace Jalnovex.Library.Logging
{
	// Args passed to the LogSpooler.FaultStateChanged event
	public class SpoolingFaultStateChangedEventArgs : EventArgs
	{
		private readonly bool _faultState;

		public SpoolingFaultStateChangedEventArgs( bool state )
		{
			this._faultState = state;
		}

		public bool Faulted
		{
			get { return _faultState; }
		}
	}
}
