/*
 * Unity MonoBehaviour with empty Start and Update methods and no fields.
 */
using UnityEngine;

public class Vo_firstPayInfo : MonoBehaviour
{
    void Start()
    {

    }

    void Update()
    {

    }
}
