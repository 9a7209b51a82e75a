using UnityEngine;

public class NewBehaviourScript : MonoBehaviour
{
    private string s = string.Empty;
    // Use this for initialization
    void Start()
    {
        Ka();
    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// Appends every number from 0 to 999999 to s, once at Start.
    /// </summary>
    private void Ka()
    {
        for (int i = 0; i < 1000000; i++)
        {
            s += i.ToString();
        }
    }
}
