/*
 * Tracks whether this object's renderer is currently seen by any camera.
 */
using UnityEngine;

public class InScreen : MonoBehaviour
{
    public bool isOnVisible;
    void OnBecameVisible()
    {
        isOnVisible = true;
    }
    void OnBecameInvisible()
    {
        isOnVisible = false;
    }
}
