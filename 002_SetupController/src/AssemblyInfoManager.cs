/*
 * Holds the assembly version, product, company, title and description strings as compile-time
 * constants that assembly attributes can reference.
 */
using System.Reflection;

namespace SetupController
{
	public static class AssemblyInfoManager
	{
        public const string AssemblyVersion = "2.0.4.61";
		public const string AssemblyFileVersion = "2.0.4.61";
		private const string AppSoftwareVersion = "2.04E";
		/// <summary>
		/// The informational version is taken from the private software version string rather than
		/// the numeric assembly version.
		/// </summary>
		public const string AssemblyInformationalVersion = AppSoftwareVersion;
		public const string AssemblyProduct = "e-Manual Viewer";
		public const string AssemblyCompany = "Melvirix Electric Corporation";
		public const string AssemblyCopyright = "Copyright © 2013 MELVIRIX ELECTRIC CORPORATION";
		public const string AssemblyTitle = "e-Manual Viewer Setup";
		public const string AssemblyDescription = "e-Manual Viewerのセットアッププログラムです。";
		public const string AssemblyConfiguration = "Release";
	}
}
