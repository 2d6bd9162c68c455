using System;
using EvSecurityMgrCppSharp;

namespace EvSecurityCheckExample
{
    /// <summary>
    /// A caller's use of EvSecurityCheckCppSharp: what may a user do on a client?
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Prints, for the user on the client named by the arguments, the answers of canBrowse, canBackup, canRestore
        /// and canManageApplication, each followed by the security manager's response string.
        /// </summary>
        /// <param name="args">userId and clientId</param>
        /// <returns>0 when the checks were made, 1 when the arguments are missing</returns>
        public static int Main(string[] args)
        {
            uint userId = 0, clientId = 0;
            const uint commCellId = 2;

            if (args.Length != 2 || !uint.TryParse(args[0], out userId) || !uint.TryParse(args[1], out clientId))
            {
                Console.WriteLine("usage: EvSecurityCheckExample <userId> <clientId>");
                return 1;
            }

            using (EvSecurityCheckCppSharp security = new EvSecurityCheckCppSharp(1033))
            {
                Print(security, "canBrowse", security.canBrowse(userId, commCellId, clientId, 0, 0, 0, 0, false, ""));
                Print(security, "canBackup", security.canBackup(userId, commCellId, clientId, 0, 0, 0, 0));
                Print(security, "canRestore", security.canRestore(userId, commCellId, clientId, 0, 0, 0, clientId, 0));
                Print(security, "canManageApplication", security.canManageApplication(userId, commCellId, clientId, 0, 0, 0, 0));
            }
            return 0;
        }

        private static void Print(EvSecurityCheckCppSharp security, string check, bool answer)
        {
            Console.WriteLine(check + ": " + answer + " (" + security.getResponseString() + ")");
        }
    }
}
