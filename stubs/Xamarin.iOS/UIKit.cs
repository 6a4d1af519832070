// Stand-in for iOS's UIKit: it launches the app as iOS does, with no screen.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Foundation;

namespace UIKit
{
    public class UIApplication
    {
        // Creates the delegate, reads the storyboard that Info.plist names, creates its initial view controller
        // and shows it in a new window. Then it runs the main run loop, and, as on iOS, never returns.
        public static void Main(string[] args, string principalClassName, string delegateClassName)
        {
            var appDelegate = (UIApplicationDelegate)Create(delegateClassName);
            var bundle = AppContext.BaseDirectory;
            var plist = XDocument.Load(Path.Combine(bundle, "Info.plist"));
            var storyboardName = plist.Descendants("key").First(key => key.Value == "UIMainStoryboardFile").ElementsAfterSelf().First().Value;
            var storyboard = XDocument.Load(Path.Combine(bundle, storyboardName + ".storyboard"));
            var initialId = (string)storyboard.Root.Attribute("initialViewController");
            var initial = storyboard.Descendants().First(element => (string)element.Attribute("id") == initialId);
            var window = new UIWindow();
            appDelegate.Window = window;
            window.RootViewController = (UIViewController)Create((string)initial.Attribute("customClass"));
            window.MakeKeyAndVisible();
            NSRunLoop.Main.Run();
        }

        static object Create(string registeredName)
        {
            var registrar = typeof(RegisterAttribute).Assembly.GetName().Name;
            var type = AppDomain.CurrentDomain.GetAssemblies()
                .Where(assembly => assembly.GetReferencedAssemblies().Any(name => name.Name == registrar))
                .SelectMany(assembly => assembly.GetTypes())
                .First(candidate => candidate.GetCustomAttribute<RegisterAttribute>(false)?.Name == registeredName);
            return Activator.CreateInstance(type);
        }
    }

    public class UIApplicationDelegate
    {
        public virtual UIWindow Window { get; set; }
    }

    public class UIViewController
    {
        public virtual void ViewDidLoad()
        {
        }

        public virtual void ViewDidAppear(bool animated)
        {
        }
    }

    public class UIWindow
    {
        public UIViewController RootViewController { get; set; }

        /// <summary>
        /// This stub calls both methods at once on the calling thread; UIKit calls them itself as
        /// the view loads and later appears.
        /// </summary>
        public void MakeKeyAndVisible()
        {
            RootViewController.ViewDidLoad();
            RootViewController.ViewDidAppear(false);
        }
    }
}
