/*
 * Entry point. Given a -h, -m and -e argument set, it checks that the stored-document path exists,
 * appends that path to incdocs.txt and a "-SET" line to mvdatsrv.txt in a fixed temp directory,
 * and starts mvdatsrv if it is not running. Finally it sends the server a named notification
 * through its window handle. Any failed check ends the program quietly, with no message and no
 * exit code.
 */
using SyriRiaStoredDocument.CommandLine;
using SyriRiaStoredDocument.InterfaceFile;
using SyriRiaStoredDocument.Win32Api;

namespace SyriRiaStoredDocument
{
    internal class Program
    {
        private static void Main(string[] args)
        {
            // コマンド数が3でない場合、処理を終了する
            if (args.Length != 3)
            {
                return;
            }

            CommandOption commandOption = new CommandOption(args);

            // -eに指定されているパスが存在しない、または-e/-mが指定されていない場合、処理を終了する
            if (!commandOption.StroedDocumentPatExists())
            {
                return;
            }

            string path = commandOption.GetStoredDocumentPath();

            // 一時ディレクトリ
            string temp = @"C:\ProgramData\ELVIVIA\e-Manual Viewer\temp";

            // incdocs.txtに書き込みを行う
            IncdocsTxt incdocs = new IncdocsTxt(temp , path);
            // Both interface files are written before the server is started or notified.
            incdocs.Write();

            // mvdatsrv.txtに書き込みを行う
            MvdatsrvTxt mvdatsrv = new MvdatsrvTxt(temp);
            mvdatsrv.Write();

            MvdatsrvExeController controller = new MvdatsrvExeController();
            // True here means a mvdatsrv process is already running.
            bool isExited = controller.IsExited();

            controller.IsExitedMutex();

            // mvdatsrv.exeの二重起動を防ぐ
            if (!isExited)
            {
                controller.Execute();
            }

            // mvdatsrv.exeウィンドウハンドル
            System.IntPtr handle = controller.GetMvdatsrvWindowHandle();
            controller.GetMvdatsrvWindowHandleFromProcessname();

            // Passes the handle, the message name and two zero parameters to
            // WindowMessage.SendNotifyMessage.
            WindowMessage.SendNotifyMessage(handle, controller.GetWindowMessageTypename(), new System.IntPtr(0), new System.IntPtr(0));
        }
    }
}
