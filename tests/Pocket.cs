using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace Pocketedu.Tests
{
	/// <summary>
	/// Lays out /Program Files/Pocketedu afresh for each test and drives Form1 as a user does:
	/// clicks Mycontrols by caption, types into TextBoxes and reads captions and files.
	/// </summary>
	public class Pocket : IDisposable
	{
		protected const string Root = "/Program Files/Pocketedu/";
		protected Form1 form;

		public Pocket()
		{
			if(Directory.Exists(Root))
				Directory.Delete(Root, true);
			Directory.CreateDirectory(Root + "Levels");
			File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "dataini.xml"), Root + "dataini.xml");
		}

		/// <summary>
		/// Writes a level under Levels; each item is "question|answer|seen|right".
		/// </summary>
		protected static void Level(string name, int gametype, params string[] items)
		{
			StringBuilder xml = new StringBuilder("<slovnik>");
			foreach(string item in items)
			{
				string[] p = item.Split('|');
				xml.AppendFormat("<slovicko EN=\"{0}\" SK=\"{1}\" SEEN=\"{2}\" RIGHT=\"{3}\" />", p[0], p[1], p[2], p[3]);
			}
			xml.AppendFormat("<Stats Totalplayingminutes=\"1\" Totalplayingseconds=\"7\" gametype=\"{0}\" /></slovnik>", gametype);
			Directory.CreateDirectory(Path.GetDirectoryName(Root + "Levels/" + name));
			File.WriteAllText(Root + "Levels/" + name + ".xml", xml.ToString());
		}

		/// <summary>
		/// n items "q0|a0|seen|right" to "q{n-1}|a{n-1}|seen|right".
		/// </summary>
		protected static string[] Items(int n, int seen, int right)
		{
			return Enumerable.Range(0, n).Select(i => "q" + i + "|a" + i + "|" + seen + "|" + right).ToArray();
		}

		protected static string Read(string name)
		{
			return File.ReadAllText(Root + "Levels/" + name + ".xml");
		}

		protected void Open()
		{
			Dispose();
			form = new Form1();
			form.Show();
		}

		/// <summary>
		/// Starts unregistered and goes on through Continue to the main menu.
		/// </summary>
		protected void Start()
		{
			Open();
			Click("Continue");
		}

		/// <summary>
		/// In a Classic quiz, the option that answers the question shown (right) or the other one.
		/// </summary>
		protected Mycontrol Option(bool right)
		{
			string answer = "a" + At(20, 10).text.Substring(1);
			Mycontrol one = At(10, 50);
			return (one.text == answer) == right ? one : At(10, 130);
		}

		/// <summary>
		/// The captions of the 4 rows of the level list.
		/// </summary>
		protected string[] Rows()
		{
			return form.vyberlevela.Take(4).Select(r => r.text).ToArray();
		}

		protected IEnumerable<Control> All(Control parent)
		{
			foreach(Control c in parent.Controls)
			{
				yield return c;
				foreach(Control d in All(c))
					yield return d;
			}
		}

		protected List<string> Captions()
		{
			return All(form).OfType<Mycontrol>().Select(c => c.text).Where(t => t != null).ToList();
		}

		/// <summary>
		/// The topmost control with this caption.
		/// </summary>
		protected Mycontrol Find(string caption)
		{
			Mycontrol c = All(form).OfType<Mycontrol>().FirstOrDefault(m => m.text == caption);
			Assert.True(c != null, "no control captioned " + caption);
			return c;
		}

		protected Mycontrol At(int x, int y)
		{
			return All(form).OfType<Mycontrol>().First(m => m.Left == x && m.Top == y);
		}

		protected static void Raise(Control c)
		{
			typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { EventArgs.Empty });
		}

		protected void Click(string caption)
		{
			Raise(Find(caption));
		}

		/// <summary>
		/// The close icon of the topmost screen.
		/// </summary>
		protected void Close()
		{
			Raise(All(form).OfType<Mycontrol>().First(m => m.type == 3 && m.Top == 5));
		}

		/// <summary>
		/// The TextBoxes shown, from the top of the screen down.
		/// </summary>
		protected List<TextBox> Boxes()
		{
			return All(form).OfType<TextBox>().OrderBy(t => t.Top).ToList();
		}

		protected void Tick(string handler, int times)
		{
			for(int i = 0; i < times; i++)
				Call(handler, null, EventArgs.Empty);
		}

		protected object Call(string method, params object[] args)
		{
			return typeof(Form1).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, args);
		}

		protected T Field<T>(string name)
		{
			return (T)typeof(Form1).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
		}

		public void Dispose()
		{
			if(form == null)
				return;
			Field<Timer>("timer1").Enabled = false;
			Field<Timer>("timer2").Enabled = false;
			form.Dispose();
		}
	}
}
