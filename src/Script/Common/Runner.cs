/*
 * Runs the delegate assigned to runable once, on the next Update, then clears it so it does not
 * repeat.
 */
using UnityEngine;

public class Runner : MonoBehaviour {
    public delegate void Runable();
    public Runable runable;

	void Start () {
       
	}

    void Update()
    {
        if(runable!=null)
        {
            runable();
            runable = null;
        }
    }
}
