/*
 * Tags a button with the value CErrorAlertWindow reports when it is clicked.
 */
using UnityEngine;

public class CAlertBtnValue : MonoBehaviour
{
	public ENUMBTNVALUE btnValue;
}
