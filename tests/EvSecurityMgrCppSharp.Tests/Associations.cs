using System;
using System.IO;
using System.Runtime.InteropServices;
using Xunit;

// Every test points the stand-in at its associations file through the one process environment.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace EvSecurityMgrCppSharp.Tests
{
    /// <summary>
    /// Points the stand-in of the security manager at an associations file before a wrapper is created. On Linux
    /// Environment.SetEnvironmentVariable does not reach the getenv of native code, so this calls libc's setenv.
    /// </summary>
    internal static class Associations
    {
        /// <summary>
        /// The file is looked up next to the test assembly, so it has to be copied to the output
        /// directory.
        /// </summary>
        public static readonly string TestFile = Path.Combine(AppContext.BaseDirectory, "associations.txt");

        [DllImport("libc", EntryPoint = "setenv")]
        private static extern int setenv(string name, string value, int overwrite);

        public static void Use(string path)
        {
            // The last argument 1 replaces any path an earlier test set; 0 would keep the first
            // one.
            setenv("EVSECURITY_ASSOCIATIONS", path, 1);
        }
    }
}
