using System;
using System.IO;
using Microsoft.Win32;
using System.Runtime.CompilerServices;

namespace Jalnovex.Library
{
    /// <summary>
    /// Looks up the product's install folder through its COM registration.
    /// </summary>
    public static class CxProduct
    {
        /// <summary>
        /// Returns the folder that CIMPortal is installed in.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string CimPortalInstallationPath()
        {
            try
            {
                // Note: this works for a 32-bit app running on a 64-bit OS
                RegistryKey kClassesRoot = Registry.ClassesRoot;

                // The service's ProgID key gives the CLSID, whose LocalServer32 default value
                // holds the quoted path to the executable.
                RegistryKey kServiceInfo = kClassesRoot.OpenSubKey("CxCIMPortalSvc.CxCPService\\CLSID");
                string serviceClsid = (string)kServiceInfo.GetValue("");
                kServiceInfo.Close();

                kServiceInfo = kClassesRoot.OpenSubKey(string.Format(@"CLSID\{0}\LocalServer32", serviceClsid));
                string pathWithExecutableString = (string)kServiceInfo.GetValue("");
                kServiceInfo.Close();
                // The quotes are removed so Path.GetDirectoryName can parse the path.
                pathWithExecutableString = pathWithExecutableString.Replace(@"""", @"");

                // PathWithExecutableString contains the path and exe filename.  We need to
                // strip the exe filename.
                return Path.GetDirectoryName(pathWithExecutableString);
            }
            catch (Exception)
            {
                // Any failure, including a missing key that yields a null reference, is reported
                // as this single exception and the original cause is discarded.
                throw new Exception("Unable to locate CIMPortal installation");
            }
        }
    }
}
