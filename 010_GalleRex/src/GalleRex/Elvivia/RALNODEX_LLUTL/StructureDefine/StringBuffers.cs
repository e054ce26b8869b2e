// Fixed-size text fields of the native setting records. Each holds a NUL-terminated string in the
// unit code page (CSettingBinary2.m_iUnitCodePage).
using System.Runtime.InteropServices;

namespace GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine
{
    /// <summary>
    /// Seven inline text buffers of 16, 32, 64, 120 or 128 bytes, each a Pack = 1 struct holding
    /// one fixed array, so its size equals the buffer and it can sit at a set offset inside a
    /// native record. Each one pins itself and passes its own address to Module1.WriteString or
    /// Module1.ReadString, which decide how the bytes are filled and read.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public unsafe struct _STRING_32
    {
        /// <summary>
        /// The fixed array is stored inside the struct itself, so copying the struct copies all 32
        /// bytes.
        /// </summary>
        public fixed sbyte str[32];

        /// <summary>
        /// SetData changes the struct it is called on, so calling it on a copy, such as a value
        /// returned by a property, leaves the record untouched.
        /// </summary>
        public void SetData(string src) { fixed (_STRING_32* p = &this) { Module1.WriteString(p, src); } }

        /// <summary>
        /// The fixed statement pins the struct, which may live inside a movable managed object, so
        /// its address stays valid for the helper call.
        /// </summary>
        public string GetString() { fixed (_STRING_32* p = &this) { return Module1.ReadString(p); } }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public unsafe struct _STRING_64
    {
        public fixed sbyte str[64];

        public void SetData(string src) { fixed (_STRING_64* p = &this) { Module1.WriteString(p, src); } }

        public string GetString() { fixed (_STRING_64* p = &this) { return Module1.ReadString(p); } }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public unsafe struct _STRING_120
    {
        public fixed sbyte str[120];

        public void SetData(string src) { fixed (_STRING_120* p = &this) { Module1.WriteString(p, src); } }

        public string GetString() { fixed (_STRING_120* p = &this) { return Module1.ReadString(p); } }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public unsafe struct _STRING_128
    {
        public fixed sbyte str[128];

        public void SetData(string src) { fixed (_STRING_128* p = &this) { Module1.WriteString(p, src); } }

        public string GetString() { fixed (_STRING_128* p = &this) { return Module1.ReadString(p); } }
    }

    /// <summary>Device name field of the version-1 records.</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public unsafe struct _Z_DEVICE_1
    {
        /// <summary>
        /// At 16 bytes, this is half the size of the device field in the version-4 and version-6
        /// types below.
        /// </summary>
        public fixed sbyte str[16];

        public void SetData(string src) { fixed (_Z_DEVICE_1* p = &this) { Module1.WriteString(p, src); } }

        public string GetString() { fixed (_Z_DEVICE_1* p = &this) { return Module1.ReadString(p); } }
    }

    /// <summary>Device name field of the version-4 records.</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public unsafe struct _AA_DEVICE_4
    {
        public fixed sbyte str[32];

        public void SetData(string src) { fixed (_AA_DEVICE_4* p = &this) { Module1.WriteString(p, src); } }

        public string GetString() { fixed (_AA_DEVICE_4* p = &this) { return Module1.ReadString(p); } }
    }

    /// <summary>Device name field of the version-6 records.</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public unsafe struct _AB_DEVICE_6
    {
        public fixed sbyte str[32];

        public void SetData(string src) { fixed (_AB_DEVICE_6* p = &this) { Module1.WriteString(p, src); } }

        public string GetString() { fixed (_AB_DEVICE_6* p = &this) { return Module1.ReadString(p); } }
    }
}
