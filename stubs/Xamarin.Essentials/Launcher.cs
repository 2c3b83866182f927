// Stand-in for Xamarin.Essentials.Launcher: no browser here, so it says which address it would open.
using System;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public static class Launcher
    {
        public static Task OpenAsync(string uri)
        {
            Console.WriteLine("Launcher would open: " + uri);
            return Task.CompletedTask;
        }
    }
}
