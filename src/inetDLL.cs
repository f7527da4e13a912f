using System.Text;

namespace MailCript
{
    public class inetDLL
    {
        [System.Runtime.InteropServices.DllImport("wininet.dll", EntryPoint = "InternetGetConnectedStateEx")]
        public static extern int InternetGetConnectedStateEx(int lpdwFlags, System.Text.StringBuilder lpszConnectionName, int dwNameLen, long dwReserved);

        [System.Runtime.InteropServices.DllImport("wininet.dll", EntryPoint = "InternetOpenA")]
        public static extern long InternetOpenA(string sAgent, long lAccessType, string sProxyName, string sProxyBypass, long lFlags);

        [System.Runtime.InteropServices.DllImport("wininet.dll", EntryPoint = "InternetOpenUrlA")]
        public static extern long InternetOpenUrlA(long hInternetSession, string sUrl, string sHeaders, long lHeadersLength, long lFlags, long lContext);
        [System.Runtime.InteropServices.DllImport("wininet.dll", EntryPoint = "InternetReadFile")]
        public static extern int InternetReadFile(long hFile, [System.Runtime.InteropServices.Out] char[] sBuffer, long lNumBytesToRead, ref long lNumberOfBytesRead);

        [System.Runtime.InteropServices.DllImport("wininet.dll", EntryPoint = "InternetCloseHandle")]
        public static extern int InternetCloseHandle(long hInet);
    }
}
