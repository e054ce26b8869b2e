/*
 * Pointer helpers for zero-terminated UTF-16 strings and unmanaged memory; blocks from gt come
 * from the HGlobal heap, so they must be released through delete.
 */
using System;
using System.Runtime.InteropServices;

namespace GalleRex.Elvivia.RALNODEX_LLUTL.CommunicationAdapter
{
    /// <summary>
    /// C runtime functions of the module (string length, copy, operator new/delete).
    /// </summary>
    internal static unsafe class Module1
    {
        /// <summary>
        /// Counts chars before the first zero; a null pointer gives 0.
        /// </summary>
        public static int lstrlenW(char* lpString)
        {
            int length = 0;
            if (lpString != null)
            {
                while (lpString[length] != '\0')
                {
                    length++;
                }
            }
            return length;
        }

        public static void* gt(uint size)
        {
            return (void*)Marshal.AllocHGlobal((IntPtr)(long)size);
        }

        public static int wcscpy_s(char* dest, uint destSize, char* src)
        {
            uint i = 0;
            // Stops one short of destSize so the terminator fits: destSize 4 with "hello" leaves
            // "hel", still returning 0.
            for (; i + 1 < destSize && src[i] != '\0'; i++)
            {
                dest[i] = src[i];
            }
            dest[i] = '\0';
            return 0;
        }

        public static void delete(void* p, int size)
        {
            Marshal.FreeHGlobal((IntPtr)p);
        }
    }
}
