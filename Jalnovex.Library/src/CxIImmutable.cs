/*
 * Declares a contract for objects that expose a settable read-only flag.
 */
namespace Jalnovex.Library
{
    public interface CxIImmutable
    {
        bool ReadOnly { get; set; }
    }
}
