// Engine stand-in: the device (vibration, microphone, on-screen keyboard, system info, caching, WWW) (plain: keeps state, records calls, no network)
using System;
using System.Linq;

namespace UnityEngine
{
    static class DeviceCall
    {
        internal static void Record(string name, params object[] args) =>
            Host.Record(name + "(" + string.Join(", ", args.Select(a => a ?? "null")) + ")");
    }

    public static class Handheld
    {
        public static void Vibrate() => DeviceCall.Record("Handheld.Vibrate");
    }

    // One device. Start gives a clip of the asked length; the position grows with game time from the start,
    // and the first sample is there at once (the game waits in a loop for a position above 0).
    public static class Microphone
    {
        internal static bool recording;
        static bool looping;
        static int seconds, frequency;
        static float startedAt;
        public static string[] devices => new[] { "Microphone" };
        public static AudioClip Start(string deviceName, bool loop, int lengthSec, int frequency)
        {
            DeviceCall.Record("Microphone.Start", deviceName, loop, lengthSec, frequency);
            recording = true; looping = loop; seconds = lengthSec; Microphone.frequency = frequency; startedAt = Time.time;
            return AudioClip.Placeholder("Microphone", lengthSec);
        }
        public static bool IsRecording(string deviceName) => recording && (looping || Time.time < startedAt + seconds);
        public static int GetPosition(string deviceName) =>
            IsRecording(deviceName) ? Math.Max(1, (int)((Time.time - startedAt) * frequency) % (seconds * frequency)) : 0;
        public static void End(string deviceName) { DeviceCall.Record("Microphone.End", deviceName); recording = false; }
    }

    public enum TouchScreenKeyboardType { Default, ASCIICapable, NumbersAndPunctuation, URL, NumberPad, PhonePad, NamePhonePad, EmailAddress }

    public class TouchScreenKeyboard
    {
        internal static TouchScreenKeyboard last;   // the keyboard opened last, the one Host.Type types into
        TouchScreenKeyboard(string text) { this.text = text ?? ""; }
        public string text { get; set; }
        public bool active { get; set; } = true;
        public bool done { get; set; }
        public static bool hideInput { get; set; }
        public static bool isSupported => true;
        public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType keyboardType = TouchScreenKeyboardType.Default,
            bool autocorrection = true, bool multiline = false, bool secure = false, bool alert = false, string textPlaceholder = "")
        {
            DeviceCall.Record("TouchScreenKeyboard.Open", text, keyboardType, autocorrection, multiline, secure, alert, textPlaceholder);
            return last = new TouchScreenKeyboard(text);
        }
    }

    public static class SystemInfo
    {
        public static string deviceName => "Stand-in device";
        public static bool supportsVibration => true;
    }

    public static class Caching
    {
        public static bool ready => true;
    }

    // No network: done at once, with an error and empty contents.
    public class WWW
    {
        public WWW(string url) { this.url = url; Host.Record("WWW(" + url + ")"); }
        public string url { get; }
        public bool isDone => true;
        public string error => "no network";
        public string text => "";
        public string data => text;
        public byte[] bytes => new byte[0];
        public void LoadImageIntoTexture(Texture2D texture) { }
        public void Dispose() { }
    }

    public static partial class Host
    {
        /// The player typing into the on-screen keyboard opened last: its text becomes the given one.
        public static void Type(string text) { if (TouchScreenKeyboard.last != null) TouchScreenKeyboard.last.text = text; }

        // Puts the device, audio and render statics above back to their start values (for Host.Reset to call).
        internal static void ResetPlainStatics()
        {
            Microphone.recording = false; TouchScreenKeyboard.hideInput = false; TouchScreenKeyboard.last = null;
            AudioListener.volume = 1f; AudioListener.pause = false;
            RenderSettings.ambientLight = new Color(0.2f, 0.2f, 0.2f, 1f); Gizmos.color = Color.white;
            Physics2D.gravity = new Vector2(0f, -9.81f);
        }
    }
}
