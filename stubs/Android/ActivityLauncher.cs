// Stand-in for the phone's part in starting the app: it points the app at the web services named by
// a setting, starts the MainLauncher activity on the main thread and keeps the app running.
using System;
using System.Linq;
using System.Reflection;
using TelleBex.Base;

namespace Android.App
{
    public static class ActivityLauncher
    {
        /// <summary>
        /// The environment variable naming the web services' base URL, e.g. http://127.0.0.1:5080/.
        /// </summary>
        public const string ServerSetting = "TELLEBEX_SERVER_URL";

        /// <summary>
        /// Starts the assembly's MainLauncher activity on the main thread, as the phone's launcher
        /// icon does, and returns it once OnCreate has run.
        /// </summary>
        public static Activity Start(Assembly head)
        {
            var server = Environment.GetEnvironmentVariable(ServerSetting);
            if (!string.IsNullOrEmpty(server))
            {
                Constants.ApiUrl = server;
                Constants.TorvivioApiUrl = server;
                Constants.ApiUrlProd = server;
            }

            var activityType = head.GetTypes().Single(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
            return MainThread.InvokeAsync(() =>
            {
                var activity = (Activity)Activator.CreateInstance(activityType);
                activity.Create(null);
                return activity;
            }).Result;
        }

        /// <summary>
        /// The program's Main: runs the app until standard input closes.
        /// </summary>
        public static void Run(Assembly head)
        {
            var activity = Start(head);
            Console.WriteLine($"Started {activity.GetType().Name} against {Constants.ApiUrl}; close standard input to stop.");
            while (Console.ReadLine() != null)
            {
            }
        }
    }
}
