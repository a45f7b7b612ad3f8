/*
 * Holds a version name and a numeric version code on a Unity component.
 */
using System;
using UnityEngine;

public class Vo_Version : MonoBehaviour
{
    public String versionName;

    public int versionCode;
}
