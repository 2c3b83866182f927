// Stand-in for the phone: the Android head's entry point when it is run here (see ActivityLauncher).
internal static class LauncherMain
{
    private static void Main() => Android.App.ActivityLauncher.Run(typeof(LauncherMain).Assembly);
}
