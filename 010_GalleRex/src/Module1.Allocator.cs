/*
 * Native memory of the unit-file blocks (the C++ operator new/delete and new[]/delete[] the
 * converters call), from the process heap.
 */
using System;
using System.Runtime.InteropServices;

internal partial class Module1 {
    // Zero-filled on allocation; null when no memory can be had.
    internal static unsafe void delete(void* p0) {
        Marshal.FreeHGlobal((IntPtr)p0);
    }

    internal static unsafe void* @new(uint p0) {
        byte* p;
        try {
            p = (byte*)Marshal.AllocHGlobal((int)p0);
        }
        catch (OutOfMemoryException) {
            return null;
        }
        for (uint i = 0; i < p0; i++) {
            p[i] = 0;
        }
        return p;
    }

    internal static unsafe void DeleteArray(void* p0) {
        delete(p0);
    }

    internal static unsafe void* NewArray(uint p0) {
        return @new(p0);
    }
}
