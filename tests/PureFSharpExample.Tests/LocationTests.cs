namespace PureFSharpExample.Tests
{
    public class LocationTests
    {
        static string Launch(string deviceLocation)
        {
            global::System.Environment.SetEnvironmentVariable("DEVICE_LOCATION", deviceLocation);
            var console = global::System.Console.Out;
            var output = new global::System.IO.StringWriter();
            global::System.Console.SetOut(output);
            try
            {
                typeof(global::PureFSharpExample.AppDelegate).Assembly.EntryPoint.Invoke(null, new object[] { new string[0] });
            }
            finally
            {
                global::System.Console.SetOut(console);
            }
            return output.ToString();
        }

        [global::Xunit.Fact]
        public void PrintsTheDevicesLocation()
        {
            global::Xunit.Assert.Equal("Location : Lat = 47.645100 Long = -122.130400" + global::System.Environment.NewLine, Launch("47.6451,-122.1304"));
        }

        [global::Xunit.Fact]
        public void PrintsTheExceptionWhenTheDeviceHasNoLocation()
        {
            var output = Launch(null);
            global::Xunit.Assert.StartsWith("Exception : ", output);
            global::Xunit.Assert.Single(output.Split(global::System.Environment.NewLine, global::System.StringSplitOptions.RemoveEmptyEntries));
        }
    }
}
