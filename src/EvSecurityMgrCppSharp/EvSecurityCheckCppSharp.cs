using System;
using System.Text;
using System.Runtime.InteropServices;

namespace EvSecurityMgrCppSharp
{
    /// <summary>
    /// Managed wrapper around one native security-check object. Every public check forwards its
    /// arguments and the stored handle to the Windows or non-Windows library, then reduces the
    /// native int to a result. Instances own native memory, so callers should dispose them; the
    /// finalizer is only a fallback.
    /// </summary>
    public class EvSecurityCheckCppSharp : IDisposable
    {
        /// <summary>
        /// Creates the native security-check object for the given locale and keeps its handle for
        /// the life of this instance. The handle is released by Dispose or, failing that, by the
        /// finalizer.
        /// </summary>
        public EvSecurityCheckCppSharp(long localeId)
        {
            // The handle belongs to the library that created it, so it must only ever be passed
            // back to the same binding. Every method repeats this same Util.IsWindows() test so
            // that creation, every check and the delete all go through one library. A change to
            // the test in one place has to be made in all of them.
            if (Util.IsWindows())
                m_EvSecurityCheckObj = EvSecurityCheckCppSharp_Win.createEvSecurityCheckObj(localeId);
            else
                m_EvSecurityCheckObj = EvSecurityCheckCppSharp_Nix.createEvSecurityCheckObj(localeId);
        }

        /// <summary>
        /// Runs when the collector reclaims an instance that was never disposed, so the native
        /// object is still deleted. Dispose cannot tell whether it was reached from here or from
        /// user code. It must therefore touch nothing but the handle and the flag, since other
        /// managed objects may already be finalized.
        /// </summary>
        ~EvSecurityCheckCppSharp()
        {
            Dispose();
        }

        #region Public Security API
        /// <summary>
        /// This API is the security API called by Common Services (Browsing) for checking conpermissions at the Client/AgentType/Instance/Backupset/Subclient 
        /// and sp level for Cloud/Physical
        /// </summary>
        /// <param name="userId">User ID of the user to whom the check should be done</param>
        /// <param name="commCellId">Commcell id of that user </param>
        /// <param name="srcClientId">Client Id for the Client. Here means The Proxy Client of the Backup Set to be browsed Content from </param>
        /// <param name="appTypeId">Agent Type (Physical/Cloud) Id</param>
        /// <param name="instanceId"> Instance Id</param>
        /// <param name="backupSetId"> Backup Set Id</param>
        /// <param name="subClientId"> Subclient Id</param>
        /// <returns>true if the user has browse capability otherwise returns false</returns>
        public bool canBrowse(uint userId, uint commCellId, uint srcClientId, uint appTypeId, uint instanceId, uint backupSetId, uint subClientId, bool isEndUser, string passkey)
        {
            int iRet = 0;

            // isEndUser is sent as 1 or 0 because the native side takes an int. passkey is
            // forwarded exactly as given.
            if (Util.IsWindows())
                iRet = EvSecurityCheckCppSharp_Win.evSecurityCheckCanBrowse(m_EvSecurityCheckObj, userId, commCellId, srcClientId, appTypeId, instanceId, backupSetId, subClientId, isEndUser ? 1 : 0, passkey);
            else
                iRet = EvSecurityCheckCppSharp_Nix.evSecurityCheckCanBrowse(m_EvSecurityCheckObj, userId, commCellId, srcClientId, appTypeId, instanceId, backupSetId, subClientId, isEndUser ? 1 : 0, passkey);

            // Keeps this instance reachable until the native call has returned. Once
            // m_EvSecurityCheckObj has been read, nothing later in the method refers to this.
            // Without this line the collector could finalize the object during the call, and the
            // finalizer would delete the native object the call is still using. It must stay after
            // the call; moving it above the call removes the protection. Every method that passes
            // the handle repeats it for the same reason.
            GC.KeepAlive(this);

            // Only a positive result grants the check. Zero and every negative value give false,
            // whatever code the native side uses for its reason.
            if (iRet > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// This API is used to check whether a user can scheduled backups at the Client/AgentType/Instance/Backupset/Subclient
        /// </summary>
        /// <param name="userId">User ID of the user to whom the check should be done</param>
        /// <param name="commCellId">Commcell id of that user</param>
        /// <param name="clientId">Client id for the client</param>
        /// <param name="appTypeId">Agent Type id for the AgentType corresponding to the backup set</param>
        /// <param name="instanceId">Instance id for the instance</param>
        /// <param name="backupSetId">Backup Set Id</param>
        /// <param name="subClientId">Subclient Id</param>
        /// <returns>true if the user has scheduling backup privilege otherwise returns false</returns>
        public bool canScheduleBackup(uint userId, uint commCellId, uint clientId, uint appTypeId, uint instanceId, uint backupSetId, uint subClientId)
        {
            int iRet = 0;

            if (Util.IsWindows())
                iRet = EvSecurityCheckCppSharp_Win.evSecurityCheckCanScheduleBackup(m_EvSecurityCheckObj, userId, commCellId, clientId, appTypeId, instanceId, backupSetId, subClientId);
            else
                iRet = EvSecurityCheckCppSharp_Nix.evSecurityCheckCanScheduleBackup(m_EvSecurityCheckObj, userId, commCellId, clientId, appTypeId, instanceId, backupSetId, subClientId);

            GC.KeepAlive(this);

            if (iRet > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// This API is used to check whether a user can scheduled restores at the Client/AgentType/Instance/Backupset/Subclient
        /// </summary>
        /// <param name="userId">User ID of the user to whom the check should be done</param>
        /// <param name="commCellId">Commcell id of that user</param>
        /// <param name="srcClientId">Source Client id</param>
        /// <param name="appTypeId">Agent Type id for the AgentType corresponding to the backup set</param>
        /// <param name="instanceId">Instance id for the instance</param>
        /// <param name="backupSetId">Backup Set Id</param>
        /// <param name="dstClientId">Destination Client Id</param>
        /// <param name="outOfPlace">Flag to indicate whether it is a OOP restore to a differnet machine or a IP restore</param>
        /// <param name="endUser">Flag to indicate whether content browsing is performed by eube command interface</param>
        /// <param name="impersonationProvided">Flag to indicate whether impersonation is used during browsing</param>
        /// <param name="machineUid">Computed UID of the appliance to browse.</param>
        /// <returns>True if the userhas the restore capabilty otherwise returns false</returns>
        public bool canScheduleRestore(uint userId, uint commCellId, uint srcClientId, uint appTypeId, uint instanceId, uint backupSetId, uint dstClientId, bool outOfPlace = false, bool endUser = false, bool impersonationProvided = false, string machineUid = "")
        {
            int iRet = 0;

            // The native flags are ints, so each bool is sent as 1 or 0. The argument order
            // follows the native signature and must not be rearranged.
            if (Util.IsWindows())
                iRet = EvSecurityCheckCppSharp_Win.evSecurityCheckCanScheduleRestore(m_EvSecurityCheckObj, userId, commCellId, srcClientId, appTypeId, instanceId, backupSetId, dstClientId, outOfPlace ? 1 : 0, endUser ? 1 : 0, impersonationProvided ? 1 : 0, machineUid);
            else
                iRet = EvSecurityCheckCppSharp_Nix.evSecurityCheckCanScheduleRestore(m_EvSecurityCheckObj, userId, commCellId, srcClientId, appTypeId, instanceId, backupSetId, dstClientId, outOfPlace ? 1 : 0, endUser ? 1 : 0, impersonationProvided ? 1 : 0, machineUid);

            GC.KeepAlive(this);

            if (iRet > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// This API is used to peform the final security check for backups. A normal (existing) CVApi with no restrictions and 
        /// no impersonation.(This mean the user on whose credentials this api is called the security assesment is performed on the
        /// same user.Also it is called for a Normal Backup Job and not a Schedule Or Cascade Backup Job)
        /// This api also sets a stage in chain where it would return success.
        /// </summary>
        /// <param name="userId">User ID.On whose crentials this CVApi is being called.</param>
        /// <param name="commCellId">Commcell Id of that User.</param>
        /// <param name="clientId">Client Id of the Client for this agent type.</param>
        /// <param name="appTypeId">Agent Type Id.</param>
        /// <param name="instanceId">Instance Id.</param>
        /// <param name="backupSetId">Backup Set Id.</param>
        /// <param name="subClientId">Subclient Id.</param>
        /// <returns>True if user has the backup capability.False otherwise.</returns>
        public bool canBackup(uint userId, uint commCellId, uint clientId, uint appTypeId, uint instanceId, uint backupSetId, uint subClientId)
        {
            int iRet = 0;

            if (Util.IsWindows())
                iRet = EvSecurityCheckCppSharp_Win.evSecurityCheckCanBackup(m_EvSecurityCheckObj, userId, commCellId, clientId, appTypeId, instanceId, backupSetId, subClientId);
            else
                iRet = EvSecurityCheckCppSharp_Nix.evSecurityCheckCanBackup(m_EvSecurityCheckObj, userId, commCellId, clientId, appTypeId, instanceId, backupSetId, subClientId);

            GC.KeepAlive(this);

            if (iRet > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// This API is used to perform the final security check for restores. 
        /// </summary>
        /// <param name="userId">Userid fo the user calling this api</param>
        /// <param name="commCellId">Commcell Id of the user calling this api</param>
        /// <param name="srcClientId">Source Client id</param>
        /// <param name="appTypeId">Agent Type Id</param>
        /// <param name="instanceId">Instance Id</param>
        /// <param name="backupSetId">Backup Set Id</param>
        /// <param name="dstClientId">Destination Client Id</param>
        /// <param name="subClientId">Subclient id</param>
        /// <param name="outOfPlace">Flag to indicate whether it is a OOP restore to a differnet machine or a IP restore</param>
        /// <param name="endUser">Flag to indicate whether content browsing is performed by eube command interface</param>
        /// <param name="impersonationProvided">Flag to indicate whether impersonation is used during browsing</param>
        /// <param name="machineUId">Computed UID of the appliance to browse.</param>
        /// <returns>True if the user has restore capability</returns>
        public bool canRestore(uint userId, uint commCellId, uint srcClientId, uint appTypeId, uint instanceId, uint backupSetId, uint dstClientId, uint subClientId, bool outOfPlace = false, bool endUser = false, bool impersonationProvided = false, string machineUId = "")
        {
            int iRet = 0;

            // Uses the same bool-to-int conversion as canScheduleRestore. subClientId comes after
            // dstClientId here to match the native signature, so the positional arguments must
            // keep this order.
            if (Util.IsWindows())
                iRet = EvSecurityCheckCppSharp_Win.evSecurityCheckCanRestore(m_EvSecurityCheckObj, userId, commCellId, srcClientId, appTypeId, instanceId, backupSetId, dstClientId, subClientId, outOfPlace ? 1 : 0, endUser ? 1 : 0, impersonationProvided ? 1 : 0, machineUId);
            else
                iRet = EvSecurityCheckCppSharp_Nix.evSecurityCheckCanRestore(m_EvSecurityCheckObj, userId, commCellId, srcClientId, appTypeId, instanceId, backupSetId, dstClientId, subClientId, outOfPlace ? 1 : 0, endUser ? 1 : 0, impersonationProvided ? 1 : 0, machineUId);

            GC.KeepAlive(this);

            if (iRet > 0)
                return true;
            else
                return false;
        }
        /// <summary>
        /// This API is called from Restore Module's code.This is in case of Table Level and DataBase Level restore for SQl (and other table level Agents).
        /// This checks in case user does not provide "Dont Overwrite".Here value of -1 , false and true are returned in int form.
        /// </summary>
        /// <param name="userId"> User ID on which crdential this CVApi is being called.</param>
        /// <param name="commCellId">Commcell Id Of that User.</param>
        /// <param name="srcClientId">(Restored) Source Client Id.</param>
        /// <param name="appTypeId"> (Restored) Source App Type Id.</param>
        /// <returns> -1 (NOT_SUPPORTED) ,0(RST_FALSE),1(RST_TRUE).</returns>    
        public RstOverwriteFlags canOverwriteData(uint userId, uint commCellId, uint srcClientId, uint appTypeId)
        {
            // The native int is cast straight to the enum with no range check. A value other than
            // -1, 0 or 1 reaches the caller as an unnamed RstOverwriteFlags value. Callers that
            // compare against the three names should allow for that.
            RstOverwriteFlags iRet;

            if (Util.IsWindows())
                iRet = (RstOverwriteFlags)EvSecurityCheckCppSharp_Win.evSecurityCheckCanOverwriteData(m_EvSecurityCheckObj, userId, commCellId, srcClientId, appTypeId);
            else
                iRet = (RstOverwriteFlags)EvSecurityCheckCppSharp_Nix.evSecurityCheckCanOverwriteData(m_EvSecurityCheckObj, userId, commCellId, srcClientId, appTypeId);

            GC.KeepAlive(this);

            return iRet;
        }

        /// <summary>
        /// This API is called from Common Service's browse when we browsing client using "hostname" or "clientgroupname:hostname" syntax
        /// to browse a client.
        /// This checks security if any restriction is set to browse that hostname (CommandLineClientAccess).
        /// </summary>
        /// <param name="userId">is the user requested to browse client</param>
        /// <param name="entityId">Client id</param>
        /// <param name="entityType">EntityType to be browsed (just keeping it for future use).</param>
        /// <returns>True : If user is allowed to browse the client.
        ///          False : otherwise.</returns>
        public bool validateClientDataSecurity(uint userId, uint entityId, int entityType)
        {
            // entityType is forwarded untouched, and the result is reduced to a bool at once, with
            // a positive value meaning allowed.
            bool iRet = false;

            if (Util.IsWindows())
                iRet = EvSecurityCheckCppSharp_Win.evSecurityMgrValidateClientDataSecurity(m_EvSecurityCheckObj, userId, entityId, entityType) > 0 ? true : false;
            else
                iRet = EvSecurityCheckCppSharp_Nix.evSecurityMgrValidateClientDataSecurity(m_EvSecurityCheckObj, userId, entityId, entityType) > 0 ? true : false;

            GC.KeepAlive(this);

            return iRet;
        }

        /// <summary>
        /// This method is to check if the user has ManageCommCell permission.
        /// </summary>
        /// <param name="userId"> is the user making the CVApi Call.</param>
        /// <param name="commCellId"> is Commcell Id of that user.</param>
        /// <returns> True is has the ManageCommCell permission. Otherwise returns false.</returns>
        public bool canManageCommServe(uint userId, uint commCellId)
        {
            int iRet = 0;

            if (Util.IsWindows())
                iRet = EvSecurityCheckCppSharp_Win.evSecurityCheckCanManageCommServe(m_EvSecurityCheckObj, userId, commCellId);
            else
                iRet = EvSecurityCheckCppSharp_Nix.evSecurityCheckCanManageCommServe(m_EvSecurityCheckObj, userId, commCellId);

            GC.KeepAlive(this);

            if (iRet > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// This method is to check if the user has ManageLicense permission. Note that this is not the commcell managae licnese capability.
        /// </summary>
        /// <param name="userId"> is the user making the CVApi Call.</param>
        /// <param name="commCellId"> is Commcell Id of that user.</param>
        /// <returns> True is has the ManageLicense permission. Otherwise returns false.</returns>
        public bool canManageLicense(uint userId, uint commCellId)
        {
            int iRet = 0;

            if (Util.IsWindows())
                iRet = EvSecurityCheckCppSharp_Win.evSecurityCheckCanManageLicense(m_EvSecurityCheckObj, userId, commCellId);
            else
                iRet = EvSecurityCheckCppSharp_Nix.evSecurityCheckCanManageLicense(m_EvSecurityCheckObj, userId, commCellId);

            GC.KeepAlive(this);

            if (iRet > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// This method is to check if the current user has reporting permissions
        /// </summary>
        /// <param name="userId">Current User User ID</param>
        /// <param name="commCellId">Commcell Id</param>
        /// <returns>True if the user has reporting permissions, otherwise false</returns>
        public bool canManageReports(uint userId, uint commCellId)
        {
            int iRet = 0;

            if (Util.IsWindows())
                iRet = EvSecurityCheckCppSharp_Win.evSecurityMgrCanManageReports(m_EvSecurityCheckObj, userId, commCellId);
            else
                iRet = EvSecurityCheckCppSharp_Nix.evSecurityMgrCanManageReports(m_EvSecurityCheckObj, userId, commCellId);

            GC.KeepAlive(this);

            if (iRet > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// This method is to check if the current user has execute workflow permissions
        /// </summary>
        /// <param name="userId">Current User User ID</param>
        /// <param name="commCellId">Commcell Id</param>
        /// <returns>True if the user has Execute Workflow permissions, otherwise false</returns>
        public bool canExecuteWorkflow(uint userId, uint commCellId, uint workflowId)
        {
            int iRet = 0;

            // workflowId is forwarded unchanged; execute and manage use separate entry points with
            // the same argument list.
            if (Util.IsWindows())
                iRet = EvSecurityCheckCppSharp_Win.evSecurityMgrCanExecuteWorkFlow(m_EvSecurityCheckObj, userId, commCellId, workflowId);
            else
                iRet = EvSecurityCheckCppSharp_Nix.evSecurityMgrCanExecuteWorkFlow(m_EvSecurityCheckObj, userId, commCellId, workflowId);

            GC.KeepAlive(this);

            if (iRet > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// This is used to verify that the user account has the permission to manage the Workflow Settings
        /// </summary>
        /// <param name="userId">User ID</param>
        /// <param name="commCellId">CommCell ID</param>
        /// <param name="workflowId">id of the workflow on which this permission is to checked.</param>
        /// <returns>True if the user has permission</returns>
        public bool canManageWorkflow(uint userId, uint commCellId, uint workflowId)
        {
            int iRet = 0;

            if (Util.IsWindows())
                iRet = EvSecurityCheckCppSharp_Win.evSecurityMgrCanManageWorkFlow(m_EvSecurityCheckObj, userId, commCellId, workflowId);
            else
                iRet = EvSecurityCheckCppSharp_Nix.evSecurityMgrCanManageWorkFlow(m_EvSecurityCheckObj, userId, commCellId, workflowId);

            GC.KeepAlive(this);

            if (iRet > 0)
                return true;
            else
                return false;
        }


        /// <summary>
        /// This method is to check if this user has the ability to manage the archive group
        /// </summary>
        /// <param name="userId">is the user to check whether archive group permission</param>
        /// <param name="commCellId">is the commcell Id</param>
        /// <param name="archiveGroupId">is the id of the archive group</param>
        /// <returns>True if the user has permission, otherwise false</returns>
        public bool canManageArchive(uint userId, uint commCellId, uint archiveGroupId)
        {
            int iRet = 0;

            if (Util.IsWindows())
                iRet = EvSecurityCheckCppSharp_Win.evSecurityCheckCanManageArchive(m_EvSecurityCheckObj, userId, commCellId, archiveGroupId);
            else
                iRet = EvSecurityCheckCppSharp_Nix.evSecurityCheckCanManageArchive(m_EvSecurityCheckObj, userId, commCellId, archiveGroupId);

            GC.KeepAlive(this);

            if (iRet > 0)
                return true;
            else
                return false;
        }


        /// <summary>
        /// This method is to check if the current user has permission to manage Vault Tracker policy
        /// </summary>
        /// <param name="userId">Current User user id</param>
        /// <param name="commCellId">CommCell id</param>
        /// <returns>True if the user has permission, otherwise false</returns>
        public bool canManageVaultTrackerPolicy(uint userId, uint commCellId, uint id)
        {
            int iRet = 0;

            // id is forwarded unchanged as the third argument. The Policy, Container, Shelf and
            // Library variants differ only in which entry point receives it.
            if (Util.IsWindows())
                iRet = EvSecurityCheckCppSharp_Win.evSecurityCheckCanManageVaultTrackerPolicy(m_EvSecurityCheckObj, userId, commCellId, id);
            else
                iRet = EvSecurityCheckCppSharp_Nix.evSecurityCheckCanManageVaultTrackerPolicy(m_EvSecurityCheckObj, userId, commCellId, id);

            GC.KeepAlive(this);

            if (iRet > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// This method is to check if the current user has permission to manage Vault Tracker Container
        /// </summary>
        /// <param name="userId">Current User user id</param>
        /// <param name="commCellId">CommCell id</param>
        /// <returns>True if the user has permission, otherwise false</returns>
        public bool canManageVaultTrackerContainer(uint userId, uint commCellId, uint id)
        {
            int iRet = 0;

            if (Util.IsWindows())
                iRet = EvSecurityCheckCppSharp_Win.evSecurityCheckCanManageVaultTrackerContainer(m_EvSecurityCheckObj, userId, commCellId, id);
            else
                iRet = EvSecurityCheckCppSharp_Nix.evSecurityCheckCanManageVaultTrackerContainer(m_EvSecurityCheckObj, userId, commCellId, id);

            GC.KeepAlive(this);

            if (iRet > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// This method is to check if the current user has permission to manage Vault Tracker Shelf
        /// </summary>
        /// <param name="userId">Current User user id</param>
        /// <param name="commCellId">CommCell id</param>
        /// <returns>True if the user has permission, otherwise false</returns>
        public bool canManageVaultTrackerShelf(uint userId, uint commCellId, uint id)
        {
            int iRet = 0;

            if (Util.IsWindows())
                iRet= EvSecurityCheckCppSharp_Win.evSecurityCheckCanManageVaultTrackerShelf(m_EvSecurityCheckObj, userId, commCellId, id);
            else
                iRet = EvSecurityCheckCppSharp_Nix.evSecurityCheckCanManageVaultTrackerShelf(m_EvSecurityCheckObj, userId, commCellId, id);

            GC.KeepAlive(this);

            if (iRet > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// This method is to check if the current user has permission to manage Installation settings
        /// </summary>
        /// <param name="userId">Current User user id</param>
        /// <param name="commCellId">CommCell id</param>
        /// <returns>True if the user has permission, otherwise false</returns>
        public bool canManageInstallation(uint userId, uint commCellId, uint clientId)
        {
            int iRet = 0;

            if (Util.IsWindows())
                iRet = EvSecurityCheckCppSharp_Win.evSecurityCheckCanManageInstallation(m_EvSecurityCheckObj, userId, commCellId, clientId);
            else
                iRet = EvSecurityCheckCppSharp_Nix.evSecurityCheckCanManageInstallation(m_EvSecurityCheckObj, userId, commCellId, clientId);

            GC.KeepAlive(this);

            if (iRet > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// This method is to check if the current user has permission to manage Vault Tracker Library
        /// </summary>
        /// <param name="userId">Current User user id</param>
        /// <param name="commCellId">CommCell id</param>
        /// <returns>True if the user has permission, otherwise false</returns>
        public bool canManageVaultTrackerLibrary(uint userId, uint commCellId, uint id)
        {
            int iRet = 0;

            if (Util.IsWindows())
                iRet = EvSecurityCheckCppSharp_Win.evSecurityCheckCanManageVaultTrackerLibrary(m_EvSecurityCheckObj, userId, commCellId, id);
            else
                iRet = EvSecurityCheckCppSharp_Nix.evSecurityCheckCanManageVaultTrackerLibrary(m_EvSecurityCheckObj, userId, commCellId, id);

            GC.KeepAlive(this);

            if (iRet > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// This method checks if the current user has permission to manage Vault Tracker Media Operations
        /// </summary>
        /// <param name="userId">curent user id</param>
        /// <param name="commCellId">Commcell Id</param>
        /// <param name="clientId">Client Id</param>
        /// <param name="appTypeId">Agent Type Id</param>
        /// <param name="instanceId">Instance Id</param>
        /// <param name="backupSetId">Backup Set Id</param>
        /// <param name="subClientId">Subclient Id</param>
        /// <returns>True if the user has permission, otherwise false</returns>
        public bool canManageVaultTracker(uint userId, uint commCellId, uint clientId = 0, uint appTypeId = 0, uint instanceId = 0, uint backupSetId = 0, uint subClientId = 0)
        {
            // Entity levels below the commcell default to 0. A caller may pass only the leading
            // ids it has, and every level it leaves out reaches the native check as 0.
            int iRet = 0;

            if (Util.IsWindows())
                iRet = EvSecurityCheckCppSharp_Win.evSecurityCheckCanManageVaultTracker(m_EvSecurityCheckObj, userId, commCellId, clientId, appTypeId, instanceId, backupSetId, subClientId);
            else
                iRet = EvSecurityCheckCppSharp_Nix.evSecurityCheckCanManageVaultTracker(m_EvSecurityCheckObj, userId, commCellId, clientId, appTypeId, instanceId, backupSetId, subClientId);

            GC.KeepAlive(this);

            if (iRet > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// This method checks if the current user has permission to manage Operations
        /// </summary>
        /// <param name="userId">curent user id</param>
        /// <param name="commCellId">Commcell Id</param>
        /// <param name="clientId">Client Id</param>
        /// <param name="appTypeId">Agent Type Id</param>
        /// <param name="instanceId">Instance Id</param>
        /// <param name="backupSetId">Backup Set Id</param>
        /// <param name="subClientId">Subclient Id</param>
        /// <returns>True if the user has permission, otherwise false</returns>
        public bool canManageOperation(uint userId, uint commCellId, uint clientId = 0, uint appTypeId = 0, uint instanceId = 0, uint backupSetId = 0, uint subClientId = 0)
        {
            int iRet = 0;

            if (Util.IsWindows())
                iRet = EvSecurityCheckCppSharp_Win.evSecurityCheckCanManageOperation(m_EvSecurityCheckObj, userId, commCellId, clientId, appTypeId, instanceId, backupSetId, subClientId);
            else
                iRet = EvSecurityCheckCppSharp_Nix.evSecurityCheckCanManageOperation(m_EvSecurityCheckObj, userId, commCellId, clientId, appTypeId, instanceId, backupSetId, subClientId);

            GC.KeepAlive(this);

            if (iRet > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// This method checks if the current user has permission to manage Operations by Media Agent
        /// </summary>
        /// <param name="userId">curent user id</param>
        /// <param name="commCellId">Commcell Id</param>
        /// <param name="mediaAgentId">Media Agent Id</param>
        /// <returns>True if the user has permission, otherwise false</returns>
        public bool canManageOperationByMediaAgent(uint userId, uint commCellId, uint mediaAgentId)
        {
            // Forwards mediaAgentId in the clientId position of canManageOperation, with the
            // remaining levels left at their defaults of 0. The native side receives it exactly as
            // it would a client id.
            return canManageOperation(userId, commCellId, mediaAgentId);
        }

        /// <summary>
        /// This method checks if the current user has permission to manage Import Export Tasks by Library
        /// </summary>
        /// <param name="userId">curent user id</param>
        /// <param name="commCellId">Commcell Id</param>
        /// <param name="libraryId">Library Id</param>
        /// <returns>True if the user has permission, otherwise false</returns>
        public bool canManageImportExport(uint userId, uint commCellId, uint libraryId)
        {
            // libraryId travels in the clientId slot of canManageOperation, as in
            // canManageOperationByMediaAgent, and the lower levels are sent as 0.
            return canManageOperation(userId, commCellId, libraryId);
        }

        /// <summary>
        /// This method is to check if the current user has permission to administer admin schedule
        /// </summary>
        /// <param name="userId">Current User user id</param>
        /// <param name="commCellId">CommCell id</param>
        /// <returns>True if the user has permission, otherwise false</returns>
        public bool canAdministerAdminSchedule(uint userId, uint commCellId)
        {
            int iRet = 0;

            if (Util.IsWindows())
                iRet = EvSecurityCheckCppSharp_Win.evSecurityCheckCanAdministerAdminSchedule(m_EvSecurityCheckObj, userId, commCellId);
            else
                iRet = EvSecurityCheckCppSharp_Nix.evSecurityCheckCanAdministerAdminSchedule(m_EvSecurityCheckObj, userId, commCellId);

            GC.KeepAlive(this);

            if (iRet > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// This method is to check if the current user has permission to admin library
        /// </summary>
        /// <param name="userId">Current User user id</param>
        /// <param name="commCellId">CommCell id</param>
        /// <returns>True if the user has permission, otherwise false</returns>
        public bool canAdminLibrary(uint userId, uint commCellId, uint libraryId)
        {
            int iRet = 0;

            if (Util.IsWindows())
                iRet = EvSecurityCheckCppSharp_Win.evSecurityMgrCanAdminLibrary(m_EvSecurityCheckObj, userId, commCellId, libraryId);
            else
                iRet = EvSecurityCheckCppSharp_Nix.evSecurityMgrCanAdminLibrary(m_EvSecurityCheckObj, userId, commCellId, libraryId);

            GC.KeepAlive(this);

            if (iRet > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// This method checks if the user has the given capability
        /// </summary>
        /// <param name="userId">curent user id</param>
        /// <param name="capabilityId">Id of the capability</param>
        /// <returns>True if the user has the capability, otherwise false</returns>
        public bool userHasCapability(uint userId, uint capabilityId)
        {
            int iRet = 0;

            // No commcell id is involved here; only the user and capability ids reach the native
            // side.
            if (Util.IsWindows())
                iRet = EvSecurityCheckCppSharp_Win.evSecurityMgrUserHasCapability(m_EvSecurityCheckObj, userId, capabilityId);
            else
                iRet = EvSecurityCheckCppSharp_Nix.evSecurityMgrUserHasCapability(m_EvSecurityCheckObj, userId, capabilityId);

            GC.KeepAlive(this);

            if (iRet > 0)
                return true;
            else
                return false;
        }


        /// <summary>
        /// API that checks the sercurity of the file as well as if the user can run vme
        /// </summary>
        /// <param name="userName">is the name of the user</param>
        /// <param name="commcellId">is the id of the commellv if requesting user</param>
        /// <param name="clientId">is the client Id of the client</param>
        /// <param name="appTypeId">Agent Id</param>
        /// <param name="instanceId">instance Id</param>
        /// <param name="backupSetId">backupset id</param>
        /// <returns> true/false</returns>
        public bool canRunVMe(string userName, uint commcellId, uint clientId, uint appTypeId, uint instanceId, uint backupSetId)
        {
            // This check identifies the user by name rather than by id, so its entry point takes a
            // string. It marshals under the same default string rules as passkey.
            int iRet = 0;

            if (Util.IsWindows())
                iRet = EvSecurityCheckCppSharp_Win.evSecurityCheckCanRunVMeForUerName(m_EvSecurityCheckObj, userName, commcellId, clientId, appTypeId, instanceId, backupSetId);
            else
                iRet = EvSecurityCheckCppSharp_Nix.evSecurityCheckCanRunVMeForUerName(m_EvSecurityCheckObj, userName, commcellId, clientId, appTypeId, instanceId, backupSetId);

            GC.KeepAlive(this);

            if (iRet > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// This method is to check if the current user has permission to perform operation on Archive Ingestion Task
        /// </summary>
        /// <param name="userId">Current User user id</param>
        /// <param name="commcellId">CommCell id</param>
        /// <param name="monitoringPolicyId">Archive Ingestion Task ID</param>
        /// <param name="opType">Kill/Suspend/Resume</param>
        /// <returns>True if the user has permission, otherwise false</returns>
        public bool canPerformLMOperation(uint userId, uint commcellId, uint monitoringPolicyId, uint opType)
        {
            int iRet = 0;

            // opType is forwarded as a raw uint, and nothing in this method checks which operation
            // it names.
            if (Util.IsWindows())
                iRet = EvSecurityCheckCppSharp_Win.evSecurityCheckCanPerformLMOperation(m_EvSecurityCheckObj, userId, commcellId, monitoringPolicyId, opType);
            else
                iRet = EvSecurityCheckCppSharp_Nix.evSecurityCheckCanPerformLMOperation(m_EvSecurityCheckObj, userId, commcellId, monitoringPolicyId, opType);

            GC.KeepAlive(this);

            if (iRet > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// This method is to check if the current user is allowed to edit Archive Ingestion Schedule
        /// </summary>
        /// <param name="userId">Current User user id</param>
        /// <param name="commcellId">CommCell id</param>
        /// <param name="monitoringPolicyId">Archive Ingestion Task ID</param>
        /// <param name="taskId">Archive Ingestion Schedule ID</param>
        /// <returns>True if the user is allowed, otherwise false</returns>
        public bool canEditLMSchedule(uint userId, uint commcellId, uint monitoringPolicyId, uint taskId)
        {
            int iRet = 0;

            if (Util.IsWindows())
                iRet = EvSecurityCheckCppSharp_Win.evSecurityCheckCanEditLMSchedule(m_EvSecurityCheckObj, userId, commcellId, monitoringPolicyId, taskId);
            else
                iRet = EvSecurityCheckCppSharp_Nix.evSecurityCheckCanEditLMSchedule(m_EvSecurityCheckObj, userId, commcellId, monitoringPolicyId, taskId);

            GC.KeepAlive(this);

            if (iRet > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// This method is to check if the current user is allowed to delete Archive Ingestion Schedule
        /// </summary>
        /// <param name="userId">Current User user id</param>
        /// <param name="commcellId">CommCell id</param>
        /// <param name="monitoringPolicyId">Archive Ingestion Task ID</param>
        /// <param name="taskId">Archive Ingestion Schedule  ID</param>
        /// <returns>True if the user is allowed, otherwise false</returns>
        public bool canDeleteLMSchedule(uint userId, uint commcellId, uint monitoringPolicyId, uint taskId)
        {
            int iRet = 0;

            if (Util.IsWindows())
                iRet = EvSecurityCheckCppSharp_Win.evSecurityCheckCanDeleteLMSchedule(m_EvSecurityCheckObj, userId, commcellId, monitoringPolicyId, taskId);
            else
                iRet = EvSecurityCheckCppSharp_Nix.evSecurityCheckCanDeleteLMSchedule(m_EvSecurityCheckObj, userId, commcellId, monitoringPolicyId, taskId);

            GC.KeepAlive(this);

            if (iRet > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Method to check in the SecurityMgr if upload is allowed for the specified entity
        /// </summary>
        /// <param name="userId">userId of the user session</param>
        /// <param name="commCellId">commcell Id of the user session</param>
        /// <param name="clientId">client Id for the upload</param>
        /// <param name="appTypeId">Agent Type Id for the upload</param>
        /// <param name="instanceId">Agent Instance Id for the upload</param>
        /// <param name="backupSetId">backup Set Id for the upload</param>
        /// <param name="subClientId">sub client Id for the upload</param>
        /// <returns>result of the check, true or false.</returns>
        public bool canPerformUpload(uint userId, uint commCellId, uint clientId, uint appTypeId, uint instanceId, uint backupSetId,
            uint subClientId)
        {
            // The comparison with 0 is made inside each branch, so the positive-means-allowed rule
            // matches the int-returning methods.
            bool iRet;

            if (Util.IsWindows())
                iRet = EvSecurityCheckCppSharp_Win.evSecurityCheckCanPerformUpload(m_EvSecurityCheckObj, userId, commCellId, clientId, appTypeId, instanceId, backupSetId, subClientId) > 0;
            else
                iRet = EvSecurityCheckCppSharp_Nix.evSecurityCheckCanPerformUpload(m_EvSecurityCheckObj, userId, commCellId, clientId, appTypeId, instanceId, backupSetId, subClientId) > 0;

            GC.KeepAlive(this);

            return iRet;
        }

        /// <summary>
        /// Method to check if a user can perform a License Upload.
        /// This is being done to maintain special permission. Upload/Download and License Upload do not have
        /// Client specific tags. Hence, doing restriction check wont work.
        /// </summary>
        /// <param name="userId">userId of the user session RequestHandler is handling</param>
        /// <param name="commcellId">commcell Id of the user session requestHandler is handling</param>
        /// <returns> True : If user has permission to perform License Upload. False : otherwise.</returns>
        public bool canPerformLicenseUpload(uint userId, uint commcellId)
        {
            bool iRet;

            // Only the user and commcell are sent, with no client-level ids, so this check is not
            // tied to any entity below the commcell.
            if (Util.IsWindows())
                iRet = EvSecurityCheckCppSharp_Win.evSecurityCheckCanPerformLicenseUpload(m_EvSecurityCheckObj, userId, commcellId) > 0;
            else
                iRet = EvSecurityCheckCppSharp_Nix.evSecurityCheckCanPerformLicenseUpload(m_EvSecurityCheckObj, userId, commcellId) > 0;

            GC.KeepAlive(this);

            return iRet;
        }

        /// <summary>
        /// Method to check if a user can perform a Download.
        /// This method differs from changing restrictions based on client specific or AgentSpecific
        /// Download of downloadable i.e. Workflow File.
        /// </summary>
        /// <param name="userId">userId of the user session RequestHandler is handling</param>
        /// <param name="commCellId">commcell Id of the user session requestHandler is handling</param>
        /// <param name="clientId">client Id for download requested</param>
        /// <param name="appTypeId">Agent Type Id for the download requested</param>
        /// <param name="instanceId">Agent Instance Id for the download requested</param>
        /// <param name="backupSetId">backup Set Id for the download requested</param>
        /// <param name="subClientId">sub client Id for the download requested</param>
        /// <returns> True : If user has permission to perform Download. False : otherwise.</returns>
        public bool canPerformDownload(uint userId, uint commCellId, uint clientId, uint appTypeId, uint instanceId, uint backupSetId,
            uint subClientId)
        {
            bool iRet;

            if (Util.IsWindows())
                iRet = EvSecurityCheckCppSharp_Win.evSecurityCheckCanPerformDownload(m_EvSecurityCheckObj, userId, commCellId, clientId, appTypeId, instanceId, backupSetId, subClientId) > 0;
            else
                iRet = EvSecurityCheckCppSharp_Nix.evSecurityCheckCanPerformDownload(m_EvSecurityCheckObj, userId, commCellId, clientId, appTypeId, instanceId, backupSetId, subClientId) > 0;

            GC.KeepAlive(this);

            return iRet;
        }

        /// <summary>
        /// Method to check if a user can perform a live view
        /// </summary>
        /// <param name="userId">userId of the user session RequestHandler is handling</param>
        /// <param name="commCellId">commcell Id of the user session requestHandler is handling</param>
        /// <param name="clientId">client Id for download requested</param>
        /// <param name="appTypeId">Agent Type Id for the download requested</param>
        /// <param name="instanceId">Agent Instance Id for the download requested</param>
        /// <param name="backupSetId">backup Set Id for the download requested</param>
        /// <param name="subClientId">sub client Id for the download requested</param>
        /// <returns> True : If user has permission to perform live view. False : otherwise.</returns>
        public bool canPerformLiveBrowse(uint userId, uint commCellId, uint clientId, uint appTypeId, uint instanceId, uint backupSetId,
            uint subClientId)
        {
            bool iRet;

            if (Util.IsWindows())
                iRet = EvSecurityCheckCppSharp_Win.evSecurityCheckCanPerformLiveBrowse(m_EvSecurityCheckObj, userId, commCellId, clientId, appTypeId, instanceId, backupSetId, subClientId) > 0;
            else
                iRet = EvSecurityCheckCppSharp_Nix.evSecurityCheckCanPerformLiveBrowse(m_EvSecurityCheckObj, userId, commCellId, clientId, appTypeId, instanceId, backupSetId, subClientId) > 0;

            GC.KeepAlive(this);

            return iRet;
        }

        /// <summary>
        /// Method to check if a user can perform a full recovery
        /// </summary>
        /// <param name="userId">userId of the user session RequestHandler is handling</param>
        /// <param name="commCellId">commcell Id of the user session requestHandler is handling</param>
        /// <param name="clientId">client Id for download requested</param>
        /// <param name="appTypeId">Agent Type Id for the download requested</param>
        /// <param name="instanceId">Agent Instance Id for the download requested</param>
        /// <param name="backupSetId">backup Set Id for the download requested</param>
        /// <param name="subClientId">sub client Id for the download requested</param>
        /// <returns> True : If user has permission to perform full recovery. False : otherwise.</returns>
        public bool canPerformFullRecovery(uint userId, uint commCellId, uint clientId, uint appTypeId, uint instanceId, uint backupSetId,
            uint subClientId)
        {
            bool iRet;

            if (Util.IsWindows())
                iRet = EvSecurityCheckCppSharp_Win.evSecurityCheckCanPerformFullRecovery(m_EvSecurityCheckObj, userId, commCellId, clientId, appTypeId, instanceId, backupSetId, subClientId) > 0;
            else
                iRet = EvSecurityCheckCppSharp_Nix.evSecurityCheckCanPerformFullRecovery(m_EvSecurityCheckObj, userId, commCellId, clientId, appTypeId, instanceId, backupSetId, subClientId) > 0;

            GC.KeepAlive(this);

            return iRet;
        }

        /// <summary>
        /// Method to check if a user can perform a share
        /// </summary>
        /// <param name="userId">userId of the user session RequestHandler is handling</param>
        /// <param name="commCellId">commcell Id of the user session requestHandler is handling</param>
        /// <param name="clientId">client Id for download requested</param>
        /// <param name="appTypeId">Agent Type Id for the download requested</param>
        /// <param name="instanceId">Agent Instance Id for the download requested</param>
        /// <param name="backupSetId">backup Set Id for the download requested</param>
        /// <param name="subClientId">sub client Id for the download requested</param>
        /// <returns> True : If user has permission to perform share. False : otherwise.</returns>
        public bool canPerformShare(uint userId, uint commCellId, uint clientId, uint appTypeId, uint instanceId, uint backupSetId,
            uint subClientId)
        {
            bool iRet;

            if (Util.IsWindows())
                iRet = EvSecurityCheckCppSharp_Win.evSecurityCheckCanPerformShare(m_EvSecurityCheckObj, userId, commCellId, clientId, appTypeId, instanceId, backupSetId, subClientId) > 0;
            else
                iRet = EvSecurityCheckCppSharp_Nix.evSecurityCheckCanPerformShare(m_EvSecurityCheckObj, userId, commCellId, clientId, appTypeId, instanceId, backupSetId, subClientId) > 0;

            GC.KeepAlive(this);

            return iRet;
        }

        /// <summary>
        /// Method to check if a user can manage download center
        /// </summary>
        /// <param name="userId">userId of the user session RequestHandler is handling</param>
        /// <param name="commCellId">commcell Id of the user session requestHandler is handling</param>
        /// <param name="clientId">client Id for download requested</param>
        /// <param name="appTypeId">Agent Type Id for the download requested</param>
        /// <param name="instanceId">Agent Instance Id for the download requested</param>
        /// <param name="backupSetId">backup Set Id for the download requested</param>
        /// <param name="subClientId">sub client Id for the download requested</param>
        /// <returns> True : If user has permission to manage Download Center. False : otherwise.</returns>
        public bool canManageDownloadCenter(uint userId, uint commCellId, uint clientId, uint appTypeId, uint instanceId, uint backupSetId,
            uint subClientId)
        {
            bool iRet;

            if (Util.IsWindows())
                iRet = EvSecurityCheckCppSharp_Win.evSecurityCheckCanManageDownloadCenter(m_EvSecurityCheckObj, userId, commCellId, clientId, appTypeId, instanceId, backupSetId, subClientId) > 0;
            else
                iRet = EvSecurityCheckCppSharp_Nix.evSecurityCheckCanManageDownloadCenter(m_EvSecurityCheckObj, userId, commCellId, clientId, appTypeId, instanceId, backupSetId, subClientId) > 0;

            GC.KeepAlive(this);

            return iRet;
        }

        /// <summary>
        /// Method to check if a user can view the requested share
        /// </summary>
        /// <param name="userId">userId of the user session RequestHandler is handling</param>
        /// <param name="commCellId">commcell Id of the user session requestHandler is handling</param>
        /// <param name="shareId">the id of the share</param>
        /// <returns> True : If user has permission to view the share. False : otherwise.</returns>
        public bool canViewShare(uint userId, uint commCellId, uint shareId)
        {
            bool iRet;

            // The last argument is includeExcludedShares. Passing 0 here and 1 in
            // canViewShareIncludingExcluded is the only difference between the two methods.
            if (Util.IsWindows())
                iRet = EvSecurityCheckCppSharp_Win.evSecurityCheckCanViewShare(m_EvSecurityCheckObj, userId, commCellId, shareId, 0) > 0;
            else
                iRet = EvSecurityCheckCppSharp_Nix.evSecurityCheckCanViewShare(m_EvSecurityCheckObj, userId, commCellId, shareId, 0) > 0;

            GC.KeepAlive(this);

            return iRet;
        }

        /// <summary>
        /// Method to check if a user can view the requested share including the excluded ones
        /// </summary>
        /// <param name="userId">userId of the user session RequestHandler is handling</param>
        /// <param name="commCellId">commcell Id of the user session requestHandler is handling</param>
        /// <param name="shareId">the id of the share</param>
        /// <returns> True : If user has permission to view the share. False : otherwise.</returns>
        public bool canViewShareIncludingExcluded(uint userId, uint commCellId, uint shareId)
        {
            bool iRet;

            if (Util.IsWindows())
                iRet = EvSecurityCheckCppSharp_Win.evSecurityCheckCanViewShare(m_EvSecurityCheckObj, userId, commCellId, shareId, 1) > 0;
            else
                iRet = EvSecurityCheckCppSharp_Nix.evSecurityCheckCanViewShare(m_EvSecurityCheckObj, userId, commCellId, shareId, 1) > 0;

            GC.KeepAlive(this);

            return iRet;
        }

        /// <summary>
        /// Method to check if a user can edit the requested share
        /// </summary>
        /// <param name="userId">userId of the user session RequestHandler is handling</param>
        /// <param name="commCellId">commcell Id of the user session requestHandler is handling</param>
        /// <param name="shareId">the id of the share</param>
        /// <returns> True : If user has permission to edit the share. False : otherwise.</returns>
        public bool canEditShare(uint userId, uint commCellId, uint shareId)
        {
            bool iRet;

            // includeExcludedShares is always 1 here, the same mode canViewShareIncludingExcluded
            // uses; there is no variant of the edit check that passes 0.
            if (Util.IsWindows())
                iRet = EvSecurityCheckCppSharp_Win.evSecurityCheckCanEditShare(m_EvSecurityCheckObj, userId, commCellId, shareId, 1) > 0;
            else
                iRet = EvSecurityCheckCppSharp_Nix.evSecurityCheckCanEditShare(m_EvSecurityCheckObj, userId, commCellId, shareId, 1) > 0;

            GC.KeepAlive(this);

            return iRet;
        }

        /// <summary>
        /// Check whether the user may initiate an OnDemand LM upload.
        /// </summary>
        /// <param name="userId">User ID to be checked</param>
        /// <param name="commcellId">CommCell ID of the user</param>
        /// <param name="templateId">Template policy used for the LM configuration</param>
        /// <param name="stagingArea">Staging area of the LM upload</param>
        /// <param name="clientId"> Client ID on which the LM has to run</param>
        /// <param name="LMPolicyId"> LM policy ID corresponding to the LM template policy</param>
        /// <returns>True if the user is allowed, otherwise false</returns>
        public bool canPerformOnDemandLMUpload(uint userId, uint commcellId, uint templateId, ref string stagingArea, ref int clientId, ref int LMPolicyId)
        {
            int iRet = 0;
            // The capacity given here and the size argument passed in the call must stay equal.
            // The native side is told it may write 1024 characters, and the StringBuilder only
            // guarantees that much room, so change both together.
            StringBuilder stagingLocation = new StringBuilder(1024);

            if (Util.IsWindows())
                iRet = EvSecurityCheckCppSharp_Win.evSecurityCheckCanPerformOnDemandLMUpload(m_EvSecurityCheckObj, userId, commcellId, templateId, ref clientId, ref LMPolicyId, stagingLocation, 1024);
            else
                iRet = EvSecurityCheckCppSharp_Nix.evSecurityCheckCanPerformOnDemandLMUpload(m_EvSecurityCheckObj, userId, commcellId, templateId, ref clientId, ref LMPolicyId, stagingLocation, 1024);

            GC.KeepAlive(this);

            // stagingArea is replaced only when the check succeeds; on false the caller's string
            // is left as it was. clientId and LMPolicyId go to the native call by reference in
            // both cases, so they may hold its values even when false is returned.
            if (iRet > 0)
            {
                stagingArea = stagingLocation.ToString();
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Method to check in the SecurityMgr if downloadable (workflow file) upload is allowed with specified Client and Job.
        /// </summary>
        /// <param name="userId">is the user name for session.</param>
        /// <param name="workFlowId">is the workflow Id that is being passed</param>
        /// <param name="clientId">is the client Id that is being passed on to CV_App</param>
        /// <param name="jobId">is the job Id that is being passed on to CV_App</param>
        /// <param name="isValidClient">receives whether the client is valid</param>
        /// <param name="isValidJob">receives whether the job is valid</param>
        /// <returns>result of the check if allowed, true or false.</returns>
        public bool canPerformWorkFlowFileUpload(uint userId, uint workFlowId, uint clientId, uint jobId, ref int isValidClient, ref int isValidJob)
        {
            // iRet is compared with 1, not with 0, a stricter rule than the other checks use.
            int iRet = 0;

            if (Util.IsWindows())
                iRet = EvSecurityCheckCppSharp_Win.evSecurityCheckCanPerformWorkFlowFileUpload(m_EvSecurityCheckObj, userId, workFlowId, clientId, jobId, ref isValidClient, ref isValidJob);
            else
                iRet = EvSecurityCheckCppSharp_Nix.evSecurityCheckCanPerformWorkFlowFileUpload(m_EvSecurityCheckObj, userId, workFlowId, clientId, jobId, ref isValidClient, ref isValidJob);

            GC.KeepAlive(this);

            // Unlike the other checks, only exactly 1 counts as allowed here; any other positive
            // value returns false. isValidClient and isValidJob are handed to the native call by
            // reference whatever the outcome. They may therefore carry values from it even when
            // false is returned.
            if (iRet == 1)
                return true;
            else
                return false;
        }

        /// <summary>
        /// This method is to check if the current user has permission to manage applications
        /// </summary>
        /// <param name="userId">Current User user id</param>
        /// <param name="commCellId">CommCell id</param>
        /// <param name="clientId">Client Id</param>
        /// <param name="appTypeId">Agent Type Id</param>
        /// <param name="instanceId">Instance Id</param>
        /// <param name="backupSetId">Backup Set Id</param>
        /// <param name="subClientId">Subclient Id</param>
        /// <returns>True if the user has permission, otherwise false</returns>
        public bool canManageApplication(uint userId, uint commCellId, uint clientId, uint appTypeId, uint instanceId, uint backupSetId,
            uint subClientId)
        {
            bool iRet;

            if (Util.IsWindows())
                iRet = EvSecurityCheckCppSharp_Win.evSecurityMgrCanManageApplication(m_EvSecurityCheckObj, userId, commCellId, clientId, appTypeId, instanceId, backupSetId, subClientId) > 0;
            else
                iRet = EvSecurityCheckCppSharp_Nix.evSecurityMgrCanManageApplication(m_EvSecurityCheckObj, userId, commCellId, clientId, appTypeId, instanceId, backupSetId, subClientId) > 0;

            GC.KeepAlive(this);

            return iRet;
        }

        /// <summary>
        /// This method is to check if the current user has user management permissions
        /// </summary>
        /// <param name="userId">User ID of the current user</param>
        /// <param name="commCellId">Commcell id</param>
        /// <returns>True if the user has the permssion otherwise false</returns>
        public bool canAdministerUser(uint userId, uint commCellId)
        {
            bool iRet;

            if (Util.IsWindows())
                iRet = EvSecurityCheckCppSharp_Win.evSecurityMgrCanAdministerUser(m_EvSecurityCheckObj, userId, commCellId) > 0;
            else
                iRet = EvSecurityCheckCppSharp_Nix.evSecurityMgrCanAdministerUser(m_EvSecurityCheckObj, userId, commCellId) > 0;

            GC.KeepAlive(this);

            return iRet;
        }

        /// <summary>
        /// This method gets the error code and GUI message id of the last browse check
        /// </summary>
        /// <param name="errorCode">receives the error code</param>
        /// <param name="guiMsgId">receives the GUI message id</param>
        /// <returns>True if the values were retrieved otherwise false</returns>
        public bool getBrowseErrorCodeAndGuiMessageId(out int errorCode, out uint guiMsgId)
        {
            int iRet = 0;

            // The out arguments pass straight through to the native call; nothing in this method
            // sets them itself.
            if (Util.IsWindows())
                iRet = EvSecurityCheckCppSharp_Win.evSecurityMgrGetBrowseErrorCodeAndGuiMessageId(m_EvSecurityCheckObj, out errorCode, out guiMsgId);
            else
                iRet = EvSecurityCheckCppSharp_Nix.evSecurityMgrGetBrowseErrorCodeAndGuiMessageId(m_EvSecurityCheckObj, out errorCode, out guiMsgId);

            GC.KeepAlive(this);

            // errorCode and guiMsgId are out parameters filled by marshalling from the native
            // call, so the compiler counts them as assigned on every path. The return value, not
            // their contents, says whether they hold the last browse check's result.
            return iRet > 0 ? true : false;
        }

        /// <summary>
        /// This method gets the response string of the security manager
        /// </summary>
        /// <returns>The response string</returns>
        public string getResponseString()
        {
            string strResponse;

            // The runtime builds a new managed string from the native character pointer this entry
            // point returns.
            if (Util.IsWindows())
                strResponse = EvSecurityCheckCppSharp_Win.evSecurityMgrGetResponseString(m_EvSecurityCheckObj);
            else
                strResponse = EvSecurityCheckCppSharp_Nix.evSecurityMgrGetResponseString(m_EvSecurityCheckObj);

            GC.KeepAlive(this);

            return strResponse;
        }

        #endregion End Of Public Security API

        /// <summary>
        /// Releases the native object. It may be called more than once, and only the first call has
        /// any effect.
        /// </summary>
        public void Dispose()
        {
            // Dispose can be reached twice, once by an explicit call and once from the finalizer.
            // The flag makes the second call do nothing, so deleteEvSecurityCheckObj never
            // receives the same handle twice.
            if (!isDisposed)
            {
                if (Util.IsWindows())
                    EvSecurityCheckCppSharp_Win.deleteEvSecurityCheckObj(m_EvSecurityCheckObj);
                else
                    EvSecurityCheckCppSharp_Nix.deleteEvSecurityCheckObj(m_EvSecurityCheckObj);

                // Set only after the delete call returns. If the delete throws, for example
                // because the library cannot be loaded, the flag stays false and a later Dispose
                // tries again.
                isDisposed = true;
            }            
        }

        #region Private Member

        /// <summary>
        /// Handle returned by createEvSecurityCheckObj. It is owned by this instance, passed as the
        /// first argument to every native call, and released through deleteEvSecurityCheckObj.
        /// </summary>
        IntPtr m_EvSecurityCheckObj;
        /// <summary>
        /// Guards Dispose so that the native delete runs at most once per instance.
        /// </summary>
        bool isDisposed = false;
        #endregion End Of Private Member

        #region Private Classes

        /// <summary>
        /// C# call wrapper for Linux only.
        /// </summary>
        internal static class EvSecurityCheckCppSharp_Nix
        {
            /// <summary>
            /// The path must be a compile-time constant because DllImport takes it as an attribute
            /// argument. It is relative, so which file loads depends on how the runtime resolves
            /// relative library paths for the running process.
            /// </summary>
            private const string libPath = "../Base64/libCVEvSecurityMgrExtern.so";

            #region Extern Reference
            //this is the method that makes the unmanaged API calls.
            //the method name is marked with DLL import so that the runtime knows
            //that this method is not implemented in the managed code.
            [DllImport(libPath, EntryPoint = "createEvSecurityCheckObj")]
            public static extern IntPtr createEvSecurityCheckObj(Int64 localeId);

            /// <summary>
            /// Frees the native object. After this the handle must not reach any other entry point.
            /// </summary>
            [DllImport(libPath, EntryPoint = "deleteEvSecurityCheckObj")]
            public static extern void deleteEvSecurityCheckObj(IntPtr obj);

            /// <summary>
            /// No CharSet is given, so string arguments such as passkey marshal with the default
            /// Ansi setting, which on non-Windows .NET means UTF-8. Each signature must match the
            /// Windows declaration of the same entry point exactly, since the public methods call
            /// both with one argument list.
            /// </summary>
            [DllImport(libPath, EntryPoint = "evSecurityCheckCanBrowse")]
            public static extern int evSecurityCheckCanBrowse(IntPtr obj, uint userId, uint commCellId, uint srcClientId, uint appTypeId, uint instanceId, uint backupSetId, uint subClientId, int isEndUser, string passkey);

            [DllImport(libPath, EntryPoint = "evSecurityCheckCanScheduleRestore")]
            public static extern int evSecurityCheckCanScheduleRestore(IntPtr obj, uint userId, uint commCellId, uint srcClientId, uint appTypeId, uint instanceId, uint backupSetId, uint dstClientId, int outOfPlace, int endUser, int impersonationProvided, string machineUId);

            [DllImport(libPath, EntryPoint = "evSecurityCheckCanScheduleBackup")]
            public static extern int evSecurityCheckCanScheduleBackup(IntPtr obj, uint userId, uint commCellId, uint clientId, uint appTypeId, uint instanceId, uint backupSetId, uint subClientId);

            [DllImport(libPath, EntryPoint = "evSecurityCheckCanBackup")]
            public static extern int evSecurityCheckCanBackup(IntPtr obj, uint userId, uint commCellId, uint clientId, uint appTypeId, uint instanceId, uint backupSetId, uint subClientId);

            [DllImport(libPath, EntryPoint = "evSecurityCheckCanRestore")]
            public static extern int evSecurityCheckCanRestore(IntPtr obj, uint userId, uint commCellId, uint srcClientId, uint appTypeId, uint instanceId, uint backupSetId, uint dstClientId, uint subClientId, int outOfPlace, int endUser, int impersonationProvided, string machineUId);

            [DllImport(libPath, EntryPoint = "evSecurityCheckCanOverwriteData")]
            public static extern int evSecurityCheckCanOverwriteData(IntPtr obj, uint userId, uint commCellId, uint srcClientId, uint appTypeId);

            [DllImport(libPath, EntryPoint = "evSecurityMgrValidateClientDataSecurity")]
            public static extern int evSecurityMgrValidateClientDataSecurity(IntPtr obj, uint userId, uint entityId, int entityType);

            [DllImport(libPath, EntryPoint = "evSecurityCheckCanManageCommServe")]
            public static extern int evSecurityCheckCanManageCommServe(IntPtr obj, uint userId, uint commCellId);

            [DllImport(libPath, EntryPoint = "evSecurityCheckCanManageLicense")]
            public static extern int evSecurityCheckCanManageLicense(IntPtr obj, uint userId, uint commCellId);

            [DllImport(libPath, EntryPoint = "evSecurityMgrCanManageReports")]
            public static extern int evSecurityMgrCanManageReports(IntPtr obj, uint userId, uint commCellId);

            [DllImport(libPath, EntryPoint = "evSecurityMgrCanExecuteWorkFlow")]
            public static extern int evSecurityMgrCanExecuteWorkFlow(IntPtr obj, uint userId, uint commCellId, uint workflowId);

            [DllImport(libPath, EntryPoint = "evSecurityMgrCanManageWorkFlow")]
            public static extern int evSecurityMgrCanManageWorkFlow(IntPtr obj, uint userId, uint commCellId, uint workflowId);

            [DllImport(libPath, EntryPoint = "evSecurityCheckCanManageArchive")]
            public static extern int evSecurityCheckCanManageArchive(IntPtr obj, uint userId, uint commCellId, uint archiveGroupId);

            [DllImport(libPath, EntryPoint = "evSecurityCheckCanManageVaultTrackerPolicy")]
            public static extern int evSecurityCheckCanManageVaultTrackerPolicy(IntPtr obj, uint userId, uint commCellId, uint id);

            [DllImport(libPath, EntryPoint = "evSecurityCheckCanManageVaultTrackerContainer")]
            public static extern int evSecurityCheckCanManageVaultTrackerContainer(IntPtr obj, uint userId, uint commCellId, uint id);

            [DllImport(libPath, EntryPoint = "evSecurityCheckCanManageVaultTrackerShelf")]
            public static extern int evSecurityCheckCanManageVaultTrackerShelf(IntPtr obj, uint userId, uint commCellId, uint id);

            [DllImport(libPath, EntryPoint = "evSecurityCheckCanManageInstallation")]
            public static extern int evSecurityCheckCanManageInstallation(IntPtr obj, uint userId, uint commCellId, uint clientId);

            [DllImport(libPath, EntryPoint = "evSecurityCheckCanManageVaultTracker")]
            public static extern int evSecurityCheckCanManageVaultTracker(IntPtr obj, uint userId, uint commCellId, uint clientId, uint appTypeId, uint instanceId, uint backupSetId, uint subClientId);

            [DllImport(libPath, EntryPoint = "evSecurityCheckCanManageOperation")]
            public static extern int evSecurityCheckCanManageOperation(IntPtr obj, uint userId, uint commCellId, uint clientId, uint appTypeId, uint instanceId, uint backupSetId, uint subClientId);

            [DllImport(libPath, EntryPoint = "evSecurityCheckCanAdministerAdminSchedule")]
            public static extern int evSecurityCheckCanAdministerAdminSchedule(IntPtr obj, uint userId, uint commCellId);

            [DllImport(libPath, EntryPoint = "evSecurityMgrCanAdminLibrary")]
            public static extern int evSecurityMgrCanAdminLibrary(IntPtr obj, uint userId, uint commCellId, uint libraryId);

            [DllImport(libPath, EntryPoint = "evSecurityMgrUserHasCapability")]
            public static extern int evSecurityMgrUserHasCapability(IntPtr obj, uint userId, uint capabilityId);

            [DllImport(libPath, EntryPoint = "evSecurityCheckCanRunVMeForUerName")]
            public static extern int evSecurityCheckCanRunVMeForUerName(IntPtr obj, string userName, uint commcellId, uint clientId, uint appTypeId, uint instanceId, uint backupSetId);

            [DllImport(libPath, EntryPoint = "evSecurityCheckCanPerformLMOperation")]
            public static extern int evSecurityCheckCanPerformLMOperation(IntPtr obj, uint userId, uint commcellId, uint monitoringPolicyId, uint opType);

            [DllImport(libPath, EntryPoint = "evSecurityCheckCanEditLMSchedule")]
            public static extern int evSecurityCheckCanEditLMSchedule(IntPtr obj, uint userId, uint commcellId, uint monitoringPolicyId, uint taskId);

            [DllImport(libPath, EntryPoint = "evSecurityCheckCanDeleteLMSchedule")]
            public static extern int evSecurityCheckCanDeleteLMSchedule(IntPtr obj, uint userId, uint commcellId, uint monitoringPolicyId, uint taskId);

            [DllImport(libPath, EntryPoint = "evSecurityCheckCanPerformUpload")]
            public static extern int evSecurityCheckCanPerformUpload(IntPtr obj, uint userId, uint commCellId, uint clientId, uint appTypeId, uint instanceId, uint backupSetId, uint subClientId);

            [DllImport(libPath, EntryPoint = "evSecurityCheckCanPerformLicenseUpload")]
            public static extern int evSecurityCheckCanPerformLicenseUpload(IntPtr obj, uint userId, uint commcellId);

            [DllImport(libPath, EntryPoint = "evSecurityCheckCanPerformDownload")]
            public static extern int evSecurityCheckCanPerformDownload(IntPtr obj, uint userId, uint commCellId, uint clientId, uint appTypeId, uint instanceId, uint backupSetId, uint subClientId);

            [DllImport(libPath, EntryPoint = "evSecurityCheckCanPerformLiveBrowse")]
            public static extern int evSecurityCheckCanPerformLiveBrowse(IntPtr obj, uint userId, uint commCellId, uint clientId, uint appTypeId, uint instanceId, uint backupSetId, uint subClientId);

            [DllImport(libPath, EntryPoint = "evSecurityCheckCanPerformFullRecovery")]
            public static extern int evSecurityCheckCanPerformFullRecovery(IntPtr obj, uint userId, uint commCellId, uint clientId, uint appTypeId, uint instanceId, uint backupSetId, uint subClientId);

            [DllImport(libPath, EntryPoint = "evSecurityCheckCanPerformShare")]
            public static extern int evSecurityCheckCanPerformShare(IntPtr obj, uint userId, uint commCellId, uint clientId, uint appTypeId, uint instanceId, uint backupSetId, uint subClientId);

            [DllImport(libPath, EntryPoint = "evSecurityCheckCanManageDownloadCenter")]
            public static extern int evSecurityCheckCanManageDownloadCenter(IntPtr obj, uint userId, uint commCellId, uint clientId, uint appTypeId, uint instanceId, uint backupSetId, uint subClientId);

            [DllImport(libPath, EntryPoint = "evSecurityCheckCanViewShare")]
            public static extern int evSecurityCheckCanViewShare(IntPtr obj, uint userId, uint commCellId, uint shareId, int includeExcludedShares);

            [DllImport(libPath, EntryPoint = "evSecurityCheckCanEditShare")]
            public static extern int evSecurityCheckCanEditShare(IntPtr obj, uint userId, uint commCellId, uint shareId, int includeExcludedShares);

            /// <summary>
            /// stagingLocationSize tells the native side how many characters it may write into
            /// stagingLocation. The caller passes the StringBuilder capacity, so the two values
            /// must be kept in step. clientId and policyId are read and written through ref.
            /// </summary>
            [DllImport(libPath, EntryPoint = "evSecurityCheckCanPerformOnDemandLMUpload")]
            public static extern int evSecurityCheckCanPerformOnDemandLMUpload(IntPtr obj, uint userId, uint commcellId, uint LMtemplateId, ref int clientId, ref int policyId, StringBuilder stagingLocation, uint stagingLocationSize);

            [DllImport(libPath, EntryPoint = "evSecurityCheckCanPerformWorkFlowFileUpload")]
            public static extern int evSecurityCheckCanPerformWorkFlowFileUpload(IntPtr obj, uint userId, uint workFlowId, uint clientId, uint jobId, ref int isValidClient, ref int validJob);

            [DllImport(libPath, EntryPoint = "evSecurityMgrCanManageApplication")]
            public static extern int evSecurityMgrCanManageApplication(IntPtr obj, uint userId, uint commCellId, uint clientId, uint appTypeId, uint instanceId, uint backupSetId, uint subClientId);

            [DllImport(libPath, EntryPoint = "evSecurityMgrCanAdministerUser")]
            public static extern int evSecurityMgrCanAdministerUser(IntPtr obj, uint userId, uint commCellId);

            [DllImport(libPath, EntryPoint = "evSecurityCheckCanManageVaultTrackerLibrary")]
            public static extern int evSecurityCheckCanManageVaultTrackerLibrary(IntPtr obj, uint userId, uint commCellId, uint id);

            [DllImport(libPath, EntryPoint = "evSecurityMgrGetBrowseErrorCodeAndGuiMessageId")]
            public static extern int evSecurityMgrGetBrowseErrorCodeAndGuiMessageId(IntPtr obj, out int errorCode, out uint guiMsgId);

            [DllImport(libPath, EntryPoint = "evSecurityMgrGetResponseString")]
            public static extern string evSecurityMgrGetResponseString(IntPtr obj);
            #endregion End Of Extern Reference
        }

        /// <summary>
        /// C# call wrapper for Windows only.
        /// </summary>
        internal static class EvSecurityCheckCppSharp_Win
        {
            /// <summary>
            /// Declares the same entry points as the non-Windows class; only the library path
            /// differs. A new export must be added to both classes with identical parameter types
            /// and order. The verbatim string keeps the backslashes literal.
            /// </summary>
            private const string libPath = @"..\Base\CVEvSecurityMgrExtern.dll";

            #region Extern Reference
            //this is the method that makes the unmanaged API calls.
            //the method name is marked with DLL import so that the runtime knows
            //that this method is not implemented in the managed code.
            [DllImport(libPath, EntryPoint = "createEvSecurityCheckObj")]
            public static extern IntPtr createEvSecurityCheckObj(Int64 localeId);

            [DllImport(libPath, EntryPoint = "deleteEvSecurityCheckObj")]
            public static extern void deleteEvSecurityCheckObj(IntPtr obj);

            [DllImport(libPath, EntryPoint = "evSecurityCheckCanBrowse")]
            public static extern int evSecurityCheckCanBrowse(IntPtr obj, uint userId, uint commCellId, uint srcClientId, uint appTypeId, uint instanceId, uint backupSetId, uint subClientId, int isEndUser, string passkey);

            [DllImport(libPath, EntryPoint = "evSecurityCheckCanScheduleRestore")]
            public static extern int evSecurityCheckCanScheduleRestore(IntPtr obj, uint userId, uint commCellId, uint srcClientId, uint appTypeId, uint instanceId, uint backupSetId, uint dstClientId, int outOfPlace, int endUser, int impersonationProvided, string machineUId);

            [DllImport(libPath, EntryPoint = "evSecurityCheckCanScheduleBackup")]
            public static extern int evSecurityCheckCanScheduleBackup(IntPtr obj, uint userId, uint commCellId, uint clientId, uint appTypeId, uint instanceId, uint backupSetId, uint subClientId);

            [DllImport(libPath, EntryPoint = "evSecurityCheckCanBackup")]
            public static extern int evSecurityCheckCanBackup(IntPtr obj, uint userId, uint commCellId, uint clientId, uint appTypeId, uint instanceId, uint backupSetId, uint subClientId);

            [DllImport(libPath, EntryPoint = "evSecurityCheckCanRestore")]
            public static extern int evSecurityCheckCanRestore(IntPtr obj, uint userId, uint commCellId, uint srcClientId, uint appTypeId, uint instanceId, uint backupSetId, uint dstClientId, uint subClientId, int outOfPlace, int endUser, int impersonationProvided, string machineUId);

            [DllImport(libPath, EntryPoint = "evSecurityCheckCanOverwriteData")]
            public static extern int evSecurityCheckCanOverwriteData(IntPtr obj, uint userId, uint commCellId, uint srcClientId, uint appTypeId);

            [DllImport(libPath, EntryPoint = "evSecurityMgrValidateClientDataSecurity")]
            public static extern int evSecurityMgrValidateClientDataSecurity(IntPtr obj, uint userId, uint entityId, int entityType);

            [DllImport(libPath, EntryPoint = "evSecurityCheckCanManageCommServe")]
            public static extern int evSecurityCheckCanManageCommServe(IntPtr obj, uint userId, uint commCellId);

            [DllImport(libPath, EntryPoint = "evSecurityCheckCanManageLicense")]
            public static extern int evSecurityCheckCanManageLicense(IntPtr obj, uint userId, uint commCellId);

            [DllImport(libPath, EntryPoint = "evSecurityMgrCanManageReports")]
            public static extern int evSecurityMgrCanManageReports(IntPtr obj, uint userId, uint commCellId);

            [DllImport(libPath, EntryPoint = "evSecurityMgrCanExecuteWorkFlow")]
            public static extern int evSecurityMgrCanExecuteWorkFlow(IntPtr obj, uint userId, uint commCellId, uint workflowId);

            [DllImport(libPath, EntryPoint = "evSecurityMgrCanManageWorkFlow")]
            public static extern int evSecurityMgrCanManageWorkFlow(IntPtr obj, uint userId, uint commCellId, uint workflowId);

            [DllImport(libPath, EntryPoint = "evSecurityCheckCanManageArchive")]
            public static extern int evSecurityCheckCanManageArchive(IntPtr obj, uint userId, uint commCellId, uint archiveGroupId);

            [DllImport(libPath, EntryPoint = "evSecurityCheckCanManageVaultTrackerPolicy")]
            public static extern int evSecurityCheckCanManageVaultTrackerPolicy(IntPtr obj, uint userId, uint commCellId, uint id);

            [DllImport(libPath, EntryPoint = "evSecurityCheckCanManageVaultTrackerContainer")]
            public static extern int evSecurityCheckCanManageVaultTrackerContainer(IntPtr obj, uint userId, uint commCellId, uint id);

            [DllImport(libPath, EntryPoint = "evSecurityCheckCanManageVaultTrackerShelf")]
            public static extern int evSecurityCheckCanManageVaultTrackerShelf(IntPtr obj, uint userId, uint commCellId, uint id);

            [DllImport(libPath, EntryPoint = "evSecurityCheckCanManageInstallation")]
            public static extern int evSecurityCheckCanManageInstallation(IntPtr obj, uint userId, uint commCellId, uint clientId);

            [DllImport(libPath, EntryPoint = "evSecurityCheckCanManageVaultTracker")]
            public static extern int evSecurityCheckCanManageVaultTracker(IntPtr obj, uint userId, uint commCellId, uint clientId, uint appTypeId, uint instanceId, uint backupSetId, uint subClientId);

            [DllImport(libPath, EntryPoint = "evSecurityCheckCanManageOperation")]
            public static extern int evSecurityCheckCanManageOperation(IntPtr obj, uint userId, uint commCellId, uint clientId, uint appTypeId, uint instanceId, uint backupSetId, uint subClientId);

            [DllImport(libPath, EntryPoint = "evSecurityCheckCanAdministerAdminSchedule")]
            public static extern int evSecurityCheckCanAdministerAdminSchedule(IntPtr obj, uint userId, uint commCellId);

            [DllImport(libPath, EntryPoint = "evSecurityMgrCanAdminLibrary")]
            public static extern int evSecurityMgrCanAdminLibrary(IntPtr obj, uint userId, uint commCellId, uint libraryId);

            [DllImport(libPath, EntryPoint = "evSecurityMgrUserHasCapability")]
            public static extern int evSecurityMgrUserHasCapability(IntPtr obj, uint userId, uint capabilityId);

            [DllImport(libPath, EntryPoint = "evSecurityCheckCanRunVMeForUerName")]
            public static extern int evSecurityCheckCanRunVMeForUerName(IntPtr obj, string userName, uint commcellId, uint clientId, uint appTypeId, uint instanceId, uint backupSetId);

            [DllImport(libPath, EntryPoint = "evSecurityCheckCanPerformLMOperation")]
            public static extern int evSecurityCheckCanPerformLMOperation(IntPtr obj, uint userId, uint commcellId, uint monitoringPolicyId, uint opType);

            [DllImport(libPath, EntryPoint = "evSecurityCheckCanEditLMSchedule")]
            public static extern int evSecurityCheckCanEditLMSchedule(IntPtr obj, uint userId, uint commcellId, uint monitoringPolicyId, uint taskId);

            [DllImport(libPath, EntryPoint = "evSecurityCheckCanDeleteLMSchedule")]
            public static extern int evSecurityCheckCanDeleteLMSchedule(IntPtr obj, uint userId, uint commcellId, uint monitoringPolicyId, uint taskId);

            [DllImport(libPath, EntryPoint = "evSecurityCheckCanPerformUpload")]
            public static extern int evSecurityCheckCanPerformUpload(IntPtr obj, uint userId, uint commCellId, uint clientId, uint appTypeId, uint instanceId, uint backupSetId, uint subClientId);

            [DllImport(libPath, EntryPoint = "evSecurityCheckCanPerformLicenseUpload")]
            public static extern int evSecurityCheckCanPerformLicenseUpload(IntPtr obj, uint userId, uint commcellId);

            [DllImport(libPath, EntryPoint = "evSecurityCheckCanPerformDownload")]
            public static extern int evSecurityCheckCanPerformDownload(IntPtr obj, uint userId, uint commCellId, uint clientId, uint appTypeId, uint instanceId, uint backupSetId, uint subClientId);

            [DllImport(libPath, EntryPoint = "evSecurityCheckCanPerformLiveBrowse")]
            public static extern int evSecurityCheckCanPerformLiveBrowse(IntPtr obj, uint userId, uint commCellId, uint clientId, uint appTypeId, uint instanceId, uint backupSetId, uint subClientId);

            [DllImport(libPath, EntryPoint = "evSecurityCheckCanPerformFullRecovery")]
            public static extern int evSecurityCheckCanPerformFullRecovery(IntPtr obj, uint userId, uint commCellId, uint clientId, uint appTypeId, uint instanceId, uint backupSetId, uint subClientId);

            [DllImport(libPath, EntryPoint = "evSecurityCheckCanPerformShare")]
            public static extern int evSecurityCheckCanPerformShare(IntPtr obj, uint userId, uint commCellId, uint clientId, uint appTypeId, uint instanceId, uint backupSetId, uint subClientId);

            [DllImport(libPath, EntryPoint = "evSecurityCheckCanManageDownloadCenter")]
            public static extern int evSecurityCheckCanManageDownloadCenter(IntPtr obj, uint userId, uint commCellId, uint clientId, uint appTypeId, uint instanceId, uint backupSetId, uint subClientId);

            [DllImport(libPath, EntryPoint = "evSecurityCheckCanViewShare")]
            public static extern int evSecurityCheckCanViewShare(IntPtr obj, uint userId, uint commCellId, uint shareId, int includeExcludedShares);

            [DllImport(libPath, EntryPoint = "evSecurityCheckCanEditShare")]
            public static extern int evSecurityCheckCanEditShare(IntPtr obj, uint userId, uint commCellId, uint shareId, int includeExcludedShares);

            [DllImport(libPath, EntryPoint = "evSecurityCheckCanPerformOnDemandLMUpload")]
            public static extern int evSecurityCheckCanPerformOnDemandLMUpload(IntPtr obj, uint userId, uint commcellId, uint LMtemplateId, ref int clientId, ref int policyId, StringBuilder stagingLocation, uint stagingLocationSize);

            [DllImport(libPath, EntryPoint = "evSecurityCheckCanPerformWorkFlowFileUpload")]
            public static extern int evSecurityCheckCanPerformWorkFlowFileUpload(IntPtr obj, uint userId, uint workFlowId, uint clientId, uint jobId, ref int isValidClient, ref int validJob);

            [DllImport(libPath, EntryPoint = "evSecurityMgrCanManageApplication")]
            public static extern int evSecurityMgrCanManageApplication(IntPtr obj, uint userId, uint commCellId, uint clientId, uint appTypeId, uint instanceId, uint backupSetId, uint subClientId);

            [DllImport(libPath, EntryPoint = "evSecurityMgrCanAdministerUser")]
            public static extern int evSecurityMgrCanAdministerUser(IntPtr obj, uint userId, uint commCellId);

            [DllImport(libPath, EntryPoint = "evSecurityCheckCanManageVaultTrackerLibrary")]
            public static extern int evSecurityCheckCanManageVaultTrackerLibrary(IntPtr obj, uint userId, uint commCellId, uint id);

            [DllImport(libPath, EntryPoint = "evSecurityMgrGetBrowseErrorCodeAndGuiMessageId")]
            public static extern int evSecurityMgrGetBrowseErrorCodeAndGuiMessageId(IntPtr obj, out int errorCode, out uint guiMsgId);

            [DllImport(libPath, EntryPoint = "evSecurityMgrGetResponseString")]
            public static extern string evSecurityMgrGetResponseString(IntPtr obj);
            #endregion End Of Extern Reference
        }
        #endregion End Of Private Classes

        /// <summary>
        /// Mirrors the int results of evSecurityCheckCanOverwriteData: -1 for NOT_SUPPORTED, 0 for
        /// false and 1 for true. The numbers are the contract with the native side and must not be
        /// renumbered, because the result is cast, not mapped.
        /// </summary>
        public enum RstOverwriteFlags : int
        {
            NOT_SUPPORTED = -1,
            RST_FALSE = 0,
            RST_TRUE = 1,
        }
    }

}
