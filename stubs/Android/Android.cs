// Stand-in for the parts of Mono.Android that the head calls: no Android here, so an activity is a
// plain object that the launcher creates and drives as the phone would.
using System;

namespace Android.OS
{
    /// <summary>
    /// The saved state handed to OnCreate; the launcher starts fresh, so it hands null.
    /// </summary>
    public class Bundle
    {
    }
}

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public bool MainLauncher { get; set; }
    }

    public class Activity
    {
        protected virtual void OnCreate(Android.OS.Bundle savedInstanceState)
        {
        }

        public virtual void OnBackPressed()
        {
        }

        /// <summary>
        /// What the phone does when it starts the activity.
        /// </summary>
        internal void Create(Android.OS.Bundle savedInstanceState) => OnCreate(savedInstanceState);
    }
}

namespace Android.Runtime
{
    public static class ResourceIdManager
    {
        /// <summary>
        /// On a phone this loads the resource ids of libraries; there are none here.
        /// </summary>
        public static void UpdateIdValues()
        {
        }
    }
}
