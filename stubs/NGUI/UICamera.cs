// Stand-in for NGUI's UICamera, UIRoot and UIOrthoCamera (NGUI plug-in is not available here).
using UnityEngine;

public class UIRoot : MonoBehaviour
{
}

public class UIOrthoCamera : MonoBehaviour
{
}

public class UICamera : MonoBehaviour
{
	// The camera that handles UI events (here: the first UI camera that woke up).
	public static Camera currentCamera;

	void Awake ()
	{
		if (currentCamera == null) currentCamera = GetComponent<Camera>();
	}

	// As NGUI: sends an event (e.g. "OnClick") to an active object; UIEventListener, UIToggle, UIPlayTween and the game's scripts receive it.
	public static void Notify (GameObject go, string funcName, object obj)
	{
		if (go != null && go.activeInHierarchy) go.SendMessage(funcName, obj, SendMessageOptions.DontRequireReceiver);
	}
}
