/*
 * Spinning dial driven through the Spin component on the same object: go starts a looping sound
 * and a z-axis spin, and stop ends both and plays a one-shot sound.
 */
using UnityEngine;

public class CDial : MonoBehaviour
{

    public Transform[] dialBg;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void getBingoIndex()
    {
    }

    public void go()
    {
        SoundManager.PlayLoopSound("E10");
        // Only the z component is set, so the dial turns in its own plane.
        getSpin().rotationsPerSecond = new Vector3(0,0, 2.5f);
    }

    public void stop()
    {
        SoundManager.stopLoopSound("E10");
        SoundManager.PlaySound("E10_1");
        getSpin().rotationsPerSecond = Vector3.zero;
    }

    public Spin getSpin()
    {
        // Looked up on every call, so go and stop both need a Spin on this object.
        return GetComponent<Spin>();
    }
}
