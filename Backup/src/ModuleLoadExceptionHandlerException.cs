/*
 * Carries two exceptions for a module that failed to load: the primary one as InnerException and a
 * later one as NestedException. GetObjectData writes the nested exception under the key
 * NestedException, and the serialization constructor reads it back under the same key and type, so
 * the two must change together.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Security;
using System.Security.Permissions;

//参照:System

[Serializable]
internal class ModuleLoadExceptionHandlerException : ModuleLoadException
{
    private Exception _NestedException;
    private const string formatString = "\n{0}: {1}\n--- Start of primary exception ---\n{2}\n--- End of primary exception ---\n\n--- Start of nested exception ---\n{3}\n--- End of nested exception ---\n";

    public ModuleLoadExceptionHandlerException(string message, Exception innerException, Exception nestedException) : base(message, innerException)
    {
        this.NestedException = nestedException;
    }

    protected ModuleLoadExceptionHandlerException(SerializationInfo info, StreamingContext context) : base(info, context)
    {
        this.NestedException = (Exception)info.GetValue("NestedException", typeof(Exception));
    }

    [SecurityCritical]
    public override void GetObjectData(SerializationInfo info, StreamingContext context)
    {
        base.GetObjectData(info, context);
        info.AddValue("NestedException", this.NestedException, typeof(Exception));
    }

    public Exception NestedException
    {
        get
        {
            return this._NestedException;
        }
        set
        {
            this._NestedException = value;
        }
    }

    public override string ToString()
    {
        string InnerText;
        string NestedText;
        if (this.InnerException != null)
        {
            InnerText = this.InnerException.ToString();
        }
        else
        {
            InnerText = string.Empty;
        }
        if (this.NestedException != null)
        {
            NestedText = this.NestedException.ToString();
        }
        else
        {
            NestedText = string.Empty;
        }
        // A missing message, inner exception or nested exception each becomes an empty string, so
        // all four format slots get a value. With no nested exception, the nested section is empty
        // between its start and end markers.
        object[] args = new object[] { base.GetType(), (this.Message == null) ? string.Empty : this.Message, InnerText ?? string.Empty, NestedText ?? string.Empty };
        return string.Format(formatString, args);
    }
}
