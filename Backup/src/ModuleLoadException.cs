/*
 * Exception raised when a module fails to load, with the usual message,
 * message-plus-inner-exception and serialization constructors. Nested is a fixed message for a
 * second failure that happens after the first.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Security;
using System.Security.Permissions;

//参照:System

[Serializable]
internal class ModuleLoadException : Exception
{
    public const string Nested = "A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n";

    public ModuleLoadException(string message) : base(message)
    {
    }

    protected ModuleLoadException(SerializationInfo info, StreamingContext context) : base(info, context)
    {
    }

    public ModuleLoadException(string message, Exception innerException) : base(message, innerException)
    {
    }
}
