/*
 * Maps Claim_dat rows to objects through the ColumnMapping properties and attaches the procedure
 * records that belong to each claim. LoadClaimByGuarIdAndInsParty is the main path. It selects a
 * guarantor's claims for one insurance party, then fetches procedures through
 * GuesProcedureRecord.GetProceduresByClaimId on the same connection. Claims that are neither
 * removed nor canceled feed one combined collection. Removed or canceled claims newer than a
 * one-year window contribute only the procedures dated exactly today. A secondary claim always
 * reads the procedures stored under its primary claim's id.
 */
using System;
using Rallato.Persist;
using Rallato.Persist.Core;

namespace Rallato.PORep.Misc.Guestimate
{
	/// <summary>
	/// Summary description for Claim_dat.
	/// </summary>
	[TableMapping("Claim_dat")]
	[DefineFilter("SelectByGuarId", "GuarId = ? AND InsId = ?", "@GaurId", "@InsId")]
	public class GuesClaimAndProcedures : Rallato.Persist.Persistent
	{
		short m_type = 0;
		short m_status = 0;
		int m_claimId = 0;
		int m_patId = 0;
		int m_guarId = 0;
		int m_insId = 0;
		int m_claimInfId = 0;
		DateTime m_dateOfClaim;
		Decimal m_totalBilled = 0;
		Decimal m_totalReceived = 0;
		short m_insType = 0;
		short m_benDeduct = 0;
		int m_paidId = 0;
		int m_primClaimId = 0;
		int m_oInsPartyId = 0;
		decimal m_stdDeduct = 0;
		decimal m_prvDeduct = 0;
		decimal m_othDeduct = 0;
		int m_prOtherInsId = 0;
		int m_scOtherInsId = 0;

		/// <summary>
		/// Holds the procedures attached to this claim. It is filled only by the ClaimId
		/// constructor or by LoadClaimByGuarIdAndInsParty, and stays null for an instance built
		/// with the parameterless constructor.
		/// </summary>
		EntityCollection m_procedures;

		public GuesClaimAndProcedures()
		{
		}

		/// <summary>
		/// Loads the Claim_dat row for the key first, then opens a separate connection and fetches
		/// procedures by the same id. Unlike the loader below, it does not redirect a secondary
		/// claim to PrimClaimId.
		/// </summary>
		public GuesClaimAndProcedures(int ClaimId)
		{
			base.Load(ClaimId);

			Manager m = new Manager();
			Connection con = m.CreateConnection();

			m_procedures = GuesProcedureRecord.GetProceduresByClaimId(con, ClaimId);
		}

		[ColumnMapping("Type")]
		public short Type
		{
			get { return m_type; }
			set
			{
				Dirty = true;
				m_type = value;
			}
		}

		[ColumnMapping("Status")]
		public short Status
		{
			get { return m_status; }
			set
			{
				Dirty = true;
				m_status = value;
			}
		}


		/// <summary>
		/// The key setter sets KeyValueChanged and Dirty only when the id actually changes, so
		/// assigning the current id leaves the record clean. Most of the other setters mark the
		/// record dirty even when given the same value.
		/// </summary>
		[ColumnMapping("ClaimId")]
		[KeyColumn]
		public int ClaimId
		{
			get { return m_claimId; }
			set
			{
				if (m_claimId != value)
				{
					KeyValueChanged = true;
					Dirty = true;
					m_claimId = value;
				}
			}
		}

		[ColumnMapping("PatId")]
		public int PatId
		{
			get { return m_patId; }
			set
			{
				Dirty = true;
				m_patId = value;
			}
		}

		[ColumnMapping("GuarId")]
		public int GuarId
		{
			get { return m_guarId; }
			set
			{
				Dirty = true;
				m_guarId = value;
			}
		}

		[ColumnMapping("InsId")]
		public int InsId
		{
			get { return m_insId; }
			set
			{
				Dirty = true;
				m_insId = value;
			}
		}

		[ColumnMapping("ClaimInfId")]
		public int ClaimInfId
		{
			get { return m_claimInfId; }
			set
			{
				Dirty = true;
				m_claimInfId = value;
			}
		}

		[ColumnMapping("DateOfClaim")]
		public System.DateTime DateOfClaim
		{
			get { return m_dateOfClaim; }
			set
			{
				Dirty = true;
				m_dateOfClaim = value;
			}
		}

		[ColumnMapping("TotalBilled")]
		public Decimal TotalBilled
		{
			get { return m_totalBilled; }
			set
			{
				Dirty = true;
				m_totalBilled = value;
			}
		}

		[ColumnMapping("TotalReceived")]
		public Decimal TotalReceived
		{
			get { return m_totalReceived; }
			set
			{
				Dirty = true;
				m_totalReceived = value;
			}
		}

		[ColumnMapping("InsType")]
		public short InsType
		{
			get { return m_insType; }
			set
			{
				Dirty = true;
				m_insType = value;
			}
		}

		[ColumnMapping("BenDeduct")]
		public short BenDeduct
		{
			get { return m_benDeduct; }
			set
			{
				Dirty = true;
				m_benDeduct = value;
			}
		}

		[ColumnMapping("PaidId")]
		public int PaidId
		{
			get { return m_paidId; }
			set
			{
				Dirty = true;
				m_paidId = value;
			}
		}

		[ColumnMapping("PrimClaimId")]
		public int PrimClaimId
		{
			get { return m_primClaimId; }
			set
			{
				Dirty = true;
				m_primClaimId = value;
			}
		}

		[ColumnMapping("OInsPartyId")]
		public int OInsPartyId
		{
			get { return m_oInsPartyId; }
			set
			{
				Dirty = true;
				m_oInsPartyId = value;
			}
		}

		[ColumnMapping("StdDeduct")]
		public Decimal StdDeduct
		{
			get { return m_stdDeduct; }
			set
			{
				Dirty = true;
				m_stdDeduct = value;
			}
		}

		[ColumnMapping("PrvDeduct")]
		public Decimal PrvDeduct
		{
			get { return m_prvDeduct; }
			set
			{
				Dirty = true;
				m_prvDeduct = value;
			}
		}

		[ColumnMapping("OthDeduct")]
		public decimal OthDeduct
		{
			get { return m_othDeduct; }
			set
			{
				Dirty = true;
				m_othDeduct = value;
			}
		}

		[ColumnMapping("PrOtherInsId")]
		public int PrOtherInsId
		{
			get { return m_prOtherInsId; }
			set
			{
				Dirty = true;
				m_prOtherInsId = value;
			}
		}

		[ColumnMapping("ScOtherInsId")]
		public int ScOtherInsId
		{
			get { return m_scOtherInsId; }
			set
			{
				Dirty = true;
				m_scOtherInsId = value;
			}
		}

		/// <summary>
		/// Returns every claim the filter matched, whether or not procedures were attached to it.
		/// The procedures are passed out through the two out collections. Either out collection
		/// stays null when no claim reaches its branch.
		/// </summary>
		public static EntityCollection LoadClaimByGuarIdAndInsParty(Connection con, int guarId, int InsPartyID, DateTime today, out EntityCollection guestimateProcedureCollection, out EntityCollection todaysProcedureCollection)
		{
			EntityCollection ec = null;

			int year = today.Year;
			int month = today.Month;
			// Sets the start of the window to the first day of the same month one year earlier.
			// For example, a today in month 3 of year Y gives day 1 of month 3 of year Y-1,
			// whatever the day of today.
			DateTime methodBegin = new DateTime(year - 1, month, 1);

			guestimateProcedureCollection = null;
			todaysProcedureCollection = null;

			try
			{
				// A null connection is replaced by a new one. That same connection is then passed
				// on to every procedure query in the loop.
				if (con == null)
				{
					Manager m = new Manager();
					con = m.CreateConnection();
				}
				// The two arguments fill the filter's two placeholders in order, first GuarId and
				// then InsId.
				ec = con.GetEntities(typeof(GuesClaimAndProcedures), "SelectByGuarId", guarId, InsPartyID);

				foreach (GuesClaimAndProcedures claim in ec)
				{
					// Claims that are neither removed nor canceled go to the combined collection
					// with no date filtering. The continue keeps them out of the today-only branch
					// below.
					if (claim.Status != (short)EStatus.REMOVED && claim.Status != (short)EStatus.CANCELED)
					{
						// A secondary claim stores no procedures of its own here. Its procedures
						// are read through PrimClaimId.
						if (claim.InsType == (short)EInsType.SECONDARY)
						{
							claim.m_procedures = GuesProcedureRecord.GetProceduresByClaimId(con, claim.PrimClaimId);
						}
						else
						{
							claim.m_procedures = GuesProcedureRecord.GetProceduresByClaimId(con, claim.ClaimId);
						}
						// The first active claim's own collection becomes the accumulator, so
						// later claims' procedures are appended to that claim's m_procedures as
						// well.
						if (guestimateProcedureCollection == null)
						{
							guestimateProcedureCollection = claim.m_procedures;
						}
						else
						{
							foreach (GuesProcedureRecord proc in claim.m_procedures)
							{
								guestimateProcedureCollection.Add(proc);
							}
						}
						continue;
					}


					// Because the test is <=, a removed or canceled claim dated exactly at the
					// window start is also skipped.
					if (claim.DateOfClaim <= methodBegin)
					{
						continue;
					}
					if (claim.InsType == (short)EInsType.SECONDARY)
					{
						claim.m_procedures = GuesProcedureRecord.GetProceduresByClaimId(con, claim.PrimClaimId);
					}
					else
					{
						claim.m_procedures = GuesProcedureRecord.GetProceduresByClaimId(con, claim.ClaimId);
					}
					// The first collection is trimmed in place, so the claim's own m_procedures
					// loses its other-day entries too. Iterating from the last index down keeps
					// RemoveAt from shifting entries that have not been checked yet.
					if (todaysProcedureCollection == null && claim.m_procedures != null)
					{
						todaysProcedureCollection = claim.m_procedures;
						for (int j = todaysProcedureCollection.Count - 1; j >= 0; j--)
						{
							// This compares the full DateTime, time of day included, so a
							// procedure matches only if its Date equals today exactly.
							if (((GuesProcedureRecord)todaysProcedureCollection[j]).Date != today)
							{
								todaysProcedureCollection.RemoveAt(j);
							}
						}
					}
					else if (claim.m_procedures != null)
					{
						// Later claims copy only the procedures matching today into the collection
						// taken from the first claim.
						foreach (GuesProcedureRecord procedure in claim.m_procedures)
						{
							if (procedure.Date != today)
							{
								continue;
							}
							todaysProcedureCollection.Add(procedure);
						}
					}
				}
				return ec;
			}
			catch
			{
				// Any exception returns null in place of the claim list. The out collections keep
				// whatever they held when the exception was thrown.
				return null;
			}
		}

		//-------------------------------------------------
		// return the procedure collection
		//-------------------------------------------------
		public EntityCollection GetClaimProcedures()
		{
			// Returns the stored reference, or null when no procedures were ever loaded for this
			// instance.
			return m_procedures;
		}


	}
}
