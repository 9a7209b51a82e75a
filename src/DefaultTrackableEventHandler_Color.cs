using UnityEngine;
using Vuforia;

/// <summary>
/// On each image target: while the camera sees the card its model shows and GameCollion.gc.nowModel
/// is this target; when the card is lost the model hides, unless GameCollion is locked.
/// </summary>
public class DefaultTrackableEventHandler_Color : MonoBehaviour, ITrackableEventHandler
{
    private TrackableBehaviour mTrackableBehaviour;

    void Start()
    {
        mTrackableBehaviour = GetComponent<TrackableBehaviour>();
        if (mTrackableBehaviour != null)
        {
            mTrackableBehaviour.RegisterTrackableEventHandler(this);
        }
    }

    public void OnTrackableStateChanged(TrackableBehaviour.Status previousStatus, TrackableBehaviour.Status newStatus)
    {
        if (newStatus == TrackableBehaviour.Status.DETECTED ||
            newStatus == TrackableBehaviour.Status.TRACKED ||
            newStatus == TrackableBehaviour.Status.EXTENDED_TRACKED)
        {
            OnTrackingFound();
        }
        else
        {
            OnTrackingLost();
        }
    }

    #region 识别到卡片
    private void OnTrackingFound()
    {
        SetModelsActive(true);
        GameCollion.gc.nowModel = gameObject;
    }
    #endregion

    #region 丢失卡片
    private void OnTrackingLost()
    {
        // A locked model stays on screen after its card leaves the camera.
        if (GameCollion.gc.islock)
        {
            return;
        }
        SetModelsActive(false);
        if (GameCollion.gc.nowModel == gameObject)
        {
            GameCollion.gc.nowModel = null;
        }
    }
    #endregion

    private void SetModelsActive(bool active)
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            transform.GetChild(i).gameObject.SetActive(active);
        }
    }
}
