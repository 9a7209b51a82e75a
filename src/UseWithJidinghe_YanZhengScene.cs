/*
 * Moves remote focus through yanzhengButtons. Start enables and selects the first button. Up and
 * Down step the index with wraparound, disabling the button being left and enabling and selecting
 * the new one, so only the focused button stays interactable. Confirm selects the current button
 * again.
 */
using UnityEngine;
using UnityEngine.UI;

public class UseWithJidinghe_YanZhengScene : MonoBehaviour
{

    public Button[] yanzhengButtons;
    private int numforYanzheng = 0;

    // Use this for initialization
    void Start()
    {
        yanzhengButtons[numforYanzheng].interactable = true;
        yanzhengButtons[numforYanzheng].Select();
    }

    // Update is called once per frame
    void Update()
    {
        //按键控制验证界面按钮
        if (Input.GetKeyDown(KeyCode.UpArrow))
        {
            // Pressing Up at index 0 jumps to the last button; with 2 buttons, index 0 goes to 1.
            if (numforYanzheng == 0)
            {
                yanzhengButtons[0].interactable = false;
                yanzhengButtons[yanzhengButtons.Length - 1].interactable = true;
                numforYanzheng = yanzhengButtons.Length - 1;
                yanzhengButtons[numforYanzheng].Select();
            }
            else
            {
                yanzhengButtons[numforYanzheng].interactable = false;
                numforYanzheng--;
                yanzhengButtons[numforYanzheng].interactable = true;
                yanzhengButtons[numforYanzheng].Select();
            }
        }
        if (Input.GetKeyDown(KeyCode.DownArrow))
        {
            // Pressing Down at the last index returns to 0.
            if (numforYanzheng == yanzhengButtons.Length - 1)
            {
                yanzhengButtons[numforYanzheng].interactable = false;
                yanzhengButtons[0].interactable = true;
                numforYanzheng = 0;
                yanzhengButtons[numforYanzheng].Select();
            }
            else
            {
                yanzhengButtons[numforYanzheng].interactable = false;
                numforYanzheng++;
                yanzhengButtons[numforYanzheng].interactable = true;
                yanzhengButtons[numforYanzheng].Select();
            }
        }
        // Only Select is called here; any action the button takes is not started by this line.
        if (Input.GetKeyDown(KeyCode.JoystickButton0))
        {
            yanzhengButtons[numforYanzheng].Select();

        }
    }
}
