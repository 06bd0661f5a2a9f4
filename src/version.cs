using System;

namespace WinInstallStart
{
    /// <summary>
    /// Static initializers run in textual order, so the strings are built once from the numbers
    /// above. With 5, 0, 2 and 18562 they read "5.0.2", "5.0.2-18562" and "5.0.2 build 18562".
    /// Changing a number later does not update them.
    /// </summary>
    public static class version
    {
        //Major version. If the user interface or API changes in a such way that they become unbackwards compatibel we increment this
        public static int VERSION_MAJOR = 5;

        //Minor version. If the user interface or API changes significantly. We will increment this
        public static int VERSION_MINOR = 0;

        //maintenance release. If we just update the code that doesnt change the UI we will increment this
        public static int VERSION_MAINT = 2;
        //Daily build. This is really the real version. It changes everytime we build the CDP Sever
        public static int VERSION_BUILD = 18562;

        //Shortend version string
        public static string VERSION_STR_SHORT = VERSION_MAJOR + "." + VERSION_MINOR + "." + VERSION_MAINT;
        //Version string/ make extra certain we dont include 5.0.2-18,562.0.5
        public static string VERSION_STR = VERSION_MAJOR + "." + VERSION_MINOR + "." + VERSION_MAINT + "-" + VERSION_BUILD;

        public static string LONG_VERSION = VERSION_STR_SHORT + " build " + VERSION_BUILD;

        public static string BUILD_DATE = "2012/11/16 15:19:18";

    }
}
