/*
 * Maps rows of the claim table for reading and links each claim to its procedure rows through
 * m_procedures. The static loader selects a guarantor's claims for one insurance party and reads
 * each claim's procedures from GuesProcedureRecord.GetProceduresByClaimId. Claims whose Status is
 * neither 2 nor 3 feed one combined procedure collection. The other claims, if dated after a
 * cut-off about a year back, feed a second collection that keeps only procedures dated exactly
 * today. Both collections come back through out parameters, beside the claim list.
 */
using System;
using Rallato.Persist;
using Rallato.XMLEngine;
using Rallato.Persist.Core;

namespace Rallato.PORep.Misc.Guestimate
{
	/// <summary>
	/// A stripped ClaimRecord used to decide to default or not for guaranatisor subtraction
	/// </summary>
	[XMLDocument("GuesClaimAndProcedures")]
	[TableMapping("Claim_dat")]
	[DefineFilter("SelectByGuarId", "GuarId = ? AND InsId = ?", new String[]{"@GaurId","@InsId"})]
		
	public class GuesClaimAndProcedures:Persistent
	{
		// Procedures of this claim, or of its primary claim when InsType is 1. It stays null until
		// the id constructor or LoadClaimByGuarIdAndInsParty fills it, and that loader may append
		// to this same object or remove entries from it.
		private EntityCollection m_procedures;
		private Int16 m_type;
		private Int16 m_status;
		private int	m_claimId;
		private int	m_patId;
		private int	m_guarId;
		private int	m_insId;
		private int	m_claimInfId;
		private DateTime	m_dateOfClaim;
		private decimal	m_totalBilled;
		private decimal	m_totalReceived;
		private Int16 m_insType;
		private Int16 m_benDeduct;
		private int	m_paidId;
		private int	m_primClaimId;
		private int	m_oInsPartyId;
		private decimal	m_stdDeduct;
		private decimal	m_prvDeduct;
		private decimal	m_othDeduct;
		private int	m_prOtherInsId;
		private int	m_scOtherInsId;

		public GuesClaimAndProcedures(){}

		public GuesClaimAndProcedures(int ClaimId)
		{
			// Load runs first, but the procedure lookup below always uses the given ClaimId, never
			// PrimClaimId, even when InsType is 1.
			this.Load(ClaimId);
			Manager m = new Manager();
			// A fresh connection is needed because GetProceduresByClaimId does not replace a null
			// one.
			Connection con = m.CreateConnection();
			m_procedures = GuesProcedureRecord.GetProceduresByClaimId(con,ClaimId);
		}

		[XMLSingleNode("Type")]
		[ColumnMapping("Type")]
		public Int16 Type
		{
			get { return m_type; }
			set { Dirty = true; m_type = value; }
		}

		[XMLSingleNode("Status")]
		[ColumnMapping("Status")]
		public Int16 Status
		{
			get { return m_status; }
			set { Dirty = true; m_status = value; }
		}
		[KeyColumn]
		[XMLSingleNode("ClaimId")]
		[ColumnMapping("ClaimId")]
		public int ClaimId
		{
			get { return m_claimId; }
			// Only a real change flags the key as changed and marks the record dirty, so assigning
			// the same id leaves both flags alone.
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
		[XMLSingleNode("PatId")]
		public int PatId
		{
			get { return m_patId; }
			set { Dirty = true; m_patId = value; }
		}

		[ColumnMapping("GuarId")]
		[XMLSingleNode("GuarId")]
		public int GuarId
		{
			get { return m_guarId; }
			set { Dirty = true; m_guarId = value; }
		}

		[XMLSingleNode("InsId")]
		[ColumnMapping("InsId")]
		public int InsId
		{
			get { return m_insId; }
			set { Dirty = true; m_insId = value; }
		}

		[ColumnMapping("ClaimInfId")]
		[XMLSingleNode("ClaimInfId")]
		public int ClaimInfId
		{
			get { return m_claimInfId; }
			set { Dirty = true; m_claimInfId = value; }
		}

		[XMLSingleNode("DateOfClaim")]
		[ColumnMapping("DateOfClaim")]
		public DateTime DateOfClaim
		{
			get { return m_dateOfClaim; }
			set { Dirty = true; m_dateOfClaim = value; }
		}

		[XMLSingleNode("TotalBilled")]
		[ColumnMapping("TotalBilled")]
		public decimal TotalBilled
		{
			get { return m_totalBilled; }
			set { Dirty = true; m_totalBilled = value; }
		}

		[ColumnMapping("TotalReceived")]
		[XMLSingleNode("TotalReceived")]
		public decimal TotalReceived
		{
			get { return m_totalReceived; }
			set { Dirty = true; m_totalReceived = value; }
		}

		[XMLSingleNode("InsType")]
		[ColumnMapping("InsType")]
		public Int16 InsType
		{
			get { return m_insType; }
			set { Dirty = true; m_insType = value; }
		}

		[ColumnMapping("BenDeduct")]
		[XMLSingleNode("BenDeduct")]
		public Int16 BenDeduct
		{
			get { return m_benDeduct; }
			set { Dirty = true; m_benDeduct = value; }
		}

		[XMLSingleNode("PaidId")]
		[ColumnMapping("PaidId")]
		public int PaidId
		{
			get { return m_paidId; }
			set { Dirty = true; m_paidId = value; }
		}

		[XMLSingleNode("PrimClaimId")]
		[ColumnMapping("PrimClaimId")]
		public int PrimClaimId
		{
			get { return m_primClaimId; }
			set { Dirty = true; m_primClaimId = value; }
		}

		[ColumnMapping("OInsPartyId")]
		[XMLSingleNode("OInsPartyId")]
		public int OInsPartyId
		{
			get { return m_oInsPartyId; }
			set { Dirty = true; m_oInsPartyId = value; }
		}

		[ColumnMapping("StdDeduct")]
		[XMLSingleNode("StdDeduct")]
		public decimal StdDeduct
		{
			get { return m_stdDeduct; }
			set { Dirty = true; m_stdDeduct = value; }
		}

		[ColumnMapping("PrvDeduct")]
		[XMLSingleNode("PrvDeduct")]
		public decimal PrvDeduct
		{
			get { return m_prvDeduct; }
			set { Dirty = true; m_prvDeduct = value; }
		}

		[XMLSingleNode("OthDeduct")]
		[ColumnMapping("OthDeduct")]
		public decimal OthDeduct
		{
			get { return m_othDeduct; }
			set { Dirty = true; m_othDeduct = value; }
		}

		[XMLSingleNode("PrOtherInsId")]
		[ColumnMapping("PrOtherInsId")]
		public int PrOtherInsId
		{
			get { return m_prOtherInsId; }
			set { Dirty = true; m_prOtherInsId = value; }
		}

		[ColumnMapping("ScOtherInsId")]
		[XMLSingleNode("ScOtherInsId")]
		public int ScOtherInsId
		{
			get { return m_scOtherInsId; }
			set { Dirty = true; m_scOtherInsId = value; }
		}
		/// <summary>
		/// Loads the guarantor's claims for the insurance party. Procedures of open claims are collected
		/// in guestimateProcedureCollection, today's procedures of claims from the last year in todaysProcedureCollection.
		/// </summary>
		public static EntityCollection LoadClaimByGuarIdAndInsParty(Connection con,int guarId, int InsPartyID, DateTime today, out EntityCollection guestimateProcedureCollection, out EntityCollection todaysProcedureCollection)
		{
			EntityCollection claimCollection=null;
			int year = today.Year;
			int month = today.Month;
			// The cut-off is the first day of the current month one year back, so a today in mid
			// month M of year Y gives the first of M in year Y-1. Using day 1 keeps the
			// constructor valid even when today is the 29th of February.
			DateTime dt=new DateTime(year - 1, month, 1);
			// Both out parameters stay null when no claim reaches their branch, so callers must
			// check them.
			guestimateProcedureCollection=null;
			todaysProcedureCollection=null;
			try
			{
				if (con == null)
				{
					Rallato.Persist.Core.Manager manager=new Manager();
					con = manager.CreateConnection();
				}

				claimCollection = con.GetEntities(typeof(GuesClaimAndProcedures),"SelectByGuarId",guarId,InsPartyID);

				foreach (GuesClaimAndProcedures claim in claimCollection)
				{
					if (claim.Status != 2 && claim.Status != 3)
					{
						// When InsType is 1, procedures are read from the claim named by
						// PrimClaimId instead of from this claim.
						if (claim.InsType == 1)
						{
							claim.m_procedures = GuesProcedureRecord.GetProceduresByClaimId(con, claim.PrimClaimId);
						}
						else
						{
							claim.m_procedures = GuesProcedureRecord.GetProceduresByClaimId(con, claim.ClaimId);
						}
						// The first matching claim's collection becomes the combined result
						// itself, not a copy. Later claims' procedures are appended to that
						// object, so the first claim's m_procedures grows too.
						if(guestimateProcedureCollection==null)
						{
							guestimateProcedureCollection=claim.m_procedures;
						}
						else if (claim.m_procedures != null)
						{
							foreach(GuesProcedureRecord procedureRecord in claim.m_procedures)
							{
								guestimateProcedureCollection.Add(procedureRecord);
							}
						}
					}
					else
					{
						// The comparison is strict, so a claim dated exactly at midnight on the
						// cut-off day is skipped, and its procedures are never loaded.
						if( claim.DateOfClaim > dt)
						{
							if (claim.InsType == 1)
							{
								claim.m_procedures = GuesProcedureRecord.GetProceduresByClaimId(con, claim.PrimClaimId);
							}
							else
							{
								claim.m_procedures = GuesProcedureRecord.GetProceduresByClaimId(con, claim.ClaimId);
							}
							// The first non-null collection in this branch becomes the result and
							// is trimmed in place. Later collections are filtered while they are
							// copied, and null collections are passed over.
							if (todaysProcedureCollection == null && claim.m_procedures != null)
							{
								todaysProcedureCollection = claim.m_procedures;
								//Do not display anything not worked today. That is also charted today.
								for( int i = todaysProcedureCollection.Count-1; i >= 0 ; i-- )
								{
									// Walking backwards lets RemoveAt drop entries without
									// shifting the ones not yet checked. The test compares full
									// DateTime values, so a procedure stays only when its date and
									// time equal today exactly.
									if (((GuesProcedureRecord)todaysProcedureCollection[i]).Date != today)
									{
										todaysProcedureCollection.RemoveAt(i);
									}
								}
							}
							else if (claim.m_procedures != null)
							{
								foreach(GuesProcedureRecord procedureRecord in claim.m_procedures)
								{
									if (procedureRecord.Date == today)
									{
										todaysProcedureCollection.Add(procedureRecord);
									}
								}
							}
						}
					}
				}
			}
			catch(Exception)
			{
				// Any exception discards the claim list and returns null. The out parameters keep
				// whatever they held by then, which may be partly filled.
				return null;
			}
			return claimCollection;
		}
		/// <summary>
		/// public function to get the procedures of this claim
		/// </summary>
		public EntityCollection GetClaimProcedures()
		{
			// This is null unless a loading path has set it, and it returns the shared collection,
			// not a copy.
			return m_procedures;
		}
	}
}
