using System.Collections.Generic;

namespace GalleRex.Elvivia.RALNODEX_LLUTL
{
    /// <summary>
    /// アプリケーション共通定数クラス
    /// </summary>
    public static class AppConst
    {
        /// <summary>M2GCPU モデルM(MX-R)のPCタイプ名一覧</summary>
        public static readonly List<string> M2GCPUMODELM_NAME_LIST = new List<string> { "MX-R" };
        /// <summary>M2GCPU モデルF(MX-F)のPCタイプ名一覧</summary>
        public static readonly List<string> M2GCPUMODELF_NAME_LIST = new List<string> { "MX-F" };
        /// <summary>M2Gコントローラ モデルMのPCタイプコード一覧</summary>
        public static readonly List<uint> M2GCONTROLLERMODELM_ESDEF_LIST = new List<uint> { 0x4E01 };
        /// <summary>M2Gコントローラ モデルFのPCタイプコード一覧</summary>
        public static readonly List<uint> M2GCONTROLLERMODELF_ESDEF_LIST = new List<uint> { 0x4E02 };
    }
}
