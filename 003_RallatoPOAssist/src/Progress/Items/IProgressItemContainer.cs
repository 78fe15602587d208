/*
 * Contract for a patient-linked progress item that exposes its identifier, note, date and
 * provider.
 */
using System;

namespace Rallato.POAssist.Progress.Items
{
  public interface IProgressItemContainer : IPatientRelatedDBAware
  {
    long UniqueIdentifier { get; }
    String Note { get; }
    DateTime Date { get; }
    String ProviderId { get; }
  }
}
