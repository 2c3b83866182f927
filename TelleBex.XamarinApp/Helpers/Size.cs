/*
 * Returns the font sizes 12, 14 and 20 and reports the runtime platform. On Android each size is
 * multiplied by 1.0 and rounded up, which gives the same number, so both platforms get identical
 * sizes, e.g. 14 stays 14.
 */
using System;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace TelleBex.XamarinApp.Helpers
{
    public static class Size
    {
        public static int Small
        {
            get { return sizeOf(12); }
        }
        public static int Medium
        {
            get { return sizeOf(14); }
        }
        public static int Large
        {
            get { return sizeOf(20); }
        }

        private static int sizeOf(int value)
        {
            if(!IsAndroid){ return value;}
            return (int)Math.Ceiling(value * 1.0);
        }

        public static bool IsAndroid
        {
            get
            {
                return Device.RuntimePlatform == Device.Android;
            }
        }

        public static bool IsIOS
        {
            get
            {
                return Device.RuntimePlatform == Device.iOS;
            }
        }
    }
}
