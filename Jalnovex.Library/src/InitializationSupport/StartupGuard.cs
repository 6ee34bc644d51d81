/*
 * Pairs a static flag with an empty Initialize method, marked so the runtime does not inline it.
 */
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace InitializationSupport
{
    class StartupGuard
    {
        static bool initialized;

        [MethodImpl(MethodImplOptions.NoInlining)]
        static internal void Initialize()
        {
        }
    }
}
