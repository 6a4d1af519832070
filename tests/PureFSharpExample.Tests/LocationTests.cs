namespace PureFSharpExample.Tests
{
    public class LocationTests
    {
        // Starts the app as its own process, as iOS does, and returns its first line; the app runs on until it is stopped.
        static string Launch(string deviceLocation)
        {
            var start = new global::System.Diagnostics.ProcessStartInfo("dotnet", typeof(global::PureFSharpExample.AppDelegate).Assembly.Location) { RedirectStandardOutput = true };
            start.Environment["DEVICE_LOCATION"] = deviceLocation;
            using (var app = global::System.Diagnostics.Process.Start(start))
            {
                var line = app.StandardOutput.ReadLineAsync();
                var printed = line.Wait(global::System.TimeSpan.FromSeconds(10));
                app.Kill();
                return printed ? line.Result : "nothing printed";
            }
        }

        [global::Xunit.Fact]
        public void PrintsTheDevicesLocation()
        {
            global::Xunit.Assert.Equal("Location : Lat = 47.645100 Long = -122.130400", Launch("47.6451,-122.1304"));
        }

        [global::Xunit.Fact]
        public void PrintsTheExceptionWhenTheDeviceHasNoLocation()
        {
            global::Xunit.Assert.StartsWith("Exception : ", Launch(""));
        }
    }
}
