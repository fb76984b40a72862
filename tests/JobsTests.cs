/*
 * Runs the word practice end to end through Checking and BackWords. The constructor resets the
 * static word lists, pending stack and score, then shows the main window so its Load refills them.
 * Each test opens a BackWords window, types into its boxes and calls its private handlers by
 * reflection, then checks box colours and texts, the static score and the pending stack. Dispose
 * restores the settings the tests change and closes every form, because all this state is static
 * and would carry into the next test.
 */
namespace LearningWords.Tests
{
  using System;
  using System.Drawing;
  using System.Linq;
  using System.Reflection;
  using System.Windows.Forms;
  using Xunit;

  /// <summary>
  /// One test a job, run through Checking and BackWords as the program joins them. The main window
  /// loads the shipped word list: dog, cat, book, table, chair, so with option 1 the boxes are
  /// d0 o1 g2 c3 a4 t5 b6 o7 o8 k9 t10 a11 b12 l13 e14 c15 h16 a17 i18 r19.
  /// </summary>
  public sealed class JobsTests : IDisposable
  {
    /// <summary>
    /// Snapshots of the static settings the tests overwrite, restored in Dispose.
    /// </summary>
    private readonly int option = SpellOptions.option;
    private readonly bool noHebTrans = SpellExtraOptions.NohebTrans;
    private readonly bool nisyonott = SpellExtraOptions.nisyonott;
    /// <summary>
    /// Built before the constructor body runs, but its Load fires only at Show, after the clears
    /// below.
    /// </summary>
    private readonly Checking main = new Checking();

    /// <summary>
    /// Puts back the static state that the program keeps between practices, then starts the main
    /// window, whose Load reads the word list.
    /// </summary>
    public JobsTests()
    {
      // Without these clears, Load would append a second copy of the five words to the lists that
      // are still filled from the last test.
      SpellOptions.newwords.Clear();
      SpellOptions.newHeb.Clear();
      Spell1.missingWords.Clear();
      Spell1.nikud = 0;
      Spell1.bonus = 0;
      this.main.Show();
    }

    public void Dispose()
    {
      SpellOptions.option = this.option;
      SpellExtraOptions.NohebTrans = this.noHebTrans;
      SpellExtraOptions.nisyonott = this.nisyonott;
      // Copied first, because disposing a form removes it from OpenForms while the loop is reading
      // it.
      foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
      {
        form.Dispose();
      }
    }

    [Fact]
    public void StartLoadsTheWordListAndTheSettings()
    {
      Assert.Equal(new[] { "dog", "cat", "book", "table", "chair" }, SpellOptions.newwords);
      Assert.Equal("כלב", SpellOptions.newHeb[0]);
      // A Stack enumerates from the top, and Load pushed 4 down to 0, so 0 comes out first.
      Assert.Equal(new[] { 0, 1, 2, 3, 4 }, Spell1.missingWords);
      Assert.Equal(
        (1, 3, false, 10, 5, true),
        (SpellOptions.option, SpellExtraOptions.nisyonot, SpellExtraOptions.NohebTrans, SpellExtraOptions.nikud, SpellExtraOptions.knas, SpellExtraOptions.nisyonott));
    }

    [Theory]
    [InlineData(1, "d_gc_tb__kt_bl_ch__r")]
    [InlineData(2, "_o__a__oo__a__e__ai_")]
    public void PracticeGivesTheLettersThatTheOptionDoesNotAskFor(int option, string given)
    {
      SpellOptions.option = option;
      SpellExtraOptions.NohebTrans = option == 2;
      BackWords form = Open();
      // With option 1 the vowels stay open and the consonants are given, so "dog" reads "d_g".
      Assert.Equal(given, string.Concat(BackWords.TextBoxList.Select(box => box.Enabled ? "_" : box.Text)));
      Label[] translations = form.Controls["panel1"].Controls.OfType<Label>().ToArray();
      Assert.Equal(5, translations.Length);
      // Translations show only in the option 1 run, where NohebTrans is false.
      Assert.All(translations, label => Assert.Equal(option == 1, label.Visible));
      Assert.Equal("3", form.Controls["maxnisayon"].Text);
    }

    [Fact]
    public void KeysMoveOverGivenAndRightLettersAndBackspaceClearsOnlyOpenBoxes()
    {
      BackWords form = Open();
      Box(4).Text = "a";
      Call(form, "check_Click", null, EventArgs.Empty);
      Box(1).Text = "o";
      Call(form, "keydown", Box(1), new KeyEventArgs(Keys.O));
      // Box 1 moves to box 7, skipping the given boxes 2, 3, 5 and 6 and box 4, which is already
      // right.
      Assert.True(Box(7).Focused);
      Call(form, "keydown", Box(7), new KeyEventArgs(Keys.Left));
      Assert.True(Box(1).Focused);
      Call(form, "keydown", Box(1), new KeyEventArgs(Keys.Right));
      Assert.True(Box(7).Focused);
      Call(form, "keydown", Box(7), new KeyEventArgs(Keys.Back));
      Assert.True(Box(1).Focused);
      Assert.Equal(string.Empty, Box(1).Text);
      // Box 0 holds a given letter, so Backspace leaves its "d".
      Call(form, "keydown", Box(1), new KeyEventArgs(Keys.Back));
      Assert.Equal("d", Box(0).Text);
    }

    [Fact]
    public void CheckPaysRightLettersOnceChargesWrongOnesAndShowsThemAtTheEnd()
    {
      BackWords form = Open();
      Box(1).Text = "o";
      Box(4).Text = "x";
      Call(form, "check_Click", null, EventArgs.Empty);
      Assert.Equal((Color.YellowGreen, Color.IndianRed, string.Empty), (Box(1).BackColor, Box(4).BackColor, Box(4).Text));
      // 10 points for the right "o", minus the 5-point knas for "x". The bonus grows by 3, then 2,
      // then 1: the checks left before each one.
      Assert.Equal((10 - 5, 3), (Spell1.nikud, Spell1.bonus));
      SpellExtraOptions.nisyonott = false;
      Box(4).Text = "x";
      Box(7).Text = "o";
      Call(form, "check_Click", null, EventArgs.Empty);
      // Box 1 is not paid again, and the "x" costs nothing with nisyonott off: 5 + 10.
      Assert.Equal((5 + 10, 3 + 2), (Spell1.nikud, Spell1.bonus));
      Box(4).Text = "a";
      Box(11).Text = "x";
      Call(form, "check_Click", null, EventArgs.Empty);
      // On the last check, a wrong box shows the right letter in DarkSeaGreen.
      Assert.Equal((Color.YellowGreen, Color.DarkSeaGreen, "a"), (Box(4).BackColor, Box(11).BackColor, Box(11).Text));
      Assert.Equal((15 + 10, 5 + 1), (Spell1.nikud, Spell1.bonus));
      Assert.Equal("0", form.Controls["maxnisayon"].Text);
      Spell1.missingWords.Clear();
      // Checks that an empty pending stack does not throw.
      Call(Open(), "check_Click", null, EventArgs.Empty);
    }

    [Fact]
    public void SpeakerPlaysEachWordsSound()
    {
      BackWords form = Open();
      foreach (PictureBox speaker in form.Controls["panel1"].Controls.OfType<PictureBox>())
      {
        Call(form, "click", speaker, EventArgs.Empty);
      }

      // Each play loads its WAV on a pool thread; a missing one fails the run from there.
      System.Threading.Thread.Sleep(500);
    }

    [Fact]
    public void ExitPutsBackTheWordsWithNoBoxFilled()
    {
      BackWords form = Open();
      Box(4).Text = "x";
      Call(form, "check_Click", null, EventArgs.Empty);
      Call(form, "exitBtn_Click", null, EventArgs.Empty);
      // Word 1 stays out of the stack: its box was filled when checked, even though the wrong
      // letter was cleared. The order is sorted because the push order is not tested.
      Assert.Equal(new[] { 0, 2, 3, 4 }, Spell1.missingWords.OrderBy(i => i));
      Assert.True(form.IsDisposed);
    }

    [Fact]
    public void MainWindowShowsTheScoreWhenThePracticeCloses()
    {
      Timer timer = new Timer { Interval = 100 };
      // ShowDialog blocks this test, so the timer tick, which runs inside the dialog's message
      // loop, does the practice. Stop comes first so the tick runs only once.
      timer.Tick += (sender, e) =>
      {
        timer.Stop();
        BackWords form = Application.OpenForms.OfType<BackWords>().Single();
        Box(1).Text = "o";
        Call(form, "check_Click", null, EventArgs.Empty);
        Call(form, "exitBtn_Click", null, EventArgs.Empty);
      };
      timer.Start();
      Call(this.main, "practice_Click", null, EventArgs.Empty);
      // After exit, ShowDialog returns and practice_Click shows 10 points and a bonus of 3.
      Assert.Equal("ניקוד: 10   בונוס: 3", this.main.Controls["score"].Text);
    }

    private static BackWords Open()
    {
      BackWords form = new BackWords();
      form.Show();
      return form;
    }

    private static TextBox Box(int i)
    {
      // Boxes are numbered across all words in list order, as in the class comment.
      return BackWords.TextBoxList[i];
    }

    private static void Call(object target, string name, params object[] args)
    {
      // The handlers are private instance methods, and a throw inside one surfaces as a
      // TargetInvocationException.
      target.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, args);
    }
  }
}
