/*
 * A Windows Forms window with a button and two text boxes, plus helpers that call WinINet to check
 * for an Internet connection and to download a URL as text. CheckConnectionIGCS calls the ANSI
 * InternetGetConnectedStateEx declared here, shows the outcome in a message box and passes the
 * flags and connection name back through ref parameters. GetUrlFile uses the inetDLL wrappers in a
 * fixed order: open a session, open the URL, read in chunks until a read returns zero, then close
 * both handles.
 */
using System;
using Microsoft.VisualBasic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace MailCript
{
    public class Form1 : System.Windows.Forms.Form
    {
        internal System.Windows.Forms.Button Button1;
        internal System.Windows.Forms.TextBox TextBox2;
        internal System.Windows.Forms.TextBox TextBox1;

        private System.ComponentModel.IContainer components = null;

        public Form1()
            : base()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Child components are released only on an explicit Dispose (disposing true); base.Dispose
        /// always runs so the form's own resources are freed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout is suspended while the controls are configured, so their positions and sizes are
        /// applied in one pass at ResumeLayout.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            this.Button1 = new System.Windows.Forms.Button();
            this.TextBox1 = new System.Windows.Forms.TextBox();
            this.TextBox2 = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            //
            //Button1
            //
            this.Button1.Location = new System.Drawing.Point(72, 48);
            this.Button1.Name = "Button1";
            this.Button1.Size = new System.Drawing.Size(128, 48);
            this.Button1.TabIndex = 0;
            this.Button1.Text = "Button1";
            this.Button1.Click += new System.EventHandler(this.Button1_Click);
            //
            //TextBox1
            //
            this.TextBox1.Location = new System.Drawing.Point(64, 128);
            this.TextBox1.Multiline = true;
            this.TextBox1.Name = "TextBox1";
            this.TextBox1.Size = new System.Drawing.Size(176, 112);
            this.TextBox1.TabIndex = 1;
            this.TextBox1.Text = "TextBox1";
            //
            //TextBox2
            //
            this.TextBox2.Location = new System.Drawing.Point(80, 8);
            this.TextBox2.Name = "TextBox2";
            this.TextBox2.Size = new System.Drawing.Size(120, 20);
            this.TextBox2.TabIndex = 2;
            this.TextBox2.Text = "TextBox2";
            //
            //Form1
            //
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(292, 273);
            this.Controls.AddRange(new System.Windows.Forms.Control[] { this.TextBox2, this.TextBox1, this.Button1 });
            this.Name = "Form1";
            this.Text = "Form1";
            this.ResumeLayout(false);
        }


        const long INTERNET_CONNECTION_MODEM = 0x1L;
        const long INTERNET_CONNECTION_LAN = 0x2L;
        const long INTERNET_CONNECTION_PROXY = 0x4L;
        const long INTERNET_RAS_INSTALLED = 0x10L;

        const long INTERNET_CONNECTION_OFFLINE = 0x20L;

        const long INTERNET_CONNECTION_CONFIGURED = 0x40L;

        [System.Runtime.InteropServices.DllImport("wininet.dll", EntryPoint = "InternetGetConnectedStateExA", ExactSpelling = true, CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true)]
        static extern int InternetGetConnectedStateEx(ref int lpdwFlags, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VBByRefStr)] ref string lpszConnectionName, int dwNameLen, int dwReserved);

        /// <summary>
        /// Returns true only when the API returns nonzero; ConnectionInfo then receives the raw
        /// flag bits, which can be tested against the INTERNET_* constants above.
        /// </summary>
        private bool CheckConnectionIGCS([System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue(0L)] ref long ConnectionInfo, [System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue("")] ref string sConnectionName)
        {
            bool CheckConnectionIGCSRet = default;
            int lFlags = 0;
            int lResult;
            int dwNameLen = 512;
            // The buffer holds 513 spaces, but only 512 is passed as its length, so one character
            // is always left spare.
            string stFullName = Strings.Space(513);

            if ((InternetGetConnectedStateEx(ref lFlags, ref stFullName, dwNameLen, 0) != 0))
            {
                //connected
                CheckConnectionIGCSRet = true;
                //Connection Name e.g RAS, LAN, Proxy
                lResult = Strings.InStr(stFullName, "\0", CompareMethod.Binary);
                // The API writes a NUL-terminated name into the space-padded buffer; for "LAN\0
                // ..." InStr returns 4 and Left takes 3 characters, giving "LAN". If no NUL is
                // found, sConnectionName keeps its incoming value.
                if ((lResult > 0))
                {
                    sConnectionName = Strings.Left(stFullName, lResult - 1);
                }
                ConnectionInfo = lFlags;
                Interaction.MsgBox("Your connection use Modem");
            }
            else
            {
                Interaction.MsgBox("Your computer is NOT connected to Internet");
            }

            return CheckConnectionIGCSRet;
        }

        /// <summary>
        /// Returns null when the session or the URL cannot be opened; otherwise it returns the
        /// concatenation of every chunk read.
        /// </summary>
        public string GetUrlFile(string stUrl)
        {
            System.IntPtr hOpen, hFile;
            int lNumberOfBytesGet = 0;
            int lNumBytesToRead = 1024;
            int lResult;
            char[] sBuffer = new char[lNumBytesToRead + 1];

            string sTextePage = null;

            hOpen = inetDLL.InternetOpenA("VBTagEdit", 1, null, null, 0);
            if ((hOpen != System.IntPtr.Zero))
            {
                hFile = inetDLL.InternetOpenUrlA(hOpen, stUrl, null, 0, 0x4000000, System.IntPtr.Zero);
                if ((hFile != System.IntPtr.Zero))
                {
                    do
                    {
                        lResult = inetDLL.InternetReadFile(hFile, sBuffer, lNumBytesToRead, ref lNumberOfBytesGet);
                        // Mid keeps only the count just read, because characters left from an
                        // earlier, longer chunk stay in the reused buffer.
                        sTextePage = sTextePage + Strings.Mid((new string(sBuffer)), 1, lNumberOfBytesGet);
                    } while (!(lNumberOfBytesGet == 0));
                }
                // The URL handle is closed before the session handle that it was opened from.
                lResult = inetDLL.InternetCloseHandle(hFile);
                lResult = inetDLL.InternetCloseHandle(hOpen);
            }
            return sTextePage;
        }

        /// <summary>
        /// Wired to Button1.Click in InitializeComponent; its body is empty, so clicking does
        /// nothing.
        /// </summary>
        private void Button1_Click(object sender, EventArgs e)
        {

        }
    }
}
