/*
 * Receives a location reply as a JSON string, turns its longitude and latitude text into doubles,
 * and passes the resulting Vo_Location to the subclass's getLoc.
 */
using UnityEngine;
using System.Globalization;

public abstract class Location_OSCB : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void getLocation(string data)
    {

        // A null or empty reply does nothing, so getLoc is not reached.
        if (!string.IsNullOrEmpty(data))
        {
            Vo_Location_s location = JsonTooles.read<Vo_Location_s>(data);

            double l_longitude = 0.0;
            double l_latitude = 0.0;

            // A null coordinate stays 0.0. InvariantCulture makes "116.5" parse as 116.5 whatever
            // the device locale, and text that is not a number throws FormatException.
            if(location.longitude!=null)
            {
                l_longitude = double.Parse(location.longitude, CultureInfo.InvariantCulture);
            }

            if (location.latitude != null)
            {
                l_latitude = double.Parse(location.latitude, CultureInfo.InvariantCulture);
            }

            getLoc(new Vo_Location(l_longitude,l_latitude));
        }
    }

    public abstract void getLoc(Vo_Location loc);
}
