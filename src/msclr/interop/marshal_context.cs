using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace msclr.interop
{
    class marshal_context : IDisposable
    {
        public class Token
        {
            public Token()
            {
            }
        }

        /// <summary>
        /// Collects objects whose lifetime is bound to this context; each disposable one is
        /// released in CleanUp.
        /// </summary>
        internal readonly LinkedList<object> _clean_up_list = new LinkedList<object>();

        public marshal_context()
        {
        }

        /// <summary>
        /// Items that are not IDisposable are skipped; the list itself is not cleared, so calling
        /// it twice disposes them twice.
        /// </summary>
        private void CleanUp()
        {
            foreach (object item in _clean_up_list)
            {
                IDisposable disposable = item as IDisposable;
                if (disposable != null)
                {
                    disposable.Dispose();
                }
            }
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                CleanUp();
            }
        }

        /// <summary>
        /// Suppresses finalization because the managed cleanup has already run.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            global::System.GC.SuppressFinalize(this);
        }
    }
}
