// Stand-in for iOS's Foundation: only the members that PureFSharpExample, UIKit and Xamarin.Essentials call.
using System;
using System.Collections.Concurrent;

namespace Foundation
{
    // Names a class, as iOS's registrar knows it, so that UIApplication.Main and storyboards can create it by that name.
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class RegisterAttribute : Attribute
    {
        public RegisterAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }

    // The main thread's run loop: UIApplication.Main runs it, and it runs what is handed to the main thread, in order.
    public class NSRunLoop
    {
        readonly BlockingCollection<Action> actions = new BlockingCollection<Action>();

        public static NSRunLoop Main { get; } = new NSRunLoop();

        public void BeginInvokeOnMainThread(Action action)
        {
            actions.Add(action);
        }

        public void Run()
        {
            foreach (var action in actions.GetConsumingEnumerable())
            {
                action();
            }
        }
    }
}
