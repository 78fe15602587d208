namespace Rallato.POAssist.Progress
{
  [System.Flags]
  public enum EProgressFilterMask : int
  {
    None = 0x00000000,
    /// <summary>
    /// All sets bits 0 to 30 and leaves the sign bit clear, so the value stays positive.
    /// </summary>
    All = 0x7FFFFFFF,
    // bit 1 --- conditions
    Conditions = 0x00000001,
    // bit 2 --- perio exams
    PerioExams = 0x00000002,
    // bit 3 --- progress notes
    ProgressNotes = 0x00000004,
    // bit 4 --- clinical notes
    ClinicalNotes = 0x00000008,
    // bit 5 --- claims with the status COMPLETED
    Completed = 0x00000010,
    // bit 6 --- all other claims with the status others than COMPLETED
    Existing = 0x00000020,
    /// <summary>
    /// Bit 7; 0x80 is unused, so PreAuth starts at 0x100.
    /// </summary>
    ExistingOther = 0x00000040,
    // bit 9 --- Preauth
    PreAuth = 0x00000100,
    /// <summary>
    /// AllProcedureBased: 0x200+0x100+0x40+0x20+0x10+0x1 = 0x371; notes and perio are excluded.
    /// </summary>
    TreatmentPlan = 0x00000200,
    // incl - Conditions, Completed, Existing, ExistingOther, PreAuth, TreatmentPlan
    AllProcedureBased = 0x00000371
  }
}
