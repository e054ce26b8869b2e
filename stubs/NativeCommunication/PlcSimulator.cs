// Stand-in for the PLC reached through the native communication platform: a simulated PLC whose drives are
// folders (<root>/drive<N>/), whose CPU type and connection settings come from <root>/plc.ini, whose device memory
// is seeded from <root>/devices.txt, and which keeps ten logging-setting slots, FTP forwarding states and a user
// session in memory. FailNextCall(code) makes the next call fail with that platform error code.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

public enum PlcLoggingState : ushort
{
    None = 0,
    Written = 1,
    Registered = 2,
    Running = 3,
    Stopped = 4,
    Triggered = 5,
}

public class PlcFileEntry
{
    public string Name;
    public bool IsDirectory;
    public long Size;
    public DateTime LastWrite;
    public string Title;
}

public class PlcForwardState
{
    public string LogName = string.Empty;
    public string Address = string.Empty;
    public string HostName = string.Empty;
    public uint Completed;
    public uint Errors;
    public uint Retries;
    public ushort State;
    public ushort ErrorCode;
}

public class PlcForwardHistory
{
    public ushort ErrorType;
    public DateTime Time;
    public ushort LoggingId;
    public string FileName = string.Empty;
    public string ServerName = string.Empty;
    public ushort ErrorCode;
}

public static class PlcSimulator
{
    // Platform error codes the simulated PLC answers with.
    public const uint ERR_NO_RESPONSE = 0x0180840B;
    public const uint ERR_FILE_NOT_FOUND = 0x010A4123;
    public const uint ERR_PATH_NOT_FOUND = 0x010A41C5;
    public const uint ERR_NOT_CONNECTED = 0x010A4001;
    public const uint ERR_LOGGING_STATE = 0x010A4A01;
    public const uint ERR_LOGGING_ID = 0x010A4A02;
    public const uint ERR_LOGGING_BUSY = 0x010A4A03;
    public const uint ERR_DEVICE = 0x010A4B01;
    public const uint ERR_UNKNOWN_TYPE = 0x010A4B02;
    public const uint ERR_AUTHENTICATION = 0x15071001;
    public const uint ERR_NOT_LOGGED_IN = 0x15071002;
    public const ushort FTP_ERR_CONNECT = 0x0101;
    public const ushort FTP_ERR_LOGIN = 0x0102;
    public const int SlotCount = 10;

    internal static readonly object Sync = new object();

    private static string s_root;
    private static Dictionary<string, string> s_settings;
    private static uint s_failNext;
    private static Dictionary<string, ushort> s_devices;
    internal static PlcLoggingState[] SlotStates;
    internal static ushort[] SlotTypes;
    internal static string[] SlotPaths;
    internal static int[] SlotErrors;
    internal static ushort SlotDrive;
    internal static List<KeyValuePair<string, byte[]>> PendingWrite;
    internal static int PendingTotal;
    internal static ushort PendingId;
    internal static ushort PendingType;
    internal static Dictionary<ushort, PlcForwardState> ForwardStates;
    internal static List<PlcForwardHistory> ForwardHistory;
    internal static string SessionUser;

    /// <summary>Folder holding plc.ini, devices.txt and the drive folders; setting it powers the PLC on afresh.</summary>
    public static string RootDirectory
    {
        get
        {
            lock (Sync)
            {
                if (s_root == null)
                {
                    Reset(Environment.GetEnvironmentVariable("PLC_SIMULATOR_ROOT") ?? "PlcSimulator");
                }
                return s_root;
            }
        }
        set
        {
            lock (Sync)
            {
                Reset(value);
            }
        }
    }

    public static void FailNextCall(uint errorCode)
    {
        lock (Sync)
        {
            s_failNext = errorCode;
        }
    }

    private static void Reset(string root)
    {
        s_root = root;
        s_settings = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        string ini = Path.Combine(root, "plc.ini");
        if (File.Exists(ini))
        {
            foreach (string line in File.ReadAllLines(ini))
            {
                int eq = line.IndexOf('=');
                if (eq > 0 && !line.TrimStart().StartsWith(";"))
                {
                    s_settings[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim();
                }
            }
        }
        s_devices = new Dictionary<string, ushort>(StringComparer.OrdinalIgnoreCase);
        string dev = Path.Combine(root, "devices.txt");
        if (File.Exists(dev))
        {
            foreach (string line in File.ReadAllLines(dev))
            {
                string[] kv = line.Split('=');
                if (kv.Length == 2 && ParseDevice(kv[0].Trim(), out byte code, out uint no, out _, out _))
                {
                    s_devices[code + ":" + no] = (ushort)short.Parse(kv[1].Trim(), CultureInfo.InvariantCulture);
                }
            }
        }
        SlotStates = new PlcLoggingState[SlotCount];
        SlotTypes = new ushort[SlotCount];
        SlotPaths = new string[SlotCount];
        SlotErrors = new int[SlotCount];
        PendingWrite = null;
        ForwardStates = new Dictionary<ushort, PlcForwardState>();
        ForwardHistory = new List<PlcForwardHistory>();
        SessionUser = null;
        s_failNext = 0;
    }

    internal static string Setting(string key)
    {
        _ = RootDirectory;
        return s_settings.TryGetValue(key, out string v) ? v : string.Empty;
    }

    internal static uint SettingNumber(string key)
    {
        string v = Setting(key);
        if (v.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
        {
            return uint.Parse(v.Substring(2), NumberStyles.HexNumber, CultureInfo.InvariantCulture);
        }
        return v.Length == 0 ? 0u : uint.Parse(v, CultureInfo.InvariantCulture);
    }

    /// <summary>Start of every PLC request: an injected failure, else the route must reach this PLC.</summary>
    internal static uint Begin(string host, int port)
    {
        _ = RootDirectory;
        if (s_failNext != 0)
        {
            uint code = s_failNext;
            s_failNext = 0;
            return code;
        }
        if (host == null)
        {
            return ERR_NOT_CONNECTED;
        }
        if (!string.Equals(host, Setting("Host"), StringComparison.OrdinalIgnoreCase) || port != (int)SettingNumber("Port"))
        {
            return ERR_NO_RESPONSE;
        }
        return 0;
    }

    // ---- CPU ----

    internal static string SeriesOfType(string type)
    {
        foreach (string entry in Setting("Catalog").Split(';'))
        {
            string[] f = entry.Split(':');
            if (f.Length >= 2 && string.Equals(f[0].Trim(), type, StringComparison.OrdinalIgnoreCase))
            {
                return f[1].Trim();
            }
        }
        return null;
    }

    internal static string FirstTypeOfSeries(string series)
    {
        foreach (string entry in Setting("Catalog").Split(';'))
        {
            string[] f = entry.Split(':');
            if (f.Length >= 2 && string.Equals(f[1].Trim(), series, StringComparison.OrdinalIgnoreCase))
            {
                return f[0].Trim();
            }
        }
        return null;
    }

    // ---- Drives and files ----

    internal static string DrivePath(int drive, string path)
    {
        string rel = (path ?? string.Empty).Replace('\\', '/').Trim('/');
        string dir = Path.Combine(RootDirectory, "drive" + drive);
        return rel.Length == 0 ? dir : Path.Combine(dir, rel);
    }

    internal static uint ListFiles(int drive, string dir, List<PlcFileEntry> list)
    {
        string full = DrivePath(drive, dir);
        if (!Directory.Exists(full))
        {
            return ERR_PATH_NOT_FOUND;
        }
        foreach (string d in Directory.GetDirectories(full).OrderBy(x => x, StringComparer.Ordinal))
        {
            list.Add(new PlcFileEntry { Name = Path.GetFileName(d), IsDirectory = true, LastWrite = Directory.GetLastWriteTime(d), Title = string.Empty });
        }
        foreach (string f in Directory.GetFiles(full).OrderBy(x => x, StringComparer.Ordinal))
        {
            FileInfo fi = new FileInfo(f);
            list.Add(new PlcFileEntry { Name = fi.Name, Size = fi.Length, LastWrite = fi.LastWriteTime, Title = Path.GetFileNameWithoutExtension(fi.Name) });
        }
        return 0;
    }

    internal static uint ReadFile(int drive, string path, out byte[] data)
    {
        data = null;
        string full = DrivePath(drive, path);
        if (!File.Exists(full))
        {
            return ERR_FILE_NOT_FOUND;
        }
        data = File.ReadAllBytes(full);
        return 0;
    }

    internal static uint DeleteFile(int drive, string path)
    {
        string full = DrivePath(drive, path);
        if (!File.Exists(full))
        {
            return ERR_FILE_NOT_FOUND;
        }
        File.Delete(full);
        return 0;
    }

    internal static uint DeleteDirectory(int drive, string path)
    {
        string full = DrivePath(drive, path);
        if (!Directory.Exists(full))
        {
            return ERR_PATH_NOT_FOUND;
        }
        for (int i = 0; i < SlotCount; i++)
        {
            if (SlotPaths[i] != null && IsBusy(SlotStates[i]) && Path.GetFullPath(SlotPaths[i]).StartsWith(Path.GetFullPath(full), StringComparison.Ordinal))
            {
                return ERR_LOGGING_BUSY;
            }
        }
        Directory.Delete(full, true);
        return 0;
    }

    // ---- Devices ----

    // Device and extension codes of the older record generation (EDeviceName).
    internal static readonly string[][] DeviceTable =
    {
        new[] { "90", "M", "D" }, new[] { "91", "SM", "D" }, new[] { "92", "L", "D" }, new[] { "93", "F", "D" },
        new[] { "94", "V", "D" }, new[] { "98", "S", "D" }, new[] { "9C", "X", "X" }, new[] { "9D", "Y", "X" },
        new[] { "9E", "FX", "X" }, new[] { "9F", "FY", "X" }, new[] { "A0", "B", "X" }, new[] { "A1", "SB", "X" },
        new[] { "A2", "DX", "X" }, new[] { "A3", "DY", "X" }, new[] { "A8", "D", "D" }, new[] { "A9", "SD", "D" },
        new[] { "AA", "FD", "D" }, new[] { "AB", "G", "D" }, new[] { "AF", "R", "D" }, new[] { "B0", "ZR", "D" },
        new[] { "B4", "W", "X" }, new[] { "B5", "SW", "X" }, new[] { "C0", "TC", "D" }, new[] { "C1", "TS", "D" },
        new[] { "C2", "T", "D" }, new[] { "C3", "CC", "D" }, new[] { "C4", "CS", "D" }, new[] { "C5", "C", "D" },
        new[] { "C6", "SC", "D" }, new[] { "C7", "SS", "D" }, new[] { "C8", "ST", "D" }, new[] { "CC", "Z", "D" },
        new[] { "D8", "U", "X" }, new[] { "DC", "BL", "D" }, new[] { "E0", "J", "D" },
    };

    internal static readonly string[][] ExtensionTable =
    {
        new[] { "F8", "U", "X" }, new[] { "FC", "BL", "D" }, new[] { "F9", "J", "D" },
    };

    // Device and extension codes of the newer record generation (EDeviceName2).
    internal static readonly string[][] DeviceTable2 =
    {
        new[] { "01", "M", "D" }, new[] { "02", "SM", "D" }, new[] { "03", "L", "D" }, new[] { "04", "F", "D" },
        new[] { "05", "V", "D" }, new[] { "08", "S", "D" }, new[] { "10", "X", "X" }, new[] { "11", "Y", "X" },
        new[] { "12", "FX", "X" }, new[] { "13", "FY", "X" }, new[] { "14", "B", "X" }, new[] { "15", "SB", "X" },
        new[] { "16", "DX", "X" }, new[] { "17", "DY", "X" }, new[] { "20", "D", "D" }, new[] { "21", "SD", "D" },
        new[] { "22", "FD", "D" }, new[] { "23", "G", "D" }, new[] { "27", "R", "D" }, new[] { "28", "ZR", "D" },
        new[] { "2C", "RD", "D" }, new[] { "2E", "HG", "D" }, new[] { "30", "W", "X" }, new[] { "31", "SW", "X" },
        new[] { "40", "TC", "D" }, new[] { "41", "TS", "D" }, new[] { "42", "T", "D" }, new[] { "44", "CC", "D" },
        new[] { "45", "CS", "D" }, new[] { "46", "C", "D" }, new[] { "48", "STC", "D" }, new[] { "49", "STS", "D" },
        new[] { "4A", "ST", "D" }, new[] { "50", "LTC", "D" }, new[] { "51", "LTS", "D" }, new[] { "52", "LT", "D" },
        new[] { "54", "LCC", "D" }, new[] { "55", "LCS", "D" }, new[] { "56", "LC", "D" }, new[] { "58", "LSTC", "D" },
        new[] { "59", "LSTS", "D" }, new[] { "5A", "LST", "D" }, new[] { "60", "Z", "D" }, new[] { "62", "LZ", "D" },
        new[] { "70", "U", "X" }, new[] { "71", "J", "D" }, new[] { "72", "BL", "D" },
    };

    internal static readonly string[][] ExtensionTable2 =
    {
        new[] { "D0", "U", "X" }, new[] { "D1", "J", "D" }, new[] { "D2", "BL", "D" },
    };

    /// <summary>Parses "D100", "X1F", "K4Y0", "D100.F"; digit = K count (0 when none), bit = bit number (-1 when none).</summary>
    internal static bool ParseDevice(string text, out byte code, out uint number, out int digits, out int bit)
    {
        return ParseDevice(DeviceTable, text, out code, out number, out digits, out bit);
    }

    internal static bool ParseDevice(string[][] table, string text, out byte code, out uint number, out int digits, out int bit)
    {
        code = 0;
        number = 0;
        digits = 0;
        bit = -1;
        string s = (text ?? string.Empty).Trim().ToUpperInvariant();
        if (s.Length > 1 && s[0] == 'K' && char.IsDigit(s[1]))
        {
            digits = s[1] - '0';
            s = s.Substring(2);
        }
        int dot = s.IndexOf('.');
        if (dot >= 0)
        {
            if (!int.TryParse(s.Substring(dot + 1), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out bit))
            {
                return false;
            }
            s = s.Substring(0, dot);
        }
        return ParseName(table, s, out code, out number);
    }

    internal static bool ParseExtension(string[][] table, string text, out byte code, out uint number)
    {
        return ParseName(table, (text ?? string.Empty).Trim().ToUpperInvariant(), out code, out number);
    }

    private static bool ParseName(string[][] table, string s, out byte code, out uint number)
    {
        code = 0;
        number = 0;
        foreach (string[] row in table.OrderByDescending(r => r[1].Length))
        {
            if (s.StartsWith(row[1], StringComparison.Ordinal) && s.Length > row[1].Length)
            {
                NumberStyles style = row[2] == "X" ? NumberStyles.HexNumber : NumberStyles.None;
                if (uint.TryParse(s.Substring(row[1].Length), style, CultureInfo.InvariantCulture, out number))
                {
                    code = byte.Parse(row[0], NumberStyles.HexNumber, CultureInfo.InvariantCulture);
                    return true;
                }
            }
        }
        return false;
    }

    internal static string FormatName(string[][] table, byte code, uint number)
    {
        string hex = code.ToString("X2", CultureInfo.InvariantCulture);
        string[] row = table.FirstOrDefault(r => r[0] == hex);
        if (row == null)
        {
            return null;
        }
        return row[1] + (row[2] == "X" ? number.ToString("X", CultureInfo.InvariantCulture) : number.ToString(CultureInfo.InvariantCulture));
    }

    internal static uint ReadDevices(string head, uint count, out ushort[] values)
    {
        values = null;
        if (!ParseDevice(head, out byte code, out uint start, out _, out _))
        {
            return ERR_DEVICE;
        }
        values = new ushort[count];
        for (uint i = 0; i < count; i++)
        {
            s_devices.TryGetValue(code + ":" + (start + i), out values[i]);
        }
        return 0;
    }

    // ---- Logging settings ----

    internal static bool IsBusy(PlcLoggingState state)
    {
        return state == PlcLoggingState.Running || state == PlcLoggingState.Triggered;
    }

    internal static uint CheckId(ushort id)
    {
        return (id < 1 || id > SlotCount) ? ERR_LOGGING_ID : 0u;
    }

    internal static string SettingFolder(ushort drive, ushort id)
    {
        return DrivePath(drive, "LOGGING/LOG" + id.ToString("D2", CultureInfo.InvariantCulture));
    }

    /// <summary>Moves one pending setting file onto the drive; returns the progress in percent.</summary>
    internal static int WriteStep()
    {
        if (PendingWrite == null)
        {
            return 100;
        }
        if (PendingWrite.Count > 0)
        {
            KeyValuePair<string, byte[]> file = PendingWrite[0];
            PendingWrite.RemoveAt(0);
            Directory.CreateDirectory(Path.GetDirectoryName(file.Key));
            File.WriteAllBytes(file.Key, file.Value ?? new byte[0]);
        }
        if (PendingWrite.Count == 0)
        {
            int slot = PendingId - 1;
            SlotStates[slot] = PlcLoggingState.Written;
            SlotTypes[slot] = PendingType;
            SlotPaths[slot] = SettingFolder(SlotDrive, PendingId);
            SlotErrors[slot] = 0;
        }
        return PendingTotal == 0 ? 100 : (PendingTotal - PendingWrite.Count) * 100 / PendingTotal;
    }

    /// <summary>
    /// Logging type of a written setting, taken from its setting record (the first file holding the 1172-byte fixed
    /// part of a logging setting): the byte after the 64-byte common header and the 4-byte unit-file information,
    /// 0 continuous, 1 trigger, 2 specified period (bit 7 marks the newer format). 0 when no file holds a record.
    /// </summary>
    internal static ushort LoggingTypeOf(byte[][] files)
    {
        byte[] record = files.FirstOrDefault(f => f != null && f.Length >= 1172);
        return (ushort)(record == null ? 0 : record[68] & 0x7F);
    }

    internal static ushort SlotMask(Func<PlcLoggingState, bool> test)
    {
        ushort mask = 0;
        for (int i = 0; i < SlotCount; i++)
        {
            if (test(SlotStates[i]))
            {
                mask |= (ushort)(1 << i);
            }
        }
        return mask;
    }

    // ---- FTP forwarding ----

    /// <summary>Forwarding test from the PLC: the servers it can reach are listed in plc.ini as FtpServer=host:port:user:password;...</summary>
    internal static ushort ForwardTest(ushort id, string server, string user, string password, string dir, int port)
    {
        ushort result = FTP_ERR_CONNECT;
        foreach (string entry in Setting("FtpServer").Split(';'))
        {
            string[] f = entry.Split(':');
            if (f.Length == 4 && string.Equals(f[0], server, StringComparison.OrdinalIgnoreCase) && f[1] == port.ToString(CultureInfo.InvariantCulture))
            {
                result = (f[2] == user && f[3] == password) ? (ushort)0 : FTP_ERR_LOGIN;
            }
        }
        if (!ForwardStates.TryGetValue(id, out PlcForwardState st))
        {
            st = new PlcForwardState { LogName = "LOG" + id.ToString("D2", CultureInfo.InvariantCulture) };
            ForwardStates[id] = st;
        }
        st.Address = server ?? string.Empty;
        st.HostName = server ?? string.Empty;
        st.State = (ushort)(result == 0 ? 1 : 2);
        st.ErrorCode = result;
        if (result == 0)
        {
            st.Completed++;
        }
        else
        {
            st.Errors++;
            ForwardHistory.Add(new PlcForwardHistory { ErrorType = 1, Time = DateTime.Now, LoggingId = id, FileName = dir ?? string.Empty, ServerName = server ?? string.Empty, ErrorCode = result });
        }
        return result;
    }

    // ---- Programs ----

    internal static string[] ProgramFiles()
    {
        string dir = DrivePath(0, string.Empty);
        if (!Directory.Exists(dir))
        {
            return new string[0];
        }
        return Directory.GetFiles(dir, "*.PRG").Select(Path.GetFileName).OrderBy(x => x, StringComparer.OrdinalIgnoreCase).ToArray();
    }

    internal static uint Crc32(string fileName)
    {
        string full = DrivePath(0, fileName);
        if (fileName == null || !File.Exists(full))
        {
            return 0;
        }
        uint crc = 0xFFFFFFFF;
        foreach (byte b in File.ReadAllBytes(full))
        {
            crc ^= b;
            for (int k = 0; k < 8; k++)
            {
                crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320 : crc >> 1;
            }
        }
        return ~crc;
    }

    internal static string FirstFile(string pattern)
    {
        string dir = DrivePath(0, string.Empty);
        return Directory.Exists(dir) ? Directory.GetFiles(dir, pattern).Select(Path.GetFileName).OrderBy(x => x).FirstOrDefault() : null;
    }
}
