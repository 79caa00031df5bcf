/*
 * Runs a full-screen flash-card quiz for Windows CE. Each level is an XML file of question and
 * answer pairs with seen and right counts, stored under the program's Levels folder or in
 * subfolders of it. Screens are Panels built in code from Mycontrol widgets and torn down with
 * Dispose, and the shared field stage tells closebutton_Click which screen is on top. Control runs
 * from the registration check to registermenu or menu, then the level list (zistilevely over a
 * directory stack), then Levelmenu, and from there to the detail views or the quiz (clgamepanel,
 * spravzastavky, clickygameloop, nextpart). writexml saves the slovnik table after each answer or
 * edit; timer1 limits trial sessions and timer2 paces the reveal of a missed answer.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.ComponentModel;
using System.Windows.Forms;

using System.IO;
using System.Xml;
using System.Reflection;
using System.Runtime.InteropServices;
using Microsoft.WindowsCE.Forms;


namespace Pocketedu
{
	/// <summary>
	/// Summary description for Form1.
	/// </summary>
	public class Form1 : System.Windows.Forms.Form
	{

		///<summary>Frames Per Second.</summary>
		internal const float FramesPerSecond = 30.0f;
		///<summary>Seconds Per Frame.</summary>
		internal const float SecondsPerFrame = 1 / FramesPerSecond;

		/// <summary>
		/// Soft input panel switch from coredll. This form passes 1 to raise the on-screen keyboard
		/// before text entry and 0 to lower it afterwards.
		/// </summary>
		[DllImport("coredll.dll", EntryPoint="SipShowIM")]
		private static extern bool SipShowIM(int dwFlag);

		/// <summary>
		/// Set by checkregistration from the licence code in dataini.xml and by register. The
		/// constructor reads it to choose between registermenu and menu.
		/// </summary>
		private bool registered = false;
		private System.Reflection.Assembly asm =
			System.Reflection.Assembly.GetExecutingAssembly();
		/// <summary>
		/// Seconds counted by timer1_Tick during a trial session. At 50 the timeout notice appears
		/// and at 53 the program exits.
		/// </summary>
		private int trialtime = 0;
		/// <summary>
		/// Counts timer2 ticks while a missed question's right option is shown. 0 means the
		/// highlight is still to be drawn, and 20 ends the pause.
		/// </summary>
		private int ticktime = 0;
		/// <summary>
		/// Replaced by a fresh StopWatch after every answer. medzicas holds its start tick, so each
		/// answer is timed on its own.
		/// </summary>
		private StopWatch sw = new StopWatch();

		/// <summary>
		/// Stack of subfolder names below Levels, with the deepest last; directorycount is its
		/// depth. zistilevely, loadxml, writexml and Adddirectory all join the first directorycount
		/// entries into the current path, so a level file is read and written in the folder where
		/// it was picked. The stack has ten slots.
		/// </summary>
		private String[] directories = new String[10];
		private int directorycount = 0;
		/// <summary>
		/// Number of the screen on top, read by closebutton_Click: 1 main or registration menu, 2
		/// add level or folder dialog, 3 add item dialog, 4 level menu, 5 detail list, 6 item
		/// detail, 7 change item dialog, 8 serial entry. Each builder sets it before wiring its
		/// close button.
		/// </summary>
		private int stage;


		private System.Windows.Forms.Timer timer1;
		private System.Windows.Forms.Timer timer2;
		private System.Windows.Forms.MainMenu mainMenu1;

		/// <summary>
		/// Reused by every small dialog: add level, add folder, add item, change item and the exit
		/// prompt. Through this field, only the newest of them can be disposed.
		/// </summary>
		private Panel addnewitempanel;
		private Panel detailviewpanel;
		private Panel clickgamepanel;
		private Panel moredetailpanel;
		private Panel serialpanel;
		private Panel thankyoupanel;
		private Panel regfailedpanel;
		private Panel timeoutpanel;

		private ComboBox combogametype;
		private CheckBox cekbox;
		/// <summary>
		/// Holds whichever text box the current dialog reads: serial entry, level or folder name,
		/// or the answer of a new or changed item. For True/False items it is a box that is never
		/// added to the panel, kept in step by cekbox_CheckStateChanged.
		/// </summary>
		private TextBox odpovedtextbox;
		private TextBox otazkatextbox;

		#region Declaration


		/// <summary>
		/// Creates the Levels and Backup folders before anything reads them, then reads the
		/// registration state and builds the first screen. dataini.xml must already exist in the
		/// program folder, because checkregistration loads it directly.
		/// </summary>
		public Form1()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			if(!System.IO.Directory.Exists("\\Program Files\\Pocketedu\\Levels"))
				System.IO.Directory.CreateDirectory("\\Program Files\\Pocketedu\\Levels");
			
			if(!System.IO.Directory.Exists("\\Program Files\\Pocketedu\\Backup"))
				System.IO.Directory.CreateDirectory("\\Program Files\\Pocketedu\\Backup");


			checkregistration();

			if(!registered)
				registermenu();
			else
				menu();


		}



		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}

		/// <summary>
		/// timer1 ticks once per second for the trial limit, and timer2 keeps its default interval
		/// and drives the pause after a wrong answer. Neither is enabled here: continuebutton_Click
		/// starts timer1 and makerightpanel starts timer2.
		/// </summary>
		private void InitializeComponent()
		{
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.timer1 = new System.Windows.Forms.Timer();
			this.timer2 = new System.Windows.Forms.Timer();
			// 
			// timer1
			// 
			this.timer1.Interval = 1000;
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// timer2
			// 
			this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
			// 
			// Form1
			// 
			this.Menu = this.mainMenu1;
			this.Text = "PocketEdu";
			this.Load += new System.EventHandler(this.Form1_Load);

		}
		#endregion

		static void Main()
		{
			Application.Run(new Form1());
		}

		/// <summary>
		/// Removes the border, control box and menu bar and maximizes the form, so the 240×320
		/// panels built in code cover the display. This also removes the menu that
		/// InitializeComponent attached.
		/// </summary>
		private void Form1_Load(object sender, System.EventArgs e)
		{
			this.WindowState = FormWindowState.Maximized;
			this.FormBorderStyle = FormBorderStyle.None;
			this.ControlBox = false;
			this.Menu = null;
			this.Text = "PocketEdu";
		}

		#region General Functions
		/// <summary>
		/// Shortens a string to dlzka characters, the last three being dots; shorter strings come
		/// back unchanged. Example with dlzka 13: a 14-letter word keeps its first 10 letters after
		/// Remove(10, 4), and "..." brings it back to 13 characters. dlzka must be at least 3.
		/// </summary>
		private string vybodkuj(string povodnystring, int dlzka)
		{
			if(povodnystring.Length>dlzka)
				return  povodnystring.Remove(dlzka-3, povodnystring.Length -(dlzka-3))+"...";
			else
				return povodnystring;
		}


		#endregion

		#region Reg Functions

		/// <summary>
		/// Loads dataini.xml into the shared xml field. On the first run the file is rewritten with
		/// a zero licence code and first set to false, but the code tested below still comes from
		/// the document loaded before the rewrite. registered becomes true only when the stored
		/// code equals the literal that validate and register also use.
		/// </summary>
		private void checkregistration()
		{
			xml = new XmlDocument();
			xml.Load("\\Program Files\\Pocketedu\\dataini.xml");

			XmlNodeList firstrun = xml.GetElementsByTagName("firstrun");
			String first = firstrun[0].Attributes["first"].InnerText;

			if(first == "true")
			{
				XmlTextWriter writer = new XmlTextWriter("\\Program Files\\Pocketedu\\dataini.xml",null);
				writer.Formatting = Formatting.Indented;
				writer.WriteStartDocument(false);
				writer.WriteComment("This copy has been successfully registered on " + DateTime.Today);
				writer.WriteStartElement("data");
				writer.WriteStartElement("licence");
				writer.WriteAttributeString("code", "0000-0000-0000");
				writer.WriteEndElement();

				writer.WriteStartElement("firstrun");
				writer.WriteAttributeString("first", "false");
				writer.WriteEndElement();

				writer.WriteEndElement();
				writer.Flush();
				writer.Close();
			}

			XmlNodeList licence = xml.GetElementsByTagName("licence");
			String code = licence[0].Attributes["code"].InnerText;

			if(code == "SERIAL-PLACEHOLDER")
				registered = true;
			else
				registered = false;
		}

		/// <summary>
		/// Start screen for an unregistered copy. Continue starts the trial timer and opens the
		/// normal menu; Enter Serial opens the serial panel. stage 1 makes the close button ask
		/// before exiting.
		/// </summary>
		public void registermenu()
		{
			//nastavenie hl. panelu
			menupanel = new Panel();
			this.menupanel.Location = new System.Drawing.Point(0, 0);
			this.menupanel.Size = new System.Drawing.Size(240, 320);
			this.menupanel.BackColor = System.Drawing.Color.FromArgb(219,231,251);

			this.Controls.Add(this.menupanel);


			//Nastavenie pozadia menu
			Mycontrol backgroundpic = new Mycontrol();
			backgroundpic.obrazok = new Bitmap(asm.GetManifestResourceStream("Pocketedu.resources.background.unregistered.bmp"));
			backgroundpic.type = 3;	
			backgroundpic.Size = new System.Drawing.Size(240, 320);
			backgroundpic.Location = new System.Drawing.Point(0, 00);
			this.menupanel.Controls.Add(backgroundpic);


			//Pridanie a nastavenie prvkov menu

			Mycontrol continuebutton = new Mycontrol();
			continuebutton.text = "Continue";
			continuebutton.Size = new System.Drawing.Size(100, 25);
			continuebutton.Location = new System.Drawing.Point(65, 185);
			continuebutton.type = 2;
			this.menupanel.Controls.Add(continuebutton);
			continuebutton.Click+=new EventHandler(this.continuebutton_Click);
			continuebutton.BringToFront();

			Mycontrol enterserial = new Mycontrol();
			enterserial.text = "Enter Serial #";
			enterserial.Size = new System.Drawing.Size(150, 25);
			enterserial.Location = new System.Drawing.Point(40, 260);
			enterserial.type = 2;
			this.menupanel.Controls.Add(enterserial);
			enterserial.Click+=new EventHandler(this.enterserial_Click);
			enterserial.BringToFront();
			stage = 1;



			Mycontrol closebutton = new Mycontrol();
			closebutton.Location = new System.Drawing.Point(215 , 5 );
			closebutton.obrazok = new Bitmap(asm.GetManifestResourceStream("Pocketedu.resources.close.gif"));
			closebutton.type = 3;
			// The close icon is made square from the image width. Every close and more icon in
			// this form is sized this way.
			closebutton.Size = new System.Drawing.Size(closebutton.obrazok.Width, closebutton.obrazok.Width);
			this.menupanel.Controls.Add(closebutton);
			closebutton.BringToFront();

			closebutton.Click+=new EventHandler(this.closebutton_Click);


		}


		/// <summary>
		/// Starting timer1 here makes the session a timed trial: timer1_Tick counts seconds from
		/// this click.
		/// </summary>
		private void continuebutton_Click(Object sender, System.EventArgs e)
		{
			timer1.Enabled=true;
			this.menupanel.Dispose();
			menu();
		}

		private void enterserial_Click(Object sender, System.EventArgs e)
		{
			this.menupanel.Dispose();
			makeserialpanel();
			SipShowIM(1);
		}


		/// <summary>
		/// Full-screen serial entry with the logo and credits bands. The text box starts with the
		/// XXXX-XXXX-XXXX mask for the user to overwrite, and stage 8 makes the close button return
		/// to registermenu.
		/// </summary>
		private void makeserialpanel()
		{

			serialpanel = new Panel();
			serialpanel.Location = new System.Drawing.Point(0, 0);
			serialpanel.Size = new System.Drawing.Size(240, 320);
			serialpanel.BackColor = System.Drawing.Color.FromArgb(219,231,251);

			this.Controls.Add(serialpanel);


			Mycontrol topPanel = new Mycontrol();
			topPanel.obrazok = new Bitmap(asm.GetManifestResourceStream("Pocketedu.resources.background.logo.bmp"));
			topPanel.type = 3;	
			topPanel.Size = new System.Drawing.Size(240, 62);
			topPanel.Location = new System.Drawing.Point(0, 0);
			this.serialpanel.Controls.Add(topPanel);


			Mycontrol bottomPanel = new Mycontrol();
			bottomPanel.obrazok = new Bitmap(asm.GetManifestResourceStream("Pocketedu.resources.background.credits.bmp"));
			bottomPanel.type = 3;	
			bottomPanel.Size = new System.Drawing.Size(240, 62);
			bottomPanel.Location = new System.Drawing.Point(0, 288);
			this.serialpanel.Controls.Add(bottomPanel);

			Mycontrol texttovypis = new Mycontrol();
			texttovypis.text = "Please Enter Your\n Serial Number: ";
			texttovypis.textsize = 12;
			texttovypis.Location = new System.Drawing.Point(35, 70);
			texttovypis.Size = new System.Drawing.Size(180, 40);
			texttovypis.type = 1;
			this.serialpanel.Controls.Add(texttovypis);
			texttovypis.BringToFront();

			
			odpovedtextbox = new TextBox();
			this.odpovedtextbox.Location = new System.Drawing.Point(30, 125);
			this.odpovedtextbox.Font = new System.Drawing.Font("Courier New", 12, FontStyle.Regular);
			this.odpovedtextbox.Size = new System.Drawing.Size(180, 20);
			this.odpovedtextbox.Text = "XXXX-XXXX-XXXX";
			this.odpovedtextbox.Focus();
			this.serialpanel.Controls.Add(odpovedtextbox);
			odpovedtextbox.BringToFront();

			Mycontrol registerbutton = new Mycontrol();
			registerbutton.text = "Register";
			registerbutton.farbatextu = System.Drawing.Color.Blue;
			registerbutton.Size = new System.Drawing.Size(110, 25);
			registerbutton.Location = new System.Drawing.Point(60, 165);
			registerbutton.type = 2;
			this.serialpanel.Controls.Add(registerbutton);
			registerbutton.Click+=new EventHandler(this.registerbutton_Click);
			registerbutton.BringToFront();
			stage = 8;




			Mycontrol closebutton = new Mycontrol();
			closebutton.Location = new System.Drawing.Point(215 , 5 );
			closebutton.obrazok = new Bitmap(asm.GetManifestResourceStream("Pocketedu.resources.close.gif"));
			closebutton.type = 3;
			closebutton.Size = new System.Drawing.Size(closebutton.obrazok.Width, closebutton.obrazok.Width);
			this.serialpanel.Controls.Add(closebutton);
			closebutton.BringToFront();

			closebutton.Click+=new EventHandler(this.closebutton_Click);



		}

		/// <summary>
		/// Hides the soft keyboard, then passes the typed text to validate, which opens the
		/// thank-you or failure overlay on top of the serial panel.
		/// </summary>
		private void registerbutton_Click(Object sender, System.EventArgs e)
		{
			SipShowIM(0);
			validate(this.odpovedtextbox.Text);
		}


		/// <summary>
		/// An exact, case-sensitive comparison with the literal that checkregistration expects.
		/// Anything else, including the untouched mask, opens the failure panel.
		/// </summary>
		private void validate(String kod)
		{

			if(kod=="SERIAL-PLACEHOLDER")
				makethankyoupanel();
			else
				makeregfailedpanel();
		}


		/// <summary>
		/// Overlay above the serial panel. Go Play is its only button, and the licence is saved
		/// only when that button is clicked.
		/// </summary>
		private void makethankyoupanel() 
		{
			thankyoupanel = new Panel();
			this.thankyoupanel.Location = new System.Drawing.Point(20,40);
			this.thankyoupanel.Size = new System.Drawing.Size(200, 200);
			this.thankyoupanel.BackColor = System.Drawing.Color.FromArgb(219,231,251);

			this.Controls.Add(this.thankyoupanel);
			this.thankyoupanel.BringToFront();

			Mycontrol backgroundpic = new Mycontrol();
			backgroundpic.Location = new System.Drawing.Point(0,0);
			
			backgroundpic.type = 3;
			backgroundpic.obrazok = new Bitmap(asm.GetManifestResourceStream("Pocketedu.resources.background.thankyou.bmp"));
			backgroundpic.Size = new System.Drawing.Size(this.Width, this.Height);
			thankyoupanel.Controls.Add(backgroundpic);
			backgroundpic.BringToFront();


			Mycontrol goplaybutton = new Mycontrol();
			goplaybutton.text = "Go Play";
			goplaybutton.Location = new System.Drawing.Point(45,160);
			goplaybutton.Size = new System.Drawing.Size(110, 24);
			goplaybutton.type = 2;
			thankyoupanel.Controls.Add(goplaybutton);
			goplaybutton.BringToFront();


			goplaybutton.Click+=new EventHandler(this.goplaybutton_Click);

		}


		/// <summary>
		/// Disposes both overlays, saves the licence through register, then opens the main menu.
		/// timer1 is not started on this path, so the session has no time limit.
		/// </summary>
		private void goplaybutton_Click(Object sender, System.EventArgs e)
		{
			this.thankyoupanel.Dispose();
			this.serialpanel.Dispose();
			register();
			menu();
		}

		/// <summary>
		/// Overwrites dataini.xml with the accepted code and first set to false, so the next
		/// start's checkregistration sets registered. The field is also set at once for this
		/// session.
		/// </summary>
		private void register()
		{		
 
			this.registered = true;			
			XmlTextWriter writer = new XmlTextWriter("\\Program Files\\Pocketedu\\dataini.xml",null);		
			writer.Formatting = Formatting.Indented;
			writer.WriteStartDocument(false);			
			writer.WriteStartElement("data");
			writer.WriteStartElement("licence");
			writer.WriteAttributeString("code", "SERIAL-PLACEHOLDER");
			writer.WriteEndElement();

			writer.WriteStartElement("firstrun");
			writer.WriteAttributeString("first", "false");
			writer.WriteEndElement();

			writer.WriteEndElement();
			writer.Flush();
			writer.Close();


		}


		/// <summary>
		/// Overlay with an orange frame (a type 5 Mycontrol), a warning icon, a message and Try
		/// Again. The serial panel beneath stays in place.
		/// </summary>
		private void makeregfailedpanel()
		{

			regfailedpanel = new Panel();
			this.regfailedpanel.Location = new System.Drawing.Point(20,40);
			this.regfailedpanel.Size = new System.Drawing.Size(200, 180);
			this.regfailedpanel.BackColor = System.Drawing.Color.FromArgb(219,231,251);

			this.Controls.Add(this.regfailedpanel);
			this.regfailedpanel.BringToFront();


			Mycontrol backgroundpic = new Mycontrol();
			backgroundpic.Size = new System.Drawing.Size(200, 180);
			backgroundpic.Location = new System.Drawing.Point(0,0);
			backgroundpic.type = 5;	
			backgroundpic.farba = System.Drawing.Color.FromArgb(216,99,6);

			regfailedpanel.Controls.Add(backgroundpic);
			backgroundpic.BringToFront();


			Mycontrol warning = new Mycontrol();
			warning.Location = new System.Drawing.Point(75,10);
			warning.type = 3;
			warning.obrazok = new Bitmap(asm.GetManifestResourceStream("Pocketedu.resources.warning.gif"));
			warning.Size = new System.Drawing.Size(warning.obrazok.Width, warning.obrazok.Width);
			regfailedpanel.Controls.Add(warning);
			warning.BringToFront();




			Mycontrol textregfailed = new Mycontrol();
			textregfailed.text = "Wrong Serial \n  Number!";
			textregfailed.textsize = 17;
			textregfailed.farbatextu = System.Drawing.Color.Red; 
			textregfailed.Location = new System.Drawing.Point(17,60);
			textregfailed.Size = new System.Drawing.Size(180, 60);
			textregfailed.type = 1;
			regfailedpanel.Controls.Add(textregfailed);
			textregfailed.BringToFront();

			Mycontrol tryagainbutton = new Mycontrol();
			tryagainbutton.text = "Try Again";
			tryagainbutton.Location = new System.Drawing.Point(45,140);
			tryagainbutton.Size = new System.Drawing.Size(110, 24);
			tryagainbutton.type = 2;
			regfailedpanel.Controls.Add(tryagainbutton);
			tryagainbutton.BringToFront();


			tryagainbutton.Click+=new EventHandler(this.tryagainbutton_Click);

			// The warning icon is raised again after the later controls, so it stays above them.
			warning.BringToFront();

		}


		/// <summary>
		/// Removes only the failure overlay. The serial panel beneath is reused, with its box reset
		/// to the mask and the keyboard raised again.
		/// </summary>
		private void tryagainbutton_Click(Object sender, System.EventArgs e)
		{
			this.regfailedpanel.Dispose();
			this.odpovedtextbox.Text = "XXXX-XXXX-XXXX";
			SipShowIM(1);
		}


		/// <summary>
		/// Notice that timer1_Tick shows at 50 seconds. It has no buttons, because the same timer
		/// ends the program three ticks later.
		/// </summary>
		private void maketimeoutpanel()
		{

			timeoutpanel = new Panel();
			this.timeoutpanel.Location = new System.Drawing.Point(20,40);
			this.timeoutpanel.Size = new System.Drawing.Size(200, 180);
			this.timeoutpanel.BackColor = System.Drawing.Color.FromArgb(219,231,251);

			this.Controls.Add(this.timeoutpanel);
			this.timeoutpanel.BringToFront();


			Mycontrol backgroundpic = new Mycontrol();
			backgroundpic.Size = new System.Drawing.Size(200, 180);
			backgroundpic.Location = new System.Drawing.Point(0,0);
			backgroundpic.type = 5;	
			backgroundpic.farba = System.Drawing.Color.FromArgb(216,99,6);

			timeoutpanel.Controls.Add(backgroundpic);
			backgroundpic.BringToFront();


			Mycontrol texttimeout = new Mycontrol();
			texttimeout.text = "Playing time \n  is over";
			texttimeout.textsize = 17;
			texttimeout.farbatextu = System.Drawing.Color.DarkOrange; 
			texttimeout.Location = new System.Drawing.Point(17,15);
			texttimeout.Size = new System.Drawing.Size(180, 60);
			texttimeout.type = 1;
			timeoutpanel.Controls.Add(texttimeout);
			texttimeout.BringToFront();

			Mycontrol textregistersoon = new Mycontrol();
			textregistersoon.text = "We hope you like\nthis game and you\nregister it soon.";
			textregistersoon.textsize = 12;
			textregistersoon.farbatextu = System.Drawing.Color.Black; 
			textregistersoon.Location = new System.Drawing.Point(17,70);
			textregistersoon.Size = new System.Drawing.Size(180, 90);
			textregistersoon.type = 1;
			timeoutpanel.Controls.Add(textregistersoon);
			textregistersoon.BringToFront();

		}




		#endregion

		#region MenuPanel

		/// <summary>
		/// Shared by registermenu and menu. Every handler that leaves the list disposes it through
		/// this field before it builds the next screen.
		/// </summary>
		private Panel menupanel;
		/// <summary>
		/// Builds the level list for the current folder. zistilevely fills polelevelov, and at most
		/// four rows show entries starting at levelscroll 0. Files show their name without its last
		/// four characters (the .xml that Addlevel adds) and a file icon; subfolders keep their
		/// full name, a green tint and a folder icon. Inside a subfolder a Back button follows the
		/// rows, scroll arrows appear when there are more than four entries, and three links open
		/// the add and backup actions.
		/// </summary>
		public void menu()
		{

			//nastavenie hl. panelu
			menupanel = new Panel();
			this.menupanel.Location = new System.Drawing.Point(0, 0);
			this.menupanel.Size = new System.Drawing.Size(240, 320);
			this.menupanel.BackColor = System.Drawing.Color.FromArgb(219,231,251);

			this.Controls.Add(this.menupanel);


			//Nastavenie pozadia menu
			Mycontrol topPanel = new Mycontrol();
			topPanel.obrazok = new Bitmap(asm.GetManifestResourceStream("Pocketedu.resources.background.logo.bmp"));
			topPanel.type = 3;	
			topPanel.Size = new System.Drawing.Size(240, 62);
			topPanel.Location = new System.Drawing.Point(0, 0);
			this.menupanel.Controls.Add(topPanel);

			Mycontrol bottomPanel = new Mycontrol();
			bottomPanel.obrazok = new Bitmap(asm.GetManifestResourceStream("Pocketedu.resources.background.credits.bmp"));
			bottomPanel.type = 3;	
			bottomPanel.Size = new System.Drawing.Size(240, 62);
			bottomPanel.Location = new System.Drawing.Point(0, 288);
			this.menupanel.Controls.Add(bottomPanel);


			Mycontrol selectLevel = new Mycontrol();
			selectLevel.text = "Select Level To Play:";
			selectLevel.Location = new System.Drawing.Point(15, 60);
			selectLevel.Size = new System.Drawing.Size(200, 20);
			selectLevel.textsize = 10;
			this.menupanel.Controls.Add(selectLevel);
			selectLevel.BringToFront();

	
			zistilevely();

			// A rebuilt list always starts at the top; scrollit later shifts these same four row
			// controls instead of making new ones.
			levelscroll = 0;
			// Example: 6 entries give 4 rows plus scroll arrows; 3 entries give 3 rows and no
			// arrows.
			int max = 4;
			if(pocetlevelov<max)
				max = pocetlevelov;
			int i;
			for(i=0; i<max; i++)
			{
				vyberlevela[i]				 = new Mycontrol();
				vyberlevela[i].Location		 = new System.Drawing.Point(15, i*32+80);
				vyberlevela[i].Size			 = new System.Drawing.Size(190, 30);
				vyberlevela[i].type			 = 7;
				// ID is the row's index into polelevelov, which vyberlevela_Click reads to open
				// that entry.
				vyberlevela[i].ID			 = i + levelscroll;
				if(polelevelov[i+levelscroll,1] == "0")
				{
					vyberlevela[i].text = polelevelov[i+levelscroll,0].Remove(polelevelov[i+levelscroll,0].Length-4,4);
					this.makelevelcaption(vyberlevela[i]);

					vyberlevela[i].obrazok = new Bitmap(asm.GetManifestResourceStream("Pocketedu.resources.file.gif"));
				}
				else
				{
					vyberlevela[i].farba = System.Drawing.Color.FromArgb(199,221,201);
					vyberlevela[i].text = polelevelov[i+levelscroll,0];
					makelevelcaption(vyberlevela[i]);
					vyberlevela[i].obrazok = new Bitmap(asm.GetManifestResourceStream("Pocketedu.resources.folder.gif"));

				}


				this.menupanel.Controls.Add(vyberlevela[i]);
				vyberlevela[i].BringToFront();

				
				vyberlevela[i].Click+=new EventHandler(this.vyberlevela_Click);
			}

			if(directorycount>0)
			{
				Mycontrol backbutton = new Mycontrol();
				backbutton.text = "Back";
				backbutton.Size = new System.Drawing.Size(190, 20);
				// The loop leaves i at the row count, so Back sits just under the last row; with 2
				// rows it lands at y 144.
				backbutton.Location = new System.Drawing.Point(15, i*32+80);
				backbutton.type = 2;
				this.menupanel.Controls.Add(backbutton);
				backbutton.BringToFront();


				backbutton.Click+=new EventHandler(this.backbutton_Click);

			}


			if(pocetlevelov>4)
			{
				Mycontrol levelscrollup = new Mycontrol();
				levelscrollup.Size = new System.Drawing.Size(20, 20);
				levelscrollup.Location = new System.Drawing.Point(210, 83);
				levelscrollup.type = 3;
				levelscrollup.obrazok = new Bitmap(asm.GetManifestResourceStream("Pocketedu.resources.buttons.uparrow.bmp"));

				this.menupanel.Controls.Add(levelscrollup);
				levelscrollup.BringToFront();
				levelscrollup.Click+=new EventHandler(this.levelscrollup_Click);

				Mycontrol levelscrolldown = new Mycontrol();
				levelscrolldown.Size = new System.Drawing.Size(20, 20);
				levelscrolldown.Location = new System.Drawing.Point(210, 180);
				levelscrolldown.type = 3;
				levelscrolldown.obrazok = new Bitmap(asm.GetManifestResourceStream("Pocketedu.resources.buttons.downarrow.bmp"));
				this.menupanel.Controls.Add(levelscrolldown);
				levelscrolldown.BringToFront();
				levelscrolldown.Click+=new EventHandler(this.levelscrolldown_Click);


			}





			Mycontrol addDirectory = new Mycontrol();
			addDirectory.text = "Add Directory";
			addDirectory.Size = new System.Drawing.Size(150, 20);
			addDirectory.Location = new System.Drawing.Point(15, 230);
			addDirectory.type = 4;
			addDirectory.farbatextu = System.Drawing.Color.Blue;
			this.menupanel.Controls.Add(addDirectory);
			addDirectory.BringToFront();
			addDirectory.Click+=new EventHandler(this.adddirectoryvypis_Click);


			Mycontrol addFile = new Mycontrol();
			addFile.text = "Add Blank Level";
			addFile.Size = new System.Drawing.Size(150, 20);
			addFile.Location = new System.Drawing.Point(15, 250);
			addFile.type = 4;
			addFile.farbatextu = System.Drawing.Color.Blue;
			this.menupanel.Controls.Add(addFile);
			addFile.BringToFront();
			addFile.Click+=new EventHandler(this.addnewlevelvypis_Click);

			Mycontrol backup = new Mycontrol();
			backup.text = "Backup Progress";
			backup.Size = new System.Drawing.Size(150, 20);
			backup.Location = new System.Drawing.Point(15, 270);
			backup.type = 4;
			backup.farbatextu = System.Drawing.Color.Blue;
			this.menupanel.Controls.Add(backup);
			backup.BringToFront();
			backup.Click+=new EventHandler(this.backupvypis_Click);



			stage = 1;



			Mycontrol closebutton = new Mycontrol();
			closebutton.Location = new System.Drawing.Point(215 , 5 );
			closebutton.obrazok = new Bitmap(asm.GetManifestResourceStream("Pocketedu.resources.close.gif"));
			closebutton.type = 3;
			closebutton.Size = new System.Drawing.Size(closebutton.obrazok.Width, closebutton.obrazok.Width);
			this.menupanel.Controls.Add(closebutton);
			closebutton.BringToFront();

			closebutton.Click+=new EventHandler(this.closebutton_Click);

		}

		/// <summary>
		/// Fits a level name into a 190×30 row by trying wider wraps with smaller fonts. dlhytext
		/// reports its line count through the shared pocetriadkov, so the field is reset before
		/// each try. One line at width 16 keeps size 12. Otherwise the name is wrapped at width 20
		/// with size 10, then at width 21 with size 9, and more than two lines there falls back to
		/// width 30 with size 7.
		/// </summary>
		private void makelevelcaption(object sender)
		{
			Mycontrol textovepole = (Mycontrol)sender;
			String vstup = textovepole.text;
			pocetriadkov = 0;
			textovepole.text = dlhytext(vstup, 16);

			if(pocetriadkov>1)
			{
				textovepole.textsize = 10;
				pocetriadkov = 0;
				textovepole.text = dlhytext(vstup, 20);
				if(pocetriadkov>1)
				{		
					textovepole.textsize = 9;
					pocetriadkov = 0;
					textovepole.text = dlhytext(vstup, 21);

					if(pocetriadkov>2)
					{		
						textovepole.textsize = 7;
						textovepole.text = dlhytext(vstup, 30);
					}
				}
			}
			else
				textovepole.textsize = 12;


		}

		private void backbutton_Click(Object sender, System.EventArgs e)
		{
			goback();
		}


		private void backupvypis_Click(Object sender, System.EventArgs e)
		{
			backup();
		}

		private void addnewlevelvypis_Click(Object sender, System.EventArgs e)
		{
			novylevelokno();
		}

		private void adddirectoryvypis_Click(Object sender, System.EventArgs e)
		{
			novyadresarokno();
		}

		/// <summary>
		/// Dialog for a new empty level, with a name box and a game type combo. gametype is reset
		/// to 0 first, so leaving the combo at "Pick one" creates a Classic level. The combo
		/// indices 0 and 1 are the numbers loadxml and the quiz use for Classic and True/False.
		/// </summary>
		private void novylevelokno()
		{

			SipShowIM(1);
			addnewitempanel = new Panel();
			this.addnewitempanel.Size = new System.Drawing.Size(200, 180);
			this.addnewitempanel.Location = new System.Drawing.Point(20,20);
			this.addnewitempanel.BackColor = System.Drawing.Color.FromArgb(219,231,251);

			this.Controls.Add(this.addnewitempanel);
			this.addnewitempanel.BringToFront();



			Mycontrol backgroundpic = new Mycontrol();
			backgroundpic.Size = new System.Drawing.Size(200, 180);
			backgroundpic.Location = new System.Drawing.Point(0,0);
			backgroundpic.type = 5;	
			backgroundpic.farba = System.Drawing.Color.FromArgb(216,99,6);

			addnewitempanel.Controls.Add(backgroundpic);
			backgroundpic.BringToFront();




			Mycontrol addedtextlevel = new Mycontrol();
			addedtextlevel.text = "Adding Blank Level:";
			addedtextlevel.textsize = 10;
			addedtextlevel.Location = new System.Drawing.Point(5,5);
			addedtextlevel.Size = new System.Drawing.Size(180, 20);
			addedtextlevel.type = 4;
			addnewitempanel.Controls.Add(addedtextlevel);
			addedtextlevel.BringToFront();


			Mycontrol lname = new Mycontrol();
			lname.text = "Level Name: ";
			lname.Location = new System.Drawing.Point(20,35);
			lname.Size = new System.Drawing.Size(150,20);
			this.addnewitempanel.Controls.Add(lname);
			lname.BringToFront();




			odpovedtextbox = new TextBox();
			this.odpovedtextbox.Location = new System.Drawing.Point(90,60);
			this.odpovedtextbox.Font = new System.Drawing.Font("Courier New", 12, FontStyle.Regular);
			this.odpovedtextbox.Size = new System.Drawing.Size(100, 20);
			this.addnewitempanel.Controls.Add(odpovedtextbox);
			odpovedtextbox.BringToFront();

			Mycontrol ltype = new Mycontrol();
			ltype.text = "Level Type: ";
			ltype.Location = new System.Drawing.Point(20,85);
			ltype.Size = new System.Drawing.Size(150,20);
			this.addnewitempanel.Controls.Add(ltype);
			ltype.BringToFront();


			gametype =0;
			combogametype = new ComboBox();
			this.combogametype.Location = new System.Drawing.Point(90,110);
			this.combogametype.Size = new System.Drawing.Size(100,20);
			this.combogametype.Text = "Pick one";
			this.combogametype.Font = new System.Drawing.Font("Courier New", 12, FontStyle.Regular);
			this.combogametype.Items.Add("Classic");
			this.combogametype.Items.Add("True/False");
			this.addnewitempanel.Controls.Add(combogametype);
			combogametype.BringToFront();			
			this.combogametype.SelectedIndexChanged+=new EventHandler(this.combogametype_SelectedIndexChanged);



			Mycontrol additbutton = new Mycontrol();
			additbutton.text = "Add it";
			additbutton.Location = new System.Drawing.Point(120, 140);
			additbutton.Size = new System.Drawing.Size(70, 24);
			additbutton.type = 2;
			addnewitempanel.Controls.Add(additbutton);
			additbutton.BringToFront();

			additbutton.Click+=new EventHandler(this.addlevelbutton_Click);


			stage = 2;



			Mycontrol closebutton = new Mycontrol();
			closebutton.Location = new System.Drawing.Point(175 , 5 );
			closebutton.obrazok = new Bitmap(asm.GetManifestResourceStream("Pocketedu.resources.close.gif"));
			closebutton.type = 3;
			closebutton.Size = new System.Drawing.Size(closebutton.obrazok.Width, closebutton.obrazok.Width);
			this.addnewitempanel.Controls.Add(closebutton);
			closebutton.BringToFront();

			closebutton.Click+=new EventHandler(this.closebutton_Click);

		}

		private void combogametype_SelectedIndexChanged(Object sender, System.EventArgs e)
		{
			gametype = this.combogametype.SelectedIndex;
		}


		/// <summary>
		/// Same layout as novylevelokno but with only a name box. Add it creates the folder inside
		/// the folder now listed.
		/// </summary>
		private void novyadresarokno()
		{
			
			SipShowIM(1);
			addnewitempanel = new Panel();
			this.addnewitempanel.Size = new System.Drawing.Size(200, 180);
			this.addnewitempanel.Location = new System.Drawing.Point(20,20);
			this.addnewitempanel.BackColor = System.Drawing.Color.FromArgb(219,231,251);

			this.Controls.Add(this.addnewitempanel);
			this.addnewitempanel.BringToFront();



			Mycontrol backgroundpic = new Mycontrol();
			backgroundpic.Size = new System.Drawing.Size(200, 180);
			backgroundpic.Location = new System.Drawing.Point(0,0);
			backgroundpic.type = 5;	
			backgroundpic.farba = System.Drawing.Color.FromArgb(216,99,6);

			addnewitempanel.Controls.Add(backgroundpic);
			backgroundpic.BringToFront();




			Mycontrol addedtextdirectory = new Mycontrol();
			addedtextdirectory.text = "Adding Directory:";
			addedtextdirectory.textsize = 10;
			addedtextdirectory.Location = new System.Drawing.Point(5,5);
			addedtextdirectory.Size = new System.Drawing.Size(180, 20);
			addedtextdirectory.type = 4;
			addnewitempanel.Controls.Add(addedtextdirectory);
			addedtextdirectory.BringToFront();


			Mycontrol lname = new Mycontrol();
			lname.text = "Dir. Name: ";
			lname.Location = new System.Drawing.Point(20,35);
			lname.Size = new System.Drawing.Size(150,20);
			this.addnewitempanel.Controls.Add(lname);
			lname.BringToFront();




			odpovedtextbox = new TextBox();
			this.odpovedtextbox.Location = new System.Drawing.Point(90,65);
			this.odpovedtextbox.Font = new System.Drawing.Font("Courier New", 12, FontStyle.Regular);
			this.odpovedtextbox.Size = new System.Drawing.Size(100, 20);
			this.addnewitempanel.Controls.Add(odpovedtextbox);
			odpovedtextbox.BringToFront();




			Mycontrol adddirbutton = new Mycontrol();
			adddirbutton.text = "Add it";
			adddirbutton.Location = new System.Drawing.Point(120, 140);
			adddirbutton.Size = new System.Drawing.Size(70, 24);
			adddirbutton.type = 2;
			addnewitempanel.Controls.Add(adddirbutton);
			adddirbutton.BringToFront();

			adddirbutton.Click+=new EventHandler(this.adddirbutton_Click);


			stage = 2;



			Mycontrol closebutton = new Mycontrol();
			closebutton.Location = new System.Drawing.Point(175 , 5 );
			closebutton.obrazok = new Bitmap(asm.GetManifestResourceStream("Pocketedu.resources.close.gif"));
			closebutton.type = 3;
			closebutton.Size = new System.Drawing.Size(closebutton.obrazok.Width, closebutton.obrazok.Width);
			this.addnewitempanel.Controls.Add(closebutton);
			closebutton.BringToFront();

			closebutton.Click+=new EventHandler(this.closebutton_Click);
		}


		/// <summary>
		/// levelscroll may grow only while four rows still fit. With 6 entries it stops at 2,
		/// showing entries 2 to 5.
		/// </summary>
		private void levelscrolldown_Click(Object sender, System.EventArgs e)
		{
			if(levelscroll+1<=pocetlevelov-4) levelscroll ++;
			this.scrollit();

		}

		private void levelscrollup_Click(Object sender, System.EventArgs e)
		{
			if(levelscroll>0) levelscroll --;
			this.scrollit();
		}

		/// <summary>
		/// Refills the four existing row controls from polelevelov starting at levelscroll, setting
		/// each one's ID, caption, tint and icon again before repainting it. The arrows exist only
		/// with more than four entries, so menu has created all four rows.
		/// </summary>
		private void scrollit()
		{
			for(int i=0; i<4;i++)
			{
				vyberlevela[i].ID  = i+levelscroll;
				if(polelevelov[i+levelscroll,1] == "0")
				{
					
					vyberlevela[i].text = polelevelov[i+levelscroll,0].Remove(polelevelov[i+levelscroll,0].Length-4,4);
					vyberlevela[i].farba = System.Drawing.Color.FromArgb(209,221,241);
					makelevelcaption(vyberlevela[i]);
					vyberlevela[i].obrazok = new Bitmap(asm.GetManifestResourceStream("Pocketedu.resources.file.gif"));



				}
				else
				{
					vyberlevela[i].text = polelevelov[i+levelscroll,0];
					makelevelcaption(vyberlevela[i]);
					vyberlevela[i].farba = System.Drawing.Color.FromArgb(199,221,201);
					vyberlevela[i].obrazok = new Bitmap(asm.GetManifestResourceStream("Pocketedu.resources.folder.gif"));
				}
				vyberlevela[i].Refresh();
			}
		}




		/// <summary>
		/// Row controls of the level list. menu fills at most the first four, and scrollit reuses
		/// them.
		/// </summary>
		public Mycontrol[] vyberlevela = new Mycontrol[9];

		#endregion

		#region LevelPanel
		private Panel levelmenupanel;
		/// <summary>
		/// Overview screen of the chosen level. loadxml runs first, so the figures shown are the
		/// saved ones: items, answered, proficiency, mastered, playing time and the count from
		/// totalminimal. These rows sit odstep = 18 pixels apart, starting at y 80. Play appears
		/// only with five or more items; otherwise a red note says how many are missing, so 3 items
		/// give "at least 2 Items".
		/// </summary>
		public void Levelmenu()
		{



			//nastavenie hl. panelu
			levelmenupanel = new Panel();
			this.levelmenupanel.Location = new System.Drawing.Point(0, 0);
			this.levelmenupanel.Size = new System.Drawing.Size(240, 320);
			this.levelmenupanel.BackColor = System.Drawing.Color.FromArgb(219,231,251);

			this.Controls.Add(this.levelmenupanel);


			loadxml();


			//Nastavenie pozadia menu
			Mycontrol topPanel = new Mycontrol();
			topPanel.obrazok = new Bitmap(asm.GetManifestResourceStream("Pocketedu.resources.background.logo.bmp"));
			topPanel.type = 3;	
			topPanel.Size = new System.Drawing.Size(240, 62);
			topPanel.Location = new System.Drawing.Point(0, 0);
			this.levelmenupanel.Controls.Add(topPanel);

			Mycontrol bottomPanel = new Mycontrol();
			bottomPanel.obrazok = new Bitmap(asm.GetManifestResourceStream("Pocketedu.resources.background.credits.bmp"));
			bottomPanel.type = 3;	
			bottomPanel.Size = new System.Drawing.Size(240, 62);
			bottomPanel.Location = new System.Drawing.Point(0, 288);
			this.levelmenupanel.Controls.Add(bottomPanel);


			int odstep = 18;

			Mycontrol lname = new Mycontrol();
			lname.text = "Level:";
			lname.type = 4;
			lname.Size = new System.Drawing.Size(100, 20);
			lname.Location = new System.Drawing.Point(35,60);
			this.levelmenupanel.Controls.Add(lname);


			Mycontrol levelname = new Mycontrol();
			// The name loses its last four characters (the .xml extension) and is cut to 13
			// characters by vybodkuj.
			levelname.text = vybodkuj(levelfilename.Remove(levelfilename.Length-4,4),13);
			levelname.Size = new System.Drawing.Size(200, 20);
			levelname.Location = new System.Drawing.Point(100,60);
			levelname.BackColor = System.Drawing.Color.FromArgb(219,231,251);
			levelname.type = 1;
			this.levelmenupanel.Controls.Add(levelname);
			levelname.BringToFront();

			Mycontrol questionsanswered = new Mycontrol();
			questionsanswered.text = "Answered: " + totalseen;
			questionsanswered.Size = new System.Drawing.Size(200, 20);
			questionsanswered.Location = new System.Drawing.Point(50,odstep+80);
			questionsanswered.BackColor = System.Drawing.Color.FromArgb(219,231,251);
			questionsanswered.type = 1;
			this.levelmenupanel.Controls.Add(questionsanswered);

			Mycontrol timelevel = new Mycontrol();
			// Seconds below 10 get a leading zero, so 3 minutes 7 seconds reads 3:07.
			if(totalplayingseconds<10)
			timelevel.text = "Time: "+totalplayingminutes+":0"+totalplayingseconds;
			else
			timelevel.text = "Time: "+totalplayingminutes+":"+totalplayingseconds;

			timelevel.Size = new System.Drawing.Size(150, 20);
			timelevel.Location = new System.Drawing.Point(50,odstep*4+80);
			timelevel.BackColor = System.Drawing.Color.FromArgb(219,231,251);
			timelevel.type = 1;
			this.levelmenupanel.Controls.Add(timelevel);


			Mycontrol answermastered = new Mycontrol();
			answermastered.text = "Mastered: " + learned;
			answermastered.Size = new System.Drawing.Size(200, 20);
			answermastered.Location = new System.Drawing.Point(50,odstep*3+80);
			answermastered.BackColor = System.Drawing.Color.FromArgb(219,231,251);
			answermastered.type = 1;
			this.levelmenupanel.Controls.Add(answermastered);


			Mycontrol procentualnyvysledok = new Mycontrol();

			// Right answers over seen answers across all items, rounded by Convert.ToInt16: 7
			// right out of 9 seen is 77.8, shown as 78%. With nothing seen yet it shows n/a and
			// skips the division.
			if(totalseen==0)
				procentualnyvysledok.text = "Proficiency: n/a";
			else
				procentualnyvysledok.text = "Proficiency: " + System.Convert.ToInt16(System.Convert.ToDouble(totaltotcorrect)/System.Convert.ToDouble(totalseen)*100)+"%";

			procentualnyvysledok.Size = new System.Drawing.Size(200, 20);
			procentualnyvysledok.Location = new System.Drawing.Point(50,odstep*2+80);
			procentualnyvysledok.BackColor = System.Drawing.Color.FromArgb(219,231,251);
			procentualnyvysledok.type = 1;
			this.levelmenupanel.Controls.Add(procentualnyvysledok);
			
			procentualnyvysledok.BringToFront();

			answermastered.BringToFront();

			timelevel.BringToFront();

			Mycontrol questionsnumber = new Mycontrol();
			questionsnumber.text = "Items: " + pocetotazok;
			questionsnumber.Size = new System.Drawing.Size(200, 20);
			questionsnumber.Location = new System.Drawing.Point(50,80);
			questionsnumber.BackColor = System.Drawing.Color.FromArgb(219,231,251);
			questionsnumber.type = 1;
			this.levelmenupanel.Controls.Add(questionsnumber);



			Mycontrol minimal = new Mycontrol();
			minimal.text = "Minimal: " + totalminimal();
			minimal.Size = new System.Drawing.Size(200, 20);
			minimal.Location = new System.Drawing.Point(50,odstep*5+80);
			minimal.BackColor = System.Drawing.Color.FromArgb(219,231,251);
			minimal.type = 1;
			this.levelmenupanel.Controls.Add(minimal);



			Mycontrol actions = new Mycontrol();
			actions.text = "Actions:";
			actions.type = 4;
			actions.Size = new System.Drawing.Size(100, 20);
			actions.Location = new System.Drawing.Point(35,190);
			this.levelmenupanel.Controls.Add(actions);




			Mycontrol addnew = new Mycontrol();
			addnew.text = "Add New Item";
			addnew.type = 1;
			addnew.farbatextu = System.Drawing.Color.Blue;
			addnew.Size = new System.Drawing.Size(200, 20);
			addnew.Location = new System.Drawing.Point(50,210);
			addnew.type = 4;
			this.levelmenupanel.Controls.Add(addnew);
			addnew.Click+=new EventHandler(this.addnewvypis_Click);


			Mycontrol detailview = new Mycontrol();
			detailview.text = "Detailed View";
			detailview.type = 1;
			detailview.farbatextu = System.Drawing.Color.Blue;
			detailview.Size = new System.Drawing.Size(200, 20);
			detailview.Location = new System.Drawing.Point(50,230);
			detailview.type = 4;
			this.levelmenupanel.Controls.Add(detailview);
			detailview.Click+=new EventHandler(this.detailvypis_Click);

			if(pocetotazok<5)
			{
				Mycontrol upozornenie5 = new Mycontrol();
				upozornenie5.text = "You need to add at \nleast "+ (5-pocetotazok)+ " Items.";
				upozornenie5.Size = new System.Drawing.Size(200, 50);
				upozornenie5.Location = new System.Drawing.Point(20,250);
				upozornenie5.farbatextu = System.Drawing.Color.Red;
				this.levelmenupanel.Controls.Add(upozornenie5);
			}
			else
			{
				Mycontrol playthegame = new Mycontrol();
				playthegame.text = "Play";
				playthegame.Size = new System.Drawing.Size(100, 25);
				playthegame.Location = new System.Drawing.Point(50,255);
				playthegame.type = 2;
				this.levelmenupanel.Controls.Add(playthegame);
				playthegame.Click +=new EventHandler(playclickbutton_Click);			

			}






			stage = 4;



			Mycontrol closebutton = new Mycontrol();
			closebutton.Location = new System.Drawing.Point(215 , 5 );
			closebutton.obrazok = new Bitmap(asm.GetManifestResourceStream("Pocketedu.resources.close.gif"));
			closebutton.type = 3;
			closebutton.Size = new System.Drawing.Size(closebutton.obrazok.Width, closebutton.obrazok.Width);
			this.levelmenupanel.Controls.Add(closebutton);
			closebutton.BringToFront();

			closebutton.Click+=new EventHandler(this.closebutton_Click);

		}

		/// <summary>
		/// Adds up a per-item count over all items. Each count is 10×(0.9×seen − right), rounded,
		/// plus one; it is raised until seen plus the count reaches 16, and floored at 0. The 16
		/// matches loadxml's mastery rule of more than 15 seen. Examples: an unseen item gives 1,
		/// raised to 16; seen 10 and right 8 give 11; seen 20 and right 20 give −19, raised to −4,
		/// then floored to 0.
		/// </summary>
		public int totalminimal()
		{
			int spolu = 0;

			for(int i=0; i<pocetotazok; i++)
			{
				int	minimum = System.Convert.ToInt16((10*(0.9*System.Convert.ToDouble(slovnik[i,2])-System.Convert.ToDouble(slovnik[i,3]))))+1;
				if((minimum+System.Convert.ToInt16(slovnik[i,2])<16))
					minimum = 16-System.Convert.ToInt16(slovnik[i,2]);
				if(minimum<0)
					minimum = 0;
				spolu +=minimum;
			
			}


			return spolu;

		}


		private void playgamebutton_Click(Object sender, System.EventArgs e)
		{
			this.levelmenupanel.Dispose();
		}

		/// <summary>
		/// Disposes the level menu and builds the quiz screen, which loads the level again itself.
		/// </summary>
		private void playclickbutton_Click(Object sender, System.EventArgs e)
		{
			this.levelmenupanel.Dispose();
			clgamepanel();
		}


		private void detailvypis_Click(Object sender, System.EventArgs e)
		{
			
			this.levelmenupanel.Dispose();
			makedetailpanel();
		}

		/// <summary>
		/// Table of up to 18 items, one 14-pixel row each from y 30, showing question, answer and
		/// percent right. Classic and type 115 rows cut the answer to 15 characters, in MS Gothic
		/// for type 115. True/False rows give the question 20 characters and show "1" as True and
		/// anything else as False. Even rows are shaded; mastered rows (column 4 is "1") turn
		/// SpringGreen with a type 6 score cell. Tapping any cell opens makemoredetailpanel for its
		/// ID.
		/// </summary>
		private void makedetailpanel()
		{
			detailscroll = 0;

			detailviewpanel = new Panel();
			this.detailviewpanel.Size = new System.Drawing.Size(240, 320);
			this.detailviewpanel.Location = new System.Drawing.Point(0, 0);
			this.detailviewpanel.BackColor = System.Drawing.Color.FromArgb(219,231,251);

			this.Controls.Add(this.detailviewpanel);
			this.detailviewpanel.BringToFront();

			Mycontrol levelname2 = new Mycontrol();
			levelname2.Size = new System.Drawing.Size(200, 30);
			levelname2.Location = new System.Drawing.Point(20,0);
			levelname2.farbatextu = System.Drawing.Color.FromArgb(216,99,6);
			levelname2.text = levelfilename.Remove(levelfilename.Length-4,4);
			
			// A name of 15 or more characters, extension included, keeps the default size and
			// moves down 5 pixels; a shorter one gets size 20.
			if(levelfilename.Length>=15)
			{
				levelname2.Location = new System.Drawing.Point(20,5);
			}
			else
			{
				levelname2.textsize = 20;
			}

			this.detailviewpanel.Controls.Add(levelname2);
			levelname2.BringToFront();


			// With 18 rows the last one sits at y 268, above the Prev and Next buttons at y 290.
			int odstep = 18;
			
			if(pocetotazok<odstep)
				odstep = pocetotazok;

			for(int i=0; i<odstep; i++)
			{
				DetailItemquestion[i] = new Mycontrol();
				DetailItemquestion[i].Location = new System.Drawing.Point(5,i*14+30);
				DetailItemquestion[i].Size = new System.Drawing.Size(95,15);
				DetailItemquestion[i].type = 1;
				DetailItemquestion[i].ID = i;
				DetailItemquestion[i].text = this.vybodkuj(slovnik[i,0],13);
				DetailItemquestion[i].textsize = 8;
				DetailItemquestion[i].Click+=new EventHandler(this.moredetail_click);

				DetailItemanswer[i] = new Mycontrol();
				DetailItemanswer[i].type = 1;
				DetailItemanswer[i].ID = i;
				if(gametype == 0 || gametype == 115)
				{
					DetailItemanswer[i].Location = new System.Drawing.Point(100,i*14+30);
					DetailItemanswer[i].Size = new System.Drawing.Size(125,15);
					DetailItemanswer[i].text = this.vybodkuj(slovnik[i,1],15);
					if(gametype == 115)
					{
						DetailItemquestion[i].font = "MS Gothic";
						DetailItemanswer[i].font = "MS Gothic";

					}

				}
				if(gametype == 1)
				{
					DetailItemanswer[i].Location = new System.Drawing.Point(140,i*14+30);
					DetailItemanswer[i].Size = new System.Drawing.Size(50,15);
					DetailItemquestion[i].text = this.vybodkuj(slovnik[i,0],20);

					if(slovnik[i,1]=="1")
						DetailItemanswer[i].text = "True";
					else
						DetailItemanswer[i].text = "False";
				}

				DetailItemanswer[i].textsize = 8;
				DetailItemanswer[i].Click+=new EventHandler(this.moredetail_click);

				DetailItemascore[i] = new Mycontrol();
				DetailItemascore[i].Location = new System.Drawing.Point(210,i*14+30);
				DetailItemascore[i].Size = new System.Drawing.Size(95,15);
				DetailItemascore[i].type = 1;
				DetailItemascore[i].ID = i;
				DetailItemascore[i].Click+=new EventHandler(this.moredetail_click);

				// Shows n/a for an unseen item and otherwise right/seen×100, rounded, so 3 right
				// out of 4 seen gives 75%.
				if(slovnik[i,2] == "0")
					DetailItemascore[i].text = "n/a";
				else
					DetailItemascore[i].text = System.Convert.ToInt16((System.Convert.ToDouble(slovnik[i,3])/System.Convert.ToDouble(slovnik[i,2])*100)) + "%" ;
				DetailItemascore[i].textsize = 8;


				if(i%2==0)
				{
					DetailItemanswer[i].farbapozadia = System.Drawing.Color.FromArgb(209,221,241);
					DetailItemquestion[i].farbapozadia = System.Drawing.Color.FromArgb(209,221,241);
					DetailItemascore[i].farbapozadia = System.Drawing.Color.FromArgb(209,221,241);
				}

				if(slovnik[i,4] == "1")
				{
					DetailItemanswer[i].farbapozadia = System.Drawing.Color.SpringGreen;
					DetailItemquestion[i].farbapozadia = System.Drawing.Color.SpringGreen;
					DetailItemascore[i].farbapozadia = System.Drawing.Color.SpringGreen;
					DetailItemascore[i].type = 6;

				}


				this.detailviewpanel.Controls.Add(DetailItemquestion[i]);
				DetailItemquestion[i].BringToFront();
				
				this.detailviewpanel.Controls.Add(DetailItemanswer[i]);
				DetailItemanswer[i].BringToFront();

				this.detailviewpanel.Controls.Add(DetailItemascore[i]);
				DetailItemascore[i].BringToFront();
				
			}


			
			Mycontrol nextbutton = new Mycontrol();
			nextbutton.Size = new System.Drawing.Size(50, 20);
			nextbutton.Location = new System.Drawing.Point(180,290);
			nextbutton.text = "Next";
			nextbutton.type = 2;
			this.detailviewpanel.Controls.Add(nextbutton);
			nextbutton.BringToFront();

			nextbutton.Click+=new EventHandler(this.nextdetailbutton_Click);

			Mycontrol prevbutton = new Mycontrol();
			prevbutton.Size = new System.Drawing.Size(50, 20);
			prevbutton.Location = new System.Drawing.Point(20,290);
			prevbutton.text = "Prev";
			prevbutton.type = 2;
			this.detailviewpanel.Controls.Add(prevbutton);
			prevbutton.BringToFront();

			prevbutton.Click+=new EventHandler(this.prevdetailbutton_Click);




			stage = 5;



			Mycontrol closebutton = new Mycontrol();
			closebutton.Location = new System.Drawing.Point(215 , 5 );
			closebutton.obrazok = new Bitmap(asm.GetManifestResourceStream("Pocketedu.resources.close.gif"));
			closebutton.type = 3;
			closebutton.Size = new System.Drawing.Size(closebutton.obrazok.Width, closebutton.obrazok.Width);
			this.detailviewpanel.Controls.Add(closebutton);
			closebutton.BringToFront();

			closebutton.Click+=new EventHandler(this.closebutton_Click);

		}


		/// <summary>
		/// Clamps detailscroll so the 18-row window stays inside the list, then rewrites the
		/// existing row controls in place. Next and Prev move by 15, so three rows from the
		/// previous page stay on screen. Example with 40 items: 0, then 15, then 30, which becomes
		/// 22 because 30 + 18 &gt; 40; Prev from 22 gives 7. With fewer than 18 items the clamp
		/// gives a negative start, which the next check turns into 0.
		/// </summary>
		private void detailviewscroll()
		{
			int odstep = 18;

			if((detailscroll + odstep)>pocetotazok)
				detailscroll = pocetotazok - odstep;

			if(detailscroll<0)
				detailscroll = 0;

			if(odstep>pocetotazok)
				odstep = pocetotazok;


			for(int i=0; i<odstep; i++)
			{
				if(gametype == 0 || gametype == 115)
				{	
					DetailItemquestion[i].text = this.vybodkuj(slovnik[i+detailscroll,0],13);
					DetailItemanswer[i].text = this.vybodkuj(slovnik[i+detailscroll,1],15);
				}
				if(gametype == 1)
				{
					DetailItemquestion[i].text = this.vybodkuj(slovnik[i+detailscroll,0],20);

					if(slovnik[i+detailscroll,1]=="1")
						DetailItemanswer[i].text = "True";
					else
						DetailItemanswer[i].text = "False";
				}

				if(slovnik[i+detailscroll,2] == "0")
					DetailItemascore[i].text = "n/a";
				else
					DetailItemascore[i].text = System.Convert.ToInt16((System.Convert.ToDouble(slovnik[i+detailscroll,3])/System.Convert.ToDouble(slovnik[i+detailscroll,2])*100)) + "%" ;


				// The IDs follow the scroll, so a tapped row opens the item it now shows.
				DetailItemquestion[i].ID = i + detailscroll;
				DetailItemanswer[i].ID = i + detailscroll;
				DetailItemascore[i].ID = i + detailscroll;

				if(slovnik[i+detailscroll,4] == "1")
				{
					DetailItemquestion[i].farbapozadia = System.Drawing.Color.SpringGreen;
					DetailItemanswer[i].farbapozadia = System.Drawing.Color.SpringGreen;
					DetailItemascore[i].farbapozadia = System.Drawing.Color.SpringGreen;
				}
				else
				{


					// Rows that are not mastered get their stripe and a plain score cell again,
					// replacing any green left from the page shown before.
					if(i%2==0)
					{
						DetailItemquestion[i].farbapozadia = System.Drawing.Color.FromArgb(219,231,251);
						DetailItemanswer[i].farbapozadia = System.Drawing.Color.FromArgb(219,231,251);
						DetailItemascore[i].farbapozadia = System.Drawing.Color.FromArgb(219,231,251);
					}
					else
					{
						DetailItemquestion[i].farbapozadia = System.Drawing.Color.FromArgb(209,221,241);
						DetailItemanswer[i].farbapozadia = System.Drawing.Color.FromArgb(209,221,241);
						DetailItemascore[i].farbapozadia = System.Drawing.Color.FromArgb(209,221,241);
					}
					DetailItemascore[i].type = 1;
				}
			}

			for(int i=0; i<odstep; i++)
			{
				DetailItemanswer[i].Refresh();
				DetailItemquestion[i].Refresh();
				DetailItemascore[i].Refresh();
			}

		}


		/// <summary>
		/// All three cells of a row share this handler; the cell's ID is the item's index in
		/// slovnik.
		/// </summary>
		private void moredetail_click(object sender, System.EventArgs e)
		{		
			Mycontrol kontrolka = (Mycontrol)sender;

			makemoredetailpanel(kontrolka.ID);
		}


		/// <summary>
		/// Overlay inside detailviewpanel with one item's texts, seen and right counts, percentage
		/// and remaining minimum, plus Change and Delete links that carry the same ID. As a child
		/// of detailviewpanel, it is disposed along with that panel.
		/// </summary>
		private void makemoredetailpanel(int id)
		{

			moredetailpanel = new Panel();
			this.moredetailpanel.Size = new System.Drawing.Size(200, 280);
			this.moredetailpanel.Location = new System.Drawing.Point(20,20);
			this.moredetailpanel.BackColor = System.Drawing.Color.FromArgb(219,231,251);

			this.detailviewpanel.Controls.Add(this.moredetailpanel);
			this.moredetailpanel.BringToFront();


			Mycontrol backgroundpic = new Mycontrol();
			backgroundpic.Size = new System.Drawing.Size(200, 280);
			backgroundpic.Location = new System.Drawing.Point(0,0);
			backgroundpic.type = 5;	
			backgroundpic.farba = System.Drawing.Color.FromArgb(216,99,6);

			moredetailpanel.Controls.Add(backgroundpic);
			backgroundpic.BringToFront();

			Mycontrol stats = new Mycontrol();
			stats.text = "Stats:";
			stats.type = 4;
			stats.Size = new System.Drawing.Size(100, 20);
			stats.Location = new System.Drawing.Point(10,10);
			this.moredetailpanel.Controls.Add(stats);
			stats.BringToFront();

			Mycontrol otazka = new Mycontrol();
			otazka.Size = new System.Drawing.Size(180, 20);
			otazka.Location = new System.Drawing.Point(10,30);
			otazka.text = "Question:";
			this.moredetailpanel.Controls.Add(otazka);
			otazka.BringToFront();

			Mycontrol vypisot = new Mycontrol();
			vypisot.Size = new System.Drawing.Size(180, 20);
			vypisot.Location = new System.Drawing.Point(10,50);
			vypisot.text = "   " + vybodkuj(slovnik[id,0],15);
			vypisot.farbatextu = System.Drawing.Color.FromArgb(216,99,6);
			this.moredetailpanel.Controls.Add(vypisot);
			vypisot.BringToFront();

			Mycontrol odpoved = new Mycontrol();
			odpoved.Size = new System.Drawing.Size(180, 20);
			odpoved.Location = new System.Drawing.Point(10,70);
			odpoved.text = "Answer:";
			this.moredetailpanel.Controls.Add(odpoved);
			odpoved.BringToFront();

			Mycontrol vypiso = new Mycontrol();
			vypiso.Size = new System.Drawing.Size(180, 20);
			vypiso.Location = new System.Drawing.Point(10,90);
			vypiso.text = "   " + vybodkuj(slovnik[id,1],15);
			vypiso.farbatextu = System.Drawing.Color.FromArgb(216,99,6);
			this.moredetailpanel.Controls.Add(vypiso);
			vypiso.BringToFront();


			if(gametype == 115)
			{
				vypisot.font="MS Gothic";
				vypiso.font="MS Gothic";
			}




			Mycontrol seen = new Mycontrol();
			seen.Size = new System.Drawing.Size(180, 20);
			seen.Location = new System.Drawing.Point(10,110);
			seen.text = "Seen: " + slovnik[id,2];
			this.moredetailpanel.Controls.Add(seen);
			seen.BringToFront();


			Mycontrol right = new Mycontrol();
			right.Size = new System.Drawing.Size(180, 20);
			right.Location = new System.Drawing.Point(10,130);
			right.text = "Right: " + slovnik[id,3];
			this.moredetailpanel.Controls.Add(right);
			right.BringToFront();

			Mycontrol correct = new Mycontrol();
			correct.Size = new System.Drawing.Size(180, 20);
			correct.Location = new System.Drawing.Point(10,150);
			if(slovnik[id,2] == "0")
				correct.text = "Percentage: n/a";
			else
				correct.text = "Percentage: " + System.Convert.ToInt16((System.Convert.ToDouble(slovnik[id,3])/System.Convert.ToDouble(slovnik[id,2])*100)) + "%" ;

			this.moredetailpanel.Controls.Add(correct);
			correct.BringToFront();

			Mycontrol remains = new Mycontrol();
			remains.Size = new System.Drawing.Size(180, 20);
			remains.Location = new System.Drawing.Point(10,170);

			// Same formula as totalminimal but with no floor at 0; zero or less reads Completed.
			// Example: seen 16 and right 15 give −6 + 1 = −5; −5 + 16 is below 16, so minimum
			// becomes 16 − 16 = 0 and the line reads Completed.
			int	minimum = System.Convert.ToInt16((10*(0.9*System.Convert.ToDouble(slovnik[id,2])-System.Convert.ToDouble(slovnik[id,3]))))+1;
			if((minimum+System.Convert.ToInt16(slovnik[id,2])<16))
				minimum = 16-System.Convert.ToInt16(slovnik[id,2]);

			if(minimum>0)
				remains.text = "Minimum: " +minimum;
			else
				remains.text = "Minimum: Completed";

			this.moredetailpanel.Controls.Add(remains);
			remains.BringToFront();

			Mycontrol actions = new Mycontrol();
			actions.text = "Actions:";
			actions.type = 4;
			actions.Size = new System.Drawing.Size(100, 20);
			actions.Location = new System.Drawing.Point(10,190);
			this.moredetailpanel.Controls.Add(actions);
			actions.BringToFront();

			Mycontrol changeitem= new Mycontrol();
			changeitem.Size = new System.Drawing.Size(160, 20);
			changeitem.Location = new System.Drawing.Point(30,210);
			changeitem.text = "Change Item";
			changeitem.type = 4;
			changeitem.farbatextu = System.Drawing.Color.Blue;
			this.moredetailpanel.Controls.Add(changeitem);
			changeitem.BringToFront();
			changeitem.ID = id;
			changeitem.Click+=new EventHandler(this.changeitem_Click);

			Mycontrol deleteitem= new Mycontrol();
			deleteitem.Size = new System.Drawing.Size(160, 20);
			deleteitem.Location = new System.Drawing.Point(30,230);
			deleteitem.text = "Delete Item";
			deleteitem.type = 4;
			deleteitem.farbatextu = System.Drawing.Color.Blue;
			this.moredetailpanel.Controls.Add(deleteitem);
			deleteitem.BringToFront();

			deleteitem.ID = id;
			deleteitem.Click+=new EventHandler(this.deleteitem_Click);



			stage = 6;



			Mycontrol closebutton = new Mycontrol();
			closebutton.Location = new System.Drawing.Point(175 , 5 );
			closebutton.obrazok = new Bitmap(asm.GetManifestResourceStream("Pocketedu.resources.close.gif"));
			closebutton.type = 3;
			closebutton.Size = new System.Drawing.Size(closebutton.obrazok.Width, closebutton.obrazok.Width);
			this.moredetailpanel.Controls.Add(closebutton);
			closebutton.BringToFront();

			closebutton.Click+=new EventHandler(this.closebutton_Click);



		}


		/// <summary>
		/// After deleting, both panels are rebuilt so the list shows the shifted rows. The item
		/// panel then shows whichever item moved into slot i; after the last item, only the list.
		/// </summary>
		private void deleteitem_Click(Object sender, System.EventArgs e)
		{
			Mycontrol odstranovanie = (Mycontrol)sender;

			int i = odstranovanie.ID;

			deleteentry(i);


			this.moredetailpanel.Dispose();
			this.detailviewpanel.Dispose();	


			makedetailpanel();
			if(i < pocetotazok)
				makemoredetailpanel(i);
		}

		private void changeitem_Click(Object sender, System.EventArgs e)
		{
			Mycontrol kontrolka = (Mycontrol)sender;

			makechangeitempanel(kontrolka.ID);
		}


		/// <summary>
		/// Edit dialog nested inside moredetailpanel, with both boxes filled from slovnik[id] and
		/// the id carried by the Update button. stage 7 makes the close button remove only this
		/// dialog.
		/// </summary>
		private void makechangeitempanel(int id)
		{

			addnewitempanel = new Panel();
			this.addnewitempanel.Size = new System.Drawing.Size(150, 130);
			this.addnewitempanel.Location = new System.Drawing.Point(20,40);
			this.addnewitempanel.BackColor = System.Drawing.Color.FromArgb(219,231,251);

			this.moredetailpanel.Controls.Add(this.addnewitempanel);
			this.addnewitempanel.BringToFront();



			Mycontrol backgroundpic = new Mycontrol();
			backgroundpic.Size = new System.Drawing.Size(150, 130);
			backgroundpic.Location = new System.Drawing.Point(0,0);
			backgroundpic.type = 5;	
			backgroundpic.farba = System.Drawing.Color.FromArgb(216,99,6);

			addnewitempanel.Controls.Add(backgroundpic);
			backgroundpic.BringToFront();


			Mycontrol addedtextupdate = new Mycontrol();
			addedtextupdate.Size = new System.Drawing.Size(100, 25);
			addedtextupdate.Location = new System.Drawing.Point(10,10);
			addedtextupdate.text = "Update:";
			this.addnewitempanel.Controls.Add(addedtextupdate);
			addedtextupdate.BringToFront();





			otazkatextbox = new TextBox();
			this.otazkatextbox.Location = new System.Drawing.Point(35,35);
			this.otazkatextbox.Font = new System.Drawing.Font("Courier New", 12, FontStyle.Regular);
			this.otazkatextbox.Size = new System.Drawing.Size(100, 20);
			this.otazkatextbox.Text = slovnik[id,0];
			this.addnewitempanel.Controls.Add(otazkatextbox);
			otazkatextbox.BringToFront();

			odpovedtextbox = new TextBox();
			this.odpovedtextbox.Location = new System.Drawing.Point(35,60);
			this.odpovedtextbox.Font = new System.Drawing.Font("Courier New", 12, FontStyle.Regular);
			this.odpovedtextbox.Size = new System.Drawing.Size(100, 20);
			this.odpovedtextbox.Text = slovnik[id,1];
			this.addnewitempanel.Controls.Add(odpovedtextbox);
			odpovedtextbox.BringToFront();





			Mycontrol updatebutton = new Mycontrol();
			updatebutton.text = "Update";
			updatebutton.Location = new System.Drawing.Point(75, 95);
			updatebutton.Size = new System.Drawing.Size(70, 24);
			updatebutton.type = 2;
			updatebutton.ID = id;
			addnewitempanel.Controls.Add(updatebutton);
			updatebutton.BringToFront();

			updatebutton.Click+=new EventHandler(this.updatebutton_Click);


			stage = 7;



			Mycontrol closebutton = new Mycontrol();
			closebutton.Location = new System.Drawing.Point(125 , 5 );
			closebutton.obrazok = new Bitmap(asm.GetManifestResourceStream("Pocketedu.resources.close.gif"));
			closebutton.type = 3;
			closebutton.Size = new System.Drawing.Size(closebutton.obrazok.Width, closebutton.obrazok.Width);
			this.addnewitempanel.Controls.Add(closebutton);
			closebutton.BringToFront();

			closebutton.Click+=new EventHandler(this.closebutton_Click);

			SipShowIM(1);
		}






		/// <summary>
		/// Disposing moredetailpanel also disposes the edit dialog inside it. The detail overlay is
		/// then rebuilt for the same ID, so it shows the new texts.
		/// </summary>
		private void updatebutton_Click(object sender, System.EventArgs e)
		{		
			Mycontrol kontrolka = (Mycontrol)sender;

			int ID = kontrolka.ID;

			updateitem(otazkatextbox.Text, odpovedtextbox.Text, ID);


			this.moredetailpanel.Dispose();
			this.addnewitempanel.Dispose();

			makemoredetailpanel(ID);
		}


		/// <summary>
		/// Replaces only the two texts; the seen and right counts stay as they were. Saving and
		/// then reloading keeps the file and the table in step.
		/// </summary>
		private void updateitem(String otazkaa, string odpovedd, int id)
		{
			slovnik[id,0] = otazkaa;
			slovnik[id,1] = odpovedd;
			writexml();
			loadxml();
			SipShowIM(0);
		}


		/// <summary>
		/// Shifts every item after id down one place, leaving one item fewer to save. Example: with
		/// 5 items and id 2, the count becomes 4; rows 0 and 1 copy onto themselves, row 3 moves to
		/// 2 and row 4 to 3. Column 4 is not copied, because the reloads rebuild it from the seen
		/// and right counts. Deleting the last item only lowers the count, and writexml then writes
		/// no row past it.
		/// </summary>
		private void deleteentry(int id)
		{
			int off = 0;

			pocetotazok--;

			for(int i=0; i<pocetotazok; i++)
			{
				if(i==id) off = 1;
				slovnik[i,0]  = slovnik[i+off,0];
				slovnik[i,1]  = slovnik[i+off,1];
				slovnik[i,2]  = slovnik[i+off,2];
				slovnik[i,3]  = slovnik[i+off,3];
				writexml();
				loadxml();
			}
			writexml();
			loadxml();

		}



		private void nextdetailbutton_Click(Object sender, System.EventArgs e)
		{
			detailscroll +=15;
			detailviewscroll();
		}

		private void prevdetailbutton_Click(Object sender, System.EventArgs e)
		{
			detailscroll -=15;
			detailviewscroll();
		}


		/// <summary>
		/// A file row opens that level's menu. A folder row pushes its name onto directories and
		/// rebuilds the list for the new folder.
		/// </summary>
		private void vyberlevela_Click(object sender, System.EventArgs e)
		{

			Mycontrol kontrolka = (Mycontrol)sender;

			int ID = kontrolka.ID;


			if(polelevelov[ID,1] == "0")
			{
				levelfilename = polelevelov[ID,0];

				this.menupanel.Dispose();

				Levelmenu();
			}
			else
			{

				directorycount++;
				directories[directorycount-1] = polelevelov[ID,0];

				this.menupanel.Dispose();

				zistilevely();

				menu();
			}
		}

		private void addnewvypis_Click(Object sender, System.EventArgs e)
		{
			makenewitempanel();
		}

		#endregion


		#region AddNew

		/// <summary>
		/// Dialog for new items in the open level. Classic and type 115 get two text boxes;
		/// True/False gets a multiline statement box and a checkbox, and the answer is kept in a
		/// text box that is never shown. Add it saves and returns to the level menu; Next saves and
		/// clears the boxes for another item.
		/// </summary>
		private void makenewitempanel()
		{
			SipShowIM(1);
			addnewitempanel = new Panel();
			this.addnewitempanel.Size = new System.Drawing.Size(200, 180);
			this.addnewitempanel.Location = new System.Drawing.Point(20,20);
			this.addnewitempanel.BackColor = System.Drawing.Color.FromArgb(219,231,251);

			this.Controls.Add(this.addnewitempanel);
			this.addnewitempanel.BringToFront();



			Mycontrol backgroundpic = new Mycontrol();
			backgroundpic.Size = new System.Drawing.Size(200, 180);
			backgroundpic.Location = new System.Drawing.Point(0,0);
			backgroundpic.type = 5;	
			backgroundpic.farba = System.Drawing.Color.FromArgb(216,99,6);

			addnewitempanel.Controls.Add(backgroundpic);
			backgroundpic.BringToFront();


			Mycontrol addedtext = new Mycontrol();
			addedtext.text = "Adding New Item";
			addedtext.Location = new System.Drawing.Point(10,10);
			addedtext.Size = new System.Drawing.Size(180, 20);
			addedtext.type = 4;
			addnewitempanel.Controls.Add(addedtext);
			addedtext.BringToFront();


			Mycontrol otazka = new Mycontrol();
			otazka.text = "Question Item: ";
			otazka.Location = new System.Drawing.Point(20,35);
			otazka.Size = new System.Drawing.Size(150,20);
			this.addnewitempanel.Controls.Add(otazka);
			otazka.BringToFront();




			otazkatextbox = new TextBox();
			this.otazkatextbox.Location = new System.Drawing.Point(90,60);
			this.otazkatextbox.Font = new System.Drawing.Font("Courier New", 12, FontStyle.Regular);
			this.otazkatextbox.Size = new System.Drawing.Size(100, 20);
			this.addnewitempanel.Controls.Add(otazkatextbox);
			otazkatextbox.Focus();
			otazkatextbox.BringToFront();


			if(gametype == 0 || gametype == 115)
			{
				Mycontrol odpoved = new Mycontrol();
				odpoved.text = "Answer Item: ";
				odpoved.Location = new System.Drawing.Point(20,85);
				odpoved.Size = new System.Drawing.Size(150,20);
				this.addnewitempanel.Controls.Add(odpoved);
				odpoved.BringToFront();
		
		
				odpovedtextbox = new TextBox();
				this.odpovedtextbox.Location = new System.Drawing.Point(90,110);
				this.odpovedtextbox.Font = new System.Drawing.Font("Courier New", 12, FontStyle.Regular);
				this.odpovedtextbox.Size = new System.Drawing.Size(100, 20);
				this.addnewitempanel.Controls.Add(odpovedtextbox);
				odpovedtextbox.BringToFront();

			}

			if(gametype == 1)
			{
				otazkatextbox.Location = new System.Drawing.Point(10,60);
				this.otazkatextbox.Size = new System.Drawing.Size(180, 45);
				this.otazkatextbox.Multiline = true;
	

				odpovedtextbox = new TextBox();

				cekbox = new CheckBox();
				this.cekbox.Location = new System.Drawing.Point(75,110);
				this.cekbox.Text = "False";
				this.cekbox.Font = new System.Drawing.Font("Courier New", 12, FontStyle.Regular);
				this.cekbox.CheckStateChanged+=new System.EventHandler(this.cekbox_CheckStateChanged);
				// Calling the handler once makes the hidden answer start as "1", True, while the
				// box is unticked.
				this.cekbox_CheckStateChanged(cekbox, EventArgs.Empty);
				this.addnewitempanel.Controls.Add(cekbox);
				cekbox.BringToFront();

			}




			Mycontrol additbutton = new Mycontrol();
			additbutton.text = "Add it";
			additbutton.Location = new System.Drawing.Point(120, 140);
			additbutton.Size = new System.Drawing.Size(70, 24);
			additbutton.type = 2;
			addnewitempanel.Controls.Add(additbutton);
			additbutton.BringToFront();

			additbutton.Click+=new EventHandler(this.Additbutton_Click);

			Mycontrol nextbutton = new Mycontrol();
			nextbutton.text = "Next";
			nextbutton.Location = new System.Drawing.Point(40, 140);
			nextbutton.Size = new System.Drawing.Size(70, 24);
			nextbutton.type = 2;
			addnewitempanel.Controls.Add(nextbutton);
			nextbutton.BringToFront();

			nextbutton.Click+=new EventHandler(this.nextbutton_Click);

			stage = 3;



			Mycontrol closebutton = new Mycontrol();
			closebutton.Location = new System.Drawing.Point(175 , 5 );
			closebutton.obrazok = new Bitmap(asm.GetManifestResourceStream("Pocketedu.resources.close.gif"));
			closebutton.type = 3;
			closebutton.Size = new System.Drawing.Size(closebutton.obrazok.Width, closebutton.obrazok.Width);
			this.addnewitempanel.Controls.Add(closebutton);
			closebutton.BringToFront();

			closebutton.Click+=new EventHandler(this.closebutton_Click);


		}

		/// <summary>
		/// The box is labelled False: ticked stores "0" and unticked stores "1". "1" is what
		/// makedetailpanel shows as True and what spravzastavky treats as option 1, True.
		/// </summary>
		private void cekbox_CheckStateChanged(Object sender, System.EventArgs e)
		{
			if(cekbox.Checked)
				odpovedtextbox.Text="0";
			else
				odpovedtextbox.Text="1";
		}







		private void Additbutton_Click(Object sender, System.EventArgs e)
		{
			Additem(otazkatextbox.Text, odpovedtextbox.Text, 0);
		}

		private void addlevelbutton_Click(Object sender, System.EventArgs e)
		{
			Addlevel(odpovedtextbox.Text);
		}

		/// <summary>
		/// Once the folder exists, the list is rebuilt so the folder shows up in it.
		/// </summary>
		private void adddirbutton_Click(Object sender, System.EventArgs e)
		{
			Adddirectory(odpovedtextbox.Text);


			this.addnewitempanel.Dispose();
			this.menupanel.Dispose();



			menu();
			SipShowIM(0);

		}

		/// <summary>
		/// Additem with 1 keeps the dialog open. writexml saves the item at once, so the file holds
		/// it even if the dialog is then closed.
		/// </summary>
		private void nextbutton_Click(Object sender, System.EventArgs e)
		{

			Additem(this.otazkatextbox.Text, this.odpovedtextbox.Text, 1);

			writexml();
		}


		/// <summary>
		/// Acts on the screen named by stage. The tests run in this order so that one tap handles
		/// one screen: each block sets stage only to a value whose test has already run (2 to 1, 5
		/// to 4, 6 to 5, 7 to 6). Stage 3 becomes 4 inside an if whose else holds the stage 4 case.
		/// Stage 1 only asks before exiting, and stage 8 returns to registermenu, which sets stage
		/// 1.
		/// </summary>
		private void closebutton_Click(Object sender, System.EventArgs e)
		{


			if(this.stage == 1)			
				makeexitsure();


			if(this.stage == 2)
			{
				this.addnewitempanel.Dispose();
				this.menupanel.Dispose();
				this.menu();
				stage = 1;
				SipShowIM(0);
			}
			if(this.stage == 3)
			{
				// Rebuilds the level menu so its counts include items added with Next.
				this.levelmenupanel.Dispose();
				this.addnewitempanel.Dispose();
				this.Levelmenu();
				SipShowIM(0);
				stage = 4;

			}

			else if(this.stage == 4)
			{
				this.levelmenupanel.Dispose();
				this.menu();
			}

			if(this.stage == 5)
			{
				this.detailviewpanel.Dispose();
				this.Levelmenu();
				stage = 4;
			}

			if(this.stage == 6)
			{
				this.moredetailpanel.Dispose();
				stage = 5;
			}

			if(this.stage == 7)
			{
				this.addnewitempanel.Dispose();
				stage = 6;
			}

			if(this.stage == 8)
			{
				this.serialpanel.Dispose();
				this.registermenu();
				SipShowIM(0);
			}
		}

		/// <summary>
		/// writexml creates the level file with no items, zero playing time and the chosen gametype
		/// in its Stats element. The file is named after the box text plus .xml, in the folder now
		/// listed, and the list is then rebuilt.
		/// </summary>
		private void Addlevel(String filename)
		{

			this.totalplayingminutes = this.totalplayingseconds = 0;
			levelfilename = filename + ".xml";
			pocetotazok = 0;

			writexml();



			this.addnewitempanel.Dispose();
			this.menupanel.Dispose();



			menu();
			SipShowIM(0);

		}


		/// <summary>
		/// Appends at index pocetotazok with zero counters. i = 0 saves and returns to the level
		/// menu; any other value only clears the boxes for the next entry, where a True/False
		/// answer follows the False box again.
		/// </summary>
		private void Additem(String questionstring, String answerstring, int i)
		{


			slovnik[pocetotazok,0] = questionstring;
			slovnik[pocetotazok,1] = answerstring;


			slovnik[pocetotazok,2] = "0";
			slovnik[pocetotazok,3] = "0";
			slovnik[pocetotazok,4] = "0";


			pocetotazok++;

			if(i==0)
			{
				writexml();
				resetvalues();



				this.addnewitempanel.Dispose();
				this.levelmenupanel.Dispose();


				Levelmenu();
				SipShowIM(0);
			}
			else
			{
				
				this.otazkatextbox.Text = "";
				this.odpovedtextbox.Text = "";
				if(gametype == 1)
					this.cekbox_CheckStateChanged(cekbox, EventArgs.Empty);
			}


		}


		/// <summary>
		/// Builds the path the same way zistilevely does, so the new folder lands in the folder now
		/// listed.
		/// </summary>
		private void Adddirectory(String dirname)
		{
			String fileadresa = "\\Program Files\\Pocketedu\\Levels\\";
			for(int z=0; z<directorycount; z++)
				fileadresa +=directories[z]+ "\\";

			fileadresa +=dirname;


			System.IO.Directory.CreateDirectory(fileadresa);

		}


		#endregion

		#region MenuMovement
		public int score =0;



		/// <summary>
		/// Pops one folder off the stack. The old name stays in its slot until the next push
		/// overwrites it.
		/// </summary>
		private void goback()
		{
			directorycount--;

			this.menupanel.Dispose();

			zistilevely();

			menu();

		}


		/// <summary>
		/// Lists the current folder into polelevelov: first the files with flag "0", then the
		/// subfolders with "1", and sets pocetlevelov. Every file counts as a level, whatever its
		/// extension, and the table has 50 rows.
		/// </summary>
		public void zistilevely()
		{
			String fileadresa = "\\Program Files\\Pocketedu\\Levels\\";
			for(int z=0; z<directorycount; z++)
				fileadresa +=directories[z]+ "\\";

			DirectoryInfo adresar = new DirectoryInfo(fileadresa);
			FileInfo[] subory = adresar.GetFiles();
			DirectoryInfo[] podadresare = adresar.GetDirectories();

			int pocet = 0;

			foreach(FileInfo subor in subory)
			{
				polelevelov[pocet,0] = subor.Name;
				polelevelov[pocet,1] = "0";
				pocet++;
			}

			foreach(DirectoryInfo podadresar in podadresare)
			{
				polelevelov[pocet,0] = podadresar.Name;
				polelevelov[pocet,1] = "1";
				pocet++;
			}

			pocetlevelov = pocet;
		}




		#endregion

		#region ExitPanel


		/// <summary>
		/// Confirmation overlay shown at stage 1. It leaves stage unchanged; Yes ends the
		/// application and No disposes only the overlay.
		/// </summary>
		public void makeexitsure()
		{
			//nastavenie hl. panelu
			addnewitempanel = new Panel();
			this.addnewitempanel.Size = new System.Drawing.Size(200, 120);
			this.addnewitempanel.Location = new System.Drawing.Point(20,20);
			this.addnewitempanel.BackColor = System.Drawing.Color.FromArgb(219,231,251);

			this.Controls.Add(this.addnewitempanel);
			this.addnewitempanel.BringToFront();



			//Nastavenie pozadia menu
			Mycontrol backgroundpic = new Mycontrol();
			backgroundpic.Size = new System.Drawing.Size(200, 120);
			backgroundpic.Location = new System.Drawing.Point(0,0);
			backgroundpic.type = 5;	
			backgroundpic.farba = System.Drawing.Color.FromArgb(216,99,6);

			addnewitempanel.Controls.Add(backgroundpic);
			backgroundpic.BringToFront();


			Mycontrol text = new Mycontrol();
			text.text = "Are You Sure?";
			text.Location = new System.Drawing.Point(35,10);
			text.Size = new System.Drawing.Size(150, 20);
			text.type = 1;
			this.addnewitempanel.Controls.Add(text);
			text.BringToFront();

			Mycontrol yesbutton = new Mycontrol();
			yesbutton.text = "Yes";
			yesbutton.Location = new System.Drawing.Point(30, 70);
			yesbutton.Size = new System.Drawing.Size(70, 24);
			yesbutton.type = 2;
			addnewitempanel.Controls.Add(yesbutton);
			yesbutton.BringToFront();

			yesbutton.Click+=new EventHandler(this.yesbutton_Click);

			Mycontrol nobutton = new Mycontrol();
			nobutton.text = "No";
			nobutton.Location = new System.Drawing.Point(110, 70);
			nobutton.Size = new System.Drawing.Size(70, 24);
			nobutton.type = 2;
			addnewitempanel.Controls.Add(nobutton);
			nobutton.BringToFront();


			nobutton.Click+=new EventHandler(this.nobutton_Click);
		}


		private void yesbutton_Click(Object sender, System.EventArgs e)
		{
			Application.Exit();

		}


		private void nobutton_Click(Object sender, System.EventArgs e)
		{
			this.addnewitempanel.Dispose();
		}



		#endregion

		#region gameloop pocket

		/// <summary>
		/// Level type from the Stats element: 0 Classic, 1 True/False, and 115 laid out like
		/// Classic but in MS Gothic. The new-level combo also sets it before Addlevel writes it.
		/// </summary>
		private int gametype =0;
		private int zlaodpoved;
		public Bitmap bgpicture = null;
		public Bitmap bigPlanes = null;
		public Bitmap most = null;
		protected ImageAttributes imgAttribs = null;

		/// <summary>
		/// Row of slovnik asked now, chosen by spravzastavky.
		/// </summary>
		private int otazkaid = 0;
		/// <summary>
		/// Option that holds the right answer, 1 or 2. It is compared with the option number that
		/// clickygameloop receives.
		/// </summary>
		private int spravnaodpoved = 0;
		/// <summary>
		/// Line count left by dlhytext, which adds one for each line it returns. Callers reset it
		/// before each wrap.
		/// </summary>
		private int pocetriadkov = 0;


		private int pocetotazok = 0;
		private int levelscroll = 0;
		private int detailscroll = 0;

		/// <summary>
		/// Questions answered in this quiz session; resetvalues, run by loadxml, clears it.
		/// </summary>
		private int kolkaotazka = 0;
		/// <summary>
		/// Number of items that loadxml found mastered in the file; the quiz shows it as the total
		/// in its Mastered line.
		/// </summary>
		private int learned = 0;
		private int notlearned = 0;
		/// <summary>
		/// Items that cross the mastery line during this session, counted in clickygameloop.
		/// </summary>
		private int mastered = 0;
		/// <summary>
		/// Right answers in this session, zeroed by clgamepanel.
		/// </summary>
		private int totalcorrect = 0;
		/// <summary>
		/// totalseen and totaltotcorrect are sums of the seen and right counts over the whole
		/// level, set by loadxml for Levelmenu's answered and proficiency lines.
		/// </summary>
		private int totalseen = 0;
		private int totaltotcorrect = 0;


		/// <summary>
		/// Texts of the two options in Classic and type 115 games, filled by spravzastavky.
		/// </summary>
		private String moznost1 = "";
		private String moznost2 = "";
		private String otazka = "";

		private Random r = null;
		private XmlDocument xml = null;

		/// <summary>
		/// One row per item, all stored as strings: 0 question (EN attribute), 1 answer (SK), 2
		/// times seen, 3 times right, 4 "1" when mastered. The counts are parsed with Convert at
		/// each use, and writexml ignores rows at and beyond pocetotazok.
		/// </summary>
		private String[,] slovnik = new String[9999,5];
		/// <summary>
		/// Entries of the current folder: column 0 holds the name, column 1 holds "0" for a file or
		/// "1" for a folder.
		/// </summary>
		private String[,] polelevelov = new String[50,2];

		/// <summary>
		/// Seconds summed over this session's answers, shown as m:ss.
		/// </summary>
		private int tempsekundy = 0;

		/// <summary>
		/// Tick at which timing of the current question started.
		/// </summary>
		private long medzicas = 0;
		private long minuty = 0;
		/// <summary>
		/// Whole seconds spent on the last answer. writexml adds them to the stored total, and
		/// nextpart clears them after its save.
		/// </summary>
		private int sekundy = 0;


		private int pocetlevelov = 0;




		/// <summary>
		/// File name of the open level, .xml included, relative to the folder given by the
		/// directory stack.
		/// </summary>
		public string levelfilename = null;
		private Mycontrol otazkacaption;
		private Mycontrol moznost1caption;
		private Mycontrol moznost2caption;

		private Mycontrol otazkanumber;
		private Mycontrol correctnumber;
		private Mycontrol percentagevypis;
		private Mycontrol timevypis;


		/// <summary>
		/// Cells of makedetailpanel's rows, reused by detailviewscroll; at most 18 of the 30 slots
		/// are used.
		/// </summary>
		public Mycontrol[] DetailItemquestion = new Mycontrol[30];
		public Mycontrol[] DetailItemanswer =  new Mycontrol[30];
		public Mycontrol[] DetailItemascore = new Mycontrol[30];

		/// <summary>
		/// Stored playing time; writexml carries full minutes out of the seconds, which leaves them
		/// below 60.
		/// </summary>
		private int totalplayingminutes;
		private int totalplayingseconds;

		private Mycontrol masteredvypis;






		/// <summary>
		/// Builds the quiz. It reloads the level, which zeroes the session counters, picks the
		/// first question with spravzastavky and starts the clock for the first answer. Classic and
		/// type 115 show a question caption above two tall option captions; True/False shows the
		/// statement with True and False options below it. The orange box underneath shows
		/// questions, correct, proficiency, total time and mastered against the learned count from
		/// loading.
		/// </summary>
		private void clgamepanel()
		{
			r = new Random();

			loadxml();
			this.spravzastavky();

			medzicas = sw.CurrentTick();
			tempsekundy = 0;
			minuty = 0;

			this.totalcorrect = 0;


			clickgamepanel = new Panel();
			clickgamepanel.Size = new System.Drawing.Size(240, 320);
			clickgamepanel.BackColor = System.Drawing.Color.FromArgb(219,231,251);
			this.Controls.Add(clickgamepanel);




			if((gametype == 0) || (gametype == 115))
			{
				otazkacaption = new Mycontrol();
				otazkacaption.Size = new System.Drawing.Size(200, 40);
				otazkacaption.Location = new System.Drawing.Point(20, 10);
				this.polickootazka(otazkacaption,otazka);
				otazkacaption.textsize = zmensitext(otazkacaption.text.Length);
				this.clickgamepanel.Controls.Add(otazkacaption);
				otazkacaption.BringToFront();


				moznost1caption = new Mycontrol();
				moznost1caption.Size = new System.Drawing.Size(220, 70);
				moznost1caption.Location = new System.Drawing.Point(10, 50);
				this.polickotext(moznost1caption,moznost1);
				moznost1caption.type = 2;
				this.clickgamepanel.Controls.Add(moznost1caption);
				moznost1caption.BringToFront();
				moznost1caption.Click+=new EventHandler(this.moznost1caption_Click);


				moznost2caption = new Mycontrol();
				moznost2caption.Size = new System.Drawing.Size(220, 70);
				moznost2caption.Location = new System.Drawing.Point(10, 130);
				this.polickotext(moznost2caption,moznost2);
				moznost2caption.type = 2;
				this.clickgamepanel.Controls.Add(moznost2caption);
				moznost2caption.BringToFront();
				moznost2caption.Click+=new EventHandler(this.moznost2caption_Click);
				if(gametype == 115)
				{
					otazkacaption.font = "MS Gothic";
					moznost1caption.font = "MS Gothic";
					moznost2caption.font = "MS Gothic";

				}

			}


			if((gametype == 1))
			{
				otazkacaption = new Mycontrol();
				otazkacaption.Size = new System.Drawing.Size(220, 100);
				otazkacaption.Location = new System.Drawing.Point(10, 30);
				this.polickotext(otazkacaption,otazka);
				otazkacaption.type = 2;
				otazkacaption.textsize = zmensitext(otazkacaption.text.Length);

				this.clickgamepanel.Controls.Add(otazkacaption);
				otazkacaption.BringToFront();





				moznost1caption = new Mycontrol();
				moznost1caption.Size = new System.Drawing.Size(220, 25);
				moznost1caption.Location = new System.Drawing.Point(10, 150);
				moznost1caption.text = "True";
				moznost1caption.type = 2;
				this.clickgamepanel.Controls.Add(moznost1caption);
				moznost1caption.BringToFront();



				moznost1caption.Click+=new EventHandler(this.moznost1caption_Click);



				moznost2caption = new Mycontrol();
				moznost2caption.Size = new System.Drawing.Size(220, 25);
				moznost2caption.Location = new System.Drawing.Point(10, 180);
				moznost2caption.text = "False";
				moznost2caption.type = 2;
				this.clickgamepanel.Controls.Add(moznost2caption);
				moznost2caption.BringToFront();
				moznost2caption.Click+=new EventHandler(this.moznost2caption_Click);

			}



			Mycontrol counterbackground = new Mycontrol();
			counterbackground.Size = new System.Drawing.Size(220, 100);
			counterbackground.Location = new System.Drawing.Point(10, 210);
			counterbackground.type = 5;
			counterbackground.farba = System.Drawing.Color.FromArgb(216,99,6);
			this.clickgamepanel.Controls.Add(counterbackground);
			counterbackground.BringToFront();



			otazkanumber = new Mycontrol();
			otazkanumber.Size = new System.Drawing.Size(150, 20);
			otazkanumber.Location = new System.Drawing.Point(20, 215);
			otazkanumber.text = "Questions: " + kolkaotazka;
			this.clickgamepanel.Controls.Add(otazkanumber);
			otazkanumber.BringToFront();


			correctnumber = new Mycontrol();
			correctnumber.Size = new System.Drawing.Size(150, 20);
			correctnumber.Location = new System.Drawing.Point(20, 230);
			correctnumber.text = "Correct: " + totalcorrect;
			this.clickgamepanel.Controls.Add(correctnumber);
			correctnumber.BringToFront();

			percentagevypis = new Mycontrol();
			percentagevypis.Size = new System.Drawing.Size(180, 20);
			percentagevypis.Location = new System.Drawing.Point(20, 245);
			percentagevypis.text = "Proficiency: n/a";
			this.clickgamepanel.Controls.Add(percentagevypis);
			percentagevypis.BringToFront();

			timevypis = new Mycontrol();
			timevypis.Size = new System.Drawing.Size(180, 20);
			timevypis.Location = new System.Drawing.Point(20, 260);
			timevypis.text = "Total time: n/a";
			this.clickgamepanel.Controls.Add(timevypis);
			timevypis.BringToFront();

			masteredvypis = new Mycontrol();
			masteredvypis.Size = new System.Drawing.Size(180, 20);
			masteredvypis.Location = new System.Drawing.Point(20, 275);
			masteredvypis.text = "Mastered: 0/"+learned;
			this.clickgamepanel.Controls.Add(masteredvypis);
			masteredvypis.BringToFront();



			Mycontrol closebutton = new Mycontrol();
			closebutton.Location = new System.Drawing.Point(215 , 5 );
			closebutton.obrazok = new Bitmap(asm.GetManifestResourceStream("Pocketedu.resources.close.gif"));
			closebutton.type = 3;
			closebutton.Size = new System.Drawing.Size(closebutton.obrazok.Width, closebutton.obrazok.Width);
			this.clickgamepanel.Controls.Add(closebutton);
			closebutton.BringToFront();

			closebutton.Click+=new EventHandler(this.closebuttoncl_Click);



		}




		/// <summary>
		/// Taps are ignored while timer2 shows the right answer, so a question cannot be answered
		/// twice.
		/// </summary>
		private void moznost2caption_Click(Object sender, System.EventArgs e)
		{

			if(!timer2.Enabled)
				clickygameloop(2);
		}

		private void moznost1caption_Click(Object sender, System.EventArgs e)
		{
			if(!timer2.Enabled)
				clickygameloop(1);
		}


		/// <summary>
		/// Reloads the saved file so the level menu shows statistics that include this session.
		/// A wrong answer whose right option is still showing is dropped with the quiz, so
		/// timer2 moves no closed quiz on.
		/// </summary>
		private void closebuttoncl_Click(Object sender, System.EventArgs e)
		{
			timer2.Enabled = false;
			// Resetting the count makes the next wrong answer highlight on its first tick again.
			ticktime = 0;
			this.clickgamepanel.Dispose();

			resetvalues();


			loadxml();


			Levelmenu();
		}



		/// <summary>
		/// Word-wraps text into lines of at most maxdlzka characters, recursing on the rest after
		/// each break and adding one to pocetriadkov for each line. It walks from space to space
		/// while the next space lies within maxdlzka, then breaks at the last space found and drops
		/// that space. Example with 16: "the quick brown fox jumps" has spaces at 3, 9, 15 and 19;
		/// the walk stops at 15 because 19 &gt; 16, giving "the quick brown" and "fox jumps", two
		/// lines.
		/// </summary>
		private String dlhytext(String povodnytext, int maxdlzka)
		{

			if(povodnytext.Length>maxdlzka)
			{
				int dlzka = 0;

				int medzierlen;
				bool exit = false;
				while(exit == false)
				{
					medzierlen = povodnytext.IndexOf(" ",dlzka+1);
					// A first word longer than maxdlzka is cut at maxdlzka, and no letter is lost.
					if(dlzka==0 && (medzierlen==-1 || medzierlen>maxdlzka))
					{
						pocetriadkov++;
						return povodnytext.Remove(maxdlzka, povodnytext.Length-maxdlzka) + "\n" +dlhytext(povodnytext.Remove(0, maxdlzka), maxdlzka);
					}
					// With no further space, the line breaks at the last space found and the rest
					// is wrapped.
					if(medzierlen==-1)
					{
						pocetriadkov++;
						return povodnytext.Remove(dlzka, povodnytext.Length-dlzka) + "\n" +dlhytext(povodnytext.Remove(0, dlzka+1), maxdlzka);
					}
					if(medzierlen<=maxdlzka)				
						dlzka=medzierlen;
					else
						exit=true;
				}
				pocetriadkov++;
				return povodnytext.Remove(dlzka, povodnytext.Length-dlzka) + "\n" +dlhytext(povodnytext.Remove(0, dlzka+1), maxdlzka);
			}
			else
			{
				pocetriadkov++;
				return povodnytext;				
			}
		}

		/// <summary>
		/// Fits an option, or a True/False statement, into its caption. It tries width 20 at size
		/// 12, then width 24 at size 9 if that took four or more lines, then width 29 at size 8. If
		/// more than four lines remain, a more button with the full text is added. A text shorter
		/// than 5 characters is shown at size 20.
		/// </summary>
		private void polickotext(object sender, String moznost)
		{
			Mycontrol polickootazka = (Mycontrol)sender;

			pocetriadkov = 0;
			polickootazka.text = dlhytext(moznost, 20);
			if(pocetriadkov>=4)
			{
				polickootazka.textsize = 9;
				pocetriadkov = 0;
				polickootazka.text = dlhytext(moznost, 24);
				if(pocetriadkov>=4)
				{		
					polickootazka.textsize = 8;
					pocetriadkov = 0;
					polickootazka.text = dlhytext(moznost, 29);

					if(pocetriadkov>4)
						makemorebutton(polickootazka, moznost);
				}
			}
			else
				polickootazka.textsize = 12;

			if(moznost.Length<5)
				polickootazka.textsize = 20;


		}

		/// <summary>
		/// Question caption fit, using widths 22, 27 and 29 with sizes 12, 10 and 9. clgamepanel
		/// and nextpart then replace the size with zmensitext by length.
		/// </summary>
		private void polickootazka(object sender, String moznost)
		{
			Mycontrol polickootazka = (Mycontrol)sender;

			pocetriadkov = 0;
			polickootazka.text = dlhytext(moznost, 22);

			if(pocetriadkov>=4)
			{
				polickootazka.textsize = 10;
				pocetriadkov = 0;
				polickootazka.text = dlhytext(moznost, 27);
				if(pocetriadkov>=4)
				{		
					polickootazka.textsize = 9;
					pocetriadkov = 0;
					polickootazka.text = dlhytext(moznost, 29);

					if(pocetriadkov>4)
						makemorebutton(polickootazka, moznost);
				}
			}
			else
				polickootazka.textsize = 12;
		}

		/// <summary>
		/// Places a small icon at the caption's lower-right corner, 5 pixels in, and keeps the full
		/// unwrapped text in the icon's text for morebutton_Click to show. clickygameloop clears
		/// these icons before the next question.
		/// </summary>
		private void makemorebutton(object sender, String vypis)
		{
			Mycontrol prepojenie = (Mycontrol)sender;
			Mycontrol moretexty = new Mycontrol();
			moretexty.obrazok = new Bitmap(asm.GetManifestResourceStream("Pocketedu.resources.more.gif"));


			moretexty.Location = new System.Drawing.Point(prepojenie.Width -moretexty.obrazok.Width - 5, prepojenie.Height -moretexty.obrazok.Height - 5);

			moretexty.type = 3;	
			moretexty.Size = new System.Drawing.Size(moretexty.obrazok.Width, moretexty.obrazok.Width);
			prepojenie.Controls.Add(moretexty);
			moretexty.BringToFront();
			moretexty.text = vypis;

			moretexty.Click+=new EventHandler(this.morebutton_Click);
			moretexty.ParentChanged+=new EventHandler(this.morebutton_ParentChanged);
		}

		private void morebutton_Click(Object sender, System.EventArgs e)
		{
			Mycontrol kontrolka = (Mycontrol)sender;

			makemorepanel(kontrolka.text);

		}

		private void morebutton_ParentChanged(Object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Overlay with the full text in a multiline text box. Tapping the orange frame or the exit
		/// line disposes it.
		/// </summary>
		private void makemorepanel(String vypis)
		{

			morepanel = new Panel();

			this.morepanel.Size = new System.Drawing.Size(200, 260);
			this.morepanel.Location = new System.Drawing.Point(20, 30);


			this.morepanel.BackColor = System.Drawing.Color.FromArgb(219,231,251);

			this.Controls.Add(this.morepanel);
			this.morepanel.BringToFront();


			Mycontrol backgroundpic = new Mycontrol();
			backgroundpic.Size = new System.Drawing.Size(200, 260);
			backgroundpic.Location = new System.Drawing.Point(0,0);
			backgroundpic.type = 5;	
			backgroundpic.farba = System.Drawing.Color.FromArgb(216,99,6);

			morepanel.Controls.Add(backgroundpic);
			backgroundpic.Click+=new EventHandler(this.moretextbox_Click);

			backgroundpic.BringToFront();


			System.Windows.Forms.TextBox textboxboxik = new TextBox();
			textboxboxik.BackColor = System.Drawing.Color.FromArgb(209,221,241);
			textboxboxik.Size = new System.Drawing.Size(190, 230);
			textboxboxik.Location = new System.Drawing.Point(5, 5);
			textboxboxik.Text = vypis;
			textboxboxik.Multiline = true;
			textboxboxik.ForeColor = System.Drawing.Color.Black;

			this.morepanel.Controls.Add(textboxboxik);
			textboxboxik.BringToFront();



			Mycontrol vypisot = new Mycontrol();
			vypisot.Size = new System.Drawing.Size(160, 15);
			vypisot.text = "Click here to exit";
			vypisot.textsize = 10;
			vypisot.Location = new System.Drawing.Point(30,240);
			morepanel.Controls.Add(vypisot);
			vypisot.BringToFront();

			vypisot.Click+=new EventHandler(this.moretextbox_Click);

		}

		private void moretextbox_Click(Object sender, System.EventArgs e)
		{
			this.morepanel.Dispose();
		}

		private Panel morepanel;




		/// <summary>
		/// Font size from caption length, with the line breaks from the wrap counted: up to 10
		/// characters gives 22, up to 13 gives 18, up to 19 gives 14, and anything longer gives 10.
		/// "Good morning" has 12 characters and gets 18.
		/// </summary>
		private int zmensitext(int dlzkatextu)
		{
			if(dlzkatextu<=10)
				return 22;
			else if(dlzkatextu<=13)
				return 18;
			else if(dlzkatextu<=19)
				return 14;
			else 
				return 10;
		}




		/// <summary>
		/// Scores one tap; odpovedbool is the option tapped, 1 or 2. The time since medzicas
		/// becomes sekundy and the clock restarts. A right answer adds one to the item's right
		/// count and moves on through nextpart, which adds one to the seen count. A wrong answer
		/// only starts the highlight, and nextpart runs when timer2 finishes.
		/// </summary>
		private void clickygameloop(int odpovedbool)
		{
			// Removes any "more" buttons that the captions got for the previous question before
			// new captions are laid out.
			moznost2caption.Controls.Clear();
			moznost1caption.Controls.Clear();			
			otazkacaption.Controls.Clear();

			kolkaotazka++;


			sekundy = System.Convert.ToInt16(sw.DeltaTime_ms(sw.CurrentTick(), medzicas)/1000);
			sw = new StopWatch();

			medzicas = sw.CurrentTick();



			// Counts the item as newly mastered when this right answer lifts it over loadxml's
			// line (more than 15 seen and at least 90% right), judged on the counts before this
			// answer plus one each. Example: seen 15 and right 14 give 15/16 = 0.94, so mastered
			// grows. An item with more than 15 seen that is already at 90% is not counted again.
			if(odpovedbool == spravnaodpoved)
			{
				if(System.Convert.ToInt16(slovnik[otazkaid,2])==15)
				{
					if(((System.Convert.ToDouble(slovnik[otazkaid,3])+1)/(System.Convert.ToDouble(slovnik[otazkaid,2])+1)) >= 0.9)
					mastered++;
				}
				if(System.Convert.ToInt16(slovnik[otazkaid,2])>15)
				{
					if((System.Convert.ToDouble(slovnik[otazkaid,3])/System.Convert.ToDouble(slovnik[otazkaid,2]) < 0.9))
						if(((System.Convert.ToDouble(slovnik[otazkaid,3])+1)/(System.Convert.ToDouble(slovnik[otazkaid,2])+1)) >= 0.9)
							mastered++;
				}



				slovnik[otazkaid,3] = Convert.ToString(System.Convert.ToInt16(slovnik[otazkaid,3])+1);
				this.totalcorrect++;
				this.nextpart();
			}
			else
			{
				this.makerightpanel(spravnaodpoved);
			}



		}

		/// <summary>
		/// Finishes a question. It adds one to the seen count, picks the next question, lays out
		/// the captions again and resets the option shading. It then updates the counters, saves
		/// the level with writexml and clears sekundy, so that answer's time is added once.
		/// </summary>
		private void nextpart()
		{
			slovnik[otazkaid,2] = Convert.ToString(System.Convert.ToInt16(slovnik[otazkaid,2])+1);
			this.spravzastavky();


			if((gametype == 0) || (gametype == 115))
			{
				this.polickotext(moznost2caption,moznost2);
				this.polickotext(moznost1caption,moznost1);

			}

			this.moznost2caption.farba = System.Drawing.Color.FromArgb(209,221,241);
			this.moznost2caption.Refresh();
			this.moznost1caption.farba = System.Drawing.Color.FromArgb(209,221,241);
			this.moznost1caption.Refresh();



			// The question is laid out again as clgamepanel lays it out.
			if(gametype == 1)
				polickotext(otazkacaption,otazka);
			else
				polickootazka(otazkacaption,otazka);
			otazkacaption.textsize = zmensitext(otazkacaption.text.Length);
			otazkacaption.Refresh();


			otazkanumber.text = "Questions: " + kolkaotazka;
			otazkanumber.Refresh();
			correctnumber.text = "Correct: " + totalcorrect;
			correctnumber.Refresh();
			
			// Example: 7 right out of 9 questions shows 78%.
			if(kolkaotazka != 0)
				percentagevypis.text = "Proficiency: " + System.Convert.ToInt16(System.Convert.ToDouble(totalcorrect)/System.Convert.ToDouble(kolkaotazka)*100)+"%";
			percentagevypis.Refresh();

			// Example: 65 seconds shows 1:05, and 75 shows 1:15.
			tempsekundy +=sekundy;
			if((tempsekundy % 60)<10)
				timevypis.text = "Total time: " + System.Convert.ToInt16(tempsekundy/60) + ":0"+tempsekundy%60;
			else
				timevypis.text = "Total time: " + System.Convert.ToInt16(tempsekundy/60) + ":"+tempsekundy%60;

			timevypis.Refresh();

			masteredvypis.text = "Mastered: " + mastered + "/" + learned;
			masteredvypis.Refresh();


			writexml();

			sekundy = 0;

		}

		/// <summary>
		/// zlaodpoved holds the wrong option, the opposite of the right one. timer2_Tick
		/// highlights moznost2 when it is 1 and moznost1 otherwise, so the highlight always lands
		/// on the right answer.
		/// </summary>
		private void makerightpanel(int spravnaodpoved)
		{
			if(spravnaodpoved==1)
				zlaodpoved = 2;
			else 
				zlaodpoved = 1;

			timer2.Enabled = true;



		}

		/// <summary>
		/// Chooses the next question. A mastered item gets one redraw, so it can still come up. In
		/// Classic and type 115, the right answer goes to option 1 or 2 at random, and the other
		/// option gets the answer of another random item, redrawn while its text equals the right
		/// answer; if that item has the same question text, the whole choice starts over. In
		/// True/False, a stored "1" makes option 1 (True) right and anything else makes option 2
		/// right.
		/// </summary>
		private void spravzastavky()
		{

			if((gametype == 0) || (gametype == 115))
			{

			otazkaid = r.Next(pocetotazok);
			// Random.Next(1, 3) gives 1 or 2.
			spravnaodpoved = r.Next(1,3);

			if(slovnik[otazkaid,4]=="1")
				otazkaid = r.Next(pocetotazok);
			otazka = slovnik[otazkaid,0];

			if(spravnaodpoved==1)
				moznost1 = slovnik[otazkaid,1];
			else
				moznost2 = slovnik[otazkaid,1];


			if(spravnaodpoved == 1)
			{
				int secondrand = r.Next(pocetotazok);
				moznost2 = slovnik[secondrand,1];

				while(moznost2 == moznost1)
					moznost2 = slovnik[secondrand = r.Next(pocetotazok),1];

				if(slovnik[secondrand,0] == slovnik[otazkaid,0])	
					spravzastavky();
			}
			else
			{
				int secondrand = r.Next(pocetotazok);
				moznost1 = slovnik[secondrand,1];


				while(moznost2 == moznost1)
					moznost1 = slovnik[secondrand = r.Next(pocetotazok),1];

				if(slovnik[secondrand,0] == slovnik[otazkaid,0])	
					spravzastavky();

			}

			}
			if(gametype == 1)
			{
				otazkaid = r.Next(pocetotazok);
				if(slovnik[otazkaid,4]=="1")
					otazkaid = r.Next(pocetotazok);
				otazka = slovnik[otazkaid,0];

				if(slovnik[otazkaid,1] == "1")
					spravnaodpoved = 1;
				else
					spravnaodpoved = 2;



			}
		}
		/// <summary>
		/// Zeroes the counters that loadxml rebuilds, plus the session's question and mastered
		/// counts. clgamepanel zeroes totalcorrect and tempsekundy itself.
		/// </summary>
		private void resetvalues()
		{
			notlearned = 0;
			learned = 0; 
			kolkaotazka= 0;

			mastered = 0;

			totalseen = 0;

			totaltotcorrect = 0;

		}

		/// <summary>
		/// Reads the open level from the current folder into slovnik and rebuilds the counters. An
		/// item is mastered (column 4 set to "1" and counted in learned) when it has more than 15
		/// seen and right/seen is at least 0.9. Unseen items are tested first, so no division by
		/// zero happens. Stats supplies the playing time, and gametype too when it has exactly
		/// three attributes, otherwise 0. A loading panel is shown while this runs.
		/// </summary>
		private void loadxml()
		{
			loading(true);
			xml = new XmlDocument();

			String fileadresa = "\\Program Files\\Pocketedu\\Levels\\";
			for(int z=0; z<directorycount; z++)
				fileadresa +=directories[z]+ "\\";


			xml.Load(fileadresa+ this.levelfilename);

			XmlNodeList uzlik;

			uzlik = xml.GetElementsByTagName("slovicko");


			resetvalues();

			for(int i=0; i<uzlik.Count; i++)
			{
				slovnik[i,0] = uzlik[i].Attributes["EN"].InnerText;
				slovnik[i,1] = uzlik[i].Attributes["SK"].InnerText;

				slovnik[i,2] = uzlik[i].Attributes["SEEN"].InnerText;
				slovnik[i,3] = uzlik[i].Attributes["RIGHT"].InnerText;

				if(slovnik[i,2] == "0")
				{
					slovnik[i,4] = "0";
					notlearned++;
				}
				else if(((Convert.ToDouble(slovnik[i,3])/Convert.ToDouble(slovnik[i,2]))>=0.9)&&(Convert.ToInt16(slovnik[i,2])>15))
				{
					slovnik[i,4] = "1";
					learned++;
				}
				else
				{
					slovnik[i,4] = "0";
					notlearned++;
				}


				totalseen +=Convert.ToInt16(slovnik[i,2]);
				totaltotcorrect +=Convert.ToInt16(slovnik[i,3]);

			}


			XmlNodeList statistiky;
			statistiky = xml.GetElementsByTagName("Stats");

			this.totalplayingminutes = Convert.ToInt16(statistiky[0].Attributes["Totalplayingminutes"].InnerText);
			this.totalplayingseconds = Convert.ToInt16(statistiky[0].Attributes["Totalplayingseconds"].InnerText);

			// Files written by backupwritexml carry only the two time attributes, so they load as
			// Classic.
			if(statistiky[0].Attributes.Count==3)
				this.gametype = Convert.ToInt16(statistiky[0].Attributes["gametype"].InnerText);
			else
				this.gametype =0;


			pocetotazok = uzlik.Count;
			loading(false);
		}

		/// <summary>
		/// Replaces the open level's file with all pocetotazok items and the Stats element. sekundy
		/// and minuty are added to the stored totals on every call, and nextpart clears sekundy
		/// right after its own call.
		/// </summary>
		private void writexml()
		{
			String fileadresa = "\\Program Files\\Pocketedu\\Levels\\";
			for(int z=0; z<directorycount; z++)
				fileadresa +=directories[z]+ "\\";


			XmlTextWriter writer = new XmlTextWriter(fileadresa + this.levelfilename, null);
			writer.Formatting = Formatting.Indented;
			writer.WriteStartDocument(false);
			writer.WriteComment("Last Modified:"+DateTime.Now.ToString() +" || Generated by Pocket Eduprofix by Mivirel");
			

			writer.WriteStartElement("slovnik");


			for(int i=0; i<pocetotazok; i++)
			{
				writer.WriteStartElement("slovicko");
				writer.WriteAttributeString("EN", slovnik[i,0]);
				writer.WriteAttributeString("SK", slovnik[i,1]);


				writer.WriteAttributeString("SEEN", slovnik[i,2]);
				writer.WriteAttributeString("RIGHT", slovnik[i,3]);

				writer.WriteEndElement();

			}


			writer.WriteStartElement("Stats");

			this.totalplayingminutes = Convert.ToInt32(totalplayingminutes + minuty);
			this.totalplayingseconds = this.totalplayingseconds + sekundy;
			// Carries every full minute of seconds into minutes. Example: 59 stored plus 5 new
			// gives 64, saved as one more minute and 4 seconds.
			this.totalplayingminutes += this.totalplayingseconds / 60;
			this.totalplayingseconds %= 60;


			writer.WriteAttributeString("Totalplayingminutes", this.totalplayingminutes.ToString());
			writer.WriteAttributeString("Totalplayingseconds", totalplayingseconds.ToString());
			writer.WriteAttributeString("gametype", gametype.ToString());


			writer.WriteEndElement();


			writer.WriteEndElement();



			writer.Flush();
			writer.Close();
		}

		private Panel loadingpanel;
		/// <summary>
		/// true shows a small Loading overlay and pumps messages with Application.DoEvents, so it
		/// paints before the blocking load; false disposes it. Calls must come in pairs, because a
		/// single field holds the panel.
		/// </summary>
		private void loading(bool status)
		{
			if(status)
			{
				loadingpanel = new Panel();
				loadingpanel.Size = new System.Drawing.Size(180, 40);
				loadingpanel.Location = new System.Drawing.Point(30, 60);
				loadingpanel.BackColor = System.Drawing.Color.FromArgb(219,231,251);
				this.Controls.Add(this.loadingpanel);
				this.loadingpanel.BringToFront();

			
				//pridanie pozadia
				Mycontrol backgroundpic = new Mycontrol();
				backgroundpic.Size = new System.Drawing.Size(180, 40);
				backgroundpic.Location = new System.Drawing.Point(0,0);
				backgroundpic.type = 5;	
				backgroundpic.farba = System.Drawing.Color.FromArgb(216,99,6);

				loadingpanel.Controls.Add(backgroundpic);
				backgroundpic.BringToFront();


				Mycontrol loadingtext = new Mycontrol();
				loadingtext.Location = new System.Drawing.Point(20,10);

				loadingtext.Size = new System.Drawing.Size(90,25);
				loadingtext.text = "Loading...";
				loadingpanel.Controls.Add(loadingtext);
				loadingtext.BringToFront();



				Application.DoEvents();


			}
			else
			{
				loadingpanel.Dispose();
			}


		}


		#endregion



		#region drawing

		/// <summary>
		/// Left empty, so the form paints no background of its own; the full-screen panels cover
		/// it.
		/// </summary>
		protected override void OnPaintBackground(PaintEventArgs e)
		{
		}

		#endregion

		/// <summary>
		/// Copies the Levels tree into Backup through FileSystem.copyDirectory.
		/// </summary>
		private void backup()
		{
			FileSystem.copyDirectory("\\Program Files\\Pocketedu\\Levels", "\\Program Files\\Pocketedu\\Backup");
		}


		/// <summary>
		/// Writes the open level to Backup as backup_ plus its file name, in the writexml layout
		/// but without gametype. Like writexml, it also adds sekundy and minuty into the stored
		/// time fields.
		/// </summary>
		private void backupwritexml()
		{
			XmlTextWriter writer = new XmlTextWriter("\\Program Files\\Pocketedu\\Backup\\backup_" + levelfilename, null);
			writer.Formatting = Formatting.Indented;
			writer.WriteStartDocument(false);
			writer.WriteComment("!!!BACKUP FILE !!! FROM: "+DateTime.Now.ToString() +" || Generated by Pocket Eduprofix by Mivirel");


			writer.WriteStartElement("slovnik");


			for(int i=0; i<pocetotazok; i++)
			{
				writer.WriteStartElement("slovicko");
				writer.WriteAttributeString("EN", slovnik[i,0]);
				writer.WriteAttributeString("SK", slovnik[i,1]);


				writer.WriteAttributeString("SEEN", slovnik[i,2]);
				writer.WriteAttributeString("RIGHT", slovnik[i,3]);

				writer.WriteEndElement();

			}


			writer.WriteStartElement("Stats");

			this.totalplayingminutes = Convert.ToInt32(totalplayingminutes + minuty);
			this.totalplayingseconds = this.totalplayingseconds + sekundy;
			this.totalplayingminutes += this.totalplayingseconds / 60;
			this.totalplayingseconds %= 60;


			writer.WriteAttributeString("Totalplayingminutes", this.totalplayingminutes.ToString());
			writer.WriteAttributeString("Totalplayingseconds", totalplayingseconds.ToString());


			writer.WriteEndElement();


			writer.WriteEndElement();



			writer.Flush();
			writer.Close();
		}

		/// <summary>
		/// Ticks once a second after Continue. At 50 the timeout notice appears, and at 53 the
		/// application ends.
		/// </summary>
		private void timer1_Tick(object sender, System.EventArgs e)
		{
			trialtime++;
			if(trialtime==50)					
				maketimeoutpanel();
			if(trialtime == 53)
				Application.Exit();
		}

		/// <summary>
		/// Runs after a wrong answer. On the first tick the right option turns SpringGreen:
		/// zlaodpoved 1 means option 2 is right. On the 20th tick the timer stops, the text colours
		/// reset, the count restarts and nextpart moves on, counting the item as seen but not
		/// right.
		/// </summary>
		private void timer2_Tick(object sender, System.EventArgs e)
		{
			if(ticktime==0)
			{
				if(zlaodpoved==1)
				{
					this.moznost2caption.farba = System.Drawing.Color.SpringGreen;
					this.moznost2caption.Refresh();
				}
				else
				{
					this.moznost1caption.farba = System.Drawing.Color.SpringGreen;
					this.moznost1caption.Refresh();
				}

			}
			ticktime++;
			if(ticktime==20)
			{
				timer2.Enabled = false;
				this.moznost2caption.farbatextu= System.Drawing.Color.Black;
				this.moznost1caption.farbatextu= System.Drawing.Color.Black;
				ticktime = 0;
				this.nextpart();
			}

		}

	}
}
