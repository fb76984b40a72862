namespace LearningWords
{
  using System;
  using System.ComponentModel;
  using System.IO;
  using System.Windows.Forms;

  /// <summary>
  /// Main window: loads the word list, queues every word as pending, opens the practice and shows
  /// the score that the practice adds up.
  /// </summary>
  public class Checking : Form
  {
    /// <summary>  
    /// Required designer variable.  
    /// </summary>  
    private IContainer components = null;
    private Button practice;
    private Label score;

    /// <summary>  
    /// Initializes a new instance of the <see cref="Checking"/> class.  
    /// </summary>  
    public Checking()
    {
      this.InitializeComponent();
    }

    /// <summary>
    /// Reads Words.txt beside the exe, one "word,translation" a line, into the lists that
    /// BackWords shares, and pushes the indexes last first so the practice pops them in order.
    /// </summary>
    private void Checking_Load(object sender, EventArgs e)
    {
      foreach (string line in File.ReadAllLines(Application.StartupPath + "/Words.txt"))
      {
        string[] parts = line.Split(',');
        SpellOptions.newwords.Add(parts[0]);
        SpellOptions.newHeb.Add(parts[1]);
      }

      for (int i = SpellOptions.newwords.Count - 1; i >= 0; i--)
      {
        Spell1.missingWords.Push(i);
      }

      this.ShowScore();
    }

    private void practice_Click(object sender, EventArgs e)
    {
      using (BackWords backWords = new BackWords())
      {
        backWords.ShowDialog(this);
      }

      this.ShowScore();
    }

    private void ShowScore()
    {
      this.score.Text = "ניקוד: " + Spell1.nikud + "   בונוס: " + Spell1.bonus;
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
      this.practice = new System.Windows.Forms.Button();
      this.score = new System.Windows.Forms.Label();
      this.SuspendLayout();
      // 
      // practice
      // 
      this.practice.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
      this.practice.Location = new System.Drawing.Point(70, 20);
      this.practice.Name = "practice";
      this.practice.Size = new System.Drawing.Size(180, 45);
      this.practice.TabIndex = 0;
      this.practice.Text = "השלמת מילים";
      this.practice.Click += new System.EventHandler(this.practice_Click);
      // 
      // score
      // 
      this.score.AutoSize = true;
      this.score.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
      this.score.ForeColor = System.Drawing.Color.DarkGreen;
      this.score.Location = new System.Drawing.Point(40, 85);
      this.score.Name = "score";
      this.score.TabIndex = 1;
      // 
      // Checking
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.Color.FloralWhite;
      this.ClientSize = new System.Drawing.Size(320, 130);
      this.Controls.Add(this.score);
      this.Controls.Add(this.practice);
      this.Name = "Checking";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "לימוד מילים";
      this.Load += new System.EventHandler(this.Checking_Load);
      this.ResumeLayout(false);
      this.PerformLayout();
    }
  }
}
