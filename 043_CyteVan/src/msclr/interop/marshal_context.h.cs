/*
 * Frees temporaries made while marshaling managed data. marshal_context keeps a list and disposes
 * each IDisposable entry in it when the context is disposed. MarshaledUnicodeString owns one
 * HGlobal UTF-16 buffer, hands its address to the caller through a pointer, and frees the buffer
 * on Dispose or finalization.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace msclr.interop
{
    /// Provides access to global 'reference tracking' and other features.
    internal class context_node_base
    {
        public static bool _Needs_Context = true;
    }

    /// Provides memory management for temporaries created while marshaling.
    internal class marshal_context : IDisposable
    {
        internal readonly LinkedList<object> _clean_up_list = new LinkedList<object>();

        public marshal_context()
        {
        }

        private void CleanUp()
        {
            LinkedList<object>.Enumerator e = _clean_up_list.GetEnumerator();
            while (e.MoveNext())
            {
                IDisposable disp = e.Current as IDisposable;
                if (disp != null)
                {
                    disp.Dispose();
                }
            }
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                CleanUp();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        public class CleanUpToken
        {
        }
    }

    /// Holds a managed string copied to unmanaged memory as UTF-16.
    internal class MarshaledUnicodeString : context_node_base, IDisposable
    {
        private IntPtr _ip;

        public unsafe MarshaledUnicodeString(char** _to_object, string _from_object)
        {
            // The copy is null-terminated. A null string yields IntPtr.Zero, which the caller
            // receives as a null pointer.
            _ip = Marshal.StringToHGlobalUni(_from_object);
            *_to_object = (char*)_ip.ToPointer();
        }

        /// <summary>
        /// Frees the buffer even when Dispose is never called, because the GC cannot reclaim
        /// HGlobal memory.
        /// </summary>
        ~MarshaledUnicodeString()
        {
            Dispose(false);
        }

        private void FreeBuffer()
        {
            if (_ip != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(_ip);
                // Zeroing the handle makes later FreeBuffer calls do nothing, so repeated Dispose
                // or finalization frees the buffer only once.
                _ip = IntPtr.Zero;
            }
        }

        protected virtual void Dispose(bool disposing)
        {
            FreeBuffer();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
