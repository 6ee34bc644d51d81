/*
 * Converts CxValue sequences into object arrays that hold each value's byte buffer, and converts
 * such object arrays back into CxValue arrays, keeping element order.
 */
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Jalnovex.Value
{
    public static class CxValueExtensions
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static object[] ToObjectArray(this IEnumerable<CxValue> values)
        {
            var list = new List<object>();
            foreach (var v in values)
                list.Add(v.ToByteBuffer());

            return list.ToArray();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CxValue[] ToCxValueArray(this IEnumerable<object> buffers)
        {
            var list = new List<CxValue>();
            foreach (var b in buffers)
                list.Add(CxValue.CreateFromByteBuffer((byte[])b));

            return list.ToArray();
        }
    }

}
