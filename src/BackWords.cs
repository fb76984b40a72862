/*
 * Runs a fill-in-the-letters exercise for the word indices waiting on Spell1.missingWords. On load
 * each index is popped and laid out as a row of one-character boxes, and letters outside the set
 * chosen by SpellOptions.option are prefilled and locked. TextBoxList and right are parallel
 * lists, with right[i] holding the expected letter for box i, and the handlers work on a box's
 * position in them. Key handling moves focus across editable boxes and sends Return to
 * check_Click, which spends an attempt, colours and scores boxes into Spell1 totals, and reveals
 * answers once attempts reach zero. Because loading empties the stack, exitBtn_Click refills it
 * with only the words that had no filled box.
 */
namespace LearningWords
{
  using System;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Drawing;
  using System.Linq;
  using System.Windows.Forms;
  using System.Media;

  /// <summary>
  /// Box colour carries state: YellowGreen is scored correct, IndianRed is wrong and awaiting a
  /// retry, and DarkSeaGreen is revealed after attempts ran out; navigation skips YellowGreen
  /// boxes.
  /// </summary>
  public class BackWords : Form
  {
    /// <summary>
    /// A static initializer runs once, when the class is first used, so this keeps whatever list
    /// SpellOptions.newHeb referred to then; a later reassignment there is not seen here, but edits
    /// to that list are.
    /// </summary>
    public static List<string> wordsHebrew = SpellOptions.newHeb;
    /// <summary>
    /// Holds one entry per character box across all rows, in layout order; it is shared by every
    /// instance and cleared on load.
    /// </summary>
    public static List<TextBox> TextBoxList = new List<TextBox>();
    public static List<string> words = SpellOptions.newwords;
    public static Stack<int> missingWords2 = new Stack<int>();
    /// <summary>
    /// Snapshot of the stack's indices. check_Click overwrites an entry with 1000 once any box of
    /// that word is filled, and exitBtn_Click pushes back only the entries it did not overwrite.
    /// </summary>
    public static int[] pendingWords = Spell1.missingWords.ToArray();
    /// <summary>
    /// Index into TextBoxList that check_Click focuses after each counted attempt, when the list
    /// holds that many boxes.
    /// </summary>
    public static int focusIndex = 1;
    /// <summary>
    /// Points added to Spell1.bonus per correct letter; it starts at attempts plus one and drops by
    /// one per counted check, so earlier answers score more.
    /// </summary>
    public static int letterBonus;
    /// <summary>
    /// Grows together with TextBoxList in AddWordRow and is cleared together with it on load, so
    /// both lists share an index.
    /// </summary>
    public List<char> right = new List<char>();
    private Panel panel1;
    private int y = 2;
    /// <summary>
    /// Attempts left, copied from SpellExtraOptions.nisyonot on load and shown in maxnisayon.
    /// </summary>
    private int nisyonot = 0;
    /// <summary>  
    /// Required designer variable.  
    /// </summary>  
    private IContainer components = null;
    private PictureBox check;
    private Label label3;
    private Label maxnisayon;
    private PictureBox exitBtn;

    /// <summary>  
    /// Initializes a new instance of the <see cref="BackWords"/> class.  
    /// </summary>  
    public BackWords()
    {
      this.InitializeComponent();
    }

    /// <summary>
    /// Adds one row at height y for word: a box per character, then the translation at
    /// translationIndex, then a speaker icon. Each box's Tag holds wordIndex, which check_Click
    /// compares against pendingWords.
    /// </summary>
    public void AddWordRow(string word, int y, int translationIndex, int wordIndex)
    {
      // Boxes are 24 wide with a 2 pixel gap. A five-letter word puts its boxes at x 2, 28, 54, 80
      // and 106, the translation at 132 and the speaker icon 80 further on, at 212.
      Point p = new Point(2, y);
      foreach (char c in word)
      {
        // For an option outside 1 to 4, allowed stays empty, so every character is prefilled and
        // locked.
        string allowed = string.Empty;
        if (SpellOptions.option == 1)
        {
          allowed = "aeiou";
        }

        if (SpellOptions.option == 2)
        {
          allowed = "bcdfghjklmnpqrstvwxyz";
        }

        if (SpellOptions.option == 3 || SpellOptions.option == 4)
        {
          allowed = "abcdefghijklmnopqrstuvwxyz";
        }

        TextBox tb = new TextBox()
        {
          Width = 24,
          BackColor = Color.White,
        };

        // check_Click skips disabled boxes and navigation steps over them, so prefilled characters
        // never score.
        if (!allowed.Contains(c))
        {
          tb.Text = c.ToString();
          tb.Enabled = false;
          tb.BackColor = Color.WhiteSmoke;
          tb.ForeColor = Color.Black;
        }

        tb.KeyDown += this.keydown;
        tb.Tag = wordIndex;
        tb.Font = new Font(tb.Font.FontFamily, 20, tb.Font.Style);

        tb.BackColor = Color.White;

        TextBoxList.Add(tb);
        tb.MaxLength = 1;
        this.right.Add(c);
        this.panel1.Controls.Add(tb);
        tb.Location = p;
        p.X += 2 + tb.Width;
      }

      Label lb = new Label();
      lb.BackColor = Color.Transparent;
      lb.Text = wordsHebrew[translationIndex];
      lb.ForeColor = Color.Black;
      lb.Font = new Font(lb.Font.FontFamily, 16, lb.Font.Style);
      lb.AutoSize = true;
      lb.Location = p;
      this.panel1.Controls.Add(lb);
      p.X += 80;
      if (SpellExtraOptions.NohebTrans)
      {
        lb.Visible = false;
      }

      PictureBox pb = new PictureBox();
      pb.Width = 40;
      pb.Height = 40;
      pb.BackgroundImage = Image.FromFile(Application.StartupPath + @"/Graphics/Icons/VoiceOn.gif");
      pb.BackgroundImageLayout = ImageLayout.Stretch;
      // click builds the sound file name from this word.
      pb.Tag = word;
      pb.MouseClick += this.click;
      this.panel1.Controls.Add(pb);
      pb.Location = p;
    }

    private void BackWords_Load(object sender, EventArgs e)
    {
      // Taken before the pops empty the stack, so pendingWords holds every index exit may push
      // back.
      pendingWords = Spell1.missingWords.ToArray();
      TextBoxList.Clear();
      this.right.Clear();
      letterBonus = SpellExtraOptions.nisyonot + 1;
      // The count comes from the snapshot, so the loop pops exactly as many indices as the stack
      // held; the stack's top becomes the first row.
      for (int j = 0; j < pendingWords.Length; j++)
      {
        int x = Spell1.missingWords.Pop();
        this.AddWordRow(words[x], this.y, x, x);
        this.y += 58;
      }

      this.nisyonot = SpellExtraOptions.nisyonot;
      this.maxnisayon.Text = this.nisyonot.ToString();
    }

    private void click(object sender, EventArgs e)
    {
      // Plays Audio/OBJECTS-wav/<word>.wav under the startup folder, taking the word from the
      // icon's Tag.
      new SoundPlayer(Application.StartupPath + @"/Audio/OBJECTS-wav/" + ((PictureBox)sender).Tag + ".wav").Play();
    }

    private void keydown(object sender, KeyEventArgs e)
    {
      if (e.KeyCode == Keys.Back)
      {
        // Backspace clears the nearest earlier box that is enabled and not already correct; the
        // loop stops at index 0, and a disabled box there is left as it is.
        int i = TextBoxList.IndexOf((TextBox)sender);
        // When the sender is the first box, i stays 0, and Backspace clears the sender itself.
        if (i > 0)
        {
          i--;
          if (!TextBoxList[i].Enabled || TextBoxList[i].BackColor == Color.YellowGreen)
          {
            while (!(TextBoxList[i].Enabled || i <= 0) || (TextBoxList[i].BackColor == Color.YellowGreen && i > 0))
            {
              i--;
            }
          }
        }

        if (TextBoxList[i].Enabled && TextBoxList[i].BackColor != Color.YellowGreen)
        {
          TextBoxList[i].Focus();
          TextBoxList[i].Clear();
        }
      }

      // Right moves to the next enabled box that is not yet correct. From the last box, i stays on
      // the sender.
      if (e.KeyCode == Keys.Right)
      {
        int i = TextBoxList.IndexOf((TextBox)sender);
        if (i < TextBoxList.Count - 1)
        {
          i++;
        }

        if (!TextBoxList[i].Enabled || TextBoxList[i].BackColor == Color.YellowGreen)
        {
          // The walk continues while the box is disabled or YellowGreen and is not the last one.
          // For example, from box 3 with box 4 locked and box 5 empty, i ends at 5.
          while (!(TextBoxList[i].Enabled || i >= TextBoxList.Count - 1) || (TextBoxList[i].BackColor == Color.YellowGreen && i < TextBoxList.Count - 1))
          {
            i++;
          }
        }

        if (TextBoxList[i].BackColor != Color.YellowGreen)
        {
          TextBoxList[i].Focus();
        }
      }

      // Left walks toward index 0 like Backspace but leaves the text alone.
      if (e.KeyCode == Keys.Left)
      {
        int i = TextBoxList.IndexOf((TextBox)sender);
        if (i > 0)
        {
          i--;
          if (!TextBoxList[i].Enabled || TextBoxList[i].BackColor == Color.YellowGreen)
          {
            while (!(TextBoxList[i].Enabled || i <= 0) || (TextBoxList[i].BackColor == Color.YellowGreen && i > 0))
            {
              i--;
            }
          }
        }

        if (TextBoxList[i].BackColor != Color.YellowGreen)
        {
          TextBoxList[i].Focus();
        }
      }

      // Options 1 and 2 move ahead after an allowed letter. Any other key except Return, the
      // arrows and Backspace shows a message and empties the sender. Options 3 and 4 only move
      // ahead.
      if (SpellOptions.option == 1)
      {
        if (e.KeyCode == Keys.A || e.KeyCode == Keys.E || e.KeyCode == Keys.I || e.KeyCode == Keys.O || e.KeyCode == Keys.U)
        {
          // This is the same forward walk as Right, so typing a letter jumps to the next box still
          // to fill.
          int i = TextBoxList.IndexOf((TextBox)sender);
          if (i < TextBoxList.Count - 1)
          {
            i++;
          }

          if (!TextBoxList[i].Enabled || TextBoxList[i].BackColor == Color.YellowGreen)
          {
            while (!(TextBoxList[i].Enabled || i >= TextBoxList.Count - 1) || (TextBoxList[i].BackColor == Color.YellowGreen && i < TextBoxList.Count - 1))
            {
              i++;
            }
          }

          if (TextBoxList[i].BackColor != Color.YellowGreen)
          {
            TextBoxList[i].Focus();
          }
        }
        else
        {
          if (e.KeyCode != Keys.Return && e.KeyCode != Keys.Left && e.KeyCode != Keys.Right && e.KeyCode != Keys.Back)
          {
            MessageBox.Show("הכנסת אות אסורה!");
            int i = TextBoxList.IndexOf((TextBox)sender);
            TextBoxList[i].Text = null;
          }
        }
      }

      if (SpellOptions.option == 2)
      {
        if (e.KeyCode == Keys.B || e.KeyCode == Keys.C || e.KeyCode == Keys.D || e.KeyCode == Keys.F || e.KeyCode == Keys.G || e.KeyCode == Keys.H || e.KeyCode == Keys.J || e.KeyCode == Keys.K || e.KeyCode == Keys.L || e.KeyCode == Keys.M || e.KeyCode == Keys.N || e.KeyCode == Keys.P || e.KeyCode == Keys.Q || e.KeyCode == Keys.R || e.KeyCode == Keys.S || e.KeyCode == Keys.T || e.KeyCode == Keys.V || e.KeyCode == Keys.W || e.KeyCode == Keys.X || e.KeyCode == Keys.Y || e.KeyCode == Keys.Z)
        {
          int i = TextBoxList.IndexOf((TextBox)sender);
          if (i < TextBoxList.Count - 1)
          {
            i++;
          }

          if (!TextBoxList[i].Enabled || TextBoxList[i].BackColor == Color.YellowGreen)
          {
            while (!(TextBoxList[i].Enabled || i >= TextBoxList.Count - 1) || (TextBoxList[i].BackColor == Color.YellowGreen && i < TextBoxList.Count - 1))
            {
              i++;
            }
          }

          if (TextBoxList[i].BackColor != Color.YellowGreen)
          {
            TextBoxList[i].Focus();
          }
        }
        else
        {
          if (e.KeyCode != Keys.Return && e.KeyCode != Keys.Left && e.KeyCode != Keys.Right && e.KeyCode != Keys.Back)
          {
            MessageBox.Show("הכנסת אות אסורה!");
            int i = TextBoxList.IndexOf((TextBox)sender);
            TextBoxList[i].Text = null;
          }
        }
      }

      if (SpellOptions.option == 3 || SpellOptions.option == 4)
      {
        if (e.KeyCode == Keys.A || e.KeyCode == Keys.B || e.KeyCode == Keys.C || e.KeyCode == Keys.D || e.KeyCode == Keys.E || e.KeyCode == Keys.F || e.KeyCode == Keys.G || e.KeyCode == Keys.H || e.KeyCode == Keys.I || e.KeyCode == Keys.J || e.KeyCode == Keys.K || e.KeyCode == Keys.L || e.KeyCode == Keys.M || e.KeyCode == Keys.N || e.KeyCode == Keys.O || e.KeyCode == Keys.P || e.KeyCode == Keys.Q || e.KeyCode == Keys.R || e.KeyCode == Keys.S || e.KeyCode == Keys.T || e.KeyCode == Keys.U || e.KeyCode == Keys.V || e.KeyCode == Keys.W || e.KeyCode == Keys.X || e.KeyCode == Keys.Y || e.KeyCode == Keys.Z)
        {
          int i = TextBoxList.IndexOf((TextBox)sender);
          if (i < TextBoxList.Count - 1)
          {
            i++;
          }

          if (!TextBoxList[i].Enabled || TextBoxList[i].BackColor == Color.YellowGreen)
          {
            while (!(TextBoxList[i].Enabled || i >= TextBoxList.Count - 1) || (TextBoxList[i].BackColor == Color.YellowGreen && i < TextBoxList.Count - 1))
            {
              i++;
            }
          }

          if (TextBoxList[i].BackColor != Color.YellowGreen)
          {
            TextBoxList[i].Focus();
          }
        }
      }

      // Return runs the same check as the check button, so each press spends an attempt while any
      // are left.
      if (e.KeyCode == Keys.Return)
      {
        this.check_Click(sender, e);
      }
    }

    private void check_Click(object sender, EventArgs e)
    {
      // Only a check made with attempts left lowers letterBonus. With 3 attempts it starts at 4,
      // so correct letters earn 3, 2 and 1 on the first three checks and 1 on every later check.
      if (this.nisyonot > 0)
      {
        letterBonus--;
        this.nisyonot--;
        this.maxnisayon.Text = this.nisyonot.ToString();
        // Needs at least two boxes. The focus on the first wrong box, set at the end, can replace
        // this one.
        if (focusIndex < TextBoxList.Count)
        {
          TextBoxList[focusIndex].Focus();
        }
      }

      for (int i = 0; i < TextBoxList.Count; i++)
      {
        // Empty and locked boxes are neither scored nor coloured, so a blank box costs nothing.
        if (TextBoxList[i].Enabled && TextBoxList[i].Text != string.Empty)
        {
          // Any filled box, right or wrong, marks its word as answered, so exit will not return
          // that word to the stack.
          for (int j = 0; j < pendingWords.Length; j++)
          {
            if (TextBoxList[i].Tag.ToString() == pendingWords[j].ToString())
            {
              pendingWords[j] = 1000;
            }
          }

          // This is a case-sensitive compare with right[i]. Boxes that are already green or
          // revealed are skipped, so each letter scores once.
          if (TextBoxList[i].Text == this.right[i].ToString() && TextBoxList[i].BackColor != Color.YellowGreen && TextBoxList[i].BackColor != Color.DarkSeaGreen)
          {
            TextBoxList[i].BackColor = Color.YellowGreen;
            Spell1.nikud += SpellExtraOptions.nikud;
            Spell1.bonus += letterBonus;
          }
          else
          {
            // A wrong letter turns the box IndianRed. When SpellExtraOptions.nisyonott is set, it
            // also costs SpellExtraOptions.knas from Spell1.nikud on every check where the box is
            // filled wrong.
            if (TextBoxList[i].BackColor != Color.YellowGreen && TextBoxList[i].BackColor != Color.DarkSeaGreen)
            {
              TextBoxList[i].BackColor = Color.IndianRed;
              if (SpellExtraOptions.nisyonott)
              {
                Spell1.nikud -= SpellExtraOptions.knas;
              }
            }
          }
        }
      }

      // Once attempts run out, boxes still wrong after this check's scoring get their correct
      // letter in DarkSeaGreen; these neither score again nor are cleared.
      if (this.nisyonot == 0)
      {
        for (int i = 0; i < TextBoxList.Count; i++)
        {
          if (TextBoxList[i].BackColor == Color.IndianRed)
          {
            TextBoxList[i].Text = this.right[i].ToString();
            TextBoxList[i].BackColor = Color.DarkSeaGreen;
          }
        }
      }

      // Wrong boxes are emptied for the next try. Revealed boxes are DarkSeaGreen by now and keep
      // their letter.
      for (int t = 0; t < TextBoxList.Count; t++)
      {
        if (TextBoxList[t].BackColor == Color.IndianRed)
        {
          TextBoxList[t].Clear();
        }
      }

      // Focus goes to the first box still wrong, in layout order.
      for (int t = 0; t < TextBoxList.Count; t++)
      {
        if (TextBoxList[t].BackColor == Color.IndianRed)
        {
          TextBoxList[t].Focus();
          break;
        }
      }
    }

    private void exitBtn_Click(object sender, EventArgs e)
    {
      // Stack ToArray lists the top first, so pushing back in array order reverses the order. If
      // the stack held 7, 3, 5 from the top and nothing was answered, it ends as 5, 3, 7.
      for (int i = 0; i < pendingWords.Length; i++)
      {
        if (pendingWords[i] != 1000)
        {
          Spell1.missingWords.Push(pendingWords[i]);
        }
      }

      this.Close();
    }

    /// <summary>  
    /// Clean up any resources being used.  
    /// </summary>  
    /// <param name="disposing">  
    /// True if managed resources should be disposed; otherwise, false.  
    /// </param>  
    protected override void Dispose(bool disposing)
    {
      if (disposing && (this.components != null))
      {
        this.components.Dispose();
      }
 
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BackWords));
      this.panel1 = new System.Windows.Forms.Panel();
      this.check = new System.Windows.Forms.PictureBox();
      this.label3 = new System.Windows.Forms.Label();
      this.maxnisayon = new System.Windows.Forms.Label();
      this.exitBtn = new System.Windows.Forms.PictureBox();
      ((System.ComponentModel.ISupportInitialize)(this.check)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.exitBtn)).BeginInit();
      this.SuspendLayout();
      // 
      // panel1
      // 
      this.panel1.AutoScroll = true;
      this.panel1.Location = new System.Drawing.Point(12, 12);
      this.panel1.Name = "panel1";
      this.panel1.Size = new System.Drawing.Size(437, 427);
      this.panel1.TabIndex = 0;
      // 
      // check
      // 
      this.check.BackColor = System.Drawing.Color.Transparent;
      this.check.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("check.BackgroundImage")));
      this.check.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
      this.check.Cursor = System.Windows.Forms.Cursors.Hand;
      this.check.Location = new System.Drawing.Point(164, 437);
      this.check.Name = "check";
      this.check.Size = new System.Drawing.Size(101, 97);
      this.check.TabIndex = 10;
      this.check.TabStop = false;
      this.check.Click += new System.EventHandler(this.check_Click);
      // 
      // label3
      // 
      this.label3.AutoSize = true;
      this.label3.BackColor = System.Drawing.Color.Transparent;
      this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 21.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
      this.label3.ForeColor = System.Drawing.Color.DarkGreen;
      this.label3.Location = new System.Drawing.Point(336, 472);
      this.label3.Name = "label3";
      this.label3.Size = new System.Drawing.Size(113, 33);
      this.label3.TabIndex = 13;
      this.label3.Text = "ניסיונות";
      // 
      // maxnisayon
      // 
      this.maxnisayon.AutoSize = true;
      this.maxnisayon.BackColor = System.Drawing.Color.Transparent;
      this.maxnisayon.Font = new System.Drawing.Font("Microsoft Sans Serif", 21.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
      this.maxnisayon.ForeColor = System.Drawing.Color.Maroon;
      this.maxnisayon.Location = new System.Drawing.Point(294, 472);
      this.maxnisayon.Name = "maxnisayon";
      this.maxnisayon.Size = new System.Drawing.Size(32, 33);
      this.maxnisayon.TabIndex = 12;
      this.maxnisayon.Text = "0";
      // 
      // exitBtn
      // 
      this.exitBtn.Anchor = System.Windows.Forms.AnchorStyles.None;
      this.exitBtn.BackColor = System.Drawing.Color.Transparent;
      this.exitBtn.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("exitBtn.BackgroundImage")));
      this.exitBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
      this.exitBtn.Cursor = System.Windows.Forms.Cursors.Hand;
      this.exitBtn.Location = new System.Drawing.Point(12, 459);
      this.exitBtn.Name = "exitBtn";
      this.exitBtn.Size = new System.Drawing.Size(64, 64);
      this.exitBtn.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
      this.exitBtn.TabIndex = 22;
      this.exitBtn.TabStop = false;
      this.exitBtn.Click += new System.EventHandler(this.exitBtn_Click);
      // 
      // BackWords
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.Color.FloralWhite;
      this.ClientSize = new System.Drawing.Size(461, 535);
      this.Controls.Add(this.exitBtn);
      this.Controls.Add(this.label3);
      this.Controls.Add(this.maxnisayon);
      this.Controls.Add(this.check);
      this.Controls.Add(this.panel1);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
      this.Name = "BackWords";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "השלמת מילים";
      this.Load += new System.EventHandler(this.BackWords_Load);
      ((System.ComponentModel.ISupportInitialize)(this.check)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.exitBtn)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }
  }
}
