/*
 * Wraps a set of native client objects held as raw pointers. Each public entry point checks the
 * pointers it needs for null before calling native code, and teardown runs in a fixed order
 * through Terminate and ReleaseUnmanagedResources from Dispose. Error reporting reads the last
 * code from m_lpdzErr and hands it to a native dialog. Supporting module types add two exception
 * classes, one carrying a nested exception beside the inner one, and a process-wide stack of
 * handlers run at domain unload or process exit.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Security;
using System.Threading;

namespace ATL
{
	[StructLayout(LayoutKind.Sequential, Size = 4)]
	[NativeCppClass]
	internal struct NativeHandle
	{
		/// <summary>
		/// Passes the pointer unchanged to NativeModule.Cleanup; the struct holds no managed state
		/// of its own.
		/// </summary>
		public unsafe static void ReleaseNative(NativeHandle* handle)
		{
			NativeModule.Cleanup(handle);
		}
	}
}
namespace GalleRex.Elvivia.RALNODEX_LLUTL.DZClientlib
{
	public partial class CDZClientlib : IDisposable
	{
		private unsafe CDZClientManager* m_lpdzClientManager;

		private unsafe CDZClient* m_lpdzClient;

		private unsafe CDZClient* m_lpdzCabClient;

		private unsafe STOBJECTID* m_lpstProjectID;

		private unsafe STOBJECTID* m_lpstCnctID;

		private unsafe _STLOGGINGPARAFILEDUM_WRAP2* m_lpstLoggingParaFile;

		private int m_PLCTypeID;

		private unsafe void* m_Handle;

		private int m_lCodePage;

		/// <summary>
		/// Source of the last error code read by the error methods; it is disposed only on the
		/// Dispose(true) path.
		/// </summary>
		private readonly CDZClientlibErr m_lpdzErr;

		private int m_bGX2bootFlg;

		private int m_lRetryCount;

		/// <summary>
		/// Same teardown as Dispose(true) but leaves m_lpdzErr undisposed.
		/// </summary>
		private void ReleaseResources()
		{
			Terminate();
			ReleaseUnmanagedResources();
		}

		/// <summary>
		/// All three steps run even after one fails, and each nonzero result replaces the running
		/// code, so the last failing step wins: DeleteCabClient 5, CloseProject 0,
		/// TerminatePlatform 7 returns 7, and all zeros return 0.
		/// </summary>
		public uint Terminate()
		{
			uint num = 0u;
			uint num2 = DeleteCabClient();
			uint num3;
			if (0 == num2)
			{
				num3 = num;
			}
			else
			{
				num3 = num2;
			}
			num = num3;
			uint num4 = CloseProject();
			uint num5;
			if (0 == num4)
			{
				num5 = num;
			}
			else
			{
				num5 = num4;
			}
			num = num5;
			uint num6 = TerminatePlatform();
			uint num7;
			if (0 == num6)
			{
				num7 = num;
			}
			else
			{
				num7 = num6;
			}
			num = num7;
			return num;
		}

		/// <summary>
		/// Maps the UI culture's LCID to a code page through a fixed table, so LCID 1041 gives 932
		/// and 2057 gives 1252; any unlisted LCID gives 0, which callers must treat as no match.
		/// </summary>
		public int GetCodePageByThreadCulture()
		{
			return Thread.CurrentThread.CurrentUICulture.CompareInfo.LCID switch
			{
				4 => 936, 
				7 => 20106, 
				9 => 1252, 
				17 => 932, 
				18 => 949, 
				1028 => 936, 
				1031 => 20106, 
				1033 => 1252, 
				1041 => 932, 
				1042 => 949, 
				2052 => 936, 
				2055 => 20106, 
				2057 => 1252, 
				3076 => 936, 
				3079 => 20106, 
				3081 => 1252, 
				4100 => 936, 
				4103 => 20106, 
				4105 => 1252, 
				5124 => 936, 
				5127 => 20106, 
				5129 => 1252, 
				6153 => 1252, 
				7177 => 1252, 
				8201 => 1252, 
				9225 => 1252, 
				10249 => 1252, 
				11273 => 1252, 
				12297 => 1252, 
				13321 => 1252, 
				31748 => 936, 
				_ => 0, 
			};
		}

		public unsafe int IsProjectOpened()
		{
			int result;
			// Only the main client and project ID are checked; the cab client pointer plays no
			// part.
			if (0 == (nint)m_lpdzClient || 0 == (nint)m_lpstProjectID)
			{
				result = 0;
			}
			else
			{
				result = 1;
			}
			return result;
		}

		public unsafe uint ShowNaviErrorMessage()
		{
			uint result = 0u;
			if (0 == (nint)m_lpdzClientManager)
			{
				return CDZClientlibErr.DZCLILIB_UNINITIALIZE;
			}
			uint lastErrorCode = m_lpdzErr.GetLastErrorCode();
			Trace.WriteLine(string.Format("[{0}] {1}.", "CDZClientlib::ShowNaviErrorMessage", string.Format("LastErrorCode=0x{0:X}", lastErrorCode)));
			// The dialog is shown before the special-code check, so every initialized call
			// displays it.
			int num = NativeModule.ShowErrorDialog(m_lpdzClientManager, lastErrorCode);
			// For these two codes the code itself is returned whatever the dialog returned.
			if (17449439 == lastErrorCode || 17449251 == lastErrorCode)
			{
				return lastErrorCode;
			}
			// A zero dialog result becomes the manager's own last error; any other result leaves
			// 0.
			if (num == 0)
			{
				result = GetDZClientManagerLastError();
			}
			// Keeps this object reachable until the native calls using its pointer fields have
			// returned.
			GC.KeepAlive(this);
			return result;
		}
		
		public unsafe uint GetNaviErrorCode()
		{
			if (0 == (nint)m_lpdzClientManager)
			{
				return CDZClientlibErr.DZCLILIB_UNINITIALIZE;
			}
			return m_lpdzErr.GetLastErrorCode();
		}

		public unsafe uint CheckPLCType()
		{
			// Requires the same pointers as IsProjectOpened plus the manager.
			if (0 == (nint)m_lpdzClient || 0 == (nint)m_lpdzClientManager || 0 == (nint)m_lpstProjectID)
			{
				return CDZClientlibErr.DZCLILIB_UNINITIALIZE;
			}
			return CheckSupportCPU();
		}

		public uint UpdateNewSystemDataToWrite(string stSystemFile, ArrayList stLoggingFileList, int ITagetMemorySelectIndex)
		{
			return 0u;
		}

		public void ShowRemotePasswordInputErrorMessage()
		{
			ShowDZCleintlibMessage(12003u);
		}

		private uint TerminatePlatformProject()
		{
			return 0u;
		}

		private unsafe uint GetPlatformErrorCode()
		{
			return GetPlatformErrorCode(m_lpdzClient);
		}

		private unsafe void DestoryLoggingParaFile()
		{
			if (0 != (nint)m_lpstLoggingParaFile)
			{
				int num = 0;
				do
				{
					// The structure is walked as 11 entries of 12 bytes (offsets 0 to 120) with a
					// handle at byte 4 of each; a nonzero handle is closed and then zeroed so it
					// is never closed twice.
					uint num2 = (uint)(*(int*)(num + (nint)m_lpstLoggingParaFile + 4));
					if (0 != num2)
					{
						NativeModule.Close(num2);
						*(int*)(num + (nint)m_lpstLoggingParaFile + 4) = 0;
					}
					num += 12;
				}
				while (num < 132);
				_STLOGGINGPARAFILEDUM_WRAP2* ptr = m_lpstLoggingParaFile;
				if (ptr != null)
				{
					NativeModule.OperatorDelete(ptr, 3u);
				}
				// Nulling the field makes any later call skip the whole block.
				m_lpstLoggingParaFile = null;
			}
			GC.KeepAlive(this);
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			// On the explicit path m_lpdzErr is disposed in finally, so it goes even if teardown
			// throws; otherwise only unmanaged memory is released and managed members are left
			// alone.
			if (disposing)
			{
				try
				{
					Terminate();
					ReleaseUnmanagedResources();
				}
				finally
				{
					m_lpdzErr.Dispose();
				}
			}
			else
			{
				ReleaseUnmanagedResources();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
namespace b
{
	[Serializable]
	internal class ModuleLoadException : Exception
	{
		public const string Nested = "A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n";

		protected ModuleLoadException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}

		public ModuleLoadException(string message, Exception innerException)
			: base(message, innerException)
		{
		}

		public ModuleLoadException(string message)
			: base(message)
		{
		}
	}
}
namespace b
{
	[Serializable]
	internal class ModuleLoadExceptionHandlerException : ModuleLoadException
	{
		/// <summary>
		/// ToString layout: type, message, primary (inner) exception, then nested exception, with
		/// each null part printed as empty text.
		/// </summary>
		private const string formatString = "\n{0}: {1}\n--- Start of primary exception ---\n{2}\n--- End of primary exception ---\n\n--- Start of nested exception ---\n{3}\n--- End of nested exception ---\n";

		private Exception _nestedException;

		public Exception NestedException
		{
			get
			{
				return _nestedException;
			}
			set
			{
				_nestedException = value;
			}
		}

		protected ModuleLoadExceptionHandlerException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			Type typeFromHandle = typeof(Exception);
			// Reads the nested exception under the same key GetObjectData writes, so the field
			// survives serialization.
			_nestedException = (Exception)info.GetValue("NestedException", typeFromHandle);
		}

		public ModuleLoadExceptionHandlerException(string message, Exception innerException, Exception nestedException)
			: base(message, innerException)
		{
			_nestedException = nestedException;
		}

		public override string ToString()
		{
			return string.Format("\n{0}: {1}\n--- Start of primary exception ---\n{2}\n--- End of primary exception ---\n\n--- Start of nested exception ---\n{3}\n--- End of nested exception ---\n", GetType(), (Message != null) ? Message : string.Empty, (InnerException != null) ? InnerException.ToString() : string.Empty, (_nestedException != null) ? _nestedException.ToString() : string.Empty);
		}

		[SecurityCritical]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			Type typeFromHandle = typeof(Exception);
			info.AddValue("NestedException", _nestedException, typeFromHandle);
		}
	}
}
namespace b
{
	/// <summary>
	/// Stack enumeration starts at the top, so handlers run in reverse order of registration.
	/// </summary>
	internal class ModuleUninitializer : Stack
	{
		private static object _lock;

		internal static ModuleUninitializer _ModuleUninitializer;

		[SecuritySafeCritical]
		internal void AddHandler(EventHandler handler)
		{
			bool flag = false;
			RuntimeHelpers.PrepareConstrainedRegions();
			try
			{
				// The ref flag lets finally release the lock only when it was actually taken.
				Monitor.Enter(_lock, ref flag);
				// Preparing the delegate now lets it run later inside a constrained region during
				// unload.
				RuntimeHelpers.PrepareDelegate(handler);
				Push(handler);
			}
			finally
			{
				if (flag)
				{
					Monitor.Exit(_lock);
				}
			}
		}

		[SecurityCritical]
		static ModuleUninitializer()
		{
			// The lock is created before the singleton so AddHandler always has an object to lock
			// on.
			_lock = new object();
			_ModuleUninitializer = new ModuleUninitializer();
		}

		[SecuritySafeCritical]
		private ModuleUninitializer()
		{
			EventHandler value = SingletonDomainUnload;
			AppDomain.CurrentDomain.DomainUnload += value;
			AppDomain.CurrentDomain.ProcessExit += value;
		}

		[SecurityCritical]
		[PrePrepareMethod]
		private void SingletonDomainUnload(object source, EventArgs arguments)
		{
			bool flag = false;
			RuntimeHelpers.PrepareConstrainedRegions();
			try
			{
				Monitor.Enter(_lock, ref flag);
				// Handlers are invoked, not popped, so the stack keeps its contents after the run.
				IEnumerator enumerator = GetEnumerator();
				while (enumerator.MoveNext())
				{
					((EventHandler)enumerator.Current)(source, arguments);
				}
			}
			finally
			{
				if (flag)
				{
					Monitor.Exit(_lock);
				}
			}
		}
	}
}
