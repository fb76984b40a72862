namespace LearningWords
{
  using System.Collections.Generic;
  using System.Configuration;

  /// <summary>
  /// The word list, each English word at the same index as its Hebrew translation, and the
  /// practice option read from App.config.
  /// </summary>
  public static class SpellOptions
  {
    public static List<string> newwords = new List<string>();
    public static List<string> newHeb = new List<string>();
    /// <summary>
    /// 1: the vowels are typed, 2: the consonants, 3 and 4: every letter.
    /// </summary>
    public static int option = int.Parse(ConfigurationManager.AppSettings["option"]);
  }
}
