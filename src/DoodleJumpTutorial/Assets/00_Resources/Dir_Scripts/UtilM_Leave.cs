using UnityEngine;

public class UtilM_Leave : MonoBehaviour {

    public UtilM_Leave() { }

    // Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


    void OnGUI()
    {
        if (GUILayout.Button("Leave", new GUILayoutOption[] { GUILayout.Height(60), GUILayout.Width(120) }))
        {
            // Has no effect in the editor. It only quits a built player.
            Application.Quit();
        }
    }
}
