/*
 * Checks the rules behind the jobs, using a small level built for each case. It covers when an
 * item counts as mastered, how many right answers are still needed, how far lists and detail pages
 * may scroll, which row a delete removes, how option text wraps, how True/False answers are stored
 * and read, and how playing time carries seconds into minutes. PlayRight, PlayTrueFalse and Option
 * each set up one case and return the value the test compares.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

namespace Pocketedu.Tests
{
	/// <summary>
	/// The rules that the jobs rest on: mastery, the minimum still needed, the bounds of
	/// scrolling, deleting, caption wrapping, True/False answers and the stored playing time.
	/// </summary>
	public class RuleTests : Pocket
	{
		[Fact]
		public void MasteryNeedsMoreThanFifteenSeenAndNinetyPercent()
		{
			// Mastery needs more than fifteen views and at least ninety percent right. 16/15 and
			// 20/18 qualify, 15/15 has too few views, 20/17 is 85%, and the unseen item fails,
			// which leaves rows 0 and 3 green.
			Level("lvl", 0, "q0|a0|16|15", "q1|a1|15|15", "q2|a2|20|17", "q3|a3|20|18", "q4|a4|0|0");
			Start();
			Click("lvl");
			Assert.Contains("Mastered: 2", Captions());
			Click("Detailed View");
			Assert.Equal(new[] { 0, 3 }, Enumerable.Range(0, 5).Where(i => form.DetailItemquestion[i].farbapozadia == System.Drawing.Color.SpringGreen));
		}

		[Fact]
		public void RightAnswerCountsOnlyNewlyMasteredItems()
		{
			// One right answer adds a view and a right. 15/14 becomes 16/15 (93.75%) and 19/17
			// becomes 20/18 (90%), both newly mastered, while 15/13 becomes 16/14 (87.5%). With
			// all five items already at 20/18 nothing is new, and the second number is 5.
			Assert.Equal("Mastered: 1/0", PlayRight(15, 14));
			Assert.Equal("Mastered: 0/0", PlayRight(15, 13));
			Assert.Equal("Mastered: 1/0", PlayRight(19, 17));
			Assert.Equal("Mastered: 0/5", PlayRight(20, 18));
		}

		[Fact]
		public void MinimumCountsTheRightAnswersStillNeeded()
		{
			// The right answers still needed per item are 16 for the unseen item, 1 for 20/18,
			// none for 20/19, and 11 for 5/5 (reaching 16/16). Minimal is their sum: 16 + 1 + 0 +
			// 11 = 28.
			Level("lvl", 0, "q0|a0|0|0", "q1|a1|20|18", "q2|a2|20|19", "q3|a3|5|5");
			Start();
			Click("lvl");
			Assert.Contains("Minimal: 28", Captions());
			Click("Detailed View");
			string[] minimum = { "Minimum: 16", "Minimum: 1", "Minimum: Completed", "Minimum: 11" };
			for(int i = 0; i < 4; i++)
			{
				Raise(form.DetailItemquestion[i]);
				Assert.Contains(minimum[i], Captions());
				Close();
			}
		}

		[Fact]
		public void LevelListScrollsWithinBounds()
		{
			for(int i = 0; i < 4; i++)
				Level("level" + i, 0);
			Start();
			// With four levels everything fits, so no control sits at x 210 where the arrows go.
			Assert.DoesNotContain(All(form).OfType<Mycontrol>(), m => m.Left == 210);
			Level("level4", 0);
			Level("level5", 0);
			Start();
			// With six levels the up arrow at the top changes nothing, and the three down arrows
			// stop after two steps. The last view shows levels 2 to 5, which overlaps the first
			// view in two rows, and together the two views cover all six; raising row 3 opens the
			// level that row now shows.
			Raise(At(210, 83));
			string[] first = Rows();
			for(int i = 0; i < 3; i++)
				Raise(At(210, 180));
			string[] last = Rows();
			Assert.Equal(first.Skip(2), last.Take(2));
			Assert.Equal(6, first.Union(last).Count());
			Raise(form.vyberlevela[3]);
			Assert.Contains(last[3], Captions());
		}

		[Fact]
		public void DetailPagesStayWithinBounds()
		{
			Level("small", 0, Items(10, 0, 0));
			Level("big", 0, Items(40, 0, 0));
			Start();
			Click("small");
			Click("Detailed View");
			// Ten items fit on one page, so Next stays at q0.
			Click("Next");
			Assert.Equal("q0", form.DetailItemquestion[0].text);
			Start();
			Click("big");
			Click("Detailed View");
			Click("Prev");
			Assert.Equal("q0", form.DetailItemquestion[0].text);
			// Next goes from 0 to 15 and then at most to 22, the start of the last eighteen of
			// forty, and stays there. Prev from 22 goes back fifteen to q7, so row 1 then holds
			// q8.
			for(int i = 0; i < 3; i++)
				Click("Next");
			Assert.Equal("q22", form.DetailItemquestion[0].text);
			Click("Prev");
			Assert.Equal("q7", form.DetailItemquestion[0].text);
			Raise(form.DetailItemquestion[1]);
			Assert.Contains("   q8", Captions());
		}

		[Fact]
		public void DeletingTheLastItemKeepsTheOthers()
		{
			Level("lvl", 0, "q0|a0|1|1", "q1|a1|2|1", "q2|a2|3|2");
			Start();
			Click("lvl");
			Click("Detailed View");
			// Deleting the final row keeps the first two items, with nothing between them and
			// Stats.
			Raise(form.DetailItemquestion[2]);
			Click("Delete Item");
			Assert.Matches("EN=\"q0\" SK=\"a0\" SEEN=\"1\" RIGHT=\"1\" />\\s*<slovicko EN=\"q1\" SK=\"a1\" SEEN=\"2\" RIGHT=\"1\" />\\s*<Stats", Read("lvl"));
			Assert.DoesNotContain("   q2", Captions());
		}

		[Fact]
		public void OnlyOptionsOfMoreThanFourLinesGetTheMoreIcon()
		{
			Start();
			// Twenty-four four-letter words fill four lines of six words in a 220 by 70 option,
			// with no icon. A twenty-fifth word needs a fifth line and adds one child control, and
			// a short option is drawn at size 20.
			string four = string.Join(" ", Enumerable.Repeat("abcd", 24));
			Mycontrol option = Option(four);
			Assert.Empty(option.Controls);
			Assert.Equal("abcd abcd abcd abcd abcd abcd", option.text.Split('\n')[3]);
			Assert.Single(Option(four + " abcd").Controls);
			Assert.Equal(20, Option("dog").textsize);
		}

		[Fact]
		public void TrueFalseItemFollowsTheFalseBox()
		{
			Level("tf", 1);
			Start();
			Click("tf");
			Click("Add New Item");
			Boxes()[0].Text = "sky is blue";
			Click("Next");
			Boxes()[0].Text = "grass is red";
			// The False box stays ticked after Next, so the third item is stored false as well,
			// while an unticked box stores 1.
			Raise(All(form).OfType<System.Windows.Forms.CheckBox>().Single());
			Click("Next");
			Boxes()[0].Text = "snow is black";
			Click("Add it");
			string level = Read("tf");
			Assert.Contains("EN=\"sky is blue\" SK=\"1\"", level);
			Assert.Contains("EN=\"grass is red\" SK=\"0\"", level);
			Assert.Contains("EN=\"snow is black\" SK=\"0\"", level);
		}

		[Fact]
		public void OnlyOneIsTrue()
		{
			Level("tf", 1, "s0|1|0|0", "s1|0|0|0", "s2|x|0|0");
			Start();
			Click("tf");
			Click("Detailed View");
			// Only the answer 1 reads True, and 0 or any other text, such as x, reads False.
			// Playing such a level scores the matching button as correct.
			Assert.Equal(new[] { "True", "False", "False" }, form.DetailItemanswer.Take(3).Select(a => a.text));
			Assert.Equal("Correct: 1", PlayTrueFalse("1", "True"));
			Assert.Equal("Correct: 1", PlayTrueFalse("x", "False"));
		}

		[Fact]
		public void GothicLevelsPlayLikeClassic()
		{
			// The level made with 115 shows its options in MS Gothic and scores like a classic
			// level.
			Level("lvl", 115, Items(5, 0, 0));
			Start();
			Click("lvl");
			Click("Play");
			Assert.Equal("MS Gothic", Option(true).font);
			Raise(Option(true));
			Assert.Contains("Correct: 1", Captions());
		}

		[Fact]
		public void AnswerTimeIsShownAndCarriedIntoMinutes()
		{
			Level("lvl", 0, Items(5, 0, 0));
			// The stored time is moved to 59 seconds, so an answer taking a second or more carries
			// into the next minute: 1:59 plus s seconds is stored as 2 minutes and s - 1 seconds.
			System.IO.File.WriteAllText(Root + "Levels/lvl.xml", Read("lvl").Replace("Totalplayingseconds=\"7\"", "Totalplayingseconds=\"59\""));
			Start();
			Click("lvl");
			Click("Play");
			Thread.Sleep(1100);
			Raise(Option(true));
			// Substring(15) skips "Total time: 0:0", which leaves the seconds of this session.
			int seconds = int.Parse(Captions().Single(c => c.StartsWith("Total time: 0:0")).Substring(15));
			Assert.True(seconds >= 1);
			Assert.Contains("Totalplayingminutes=\"2\" Totalplayingseconds=\"" + (seconds - 1) + "\"", Read("lvl"));
		}

		[Fact]
		public void CaptionsAreDrawnAtTheControlsSize()
		{
			Open();
			Mycontrol button = Find("Continue");
			System.Drawing.Bitmap picture = new System.Drawing.Bitmap(button.Width, button.Height);
			button.DrawToBitmap(picture, new System.Drawing.Rectangle(0, 0, button.Width, button.Height));
			// When drawn at the Continue button's own size, its bottom-right pixel is expected to
			// be exactly this color.
			Assert.Equal(System.Drawing.Color.FromArgb(216, 99, 6).ToArgb(), picture.GetPixel(button.Width - 1, button.Height - 1).ToArgb());
		}

		/// <summary>
		/// Builds five items with the given counts, answers one of them right, and returns the
		/// Mastered caption.
		/// </summary>
		private string PlayRight(int seen, int right)
		{
			Level("lvl", 0, Items(5, seen, right));
			Start();
			Click("lvl");
			Click("Play");
			Raise(Option(true));
			return Captions().Single(c => c.StartsWith("Mastered: "));
		}

		/// <summary>
		/// Builds five True/False statements that share one answer, clicks the given button once,
		/// and returns the Correct caption.
		/// </summary>
		private string PlayTrueFalse(string answer, string option)
		{
			Level("play", 1, Enumerable.Range(0, 5).Select(i => "s" + i + "|" + answer + "|0|0").ToArray());
			Start();
			Click("play");
			Click("Play");
			Click(option);
			return Captions().Single(c => c.StartsWith("Correct: "));
		}

		/// <summary>
		/// Hands a new 220 by 70 control and the text to polickotext by name, so wrapping and the
		/// icon can be checked on a control of known size.
		/// </summary>
		private Mycontrol Option(string text)
		{
			Mycontrol option = new Mycontrol();
			option.Size = new System.Drawing.Size(220, 70);
			Call("polickotext", option, text);
			return option;
		}
	}
}
