/*
 * Turns a native security-manager object into managed permission checks. The constructor asks the
 * native library for an object bound to a locale id and keeps its pointer. Each query method
 * passes that pointer and the caller's ids to the matching native export, then turns the integer
 * reply into a bool. Dispose, or the finalizer, hands the pointer back for deletion. Every call
 * picks the Windows or the _Nix import class at run time through Util.IsWindows, so one managed
 * assembly serves both platforms if the native library sits at that class's relative path.
 */
using System;
using System.Runtime.InteropServices;

namespace EvSecurityMgrCppSharp
{
    public class EvSecurityMgrCppSharp : IDisposable
    {
        /// <summary>
        /// Import declarations used whenever Util.IsWindows returns false. DllImport loads a
        /// library only on the first call into it, so the .so file is never touched on Windows and
        /// the DLL never elsewhere. Its entry points and signatures must stay identical to the
        /// Windows class, because every wrapper method calls both with the same arguments.
        /// </summary>
        internal static class EvSecurityMgrCppSharp_Nix
        {
            /// <summary>
            /// The path is resolved when the first extern call is made, which is the constructor's
            /// create call. A missing file therefore surfaces there as DllNotFoundException, not
            /// when the type loads.
            /// </summary>
            private const String libPath = "../Base64/libCVEvSecurityMgrExtern.so";

            [DllImport(libPath, EntryPoint = "createEvSecurityMgrObj")]
            public static extern IntPtr createEvSecurityMgrObj(long localeId);
            [DllImport(libPath, EntryPoint = "deleteEvSecurityMgrObj")]
            public static extern void deleteEvSecurityMgrObj(IntPtr obj);
            [DllImport(libPath, EntryPoint = "evSecurityMgrGetLocaleID")]
            public static extern UInt32 evSecurityMgrGetLocaleID(IntPtr obj);
            [DllImport(libPath, EntryPoint = "evSecurityMgrCanManageReports")]
            public static extern int evSecurityMgrCanManageReports(IntPtr obj, UInt32 userId, UInt32 commCellId);
            [DllImport(libPath, EntryPoint = "evSecurityMgrCanExecuteWorkflow")]
            public static extern int evSecurityMgrCanExecuteWorkflow(IntPtr obj, UInt32 userId, UInt32 commCellId, UInt32 workflowId);
            [DllImport(libPath, EntryPoint = "evSecurityMgrCanManageWorkflow")]
            public static extern int evSecurityMgrCanManageWorkflow(IntPtr obj, UInt32 userId, UInt32 commCellId, UInt32 workflowId);
            [DllImport(libPath, EntryPoint = "evSecurityMgrCanAdminLibrary")]
            public static extern int evSecurityMgrCanAdminLibrary(IntPtr obj, UInt32 userId, UInt32 commCellId, UInt32 libraryId);
            [DllImport(libPath, EntryPoint = "evSecurityMgrUserHasCapability")]
            public static extern int evSecurityMgrUserHasCapability(IntPtr obj, UInt32 userId, UInt32 capabilityId);
            [DllImport(libPath, EntryPoint = "evSecurityMgrCanManageApplication")]
            public static extern int evSecurityMgrCanManageApplication(IntPtr obj, UInt32 userId, UInt32 commCellId, UInt32 clientId, UInt32 appTypeId, UInt32 instanceId, UInt32 backupSetId, UInt32 subClientId);
            [DllImport(libPath, EntryPoint = "evSecurityMgrCanAdministerUser")]
            public static extern int evSecurityMgrCanAdministerUser(IntPtr obj, UInt32 userId, UInt32 commCellId);
        }

        /// <summary>
        /// Windows counterpart of the _Nix class; only the library path differs. An export added to
        /// one must be added to the other with the same signature.
        /// </summary>
        internal static class EvSecurityMgrCppSharp_Win
        {
            private const String libPath = "..\\Base\\CVEvSecurityMgrExtern.dll";

            [DllImport(libPath, EntryPoint = "createEvSecurityMgrObj")]
            public static extern IntPtr createEvSecurityMgrObj(long localeId);
            [DllImport(libPath, EntryPoint = "deleteEvSecurityMgrObj")]
            public static extern void deleteEvSecurityMgrObj(IntPtr obj);
            [DllImport(libPath, EntryPoint = "evSecurityMgrGetLocaleID")]
            public static extern UInt32 evSecurityMgrGetLocaleID(IntPtr obj);
            [DllImport(libPath, EntryPoint = "evSecurityMgrCanManageReports")]
            public static extern int evSecurityMgrCanManageReports(IntPtr obj, UInt32 userId, UInt32 commCellId);
            [DllImport(libPath, EntryPoint = "evSecurityMgrCanExecuteWorkflow")]
            public static extern int evSecurityMgrCanExecuteWorkflow(IntPtr obj, UInt32 userId, UInt32 commCellId, UInt32 workflowId);
            [DllImport(libPath, EntryPoint = "evSecurityMgrCanManageWorkflow")]
            public static extern int evSecurityMgrCanManageWorkflow(IntPtr obj, UInt32 userId, UInt32 commCellId, UInt32 workflowId);
            [DllImport(libPath, EntryPoint = "evSecurityMgrCanAdminLibrary")]
            public static extern int evSecurityMgrCanAdminLibrary(IntPtr obj, UInt32 userId, UInt32 commCellId, UInt32 libraryId);
            [DllImport(libPath, EntryPoint = "evSecurityMgrUserHasCapability")]
            public static extern int evSecurityMgrUserHasCapability(IntPtr obj, UInt32 userId, UInt32 capabilityId);
            [DllImport(libPath, EntryPoint = "evSecurityMgrCanManageApplication")]
            public static extern int evSecurityMgrCanManageApplication(IntPtr obj, UInt32 userId, UInt32 commCellId, UInt32 clientId, UInt32 appTypeId, UInt32 instanceId, UInt32 backupSetId, UInt32 subClientId);
            [DllImport(libPath, EntryPoint = "evSecurityMgrCanAdministerUser")]
            public static extern int evSecurityMgrCanAdministerUser(IntPtr obj, UInt32 userId, UInt32 commCellId);
        }

        /// <summary>
        /// Pointer returned by the create export and owned by this instance. It is the first
        /// argument of every native call and is released in Dispose.
        /// </summary>
        private IntPtr m_EvSecurityMgrObj;
        /// <summary>
        /// Set once the native object has been deleted. A second Dispose, for example the finalizer
        /// running after an explicit Dispose, then does not delete it again.
        /// </summary>
        private bool isDisposed = false;

        /// <summary>
        /// The localeId goes to the native create call unchanged, and getLocaleID later reads back
        /// whatever value the native object holds.
        /// </summary>
        public EvSecurityMgrCppSharp(long localeId)
        {
            if (Util.IsWindows())
                m_EvSecurityMgrObj = EvSecurityMgrCppSharp_Win.createEvSecurityMgrObj(localeId);
            else
                m_EvSecurityMgrObj = EvSecurityMgrCppSharp_Nix.createEvSecurityMgrObj(localeId);
        }
        /// <summary>
        /// Calls Dispose when the wrapper is collected. If Dispose already ran, the isDisposed flag
        /// makes this call a no-op.
        /// </summary>
        ~EvSecurityMgrCppSharp()
        {
            Dispose();
        }
        
        public UInt32 getLocaleID()
        {
            UInt32 retValue = 0;

            if (Util.IsWindows())
                retValue = EvSecurityMgrCppSharp_Win.evSecurityMgrGetLocaleID(m_EvSecurityMgrObj);
            else
                retValue = EvSecurityMgrCppSharp_Nix.evSecurityMgrGetLocaleID(m_EvSecurityMgrObj);
            
            // KeepAlive holds this wrapper reachable until the native call has returned. Without
            // it, the GC may treat the object as dead once the pointer field has been read, and
            // the finalizer could delete the native object while the call is still using it. Each
            // query method below ends with the same step for the same reason.
            GC.KeepAlive(this);
            return retValue;
        }
        public bool canManageReports(UInt32 userId, UInt32 commCellId)
        {
            bool retValue = false;

            // Any positive native result becomes true, and zero or a negative value becomes false:
            // 1 gives true, while 0 or -1 gives false. The other bool queries convert the same
            // way.
            if (Util.IsWindows())
                retValue = EvSecurityMgrCppSharp_Win.evSecurityMgrCanManageReports(m_EvSecurityMgrObj, userId, commCellId) > 0 ? true : false;
            else
                retValue = EvSecurityMgrCppSharp_Nix.evSecurityMgrCanManageReports(m_EvSecurityMgrObj, userId, commCellId) > 0 ? true : false;
            
            GC.KeepAlive(this);
            return retValue;
        }
        public bool canExecuteWorkFlow(UInt32 userId, UInt32 commCellId, UInt32 workflowId)
        {
            bool retValue = false;

            if (Util.IsWindows())
                retValue = EvSecurityMgrCppSharp_Win.evSecurityMgrCanExecuteWorkflow(m_EvSecurityMgrObj, userId, commCellId, workflowId) > 0 ? true : false;
            else
                retValue = EvSecurityMgrCppSharp_Nix.evSecurityMgrCanExecuteWorkflow(m_EvSecurityMgrObj, userId, commCellId, workflowId) > 0 ? true : false;
            
            GC.KeepAlive(this);
            return retValue;
        }
        public bool canManageWorkflow(UInt32 userId, UInt32 commCellId, UInt32 workflowId)
        {
            bool retValue = false;

            if (Util.IsWindows())
                retValue = EvSecurityMgrCppSharp_Win.evSecurityMgrCanManageWorkflow(m_EvSecurityMgrObj, userId, commCellId, workflowId) > 0 ? true : false;
            else
                retValue = EvSecurityMgrCppSharp_Nix.evSecurityMgrCanManageWorkflow(m_EvSecurityMgrObj, userId, commCellId, workflowId) > 0 ? true : false;
            
            GC.KeepAlive(this);
            return retValue;
        }
        public bool canAdminLibrary(UInt32 userId, UInt32 commCellId, UInt32 libraryId)
        {
            bool retValue = false;

            if (Util.IsWindows())
                retValue = EvSecurityMgrCppSharp_Win.evSecurityMgrCanAdminLibrary(m_EvSecurityMgrObj, userId, commCellId, libraryId) > 0 ? true : false;
            else
                retValue = EvSecurityMgrCppSharp_Nix.evSecurityMgrCanAdminLibrary(m_EvSecurityMgrObj, userId, commCellId, libraryId) > 0 ? true : false;
            
            GC.KeepAlive(this);
            return retValue;
        }
        /// <summary>
        /// Unlike the other checks this one takes no commCellId; the native call receives only the
        /// user and capability ids.
        /// </summary>
        public bool userHasCapability(UInt32 userId, UInt32 capabilityId)
        {
            bool retValue = false;

            if (Util.IsWindows())
                retValue = EvSecurityMgrCppSharp_Win.evSecurityMgrUserHasCapability(m_EvSecurityMgrObj, userId, capabilityId) > 0 ? true : false;
            else
                retValue = EvSecurityMgrCppSharp_Nix.evSecurityMgrUserHasCapability(m_EvSecurityMgrObj, userId, capabilityId) > 0 ? true : false;
            
            GC.KeepAlive(this);
            return retValue;
        }
        /// <summary>
        /// The seven ids are passed by position in the native export's order. Swapping two of these
        /// same-typed UInt32 arguments still compiles but asks about a different object.
        /// </summary>
        public bool canManageApplication(UInt32 userId, UInt32 commCellId, UInt32 clientId, UInt32 appTypeId, UInt32 instanceId, UInt32 backupSetId, UInt32 subClientId)
        {
            bool retValue = false;

            if (Util.IsWindows())
                retValue = EvSecurityMgrCppSharp_Win.evSecurityMgrCanManageApplication(m_EvSecurityMgrObj, userId, commCellId, clientId, appTypeId, instanceId, backupSetId, subClientId) > 0 ? true : false;
            else
                retValue = EvSecurityMgrCppSharp_Nix.evSecurityMgrCanManageApplication(m_EvSecurityMgrObj, userId, commCellId, clientId, appTypeId, instanceId, backupSetId, subClientId) > 0 ? true : false;
            
            GC.KeepAlive(this);
            return retValue;
        }
        public bool canAdministerUser(UInt32 userId, UInt32 commCellId)
        {
            bool retValue = false;

            if (Util.IsWindows())
                retValue = EvSecurityMgrCppSharp_Win.evSecurityMgrCanAdministerUser(m_EvSecurityMgrObj, userId, commCellId) > 0 ? true : false;
            else
                retValue = EvSecurityMgrCppSharp_Nix.evSecurityMgrCanAdministerUser(m_EvSecurityMgrObj, userId, commCellId) > 0 ? true : false;
           
            GC.KeepAlive(this);
            return retValue;
        }

        /// <summary>
        /// Deletes the native object through the current platform's export and marks the wrapper
        /// disposed, so repeated calls do nothing.
        /// </summary>
        public void Dispose()
        {
            if (!isDisposed)
            {
                if (Util.IsWindows())
                    EvSecurityMgrCppSharp_Win.deleteEvSecurityMgrObj(m_EvSecurityMgrObj);
                else
                    EvSecurityMgrCppSharp_Nix.deleteEvSecurityMgrObj(m_EvSecurityMgrObj);
                
                isDisposed = true;
            }
        }
    }
}
