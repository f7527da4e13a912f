// Stand-in for the Internet Explorer WebBrowser ActiveX control (AxSHDocVw, SHDocVw), a renderer
// that is not rebuilt here: a plain label that shows the address it was asked to navigate to.
using System.Windows.Forms;

namespace SHDocVw
{
	public interface WebBrowser
	{
	}
}

namespace AxSHDocVw
{
	public class AxWebBrowser : Label
	{
		public AxHost.State OcxState { get; set; }

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}

		public void Navigate(string URL, ref object Flags, ref object TargetFrameName, ref object PostData, ref object Headers)
		{
			this.Text = URL;
		}
	}
}
