/*
 * Converts Coordinates into an android.location.Location Java object through JNI, setting only
 * latitude and longitude.
 */
using UnityEngine;

public static class YandexAppMetricaExtensionsAndroid
{
    public static AndroidJavaObject ToLocation(this Coordinates self)
    {
        var location = new AndroidJavaObject("android.location.Location", string.Empty);
        location.Call("setLatitude", self.Latitude);
        location.Call("setLongitude", self.Longitude);
        return location;
    }
}
