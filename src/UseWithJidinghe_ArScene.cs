/*
 * Maps remote keys onto the AR scene. The Menu key calls GameCollion.gc.PickOrPop. While gc.isIn
 * is true, the arrows scale and rotate the current model, confirm plays its ST then DE clips, and
 * F10 or F11 calls ShowAudio. Otherwise Up and Down move focus through arButtons with wraparound,
 * keeping only the focused button interactable.
 */
using UnityEngine;
using UnityEngine.UI;

public class UseWithJidinghe_ArScene : MonoBehaviour
{

    private Transform target;
    public Button[] arButtons;
    private int numforArScene = 0;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (GameCollion.gc.nowModel != null)
        {
            // target is not cleared when nowModel becomes null, so it still points at the last
            // model.
            target = GameCollion.gc.nowModel.transform;
        }

        if (Input.GetKeyDown(KeyCode.Menu))
        {
            GameCollion.gc.PickOrPop();
        }

        if (GameCollion.gc.isIn)
        {
            //模型放大
            if (Input.GetKeyDown(KeyCode.UpArrow))
            {
                // Scale changes by 0.05 per press within a range of about 0.25 to 4, so 3.98
                // becomes 4.03 and further presses do nothing.
                if (target.localScale.x < 4)
                {
                    target.localScale = target.localScale + new Vector3(0.05f, 0.05f, 0.05f);
                }
            }
            //模型缩小
            if (Input.GetKeyDown(KeyCode.DownArrow))
            {
                if (target.localScale.x > 0.25f)
                {
                    target.transform.localScale = target.localScale - new Vector3(0.05f, 0.05f, 0.05f);
                }
            }
            //模型旋转
            if (Input.GetKey(KeyCode.LeftArrow))
            {
                // GetKey fires every frame the key is held, giving a turn of 1 degree per frame
                // about local Y.
                target.Rotate(new Vector3(0, -1, 0), Space.Self);
            }
            if (Input.GetKey(KeyCode.RightArrow))
            {
                target.Rotate(new Vector3(0, 1, 0), Space.Self);
            }

            //切换动画
            if (Input.GetKeyDown(KeyCode.JoystickButton0))
            {
                // ST starts at once with a 0.5 s fade, and DE is queued to run after it.
                target.gameObject.GetComponent<Animation>().CrossFadeQueued("ST", 0.5f, QueueMode.PlayNow);
                target.gameObject.GetComponent<Animation>().CrossFadeQueued("DE", 0.5f, QueueMode.CompleteOthers);
            }

            //打开音频
            if (Input.GetKeyDown(KeyCode.F11) || Input.GetKeyDown(KeyCode.F10))
            {
                GameCollion.gc.ShowAudio();
            }
        }
        else
        {
            //按键控制ar场景界面按钮
            if (Input.GetKeyDown(KeyCode.UpArrow))
            {
                // Pressing Up on the first button wraps to the last: with 4 buttons, index 0 goes
                // to 3. Index 0 is disabled and index 3 is enabled and selected.
                if (numforArScene == 0)
                {
                    arButtons[0].interactable = false;
                    arButtons[arButtons.Length - 1].interactable = true;
                    numforArScene = arButtons.Length - 1;
                    arButtons[numforArScene].Select();
                }
                else
                {
                    arButtons[numforArScene].interactable = false;
                    numforArScene--;
                    arButtons[numforArScene].interactable = true;
                    arButtons[numforArScene].Select();
                }
            }
            if (Input.GetKeyDown(KeyCode.DownArrow))
            {
                if (numforArScene == arButtons.Length - 1)
                {
                    arButtons[numforArScene].interactable = false;
                    arButtons[0].interactable = true;
                    numforArScene = 0;
                    arButtons[numforArScene].Select();
                }
                else
                {
                    arButtons[numforArScene].interactable = false;
                    numforArScene++;
                    arButtons[numforArScene].interactable = true;
                    arButtons[numforArScene].Select();
                }
            }
            if (Input.GetKeyDown(KeyCode.JoystickButton0))
            {
                arButtons[numforArScene].Select();
            }
        }

    }
}
