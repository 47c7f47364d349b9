/*
 * Holds one shared link to a running CAD session, with all state in static fields. Initialize gets
 * a session ID, attaches this thread's input to the session window's thread and then sets the
 * ready flag. Shutdown detaches and clears that flag. The singleton instance holds no state of its
 * own, so every caller shares one session ID, window handle, thread ID and conversation object.
 * ConvStart uses the stored session ID, so Initialize must succeed first, and
 * SetActiveMicroGDSWindow relies on the handle stored by a successful attach.
 */
using System;
using Informatix.MGDS;

namespace Informatix.MgFuncs
{
	/// <summary>
	/// MicroGDSのセッションを管理するクラス
	/// ・シングルトン
	/// ・IDisposable未実装
	/// </summary>
	public sealed class MgSession
	{
		private const int mg_timeout = 10000;
		private static readonly MgSession _instance = new MgSession();

		private static int mg_sessionId = 0;
		private static IntPtr mg_WindowHandle = IntPtr.Zero;
		private static int mg_ThreadId = 0;
		private static Conversation mg_cv = new Conversation();
		private static bool mg_IsReady = false;

		private MgSession()
		{
		}

        /// <summary>
        /// インスタンスを取得する
        /// </summary>
		public static MgSession Instance
		{
			get{ return _instance; }
		}


		/* プロパティ ******************************************/
		/// <summary>
		/// セッションIDを取得する
		/// </summary>
		public static int SessionID
		{
			get {return mg_sessionId;}
		}


		/// <summary>
		/// 準備状況を取得する
		/// </summary>
		public static bool IsReady
		{
			get{ return mg_IsReady; }
            set { mg_IsReady = value; }
		}

		/// <summary>
		/// MicroGDSプロセスを取得する
		/// </summary>
		// 戻り値は起動しているプロセスの数。0または正数
		public static int GetSessionCount()
		{
			return Cad.GetSessionCount();
		}

		/// <summary>
		/// MicroGDSのセッションを取得してアタッチする
		/// </summary>
        /// <exception cref="System.Exception"></exception>
		public static void Initialize()
		{
			int retCnt;
			int[] lpnID = new int [1];
            // 再実行に備えてfalseしておく
            mg_IsReady = false;

			do
			{
				// プロセス数の取得
				retCnt = GetSessionCount();
				// A count of 0 throws here. Any positive count, for example 3, goes on to read
				// just one session ID.
				if(retCnt < 1)
				{
                    throw new Exception("MicroGDSが起動されていません。");
				}
				else
				{
					break;
				}
			} while(true);


			// セッションID取得
			retCnt = Cad.GetSessionIDs(lpnID, 1);
			if(retCnt == 0)
			{
                throw new Exception("初期化可能なMicroGDSがありません。");
            }
			else
			{
				mg_sessionId = lpnID[0];
			}

			// スレッドとウインドウの取得（同期切れなどの回避用）
			bool flg = AttachToMicroGDS(mg_sessionId);
			// The session ID is reset to 0 so that SessionID does not report a session whose
			// window was never attached.
			if(!flg)
			{
				mg_sessionId = 0;
                throw new Exception("MicroGDSのスレッドとアタッチできません。");
            }

			mg_IsReady = true;
			return;

		}


		/// <summary>
        /// 終了時の後処理を行う
		/// </summary>
		public static void Shutdown()
		{
			// The detach result is ignored, so Shutdown always clears the ready flag even when
			// detaching fails.
			DetachToMicroGDS();	// MicroGDSからの切り離し処理
            mg_IsReady = false;
		}

        /// <summary>
        /// MicroGDSウインドウをアクティブにする
        /// </summary>
        /// <returns>アクティブにできた場合はtrue, できなかった場合はfalse</returns>
        public static bool SetActiveMicroGDSWindow()
        {
            return Win32API.ActiveMgWindow(mg_WindowHandle);
        }

		/// <summary>
		/// 会話モード用オブジェクトを開始する
		/// フォームロード時に呼び出された場合、dllのロードに障害が出るので
		/// 会話モードは明示的に呼び出される例外以外は使用しないという方針
		/// </summary>
		public static void ConvStart()
		{
			// The Started check means repeated calls start the conversation only once, with the
			// session ID current at that time.
			if(!mg_cv.Started)
			{
				mg_cv.Start(mg_sessionId, mg_timeout);
			}
		}

		/// <summary>
		/// 会話モード用オブジェクトを停止する
		/// </summary>
		public static void ConvStop()
		{
			if(mg_cv.Started)
			{
				mg_cv.Stop();
			}
		}


		/// <summary>
		/// 初期設定時に指定MicroGDSプロセスとアタッチしてウインドウハンドル、スレッドIDを取得する
		/// </summary>
		/// <param name="mgSessionID">指定MicroGDSプロセスのセッションID</param>
		private static bool AttachToMicroGDS(int mgSessionID)
		{
			IntPtr gdsWin;
			int   gdsTId;

			gdsWin = new IntPtr();		// hWnd
			gdsTId = 0;					// threadId

			bool flg = Win32API.GetMgProcessInfo(out gdsWin, out gdsTId, mgSessionID);
			if(!flg)
			{
				return false;
			}

			// The handle and thread ID are stored only after both the lookup and the attach
			// succeed, so a failure leaves the earlier values unchanged.
			flg = Win32API.AttachMgProcess(gdsTId);
			if(!flg)
			{
				return flg;
			}

			mg_WindowHandle = gdsWin;
			mg_ThreadId = gdsTId;
			return true;
		}


		/// <summary>
		/// MicroGDSプロセスとアタッチしてウインドウハンドル、スレッドIDを破棄する
		/// </summary>
		private static bool DetachToMicroGDS()
		{
			// Zero values mean no attach was ever recorded, so the call reports success without
			// calling the detach API.
			if(mg_WindowHandle == IntPtr.Zero || mg_ThreadId == 0)
			{
				return true;	// 何らかの理由でアタッチ情報が取れていない場合
			}

			// If the window is gone, the stored handle and thread ID are kept and success is
			// reported without detaching.
			if(!Win32API.IsExistMgWindow(mg_WindowHandle))
			{
				return true;	// アタッチ先のウインドウが消滅している場合
			}

			bool flg = Win32API.DetachMgProcess(mg_ThreadId);

			// These are cleared whether or not the detach succeeded, so a second Shutdown takes
			// the early return above.
			mg_WindowHandle = new IntPtr();
			mg_ThreadId = 0;

			return flg;
		}
	}

}
