/*
 * Exercises the main window through its own named controls. xUnit builds a new test class
 * instance, and so a new shown form, for each test, and disposes of it afterwards. Answers are
 * typed by setting the answer box's text and raising its protected OnKeyDown with Return through
 * reflection. Modal message boxes and dialogs are caught by a UI timer that runs while the
 * action's modal loop is open; the timer reads their text and closes them so the test can
 * continue.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Media;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Xunit;

namespace счет2.Tests
{
	/// <summary>
	/// Drives the main window as Program.Main creates it, through its own controls.
	/// </summary>
	public class FormScetTests : IDisposable
	{
		readonly FormScet form = new FormScet();
		
		public FormScetTests()
		{
			form.Show();
		}
		
		public void Dispose()
		{
			form.Dispose();
		}
		
		T Find<T>(string name) where T : Control
		{
			// Searches only the form's direct children by Name; a name that is not found gives
			// null.
			return (T)form.Controls[name];
		}
		
		string Problem
		{
			get { return Find<Label>("label_think").Text; }
		}
		
		/// <summary>
		/// Types the text into the answer box and presses Enter there.
		/// </summary>
		void Answer(string text)
		{
			var box = Find<TextBox>("text_answer");
			box.Text = text;
			typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance)
				.Invoke(box, new object[] { new KeyEventArgs(Keys.Return) });
		}
		
		static string Solve(string problem)
		{
			// Expects "a op b = " with single spaces, so the parts are a, the sign, b, "=" and "".
			// For example, "12 : 4 = " falls to the default case and gives "3" by integer
			// division.
			var p = problem.Split(' ');
			int a = int.Parse(p[0]), b = int.Parse(p[2]);
			switch (p[1])
			{
				case "+": return (a + b).ToString();
				case "-": return (a - b).ToString();
				case "×": return (a * b).ToString();
				default: return (a / b).ToString();
			}
		}
		
		/// <summary>
		/// Runs the action while a timer waits for the modal box or dialog it opens, reads it and
		/// closes it. Returns the message box's text, or the dialog's title and its label.
		/// </summary>
		static string CloseDialog(Action action)
		{
			string shown = null;
			// The Windows Forms timer ticks on the UI thread, so it fires inside the modal loop
			// that the action's message box or dialog runs.
			var timer = new Timer { Interval = 50 };
			timer.Tick += (s, e) =>
			{
				var box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal);
				if (box == null)
					return;
				timer.Stop();
				var message = box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
				// A form with the msgbox_text field is treated as a message box. Any other modal
				// form is read as its title plus its first control's text, which gives "Правила:
				// …" for the rules dialog.
				shown = message != null ? (string)message.GetValue(box) : box.Text + ": " + box.Controls[0].Text;
				box.Close();
			};
			timer.Start();
			// If the action opens nothing modal, the timer keeps running, shown stays null and the
			// assertion below fails.
			action();
			timer.Dispose();
			Assert.NotNull(shown);
			return shown;
		}
		
		[Fact]
		public void StartOpensTheWindowWithSevenProblemsAndNoAnswerBox()
		{
			Assert.Equal("Устный счет", form.Text);
			Assert.Equal("7", Find<TextBox>("text_vopros").Text);
			Assert.False(Find<TextBox>("text_answer").Enabled);
		}
		
		[Theory]
		[InlineData("button_plus", @"^(\d+) \+ (\d+) = $", "label_plus", "Сложение")]
		[InlineData("button_minus", @"^(\d+) - (\d+) = $", "label_minus", "Вычитание")]
		[InlineData("button_ymnozenie", @"^(\d+) × (\d+) = $", "label_ymnozenie", "Умножение")]
		[InlineData("button_delenie", @"^(\d+) : (\d+) = $", "label_delenie", "Деление")]
		public void RightAnswersWinTheRoundAndShowTheTime(string button, string form_of_problem, string panel, string title)
		{
			// A three-problem round: the first two answers each advance the progress bar by one,
			// and the third ends the round with the success box.
			Find<TextBox>("text_vopros").Text = "3";
			Find<Button>(button).PerformClick();
			Assert.False(Find<Button>(button).Visible);
			var progress = Find<ProgressBar>("progress");
			for (int i = 1; i <= 3; i++)
			{
				var match = Regex.Match(Problem, form_of_problem);
				Assert.True(match.Success, Problem);
				int a = int.Parse(match.Groups[1].Value), b = int.Parse(match.Groups[2].Value);
				// Subtraction must never go negative and division must always be exact.
				Assert.True(a >= b || title != "Вычитание", Problem);
				Assert.True(a % b == 0 || title != "Деление", Problem);
				if (i < 3)
				{
					Answer(Solve(Problem));
					Assert.Equal(i, progress.Value);
				}
			}
			Assert.Equal("Все ответы правильные!", CloseDialog(() => Answer(Solve(Problem))));
			Assert.True(Find<Button>(button).Visible);
			Assert.True(Find<Label>(panel).Visible);
			Assert.Matches("^'" + title + "' пройдено\n\nРешено 3 задачь\n за \\d+ мин.\\d+ сек.$", Find<Label>(panel).Text);
		}
		
		[Fact]
		public void WrongAnswerEndsTheRoundWithTheRightOne()
		{
			Find<Button>("button_delenie").PerformClick();
			var problem = Problem;
			var right = Solve(problem);
			// Appending a digit always makes the answer wrong, for example "3" becomes "31". The
			// message repeats the problem text followed by the right answer.
			Assert.Equal("Неправильно! " + problem + right, CloseDialog(() => Answer(right + "1")));
			Assert.True(Find<Button>("button_delenie").Visible);
			Assert.False(Find<TextBox>("text_answer").Enabled);
			Assert.False(Find<Label>("label_delenie").Visible);
		}
		
		[Fact]
		public void CountBoxSetsTheRoundAndKeepsItOnBadInput()
		{
			var count = Find<TextBox>("text_vopros");
			var progress = Find<ProgressBar>("progress");
			count.Text = "3";
			Find<Button>("button_plus").PerformClick();
			Assert.Equal(3, progress.Maximum);
			foreach (var bad in new[] { "", "0" })
			{
				// Each pass first ends the running round with a wrong answer, so that the button
				// can be clicked again. The blank or zero count is then rejected and reverts to 3.
				CloseDialog(() => Answer("x"));
				count.Text = bad;
				Find<Button>("button_plus").PerformClick();
				Assert.Equal("3", count.Text);
				Assert.Equal(3, progress.Maximum);
			}
		}
		
		[Fact]
		public void SoundBoxMutesAndUnmutesTheEmbeddedSounds()
		{
			foreach (var name in new[] { "sound_fail", "sound_tada", "sound_win", "sound_gong", "sound_lost" })
			{
				// Reads each private static player on Sound, checks that its stream starts with a
				// RIFF header, and rewinds it so that later playback starts from the beginning.
				var stream = ((SoundPlayer)typeof(Sound).GetField(name, BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Stream;
				var riff = new byte[4];
				stream.Position = 0;
				stream.Read(riff, 0, 4);
				stream.Position = 0;
				Assert.Equal("RIFF", System.Text.Encoding.ASCII.GetString(riff));
			}
			var box = Find<CheckBox>("box_sound");
			var enabled = typeof(Sound).GetField("sound_eneibl", BindingFlags.NonPublic | BindingFlags.Static);
			box.Checked = false;
			Assert.Equal("Звука нет", box.Text);
			Assert.False((bool)enabled.GetValue(null));
			box.Checked = true;
			Assert.Equal("Звук есть", box.Text);
			Assert.True((bool)enabled.GetValue(null));
		}
		
		[Fact]
		public void RulesButtonOpensTheRules()
		{
			var rules = CloseDialog(() => Find<Button>("button1").PerformClick());
			Assert.StartsWith("Правила: ", rules);
			Assert.Contains("Enter", rules);
		}
		
		[Fact]
		public void TopOfTheSliderDrawsNumbersFromOneToHundred()
		{
			// Slider value 1 selects the 1 to 100 range. A round of 100 stays open through 99
			// answers, so no dialog appears, and the 198 operands must include some below 11 and
			// some above 20.
			Find<TrackBar>("trackBar").Value = 1;
			Find<TextBox>("text_vopros").Text = "100";
			Find<Button>("button_plus").PerformClick();
			var operands = new List<int>();
			for (int i = 0; i < 99; i++)
			{
				var p = Problem.Split(' ');
				operands.Add(int.Parse(p[0]));
				operands.Add(int.Parse(p[2]));
				Answer(Solve(Problem));
			}
			Assert.All(operands, n => Assert.InRange(n, 1, 100));
			Assert.Contains(operands, n => n < 11);
			Assert.Contains(operands, n => n > 20);
		}
	}
}
