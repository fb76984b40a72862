namespace LearningWords
{
  using System.Configuration;

  /// <summary>
  /// The scoring settings of the practice, read from App.config.
  /// </summary>
  public static class SpellExtraOptions
  {
    /// <summary>
    /// Checks allowed per practice.
    /// </summary>
    public static int nisyonot = int.Parse(ConfigurationManager.AppSettings["nisyonot"]);
    /// <summary>
    /// Hides the Hebrew translation beside each word.
    /// </summary>
    public static bool NohebTrans = bool.Parse(ConfigurationManager.AppSettings["NohebTrans"]);
    /// <summary>
    /// Points per right letter.
    /// </summary>
    public static int nikud = int.Parse(ConfigurationManager.AppSettings["nikud"]);
    /// <summary>
    /// Points taken per wrong letter when nisyonott is on.
    /// </summary>
    public static int knas = int.Parse(ConfigurationManager.AppSettings["knas"]);
    public static bool nisyonott = bool.Parse(ConfigurationManager.AppSettings["nisyonott"]);
  }
}
