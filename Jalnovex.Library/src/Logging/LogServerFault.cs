/*
 * Serializable data contract that has no members, so it carries no fault details.
 */
namespace Jalnovex.Library.Logging
{
    using System.Runtime.Serialization;

    [DataContract]
    public class LogServerFault
    {
    }
}
