/*
 * Exposes the single shared HttpServerManager through a static property; every read calls
 * GetInstance, so all callers reach the same manager object.
 */
using IxleRio.Module.Registry;
using SyriRiaServiceServer.ServiceServer;
using IxleRio.Module.Common;
using IxleRio.Module.XML.XMLStruct;

namespace SyriRiaServiceServer.Common
{
    /// <summary>
    /// instanceモジュールのクラス
    /// </summary>
    class InstanceModule
    {
        /// <summary>
        /// HttpServerManagerのプロパティ
        /// </summary>
        static public HttpServerManager HttpServerManager
        {
            get
            {
                return HttpServerManager.GetInstance();
            }
        }
    }
}
