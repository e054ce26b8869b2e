// Text fields of the later project-file records, as the converters name them by length:
// u and l 32, p 64, q 120, m 128, k 188 and o 512 bytes; LoggingNameBuffer and
// SaveFileFormatBuffer are the setting name (64) and save-file format (512) of version 15 on.
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public unsafe struct u { public fixed sbyte str[32]; }

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public unsafe struct l { public fixed sbyte str[32]; }

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public unsafe struct p { public fixed sbyte str[64]; }

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public unsafe struct q { public fixed sbyte str[120]; }

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public unsafe struct m { public fixed sbyte str[128]; }

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public unsafe struct k { public fixed sbyte str[188]; }

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public unsafe struct o { public fixed sbyte str[512]; }

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public unsafe struct LoggingNameBuffer { public fixed sbyte str[64]; }

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public unsafe struct SaveFileFormatBuffer { public fixed sbyte str[512]; }
