using UnityEngine;

//the camera rig attached to the runner (CPlayer.characterCamera); CameraController does the following
public class CharacterCamera : MonoBehaviour {
}
