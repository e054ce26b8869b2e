/*
 * Text fields of the native records: a NUL-terminated string in the unit code page
 * (CSettingBinary2.m_iUnitCodePage, the system default when it is 0), filling the whole field.
 * The short-named pairs are the writers and readers the converters call for each kind of field.
 */
using System;
using System.Text;
using GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine;

internal partial class Module1
{
    // Writes src into the field at p: at most the field length less one byte, the rest zero.
    internal static unsafe void WriteString<T>(T* p, string src) where T : unmanaged
    {
        // The field is handled as raw bytes over its whole size, so the same code serves every
        // field type T: sizeof(T) is the capacity, for example 32 for u and 512 for o.
        byte* b = (byte*)p;
        int size = sizeof(T);
        // A null src is encoded as an empty string, which leaves the whole field zero.
        byte[] bytes = UnitEncoding().GetBytes(src ?? string.Empty);
        // One byte is held back so that a zero always ends the text. A 40-byte encoding written
        // into a 32-byte field keeps bytes 0 to 30 and zeroes byte 31. "ABC" keeps 3 bytes and
        // zeroes the other 29.
        int length = Math.Min(bytes.Length, size - 1);
        // Every byte of the field is written, so no part of an earlier, longer value is left
        // behind the terminator.
        for (int i = 0; i < size; i++)
        {
            b[i] = (i < length) ? bytes[i] : (byte)0;
        }
    }

    // Reads the field at p up to its first zero byte or its end.
    internal static unsafe string ReadString<T>(T* p) where T : unmanaged
    {
        byte* b = (byte*)p;
        int size = sizeof(T);
        int length = 0;
        // The scan also stops at the end of the field, so a field with no zero byte reads as its
        // full length instead of running into the next field.
        while (length < size && b[length] != 0)
        {
            length++;
        }
        // Only the bytes before the terminator are copied out, and they are decoded with the same
        // code page that the writer used.
        byte[] bytes = new byte[length];
        for (int i = 0; i < length; i++)
        {
            bytes[i] = b[i];
        }
        return UnitEncoding().GetString(bytes);
    }

    /// <summary>
    /// The code page is read on every call, so a change to CSettingBinary2.m_iUnitCodePage affects
    /// each later read and write; a code page that Encoding.GetEncoding does not know makes it
    /// throw.
    /// </summary>
    private static Encoding UnitEncoding()
    {
        return (CSettingBinary2.m_iUnitCodePage == 0) ? Encoding.Default : Encoding.GetEncoding(CSettingBinary2.m_iUnitCodePage);
    }

    /// <summary>
    /// Every writer and reader from here down forwards to WriteString or ReadString. The number in
    /// a name such as WriteString64 or ReadString512 sets nothing; the byte count always comes from
    /// T.
    /// </summary>
    internal static unsafe void li<T>(T* p, string src) where T : unmanaged { WriteString(p, src); }
    internal static unsafe string lh<T>(T* p) where T : unmanaged { return ReadString(p); }
    internal static unsafe void WriteConditionValueVer1<T>(T* p, string src) where T : unmanaged { WriteString(p, src); }
    internal static unsafe string ReadConditionValueVer1<T>(T* p) where T : unmanaged { return ReadString(p); }
    internal static unsafe void le<T>(T* p, string src) where T : unmanaged { WriteString(p, src); }
    internal static unsafe string ld<T>(T* p) where T : unmanaged { return ReadString(p); }
    internal static unsafe void lc<T>(T* p, string src) where T : unmanaged { WriteString(p, src); }
    internal static unsafe string lb<T>(T* p) where T : unmanaged { return ReadString(p); }
    internal static unsafe void WriteFileComment<T>(T* p, string src) where T : unmanaged { WriteString(p, src); }
    internal static unsafe string ReadFileComment<T>(T* p) where T : unmanaged { return ReadString(p); }
    internal static unsafe void WriteFileName<T>(T* p, string src) where T : unmanaged { WriteString(p, src); }
    internal static unsafe void WriteSaveFileFormatVer1<T>(T* p, string src) where T : unmanaged { WriteString(p, src); }
    internal static unsafe void WriteDeviceStartVer1<T>(T* p, string src) where T : unmanaged { WriteString(p, src); }
    internal static unsafe string ReadDeviceStartVer1<T>(T* p) where T : unmanaged { return ReadString(p); }
    internal static unsafe void WriteString64<T>(T* p, string src) where T : unmanaged { WriteString(p, src); }
    internal static unsafe void WriteString32<T>(T* p, string src) where T : unmanaged { WriteString(p, src); }
    internal static unsafe string ReadSaveFilePrefix<T>(T* p) where T : unmanaged { return ReadString(p); }
    internal static unsafe void WriteSaveFilePrefix<T>(T* p, string src) where T : unmanaged { WriteString(p, src); }
    internal static unsafe void StringToArray<T>(T* p, string src) where T : unmanaged { WriteString(p, src); }
    internal static unsafe string ArrayToString<T>(T* p) where T : unmanaged { return ReadString(p); }
    /// <summary>
    /// The sbyte pointer is read as a LoggingNameBuffer, which makes the field 64 bytes for these
    /// two calls.
    /// </summary>
    internal static unsafe void WriteLoggingName(sbyte* p, string src) { WriteString((LoggingNameBuffer*)p, src); }
    internal static unsafe string ReadLoggingName(sbyte* p) { return ReadString((LoggingNameBuffer*)p); }
    /// <summary>
    /// Read in the same way as a SaveFileFormatBuffer, so the field is 512 bytes.
    /// </summary>
    internal static unsafe void WriteSaveFileFormat(sbyte* p, string src) { WriteString((SaveFileFormatBuffer*)p, src); }
    internal static unsafe string ReadSaveFileFormat(sbyte* p) { return ReadString((SaveFileFormatBuffer*)p); }
    internal static unsafe void SetCharArrayString<T>(T* p, string src) where T : unmanaged { WriteString(p, src); }
    internal static unsafe void StringCopyCharArray<T>(T* p, string src) where T : unmanaged { WriteString(p, src); }
    internal static unsafe string GetCharArrayString<T>(T* p) where T : unmanaged { return ReadString(p); }
    /// <summary>
    /// The field is pinned with fixed for the length of the write, so its address cannot move while
    /// bytes are copied into it.
    /// </summary>
    internal static unsafe void SetData<T>(ref T field, string src) where T : unmanaged { fixed (T* p = &field) { WriteString(p, src); } }
    internal static unsafe string GetStrData<T>(ref T field) where T : unmanaged { fixed (T* p = &field) { return ReadString(p); } }
    internal static unsafe string ReadString188<T>(T* p) where T : unmanaged { return ReadString(p); }
    internal static unsafe void WriteString188<T>(T* p, string src) where T : unmanaged { WriteString(p, src); }
    internal static unsafe string ReadConditionValue<T>(T* p) where T : unmanaged { return ReadString(p); }
    internal static unsafe void WriteConditionValue<T>(T* p, string src) where T : unmanaged { WriteString(p, src); }
    internal static unsafe string ReadString128<T>(T* p) where T : unmanaged { return ReadString(p); }
    internal static unsafe void WriteString128<T>(T* p, string src) where T : unmanaged { WriteString(p, src); }
    internal static unsafe string ReadString512<T>(T* p) where T : unmanaged { return ReadString(p); }
    internal static unsafe void WriteString512<T>(T* p, string src) where T : unmanaged { WriteString(p, src); }
    internal static unsafe string ReadString64<T>(T* p) where T : unmanaged { return ReadString(p); }
    internal static unsafe string ReadString120<T>(T* p) where T : unmanaged { return ReadString(p); }
    internal static unsafe void WriteString120<T>(T* p, string src) where T : unmanaged { WriteString(p, src); }
    internal static unsafe string ReadString32<T>(T* p) where T : unmanaged { return ReadString(p); }
}
