using UnityEngine;

//a curve asset of the runner's camera rig (CPlayer.offsetDeltaCurve)
public class Curve : MonoBehaviour {
}
