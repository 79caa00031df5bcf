/*
 * Drives the program's form through each user-facing job and checks the captions shown, fields of
 * the form and the XML files written under Root. It acts by clicking captions, typing into boxes,
 * firing timer ticks and raising controls through helpers inherited from Pocket. Each test builds
 * its levels with Level before Open or Start, so the files exist when the form reads them. A level
 * file stores each item as a slovicko element with EN, SK, SEEN and RIGHT attributes, followed by
 * a Stats element, and most file checks match that text directly.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Xunit;

namespace Pocketedu.Tests
{
	/// <summary>
	/// One test for each job of the program, from the start screen to the close icons.
	/// </summary>
	public class JobTests : Pocket
	{
		[Fact]
		public void StartShowsTheUnregisteredScreenAndEndsTheFirstRun()
		{
			Open();
			Assert.Contains("Continue", Captions());
			Assert.Contains("Enter Serial #", Captions());
			// Right after Open, the ini file already records that the first run is over and holds
			// the code shown here.
			string ini = File.ReadAllText(Root + "dataini.xml");
			Assert.Contains("first=\"false\"", ini);
			Assert.Contains("code=\"0000-0000-0000\"", ini);
		}

		[Fact]
		public void TrialEndsFiftySecondsAfterContinue()
		{
			Start();
			Assert.Contains("Select Level To Play:", Captions());
			Assert.True(Field<Timer>("timer1").Enabled);
			// Ticks are counted one call at a time: the 49th leaves play running and the 50th
			// shows the time-over message. The form stays open for two more ticks and is disposed
			// on the third, 53 in all.
			Tick("timer1_Tick", 49);
			Assert.DoesNotContain("Playing time \n  is over", Captions());
			Tick("timer1_Tick", 1);
			Assert.Contains("Playing time \n  is over", Captions());
			Tick("timer1_Tick", 2);
			Assert.False(form.IsDisposed);
			Tick("timer1_Tick", 1);
			Assert.True(form.IsDisposed);
		}

		[Fact]
		public void WrongSerialIsRefused()
		{
			Open();
			Click("Enter Serial #");
			// A refused serial shows the error, and Try Again clears it and refills the box with
			// the XXXX mask. Closing then returns to the start screen, and the stored code is
			// unchanged.
			Boxes()[0].Text = "1234-5678-9012";
			Click("Register");
			Assert.Contains("Wrong Serial \n  Number!", Captions());
			Click("Try Again");
			Assert.DoesNotContain("Wrong Serial \n  Number!", Captions());
			Assert.Equal("XXXX-XXXX-XXXX", Boxes()[0].Text);
			Close();
			Assert.Contains("Continue", Captions());
			Assert.Contains("code=\"0000-0000-0000\"", File.ReadAllText(Root + "dataini.xml"));
		}

		[Fact]
		public void ExitAsksFirst()
		{
			Open();
			// Close on the start screen only asks first. No keeps the form, and Yes after Continue
			// disposes it.
			Close();
			Assert.Contains("Are You Sure?", Captions());
			Click("No");
			Assert.DoesNotContain("Are You Sure?", Captions());
			Click("Continue");
			Close();
			Click("Yes");
			Assert.True(form.IsDisposed);
		}

		[Fact]
		public void AddDirectoryInTheCurrentFolder()
		{
			// A slash in the Level name puts the level inside a folder, so sub is listed as a
			// folder and the new directory is created next to a, under Levels/sub.
			Level("sub/a", 0);
			Start();
			Click("sub");
			Click("Add Directory");
			Boxes()[0].Text = "verbs";
			Click("Add it");
			Assert.True(Directory.Exists(Root + "Levels/sub/verbs"));
			Assert.Contains("verbs", Captions());
		}

		[Fact]
		public void AddBlankLevelsOfBothTypes()
		{
			Start();
			Click("Add Blank Level");
			Boxes()[0].Text = "truth";
			// Index 1 of the type box is stored as gametype 1, while the second level leaves the
			// box untouched and gets gametype 0.
			All(form).OfType<ComboBox>().First().SelectedIndex = 1;
			Click("Add it");
			string plain = "irregular_verbs_of_the_third_conjugation";
			Click("Add Blank Level");
			Boxes()[0].Text = plain;
			Click("Add it");
			Assert.Contains("gametype=\"1\"", Read("truth"));
			Assert.Contains("gametype=\"0\"", Read(plain));
			Assert.Contains("truth", Captions());
			// The long name is wrapped over several lines in its caption, so newlines are removed
			// before comparing.
			Assert.Contains(plain, Captions().Select(c => c.Replace("\n", "")));
		}

		[Fact]
		public void FolderOpensAndBackReturns()
		{
			Level("top", 0);
			Level("sub/inner", 0);
			Start();
			// Inside a folder only that folder's levels are listed, and Back appears only there.
			Click("sub");
			Assert.Contains("inner", Captions());
			Assert.DoesNotContain("top", Captions());
			Click("Back");
			Assert.Contains("top", Captions());
			Assert.DoesNotContain("Back", Captions());
		}

		[Fact]
		public void ArrowsScrollTheList()
		{
			for(int i = 0; i < 4; i++)
				Level("level" + i, 0);
			Level("folder/inner", 0);
			Start();
			// There are five entries (level0 to level3, then the folder) but four rows. The arrow
			// at (210, 180) shifts the list by one so the folder becomes the last row, and the
			// arrow at (210, 83) brings back the first four.
			string[] before = Rows();
			Raise(At(210, 180));
			Assert.Equal(before.Skip(1), Rows().Take(3));
			Assert.Equal("folder", Rows()[3]);
			Raise(At(210, 83));
			Assert.Equal(before, Rows());
			// After scrolling back, the fourth row is expected to carry exactly this farba value.
			Assert.Equal(System.Drawing.Color.FromArgb(209,221,241), form.vyberlevela[3].farba);
		}

		[Fact]
		public void LevelMenuShowsTheStatistics()
		{
			// Answered is 4 + 0 + 20 = 24, and proficiency (3 + 19) / 24 rounds to 92%; only q2 is
			// mastered. Minimal adds the right answers still needed: 12 for q0 (reaching 16 seen,
			// 15 right), 16 for q1 and none for q2, giving 28.
			Level("few", 0, "q0|a0|4|3", "q1|a1|0|0", "q2|a2|20|19");
			Level("five", 0, Items(5, 0, 0));
			Start();
			Click("few");
			string[] shown = { "Items: 3", "Answered: 24", "Proficiency: 92%", "Mastered: 1", "Time: 1:07", "Minimal: 28", "You need to add at \nleast 2 Items." };
			Assert.Empty(shown.Except(Captions()));
			// Three items are too few to play, so Play is hidden and the message asks for two
			// more, while the five-item level shows Play.
			Assert.DoesNotContain("Play", Captions());
			Close();
			Click("five");
			Assert.Contains("Play", Captions());
		}

		[Fact]
		public void AddItemsWithNextAndAddIt()
		{
			Level("words", 0);
			Start();
			Click("words");
			Click("Add New Item");
			Boxes()[0].Text = "dog";
			Boxes()[1].Text = "pes";
			// Next saves the item with zero counts and empties both boxes for another one. Add it
			// saves the last item, and the level's count then reads 2.
			Click("Next");
			Assert.Contains("EN=\"dog\" SK=\"pes\" SEEN=\"0\" RIGHT=\"0\"", Read("words"));
			Assert.All(Boxes(), b => Assert.Equal("", b.Text));
			Boxes()[0].Text = "cat";
			Boxes()[1].Text = "macka";
			Click("Add it");
			Assert.Contains("EN=\"cat\" SK=\"macka\" SEEN=\"0\" RIGHT=\"0\"", Read("words"));
			Assert.Contains("Items: 2", Captions());
		}

		[Fact]
		public void DetailedViewShowsRowsAndPages()
		{
			// Row scores are right divided by seen: 19/20 is 95%, 7/8 = 87.5% rounds to 88%, and
			// an unseen item reads n/a. Only q0 is mastered and so green, since q1 has too few
			// views.
			string[] items = Items(40, 0, 0);
			items[0] = "q0|a0|20|19";
			items[1] = "q1|a1|8|7";
			Level("big", 0, items);
			Start();
			Click("big");
			Click("Detailed View");
			Assert.Equal("a0", form.DetailItemanswer[0].text);
			Assert.Equal("95%", form.DetailItemascore[0].text);
			Assert.Equal("88%", form.DetailItemascore[1].text);
			Assert.Equal("n/a", form.DetailItemascore[2].text);
			Assert.Equal(System.Drawing.Color.SpringGreen, form.DetailItemquestion[0].farbapozadia);
			Assert.NotEqual(System.Drawing.Color.SpringGreen, form.DetailItemquestion[1].farbapozadia);
			// A page fills slots 0 to 17, eighteen rows, and Next moves on by fifteen.
			Assert.Equal("q17", form.DetailItemquestion[17].text);
			Assert.Null(form.DetailItemquestion[18]);
			Click("Next");
			Assert.Equal("q15", form.DetailItemquestion[0].text);
			// Closing and reopening the view starts again at the first page, so a single Next
			// lands on q15 again.
			Close();
			Click("Detailed View");
			Click("Next");
			Assert.Equal("q15", form.DetailItemquestion[0].text);
			Click("Prev");
			Assert.Equal("q0", form.DetailItemquestion[0].text);
		}

		[Fact]
		public void ItemDetailsShowItsCounts()
		{
			Level("lvl", 0, "q0|a0|20|18", "q1|a1|0|0");
			Start();
			Click("lvl");
			Click("Detailed View");
			// Raising a question row opens that item's details: 18 of 20 is 90%, and one more
			// right answer is given as the minimum still needed.
			Raise(form.DetailItemquestion[0]);
			string[] shown = { "   q0", "   a0", "Seen: 20", "Right: 18", "Percentage: 90%", "Minimum: 1" };
			Assert.Empty(shown.Except(Captions()));
		}

		[Fact]
		public void ChangeItemSavesIt()
		{
			Level("lvl", 0, "q0|a0|3|2", "q1|a1|0|0");
			Start();
			Click("lvl");
			Click("Detailed View");
			// Changing row 1 rewrites only that item, with its counts back at zero, and the
			// details then show the new question indented by three spaces.
			Raise(form.DetailItemquestion[1]);
			Click("Change Item");
			Boxes()[0].Text = "horse";
			Boxes()[1].Text = "kon";
			Click("Update");
			Assert.Contains("EN=\"q0\" SK=\"a0\" SEEN=\"3\" RIGHT=\"2\"", Read("lvl"));
			Assert.Contains("EN=\"horse\" SK=\"kon\" SEEN=\"0\" RIGHT=\"0\"", Read("lvl"));
			Assert.Contains("   horse", Captions());
		}

		[Fact]
		public void DeleteItemMovesTheRestUp()
		{
			Level("lvl", 0, "q0|a0|1|1", "q1|a1|2|1", "q2|a2|3|2");
			Start();
			Click("lvl");
			Click("Detailed View");
			Raise(form.DetailItemquestion[1]);
			Click("Delete Item");
			// The pattern requires q0's element to be followed directly by q2's and then Stats, so
			// q1 is gone from the file and row 1 now shows q2.
			Assert.Matches("EN=\"q0\" SK=\"a0\" SEEN=\"1\" RIGHT=\"1\" />\\s*<slovicko EN=\"q2\" SK=\"a2\" SEEN=\"3\" RIGHT=\"2\" />\\s*<Stats", Read("lvl"));
			Assert.Equal("q2", form.DetailItemquestion[1].text);
			Assert.DoesNotContain("q1", Captions());
		}

		[Fact]
		public void PlayCountsRightAndWrongAnswers()
		{
			Level("lvl", 0, Items(5, 0, 0));
			Start();
			Click("lvl");
			Click("Play");
			Assert.Contains("Questions: 0", Captions());
			// Option(true) is the option the test treats as right, and a right answer is scored at
			// once.
			Raise(Option(true));
			Assert.Empty(new[] { "Questions: 1", "Correct: 1", "Proficiency: 100%" }.Except(Captions()));
			Mycontrol right = Option(true);
			// After a wrong answer, the right option is coloured SpringGreen on the first tick of
			// timer2, and timer2 stops after twenty ticks with the score at 1 of 2.
			Raise(Option(false));
			Tick("timer2_Tick", 1);
			Assert.Equal(System.Drawing.Color.SpringGreen, right.farba);
			Tick("timer2_Tick", 19);
			Assert.False(Field<Timer>("timer2").Enabled);
			Assert.Empty(new[] { "Questions: 2", "Correct: 1", "Proficiency: 50%" }.Except(Captions()));
			// All five items start at zero, so the SEEN total in the file is 2 and the RIGHT total
			// is 1.
			Assert.Equal(2, Sum("SEEN"));
			Assert.Equal(1, Sum("RIGHT"));
		}

		[Fact]
		public void MoreIconShowsTheWholeOption()
		{
			string words = string.Join(" ", Enumerable.Repeat("word", 30));
			Level("long", 0, Enumerable.Range(0, 5).Select(i => "q" + i + "|a" + i + " " + words + "|0|0").ToArray());
			Start();
			Click("long");
			Click("Play");
			// Thirty-word answers are too long for an option, so the first option gets a child
			// Mycontrol, the icon. Raising it shows the whole text in a multiline box.
			Mycontrol more = All(form).OfType<Mycontrol>().First(m => m.Parent is Mycontrol);
			Raise(more);
			Assert.Equal(more.text, Boxes().Single(b => b.Multiline).Text);
			Assert.EndsWith(words, more.text);
			Click("Click here to exit");
			Assert.DoesNotContain("Click here to exit", Captions());
		}

		[Fact]
		public void LeavingTheQuizShowsTheNewStatistics()
		{
			Level("lvl", 0, Items(5, 0, 0));
			Start();
			Click("lvl");
			Click("Play");
			Raise(Option(true));
			// Closing the quiz goes back to the level menu, where the one right answer is already
			// counted.
			Close();
			Assert.Empty(new[] { "Items: 5", "Answered: 1", "Proficiency: 100%" }.Except(Captions()));
		}

		[Fact]
		public void BackupCopiesEveryLevelAndFolder()
		{
			Level("a", 0, Items(1, 0, 0));
			Level("sub/b", 0, Items(2, 0, 0));
			Start();
			Click("Backup Progress");
			// Backup mirrors the Levels tree under Backup, and a second backup replaces the copy
			// of a with its rewritten three-item file.
			Assert.Equal(Read("sub/b"), File.ReadAllText(Root + "Backup/sub/b.xml"));
			Level("a", 0, Items(3, 0, 0));
			Click("Backup Progress");
			Assert.Equal(Read("a"), File.ReadAllText(Root + "Backup/a.xml"));
		}

		[Fact]
		public void CloseStepsBackOneScreen()
		{
			// Each Close steps back one screen. The add forms return to the list, and from Change
			// Item the path runs back through item details, the detailed view and the level menu
			// to the level list.
			Level("lvl", 0, Items(2, 0, 0));
			Start();
			Click("Add Directory");
			Close();
			Assert.DoesNotContain("Adding Directory:", Captions());
			Click("Add Blank Level");
			Close();
			Assert.DoesNotContain("Adding Blank Level:", Captions());
			Click("lvl");
			Click("Add New Item");
			Close();
			Assert.DoesNotContain("Adding New Item", Captions());
			Click("Detailed View");
			Raise(form.DetailItemquestion[0]);
			Click("Change Item");
			Close();
			Assert.DoesNotContain("Update:", Captions());
			Assert.Contains("Seen: 0", Captions());
			Close();
			Assert.DoesNotContain("Seen: 0", Captions());
			Assert.Contains("Prev", Captions());
			Close();
			Assert.DoesNotContain("Prev", Captions());
			Assert.Contains("Items: 2", Captions());
			Close();
			Assert.DoesNotContain("Items: 2", Captions());
			Assert.Contains("Select Level To Play:", Captions());
		}

		/// <summary>
		/// Adds up every number stored in the given attribute across level lvl, so Sum("SEEN")
		/// totals the views of all its items.
		/// </summary>
		private int Sum(string attribute)
		{
			return Regex.Matches(Read("lvl"), attribute + "=\"(\\d+)\"").Cast<Match>().Sum(m => int.Parse(m.Groups[1].Value));
		}
	}
}
