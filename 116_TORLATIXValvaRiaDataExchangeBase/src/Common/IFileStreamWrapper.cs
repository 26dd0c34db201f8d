/*
 * Declares a disposable text writer for a file, with Write and WriteLine for strings.
 */
using System;

namespace TORLATIX.ValvaRia.DataExchange.Base.Common
{
    public interface IFileStreamWrapper : IDisposable
    {
        void Write(string text);
        void WriteLine(string text);
    }
}
