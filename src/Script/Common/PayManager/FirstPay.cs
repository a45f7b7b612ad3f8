/*
 * Keeps three payment values in PlayerPrefs: a flag set once the first payment is saved, that
 * payment's count, and the number of payments so far. Missing keys read as 0, so isFirstPay stays
 * true until FirstPaySave runs.
 */
using UnityEngine;

public class FirstPay  {
    const string Key_FirstPay = "Key_FirstPay";
    const string Key_FirstPayCount = "Key_FirstPayCount";
    const string Key_PayTimes = "Key_PayTimes";

    public static void FirstPaySave() {
        PlayerPrefs.SetInt(Key_FirstPay, 1);
    }

    public static bool isFirstPay() {
        return PlayerPrefs.GetInt(Key_FirstPay, 0) == 0;
    }

    public static void FirstPayCount(int count) { 
        PlayerPrefs.SetInt(Key_FirstPayCount, count);
    }

    public static int getFirstPayCount() {
        return PlayerPrefs.GetInt(Key_FirstPayCount, 0);
    }

    public static void setPayTimes() {
        // Reads the stored count and writes it back plus one, so 2 becomes 3.
        int count = getPayTimes() + 1;
        PlayerPrefs.SetInt(Key_PayTimes, count);
    }

    public static int getPayTimes() {
        return PlayerPrefs.GetInt(Key_PayTimes, 0);
    }

}
