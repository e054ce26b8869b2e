// Stand-in for the native ES communication library: its object types (ES*W) as unmanaged structs, their functions
// as static methods taking the object pointer, and its open-parameter records, all served by the simulated PLC
// (PlcSimulator). Every function returns 0 on success, else the platform error code.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential)]
public unsafe struct _STWECMOPEN
{
    public ushort wUnitType;
    public ushort wProtocolType;
    public ushort wIONumber;
    public ushort wInternetPortNumber;
    public ushort wBaudRate;
    public int dwTimeOut;
    public int lDestinationPortNumber;
    public int lSourceNetworkNumber;
    public int lSourceStationNumber;
    public int lNetworkNumber;
    public int lStationNumber;
    public char* lpszHostAddress;
}

[StructLayout(LayoutKind.Sequential)]
public unsafe struct _ST_RM2M_SESSION_INFO
{
    public int bLoggedIn;
    public long llExpiryTicks;
}

/// <summary>Creation and release of the ES objects; each object keeps its communication object in its first field.</summary>
public static unsafe class ESObject
{
    public static T* Create<T>(ESCommunicationW* communication) where T : unmanaged
    {
        int size = Math.Max(sizeof(T), IntPtr.Size);
        T* p = (T*)Marshal.AllocHGlobal(size);
        for (int i = 0; i < size; i++)
        {
            ((byte*)p)[i] = 0;
        }
        *(ESCommunicationW**)p = communication;
        return p;
    }

    public static void Release<T>(T* p) where T : unmanaged
    {
        if (p != null)
        {
            Marshal.FreeHGlobal((IntPtr)p);
        }
    }

    internal static uint Enter(ESCommunicationW* communication)
    {
        if (communication == null || communication->bConnected == 0)
        {
            return PlcSimulator.Begin(null, 0);
        }
        return PlcSimulator.Begin(new string(communication->lpstOpen->lpszHostAddress), communication->lpstOpen->wInternetPortNumber);
    }
}

[StructLayout(LayoutKind.Sequential)]
public unsafe struct ESCommunicationW
{
    public ESCommunicationW* lpSelf;
    public _STWECMOPEN* lpstOpen;
    public int bConnected;

    public static uint Connect(ESCommunicationW* p, _STWECMOPEN* lpstOpen)
    {
        lock (PlcSimulator.Sync)
        {
            string host = (lpstOpen == null || lpstOpen->lpszHostAddress == null) ? null : new string(lpstOpen->lpszHostAddress);
            uint err = PlcSimulator.Begin(host, lpstOpen == null ? 0 : lpstOpen->wInternetPortNumber);
            p->lpstOpen = lpstOpen;
            p->bConnected = err == 0 ? 1 : 0;
            return err;
        }
    }

    public static uint Disconnect(ESCommunicationW* p)
    {
        p->bConnected = 0;
        return 0;
    }
}

[StructLayout(LayoutKind.Sequential)]
public unsafe struct ESCpuSystemW
{
    public ESCommunicationW* lpCommunication;

    public static uint GetCpuType(ESCpuSystemW* p, ref string series, ref string type, ref uint typeCode)
    {
        lock (PlcSimulator.Sync)
        {
            uint err = ESObject.Enter(p->lpCommunication);
            if (err == 0)
            {
                series = PlcSimulator.Setting("Series");
                type = PlcSimulator.Setting("Type");
                typeCode = PlcSimulator.SettingNumber("TypeCode");
            }
            return err;
        }
    }

    /// <summary>Function bits of the CPU; kind is "UnitFunc" or "UnitFuncEx".</summary>
    public static uint GetFunctionBits(ESCpuSystemW* p, string kind, ref uint bits)
    {
        lock (PlcSimulator.Sync)
        {
            uint err = ESObject.Enter(p->lpCommunication);
            if (err == 0)
            {
                bits = PlcSimulator.SettingNumber(kind);
            }
            return err;
        }
    }

    public static uint GetExtendedArea(ESCpuSystemW* p, ref int dataSize, ref ushort flag, ref uint area2)
    {
        lock (PlcSimulator.Sync)
        {
            uint err = ESObject.Enter(p->lpCommunication);
            if (err == 0)
            {
                dataSize = (int)PlcSimulator.SettingNumber("ExtendedAreaSize");
                flag = (ushort)(dataSize > 0 ? 1 : 0);
                area2 = PlcSimulator.SettingNumber("ExtendedArea2");
            }
            return err;
        }
    }

    /// <summary>Catalog look-up (no PLC access): series of a CPU type, or the first CPU type of a series.</summary>
    public static uint LookUpCatalog(string type, string series, ref string result)
    {
        lock (PlcSimulator.Sync)
        {
            string found = type != null ? PlcSimulator.SeriesOfType(type) : PlcSimulator.FirstTypeOfSeries(series);
            if (found == null)
            {
                return PlcSimulator.ERR_UNKNOWN_TYPE;
            }
            result = found;
            return 0;
        }
    }
}

[StructLayout(LayoutKind.Sequential)]
public unsafe struct ESFileW
{
    public ESCommunicationW* lpCommunication;
    public byte* lpbReadData;
    public int lReadSize;

    public static uint GetFileList(ESFileW* p, int drive, string dir, List<PlcFileEntry> list)
    {
        lock (PlcSimulator.Sync)
        {
            uint err = ESObject.Enter(p->lpCommunication);
            return err != 0 ? err : PlcSimulator.ListFiles(drive, dir, list);
        }
    }

    /// <summary>Reads a file of the drive into the object's buffer (taken with GetSize/GetData).</summary>
    public static uint Read(ESFileW* p, int drive, string path)
    {
        lock (PlcSimulator.Sync)
        {
            FreeBuffer(p);
            byte[] data = null;
            uint err = ESObject.Enter(p->lpCommunication);
            if (err == 0)
            {
                err = PlcSimulator.ReadFile(drive, path, out data);
            }
            if (err == 0)
            {
                p->lpbReadData = (byte*)Marshal.AllocHGlobal(Math.Max(1, data.Length));
                Marshal.Copy(data, 0, (IntPtr)p->lpbReadData, data.Length);
                p->lReadSize = data.Length;
            }
            return err;
        }
    }

    public static uint GetData(ESFileW* p, int offset, ref int size, byte[] buffer, int bufferOffset)
    {
        if (p->lpbReadData == null || offset < 0 || offset > p->lReadSize)
        {
            return PlcSimulator.ERR_FILE_NOT_FOUND;
        }
        size = Math.Min(Math.Min(size, p->lReadSize - offset), buffer.Length - bufferOffset);
        Marshal.Copy((IntPtr)(p->lpbReadData + offset), buffer, bufferOffset, size);
        return 0;
    }

    public static void FreeBuffer(ESFileW* p)
    {
        if (p->lpbReadData != null)
        {
            Marshal.FreeHGlobal((IntPtr)p->lpbReadData);
            p->lpbReadData = null;
            p->lReadSize = 0;
        }
    }

    public static uint Delete(ESFileW* p, int drive, string path, bool directory)
    {
        lock (PlcSimulator.Sync)
        {
            uint err = ESObject.Enter(p->lpCommunication);
            if (err != 0)
            {
                return err;
            }
            return directory ? PlcSimulator.DeleteDirectory(drive, path) : PlcSimulator.DeleteFile(drive, path);
        }
    }
}

[StructLayout(LayoutKind.Sequential)]
public unsafe struct ESDeviceBlockW
{
    public ESCommunicationW* lpCommunication;

    public static uint Read(ESDeviceBlockW* p, string head, uint count, out ushort[] values)
    {
        values = null;
        lock (PlcSimulator.Sync)
        {
            uint err = ESObject.Enter(p->lpCommunication);
            return err != 0 ? err : PlcSimulator.ReadDevices(head, count, out values);
        }
    }
}

[StructLayout(LayoutKind.Sequential)]
public unsafe struct ESDeviceCodeW
{
    public ESCommunicationW* lpCommunication;

    /// <summary>"D100", "K4Y0", "D100.F", "U3\G100" into device code, number, modifier and extension (older record
    /// generation: digit flag 0x2000 with the K count - 1 in bits 8-10, bit flag 0x1000 with the bit number in the low byte).</summary>
    public static uint ToCode(string text, ref byte devCode, ref uint devNo, ref ushort devMod, ref byte extCode, ref uint extNo)
    {
        uint err = Parse(PlcSimulator.DeviceTable, PlcSimulator.ExtensionTable, text, ref devCode, ref devNo, out int digits, out int bit, ref extCode, ref extNo);
        if (err != 0)
        {
            return err;
        }
        devMod = 0;
        if (digits > 0)
        {
            devMod = (ushort)(0x2000 | ((digits - 1) << 8));
        }
        if (bit >= 0)
        {
            devMod = (ushort)(0x1000 | (bit & 0xFF));
        }
        return 0;
    }

    /// <summary>The same for the newer record generation (EDeviceName2): its device codes, digit flag 0x10 with the K count - 1
    /// in bits 6-9 of devModInfo, bit flag 0x04 with the bit number in bits 0-5 of devModInfo.</summary>
    public static uint ToCode2(string text, ref byte devCode, ref uint devNo, ref ushort devMod, ref ushort devModInfo, ref byte extCode, ref uint extNo)
    {
        uint err = Parse(PlcSimulator.DeviceTable2, PlcSimulator.ExtensionTable2, text, ref devCode, ref devNo, out int digits, out int bit, ref extCode, ref extNo);
        if (err != 0)
        {
            return err;
        }
        devMod = 0;
        devModInfo = 0;
        if (digits > 0)
        {
            devMod = 0x10;
            devModInfo = (ushort)(((digits - 1) & 0x0F) << 6);
        }
        if (bit >= 0)
        {
            devMod = 0x04;
            devModInfo = (ushort)(bit & 0x3F);
        }
        return 0;
    }

    public static uint ToText(byte devCode, uint devNo, ushort devMod, byte extCode, uint extNo, ref string text)
    {
        int digits = (devMod & 0x2000) != 0 ? ((devMod & 0x0700) >> 8) + 1 : 0;
        int bit = (devMod & 0x1000) != 0 ? devMod & 0xFF : -1;
        return Format(PlcSimulator.DeviceTable, PlcSimulator.ExtensionTable, devCode, devNo, digits, bit, extCode, extNo, ref text);
    }

    public static uint ToText2(byte devCode, uint devNo, ushort devMod, ushort devModInfo, byte extCode, uint extNo, ref string text)
    {
        int digits = (devMod & 0x30) != 0 ? ((devModInfo & 0x3C0) >> 6) + 1 : 0;
        int bit = (devMod & 0x0C) != 0 ? devModInfo & 0x3F : -1;
        return Format(PlcSimulator.DeviceTable2, PlcSimulator.ExtensionTable2, devCode, devNo, digits, bit, extCode, extNo, ref text);
    }

    private static uint Parse(string[][] devices, string[][] extensions, string text, ref byte devCode, ref uint devNo, out int digits, out int bit, ref byte extCode, ref uint extNo)
    {
        string dev = text ?? string.Empty;
        digits = 0;
        bit = -1;
        extCode = 0;
        extNo = 0;
        int sep = dev.IndexOf('\\');
        if (sep >= 0)
        {
            if (!PlcSimulator.ParseExtension(extensions, dev.Substring(0, sep), out extCode, out extNo))
            {
                return PlcSimulator.ERR_DEVICE;
            }
            dev = dev.Substring(sep + 1);
        }
        return PlcSimulator.ParseDevice(devices, dev, out devCode, out devNo, out digits, out bit) ? 0 : PlcSimulator.ERR_DEVICE;
    }

    private static uint Format(string[][] devices, string[][] extensions, byte devCode, uint devNo, int digits, int bit, byte extCode, uint extNo, ref string text)
    {
        string dev = PlcSimulator.FormatName(devices, devCode, devNo);
        if (dev == null)
        {
            return PlcSimulator.ERR_DEVICE;
        }
        if (digits > 0)
        {
            dev = "K" + digits + dev;
        }
        if (bit >= 0)
        {
            dev = dev + "." + bit.ToString("X");
        }
        if (extCode != 0)
        {
            string ext = PlcSimulator.FormatName(extensions, extCode, extNo);
            if (ext == null)
            {
                return PlcSimulator.ERR_DEVICE;
            }
            dev = ext + "\\" + dev;
        }
        text = dev;
        return 0;
    }
}

[StructLayout(LayoutKind.Sequential)]
public unsafe struct ESDataLoggingW
{
    public ESCommunicationW* lpCommunication;
    public int bOpened;

    public static uint Open(ESDataLoggingW* p, ushort drive)
    {
        lock (PlcSimulator.Sync)
        {
            uint err = ESObject.Enter(p->lpCommunication);
            if (err == 0)
            {
                p->bOpened = 1;
                PlcSimulator.SlotDrive = drive;
            }
            return err;
        }
    }

    public static uint Close(ESDataLoggingW* p)
    {
        p->bOpened = 0;
        return 0;
    }

    private static uint Enter(ESDataLoggingW* p, ushort id)
    {
        uint err = ESObject.Enter(p->lpCommunication);
        if (err == 0 && p->bOpened == 0)
        {
            err = PlcSimulator.ERR_NOT_CONNECTED;
        }
        return err != 0 ? err : PlcSimulator.CheckId(id);
    }

    /// <summary>Starts writing the setting files of one logging ID; the files reach the drive as progress is polled.</summary>
    public static uint Write(ESDataLoggingW* p, ushort id, string[] names, byte[][] datas)
    {
        lock (PlcSimulator.Sync)
        {
            uint err = Enter(p, id);
            if (err == 0 && PlcSimulator.IsBusy(PlcSimulator.SlotStates[id - 1]))
            {
                err = PlcSimulator.ERR_LOGGING_BUSY;
            }
            if (err != 0)
            {
                return err;
            }
            string folder = PlcSimulator.SettingFolder(PlcSimulator.SlotDrive, id);
            PlcSimulator.PendingWrite = new List<KeyValuePair<string, byte[]>>();
            for (int i = 0; i < names.Length; i++)
            {
                PlcSimulator.PendingWrite.Add(new KeyValuePair<string, byte[]>(System.IO.Path.Combine(folder, names[i]), datas[i]));
            }
            PlcSimulator.PendingTotal = names.Length;
            PlcSimulator.PendingId = id;
            PlcSimulator.PendingType = PlcSimulator.LoggingTypeOf(datas);
            return 0;
        }
    }

    public static uint GetProgress(ESDataLoggingW* p, ref int progress)
    {
        lock (PlcSimulator.Sync)
        {
            uint err = ESObject.Enter(p->lpCommunication);
            if (err == 0)
            {
                progress = PlcSimulator.WriteStep();
            }
            return err;
        }
    }

    public static uint RequestCancel(ESDataLoggingW* p)
    {
        lock (PlcSimulator.Sync)
        {
            PlcSimulator.PendingWrite = null;
            return 0;
        }
    }

    /// <summary>Bits of the IDs holding settings, and each ID's last error.</summary>
    public static uint GetResult(ESDataLoggingW* p, ref ushort idStatus, int[] idErrors)
    {
        lock (PlcSimulator.Sync)
        {
            uint err = ESObject.Enter(p->lpCommunication);
            if (err == 0)
            {
                idStatus = PlcSimulator.SlotMask(s => s != PlcLoggingState.None);
                Array.Copy(PlcSimulator.SlotErrors, idErrors, Math.Min(idErrors.Length, PlcLoggingStateCount));
            }
            return err;
        }
    }

    private const int PlcLoggingStateCount = PlcSimulator.SlotCount;

    /// <summary>Moves one logging setting to its next state; operation is Regist, Run, Stop, TriggerOn, Free or Delete.</summary>
    public static uint Control(ESDataLoggingW* p, string operation, ushort id)
    {
        lock (PlcSimulator.Sync)
        {
            uint err = Enter(p, id);
            if (err != 0)
            {
                return err;
            }
            int slot = id - 1;
            PlcLoggingState now = PlcSimulator.SlotStates[slot];
            PlcLoggingState next = now;
            switch (operation)
            {
                case "Regist":
                    next = now == PlcLoggingState.Written ? PlcLoggingState.Registered : now;
                    break;
                case "Run":
                    next = (now == PlcLoggingState.Registered || now == PlcLoggingState.Stopped) ? PlcLoggingState.Running : now;
                    break;
                case "Stop":
                    next = PlcSimulator.IsBusy(now) ? PlcLoggingState.Stopped : now;
                    break;
                case "TriggerOn":
                    next = now == PlcLoggingState.Running ? PlcLoggingState.Triggered : now;
                    break;
                case "Free":
                    next = (now == PlcLoggingState.Registered || now == PlcLoggingState.Stopped) ? PlcLoggingState.Written : now;
                    break;
                case "Delete":
                    next = (now == PlcLoggingState.None || PlcSimulator.IsBusy(now)) ? now : PlcLoggingState.None;
                    break;
            }
            if (next == now)
            {
                PlcSimulator.SlotErrors[slot] = (int)PlcSimulator.ERR_LOGGING_STATE;
                return PlcSimulator.ERR_LOGGING_STATE;
            }
            if (next == PlcLoggingState.None && System.IO.Directory.Exists(PlcSimulator.SlotPaths[slot]))
            {
                System.IO.Directory.Delete(PlcSimulator.SlotPaths[slot], true);
                PlcSimulator.SlotPaths[slot] = null;
            }
            PlcSimulator.SlotStates[slot] = next;
            PlcSimulator.SlotErrors[slot] = 0;
            return 0;
        }
    }

    /// <summary>State of every logging ID: setting folder, state and logging type of the written setting.</summary>
    public static uint GetStates(ESDataLoggingW* p, ref ushort drive, string[] paths, ushort[] states, ushort[] types)
    {
        lock (PlcSimulator.Sync)
        {
            uint err = ESObject.Enter(p->lpCommunication);
            if (err == 0)
            {
                drive = PlcSimulator.SlotDrive;
                for (int i = 0; i < PlcSimulator.SlotCount; i++)
                {
                    paths[i] = PlcSimulator.SlotPaths[i] ?? string.Empty;
                    states[i] = (ushort)PlcSimulator.SlotStates[i];
                    types[i] = PlcSimulator.SlotTypes[i];
                }
            }
            return err;
        }
    }
}

[StructLayout(LayoutKind.Sequential)]
public unsafe struct ESSystemW
{
    public ESCommunicationW* lpCommunication;

    public static uint ForwardTest(ESSystemW* p, ushort id, string server, string user, string password, string dir, int port, ref ushort result)
    {
        lock (PlcSimulator.Sync)
        {
            uint err = ESObject.Enter(p->lpCommunication);
            if (err == 0)
            {
                result = PlcSimulator.ForwardTest(id, server, user, password, dir, port);
            }
            return err;
        }
    }

    public static uint GetForwardStates(ESSystemW* p, List<KeyValuePair<ushort, PlcForwardState>> states)
    {
        lock (PlcSimulator.Sync)
        {
            uint err = ESObject.Enter(p->lpCommunication);
            if (err == 0)
            {
                states.AddRange(PlcSimulator.ForwardStates);
            }
            return err;
        }
    }

    public static uint GetHistory(ESSystemW* p, List<PlcForwardHistory> history)
    {
        lock (PlcSimulator.Sync)
        {
            uint err = ESObject.Enter(p->lpCommunication);
            if (err == 0)
            {
                history.AddRange(PlcSimulator.ForwardHistory);
            }
            return err;
        }
    }

    public static uint ClearHistory(ESSystemW* p)
    {
        lock (PlcSimulator.Sync)
        {
            uint err = ESObject.Enter(p->lpCommunication);
            if (err == 0)
            {
                PlcSimulator.ForwardHistory.Clear();
            }
            return err;
        }
    }
}

[StructLayout(LayoutKind.Sequential)]
public unsafe struct ESProgramW
{
    public ESCommunicationW* lpCommunication;

    public static uint GetProgramNumbers(ESProgramW* p, string[] names, ushort[] numbers)
    {
        lock (PlcSimulator.Sync)
        {
            uint err = ESObject.Enter(p->lpCommunication);
            if (err != 0)
            {
                return err;
            }
            string[] programs = PlcSimulator.ProgramFiles();
            for (int i = 0; i < names.Length; i++)
            {
                int index = Array.FindIndex(programs, n => string.Equals(n, names[i], StringComparison.OrdinalIgnoreCase));
                if (index < 0)
                {
                    return PlcSimulator.ERR_FILE_NOT_FOUND;
                }
                numbers[i] = (ushort)(index + 1);
            }
            return 0;
        }
    }

    public static uint GetCrcs(ESProgramW* p, ushort[] numbers, ulong[] crcs, ref ulong globalLabelCrc, ref int parameterCrc)
    {
        lock (PlcSimulator.Sync)
        {
            uint err = ESObject.Enter(p->lpCommunication);
            if (err != 0)
            {
                return err;
            }
            string[] programs = PlcSimulator.ProgramFiles();
            for (int i = 0; i < numbers.Length; i++)
            {
                if (numbers[i] < 1 || numbers[i] > programs.Length)
                {
                    return PlcSimulator.ERR_FILE_NOT_FOUND;
                }
                crcs[i] = PlcSimulator.Crc32(programs[numbers[i] - 1]);
            }
            globalLabelCrc = PlcSimulator.Crc32(PlcSimulator.FirstFile("*.GVL"));
            parameterCrc = (int)PlcSimulator.Crc32(PlcSimulator.FirstFile("*.PRM"));
            return 0;
        }
    }
}

[StructLayout(LayoutKind.Sequential)]
public unsafe struct ESOperationW
{
    public ESCommunicationW* lpCommunication;

    /// <summary>User login on the controller; its users are listed in plc.ini as User=name:password:yyyy-MM-dd;...</summary>
    public static uint Login(ESOperationW* p, string user, string password, _ST_RM2M_SESSION_INFO* session)
    {
        lock (PlcSimulator.Sync)
        {
            uint err = ESObject.Enter(p->lpCommunication);
            if (err != 0)
            {
                return err;
            }
            foreach (string entry in PlcSimulator.Setting("User").Split(';'))
            {
                string[] f = entry.Split(':');
                if (f.Length == 3 && f[0] == user && f[1] == password)
                {
                    PlcSimulator.SessionUser = user;
                    session->bLoggedIn = 1;
                    session->llExpiryTicks = DateTime.ParseExact(f[2], "yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture).Ticks;
                    return 0;
                }
            }
            return PlcSimulator.ERR_AUTHENTICATION;
        }
    }

    public static uint Logout(ESOperationW* p, _ST_RM2M_SESSION_INFO* session)
    {
        lock (PlcSimulator.Sync)
        {
            if (session->bLoggedIn == 0)
            {
                return PlcSimulator.ERR_NOT_LOGGED_IN;
            }
            PlcSimulator.SessionUser = null;
            session->bLoggedIn = 0;
            return 0;
        }
    }
}

[StructLayout(LayoutKind.Sequential)]
public unsafe struct ESMemoryW
{
    public ESCommunicationW* lpCommunication;
}

[StructLayout(LayoutKind.Sequential)]
public unsafe struct ESDeviceRandomW
{
    public ESCommunicationW* lpCommunication;
}
