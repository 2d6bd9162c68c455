/*
 * Wraps a second native security object with the same create, query and delete life cycle and the
 * same per-call Windows or _Nix dispatch as EvSecurityMgrCppSharp. It also exposes the native
 * object's error code and response string. Util supplies the platform test used by both wrappers
 * and helpers that move UTF-8 text across the native boundary.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace EvSecurityMgrCppSharp
{
    public class EvSecurityNewCppSharp : IDisposable
    {
        internal static class EvSecurityNewCppSharp_Nix
        {
            private const String libPath = "../Base64/libCVEvSecurityMgrExtern.so";
            
            [DllImport(libPath, EntryPoint = "createEvSecurityNewObj")]
            public static extern IntPtr createEvSecurityNewObj(Int32 localeId);
            [DllImport(libPath, EntryPoint = "deleteEvSecurityNewObj")]
            public static extern void deleteEvSecurityNewObj(IntPtr obj);
            [DllImport(libPath, EntryPoint = "evSecurityNewGetErrorCode")]
            public static extern Int32 evSecurityNewGetErrorCode(IntPtr obj);
            [DllImport(libPath, EntryPoint = "evSecurityNewGetResponseString")]
            public static extern void evSecurityNewGetResponseString(IntPtr obj, StringBuilder errorString, UInt32 errorStringSize);
            [DllImport(libPath, EntryPoint = "evSecurityNewHasPermissionWithoutAssociation")]
            public static extern Int32 evSecurityNewHasPermissionWithoutAssociation(IntPtr obj, ref Int32 hasRight, Int32 userId, Int32 permissionId);
        }

        internal static class EvSecurityNewCppSharp_Win
        {
            private const String libPath = "..\\Base\\CVEvSecurityMgrExtern.dll";

            [DllImport(libPath, EntryPoint = "createEvSecurityNewObj")]
            public static extern IntPtr createEvSecurityNewObj(Int32 localeId);
            [DllImport(libPath, EntryPoint = "deleteEvSecurityNewObj")]
            public static extern void deleteEvSecurityNewObj(IntPtr obj);
            [DllImport(libPath, EntryPoint = "evSecurityNewGetErrorCode")]
            public static extern Int32 evSecurityNewGetErrorCode(IntPtr obj);
            [DllImport(libPath, EntryPoint = "evSecurityNewGetResponseString")]
            public static extern void evSecurityNewGetResponseString(IntPtr obj, StringBuilder errorString, UInt32 errorStringSize);
            [DllImport(libPath, EntryPoint = "evSecurityNewHasPermissionWithoutAssociation")]
            public static extern Int32 evSecurityNewHasPermissionWithoutAssociation(IntPtr obj, ref Int32 hasRight, Int32 userId, Int32 permissionId);
        }

        private IntPtr m_EvSecurityNewObj;
        private bool isDisposed = false;

        public EvSecurityNewCppSharp(Int32 localeId)
        {
            if (Util.IsWindows())
                m_EvSecurityNewObj = EvSecurityNewCppSharp_Win.createEvSecurityNewObj(localeId);
            else
                m_EvSecurityNewObj = EvSecurityNewCppSharp_Nix.createEvSecurityNewObj(localeId);
        }
        ~EvSecurityNewCppSharp()
        {
            Dispose();
        }
        
        public Int32 getErrorCode()
        {
            Int32 retValue = 0;

            if (Util.IsWindows())
                retValue = EvSecurityNewCppSharp_Win.evSecurityNewGetErrorCode(m_EvSecurityNewObj);
            else
                retValue = EvSecurityNewCppSharp_Nix.evSecurityNewGetErrorCode(m_EvSecurityNewObj);

            // As in EvSecurityMgrCppSharp, the wrapper must stay reachable until the native call
            // returns, so its finalizer cannot delete the object mid-call.
            GC.KeepAlive(this);
            return retValue;
        }
        public string getResponseString()
        {
            // The capacity and the 1024 passed as the size must stay equal. The size tells the
            // native side how large a buffer the marshaler allocated from the StringBuilder's
            // capacity.
            StringBuilder retString = new StringBuilder(1024);

            if (Util.IsWindows())
                EvSecurityNewCppSharp_Win.evSecurityNewGetResponseString(m_EvSecurityNewObj, retString, 1024);
            else
                EvSecurityNewCppSharp_Nix.evSecurityNewGetResponseString(m_EvSecurityNewObj, retString, 1024);

            GC.KeepAlive(this);
            return retString.ToString();
        }
        public bool hasPermissionWithoutAssociation(Int32 userId, Int32 permissionId)
        {
            // Starts at 0, so the answer is false unless the native call writes a positive value
            // through the ref argument. Writing 1 gives true, and leaving it untouched gives
            // false.
            Int32 hasRight = 0;

            if (Util.IsWindows())
                EvSecurityNewCppSharp_Win.evSecurityNewHasPermissionWithoutAssociation(m_EvSecurityNewObj, ref hasRight, userId, permissionId);
            else
                EvSecurityNewCppSharp_Nix.evSecurityNewHasPermissionWithoutAssociation(m_EvSecurityNewObj, ref hasRight, userId, permissionId);
            
            GC.KeepAlive(this);
            return hasRight > 0 ? true : false;
        }
        public void Dispose()
        {
            if (!isDisposed)
            {
                if (Util.IsWindows())
                    EvSecurityNewCppSharp_Win.deleteEvSecurityNewObj(m_EvSecurityNewObj);
                else
                    EvSecurityNewCppSharp_Nix.deleteEvSecurityNewObj(m_EvSecurityNewObj);

                isDisposed = true;
            }
        }
    }

    class Util
    {
        /// <summary>
        /// Evaluated again on every native call in both wrappers rather than cached.
        /// </summary>
        internal static bool IsWindows()
        {
            return System.Runtime.InteropServices.RuntimeInformation.IsOSPlatform(OSPlatform.Windows);
        }

        /// <summary>
        /// Copies exactly size bytes from native memory and decodes them as UTF-8, so size counts
        /// bytes, not characters, and must not exceed what sPtr points to. A null byte inside that
        /// range becomes a '\0' character: size 4 over "abc" plus its terminator yields four
        /// characters. A size of 0 yields an empty string.
        /// </summary>
        internal static string UTF8PtrToManagedStr(IntPtr sPtr, UInt32 size)
        {
            byte[] utf8 = new byte[size];
            System.Runtime.InteropServices.Marshal.Copy(sPtr, utf8, 0, (int)size);
            return System.Text.Encoding.UTF8.GetString(utf8);
        }

        internal static byte[] ManagedStrToUTF8ByteArray(string str)
        {
            int size = System.Text.Encoding.UTF8.GetByteCount(str);
            // The extra byte stays 0 after GetBytes, which gives native code a null-terminated
            // string. For example, "é" counts 2 bytes, so the array is 3 long and its last byte is
            // zero. A null str throws ArgumentNullException from GetByteCount.
            byte[] utf8 = new byte[size + 1];
            System.Text.Encoding.UTF8.GetBytes(str, 0, str.Length, utf8, 0);
            return utf8;
        }
    }
}
