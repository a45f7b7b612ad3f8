/*
 * Calls methods by name on the Android activity object through Unity's JNI bridge. Payer_Android
 * and NotifycaitonLoader use it to reach the Java side. init must be called first with the Java
 * class name. Until then, or while isEditor is true, each call does nothing and the generic form
 * returns default(T).
 */
using UnityEngine;
using System;

public class AndriodFunc {
    private const string objName = "currentActivity";
    private static bool isEditor = false;

    private static string activityName = null;

    public static void init(string activityNameA) {
        activityName = activityNameA;
    }

    public static T call<T>(string funcName, params object[] os) {
        T result = default(T);
        try {
            if (!isEditor && !string.IsNullOrEmpty(activityName)) {
                using (AndroidJavaClass clazz = new AndroidJavaClass(activityName)) {
                    // Reads the static field named currentActivity from that class and calls
                    // funcName on it with os as arguments. Both JNI wrappers are disposed when the
                    // call returns.
                    using (AndroidJavaObject obj = clazz.GetStatic<AndroidJavaObject>(objName)) {
                        result = obj.Call<T>(funcName, os);
                    }
                }
            }
        } catch (Exception) {
        }
        // The result is still default(T) here, for example null for string or 0 for int, when the
        // call was skipped or an exception was swallowed.
        return result;
    }


    public static void call(string funcName, params object[] os) {
        try {
            if (!isEditor) {
                if (!string.IsNullOrEmpty(activityName)) {
                    using (AndroidJavaClass clazz = new AndroidJavaClass(activityName)) {
                        using (AndroidJavaObject obj = clazz.GetStatic<AndroidJavaObject>(objName)) {
                            obj.Call(funcName, os);
                        }
                    }
                }
            }
        } catch (Exception) {
        }
    }
}
