using GalleRex.Elvivia.RALNODEX_LLUTL.Data.Common;
using GalleRex.Elvivia.RALNODEX_LLUTL.Properties;



namespace GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail.Error
{
	//
	// ラベル、デバイス異常エラー
	//
	public class LabelCheckError : DataManagerError
	{
		//
		// コンストラクタ
		//
		public LabelCheckError( AppErrorCode _errorCode ) : base( _errorCode, null ) {}
	}


	//
	// システムエラー
	//
	public class LabelFatalError : DataManagerError
	{
		//
		// コンストラクタ
		//
		public LabelFatalError( AppErrorCode _errorCode ) : base( _errorCode, Resources.LabelFatalErrorMessage ) { _errorCode.GuiIconId = 3; }
	}


    //
    // Project 未ロードエラー
    //
    public class LabelNotLoadedProjectError : DataManagerError
    {
        //
        // コンストラクタ
        //
        public LabelNotLoadedProjectError(AppErrorCode _errorCode) : base(_errorCode, Resources.LabelNotLoadedProjectErrorMessage) { _errorCode.GuiIconId = 3; }
    }
}
