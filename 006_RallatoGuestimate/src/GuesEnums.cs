namespace Rallato.Guestimate
{
	/// <summary>
	/// Enumerations of the guesstimate.
	/// </summary>
	public class GuesEnums
	{
		/// <summary>
		/// Whether the plans' yearly maximums and deductibles limit the estimate (the planner's
		/// "Use Dental Plan Maximums", customized as "Use Maximums and Deductibles").
		/// </summary>
		public enum GuestimateOptions
		{
			usePlanMaximums,
			noPlanMaximums
		}
	}
}
