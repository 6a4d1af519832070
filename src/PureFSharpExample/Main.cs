/*
 * Starts iOS's application loop, with the delegate registered as AppDelegate.
 */
namespace PureFSharpExample
{
    public class Application
    {
        static void Main(string[] args)
        {
            global::UIKit.UIApplication.Main(args, null, "AppDelegate");
        }
    }
}
