using UnityEngine;

//Vibrates the phone while vibration is on in the settings ("Vibrateon": 0 = on, 1 = off)
public static class Vibrations
{
    public static void Vibrate(long milliseconds)
    {
        if (PlayerPrefs.GetInt("Vibrateon") == 0)
        {
            Handheld.Vibrate();
        }
    }
}
