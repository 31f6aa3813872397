using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace msclr.interop
{
    unsafe class NativeHandle : context_node_base, IDisposable
    {
        private sbyte* _ptr;

        private void Free()
        {
            Module1.FreeMemory(_ptr);
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                Module1.FreeMemory(_ptr);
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
