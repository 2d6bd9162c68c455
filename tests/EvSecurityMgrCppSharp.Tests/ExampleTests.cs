/*
 * Runs the example program in-process with console output captured, once with no arguments and
 * twice with a user and client, and compares the whole printed text.
 */
using System;
using System.IO;
using Xunit;

namespace EvSecurityMgrCppSharp.Tests
{
    public class ExampleTests
    {
        [Fact]
        public void Example_PrintsTheAnswersForTheUserOnTheClient()
        {
            // Main builds its own wrapper, so the associations file must be set before it is
            // called.
            Associations.Use(Associations.TestFile);
            TextWriter console = Console.Out;
            StringWriter output = new StringWriter();

            try
            {
                // Main's WriteLine calls go into the StringWriter; the finally block restores the
                // original writer even if an assertion throws.
                Console.SetOut(output);
                Assert.Equal(1, EvSecurityCheckExample.Program.Main(new string[0]));
                Assert.Equal(0, EvSecurityCheckExample.Program.Main(new[] { "7", "12" }));
                Assert.Equal(0, EvSecurityCheckExample.Program.Main(new[] { "8", "12" }));
            }
            finally
            {
                Console.SetOut(console);
            }

            // The expected text is the usage line from the empty call, then four granted lines for
            // user 7 and four denied lines for user 8 on client 12. The "\n" line endings assume
            // Linux.
            Assert.Equal(
                "usage: EvSecurityCheckExample <userId> <clientId>\n" +
                "canBrowse: True (granted Browse)\n" +
                "canBackup: True (granted Backup)\n" +
                "canRestore: True (granted Restore)\n" +
                "canManageApplication: True (granted ManageApplication)\n" +
                "canBrowse: False (denied Browse: no grant)\n" +
                "canBackup: False (denied Backup: no grant)\n" +
                "canRestore: False (denied Restore: no grant)\n" +
                "canManageApplication: False (denied ManageApplication: no grant)\n",
                output.ToString());
        }
    }
}
