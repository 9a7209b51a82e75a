/*
 * Pages through help images with wrap-around and marks the current page by activating one dot
 * object and hiding the rest. Back returns to the start scene.
 */
using UnityEngine;
using UnityEngine.UI;
public class HelpScripts : MonoBehaviour
{
    public Sprite[] helpSprites;
    public GameObject[] dianSprites;
    public Image image;
    AudioSource audioSource;
    AudioClip otherButton;
    /// <summary>
    /// Current page index, starting at 0. dianSprites must have at least as many entries as
    /// helpSprites, since the same index is used for both.
    /// </summary>
    int num = 0;

    void Start()
    {
        audioSource = GameObject.Find("Directional Light").GetComponent<AudioSource>();
        otherButton = (AudioClip)Resources.Load("OtherButton");
    }

    public void leftButton()
    {
        audioSource.PlayOneShot(otherButton);
        // From the first page this wraps to the last one. With 3 images, num goes 0 → 2.
        if (num == 0)
        {
            image.sprite = helpSprites[helpSprites.Length - 1];
            foreach (var item in dianSprites)
            {
                item.SetActive(false);
            }
            dianSprites[dianSprites.Length - 1].SetActive(true);
            num = helpSprites.Length - 1;
        }
        else
        {
            num--;
            image.sprite = helpSprites[num];
            foreach (var item in dianSprites)
            {
                item.SetActive(false);
            }
            dianSprites[num].SetActive(true);
        }
    }
    public void RightButton()
    {
        audioSource.PlayOneShot(otherButton);
        // From the last page this wraps to the first one. With 3 images, num goes 2 → 0.
        if (num == helpSprites.Length - 1)
        {
            image.sprite = helpSprites[0];
            foreach (var item in dianSprites)
            {
                item.SetActive(false);
            }
            dianSprites[0].SetActive(true);
            num = 0;
        }
        else
        {

            num++;
            image.sprite = helpSprites[num];

            foreach (var item in dianSprites)
            {
                item.SetActive(false);
            }
            dianSprites[num].SetActive(true);
        }
    }
    public void Back()
    {
        audioSource.PlayOneShot(otherButton);
        Application.LoadLevel(GameV.start_Scene);
    }
}
