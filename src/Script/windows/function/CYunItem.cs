/*
 * Loops a drifting object from right to left. resetAndGo places it near x 700 and tweens it to
 * near x -700 with a random delay and duration. When the tween ends it calls onF, and the
 * once-per-second poll in startCheck then starts the next pass.
 */
using UnityEngine;
using System.Collections;

public class CYunItem : MonoBehaviour
{
    private bool isF = true;

    void Start()
    {
        resetAndGo();

        StartCoroutine(startCheck());
    }

    private IEnumerator startCheck()
    {
        while (true)
        {
            yield return new WaitForSeconds(1f);

            if (isF)
            {
                resetAndGo();
            }
        }
    }

    private void onF()
    {
        isF = true;
    }

    private void resetAndGo()
    {
        // Cleared here so the poll can't restart a pass while the tween is running.
        isF = false;

        Transform tran = transform;

        transform.localPosition = new Vector3(700f + RamdonFactory.instance().getRandom_f(50f), tran.localPosition.y, tran.localPosition.z);

        // Removes the previous tween so passes don't pile up components.
        Destroy(gameObject.GetComponent<TweenPosition>());

        TweenPosition tp = gameObject.AddComponent<TweenPosition>();

        tp.delay = RamdonFactory.instance().getRandom_f(7f);

        tp.duration = 15f + RamdonFactory.instance().getRandom_f(3f);

        tp.from = tran.localPosition;

        tp.to = new Vector3(-700f - RamdonFactory.instance().getRandom_f(50f), tran.localPosition.y, tran.localPosition.z);

        tp.eventReceiver = gameObject;

        // Called by name on eventReceiver, so renaming onF stops the loop.
        tp.callWhenFinished = "onF";
    }
}
