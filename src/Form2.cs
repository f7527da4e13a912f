/*
 * Windows Forms window that XORs a file with a repeating key text, can fill that key from a web
 * page, and mails the result as an attachment. All shared state lives in the text boxes: TextBox1
 * holds the key, TextBox2 a URL, TextBox3 and TextBox4 the source and result paths, and TextBox6,
 * TextBox7, TextBox8 and TextBox5 the sender, recipient, subject and plain note. Button1 downloads
 * the URL into the key, Button3 and Button4 pick the paths, Button2 writes the XORed output, and
 * Button5 mails the result file, so Button2 must run before Button5. The menu items only show help
 * text or quit, and on load an embedded browser control shows a fixed page.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net;
using System.Reflection;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Web.Mail;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace MailCript
{
	public class Form2 : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TextBox _TextBox8;

		private System.Windows.Forms.SaveFileDialog _SaveFileDialog1;

		private System.Windows.Forms.ProgressBar _ProgressBar1;

		private System.Windows.Forms.MenuItem _MenuItem8;

		private System.Windows.Forms.Button _Button4;

		/// <summary>
		/// Result file path, written by Button2_Click and attached by SendMail, so both steps must
		/// point at the same file.
		/// </summary>
		private System.Windows.Forms.TextBox _TextBox4;

		private System.Windows.Forms.Button _Button3;

		private System.Windows.Forms.Label _Label7;

		private System.Windows.Forms.Button _Button2;

		private System.Windows.Forms.TextBox _TextBox5;

		private System.Windows.Forms.OpenFileDialog _OpenFileDialog1;

		/// <summary>
		/// Source file path read by Button2_Click; Button3_Click fills it from the open dialog.
		/// </summary>
		private System.Windows.Forms.TextBox _TextBox3;

		private System.Windows.Forms.Button _Button5;

		private System.Windows.Forms.TextBox _TextBox6;

		private SHDocVw.WebBrowser _WebBrowser1;

		private System.Windows.Forms.Label _Label8;

		/// <summary>
		/// URL that Button1_Click downloads into TextBox1.
		/// </summary>
		private System.Windows.Forms.TextBox _TextBox2;

		/// <summary>
		/// Key text for the XOR in Button2_Click. Its characters repeat over the whole source file.
		/// </summary>
		private System.Windows.Forms.TextBox _TextBox1;

		/// <summary>
		/// Embedded COM browser control that Form2_Load points at a fixed page. It needs
		/// BeginInit/EndInit around its setup in InitializeComponent.
		/// </summary>
		private AxSHDocVw.AxWebBrowser _AxWebBrowser1;

		private System.Windows.Forms.Button _Button1;

		private System.Windows.Forms.MainMenu _MainMenu1;

		private System.Windows.Forms.Label _Label1;

		private System.Windows.Forms.MenuItem _MenuItem1;

		private System.Windows.Forms.Label _Label2;

		private System.Windows.Forms.MenuItem _MenuItem2;

		private System.Windows.Forms.Label _Label3;

		private System.Windows.Forms.MenuItem _MenuItem3;

		private System.Windows.Forms.Label _Label4;

		private System.Windows.Forms.MenuItem _MenuItem4;

		private System.Windows.Forms.Label _Label5;

		private System.Windows.Forms.TextBox _TextBox7;

		private System.Windows.Forms.MenuItem _MenuItem5;

		private System.Windows.Forms.MenuItem _MenuItem7;

		private System.Windows.Forms.MenuItem _MenuItem6;

		private System.Windows.Forms.Label _Label6;

		private IContainer components;
		/// <summary>
		/// Each event-bearing control is wrapped in a property like this one. The setter unhooks
		/// the Click handler from the old control before hooking it to the new one, so reassigning
		/// never leaves a handler attached twice or on a stale control. InitializeComponent assigns
		/// through these properties, and that assignment is where all the handlers get wired.
		/// </summary>
		internal virtual MenuItem MenuItem5
		{
			get
			{
				return this._MenuItem5;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				if (this._MenuItem5 != null)
				{
					this._MenuItem5.Click -= new EventHandler(this.MenuItem5_Click);
				}
				this._MenuItem5 = value;
				if (this._MenuItem5 != null)
				{
					this._MenuItem5.Click += new EventHandler(this.MenuItem5_Click);
				}
			}
		}
		internal virtual AxSHDocVw.AxWebBrowser AxWebBrowser1
		{
			get
			{
				return this._AxWebBrowser1;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._AxWebBrowser1 = value;
			}
		}
		internal virtual MenuItem MenuItem8
		{
			get
			{
				return this._MenuItem8;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				if (this._MenuItem8 != null)
				{
					this._MenuItem8.Click -= new EventHandler(this.MenuItem8_Click);
				}
				this._MenuItem8 = value;
				if (this._MenuItem8 != null)
				{
					this._MenuItem8.Click += new EventHandler(this.MenuItem8_Click);
				}
			}
		}
		internal virtual Button Button1
		{
			get
			{
				return this._Button1;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				if (this._Button1 != null)
				{
					this._Button1.Click -= new EventHandler(this.Button1_Click);
				}
				this._Button1 = value;
				if (this._Button1 != null)
				{
					this._Button1.Click += new EventHandler(this.Button1_Click);
				}
			}
		}
		/// <summary>
		/// Controls without handlers use the same property shape, but the setter only stores the
		/// value.
		/// </summary>
		internal virtual TextBox TextBox1
		{
			get
			{
				return this._TextBox1;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._TextBox1 = value;
			}
		}
		internal virtual Label Label7
		{
			get
			{
				return this._Label7;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._Label7 = value;
			}
		}
		internal virtual TextBox TextBox2
		{
			get
			{
				return this._TextBox2;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._TextBox2 = value;
			}
		}
		internal virtual Label Label1
		{
			get
			{
				return this._Label1;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				if (this._Label1 != null)
				{
					this._Label1.Click -= new EventHandler(this.Label1_Click);
				}
				this._Label1 = value;
				if (this._Label1 != null)
				{
					this._Label1.Click += new EventHandler(this.Label1_Click);
				}
			}
		}
		internal virtual Label Label8
		{
			get
			{
				return this._Label8;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._Label8 = value;
			}
		}
		internal virtual TextBox TextBox3
		{
			get
			{
				return this._TextBox3;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._TextBox3 = value;
			}
		}
		internal virtual OpenFileDialog OpenFileDialog1
		{
			get
			{
				return this._OpenFileDialog1;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._OpenFileDialog1 = value;
			}
		}
		internal virtual Button Button2
		{
			get
			{
				return this._Button2;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				if (this._Button2 != null)
				{
					this._Button2.Click -= new EventHandler(this.Button2_Click);
				}
				this._Button2 = value;
				if (this._Button2 != null)
				{
					this._Button2.Click += new EventHandler(this.Button2_Click);
				}
			}
		}
		internal virtual MenuItem MenuItem2
		{
			get
			{
				return this._MenuItem2;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				if (this._MenuItem2 != null)
				{
					this._MenuItem2.Click -= new EventHandler(this.MenuItem2_Click);
				}
				this._MenuItem2 = value;
				if (this._MenuItem2 != null)
				{
					this._MenuItem2.Click += new EventHandler(this.MenuItem2_Click);
				}
			}
		}
		internal virtual Button Button3
		{
			get
			{
				return this._Button3;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				if (this._Button3 != null)
				{
					this._Button3.Click -= new EventHandler(this.Button3_Click);
				}
				this._Button3 = value;
				if (this._Button3 != null)
				{
					this._Button3.Click += new EventHandler(this.Button3_Click);
				}
			}
		}
		internal virtual TextBox TextBox4
		{
			get
			{
				return this._TextBox4;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._TextBox4 = value;
			}
		}
		internal virtual MenuItem MenuItem7
		{
			get
			{
				return this._MenuItem7;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				if (this._MenuItem7 != null)
				{
					this._MenuItem7.Click -= new EventHandler(this.MenuItem7_Click);
				}
				this._MenuItem7 = value;
				if (this._MenuItem7 != null)
				{
					this._MenuItem7.Click += new EventHandler(this.MenuItem7_Click);
				}
			}
		}
		internal virtual Button Button4
		{
			get
			{
				return this._Button4;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				if (this._Button4 != null)
				{
					this._Button4.Click -= new EventHandler(this.Button4_Click);
				}
				this._Button4 = value;
				if (this._Button4 != null)
				{
					this._Button4.Click += new EventHandler(this.Button4_Click);
				}
			}
		}
		internal virtual SaveFileDialog SaveFileDialog1
		{
			get
			{
				return this._SaveFileDialog1;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._SaveFileDialog1 = value;
			}
		}
		internal virtual TextBox TextBox5
		{
			get
			{
				return this._TextBox5;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._TextBox5 = value;
			}
		}
		internal virtual Label Label2
		{
			get
			{
				return this._Label2;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._Label2 = value;
			}
		}
		internal virtual MenuItem MenuItem6
		{
			get
			{
				return this._MenuItem6;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				if (this._MenuItem6 != null)
				{
					this._MenuItem6.Click -= new EventHandler(this.MenuItem6_Click);
				}
				this._MenuItem6 = value;
				if (this._MenuItem6 != null)
				{
					this._MenuItem6.Click += new EventHandler(this.MenuItem6_Click);
				}
			}
		}
		internal virtual Button Button5
		{
			get
			{
				return this._Button5;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				if (this._Button5 != null)
				{
					this._Button5.Click -= new EventHandler(this.Button5_Click);
				}
				this._Button5 = value;
				if (this._Button5 != null)
				{
					this._Button5.Click += new EventHandler(this.Button5_Click);
				}
			}
		}
		internal virtual Label Label3
		{
			get
			{
				return this._Label3;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._Label3 = value;
			}
		}
		internal virtual TextBox TextBox6
		{
			get
			{
				return this._TextBox6;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._TextBox6 = value;
			}
		}
		/// <summary>
		/// STAThread is required because the form hosts a COM browser control and opens common file
		/// dialogs, and both need a single-threaded apartment.
		/// </summary>
		[STAThread]
		public static void Main()
		{
			System.Windows.Forms.Application.Run(new Form2());
		}
		internal virtual MenuItem MenuItem4
		{
			get
			{
				return this._MenuItem4;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				if (this._MenuItem4 != null)
				{
					this._MenuItem4.Click -= new EventHandler(this.MenuItem4_Click);
				}
				this._MenuItem4 = value;
				if (this._MenuItem4 != null)
				{
					this._MenuItem4.Click += new EventHandler(this.MenuItem4_Click);
				}
			}
		}
		internal virtual TextBox TextBox7
		{
			get
			{
				return this._TextBox7;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._TextBox7 = value;
			}
		}
		internal virtual Label Label4
		{
			get
			{
				return this._Label4;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._Label4 = value;
			}
		}
		internal virtual MenuItem MenuItem3
		{
			get
			{
				return this._MenuItem3;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._MenuItem3 = value;
			}
		}
		internal virtual TextBox TextBox8
		{
			get
			{
				return this._TextBox8;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._TextBox8 = value;
			}
		}
		internal virtual MenuItem MenuItem1
		{
			get
			{
				return this._MenuItem1;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._MenuItem1 = value;
			}
		}
		internal virtual ProgressBar ProgressBar1
		{
			get
			{
				return this._ProgressBar1;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._ProgressBar1 = value;
			}
		}
		internal virtual Label Label5
		{
			get
			{
				return this._Label5;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._Label5 = value;
			}
		}
		internal virtual MainMenu MainMenu1
		{
			get
			{
				return this._MainMenu1;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._MainMenu1 = value;
			}
		}
		internal virtual SHDocVw.WebBrowser WebBrowser1
		{
			get
			{
				return this._WebBrowser1;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._WebBrowser1 = value;
			}
		}
		internal virtual Label Label6
		{
			get
			{
				return this._Label6;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._Label6 = value;
			}
		}
		public Form2()
		{
			// The Load handler is attached before InitializeComponent runs, so it is in place
			// before the form can ever be shown.
			base.Load += new System.EventHandler(this.Form2_Load);
			this.InitializeComponent();
		}
		protected override void Dispose(bool disposing)
		{
			// components is checked for null before it is disposed; base.Dispose then releases the
			// form and its child controls.
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// Builds every control and sets its position, text and tab order. Each field gets a small
		/// numbered label that the help menus refer to: 0 for the URL box, 1 for the key box, 2 and
		/// 3 for the source and result paths, 4, 5 and 6 for sender, recipient and subject, and 7
		/// for the plain note. The browser's saved COM state is loaded from the form's resources.
		/// </summary>
		[DebuggerStepThrough]
		private void InitializeComponent()
		{
			ResourceManager resources = new ResourceManager(typeof(Form2));
			this.TextBox1 = new TextBox();
			this.TextBox2 = new TextBox();
			this.Button1 = new Button();
			this.TextBox3 = new TextBox();
			this.OpenFileDialog1 = new OpenFileDialog();
			this.Button2 = new Button();
			this.Button3 = new Button();
			this.TextBox4 = new TextBox();
			this.Button4 = new Button();
			this.SaveFileDialog1 = new SaveFileDialog();
			this.TextBox5 = new TextBox();
			this.Button5 = new Button();
			this.TextBox6 = new TextBox();
			this.TextBox7 = new TextBox();
			this.TextBox8 = new TextBox();
			this.ProgressBar1 = new ProgressBar();
			this.AxWebBrowser1 = new AxSHDocVw.AxWebBrowser();
			this.MainMenu1 = new MainMenu();
			this.MenuItem1 = new MenuItem();
			this.MenuItem2 = new MenuItem();
			this.MenuItem3 = new MenuItem();
			this.MenuItem4 = new MenuItem();
			this.MenuItem5 = new MenuItem();
			this.MenuItem6 = new MenuItem();
			this.MenuItem7 = new MenuItem();
			this.MenuItem8 = new MenuItem();
			this.Label1 = new Label();
			this.Label2 = new Label();
			this.Label3 = new Label();
			this.Label4 = new Label();
			this.Label5 = new Label();
			this.Label6 = new Label();
			this.Label7 = new Label();
			this.Label8 = new Label();
			this.AxWebBrowser1.BeginInit();
			base.SuspendLayout();
			this.TextBox1.AcceptsReturn = true;
			this.TextBox1.Location = new Point(40, 96);
			this.TextBox1.MaxLength = 327670;
			this.TextBox1.Multiline = true;
			this.TextBox1.Name = "TextBox1";
			this.TextBox1.Size = new Size(136, 168);
			this.TextBox1.TabIndex = 0;
			this.TextBox1.Text = "Représente le code qui sera utilisé";
			this.TextBox2.Location = new Point(40, 16);
			this.TextBox2.Name = "TextBox2";
			this.TextBox2.RightToLeft = RightToLeft.Yes;
			this.TextBox2.Size = new Size(136, 20);
			this.TextBox2.TabIndex = 1;
			this.TextBox2.Text = "http://www.mailcrypter.example";
			this.Button1.Location = new Point(40, 48);
			this.Button1.Name = "Button1";
			this.Button1.Size = new Size(136, 40);
			this.Button1.TabIndex = 2;
			this.Button1.Text = "Récupérer une page web";
			this.TextBox3.Location = new Point(208, 16);
			this.TextBox3.Name = "TextBox3";
			this.TextBox3.RightToLeft = RightToLeft.Yes;
			this.TextBox3.Size = new Size(112, 20);
			this.TextBox3.TabIndex = 3;
			this.TextBox3.Text = "Fichier source";
			this.Button2.Location = new Point(208, 144);
			this.Button2.Name = "Button2";
			this.Button2.Size = new Size(112, 32);
			this.Button2.TabIndex = 4;
			this.Button2.Text = "Crypter/Décrypter";
			this.Button3.Location = new Point(208, 48);
			this.Button3.Name = "Button3";
			this.Button3.Size = new Size(112, 24);
			this.Button3.TabIndex = 5;
			this.Button3.Text = "Parcourir...";
			this.TextBox4.Location = new Point(208, 80);
			this.TextBox4.Name = "TextBox4";
			this.TextBox4.RightToLeft = RightToLeft.Yes;
			this.TextBox4.Size = new Size(112, 20);
			this.TextBox4.TabIndex = 6;
			this.TextBox4.Text = "Fichier résultat";
			this.Button4.Location = new Point(208, 112);
			this.Button4.Name = "Button4";
			this.Button4.Size = new Size(112, 24);
			this.Button4.TabIndex = 7;
			this.Button4.Text = "Parcourir...";
			this.SaveFileDialog1.FileName = "doc1";
			this.TextBox5.Location = new Point(208, 184);
			this.TextBox5.Multiline = true;
			this.TextBox5.Name = "TextBox5";
			this.TextBox5.Size = new Size(112, 80);
			this.TextBox5.TabIndex = 8;
			this.TextBox5.Text = "Représente un texte qui sera envoyer en clair au destinataire du message";
			this.Button5.Location = new Point(344, 144);
			this.Button5.Name = "Button5";
			this.Button5.Size = new Size(80, 32);
			this.Button5.TabIndex = 9;
			this.Button5.Text = "Envoyer";
			this.TextBox6.Location = new Point(344, 16);
			this.TextBox6.Name = "TextBox6";
			this.TextBox6.Size = new Size(160, 20);
			this.TextBox6.TabIndex = 10;
			this.TextBox6.Text = "Votre adresse E-mail";
			this.TextBox7.Location = new Point(344, 48);
			this.TextBox7.Name = "TextBox7";
			this.TextBox7.Size = new Size(160, 20);
			this.TextBox7.TabIndex = 11;
			this.TextBox7.Text = "Adresse E-mail du destinataire";
			this.TextBox8.Location = new Point(344, 80);
			this.TextBox8.Name = "TextBox8";
			this.TextBox8.Size = new Size(160, 20);
			this.TextBox8.TabIndex = 12;
			this.TextBox8.Text = "Objet du message";
			this.ProgressBar1.Location = new Point(40, 280);
			this.ProgressBar1.Name = "ProgressBar1";
			this.ProgressBar1.Size = new Size(440, 16);
			this.ProgressBar1.TabIndex = 13;
			this.AxWebBrowser1.Enabled = true;
			this.AxWebBrowser1.Location = new Point(40, 304);
			this.AxWebBrowser1.OcxState = (AxHost.State)resources.GetObject("AxWebBrowser1.OcxState");
			this.AxWebBrowser1.Size = new Size(440, 80);
			this.AxWebBrowser1.TabIndex = 14;
			this.MainMenu1.MenuItems.AddRange(new MenuItem[]
			{
				this.MenuItem1,
				this.MenuItem3
			});
			this.MenuItem1.Index = 0;
			this.MenuItem1.MenuItems.AddRange(new MenuItem[]
			{
				this.MenuItem2
			});
			this.MenuItem1.Text = "Fichier";
			this.MenuItem2.Index = 0;
			this.MenuItem2.Text = "Quitter";
			this.MenuItem3.Index = 1;
			this.MenuItem3.MenuItems.AddRange(new MenuItem[]
			{
				this.MenuItem4,
				this.MenuItem5,
				this.MenuItem6,
				this.MenuItem7,
				this.MenuItem8
			});
			this.MenuItem3.Text = "Aide";
			this.MenuItem4.Index = 0;
			this.MenuItem4.Text = "à propos";
			this.MenuItem5.Index = 1;
			this.MenuItem5.Text = "Cryptage";
			this.MenuItem6.Index = 2;
			this.MenuItem6.Text = "Décryptage";
			this.MenuItem7.Index = 3;
			this.MenuItem7.Text = "Envoie de courrier";
			this.MenuItem8.Index = 4;
			this.MenuItem8.Text = "Récupérer un fichier Internet";
			this.Label1.Location = new Point(24, 16);
			this.Label1.Name = "Label1";
			this.Label1.Size = new Size(8, 16);
			this.Label1.TabIndex = 15;
			this.Label1.Text = "0.";
			this.Label2.Location = new Point(192, 184);
			this.Label2.Name = "Label2";
			this.Label2.Size = new Size(8, 16);
			this.Label2.TabIndex = 16;
			this.Label2.Text = "7.";
			this.Label3.Location = new Point(192, 16);
			this.Label3.Name = "Label3";
			this.Label3.Size = new Size(8, 16);
			this.Label3.TabIndex = 17;
			this.Label3.Text = "2.";
			this.Label4.Location = new Point(192, 80);
			this.Label4.Name = "Label4";
			this.Label4.Size = new Size(8, 16);
			this.Label4.TabIndex = 18;
			this.Label4.Text = "3.";
			this.Label5.Location = new Point(328, 48);
			this.Label5.Name = "Label5";
			this.Label5.Size = new Size(8, 16);
			this.Label5.TabIndex = 19;
			this.Label5.Text = "5.";
			this.Label6.Location = new Point(24, 104);
			this.Label6.Name = "Label6";
			this.Label6.Size = new Size(8, 16);
			this.Label6.TabIndex = 20;
			this.Label6.Text = "1.";
			this.Label7.Location = new Point(328, 16);
			this.Label7.Name = "Label7";
			this.Label7.Size = new Size(8, 16);
			this.Label7.TabIndex = 21;
			this.Label7.Text = "4.";
			this.Label8.Location = new Point(328, 80);
			this.Label8.Name = "Label8";
			this.Label8.Size = new Size(8, 16);
			this.Label8.TabIndex = 22;
			this.Label8.Text = "6.";
			this.AutoScaleBaseSize = new Size(5, 13);
			this.ClientSize = new Size(528, 397);
			this.Controls.AddRange(new Control[]
			{
				this.Label8,
				this.Label7,
				this.Label6,
				this.Label5,
				this.Label4,
				this.Label3,
				this.Label2,
				this.Label1,
				this.AxWebBrowser1,
				this.ProgressBar1,
				this.TextBox8,
				this.TextBox7,
				this.TextBox6,
				this.Button5,
				this.TextBox5,
				this.Button4,
				this.TextBox4,
				this.Button3,
				this.Button2,
				this.TextBox3,
				this.Button1,
				this.TextBox2,
				this.TextBox1
			});
			this.Menu = this.MainMenu1;
			this.Name = "Form2";
			this.Text = "AlmeTo's MailCrypter";
			this.AxWebBrowser1.EndInit();
			base.ResumeLayout(false);
		}
		private void Form2_Load(object sender, System.EventArgs e)
		{
			try
			{
				string url = "http://www.mailcrypter.example/Acces/MailCrypter/MailCrypter.htm";
				// Navigate takes its optional COM arguments by ref, so each one needs its own
				// object variable holding Missing.Value to mean "not supplied".
				object flags = Missing.Value;
				object targetFrameName = Missing.Value;
				object postData = Missing.Value;
				object headers = Missing.Value;
				this.AxWebBrowser1.Navigate(url, ref flags, ref targetFrameName, ref postData, ref headers);
			}
			catch (System.Exception ex)
			{
				// Any navigation failure is reported in a message box and does not stop the form
				// from loading.
				Interaction.MsgBox(ex.ToString(), MsgBoxStyle.OkOnly, null);
			}
		}
		private void Button1_Click(object sender, System.EventArgs e)
		{
			// The buffer holds 10241 chars, but each read asks for at most 10240, so every read
			// stays inside the array.
			char[] buffer = new char[10241];
			int bufferSize = 10240;
			try
			{
				WebRequest webRequest = WebRequest.Create(this.TextBox2.Text);
				WebResponse response = webRequest.GetResponse();
				// The second argument makes the reader detect the encoding from a byte-order mark
				// in the response.
				StreamReader streamReader = new StreamReader(response.GetResponseStream(), true);
				this.TextBox1.Text = "";
				// count starts at 1 only so the loop body runs at least once. The loop ends after
				// a read returns 0 at end of stream, and that last pass appends an empty string.
				int count = 1;
				while (count > 0)
				{
					count = streamReader.Read(buffer, 0, bufferSize);
					// The buffer is reused, so characters past count can still hold the previous
					// chunk. Left keeps only the count chars just read. For example, if the first
					// read fills 10240 chars and the second returns 300, the tail of the first
					// chunk is cut off.
					this.TextBox1.Text += Strings.Left(new string(buffer), count);
					// Progress advances one step per chunk, because the total length is unknown.
					// It is held at 90 so it stays below the ProgressBar's default Maximum of 100;
					// setting Value above Maximum throws.
					this.ProgressBar1.Value++;
					if (this.ProgressBar1.Value > 90)
					{
						this.ProgressBar1.Value = 90;
					}
					// DoEvents lets the window repaint the growing text and the progress bar
					// during a long download.
					System.Windows.Forms.Application.DoEvents();
				}
				streamReader.Close();
				// The bar resets only on success; on an exception it keeps its last value.
				this.ProgressBar1.Value = 0;
			}
			catch (System.Exception ex)
			{
				Interaction.MsgBox(ex.ToString(), MsgBoxStyle.OkOnly, null);
			}
		}
		private void Button3_Click(object sender, System.EventArgs e)
		{
			this.OpenFileDialog1.AddExtension = true;
			this.OpenFileDialog1.CheckFileExists = true;
			if (this.OpenFileDialog1.ShowDialog() == DialogResult.OK)
			{
				this.TextBox3.Text = this.OpenFileDialog1.FileName;
			}
		}
		private void Button4_Click(object sender, System.EventArgs e)
		{
			this.SaveFileDialog1.AddExtension = true;
			// CheckFileExists is false so the user can type a new output file name.
			this.SaveFileDialog1.CheckFileExists = false;
			if (this.SaveFileDialog1.ShowDialog() == DialogResult.OK)
			{
				this.TextBox4.Text = this.SaveFileDialog1.FileName;
			}
		}
		private void Button2_Click(object sender, System.EventArgs e)
		{
			char dataChar = '\0';
			int position = 0;
			try
			{
				// FreeFile returns an unused VB file number. The source must already be open
				// before the second FreeFile call, or both calls would return the same number.
				int sourceFile = FileSystem.FreeFile();
				FileSystem.FileOpen(sourceFile, this.TextBox3.Text, OpenMode.Binary, OpenAccess.Default, OpenShare.Default, -1);
				int resultFile = FileSystem.FreeFile();
				// Output mode creates the result file or truncates an existing one.
				FileSystem.FileOpen(resultFile, this.TextBox4.Text, OpenMode.Output, OpenAccess.Default, OpenShare.Default, -1);
				this.ProgressBar1.Value = 0;
				do
				{
					// The key character is chosen by position modulo the key length. For example,
					// with the key "abc", byte positions 0, 1, 2, 3 use a, b, c, a. An empty key
					// text makes the modulo throw, and the catch below handles it.
					char keyChar = this.TextBox1.Text.Substring(position % this.TextBox1.Text.Length, 1)[0];
					FileSystem.FileGet(sourceFile, ref dataChar, -1L);
					// XOR is its own inverse, so the same key and button both encrypt and decrypt.
					// For example, key 'A' (65) XOR data 'a' (97) gives 32, and 32 XOR 65 gives
					// back 97.
					FileSystem.Print(resultFile, Strings.Chr(Strings.Asc(keyChar) ^ Strings.Asc(dataChar)));
					// Progress is the share of the source length already processed, truncated by
					// Fix. For example, position 250 of a 1000-byte file gives 25.
					this.ProgressBar1.Value = (int)Conversion.Fix((double)position / FileSystem.LOF(sourceFile) * 100.0);
					position++;
					System.Windows.Forms.Application.DoEvents();
				}
				while (!FileSystem.EOF(sourceFile));
				this.ProgressBar1.Value = 0;
				FileSystem.FileClose(resultFile);
				FileSystem.FileClose(sourceFile);
			}
			catch (System.Exception ex)
			{
				// FileClose with no arguments closes every file opened through FileSystem, so both
				// handles are released whichever open or read failed.
				FileSystem.FileClose();
				Interaction.MsgBox(ex.ToString(), MsgBoxStyle.OkOnly, null);
			}
		}
		/// <summary>
		/// Builds an HTML mail from the form fields and sends the result file named in TextBox4 as
		/// an attachment. Each step bumps the progress bar by 10 and calls DoEvents so the UI
		/// repaints between steps.
		/// </summary>
		public void SendMail()
		{
			try
			{
				MailMessage message = new MailMessage();
				this.ProgressBar1.Value = 0;
				message.BodyFormat = MailFormat.Html;
				this.ProgressBar1.Value = 10;
				System.Windows.Forms.Application.DoEvents();
				message.Priority = MailPriority.Normal;
				this.ProgressBar1.Value = 20;
				System.Windows.Forms.Application.DoEvents();
				// Sender, recipient and subject come straight from TextBox6, TextBox7 and
				// TextBox8, with no checks on their content.
				message.From = this.TextBox6.Text;
				this.ProgressBar1.Value = 30;
				System.Windows.Forms.Application.DoEvents();
				message.To = this.TextBox7.Text;
				this.ProgressBar1.Value = 40;
				System.Windows.Forms.Application.DoEvents();
				message.Cc = "";
				this.ProgressBar1.Value = 50;
				System.Windows.Forms.Application.DoEvents();
				message.Bcc = "";
				this.ProgressBar1.Value = 60;
				System.Windows.Forms.Application.DoEvents();
				message.Subject = this.TextBox8.Text;
				this.ProgressBar1.Value = 70;
				System.Windows.Forms.Application.DoEvents();
				// The body is a fixed banner and link header. The plain note from TextBox5 is
				// appended to it without HTML encoding.
				message.Body = "<img border='0' src='http://www.mailcrypter.example/Images/MailCrypter.jpg' width='1024' height='96'>";
				message.Body += "<BR>Message crypté par Almeto's MailCrypter<BR>" + Microsoft.VisualBasic.Constants.vbCrLf;
				message.Body += "<font color=red><a href='http://www.mailcrypter.example'></a></font><br><br>" + Microsoft.VisualBasic.Constants.vbCrLf;
				message.Body += this.TextBox5.Text + Microsoft.VisualBasic.Constants.vbCrLf;
				this.ProgressBar1.Value = 80;
				System.Windows.Forms.Application.DoEvents();
				// The attachment path must point at an existing file, so the file from
				// Button2_Click has to be written before sending; otherwise the exception goes to
				// the catch below.
				message.Attachments.Add(new MailAttachment(this.TextBox4.Text));
				this.ProgressBar1.Value = 90;
				System.Windows.Forms.Application.DoEvents();
				// The message goes to whatever server SmtpMail.SmtpServer names. This class never
				// sets that property.
				SmtpMail.Send(message);
				this.ProgressBar1.Value = 100;
				System.Windows.Forms.Application.DoEvents();
				Interaction.MsgBox("Message envoyé", MsgBoxStyle.OkOnly, null);
				this.ProgressBar1.Value = 0;
			}
			catch (System.Exception ex)
			{
				// On failure the progress bar keeps the value of the last step reached.
				Interaction.MsgBox(ex.ToString(), MsgBoxStyle.OkOnly, null);
			}
		}
		private void Button5_Click(object sender, System.EventArgs e)
		{
			this.SendMail();
		}
		private void MenuItem2_Click(object sender, System.EventArgs e)
		{
			// EndApp closes any files open through FileSystem and ends the process at once,
			// without the form's normal closing sequence.
			ProjectData.EndApp();
		}
		/// <summary>
		/// The Help menu handlers below only show fixed message text. The numbers in brackets in
		/// that text match the small labels placed beside each field.
		/// </summary>
		private void MenuItem4_Click(object sender, System.EventArgs e)
		{
			Interaction.MsgBox("AlmeTo's MailCrypter version 1.0" + Microsoft.VisualBasic.Constants.vbCrLf + Microsoft.VisualBasic.Constants.vbCrLf + "(C) AlmeTo 2004." + Microsoft.VisualBasic.Constants.vbCrLf + Microsoft.VisualBasic.Constants.vbCrLf + "L'auteur décline toute responsabilité liée à l'utilisation de ce logiciel." + Microsoft.VisualBasic.Constants.vbCrLf + "Veuillez respecter les lois sur le chiffrage des données en vigueur dans votre pays.", MsgBoxStyle.OkOnly, "A propos...");
		}
		private void MenuItem5_Click(object sender, System.EventArgs e)
		{
			Interaction.MsgBox("Le programme utilise le texte (1) pour le chiffrage des données." + Microsoft.VisualBasic.Constants.vbCrLf + "Il est possible de modifier ce texte manuellement ou d'utiliser un fichier présent sur internet pour le modifier." + Microsoft.VisualBasic.Constants.vbCrLf + "Il utilise ensuite le nom de fichier présent dans la zone (2), crypte ce fichier et enregistre le résultat dans le fichier désigner par la zone (3).", MsgBoxStyle.OkOnly, null);
		}
		private void MenuItem6_Click(object sender, System.EventArgs e)
		{
			// This help text states that encryption and decryption are the same operation, which
			// matches the XOR in Button2_Click.
			Interaction.MsgBox("Le programme utilise le texte (1) pour le déchiffrage des données." + Microsoft.VisualBasic.Constants.vbCrLf + "Il est possible de modifier ce texte manuellement ou d'utiliser un fichier présent sur internet pour le modifier." + Microsoft.VisualBasic.Constants.vbCrLf + "Il utilise ensuite le nom de fichier présent dans la zone (2), décrypte le fichier et enregistre le résultat dans le fichier désigner par la zone (3)." + Microsoft.VisualBasic.Constants.vbCrLf + "Dans cette version la manipulation de cryptage et décryptage sont semblables", MsgBoxStyle.OkOnly, null);
		}
		private void MenuItem7_Click(object sender, System.EventArgs e)
		{
			Interaction.MsgBox("Entrez votre adresse E-Mail dans la zone (4)." + Microsoft.VisualBasic.Constants.vbCrLf + "Entrez l'adresse du destinataire en (5)." + Microsoft.VisualBasic.Constants.vbCrLf + "Entrez l'objet de votre message dans la zone (6)." + Microsoft.VisualBasic.Constants.vbCrLf + "Si vous souhaitez envoyer un petit message non crypté au destinataire inscrivez le en (7)." + Microsoft.VisualBasic.Constants.vbCrLf + "Cliquez ensuite sur 'Envoyer'.", MsgBoxStyle.OkOnly, null);
		}
		private void MenuItem8_Click(object sender, System.EventArgs e)
		{
			Interaction.MsgBox("Entrez le nom de la page en (0)." + Microsoft.VisualBasic.Constants.vbCrLf + "Par exemple : www.mailcrypter.example" + Microsoft.VisualBasic.Constants.vbCrLf + "Puis cliquez sur 'Récupérer une page web'.", MsgBoxStyle.OkOnly, null);
		}
		private void Label1_Click(object sender, System.EventArgs e)
		{
		}
	}
}
