/*
 * Tells the user that a blocking operation is in progress, using the status text supplied by the
 * caller. A None status shows nothing. When GetEnvironmentOsType is at or below Windows8 the user
 * gets a modal message box; otherwise a toast built with Microsoft.Toolkit.Uwp.Notifications is
 * shown. The toast needs an icon file, and without it no notification is shown at all.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows;

using IxleRio.Module.Common;
using Microsoft.Toolkit.Uwp.Notifications;

namespace IxleRio.Module.Exclusion
{
    public class ExclusiveControlNotificationManager
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ExclusiveControlNotificationManager()
        {
            // none
        }

        public void ShowNotification(CommonConstants.ExclusionStatus exclusionStatus, string exclusionStatusText)
        {
            if (exclusionStatus != CommonConstants.ExclusionStatus.None)
            {
                // Relies on WindowsOSType values being ordered so that every version up to
                // Windows8 compares less than or equal to it.
                if (IxleRioUtility.GetEnvironmentOsType() <= CommonConstants.WindowsOSType.Windows8)
                {
                    // メッセージボックスを表示
                    ShowExclusionMessageBox(exclusionStatusText);
                }
                else
                {
                    // トースト通知を表示
                    ShowToastNotification(exclusionStatusText);
                }
            }
        }

        /// <summary>
        /// 処理中であることを通知するためにメッセージボックスを表示する
        /// </summary>
        /// <param name="exclusionStatusText">表示する工程名の文字列</param>
        private void ShowExclusionMessageBox(string exclusionStatusText)
        {
            // メッセージボックスに表示する文字列
            var messageBox = exclusionStatusText + "\n" + Properties.Resources.LBL_ZZ_L0043;
            var messageBoxUpdateInquiry = Properties.Resources.LBL_ZZ_A0001;

            // MessageBox.Show blocks the calling thread until the user presses OK; the result is
            // discarded because only one button is offered.
            _ = MessageBox.Show(
                messageBox,
                messageBoxUpdateInquiry,
                MessageBoxButton.OK,
                MessageBoxImage.Information);
        }

        /// <summary>
        /// Windows10にてトースト通知で実行中の処理を表示する
        /// </summary>
        /// <param name="exclusionStatusText">表示する工程名の文字列</param>            
        private void ShowToastNotification(string exclusionStatusText)
        {
            ToastContentBuilder toastContentBuilder = GenerateToastContent(exclusionStatusText);

            // GenerateToastContent returns null when the icon file is missing, and the
            // null-conditional call then skips Show, so nothing is displayed.
            toastContentBuilder?.Show();
        }

        /// <summary>
        /// トースト通知表示ビルダークラスの生成を行う
        /// </summary>
        /// <param name="exclusionStatusText">表示する工程名の文字列</param>
        private ToastContentBuilder GenerateToastContent(string exclusionStatusText)
        {
            var toastContentBuilder = new ToastContentBuilder();

            // The icon is expected in the folder from GetMessageImageResourceFolderPath; new Uri
            // needs this combined path to be absolute, or the constructor throws.
            var iconPath = System.IO.Path.Combine(
                IxleRioUtility.GetMessageImageResourceFolderPath(),
                "Message_InformationIcon_Common.png");

            if (File.Exists(iconPath))
            {
                // アイコンはファイルパスからUriとして指定する
                var iconUri = new Uri(iconPath);

                // メッセージ部分と詳細部分を登録
                _ = toastContentBuilder.AddText(exclusionStatusText);
                _ = toastContentBuilder.AddAppLogoOverride(iconUri);
                // オペレーションの確認を促す文
                _ = toastContentBuilder.AddText(Properties.Resources.LBL_ZZ_L0043);
            }
            else
            {
                // Returning null instead of a builder without an icon is how the caller learns to
                // skip the toast.
                toastContentBuilder = null;
            }

            return toastContentBuilder;
        }

        private string GetBuildNumber()
        {
            // Returns only the build component of Environment.OSVersion, as a decimal string.
            return Environment.OSVersion.Version.Build.ToString();
        }


    }
}
