/*
 * Groups four delegate signatures for serial callbacks; each carries a payload plus com and fn
 * integers.
 */
namespace BELVINOR
{
    public class SerialEevent
    {
        #region Public 委托
		public delegate void DataReceivedHandler(object sender, byte[] data, int com, int fn);
        public delegate void LogMsgHandler(object sender, string msg, int com, int fn);
        public delegate void SerialErrorHandler(object sender, byte[] data, int com, int fn);
        /// <summary>
        /// Only this one returns a value and omits the sender.
        /// </summary>
        public delegate bool DataSendHandler(byte[] data, int com, int fn);
        #endregion
    }
}
