// Stand-in for the native DZ communication platform used by the legacy client: the client manager, the client
// (one PLC connection, which holds the ES objects it works through) and the project/connection IDs as unmanaged
// structs, and the platform's free functions (NativeModule). Connection data are kept as the text "host:port".
using System;
using System.Runtime.InteropServices;
using System.Text;

[StructLayout(LayoutKind.Sequential)]
public struct STOBJECTID
{
    public int lObjectID;
}

[StructLayout(LayoutKind.Sequential)]
public unsafe struct CDZClientManager
{
    public uint dwLastError;
    public int lCodePage;
    public int lNextObjectID;

    public static CDZClientManager* Create(int codePage)
    {
        CDZClientManager* p = ESObject.Create<CDZClientManager>(null);
        p->dwLastError = 0;
        p->lCodePage = codePage;
        return p;
    }

    public static void Release(CDZClientManager* p)
    {
        ESObject.Release(p);
    }

    public static STOBJECTID* CreateObjectID(CDZClientManager* p)
    {
        STOBJECTID* id = ESObject.Create<STOBJECTID>(null);
        id->lObjectID = ++p->lNextObjectID;
        return id;
    }

    public static uint GetLastError(CDZClientManager* p)
    {
        return p->dwLastError;
    }
}

[StructLayout(LayoutKind.Sequential)]
public unsafe struct CDZClient
{
    public uint dwLastError;
    public ESCommunicationW stCommunication;
    public _STWECMOPEN stOpen;
    public ESDataLoggingW stDataLogging;
    public ESFileW stFile;
    public ESDeviceBlockW stDeviceBlock;
    public ESCpuSystemW stCpuSystem;
    public ESSystemW stSystem;

    /// <summary>Creates a client on the route given by the connection data ("host:port").</summary>
    public static CDZClient* Create(CDZClientManager* manager, byte[] connectionData)
    {
        CDZClient* p = ESObject.Create<CDZClient>(null);
        string text = connectionData == null ? string.Empty : Encoding.Unicode.GetString(connectionData).TrimEnd('\0');
        int colon = text.LastIndexOf(':');
        p->stOpen.lpszHostAddress = (char*)Marshal.StringToHGlobalUni(colon < 0 ? text : text.Substring(0, colon));
        p->stOpen.wInternetPortNumber = (ushort)(colon < 0 ? 0 : ushort.Parse(text.Substring(colon + 1)));
        p->stDataLogging.lpCommunication = &p->stCommunication;
        p->stFile.lpCommunication = &p->stCommunication;
        p->stDeviceBlock.lpCommunication = &p->stCommunication;
        p->stCpuSystem.lpCommunication = &p->stCommunication;
        p->stSystem.lpCommunication = &p->stCommunication;
        return p;
    }

    public static uint Connect(CDZClient* p)
    {
        return Result(p, ESCommunicationW.Connect(&p->stCommunication, &p->stOpen));
    }

    public static uint Result(CDZClient* p, uint error)
    {
        p->dwLastError = error;
        return error;
    }

    public static uint GetLastError(CDZClient* p)
    {
        return p->dwLastError;
    }

    public static void Release(CDZClient* p)
    {
        if (p != null)
        {
            ESFileW.FreeBuffer(&p->stFile);
            Marshal.FreeHGlobal((IntPtr)p->stOpen.lpszHostAddress);
            ESObject.Release(p);
        }
    }
}

public static unsafe class NativeModule
{
    /// <summary>The platform's error dialog; without a desktop it writes the code to the trace. 0 means not shown.</summary>
    public static int ShowErrorDialog(CDZClientManager* manager, uint errorCode)
    {
        if (manager == null)
        {
            return 0;
        }
        System.Diagnostics.Trace.WriteLine(string.Format("Communication error 0x{0:X8}", errorCode));
        manager->dwLastError = errorCode;
        return 1;
    }

    public static void Close(uint handle)
    {
        Marshal.FreeHGlobal((IntPtr)handle);
    }

    public static void OperatorDelete(void* p, uint size)
    {
        Marshal.FreeHGlobal((IntPtr)p);
    }

    public static void Cleanup(void* handle)
    {
    }
}
