namespace Rallato.POAssist.Progress
{
  /// <summary>
  /// Exactly one choice; DoNotView (0) is the default when unset.
  /// </summary>
  public enum EViewInvalidCondition : int
  {
    DoNotView = 0,
    ViewWithExistingWork = 1,
    ViewWithConditions = 2,
    /// <summary>The chart's names for ViewWithExistingWork, ViewWithConditions and DoNotView</summary>
    Existing = ViewWithExistingWork,
    TxPlan = ViewWithConditions,
    DoNotDiagnose = DoNotView
  }
}
