using System.Runtime.InteropServices;

/// <summary>
/// ロギングパラメータファイルの保持領域（11ファイル分, 1件12バイト: ファイル番号, データハンドル, サイズ）
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 132)]
public struct _STLOGGINGPARAFILEDUM_WRAP2
{
}
