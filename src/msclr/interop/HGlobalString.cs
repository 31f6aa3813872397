using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace msclr.interop
{
    internal class HGlobalString : context_node_base, IDisposable
    {
        private IntPtr _ip;

        /// <summary>
        /// Writes the address of a fresh unmanaged UTF-16 copy into the caller's pointer; it stays
        /// valid only until this object is disposed.
        /// </summary>
        public unsafe HGlobalString(char** _to_object, string _from_object)
        {
            IntPtr ptr = Marshal.StringToHGlobalUni(_from_object);
            this._ip = ptr;
            *_to_object = (char*)_ip.ToPointer();
        }

        private void Free()
        {
            // Skips the free when nothing was allocated, for example when the string was null, or
            // when it was freed already.
            if (_ip != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(_ip);
                _ip = IntPtr.Zero;
            }
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                Free();
            }

            else
            {
                Free();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            global::System.GC.SuppressFinalize(this);
        }
    }
}
