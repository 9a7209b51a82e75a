// Stand-in for the Vuforia AR SDK, its camera device and the types of its video playback sample,
// written from the scripts' calls; not Vuforia's code. There is no camera: the host's tracker sets
// each target's status, and the video player keeps a position that runs with the frames.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Vuforia
{
    public class CameraDevice
    {
        public enum CameraDirection { CAMERA_DEFAULT, CAMERA_BACK, CAMERA_FRONT }
        public enum FocusMode { FOCUS_MODE_TRIGGERAUTO, FOCUS_MODE_CONTINUOUSAUTO }

        static CameraDevice instance = new CameraDevice();
        bool inited;
        CameraDirection direction = CameraDirection.CAMERA_DEFAULT;

        public static CameraDevice Instance { get { return instance; } }
        internal static void Reset() { instance = new CameraDevice(); }

        public bool Init(CameraDirection cameraDirection) { inited = true; direction = cameraDirection; return true; }
        public bool Deinit() { inited = false; return true; }
        public bool Stop() { return true; }

        /// <summary>Succeeds only after Init.</summary>
        public bool Start()
        {
            if (!inited) return false;
            Debug.Log("Camera: " + direction + " started");
            return true;
        }

        /// <summary>The direction last inited.</summary>
        public CameraDirection GetCameraDirection() { return direction; }

        /// <summary>
        /// Always succeeds and only logs. Vuforia's SetFocusMode returns false when the device
        /// lacks the mode.
        /// </summary>
        public bool SetFocusMode(FocusMode mode)
        {
            Debug.Log("Camera: focus " + mode);
            return true;
        }
    }

    public interface ITrackableEventHandler
    {
        void OnTrackableStateChanged(TrackableBehaviour.Status previousStatus, TrackableBehaviour.Status newStatus);
    }

    public class TrackableBehaviour : MonoBehaviour
    {
        /// <summary>
        /// CurrentStatus starts at NOT_FOUND here, the first member. Vuforia's Status also has
        /// UNKNOWN and UNDEFINED.
        /// </summary>
        public enum Status { NOT_FOUND, DETECTED, TRACKED, EXTENDED_TRACKED }

        readonly List<ITrackableEventHandler> handlers = new List<ITrackableEventHandler>();
        public Status CurrentStatus { get; private set; }

        public void RegisterTrackableEventHandler(ITrackableEventHandler handler) { handlers.Add(handler); }

        /// <summary>The host's tracker: the camera sees (TRACKED) or loses (NOT_FOUND) this target.</summary>
        public void SetStatus(Status status)
        {
            Status previous = CurrentStatus;
            CurrentStatus = status;
            foreach (ITrackableEventHandler handler in handlers.ToList()) handler.OnTrackableStateChanged(previous, status);
        }
    }

    public class VuforiaManager
    {
        public static VuforiaManager Instance { get; } = new VuforiaManager();
        /// <summary>The object named ARCamera.</summary>
        public Transform ARCameraTransform { get { return GameObject.Find("ARCamera").transform; } }
    }

    public static class VuforiaRuntimeUtilities
    {
        /// <summary>
        /// Always false here. Vuforia's IsPlayMode is true while running in the Unity editor's play
        /// mode.
        /// </summary>
        public static bool IsPlayMode() { return false; }
    }

    /// <summary>The native player: starts READY, plays to REACHED_END after its length.</summary>
    public class VideoPlayerHelper
    {
        public enum MediaState { REACHED_END, PAUSED, STOPPED, PLAYING, READY }

        readonly string name;
        readonly float length;
        float position;
        MediaState state = MediaState.READY;

        public VideoPlayerHelper(string name, float length) { this.name = name; this.length = length; }

        public MediaState GetStatus() { return state; }
        public float GetCurrentPosition() { return position; }
        public bool IsPlayableOnTexture() { return true; }
        public bool IsPlayableFullscreen() { return true; }
        public bool SeekTo(float seconds) { position = Mathf.Clamp(seconds, 0, length); return true; }

        public bool Play(bool fullScreen, float seekPosition)
        {
            SeekTo(seekPosition);
            state = MediaState.PLAYING;
            Debug.Log("Video " + name + ": playing " + (fullScreen ? "full screen" : "on texture") + " from " + position.ToString("0.##", System.Globalization.CultureInfo.InvariantCulture));
            return true;
        }

        public bool Pause()
        {
            if (state != MediaState.PLAYING) return false;
            state = MediaState.PAUSED;
            Debug.Log("Video " + name + ": paused at " + position.ToString("0.##", System.Globalization.CultureInfo.InvariantCulture));
            return true;
        }

        internal void Advance(float seconds)
        {
            if (state != MediaState.PLAYING) return;
            position = Mathf.Clamp(position + seconds, 0, length);
            if (position < length) return;
            state = MediaState.REACHED_END;
            Debug.Log("Video " + name + ": reached the end");
        }
    }

    public class VideoPlaybackBehaviour : MonoBehaviour
    {
        /// <summary>The video's length in seconds (set by the host).</summary>
        public float length = 10;
        VideoPlayerHelper player;

        public VideoPlayerHelper VideoPlayer { get { return player ?? (player = new VideoPlayerHelper(name, length)); } }
        public VideoPlayerHelper.MediaState CurrentState { get { return VideoPlayer.GetStatus(); } }
        public void ShowBusyIcon() { Debug.Log("Video " + name + ": busy"); }

        void Update() { VideoPlayer.Advance(Time.deltaTime); }
    }

    public class VideoPlaybackUIEventHandler : MonoBehaviour
    {
        public bool mFullScreenMode;
    }

    /// <summary>Raises SingleTapped half a second after a tap, or DoubleTapped at a second tap within that time.</summary>
    public class InputController : MonoBehaviour
    {
        public static event Action SingleTapped;
        public static event Action DoubleTapped;
        float tappedAt = -1;

        internal static void Reset() { SingleTapped = null; DoubleTapped = null; }

        void Update()
        {
            if (Input.GetMouseButtonDown(0))
            {
                if (tappedAt >= 0 && Time.time - tappedAt < 0.5f)
                {
                    tappedAt = -1;
                    DoubleTapped?.Invoke();
                }
                else tappedAt = Time.time;
            }
            else if (tappedAt >= 0 && Time.time - tappedAt >= 0.5f)
            {
                tappedAt = -1;
                SingleTapped?.Invoke();
            }
        }
    }
}
