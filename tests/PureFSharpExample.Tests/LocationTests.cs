/*
 * Runs the app as a separate process with DEVICE_LOCATION set and checks its output: formatted
 * coordinates for a valid pair, and one exception line for an empty setting.
 */
namespace PureFSharpExample.Tests
{
    public class LocationTests
    {
        // Starts the app as its own process, as iOS does, and, once it has printed a line, stops it and returns all that it printed.
        static string Launch(string deviceLocation)
        {
            var start = new global::System.Diagnostics.ProcessStartInfo("dotnet", typeof(global::PureFSharpExample.AppDelegate).Assembly.Location) { RedirectStandardOutput = true };
            start.Environment["DEVICE_LOCATION"] = deviceLocation;
            using (var app = global::System.Diagnostics.Process.Start(start))
            {
                var line = app.StandardOutput.ReadLineAsync();
                // A ten-second limit keeps the test from hanging when nothing is printed; the kill
                // is needed because the app's run loop never returns.
                var printed = line.Wait(global::System.TimeSpan.FromSeconds(10));
                app.Kill();
                app.WaitForExit();
                return printed ? line.Result + global::System.Environment.NewLine + app.StandardOutput.ReadToEnd() : "nothing printed";
            }
        }

        [global::Xunit.Fact]
        public void PrintsTheDevicesLocation()
        {
            // Each coordinate is expected with six decimals, so 47.6451 appears as 47.645100; the
            // trailing NewLine is the one Launch appends after the first line.
            global::Xunit.Assert.Equal("Location : Lat = 47.645100 Long = -122.130400" + global::System.Environment.NewLine, Launch("47.6451,-122.1304"));
        }

        [global::Xunit.Fact]
        public void PrintsTheExceptionWhenTheDeviceHasNoLocation()
        {
            var output = Launch("");
            global::Xunit.Assert.StartsWith("Exception : ", output);
            global::Xunit.Assert.Single(output.Split(global::System.Environment.NewLine, global::System.StringSplitOptions.RemoveEmptyEntries));
        }
    }
}
