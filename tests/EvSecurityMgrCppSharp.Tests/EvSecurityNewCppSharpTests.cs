using Xunit;

namespace EvSecurityMgrCppSharp.Tests
{
    public class EvSecurityNewCppSharpTests
    {
        public EvSecurityNewCppSharpTests()
        {
            Associations.Use(Associations.TestFile);
        }

        [Fact]
        public void HasPermissionWithoutAssociation_AGrantOnAnyEntityCounts()
        {
            using (EvSecurityNewCppSharp security = new EvSecurityNewCppSharp(1033))
            {
                // A readable associations file gives error code 0.
                Assert.Equal(0, security.getErrorCode());
                Assert.True(security.hasPermissionWithoutAssociation(7, 5));
                // The response names the permission by its number.
                Assert.Equal("granted 5", security.getResponseString());
                Assert.False(security.hasPermissionWithoutAssociation(8, 5));
                Assert.Equal("denied 5: no grant", security.getResponseString());
            }
        }

        [Fact]
        public void UnreadableAssociations_GiveTheErrorCodeAndDeny()
        {
            string missing = Associations.TestFile + ".missing";
            Associations.Use(missing);

            using (EvSecurityNewCppSharp security = new EvSecurityNewCppSharp(1033))
            {
                Assert.Equal(2, security.getErrorCode()); // ENOENT
                // When the file cannot be read even user 9 is denied, and the response names the
                // path.
                Assert.False(security.hasPermissionWithoutAssociation(9, 5));
                Assert.Equal("cannot read " + missing, security.getResponseString());
            }
        }
    }
}
