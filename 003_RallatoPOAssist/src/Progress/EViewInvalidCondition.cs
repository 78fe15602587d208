namespace Rallato.POAssist.Progress
{
  /// <summary>
  /// Exactly one choice; DoNotView (0) is the default when unset.
  /// </summary>
  public enum EViewInvalidCondition : int
  {
    DoNotView = 0,
    ViewWithExistingWork = 1,
    ViewWithConditions = 2
  }
}
