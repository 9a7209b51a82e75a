// Stand-in for the iTween tweening library, written from the scripts' calls; not iTween's code.
using UnityEngine;

/// <summary>ScaleTo scales the object to the target evenly over the time, one frame at a time.</summary>
public class iTween : MonoBehaviour
{
    Vector3 from, to;
    float duration, elapsed;

    public static void ScaleTo(GameObject target, Vector3 scale, float time)
    {
        iTween tween = target.GetComponent<iTween>() ?? target.AddComponent<iTween>();
        tween.from = target.transform.localScale;
        tween.to = scale;
        tween.duration = time;
        tween.elapsed = 0;
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        float t = duration > 0 ? Mathf.Clamp(elapsed / duration, 0, 1) : 1;
        transform.localScale = from + (to - from) * t;
        if (t >= 1) Destroy(this);
    }
}
