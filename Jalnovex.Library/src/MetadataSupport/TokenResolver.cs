/*
 * Turns metadata tokens into runtime type and field handles, resolving both kinds against one
 * module held in a static field.
 */
using System;
using System.Runtime.CompilerServices;
using System.Reflection;


namespace MetadataSupport
{
    class TokenResolver
    {
        /// <summary>
        /// Set once when the type initializes, from the first module of the assembly that declares
        /// this class.
        /// </summary>
        static internal ModuleHandle mainModule=typeof(TokenResolver).Assembly.GetModules()[0].ModuleHandle;

        [MethodImpl(MethodImplOptions.NoInlining)]
        static internal RuntimeTypeHandle ResolveTypeHandle(int token)
        {
            return mainModule.GetRuntimeTypeHandleFromMetadataToken(token);
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        static internal RuntimeFieldHandle ResolveFieldHandle(int token)
        {
            return mainModule.GetRuntimeFieldHandleFromMetadataToken(token);
        }
    }
}
