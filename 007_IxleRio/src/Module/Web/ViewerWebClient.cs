/*
 * Wraps WebClient so that every request made through it must use an absolute http or https address
 * and is watched by a no-progress timeout. GetWebRequest resets the shared timeout state and
 * starts a repeating timer. Progress events zero the elapsed counter whenever bytes move, and
 * completion events stop the timer. Each timer tick adds its interval to the counter until it
 * reaches the limit; then the timer stops, IsTimeOuted becomes true and DownloadTimeout is raised.
 * The constructor also sets the process-wide TLS protocols and reads the secure-protocol flag from
 * the user settings.
 */
using System;
using System.ComponentModel;
using System.Net;
using System.Reflection;
using System.Timers;

namespace IxleRio.Module.Web
{
	//Web要求の通信制御を行うClass
	public class ViewerWebClient : WebClient
	{
		//Web通信の成否のコールバックメソッド
		public delegate void EventHandler<T>(object sender, T args);

		/// <summary>
		/// Set only by the timer tick and cleared at the start of each request, so it reflects the
		/// most recent request.
		/// </summary>
		private Boolean _isTimeOuted;                        //ダウンロードタイムアウト識別スイッチ    
		private System.Timers.Timer? _timeoutTimer;              //ダウンロードタイムアウト検知用タイマー
		/// <summary>
		/// Milliseconds since the last reset in which no transfer progress was reported; compared
		/// against CommonConstants.DownloadTimeOutTime.
		/// </summary>
		private Double _timeoutCounter;                      //ダウンロードタイムアウト検知用タイムカウンター
		public Boolean IsSecure { get { return _isSecure; } set { _isSecure = value; } }
		private Boolean _isSecure = true;
		public Boolean IsTimeOuted { get { return _isTimeOuted; } }

		public event EventHandler<ElapsedEventArgs>? DownloadTimeout;                 //ダウンロードのタイムアウトイベント用

		/// <summary>
		/// ServicePointManager.SecurityProtocol is a static setting, so constructing any instance
		/// changes the allowed TLS versions for every connection in the process.
		/// </summary>
		public ViewerWebClient()
		{
			//Web通信の非同期終了のイベント設定
			DownloadFileCompleted += new System.ComponentModel.AsyncCompletedEventHandler(WebDownloader_Completed);
			// All seven completion events share one handler because each of their argument types
			// derives from AsyncCompletedEventArgs, and the handler only needs to stop the timer.
			DownloadDataCompleted += new System.Net.DownloadDataCompletedEventHandler(WebDownloader_Completed);
			DownloadStringCompleted += new System.Net.DownloadStringCompletedEventHandler(WebDownloader_Completed);

			UploadFileCompleted += new System.Net.UploadFileCompletedEventHandler(WebDownloader_Completed);
			UploadDataCompleted += new System.Net.UploadDataCompletedEventHandler(WebDownloader_Completed);
			UploadStringCompleted += new System.Net.UploadStringCompletedEventHandler(WebDownloader_Completed);
			UploadValuesCompleted += new System.Net.UploadValuesCompletedEventHandler(WebDownloader_Completed);

			//ダウンロード進捗通信のイベント設定
			DownloadProgressChanged += new System.Net.DownloadProgressChangedEventHandler(WebDownloader_DownloadProgressChanged);
			UploadProgressChanged += new System.Net.UploadProgressChangedEventHandler(WebDownloader_UploadProgressChanged);

			//セキュアプロトコルの設定
			System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls
																| System.Net.SecurityProtocolType.Tls11
																| System.Net.SecurityProtocolType.Tls12;

			//ユーザー設定ファイルの読み込み
			_isSecure = IxleRio.Module.Common.InstanceCommonModule.ViewerSettingEditor.LoadSetting("", false).DownloadSetting.ProtocolSecure.IsSecure;

			//通信タイムアウトチェック用のタイマー設定
			_timeoutTimer = new System.Timers.Timer();
			// A timer built with the default constructor starts disabled, so it runs only from
			// GetWebRequest until a completion or timeout; AutoReset keeps it ticking until then.
			// With, say, a 1000 ms interval and a 5000 ms limit, five ticks with no progress in
			// between raise the timeout.
			_timeoutTimer.Elapsed += new ElapsedEventHandler(TimeOutTimer_Tick);
			_timeoutTimer.Interval = IxleRio.Module.Common.CommonConstants.DownloadTimeOutCheckInterval;
			_timeoutTimer.AutoReset = true;
		}


		//***ダウンロード進捗イベント***********************************************************************************************************
		private void WebDownloader_DownloadProgressChanged(object sender, System.Net.DownloadProgressChangedEventArgs e)
		{
			// BytesReceived is a running total, so once any bytes have arrived every progress
			// report restarts the no-progress window.
			if (e.BytesReceived != 0)
			{
				_timeoutCounter = 0;
			}
		}

		//***アップロード進捗イベント***********************************************************************************************************
		private void WebDownloader_UploadProgressChanged(object? sender, System.Net.UploadProgressChangedEventArgs e)
		{
			// Upload progress counts both directions, so the response phase of an upload also
			// keeps the timeout from firing.
			if (e.BytesSent != 0 || e.BytesReceived != 0)
			{
				_timeoutCounter = 0;
			}
		}

		//***Web通信成否イベント***********************************************************************************************************
		private void WebDownloader_Completed(object? sender, AsyncCompletedEventArgs e)
		{
			// The counter and IsTimeOuted keep their values here; only the next GetWebRequest
			// clears them.
			_timeoutTimer!.Stop();
		}

		//***Web通信のタイムアウトぉチェック***********************************************************************************************************
		private void TimeOutTimer_Tick(object? sender, ElapsedEventArgs e)
		{
			// Once the counter has been clamped to the limit, this test stays false, so any later
			// ticks do nothing.
			if (_timeoutCounter < IxleRio.Module.Common.CommonConstants.DownloadTimeOutTime)
			{
				_timeoutCounter += _timeoutTimer!.Interval;

				if (_timeoutCounter >= IxleRio.Module.Common.CommonConstants.DownloadTimeOutTime)
				{
					string logMessage = "ダウンロードのタイムアウトが発生。カウンター" 
										+ _timeoutCounter.ToString()
										+ "ミリ秒 / 上限"
										+ IxleRio.Module.Common.CommonConstants.DownloadTimeOutTime.ToString()
										+ "ミリ秒。";

					IxleRio.Module.Common.InstanceCommonModule.Logger.Application(IxleRio.Module.Common.CommonConstants.EnumLogType.LOG,
																							"",
																							this.GetType().Name,
																							MethodBase.GetCurrentMethod()!.Name,
																							"",
																							logMessage,
																							"");
					_timeoutTimer!.Stop();
					// Clamping keeps the counter from passing the limit, even if a tick that was
					// already queued runs after Stop.
					_timeoutCounter = IxleRio.Module.Common.CommonConstants.DownloadTimeOutTime;
					_isTimeOuted = true;

					// Subscribers get the timer as sender and its ElapsedEventArgs, not this
					// client.
					DownloadTimeout!(sender, e);
				}
			}
		}

		//***Web通信リクエスト前の処理***********************************************************************************************************
		protected override WebRequest GetWebRequest(Uri address)
		{
			//安全対策で絶対パスチェックを入れる
			if (!address.IsAbsoluteUri)
			{
				// Relative URIs are rejected before the base class builds a request, so no timer
				// is started for them.
				throw new WebException();
			}

			//スキーマが https か http の要求以外は拒否
			if (!((address.Scheme == "https") || (address.Scheme == "http")))
			{
				// Uri.Scheme is always lower case, so addresses written as HTTPS are accepted too;
				// ftp, file and other schemes throw here.
				throw new WebException();
			}

			//親関数呼び出し
			var req = base.GetWebRequest(address);

			//使用予定クラスのリセット
			_timeoutTimer!.Stop();
			// The timer is stopped before the reset so that a tick from the previous request
			// cannot count toward this one.
			_isTimeOuted = false;
			_timeoutCounter = 0;

			//タイマー開始
			_timeoutTimer.Start();

			return req;
		}
	}
}
