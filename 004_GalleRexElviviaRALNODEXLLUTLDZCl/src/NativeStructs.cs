using System.Runtime.InteropServices;

/// <summary>
/// ロギングパラメータファイルの保持領域（11ファイル分, 1件12バイト）
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 132)]
public struct _STWLOGGINGPARAFILE
{
}

/// <summary>
/// 更新日時
/// </summary>
[StructLayout(LayoutKind.Sequential)]
public struct stUpdateTime
{
}

/// <summary>
/// CPUシステムファイルリスト
/// </summary>
[StructLayout(LayoutKind.Sequential)]
public struct _STCPUFILELIST_WRAP
{
}
