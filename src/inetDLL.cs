/*
 * Static P/Invoke bindings to wininet.dll, which Form1.GetUrlFile chains as open session, open
 * URL, repeated read, then close. Each returned IntPtr handle belongs to the caller and must be
 * released with InternetCloseHandle, and IntPtr.Zero signals failure.
 */
using System.Text;

namespace MailCript
{
    public class inetDLL
    {
        /// <summary>
        /// This variant fills a StringBuilder with the connection name; Form1 declares its own ANSI
        /// version instead.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("wininet.dll", EntryPoint = "InternetGetConnectedStateEx")]
        public static extern int InternetGetConnectedStateEx(ref int lpdwFlags, System.Text.StringBuilder lpszConnectionName, int dwNameLen, int dwReserved);

        [System.Runtime.InteropServices.DllImport("wininet.dll", EntryPoint = "InternetOpenA")]
        public static extern System.IntPtr InternetOpenA(string sAgent, int lAccessType, string sProxyName, string sProxyBypass, int lFlags);

        [System.Runtime.InteropServices.DllImport("wininet.dll", EntryPoint = "InternetOpenUrlA")]
        public static extern System.IntPtr InternetOpenUrlA(System.IntPtr hInternetSession, string sUrl, string sHeaders, int lHeadersLength, int lFlags, System.IntPtr lContext);
        /// <summary>
        /// lNumberOfBytesRead reports how much was written into sBuffer; a value of zero marks the
        /// end of the data.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("wininet.dll", EntryPoint = "InternetReadFile")]
        public static extern int InternetReadFile(System.IntPtr hFile, [System.Runtime.InteropServices.Out] char[] sBuffer, int lNumBytesToRead, ref int lNumberOfBytesRead);

        [System.Runtime.InteropServices.DllImport("wininet.dll", EntryPoint = "InternetCloseHandle")]
        public static extern int InternetCloseHandle(System.IntPtr hInet);
    }
}
