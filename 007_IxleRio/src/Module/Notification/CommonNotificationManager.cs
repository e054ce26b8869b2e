/*
 * Shows a desktop notification, choosing the mechanism by OS version. Windows 8 and earlier get a
 * modal WPF message box, and later systems get a toast built with the toolkit's
 * ToastContentBuilder. ShowNotification is the only public entry point. On the toast path the
 * content is built first, and that requires the icon image for the given ToastIconType to exist in
 * the message image resource folder; if it is missing, nothing is shown. No state is kept between
 * calls.
 */
using IxleRio.Module.Common;
using Microsoft.Toolkit.Uwp.Notifications;
using System;
using System.IO;
using System.Windows;
using static IxleRio.Module.Common.CommonConstants;

namespace IxleRio.Module.Notification
{
    /// <summary>
    /// デスクトップ通知機能オブジェクト
    /// </summary>
    public class CommonNotificationManager
    {
        public CommonNotificationManager()
        {
        }

        /// <summary>
        /// デスクトップ通知を表示する
        /// </summary>
        /// <param name="notificationText"></param>
        public void ShowNotification(string notificationTitle, string notificationText, ToastIconType iconType)
        {
            //Win8.1以下の場合は，MessageBoxでの表示を行うようにする
            if (IxleRioUtility.GetEnvironmentOsType() <= WindowsOSType.Windows8)
            {
                // MessageBox.Show blocks until the user closes the dialog, so on these systems the
                // call returns only after the dialog is dismissed.
                this.ShowMessageBox(notificationTitle, notificationText);
            }
            else
            {
                this.ShowToastNotification(notificationTitle, notificationText, iconType);
            }
        }

        /// <summary>
        /// メッセージボックスによる通知
        /// </summary>
        /// <param name="notificationTitle"></param>
        /// <param name="notificationText"></param>
        private void ShowMessageBox(string notificationTitle, string notificationText)
        {
            MessageBox.Show(notificationText, notificationTitle, MessageBoxButton.OK, MessageBoxImage.Information);
        }

        /// <summary>
        /// トースト通知による通知
        /// </summary>
        /// <param name="notificationTitle"></param>
        /// <param name="notificationText"></param>
        /// <param name="iconType"></param>
        private void ShowToastNotification(string notificationTitle, string notificationText, ToastIconType iconType)
        {
            ToastContentBuilder content = this.GenerateToastContent(notificationTitle, notificationText, iconType);
            // A null builder means the icon file was missing; then no toast is shown and there is
            // no fallback to the message box.
            if (content != null)
            {
                content.Show();
            }
        }

        /// <summary>
        /// Toast 通知のコンテンツを生成する
        /// </summary>
        /// <returns></returns>
        private ToastContentBuilder GenerateToastContent(string notificationTitle, string exclusionStatusText, ToastIconType iconType)
        {
            ToastContentBuilder content = new ToastContentBuilder();

            // The icon file name comes from ToastIconResourceDict keyed by iconType and is joined
            // to the resource folder, e.g. folder C:\App\Img and name info.png give
            // C:\App\Img\info.png.
            string imagePath = Path.Combine(IxleRioUtility.GetMessageImageResourceFolderPath(), ToastIconResourceDict[iconType]);
            if (File.Exists(imagePath))
            {
                // A Uri built from an absolute local path becomes a file URI, which the toast uses
                // as its app logo.
                Uri imageUri = new Uri(imagePath);

                // The call order sets the toast layout: the title line, then the logo override,
                // then the body text.
                content.AddText(notificationTitle);
                content.AddAppLogoOverride(imageUri);
                content.AddText(exclusionStatusText);
            }
            else
            {
                return null;
            }

            return content;
        }

        /// <summary>
        /// Windowsビルド番号取得
        /// </summary>
        /// <returns></returns>
        private string GetBuildNumber()
        {
            return Environment.OSVersion.Version.Build.ToString();

        }
    }


}
