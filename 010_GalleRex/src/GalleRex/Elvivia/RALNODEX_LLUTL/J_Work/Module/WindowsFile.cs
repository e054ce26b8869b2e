// Text copy between the character arrays of the setting records and managed strings, and the
// constants the record readers use.
namespace GalleRex.Elvivia.RALNODEX_LLUTL.J_Work.Module
{
    internal static class WindowsFile
    {
        internal static class WindowsFileCall
        {
            // The array is passed as the record field itself (in), so the whole field length is known
            // and nothing past its end is read.
            internal static unsafe string GetStringSafety<T>(in T field) where T : unmanaged
            {
                fixed (T* p = &field)
                {
                    return global::Module1.ReadString(p);
                }
            }

            // Writes into the record field passed in: at most its length less one byte, the rest zero.
            internal static unsafe void SetStringSafety<T>(in T field, string src) where T : unmanaged
            {
                fixed (T* p = &field)
                {
                    global::Module1.WriteString(p, src);
                }
            }
        }

        internal static class Constant
        {
            /// <summary>Code page of a record that stores none (Shift_JIS).</summary>
            internal const int CodePage_ShiftJIS = 932;
        }
    }
}
