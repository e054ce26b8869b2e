using System.Reflection;

namespace SyriRiaStoredDocument
{
    public static class AssemblyInfoManager
    {
        // バージョン情報
        public const string AssemblyVersion = "2.0.4.61";
        public const string AssemblyFileVersion = "2.0.4.61";
        /// <summary>
        /// This one is private, so only this class can use it; it holds the same text as the
        /// informational version.
        /// </summary>
        private const string AppSoftwareVersion = "2.04E";
        public const string AssemblyInformationalVersion = "2.04E";
        // ソフトウェア基本情報
        public const string AssemblyProduct = "e-Manual Viewer";
        public const string AssemblyCompany = "Melvirix Electric Corporation";
        public const string AssemblyCopyright = "Copyright ©" + " 2013" + " " + "MELVIRIX ELECTRIC CORPORATION";
        // ファイル基本情報
        public const string AssemblyTitle = "e-Manual Viewer Stored Documents";
        public const string AssemblyDescription = "e-Manual Viewerのドキュメント格納プログラムです。";
        public const string AssemblyConfiguration = "Release";
    }

}
