/*
 * A component carrying an id; DestroyProperty hides its GameObject and then destroys it.
 */
using UnityEngine;

public class Property : MonoBehaviour
{
	public string id;

	private void Start()
	{
	}

	private void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Player")
		{
		}
	}

	private void DestroyProperty()
	{
		base.gameObject.SetActive(false);
		UnityEngine.Object.Destroy(base.gameObject);
	}
}
