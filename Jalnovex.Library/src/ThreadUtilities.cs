namespace Jalnovex.Library
{
   using System.Diagnostics.CodeAnalysis;
   using System.Threading;

   /// <summary>
   /// Contains methods that pertain to working with threads.
   /// </summary>
   [SuppressMessage("Microsoft.Design", "CA1053:StaticHolderTypesShouldNotHaveConstructors")]
   [CxAnalysisSuppression]
   internal static class ThreadUtilities
   {
      /// <summary>
      /// Gets the current managed thread ID as a hex string.
      /// Underlying function in .NET version prior to 4.0 uses expensive kernel32 calls.
      /// </summary>
      /// <returns>String of the form "0x0394".</returns>
      public static string GetCurrentThreadIdHex()
      {
         // Pads to at least four hex digits; larger ids give longer strings.
         return "0x" + Thread.CurrentThread.ManagedThreadId.ToString("x4");
      }
   }
}
