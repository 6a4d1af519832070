// Stand-in for iOS's Foundation: only the members that PureFSharpExample calls.
using System;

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
}
