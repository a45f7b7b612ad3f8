/*
 * Draws a debug panel with the immediate-mode GUI. A text box's contents go to the service's cheat
 * handler when Submit is pressed, and a second button toggles the service-wide test road mode.
 */
using UnityEngine;

public class Cheats : MonoBehaviour
{
    private string inputStr = string.Empty;
	// Use this for initialization
	void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
	    
	}

    private string roadText = "open_testRoad";
    private void OnGUI()
    {
        inputStr = GUI.TextField(new Rect(0, 40, 150, 30), inputStr);
        if (GUI.Button(new Rect(151, 40, 60, 30), "Submit"))
        {
            // After submitting, the box is cleared. The top-right window is refreshed only when
            // the window manager returns one of that type.
            Service.instance.cheat_Submit(inputStr);
            inputStr = string.Empty;
            CTopRightWindow topRightW = CWindowManager.GetWindow(ENUMWINDOWID.Win_TopRight) as CTopRightWindow;
            if (topRightW != null) { topRightW.RefreshWindow(); } 
        }

        if (GUI.Button(new Rect(0, 80, 100, 30), roadText))
        {
            // Any mode other than Normal goes back to Normal, and only Normal switches to RoadYD.
            // The label always names what the next press will do.
            if (Service.roadM != ENUMTestState.Normal)
            {
                Service.roadM = ENUMTestState.Normal;
                roadText = "open_testRoad";
            }
            else 
            {
                Service.roadM = ENUMTestState.RoadYD;
                roadText = "close_testRoad";
            }
        }
    }
}
