// Stand-in for Xamarin.Essentials' Geolocation: the device's position is the setting DEVICE_LOCATION,
// "latitude,longitude" with decimal points, as a simulator's custom location is. As iOS's location manager does, it reads
// the position on the main thread.
using System;
using System.Globalization;
using System.Threading.Tasks;
using Foundation;

namespace Xamarin.Essentials
{
    public enum GeolocationAccuracy
    {
        Medium
    }

    public class GeolocationRequest
    {
        /// <summary>
        /// The accuracy and timeout are dropped here, unlike Xamarin.Essentials, which keeps them
        /// on the request as DesiredAccuracy and Timeout; GetLocationAsync never reads the request.
        /// </summary>
        public GeolocationRequest(GeolocationAccuracy accuracy, TimeSpan timeout)
        {
        }
    }

    public class Location
    {
        public Location(double latitude, double longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
        }

        public double Latitude { get; }

        public double Longitude { get; }
    }

    public static class Geolocation
    {
        public static Task<Location> GetLocationAsync(GeolocationRequest request)
        {
            var reading = new Task<Location>(() =>
            {
                var setting = Environment.GetEnvironmentVariable("DEVICE_LOCATION");
                if (string.IsNullOrEmpty(setting))
                {
                    throw new InvalidOperationException("The device has no location: DEVICE_LOCATION is not set.");
                }
                var parts = setting.Split(',');
                if (parts.Length != 2)
                {
                    throw new FormatException($"DEVICE_LOCATION is not \"latitude,longitude\": {setting}");
                }
                return new Location(Parse(parts[0]), Parse(parts[1]));
            });
            NSRunLoop.Main.BeginInvokeOnMainThread(reading.RunSynchronously);
            return reading;
        }

        static double Parse(string number)
        {
            return double.Parse(number, NumberStyles.Float, CultureInfo.InvariantCulture);
        }
    }
}
