/*
 * Switches the control scheme between on-screen buttons and touch, writing the choice both to the
 * shared mainControl object and to PlayerPrefs.
 */
using UnityEngine;

public class controlSelector : MonoBehaviour
{
    private mainControl mControl;

    void Start()
    {
        mControl = GameObject.Find("mainControl").GetComponent("mainControl") as mainControl;
    }

    void setControlToButtons()
    {
        mControl.controlSetting = "devButtons";
        PlayerPrefs.SetString("controlSetting", "devButtons");
    }

    void setControlToTouch()
    {
        mControl.controlSetting = "touch";
        PlayerPrefs.SetString("controlSetting", "touch");
    }
}
