// Stands in for Microsoft.Toolkit.Uwp.Notifications (Windows 10 toast notifications through WinRT,
// which this platform does not have). The builder keeps what the code adds, and Show writes the
// toast's text lines and buttons to the console. No toast is ever clicked here, so OnActivated
// only keeps its handlers.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.Toolkit.Uwp.Notifications
{
    public enum ToastGenericAppLogoCrop { Default, None, Circle }

    public enum AdaptiveTextStyle { Default, Caption, Body, Base, Subtitle, Title, Subheader, Header, TitleNumeral, SubheaderNumeral, HeaderNumeral, CaptionSubtle, BodySubtle, BaseSubtle, SubtitleSubtle, TitleSubtle, SubheaderSubtle, SubheaderNumeralSubtle, HeaderSubtle, HeaderNumeralSubtle }

    public enum ToastDuration { Short, Long }

    public class ToastAudio
    {
        public Uri Src { get; set; }
    }

    public class ToastButton
    {
        public string Content { get; private set; }
        public List<KeyValuePair<string, string>> Arguments { get; } = new List<KeyValuePair<string, string>>();
        public bool BackgroundActivation { get; private set; }

        public ToastButton SetContent(string content) { Content = content; return this; }
        public ToastButton AddArgument(string key, string value) { Arguments.Add(new KeyValuePair<string, string>(key, value)); return this; }
        public ToastButton SetBackgroundActivation() { BackgroundActivation = true; return this; }
    }

    public class ToastContentBuilder
    {
        readonly List<string> texts = new List<string>();
        readonly List<ToastButton> buttons = new List<ToastButton>();
        Uri logo;
        ToastAudio audio;
        ToastDuration duration = ToastDuration.Short;

        /// <summary>
        /// The crop and style hints are dropped, and the logo, audio and duration that the builder
        /// keeps appear nowhere in Show's output.
        /// </summary>
        public ToastContentBuilder AddAppLogoOverride(Uri uri, ToastGenericAppLogoCrop? hintCrop = null) { logo = uri; return this; }
        public ToastContentBuilder AddText(string text, AdaptiveTextStyle? hintStyle = null) { texts.Add(text); return this; }
        public ToastContentBuilder AddButton(ToastButton button) { buttons.Add(button); return this; }
        public ToastContentBuilder AddAudio(ToastAudio audio) { this.audio = audio; return this; }
        public ToastContentBuilder SetToastDuration(ToastDuration duration) { this.duration = duration; return this; }

        public void Show()
        {
            Console.WriteLine("[toast] " + string.Join(" | ", texts));
            foreach (var b in buttons)
                Console.WriteLine("[toast]   [" + b.Content + "] " + string.Join(";", b.Arguments.Select(a => a.Key + "=" + a.Value)));
        }
    }

    public class ToastNotificationActivatedEventArgsCompat : EventArgs
    {
        public string Argument { get; set; }
    }

    public delegate void OnActivated(ToastNotificationActivatedEventArgsCompat e);

    public static class ToastNotificationManagerCompat
    {
        public static event OnActivated OnActivated;
    }
}
