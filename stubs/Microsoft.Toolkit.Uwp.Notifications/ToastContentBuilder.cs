// Stand-in for Microsoft.Toolkit.Uwp.Notifications.ToastContentBuilder (Windows toast notifications,
// which need WinRT): it builds the toast's texts and logo and, on Show, records the toast instead of
// handing it to the Windows action center.
using System;
using System.Collections.Generic;

namespace Microsoft.Toolkit.Uwp.Notifications
{
    public class ToastContentBuilder
    {
        private static readonly List<ToastContentBuilder> shownToasts = new List<ToastContentBuilder>();

        private readonly List<string> texts = new List<string>();

        /// <summary>Toasts shown so far in this process, oldest first.</summary>
        public static IReadOnlyList<ToastContentBuilder> ShownToasts
        {
            get { lock (shownToasts) { return shownToasts.ToArray(); } }
        }

        /// <summary>Text lines of the toast, in the order they were added.</summary>
        public IReadOnlyList<string> Texts => texts;

        /// <summary>Image that replaces the application logo.</summary>
        public Uri AppLogoOverride { get; private set; }

        public ToastContentBuilder AddText(string text)
        {
            texts.Add(text);
            return this;
        }

        public ToastContentBuilder AddAppLogoOverride(Uri uri)
        {
            AppLogoOverride = uri;
            return this;
        }

        public void Show()
        {
            lock (shownToasts) { shownToasts.Add(this); }
        }
    }
}
