using System;
using System.Runtime.InteropServices;

namespace BRIRONO.DormeRo.Licensing
{
    /// <summary>
    /// Pins one array so that Module1 can work on it through a pointer; Dispose unpins it.
    /// </summary>
    internal sealed class ByteArrayPin : IDisposable
    {
        private GCHandle handle;

        public unsafe byte* Pin(byte[] data)
        {
            handle = GCHandle.Alloc(data, GCHandleType.Pinned);
            return (byte*)handle.AddrOfPinnedObject();
        }

        public void Dispose()
        {
            if (handle.IsAllocated)
                handle.Free();
        }
    }
}
