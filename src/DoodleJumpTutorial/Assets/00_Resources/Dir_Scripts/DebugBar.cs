using UnityEngine;

public class DebugBar : MonoBehaviour {

    public DebugBar() { }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
	void Update () 
    {

	}

    /// <summary>
    /// Draws a 100x30 button in the top-left corner.
    /// </summary>
    private void OnGUI()
    {
        if (GUI.Button(new Rect(0, 0, 100, 30), "share_Done"))
        {
        }
    }

}
