using System;
using Xunit;

namespace EvSecurityMgrCppSharp.Tests
{
    public class EvSecurityCheckCppSharpTests : IDisposable
    {
        private const uint CommCell = 2;
        private readonly EvSecurityCheckCppSharp security;

        /// <summary>
        /// The path has to be set before the wrapper is built. xUnit creates one instance per test,
        /// so every test starts with a fresh wrapper.
        /// </summary>
        public EvSecurityCheckCppSharpTests()
        {
            Associations.Use(Associations.TestFile);
            security = new EvSecurityCheckCppSharp(1033);
        }

        /// <summary>
        /// xUnit calls this after each test, so one wrapper never serves two tests.
        /// </summary>
        public void Dispose()
        {
            security.Dispose();
        }

        [Fact]
        public void Browse_AnswersFromGrantsAndSaysWhyItRefused()
        {
            int errorCode;
            uint guiMsgId;

            // Before any browse check there is nothing to report, so the getter returns false.
            Assert.False(security.getBrowseErrorCodeAndGuiMessageId(out errorCode, out guiMsgId));
            Assert.True(security.canBrowse(7, CommCell, 12, 33, 1, 2, 5, false, null));
            // After a granted browse the getter returns true with error code 0 and message id 0.
            Assert.True(security.getBrowseErrorCodeAndGuiMessageId(out errorCode, out guiMsgId));
            Assert.Equal(0, errorCode);
            Assert.Equal(0u, guiMsgId);

            // A refusal for lack of a grant gives error code 1 and a nonzero message id.
            Assert.False(security.canBrowse(8, CommCell, 12, 33, 1, 2, 5, false, null));
            Assert.True(security.getBrowseErrorCodeAndGuiMessageId(out errorCode, out guiMsgId));
            Assert.Equal(1, errorCode);
            Assert.NotEqual(0u, guiMsgId);
        }

        [Fact]
        public void Browse_ClientWithPasskey_WantsThatPasskey()
        {
            int errorCode;
            uint noGrantMsgId, wrongPasskeyMsgId;

            // User 8 has no grant, so this call only records the no-grant message id to compare
            // with the wrong-passkey one below.
            security.canBrowse(8, CommCell, 14, 0, 0, 0, 0, false, "s3cret");
            security.getBrowseErrorCodeAndGuiMessageId(out errorCode, out noGrantMsgId);

            // Client 14 wants its passkey. A matching one grants, while a different one or null
            // denies with error code 2.
            Assert.True(security.canBrowse(7, CommCell, 14, 0, 0, 0, 0, true, "s3cret"));
            Assert.False(security.canBrowse(7, CommCell, 14, 0, 0, 0, 0, true, "guess"));
            Assert.Equal("denied Browse: wrong passkey", security.getResponseString());
            Assert.True(security.getBrowseErrorCodeAndGuiMessageId(out errorCode, out wrongPasskeyMsgId));
            Assert.Equal(2, errorCode);
            // A wrong passkey has to give a GUI message id of its own, not the no-grant one.
            Assert.NotEqual(noGrantMsgId, wrongPasskeyMsgId);
            Assert.False(security.canBrowse(7, CommCell, 14, 0, 0, 0, 0, true, null));
        }

        [Fact]
        public void Backup_GrantOnClientHoldsBelowIt_AndAGrantOnABackupSetOnlyThere()
        {
            // User 7's grant on client 12 covers the entities below it. Client 13 and user 8 have
            // none.
            Assert.True(security.canBackup(7, CommCell, 12, 33, 1, 2, 5));
            Assert.False(security.canBackup(7, CommCell, 13, 33, 1, 2, 5));
            Assert.False(security.canBackup(8, CommCell, 12, 33, 1, 2, 5));

            // The schedule grant sits on one entity below client 12. Changing 1 to 2, or asking
            // about client 12 alone, denies, so the grant holds neither upward nor sideways.
            Assert.True(security.canScheduleBackup(7, CommCell, 12, 33, 1, 2, 5));
            Assert.False(security.canScheduleBackup(7, CommCell, 12, 33, 2, 2, 5));
            Assert.False(security.canScheduleBackup(7, CommCell, 12, 0, 0, 0, 0));
        }

        [Fact]
        public void Restore_InPlaceAndOutOfPlace()
        {
            // The seventh argument is the destination client. In place, it is the source client 12
            // again.
            Assert.True(security.canRestore(7, CommCell, 12, 33, 1, 2, 12, 5));
            // Out of place, the destination 15 is checked too, and user 7 holds rights there.
            Assert.True(security.canRestore(7, CommCell, 12, 33, 1, 2, 15, 5, outOfPlace: true));
            Assert.False(security.canRestore(8, CommCell, 12, 33, 1, 2, 12, 5));

            Assert.True(security.canScheduleRestore(7, CommCell, 12, 33, 1, 2, 12));
            Assert.False(security.canScheduleRestore(7, CommCell, 13, 33, 1, 2, 13));
        }

        [Fact]
        public void Restore_OutOfPlace_WithoutRightsOnTheDestination_IsDenied()
        {
            // Without outOfPlace the destination 13 is not checked. With it, the missing rights on
            // 13 deny.
            Assert.True(security.canRestore(7, CommCell, 12, 33, 1, 2, 13, 5));
            Assert.False(security.canRestore(7, CommCell, 12, 33, 1, 2, 13, 5, outOfPlace: true));
            Assert.True(security.canScheduleRestore(7, CommCell, 12, 33, 1, 2, 13));
            Assert.False(security.canScheduleRestore(7, CommCell, 12, 33, 1, 2, 13, outOfPlace: true));
        }

        [Fact]
        public void OverwriteData_AnswersRstFlags()
        {
            // This check answers with RstOverwriteFlags, not a bool.
            Assert.Equal(EvSecurityCheckCppSharp.RstOverwriteFlags.RST_TRUE, security.canOverwriteData(7, CommCell, 12, 33));
            Assert.Equal(EvSecurityCheckCppSharp.RstOverwriteFlags.RST_FALSE, security.canOverwriteData(7, CommCell, 13, 33));
        }

        [Fact]
        public void ValidateClientDataSecurity_WantsBrowseOnTheClient()
        {
            // Granted only where user 7 may browse the client: 12 but not 13.
            Assert.True(security.validateClientDataSecurity(7, 12, 3));
            Assert.False(security.validateClientDataSecurity(7, 13, 3));
        }

        [Fact]
        public void CommCellAdministration()
        {
            // User 9 holds the commcell-wide administration grants. User 7 holds none of them,
            // although it has grants below the commcell.
            Assert.True(security.canManageCommServe(9, CommCell));
            Assert.True(security.canManageLicense(9, CommCell));
            Assert.True(security.canPerformLicenseUpload(9, CommCell));
            Assert.True(security.canAdministerAdminSchedule(9, CommCell));
            Assert.True(security.canAdministerUser(9, CommCell));
            Assert.True(security.canManageReports(9, CommCell));

            Assert.False(security.canManageCommServe(7, CommCell));
            Assert.False(security.canManageLicense(7, CommCell));
            Assert.False(security.canPerformLicenseUpload(7, CommCell));
            Assert.False(security.canAdministerAdminSchedule(7, CommCell));
            Assert.False(security.canAdministerUser(7, CommCell));
            Assert.False(security.canManageReports(7, CommCell));
        }

        [Fact]
        public void Workflows()
        {
            // Execute and manage are both granted on workflow 60 only, and only to user 7.
            Assert.True(security.canExecuteWorkflow(7, CommCell, 60));
            Assert.False(security.canExecuteWorkflow(7, CommCell, 61));
            Assert.True(security.canManageWorkflow(7, CommCell, 60));
            Assert.False(security.canManageWorkflow(8, CommCell, 60));
        }

        [Fact]
        public void WorkFlowFileUpload_WantsAValidClientAndJobAndTheWorkflow()
        {
            int isValidClient = 0, isValidJob = 0;

            // Both ref flags are written on every call, also on denial, so they tell which of
            // client and job failed.
            Assert.True(security.canPerformWorkFlowFileUpload(7, 60, 12, 500, ref isValidClient, ref isValidJob));
            Assert.Equal(1, isValidClient);
            Assert.Equal(1, isValidJob);

            Assert.False(security.canPerformWorkFlowFileUpload(7, 60, 12, 501, ref isValidClient, ref isValidJob));
            Assert.Equal(1, isValidClient);
            Assert.Equal(0, isValidJob);

            // isValidJob reads 1 here though it read 0 for job 501 above, so the flags are
            // rewritten on each call and never kept.
            Assert.False(security.canPerformWorkFlowFileUpload(7, 60, 13, 501, ref isValidClient, ref isValidJob));
            Assert.Equal(0, isValidClient);
            Assert.Equal(1, isValidJob);

            // A valid client and job still deny without a grant on the workflow.
            Assert.False(security.canPerformWorkFlowFileUpload(7, 61, 12, 500, ref isValidClient, ref isValidJob));
            Assert.Equal(1, isValidClient);
            Assert.Equal(1, isValidJob);
        }

        [Fact]
        public void ArchiveGroups()
        {
            Assert.True(security.canManageArchive(7, CommCell, 70));
            Assert.False(security.canManageArchive(7, CommCell, 71));
        }

        [Fact]
        public void VaultTracker()
        {
            Assert.True(security.canManageVaultTrackerPolicy(9, CommCell, 80));
            Assert.True(security.canManageVaultTrackerContainer(9, CommCell, 81));
            Assert.True(security.canManageVaultTrackerShelf(9, CommCell, 82));
            Assert.True(security.canManageVaultTrackerLibrary(9, CommCell, 83));
            // With client 12 and 33 this is granted. With only the commcell it is denied.
            Assert.True(security.canManageVaultTracker(9, CommCell, 12, 33));

            // Each id answers only for its own kind, so 81 is a container and never a policy.
            Assert.False(security.canManageVaultTrackerPolicy(9, CommCell, 81));
            Assert.False(security.canManageVaultTrackerContainer(9, CommCell, 80));
            Assert.False(security.canManageVaultTrackerShelf(9, CommCell, 83));
            Assert.False(security.canManageVaultTrackerLibrary(9, CommCell, 82));
            Assert.False(security.canManageVaultTracker(9, CommCell));
        }

        [Fact]
        public void Installation()
        {
            Assert.True(security.canManageInstallation(7, CommCell, 12));
            Assert.False(security.canManageInstallation(7, CommCell, 13));
        }

        [Fact]
        public void Operations()
        {
            // The trailing arguments default, so the operation check on client 13 alone is denied.
            Assert.True(security.canManageOperation(7, CommCell, 12, 33, 1, 2, 5));
            Assert.False(security.canManageOperation(7, CommCell, 13));
            Assert.True(security.canManageOperationByMediaAgent(7, CommCell, 12));
            Assert.False(security.canManageOperationByMediaAgent(7, CommCell, 13));
            Assert.True(security.canManageImportExport(7, CommCell, 12));
            Assert.False(security.canManageImportExport(8, CommCell, 12));
        }

        [Fact]
        public void Libraries()
        {
            Assert.True(security.canAdminLibrary(7, CommCell, 90));
            Assert.False(security.canAdminLibrary(7, CommCell, 91));
        }

        [Fact]
        public void Capabilities_OnlyACommCellWideGrantCounts()
        {
            // User 7 holds 5 only below the commcell, which does not count for a capability.
            Assert.True(security.userHasCapability(9, 5));
            Assert.False(security.userHasCapability(7, 5));
            Assert.False(security.userHasCapability(9, 6));
        }

        [Fact]
        public void RunVMe_FindsTheUserByName()
        {
            // The user is found by name. An unknown name denies with "unknown user", not "no
            // grant".
            Assert.True(security.canRunVMe("alice", CommCell, 12, 106, 1, 2));
            Assert.False(security.canRunVMe("bob", CommCell, 12, 106, 1, 2));
            Assert.False(security.canRunVMe("nobody", CommCell, 12, 106, 1, 2));
            Assert.Equal("denied RunVMe: unknown user", security.getResponseString());
        }

        [Fact]
        public void ArchiveIngestion()
        {
            Assert.True(security.canPerformLMOperation(7, CommCell, 45, 1));
            Assert.False(security.canPerformLMOperation(7, CommCell, 46, 1));
            // Editing and deleting are separate rights: schedule 4 can be deleted but not edited.
            Assert.True(security.canEditLMSchedule(7, CommCell, 45, 3));
            Assert.False(security.canEditLMSchedule(7, CommCell, 45, 4));
            Assert.True(security.canDeleteLMSchedule(7, CommCell, 45, 4));
            Assert.False(security.canDeleteLMSchedule(8, CommCell, 45, 4));
        }

        [Fact]
        public void OnDemandLMUpload_HandsBackTheTemplatesStagingAreaClientAndPolicy()
        {
            string stagingArea = "";
            int clientId = 0, lmPolicyId = 0;

            // On a grant the ref arguments are filled from template 40.
            Assert.True(security.canPerformOnDemandLMUpload(7, CommCell, 40, ref stagingArea, ref clientId, ref lmPolicyId));
            Assert.Equal("/staging/lm40", stagingArea);
            Assert.Equal(12, clientId);
            Assert.Equal(41, lmPolicyId);

            Assert.False(security.canPerformOnDemandLMUpload(7, CommCell, 42, ref stagingArea, ref clientId, ref lmPolicyId));
            // Id 44 finds no template, and the response says so.
            Assert.False(security.canPerformOnDemandLMUpload(7, CommCell, 44, ref stagingArea, ref clientId, ref lmPolicyId));
            Assert.Equal("denied PerformOnDemandLMUpload: no template", security.getResponseString());
            Assert.False(security.canPerformOnDemandLMUpload(8, CommCell, 40, ref stagingArea, ref clientId, ref lmPolicyId));
        }

        [Fact]
        public void DataAccessOnAClientPath()
        {
            // All seven data-access checks rest on the same grant on client 12.
            Assert.True(security.canPerformUpload(7, CommCell, 12, 33, 1, 2, 5));
            Assert.True(security.canPerformDownload(7, CommCell, 12, 33, 1, 2, 5));
            Assert.True(security.canPerformLiveBrowse(7, CommCell, 12, 33, 1, 2, 5));
            Assert.True(security.canPerformFullRecovery(7, CommCell, 12, 33, 1, 2, 5));
            Assert.True(security.canPerformShare(7, CommCell, 12, 33, 1, 2, 5));
            Assert.True(security.canManageDownloadCenter(7, CommCell, 12, 33, 1, 2, 5));
            Assert.True(security.canManageApplication(7, CommCell, 12, 33, 1, 2, 5));

            Assert.False(security.canPerformUpload(7, CommCell, 13, 33, 1, 2, 5));
            Assert.False(security.canPerformDownload(7, CommCell, 13, 33, 1, 2, 5));
            Assert.False(security.canPerformLiveBrowse(7, CommCell, 13, 33, 1, 2, 5));
            Assert.False(security.canPerformFullRecovery(7, CommCell, 13, 33, 1, 2, 5));
            Assert.False(security.canPerformShare(7, CommCell, 13, 33, 1, 2, 5));
            Assert.False(security.canManageDownloadCenter(7, CommCell, 13, 33, 1, 2, 5));
            Assert.False(security.canManageApplication(7, CommCell, 13, 33, 1, 2, 5));
        }

        [Fact]
        public void Shares()
        {
            // Viewing and editing are separate: share 100 can be viewed only, and 101 edited only.
            Assert.True(security.canViewShare(7, CommCell, 100));
            Assert.True(security.canViewShareIncludingExcluded(7, CommCell, 100));
            Assert.True(security.canEditShare(7, CommCell, 101));

            Assert.False(security.canViewShare(7, CommCell, 101));
            Assert.False(security.canViewShareIncludingExcluded(7, CommCell, 101));
            Assert.False(security.canEditShare(7, CommCell, 100));
        }

        [Fact]
        public void ResponseString_TellsWhatTheLastCheckDecided()
        {
            // The response string tells only what the latest check decided.
            security.canBackup(7, CommCell, 12, 0, 0, 0, 0);
            Assert.Equal("granted Backup", security.getResponseString());
            security.canBackup(8, CommCell, 12, 0, 0, 0, 0);
            Assert.Equal("denied Backup: no grant", security.getResponseString());
        }
    }
}
