namespace LearningWords
{
  using System.Collections.Generic;

  /// <summary>
  /// The pending word indexes and the score that the practice adds up.
  /// </summary>
  public static class Spell1
  {
    public static Stack<int> missingWords = new Stack<int>();
    public static int nikud = 0;
    public static int bonus = 0;
  }
}
