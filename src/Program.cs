namespace LearningWords
{
  using System;
  using System.Windows.Forms;

  /// <summary>
  /// Entry point; the whole application runs inside the Checking form.
  /// </summary>
  static class Program
  {
    /// <summary>  
    /// The main entry point for the application.  
    /// </summary>  
    [STAThread]
    private static void Main()
    {
      // Must precede creating any form so its controls pick up visual styles.
      Application.EnableVisualStyles();
      Application.SetCompatibleTextRenderingDefault(false);
      Application.Run(new Checking());
    }
  }
}
