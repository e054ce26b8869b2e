namespace GalleRex.Elvivia.RALNODEX_LLUTL.DZClientlib
{
	/// <summary>
	/// Kind of a file read from the module (M2GReadFile command)
	/// </summary>
	public enum CREOType : ushort
	{
		/// <summary>binary file</summary>
		CREO_BINARY,
	}
}
