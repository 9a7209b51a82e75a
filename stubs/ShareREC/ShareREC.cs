// Stand-in for the ShareREC screen recorder (cn.sharerec), written from the scripts' calls; not
// ShareREC's code. Nothing is recorded: starting, stopping and the share dialog are logged.
using UnityEngine;

namespace cn.sharerec
{
    public static class ShareREC
    {
        public delegate void OnRecorderStopped();
        public static OnRecorderStopped OnRecorderStoppedHandler;
        static bool recording;
        static string text;

        internal static void Reset() { OnRecorderStoppedHandler = null; recording = false; text = null; }

        public static void StartRecorder()
        {
            recording = true;
            Debug.Log("ShareREC: recording");
        }

        /// <summary>When recording: stops and calls OnRecorderStoppedHandler.</summary>
        public static void StopRecorder()
        {
            if (!recording) return;
            recording = false;
            Debug.Log("ShareREC: stopped");
            if (OnRecorderStoppedHandler != null) OnRecorderStoppedHandler();
        }

        public static void SetText(string value) { text = value; }
        public static void ShowShare() { Debug.Log("ShareREC share dialog: " + text); }
    }
}
