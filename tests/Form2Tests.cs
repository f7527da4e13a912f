/*
 * Drives a shown Form2 through its buttons and menus, then checks text boxes, written files,
 * message box texts and delivered mail. Helpers serve a page over loopback HTTP, make temporary
 * files, and answer the box or file dialog a click opens, since the click blocks until it closes.
 * Tests run one at a time because they share Application.OpenForms and the mailbox directory. The
 * quit test runs the program in a child process because Quitter is expected to end the whole
 * process rather than return from Main.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MailCript.Tests
{
	public class Form2Tests
	{
		// Where .ci/run's SMTP server (aiosmtpd's Mailbox) puts each mail it receives.
		const string Mailbox = "/tmp/mailcript-mail/new";

		// Serves body on 127.0.0.1 and returns its URL.
		internal static string Serve(string body)
		{
			// Port 0 makes the system pick a free port, which is released so HttpListener can bind
			// the same number.
			var free = new TcpListener(IPAddress.Loopback, 0);
			free.Start();
			string url = "http://127.0.0.1:" + ((IPEndPoint)free.LocalEndpoint).Port + "/";
			free.Stop();
			var listener = new HttpListener();
			listener.Prefixes.Add(url);
			listener.Start();
			// Only the first request gets an answer, since the callback never calls
			// BeginGetContext again.
			listener.BeginGetContext(ar =>
			{
				var response = listener.EndGetContext(ar).Response;
				byte[] bytes = Encoding.ASCII.GetBytes(body);
				response.OutputStream.Write(bytes, 0, bytes.Length);
				response.Close();
			}, null);
			return url;
		}

		// Runs click while a timer answers the first message box or dialog that opens; returns that box's text, or null.
		static string Answer(Action click, Action<Form> answer = null)
		{
			string text = null;
			// This is the Windows Forms timer, so Tick runs on the UI thread inside the modal loop
			// that click starts, while click() is still blocked.
			var timer = new Timer { Interval = 100 };
			timer.Tick += (s, e) =>
			{
				// Any open form other than Form2 counts as the box, so a leftover form from
				// another test would be picked up by mistake.
				Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => !(f is Form2));
				if (box == null)
					return;
				timer.Stop();
				// Reads the private msgbox_text field by reflection; a file dialog lacks it, so
				// text stays null.
				text = (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(box);
				(answer ?? (f => f.Close()))(box);
			};
			timer.Start();
			// If no box opens, click returns at once, the timer is disposed unfired and null is
			// returned.
			click();
			timer.Dispose();
			return text;
		}

		static Action Click(Form2 form, string button)
		{
			// Finds the button by control Name and returns its PerformClick for Answer to call.
			return ((Button)form.Controls[button]).PerformClick;
		}

		static void Choose(Form dialog, string path)
		{
			// The only DropDown-style combo box is taken as the file name entry; the path is typed
			// there and the accept button is pressed.
			dialog.Controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
			((Button)dialog.AcceptButton).PerformClick();
		}

		static string TempFile(string name, string text = null)
		{
			// A fresh GUID directory per file lets tests reuse names like "resultat.txt"; with
			// null text only the path is made and no file exists yet.
			string path = Path.Combine(Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName, name);
			if (text != null)
				File.WriteAllText(path, text);
			return path;
		}

		static Form2 Start()
		{
			var form = new Form2();
			// Show rather than ShowDialog, so the test keeps running and can click the live
			// controls.
			form.Show();
			return form;
		}

		[Fact]
		public void StartOpensTheWindowAndNavigatesTheBanner()
		{
			using (Form2 form = Start())
			{
				Assert.Equal("AlmeTo's MailCrypter", form.Text);
				Assert.Equal(new[] { "Fichier", "Aide" }, form.Menu.MenuItems.Cast<MenuItem>().Select(m => m.Text));
				foreach (string name in new[] { "TextBox1", "TextBox2", "TextBox3", "TextBox4", "TextBox5", "TextBox6", "TextBox7", "TextBox8", "Button1", "Button2", "Button3", "Button4", "Button5" })
					Assert.True(form.Controls[name].Visible, name);
				Assert.Equal("http://www.mailcrypter.example/Acces/MailCrypter/MailCrypter.htm", form.Controls.OfType<AxSHDocVw.AxWebBrowser>().Single().Text);
			}
		}

		[Fact]
		public void RecupererUnePageWebFillsTheKey()
		{
			using (Form2 form = Start())
			{
				form.Controls["TextBox2"].Text = Serve("Une clef venue du web");
				// Null means no box opened, so the fetch raised no error.
				Assert.Null(Answer(Click(form, "Button1")));
				Assert.Equal("Une clef venue du web", form.Controls["TextBox1"].Text);
			}
		}

		[Fact]
		public void RecupererUnePageWebShowsAnEmptyUrl()
		{
			using (Form2 form = Start())
			{
				form.Controls["TextBox2"].Text = "";
				// An empty URL makes the form show the exception, whose type name appears in the
				// box text.
				Assert.Contains("UriFormatException", Answer(Click(form, "Button1")));
			}
		}

		[Fact]
		public void ParcourirPutsTheChosenNamesInBoxes2And3()
		{
			string source = TempFile("source.txt", "x");
			string result = TempFile("resultat.txt");
			using (Form2 form = Start())
			{
				Answer(Click(form, "Button3"), dialog => Choose(dialog, source));
				Answer(Click(form, "Button4"), dialog => Choose(dialog, result));
				Assert.Equal(source, form.Controls["TextBox3"].Text);
				Assert.Equal(result, form.Controls["TextBox4"].Text);
			}
		}

		[Fact]
		public void CrypterThenDecrypterGivesTheOriginalBack()
		{
			string clear = "Rendez-vous a midi sous l'horloge.";
			string source = TempFile("clair.txt", clear);
			string crypted = TempFile("crypte.txt");
			string decrypted = TempFile("decrypte.txt");
			using (Form2 form = Start())
			{
				form.Controls["TextBox1"].Text = "Clef";
				form.Controls["TextBox3"].Text = source;
				form.Controls["TextBox4"].Text = crypted;
				// Button2 runs twice with the boxes swapped; XOR with the same key undoes itself,
				// so the second pass restores the text.
				Assert.Null(Answer(Click(form, "Button2")));
				form.Controls["TextBox3"].Text = crypted;
				form.Controls["TextBox4"].Text = decrypted;
				Assert.Null(Answer(Click(form, "Button2")));
			}
			// Byte i is clear[i] XOR key[i % 4]; for the first byte, 'R' (0x52) XOR 'C' (0x43)
			// gives 0x11.
			Assert.Equal(clear.Select((c, i) => (byte)(c ^ "Clef"[i % 4])), File.ReadAllBytes(crypted));
			Assert.Equal(clear, File.ReadAllText(decrypted));
		}

		[Fact]
		public void CrypterShowsAnEmptyKey()
		{
			using (Form2 form = Start())
			{
				form.Controls["TextBox1"].Text = "";
				form.Controls["TextBox3"].Text = TempFile("clair.txt", "abc");
				form.Controls["TextBox4"].Text = TempFile("crypte.txt");
				// With an empty key the index modulo key length divides by zero.
				Assert.Contains("DivideByZeroException", Answer(Click(form, "Button2")));
			}
		}

		[Fact]
		public void EnvoyerMailsTheResultFile()
		{
			// The GUID subject singles out this test's mail among ones left in the mailbox by
			// earlier runs.
			string subject = "Objet " + Guid.NewGuid();
			using (Form2 form = Start())
			{
				form.Controls["TextBox6"].Text = "alice@example.org";
				form.Controls["TextBox7"].Text = "bob@example.org";
				form.Controls["TextBox8"].Text = subject;
				form.Controls["TextBox5"].Text = "Bonjour en clair";
				form.Controls["TextBox4"].Text = TempFile("resultat.txt", "contenu crypte");
				Assert.Equal("Message envoyé", Answer(Click(form, "Button5")));
			}
			// Single fails if no mail, or more than one, carries this subject.
			string mail = Directory.GetFiles(Mailbox).Select(File.ReadAllText).Single(m => m.Contains("Subject: " + subject));
			Assert.Contains("From: <alice@example.org>", mail);
			Assert.Contains("To: <bob@example.org>", mail);
			Assert.Contains("Content-Type: text/html", mail);
			Assert.Contains("Bonjour en clair", mail);
			Assert.Contains("filename=\"resultat.txt\"", mail);
			// The attachment is expected as the base64 of the file's ASCII bytes.
			Assert.Contains(Convert.ToBase64String(Encoding.ASCII.GetBytes("contenu crypte")), mail);
		}

		[Fact]
		public void QuitterEndsTheProgram()
		{
			// After 500 ms the timer writes the window title and clicks the first item of the
			// first menu; text after Main would only be written if Main returned.
			string script = "var t = new System.Windows.Forms.Timer { Interval = 500 }; t.Tick += (s, e) => { var f = System.Windows.Forms.Application.OpenForms[0]; System.Console.Write(f.Text); f.Menu.MenuItems[0].MenuItems[0].PerformClick(); }; t.Start(); MailCript.Form2.Main(); System.Console.Write(\" toujours ouvert\");";
			var info = new ProcessStartInfo("csharp", "-r:" + typeof(Form2).Assembly.Location + " -r:System.Windows.Forms -e '" + script + "'") { UseShellExecute = false, RedirectStandardOutput = true };
			using (Process child = Process.Start(info))
			{
				// A hung child is killed after 30 seconds so it does not outlive the failed test.
				bool ended = child.WaitForExit(30000);
				if (!ended)
					child.Kill();
				Assert.True(ended);
				// Output of only the title shows the process ended inside Main.
				Assert.Equal("AlmeTo's MailCrypter", child.StandardOutput.ReadToEnd());
			}
		}

		[Fact]
		public void AideItemsShowTheirHelp()
		{
			using (Form2 form = Start())
			{
				// Items of the second top-level menu, each checked in order for a phrase from its
				// help text.
				Menu.MenuItemCollection aide = form.Menu.MenuItems[1].MenuItems;
				Assert.Contains("version 1.0", Answer(aide[0].PerformClick));
				Assert.Contains("pour le chiffrage", Answer(aide[1].PerformClick));
				Assert.Contains("pour le déchiffrage", Answer(aide[2].PerformClick));
				Assert.Contains("Cliquez ensuite sur 'Envoyer'", Answer(aide[3].PerformClick));
				Assert.Contains("Récupérer une page web", Answer(aide[4].PerformClick));
			}
		}
	}
}
