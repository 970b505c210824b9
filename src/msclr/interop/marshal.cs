/*
 * Copies managed strings into native memory and frees that memory when their owner is disposed.
 * marshal_context keeps a list of holders. Its MarshalString calls Marshaller.marshal_as, which
 * builds a NativePointerHolder that makes an ANSI copy, writes the pointer back to the caller and
 * joins the list. Disposing the context disposes every IDisposable entry, so any pointer it
 * returned must not be used after that. UnmanagedStringHolder does the same for UTF-16 copies and
 * frees them with Marshal.FreeHGlobal.
 */
namespace msclr.interop
{
    using CalcRALVEREL;
    using System;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;

    internal class context_node_base
    {
        public static bool _Needs_Context = true;

        public context_node_base()
        {
        }
    }

    internal class marshal_context : IDisposable
    {
        /// <summary>
        /// Holds, in the order they were added, the holders whose native memory this context frees.
        /// </summary>
        internal readonly LinkedList<object> _clean_up_list = new LinkedList<object>();

        public marshal_context()
        {
        }

        /// <summary>
        /// The returned pointer stays valid until the context is disposed. A null string gives a
        /// null pointer.
        /// </summary>
        public unsafe sbyte* MarshalString(string from)
        {
            return Marshaller.marshal_as(from, this._clean_up_list);
        }

        private void ReleaseCleanUpList()
        {
            // Entries that are not IDisposable are skipped.
            foreach (object item in this._clean_up_list)
            {
                IDisposable disposable = item as IDisposable;
                if (disposable != null)
                {
                    disposable.Dispose();
                }
            }
        }

        protected virtual void Dispose(bool disposing)
        {
            // Only the disposing path releases the list.
            if (disposing)
            {
                this.ReleaseCleanUpList();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        public class Marshaller
        {
            public Marshaller()
            {
            }

            /// <summary>
            /// Copies the string into native memory held by a NativePointerHolder in the list, so
            /// that disposing the context frees it.
            /// </summary>
            public static unsafe sbyte* marshal_as(string _from_object, LinkedList<object> _clean_up_list)
            {
                // The local's address is passed so that the holder's constructor can store the
                // allocated pointer in it. The holder is added to the list before the pointer is
                // returned, so the memory is never left without an owner.
                sbyte* ptr = null;
                _clean_up_list.AddLast(new NativePointerHolder(&ptr, _from_object));
                return ptr;
            }
        }
    }

    /// <summary>
    /// Owns a native pointer and passes it to Module1.FreeNativeMemory when disposed. A null
    /// pointer is left alone.
    /// </summary>
    internal class NativePointerHolder : context_node_base, IDisposable
    {
        /// <summary>
        /// Points to the ANSI copy made in the constructor. It is null when the string was null.
        /// </summary>
        private unsafe sbyte* _ptr;

        public unsafe NativePointerHolder(sbyte** _to_object, string _from_object)
        {
            // A null string gives a null pointer, which FreeNative then skips.
            this._ptr = (sbyte*)Marshal.StringToHGlobalAnsi(_from_object).ToPointer();
            *_to_object = this._ptr;
        }

        private void DisposeManaged()
        {
            this.FreeNative();
        }

        private unsafe void FreeNative()
        {
            if (this._ptr != null)
            {
                Module1.FreeNativeMemory(this._ptr);
            }
        }

        protected virtual void Dispose(bool disposing)
        {
            // Both branches end in FreeNative, so the memory is released whichever way Dispose is
            // called.
            if (disposing)
            {
                this.DisposeManaged();
            }
            else
            {
                this.FreeNative();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }

    internal class UnmanagedStringHolder : context_node_base, IDisposable
    {
        private IntPtr _ip;

        /// <summary>
        /// The pointer is written back through _to_object, as in NativePointerHolder.
        /// Marshal.FreeHGlobal is the matching release for StringToHGlobalUni.
        /// </summary>
        public unsafe UnmanagedStringHolder(char** _to_object, string _from_object)
        {
            this._ip = Marshal.StringToHGlobalUni(_from_object);
            *_to_object = (char*)this._ip.ToPointer();
        }

        private void DisposeManaged()
        {
            this.FreeNative();
        }

        private void FreeNative()
        {
            // A null string gives IntPtr.Zero, and nothing is freed in that case.
            if (this._ip != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(this._ip);
            }
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.DisposeManaged();
            }
            else
            {
                this.FreeNative();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
