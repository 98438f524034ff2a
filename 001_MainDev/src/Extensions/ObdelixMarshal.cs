using System;
using System.Runtime.InteropServices;

namespace ObroVik.Extensions
{
    // Moves the structures of the subclass messages in and out of unmanaged memory.
    internal class ObdelixMarshal
    {
        internal static WindowsAPI.WINDOWPOS PtrToWINDOWPOS(IntPtr ptr)
        {
            return (WindowsAPI.WINDOWPOS)Marshal.PtrToStructure(ptr, typeof(WindowsAPI.WINDOWPOS));
        }

        internal static ObdelixFormParam PtrToObdelixFormParam(IntPtr ptr)
        {
            return (ObdelixFormParam)Marshal.PtrToStructure(ptr, typeof(ObdelixFormParam));
        }

        // copies the structure into memory the caller already owns
        internal static void SaveToExistsPtr(WindowsAPI.WINDOWPOS pos, IntPtr ptr)
        {
            if (ptr != IntPtr.Zero)
                Marshal.StructureToPtr(pos, ptr, false);
        }

        // the caller frees the memory with Marshal.FreeHGlobal
        internal static IntPtr NewPtr(WindowsAPI.WINDOWPOS pos)
        {
            IntPtr ptr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(WindowsAPI.WINDOWPOS)));
            Marshal.StructureToPtr(pos, ptr, false);
            return ptr;
        }
    }
}
