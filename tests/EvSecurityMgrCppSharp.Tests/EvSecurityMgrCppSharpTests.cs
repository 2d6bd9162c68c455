/*
 * Checks that the security manager wrapper, created with locale 1033, reports that locale back and
 * answers each permission check true for a granted user or object and false for a nearby one.
 */
using Xunit;

namespace EvSecurityMgrCppSharp.Tests
{
    public class EvSecurityMgrCppSharpTests
    {
        private const uint CommCell = 2;

        /// <summary>
        /// xUnit creates a new instance for every test, so this constructor points the security
        /// manager at the test associations file through the process environment before any wrapper
        /// in the test is built.
        /// </summary>
        public EvSecurityMgrCppSharpTests()
        {
            Associations.Use(Associations.TestFile);
        }

        [Fact]
        public void LocaleAndChecks()
        {
            using (EvSecurityMgrCppSharp security = new EvSecurityMgrCppSharp(1033))
            {
                Assert.Equal(1033u, security.getLocaleID());

                Assert.True(security.canManageReports(9, CommCell));
                Assert.True(security.canExecuteWorkFlow(7, CommCell, 60));
                Assert.True(security.canManageWorkflow(7, CommCell, 60));
                Assert.True(security.canAdminLibrary(7, CommCell, 90));
                Assert.True(security.userHasCapability(9, 5));
                Assert.True(security.canManageApplication(7, CommCell, 12, 33, 1, 2, 5));
                Assert.True(security.canAdministerUser(9, CommCell));

                // Each denial changes one value from a passing check above: user 8 for 9 or 7, or
                // object 61 and 91 for 60 and 90. A false therefore shows that the grant is tied
                // to that exact value.
                Assert.False(security.canManageReports(8, CommCell));
                Assert.False(security.canExecuteWorkFlow(7, CommCell, 61));
                Assert.False(security.canManageWorkflow(7, CommCell, 61));
                Assert.False(security.canAdminLibrary(7, CommCell, 91));
                Assert.False(security.userHasCapability(7, 5));
                Assert.False(security.canManageApplication(8, CommCell, 12, 33, 1, 2, 5));
                Assert.False(security.canAdministerUser(8, CommCell));
            }
        }
    }
}
