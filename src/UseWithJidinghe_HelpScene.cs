/*
 * Moves remote focus through helpButtons. Up and Down step the index with wraparound, disabling
 * the button being left and enabling and selecting the new one, so only the focused button is
 * interactable. Confirm selects the current one again.
 */
using UnityEngine;
using UnityEngine.UI;

public class UseWithJidinghe_HelpScene : MonoBehaviour
{
    public Button[] helpButtons;
    private int numforHelp = 0;

    // Use this for initialization
    void Start()
    {

        // The first button is made interactable and focused on load.
        helpButtons[numforHelp].interactable = true;
        helpButtons[numforHelp].Select();
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.UpArrow))
        {
            // Up on index 0 wraps to the last index; with 3 buttons, 0 goes to 2. Otherwise the
            // index decrements.
            if (numforHelp == 0)
            {
                helpButtons[0].interactable = false;
                helpButtons[helpButtons.Length - 1].interactable = true;
                numforHelp = helpButtons.Length - 1;
                helpButtons[numforHelp].Select();
            }
            else
            {
                helpButtons[numforHelp].interactable = false;
                numforHelp--;
                helpButtons[numforHelp].interactable = true;
                helpButtons[numforHelp].Select();
            }
        }
        if (Input.GetKeyDown(KeyCode.DownArrow))
        {
            // Down on the last index wraps back to 0.
            if (numforHelp == helpButtons.Length - 1)
            {
                helpButtons[numforHelp].interactable = false;
                helpButtons[0].interactable = true;
                numforHelp = 0;
                helpButtons[numforHelp].Select();
            }
            else
            {
                helpButtons[numforHelp].interactable = false;
                numforHelp++;
                helpButtons[numforHelp].interactable = true;
                helpButtons[numforHelp].Select();
            }
        }
        if (Input.GetKeyDown(KeyCode.JoystickButton0))
        {
            helpButtons[numforHelp].Select();

        }
    }
}
