/*
 * Fixed-size ANSI string fields of the records. Each length has one buffer type per name the
 * converters use for it; the text is held in the unit code page, terminated by a zero byte when
 * shorter than the field.
 */
using System.Runtime.InteropServices;

/// <summary>64-byte save file format.</summary>
[StructLayout(LayoutKind.Sequential, Pack = 1, Size = 64)]
internal unsafe struct StringField64 { public fixed sbyte Value[64]; }

/// <summary>514-byte file comment.</summary>
[StructLayout(LayoutKind.Sequential, Pack = 1, Size = 514)]
internal unsafe struct StringField514 { public fixed sbyte Value[514]; }

/// <summary>8-byte program or comment file name.</summary>
[StructLayout(LayoutKind.Sequential, Pack = 1, Size = 8)]
internal unsafe struct StringField8 { public fixed sbyte Value[8]; }

/// <summary>7-byte condition value.</summary>
[StructLayout(LayoutKind.Sequential, Pack = 1, Size = 7)]
internal unsafe struct StringField7 { public fixed sbyte Value[7]; }

/// <summary>32-byte name, device or format.</summary>
[StructLayout(LayoutKind.Sequential, Pack = 1, Size = 32)]
internal unsafe struct StringField32 { public fixed sbyte Value[32]; }

/// <summary>16-byte start device of a version 1 device record.</summary>
[StructLayout(LayoutKind.Sequential, Pack = 1, Size = 16)]
internal unsafe struct StringField16 { public fixed sbyte Value[16]; }

namespace b
{
    /// <summary>Progress holder of the conversion state fields.</summary>
    internal class Progress
    {
    }
}

namespace GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine
{
    [StructLayout(LayoutKind.Sequential, Pack = 1, Size = 32)]
    internal unsafe struct _STRING_32 { public fixed sbyte Value[32]; }

    [StructLayout(LayoutKind.Sequential, Pack = 1, Size = 64)]
    internal unsafe struct _STRING_64 { public fixed sbyte Value[64]; }

    [StructLayout(LayoutKind.Sequential, Pack = 1, Size = 128)]
    internal unsafe struct _STRING_128 { public fixed sbyte Value[128]; }

    [StructLayout(LayoutKind.Sequential, Pack = 1, Size = 7)]
    internal unsafe struct StringBuffer7 { public fixed sbyte Value[7]; }

    [StructLayout(LayoutKind.Sequential, Pack = 1, Size = 8)]
    internal unsafe struct StringBuffer8 { public fixed sbyte Value[8]; }

    [StructLayout(LayoutKind.Sequential, Pack = 1, Size = 32)]
    internal unsafe struct StringBuffer32 { public fixed sbyte Value[32]; }

    [StructLayout(LayoutKind.Sequential, Pack = 1, Size = 32)]
    internal unsafe struct AnsiString32 { public fixed sbyte Value[32]; }

    [StructLayout(LayoutKind.Sequential, Pack = 1, Size = 64)]
    internal unsafe struct AnsiString64 { public fixed sbyte Value[64]; }
}
