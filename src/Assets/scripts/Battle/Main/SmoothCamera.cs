using UnityEngine;

//the smoothing part of the runner's camera rig (CPlayer.smoothCamera); CameraController does the following
public class SmoothCamera : MonoBehaviour {
}
