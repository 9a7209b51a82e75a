using UnityEngine;
using System.Collections;
using Vuforia;

public class PlayVideo : MonoBehaviour
{
    #region PRIVATE_MEMBER_VARIABLES
private bool mVideoIsPlaying;
private VideoPlaybackBehaviour currentVideo;

#endregion // PRIVATE_MEMBER_VARIABLES
/// <summary>
/// Single tap picks and toggles a video; double tap returns the screen to portrait.
/// </summary>
void Start()
{
    InputController.SingleTapped += HandleSingleTap;
    // 双击切换屏幕方向
    InputController.DoubleTapped += HandleDoubleTap;
}

void OnApplicationPause(bool tf)
{
    // tf is false when the app resumes, so resuming always forces portrait, even after full-screen
    // playback enabled auto-rotation.
    if(!tf)
    {
        Screen.orientation = ScreenOrientation.Portrait;
    }
}

void HandleDoubleTap()
{
    if(Screen.orientation != ScreenOrientation.Portrait)
    {
        Screen.orientation = ScreenOrientation.Portrait;
    }
}

/// <summary>
/// 单击切换视频播放
/// </summary>
void HandleSingleTap()
{
    // Check if it is a Play Mode, so we can give warning that video playback does not work in Play Mode:
    if (VuforiaRuntimeUtilities.IsPlayMode() && PickVideo(Input.mousePosition) != null)
    {
        Debug.LogWarning("Playing videos is currently not supported in Play Mode.");
    }

    // The video is picked again on every tap; a tap that hits no video collider does nothing.
    currentVideo = PickVideo(Input.mousePosition);

    if (currentVideo != null)
    {
        if (IsFullScreenModeEnabled())
        {
            if (currentVideo.VideoPlayer.IsPlayableFullscreen())
            {
                // Landscape is forced and playback reset to 0 before the coroutine enables
                // auto-rotation and starts the native player from the beginning.
                Screen.orientation = ScreenOrientation.LandscapeLeft;

                // Pause application rendering: 暂停应用程序渲染
                         currentVideo.VideoPlayer.Pause();
                currentVideo.VideoPlayer.SeekTo(0.0f);
                currentVideo.ShowBusyIcon();

                // Especially for Android, we have to make sure that the Unity player 
                // has properly paused rendering so that the native video view can 
                // take over. This can be achieved e.g. by waiting until the end of 
                // the current frame before going full screen with the video.
                StartCoroutine(PlayFullscreenVideoAtEndOfFrame(currentVideo));
                UpdateFlashSettingsInUIView();
            }
        }
        else if (currentVideo.VideoPlayer.IsPlayableOnTexture())
        {//播放素材在图片上
            VideoPlayerHelper.MediaState state = currentVideo.VideoPlayer.GetStatus();
            // PAUSED, READY and STOPPED resume from the current position, REACHED_END restarts at
            // 0, PLAYING pauses; any other state ignores the tap.
            if (state == VideoPlayerHelper.MediaState.PAUSED ||
                state == VideoPlayerHelper.MediaState.READY ||
                state == VideoPlayerHelper.MediaState.STOPPED)
            {
                // Keeps at most one on-texture video playing.
                PauseOtherVideos(currentVideo);

                    // play this video: 在原来的位置播放
                    // Note: in this example we start playing from last playback position.
                    // You could modify this behavior using the video metadata to enable
                     // bookmarking in your application
                    currentVideo.VideoPlayer.Play(false, (currentVideo.VideoPlayer.GetCurrentPosition()));
            }
            else if(state == VideoPlayerHelper.MediaState.REACHED_END)
            {
                PauseOtherVideos(currentVideo);
                // play this video: 在头开始播放
                currentVideo.VideoPlayer.Play(false, 0.0f);
            }
            else if(state == VideoPlayerHelper.MediaState.PLAYING)
            {
                currentVideo.VideoPlayer.Pause();
            }
        }
            else
        {
            // This scenario will be met when video which was not initially 
            // marked as playable on texture is going to be played.
            // this will cause the player to switch to the native player.
            currentVideo.ShowBusyIcon();
            StartCoroutine(PlayFullscreenVideoAtEndOfFrame(currentVideo));
        }
    }
}

// Settings video view as playing at end of frame
public static IEnumerator PlayFullscreenVideoAtEndOfFrame(VideoPlaybackBehaviour video)
{
    // All four orientations are allowed so the native full-screen player can rotate; resuming the
    // app or a double tap puts it back to portrait.
    Screen.orientation = ScreenOrientation.AutoRotation;
    Screen.autorotateToPortrait = true;
    Screen.autorotateToPortraitUpsideDown = true;
    Screen.autorotateToLandscapeLeft = true;
    Screen.autorotateToLandscapeRight = true;
    yield return new WaitForEndOfFrame();
    // Waits one frame end plus 0.3 s before the native player takes over.
    yield return new WaitForSeconds(0.3f);

    // Play on full screen:
    video.VideoPlayer.Play(true, 0.0f);
}

void UpdateFlashSettingsInUIView()
{
    VideoPlaybackUIEventHandler handler = FindObjectOfType(
        typeof(VideoPlaybackUIEventHandler)) as VideoPlaybackUIEventHandler;
    if (handler != null)
    {
    }
}

// return true if the video playback should be in full screen mode
bool IsFullScreenModeEnabled()
{
    VideoPlaybackUIEventHandler handler =
        FindObjectOfType(
        typeof(VideoPlaybackUIEventHandler)) as VideoPlaybackUIEventHandler;
    // With no VideoPlaybackUIEventHandler in the scene, full-screen mode is off and taps play on
    // the texture.
    if (handler != null)
        return handler.mFullScreenMode;
    else
        return false;
}

VideoPlaybackBehaviour PickVideo(Vector3 screenPoint)
{
    // NOTE: all coordinates reported by the Unity input API 
    // for mouse or touch APIs are screen coordinates which 
    // do not account for a possible screen orientation change.
    // Retrieve the target video by performing a ray cast check
    VideoPlaybackBehaviour[] videos = (VideoPlaybackBehaviour[])FindObjectsOfType(
        typeof(VideoPlaybackBehaviour));

    // Retrieve the camera rendering the target video
    GameObject cameraObject = VuforiaManager.Instance.ARCameraTransform.gameObject;

    // We have multiple cameras when using augmentation stencils
    Camera[] cameras = cameraObject.GetComponentsInChildren<Camera>();
    // Only the first camera under the AR camera casts the ray, so at least one must exist.
    Ray screenRay = cameras[0].ScreenPointToRay(screenPoint);

    RaycastHit hit = new RaycastHit();

    foreach (VideoPlaybackBehaviour video in videos)
    {
        // Every VideoPlaybackBehaviour needs a Collider. The first hit in FindObjectsOfType order
        // wins, not the nearest; hits beyond 10000 units are ignored.
        if (video.GetComponent<Collider>().Raycast(screenRay, out hit, 10000.0f))
        {
            // take the first video that's hit (should be only one)
            return video;
        }
    }

    return null;
}

// pause all videos managed by a VideoPlaybackBehaviour, except the one provided as argument
void PauseOtherVideos(VideoPlaybackBehaviour currentVideo)
{
    VideoPlaybackBehaviour[] videos = (VideoPlaybackBehaviour[])FindObjectsOfType(
        typeof(VideoPlaybackBehaviour));
    foreach (VideoPlaybackBehaviour video in videos)
    {
        if (video != currentVideo)
        {
            if (video.CurrentState == VideoPlayerHelper.MediaState.PLAYING)
            {
                video.VideoPlayer.Pause();
            }
        }
    }
}
}
