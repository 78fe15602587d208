/*
 * Callback signature that receives the changed ProgressFilter and its event arguments.
 */
namespace Rallato.POAssist.Progress
{
  public delegate void FilterModified(ProgressFilter filter, POAEventArgs e);
}
