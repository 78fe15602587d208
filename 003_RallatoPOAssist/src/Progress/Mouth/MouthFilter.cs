/*
 * Builds 32 display teeth, one per mouth position, and paints them from the parent
 * ProgressFilter's filtered procedures as of its ToDate. The constructor subscribes to the
 * parent's filter and dentition events, creates the teeth and calls UpdateTeethInfo once. Each
 * later change re-runs UpdateTeethInfo and re-raises the change through InfoChangedEvent. The same
 * tooth objects are shared by the all-teeth list and by the quadrant, half and arch lists. Static
 * helpers convert between 1-based positions (1-32), tooth-number enum values, quadrants, sextants,
 * arches and display strings for the practice's numbering system.
 */
using System;
using System.Collections;
using Rallato.PORep;
using Rallato.PORep.Progress;
using Rallato.POAssist.Progress;
using Rallato.POAssist.Progress.Items;

namespace Rallato.POAssist.Progress.Mouth
{
	/// <summary>
	/// Summary description for MouthFilter.
	/// </summary>
	public class MouthFilter : IPerioMouthFilter, IChartMouthFilter, IPOAssist, IPOAssistInfoChanged, IPOAssistInfoChanging
	{
		//External Data
		public const short QUAD1BOUND = 8;
		/// <summary>
		/// Inclusive upper position of each quadrant, so Quadrant gives Quad1 for 1-8 and Quad2 for
		/// 9-16, and so on up to 32.
		/// </summary>
		public const short QUAD2BOUND = 16;
		public const short QUAD3BOUND = 24;
		public const short QUAD4BOUND = 32;

		/// <summary>
		/// Inclusive upper positions for Sextant: 1-5, 6-11, 12-16, 17-21, 22-27 and 28-32.
		/// </summary>
		public const short SEXTANT1BOUND = 5;
		public const short SEXTANT2BOUND = 11;
		public const short SEXTANT3BOUND = 16;
		public const short SEXTANT4BOUND = 21;
		public const short SEXTANT5BOUND = 27;
		public const short SEXTANT6BOUND = 32;

		/// <summary>
		/// Arch treats positions up to 16 as upper and every other position as lower.
		/// </summary>
		public const short ARCHUPPERBOUND = 16;
		public const short ARCHLOWERBOUND = 32;

		//Event Blocks
		private InfoChanged m_infoChanged;
		//Internal data
		private ToothCollection m_allTeeth = new ToothCollection();
		/// <summary>
		/// These lists hold references to the same DisplayTooth objects as m_allTeeth, so painting
		/// a tooth once shows in every grouping.
		/// </summary>
		private ToothCollection m_quadUL = new ToothCollection();
		private ToothCollection m_quadUR = new ToothCollection();
		private ToothCollection m_quadLL = new ToothCollection();
		private ToothCollection m_quadLR = new ToothCollection();
		private ToothCollection m_archTop = new ToothCollection();
		private ToothCollection m_archBottom = new ToothCollection();
		private ToothCollection m_rightHalf = new ToothCollection();
		private ToothCollection m_leftHalf = new ToothCollection();
		/// <summary>
		/// Source of patient, dentition, ToDate and filtered procedures; this class keeps no copy
		/// of any of them.
		/// </summary>
		private ProgressFilter m_parentFilter = null;


		#region constructor/destructor

		/// <summary>
		/// The constructor needs a parent whose Dentition is already set, because it subscribes to
		/// it and reads each tooth's state from it.
		/// </summary>
		public MouthFilter(ProgressFilter parentFilter)
		{
			//store the passed ProgressFilter
			m_parentFilter = parentFilter;

			//Register for ProgressFilter data changes
			m_parentFilter.FilterModifiedEvent +=new Rallato.POAssist.Progress.FilterModified(FilterModifiedEvent);
			//Register for patient dentition changes
			m_parentFilter.Dentition.InfoChangedEvent += new Rallato.POAssist.InfoChanged(Dentition_InfoChangedEvent);

			//set up Teeth #1 - #32 in collections organized by quadrants
			for (short i = 1; i <= 32; i++)
			{
				// Teeth are added in position order 1-32, so index position-1 in m_allTeeth finds
				// a tooth everywhere else in this class.
				DisplayTooth displayTooth = new DisplayTooth(i);
				displayTooth.SetDentitionState(m_parentFilter.Dentition.GetDentitionState(i,m_parentFilter.ToDate));
				// Each tooth goes into one quadrant, one half and one arch; for example, position
				// 20 is Quad3, so it joins lower-left, the left half and the bottom arch.
				switch (MouthFilter.Quadrant(i))
				{
					case EProcedureQuadrant.Quad1:
						m_quadUR.Add(displayTooth);
						m_rightHalf.Add(displayTooth);
						m_archTop.Add(displayTooth);
						break;
					case EProcedureQuadrant.Quad2:
						m_quadUL.Add(displayTooth);
						m_leftHalf.Add(displayTooth);
						m_archTop.Add(displayTooth);
						break;
					case EProcedureQuadrant.Quad3:
						m_quadLL.Add(displayTooth);
						m_leftHalf.Add(displayTooth);
						m_archBottom.Add(displayTooth);
						break;
					case EProcedureQuadrant.Quad4:
						m_quadLR.Add(displayTooth);
						m_rightHalf.Add(displayTooth);
						m_archBottom.Add(displayTooth);
						break;
				}
				m_allTeeth.Add(displayTooth);
			}
			// The first paint pass runs here, so the teeth are painted before any event arrives.
			UpdateTeethInfo();
		}


		#endregion

		#region private methods

		/// <summary>
		/// Rebuilds every tooth's paint from scratch. Hidden teeth are set first from any removal
		/// procedure in effect, then the paint procedures are applied in SortByDate order, so later
		/// procedures can override earlier ones.
		/// </summary>
		public void UpdateTeethInfo()
		{
			Progress.Items.ProcedureContainer procedureContainer;
			ERallatoToothNumber eToothNumber;
			short toothPosition;
			DisplayTooth displayTooth;
			ArrayList effectiveProcedureContainers = new ArrayList();
			// Read once, so both passes use the same date even if the parent changes it during the
			// run.
			DateTime toDate = m_parentFilter.ToDate;

			//clear all paint
			foreach (DisplayTooth dt in m_allTeeth)
			{
				// Paint and dentition state are reset from the parent's dentition as of ToDate, so
				// the two passes below always start from a blank mouth.
				dt.ClearPaintInfo();
				dt.SetDentitionState(m_parentFilter.Dentition.GetDentitionState(dt.ToothPosition, toDate));
			}

			// loop through effective procedures only
			foreach (IProgressItemContainer item in m_parentFilter.FilteredData)
			{
				if (item is ProcedureContainer)
				{
				procedureContainer = (Progress.Items.ProcedureContainer)item;
					if (procedureContainer.ProcedureCode != null)
					{
						eToothNumber = procedureContainer.RangeStart;
						toothPosition = MouthFilter.GetToothPosition(eToothNumber);

						// GetToothPosition returns 0 for numbers outside every known range, so the
						// NotSet check and both position bounds guard the index.
						if (eToothNumber != ERallatoToothNumber.NotSet && toothPosition > 0 && toothPosition <= m_allTeeth.Count)
						{
							// Only the starting tooth of a procedure's range is checked and hidden
							// in this pass.
							displayTooth = (DisplayTooth)m_allTeeth[toothPosition-1];

							// This continue skips the procedure entirely, including the paint list
							// below: a permanent number on a tooth that is not permanent now, a
							// primary number on a tooth that is not primary now, or any
							// supernumerary number.
							if (displayTooth == null
								|| (eToothNumber >= ERallatoToothNumber.Permanent1 && eToothNumber <= ERallatoToothNumber.Permanent32 && displayTooth.DentitionState != EDentitionState.Permanent)
								|| (eToothNumber >= ERallatoToothNumber.Primary1 && eToothNumber <= ERallatoToothNumber.Primary20 && displayTooth.DentitionState != EDentitionState.Primary)
								|| ((eToothNumber < ERallatoToothNumber.Permanent1 || eToothNumber > ERallatoToothNumber.Permanent32) && (eToothNumber < ERallatoToothNumber.Primary1 || eToothNumber > ERallatoToothNumber.Primary20)))
							{
								continue;
							}

							// hide tooth if applicable: as in the paint pass, a planned removal, or one
							// invalidated by ToDate, leaves the tooth shown
							if (procedureContainer.ProcedureCode.RemoveTooth != ERemoveTooth.NotRemoved && !procedureContainer.IsTreatementPlanned
								&& (!procedureContainer.IsInvalidated || (toDate != DateTime.MaxValue && procedureContainer.TpDate >= toDate)))
							{
								// Hiding is fixed here before painting; the paint pass below can
								// also hide or unhide flags through SetHidden.
								displayTooth.SetHidden(true);
							}
						}

						// check if procedure should be added to effective procedure list
						if (procedureContainer.ProcedureCode.PaintId != EPaintType.NoPaint)
						{
							// NoPaint procedures can still hide teeth above but add nothing to the
							// paint pass.
							effectiveProcedureContainers.Add(procedureContainer);
						}
					}
				}
			}

			// Sorting puts existing work first and planned work last, so later AddPaintInfo and
			// flag calls win over earlier ones.
			effectiveProcedureContainers.Sort(new SortByDate());

			foreach(ProcedureContainer pc in effectiveProcedureContainers)
			{
				PaintInformation paintInformation;
				DisplayTooth tooth;
				string[]strArray;
				string separatorChar, occlusalLetters, facialLetters;
				PaintInformation paintInformationTmp;
				
				// An invalidated procedure is painted only when ToDate is set and its TpDate falls
				// on or after ToDate, which means it was still in effect at that date.
				if (pc.RangeStart != ERallatoToothNumber.NotSet &&
					pc.ProcedureCode != null && 
					(!pc.IsInvalidated || (toDate != DateTime.MaxValue && pc.TpDate >= toDate)))
				{
					// A procedure may cover several teeth; each affected number gets its own
					// PaintInformation.
					foreach (ERallatoToothNumber toothNumber in pc.AffectedTeeth)
					{
						paintInformation = new PaintInformation();

						tooth = (DisplayTooth)m_allTeeth[MouthFilter.GetToothPosition(toothNumber)-1];
						if (tooth != null)
						{
							// The shared fields are set first, so the surface copies made by the
							// ByText branch carry them over.
							paintInformation.PaintType = pc.ProcedureCode.PaintId;
							paintInformation.ToothNumber = toothNumber;
							paintInformation.ChartStatus = pc.ChartStatus;
							switch (pc.ProcedureCode.PaintId)
							{
								case EPaintType.ByText:
								case EPaintType.ByTextAmalgam:
								case EPaintType.ByTextComposite:
								case EPaintType.ByTextMAverage:
									separatorChar = ",";
									occlusalLetters = "OI";
									facialLetters = "BF";

									// This continue moves on to the next affected tooth, so text
									// surfaces are never drawn on a tooth already marked
									// extracted.
									if (tooth.Extracted)
										continue;

									// Removal procedures with text paint skip the surface parsing
									// and break to the final step below, where the tooth is hidden
									// unless the work is planned.
									if (pc.ProcedureCode.RemoveTooth == ERemoveTooth.NotRemoved)
									{
										// The comma-separated Surface is split into at most 10
										// groups; for example "MO,DL" gives one entry with Mesial
										// and Occlusal and one with Distal and Lingual.
										strArray = pc.Surface.Split(separatorChar.ToCharArray(), 10);
										foreach (string str in strArray)
										{
											// Empty groups from a leading, trailing or doubled
											// comma add no paint.
											if (str.Length > 0)
											{
												paintInformationTmp = new PaintInformation();

												paintInformationTmp.PaintType = paintInformation.PaintType;
												paintInformationTmp.ToothNumber = paintInformation.ToothNumber;
												paintInformationTmp.ChartStatus = paintInformation.ChartStatus;

												paintInformationTmp.Mesial			= (str.IndexOf('M', 0) == -1) ? false : true;
												paintInformationTmp.Occulsal		= (str.IndexOfAny(occlusalLetters.ToCharArray()) == -1) ? false : true;
												paintInformationTmp.Distal			= (str.IndexOf('D',0) == -1) ? false : true;
												paintInformationTmp.Lingual			= (str.IndexOf('L', 0) == -1) ? false : true;
												paintInformationTmp.Facial			= (str.IndexOfAny(facialLetters.ToCharArray()) == -1) ? false : true;
												paintInformationTmp.Classfive		= (str.IndexOf('5', 0) == -1) ? false : true;

												paintInformationTmp.SurfaceRestorationFlag = pc.SurfaceRestorationCustomizationFlags;

												tooth.AddPaintInfo(paintInformationTmp);
											}
										}
										// Each surface group has already been added, so this skips
										// the final add-or-hide step for this tooth.
										continue;
									}
									break;

								case EPaintType.ImpCon:
								case EPaintType.ImpColor:
								case EPaintType.ImpPorc:
								case EPaintType.DeCon:
								case EPaintType.DeColor:
								case EPaintType.DePorc:
								case EPaintType.RootCanCon:
								case EPaintType.RootCanColor:
								case EPaintType.RootCanPorc:
									// Crown-type paints set only the crown flag; the
									// PaintInformation still gets added below with no surface
									// flags.
									tooth.SetCrown(true);
									break;

								case EPaintType.BridgeCon:
								case EPaintType.BridgeColor:
								case EPaintType.BridgePorc:
									tooth.SetPontic(true);
									tooth.SetCrown(true);
									break;

								case EPaintType.AbutCon:
								case EPaintType.AbutColor:
								case EPaintType.AbutPorc:
									tooth.SetRetainerCrown(true);
									tooth.SetCrown(true);
									break;

								case EPaintType.Extradite:
									// Paint from earlier procedures is cleared, so an extraction
									// hides anything painted on the tooth before it in sort order.
									tooth.ClearPaintInfo();
									tooth.SetExtacted(true);
									break;

								case EPaintType.Unerupted:
									// Unerupted also clears earlier paint before it sets its flag.
									tooth.ClearPaintInfo();
									tooth.SetUnerupted(true);
									break;

								case EPaintType.ImplantCon:
								case EPaintType.ImplantPorc:
									tooth.SetImplant(true);
									break;

								case EPaintType.ImpactedMesial:
									tooth.SetImpactedMesial(true);
									break;

								case EPaintType.ImpactedDistal:
									tooth.SetImpactedDistal(true);
									break;

								case EPaintType.Space:
									// A Space paint on an extracted tooth is skipped, like text
									// paint.
									if (tooth.Extracted)
										continue;

									if (pc.ProcedureCode.RemoveTooth == ERemoveTooth.NotRemoved)
									{
										// Mesial is copied only when the procedure's mesial value
										// equals Surface; the other surfaces are copied as
										// booleans.
										if (pc.Mesial == EProcedurePaintSurfaceMesial.Surface)
										{
											paintInformation.Mesial = true;
										}
										paintInformation.Occulsal	= pc.Occlusal;
										paintInformation.Distal		= pc.Distal;
										paintInformation.Lingual	= pc.Lingual;
										paintInformation.Facial		= pc.Facial;
										paintInformation.Classfive	= pc.ClassFive;
									}
									break;
							}

							// Unerupted paint is always added, and it hides the tooth only for a
							// Remove code.
							if (pc.ProcedureCode.PaintId == EPaintType.Unerupted)
							{
								tooth.AddPaintInfo(paintInformation);
								if (pc.ProcedureCode.RemoveTooth == ERemoveTooth.Remove)
									tooth.SetHidden(true);
							}
							else if (pc.ProcedureCode.RemoveTooth == ERemoveTooth.NotRemoved || pc.IsTreatementPlanned )
							{
								tooth.AddPaintInfo(paintInformation);
							}
							else
							{
								// A completed or existing removal hides the tooth instead of
								// adding paint.
								tooth.SetHidden(true);
							}
						}
					}
				}
			}
		}

		#endregion

		#region static helpers
		/// <summary>
		/// Positions at or below 0 fall into Quad1 and positions above 32 give NotSet; the
		/// constructor relies on 1-32 mapping to the four quadrants.
		/// </summary>
		public static EProcedureQuadrant Quadrant(short toothPosition)
		{
			if (toothPosition <= QUAD1BOUND)
				return EProcedureQuadrant.Quad1;
			if (toothPosition <= QUAD2BOUND)
				return EProcedureQuadrant.Quad2;
			if (toothPosition <= QUAD3BOUND)
				return EProcedureQuadrant.Quad3;
			if (toothPosition <= QUAD4BOUND)
				return EProcedureQuadrant.Quad4;
			return EProcedureQuadrant.NotSet;
		}

		/// <summary>
		/// Checks bounds in rising order, so the first bound at or above the position wins;
		/// position 12 gives Sextant3.
		/// </summary>
		public static EProcedureSextant Sextant(short toothPosition)
		{
			if (toothPosition <= SEXTANT1BOUND)
				return EProcedureSextant.Sextant1;
			if (toothPosition <= SEXTANT2BOUND)
				return EProcedureSextant.Sextant2;
			if (toothPosition <= SEXTANT3BOUND)
				return EProcedureSextant.Sextant3;
			if (toothPosition <= SEXTANT4BOUND)
				return EProcedureSextant.Sextant4;
			if (toothPosition <= SEXTANT5BOUND)
				return EProcedureSextant.Sextant5;
			if (toothPosition <= SEXTANT6BOUND)
				return EProcedureSextant.Sextant6;
			return EProcedureSextant.NotSet;
		}

		/// <summary>
		/// Any position above 16, including one out of range, is reported as the lower arch.
		/// </summary>
		public static EArch Arch(short toothPosition)
		{
			if (toothPosition <= ARCHUPPERBOUND)
				return EArch.UpperArch;
			return EArch.LowerArch;
		}

		/// <summary>
		/// Sextants 2 and 5 are anterior and the other four are posterior; a NotSet sextant, for
		/// positions above 32, stays Center.
		/// </summary>
		public static EToothPosition Position (short toothPosition)
		{
			EToothPosition pos = EToothPosition.Center;

			switch(Sextant(toothPosition))
			{
				case EProcedureSextant.Sextant2:
				case EProcedureSextant.Sextant5:
					pos = EToothPosition.Anterior;
					break;
				case EProcedureSextant.Sextant1:
				case EProcedureSextant.Sextant3:
				case EProcedureSextant.Sextant4:
				case EProcedureSextant.Sextant6:
					pos = EToothPosition.Posterior;
					break;
			}
			return pos;
		}

		/// <summary>
		/// Primary and primary-supernumerary numbers exist only for positions 4-13 and 20-29; other
		/// positions give NotSet. Example: position 5, Primary gives 5 - 4 + 33 = 34, and position
		/// 22 gives 22 - 20 + 43 = 45.
		/// </summary>
		public static ERallatoToothNumber RallatoToothNumber(short toothPosition, EDentitionState estate)
		{
			ERallatoToothNumber toothNumber = ERallatoToothNumber.NotSet;
			switch(estate)
			{
				case EDentitionState.Primary:
					if (toothPosition > 3 && toothPosition < 14)
						toothNumber = (ERallatoToothNumber)(toothPosition - 4 + 33);
					else if (toothPosition > 19 && toothPosition < 30)
						toothNumber = (ERallatoToothNumber)(toothPosition - 20 + 43);
					break;
				case EDentitionState.PrimarySuperNumerary:
					if (toothPosition > 3 && toothPosition < 14)
						toothNumber = (ERallatoToothNumber)(toothPosition - 4 + 93);
					else if (toothPosition > 19 && toothPosition < 30)
						toothNumber = (ERallatoToothNumber)(toothPosition - 20 + 103);
					break;
				case EDentitionState.Permanent:
					toothNumber = (ERallatoToothNumber)toothPosition;
					break;
				case  EDentitionState.PermamentSuperNumerary:
					// Permanent supernumerary numbers are offset from the position: position 1
					// gives 61 and position 32 gives 92.
					toothNumber = (ERallatoToothNumber)(toothPosition - 1 + 61);
					break;
			}
			return toothNumber;
		}

		/// <summary>
		/// Numbers outside all four ranges, including NotSet, give Undefined.
		/// </summary>
		public static EDentitionState DentitionStateFromRallatoToothNumber(ERallatoToothNumber eToothNumber)
		{
			EDentitionState dentitionState = EDentitionState.Undefined;
			if (eToothNumber >= ERallatoToothNumber.Permanent1 && eToothNumber <= ERallatoToothNumber.Permanent32)
				dentitionState = EDentitionState.Permanent;
			else if (eToothNumber >= ERallatoToothNumber.Primary1 && eToothNumber <= ERallatoToothNumber.Primary20)
				dentitionState = EDentitionState.Primary;
			else if (eToothNumber >= ERallatoToothNumber.Permanent1SN && eToothNumber <= ERallatoToothNumber.Permanent32SN)
				dentitionState = EDentitionState.PermamentSuperNumerary;
			else if (eToothNumber >= ERallatoToothNumber.Primary1SN && eToothNumber <= ERallatoToothNumber.Primary20SN)
				dentitionState = EDentitionState.PrimarySuperNumerary;
			return dentitionState;
		}

		/// <summary>
		/// This is the reverse of RallatoToothNumber: upper primaries map to positions 4-13 and
		/// lower ones to 20-29. For example, Primary11 gives 0 + 10 + 10 = 20. Unknown numbers
		/// return 0.
		/// </summary>
		public static short GetToothPosition(ERallatoToothNumber eToothNumber)
		{
			if (eToothNumber >= ERallatoToothNumber.Permanent1 && eToothNumber <= ERallatoToothNumber.Permanent32)
				return (short)eToothNumber;
			if (eToothNumber >= ERallatoToothNumber.Primary1 && eToothNumber <= ERallatoToothNumber.Primary20)
				return (eToothNumber <= ERallatoToothNumber.Primary10) ? (short)(eToothNumber - ERallatoToothNumber.Primary1 + 4) : (short)(eToothNumber - ERallatoToothNumber.Primary1 + 10);
			if (eToothNumber >= ERallatoToothNumber.Permanent1SN && eToothNumber <= ERallatoToothNumber.Permanent32SN)
				return (short)(eToothNumber - ERallatoToothNumber.Permanent1SN + 1);
			if (eToothNumber >= ERallatoToothNumber.Primary1SN && eToothNumber <= ERallatoToothNumber.Primary20SN)
				return (eToothNumber <= ERallatoToothNumber.Primary10SN) ? (short)(eToothNumber - ERallatoToothNumber.Primary1SN + 4) : (short)(eToothNumber - ERallatoToothNumber.Primary1SN + 10);

			return 0;
		}

		/// <summary>
		/// Permanent and permanent-supernumerary numbers use positions 1-3, 14-19 and 30-32; every
		/// other state, Undefined included, uses the wider primary ranges 0-5, 12-21 and 28-32.
		/// </summary>
		public static bool IsMolar(ERallatoToothNumber eToothNumber)
		{
			short toothPosition = 0;
			EDentitionState edentitionState = DentitionStateFromRallatoToothNumber(eToothNumber);
			toothPosition = GetToothPosition(eToothNumber);
			if (edentitionState == EDentitionState.Permanent ||
				edentitionState == EDentitionState.PermamentSuperNumerary)
			{
				if (toothPosition <= 3 ||
					(toothPosition >= 14 && toothPosition <= 19) ||
					(toothPosition >= 30 && toothPosition <= 32))
				{
					return true;
				}
			}
			else
			{
				if (toothPosition <= 5 ||
					(toothPosition >= 12 && toothPosition <= 21) ||
					(toothPosition >= 28 && toothPosition <= 32))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Only permanent and permanent-supernumerary numbers can be bicuspids; every primary
		/// number returns false.
		/// </summary>
		public static bool IsBicuspid(ERallatoToothNumber eToothNumber)
		{
			short toothPosition = 0;
			EDentitionState edentitionState = DentitionStateFromRallatoToothNumber(eToothNumber);
			toothPosition = GetToothPosition(eToothNumber);
			if (edentitionState == EDentitionState.Permanent ||
				edentitionState == EDentitionState.PermamentSuperNumerary)
			{
				if (toothPosition == 4 || toothPosition == 5 ||
					toothPosition == 12 || toothPosition == 13 ||
					toothPosition == 20 || toothPosition == 21 ||
					toothPosition == 28 || toothPosition == 29)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Checks the position only, so permanent and primary numbers at positions 6-11 or 22-27
		/// both count.
		/// </summary>
		public static bool IsIncisor(ERallatoToothNumber eToothNumber)
		{
			short toothPosition = 0;
			toothPosition = GetToothPosition(eToothNumber);
			if (toothPosition >= 6 && toothPosition <= 11 ||
				toothPosition >= 22 && toothPosition <= 27)
			{
				return true;
			}
			return false;
		}


		/// <summary>
		/// Quadrants other than Quad1-Quad4 give an empty string.
		/// </summary>
		public static string GetQuadrantString(EProcedureQuadrant equad)
		{
			string retval = "";
			// applicable for -> NotApplicable, NotSet, Generalized
			switch(equad)
			{
				case EProcedureQuadrant.Quad1:
					// Each call reads the practice's numbering system from RallatoSysCache, so a
					// change there applies on the next call.
					if (RallatoSysCache.Practice.ToothNumberingSystem == EToothNumberingSystem.Canada)
						retval = "UR";
					else
						retval = "10";
					break;
				case EProcedureQuadrant.Quad2:
					if (RallatoSysCache.Practice.ToothNumberingSystem == EToothNumberingSystem.Canada)
						retval = "UL";
					else
						retval = "20";
					break;
				case EProcedureQuadrant.Quad3:
					if (RallatoSysCache.Practice.ToothNumberingSystem == EToothNumberingSystem.Canada)
						retval = "LL";
					else
						retval = "30";
					break;
				case EProcedureQuadrant.Quad4:
					if (RallatoSysCache.Practice.ToothNumberingSystem == EToothNumberingSystem.Canada)
						retval = "LR";
					else
						retval = "40";
					break;
			}
			return retval;
		}

		public static string GetSextantString(EProcedureSextant esex)
		{
			string retval = "";
			if (RallatoSysCache.Practice.ToothNumberingSystem == EToothNumberingSystem.Canada)
			{
				switch(esex)
				{
					case EProcedureSextant.Sextant1: retval = "S1"; break;
					case EProcedureSextant.Sextant2: retval = "S2"; break;
					case EProcedureSextant.Sextant3: retval = "S3"; break;
					case EProcedureSextant.Sextant4: retval = "S4"; break;
					case EProcedureSextant.Sextant5: retval = "S5"; break;
					case EProcedureSextant.Sextant6: retval = "S6"; break;
					// Sextants that are not set give two spaces in both numbering systems.
					default: retval = "  "; break;
				}
			}
			else
			{
				switch(esex)
				{
					case EProcedureSextant.Sextant1: retval = "03"; break;
					case EProcedureSextant.Sextant2: retval = "04"; break;
					case EProcedureSextant.Sextant3: retval = "05"; break;
					case EProcedureSextant.Sextant4: retval = "06"; break;
					case EProcedureSextant.Sextant5: retval = "07"; break;
					case EProcedureSextant.Sextant6: retval = "08"; break;
					default: retval = "  "; break;
				}
			}
			return retval;
		}

		/// <summary>
		/// Returns the display label for a tooth number in the practice's numbering system, and an
		/// empty string when a Canada-system number falls outside every range.
		/// </summary>
		public static string GetToothString( ERallatoToothNumber eToothNumber )
		{
			string strToothNum = "";
			if ( RallatoSysCache.Practice.ToothNumberingSystem == EToothNumberingSystem.Canada )
			{
				if ( eToothNumber >= ERallatoToothNumber.Primary1 && eToothNumber <= ERallatoToothNumber.Primary20 )
				{
					// Primary letters count from 'A' (65): Primary1 gives "A" and Primary3 gives
					// "C"; supernumerary primaries use the same letters and then get "S".
					char c = (char)( (short)eToothNumber - (short)ERallatoToothNumber.Primary1 );
					c += (char)65;
					strToothNum = c.ToString();
				}
				else if ( eToothNumber >= ERallatoToothNumber.Primary1SN && eToothNumber <= ERallatoToothNumber.Primary20SN )
				{
					char c = (char)( (short)eToothNumber - (short)ERallatoToothNumber.Primary1SN );
					c += (char)65;
					strToothNum = c.ToString();
				}
				else if ( eToothNumber >= ERallatoToothNumber.Permanent1 && eToothNumber <= ERallatoToothNumber.Permanent32 )
				{
					short s = (short)( (short)eToothNumber - (short)ERallatoToothNumber.Permanent1 );
					s++;
					strToothNum += s.ToString();
				}
				else if ( eToothNumber >= ERallatoToothNumber.Permanent1SN && eToothNumber <= ERallatoToothNumber.Permanent32SN )
				{
					short s = (short)( (short)eToothNumber - (short)ERallatoToothNumber.Permanent1SN );
					// Permanent supernumerary numbers show as 51 upward plus "S", so Permanent1SN
					// gives "51S".
					s += 51;
					strToothNum += s.ToString();
				}

				// Deciduous1New gets "S" too, whether or not a number was written above.
				if ( eToothNumber == ERallatoToothNumber.Deciduous1New ||
					( eToothNumber >= ERallatoToothNumber.Permanent1SN && eToothNumber <= ERallatoToothNumber.Permanent32SN ) ||
					( eToothNumber >= ERallatoToothNumber.Primary1SN && eToothNumber <= ERallatoToothNumber.Primary20SN )
					)
				{
					strToothNum += "S";
				}
			}
			else
			{
				// Other systems build a two-digit label: dentition offset (0 permanent, 40
				// primary) plus quadrant tens plus the tooth's place counted from the midline.
				short ToothNumber = 99;
				short quadrantVal = 0;
				short dentitionVal = 0;

				short toothPosition = MouthFilter.GetToothPosition(eToothNumber);
				EDentitionState edentitionState = MouthFilter.DentitionStateFromRallatoToothNumber(eToothNumber);

				switch(edentitionState)
				{
					case EDentitionState.Permanent:
						dentitionVal = 0;
						break;
					case EDentitionState.Primary:
						dentitionVal = 40;
						break;
					default:
						// Supernumerary and undefined numbers get a quadrant-only label in the
						// Canada business region; Deciduous1New in Quad1 falls through to "99".
						if ( RallatoSysCache.Practice.BusinessRegion == EBusinessRuleRegion.Canada )
						{
							switch( MouthFilter.Quadrant(toothPosition) )
							{
								case EProcedureQuadrant.Quad1:
									if (eToothNumber != ERallatoToothNumber.Deciduous1New)
										return "19";
									break;
								case EProcedureQuadrant.Quad2:
									return "29";
								case EProcedureQuadrant.Quad3:
									return "39";
								case EProcedureQuadrant.Quad4:
									return "49";
							}
						}
						return "99";
				}

				switch( MouthFilter.Quadrant(toothPosition) )
				{
					case EProcedureQuadrant.Quad1:
						quadrantVal = 10;
						// Quad1 counts down toward the midline: position 3 gives 0 + 10 + 5 + 1 =
						// 16, and a primary at position 4 gives 40 + 10 + 4 + 1 = 55.
						ToothNumber = (short)(dentitionVal + quadrantVal + ( 8 - toothPosition ) + 1 );
						break;
					case EProcedureQuadrant.Quad2:
						quadrantVal = 20;
						// Quad2 counts up from the midline: position 10 gives 20 + 2 = 22.
						ToothNumber = (short)(dentitionVal + quadrantVal + ( toothPosition - 8 ));
						break;
					case EProcedureQuadrant.Quad3:
						quadrantVal = 30;
						// Quad3 counts down like Quad1: position 20 primary gives 40 + 30 + 4 + 1
						// = 75.
						ToothNumber = (short)(dentitionVal + quadrantVal + ( 24 - toothPosition ) + 1 );
						break;
					case EProcedureQuadrant.Quad4:
						quadrantVal = 40;
						ToothNumber = (short)(dentitionVal + quadrantVal + ( toothPosition - 24 ));
						break;
					default:
						return "99";
				}

				strToothNum = ToothNumber.ToString();
			}
			return strToothNum;
		}
		#endregion

		#region IPerioMouthFilter Members

		/// <summary>
		/// Explicit accessors store handlers in m_infoChanged, which OnInfoChanged invokes with
		/// this filter as the sender.
		/// </summary>
		public  event Rallato.POAssist.InfoChanged InfoChangedEvent
		{
			add
			{
				m_infoChanged += value;
			}
			remove
			{
				m_infoChanged -= value;
			}
		}
		public void OnInfoChanged(POAEventArgs e)
		{
			if (m_infoChanged != null)
			{
				m_infoChanged(this, e);
			}
		}
		/// <summary>
		/// Generates a ObjectRefreshed event to subscribers
		/// </summary>
		public void Select()
		{
			// Select raises the same ObjectRefreshed reason as Refresh and does not repaint.
			OnInfoChanged(new POAEventArgs(EInfoChangedReason.ObjectRefreshed));
		}
		/// <summary>
		/// Clears the MouthFilter
		/// Doesn't do anything internally since this is not a persistent object
		/// and the value of a clear event is always fired anyway for the child filters
		/// </summary>
		public void Clear(bool FireClearEvent)
		{
			// Nothing is reset here; the teeth keep their state until the next UpdateTeethInfo.
			if (FireClearEvent)
			{
				OnInfoChanged(new POAEventArgs(EInfoChangedReason.ObjectCleared));
			}
		}
		/// <summary>
		/// Generates a ObjectRefreshed event to subscribers
		/// </summary>
		public void Refresh()
		{
			OnInfoChanged(new POAEventArgs(EInfoChangedReason.ObjectRefreshed));
		}

		/// <summary>
		/// Like DentitionState, the Tooth* queries below take a 1-based position (1-32).
		/// </summary>
		public bool ToothIsExtracted(short toothPosition)
		{
			// Each query indexes m_allTeeth directly, so it reflects the state of the last
			// UpdateTeethInfo.
			return ((DisplayTooth)m_allTeeth[toothPosition-1]).Extracted;
		}
		public bool ToothHasCrown(short toothPosition)
		{
			return ((DisplayTooth)m_allTeeth[toothPosition-1]).Crown;
		}
		public bool ToothIsImplant(short toothPosition)
		{
			return ((DisplayTooth)m_allTeeth[toothPosition-1]).Implant;
		}
		public bool ToothIsImpactedMesial(short toothPosition)
		{
			return ((DisplayTooth)m_allTeeth[toothPosition-1]).ImpactedMesial;
		}
		public bool ToothIsImpactedDistal(short toothPosition)
		{
			return ((DisplayTooth)m_allTeeth[toothPosition-1]).ImpactedDistal;
		}
		public bool ToothIsPontic(short toothPosition)
		{
			return ((DisplayTooth)m_allTeeth[toothPosition-1]).Pontic;
		}
		public bool ToothIsUnerupted(short toothPosition)
		{
			return ((DisplayTooth)m_allTeeth[toothPosition-1]).Unerupted;
		}
		public EDentitionState DentitionState(short toothPosition)
		{
			return ((DisplayTooth)m_allTeeth[toothPosition-1]).DentitionState;
		}
		public ToothCollection AllTeeth
		{
			get { return m_allTeeth; }
		}

		public ToothCollection UpperLeftQuadrant
		{
			get { return m_quadUL; }
		}

		public ToothCollection UpperRightQuadrant
		{
			get { return m_quadUR; }
		}

		public ToothCollection LowerLeftQuadrant
		{
			get { return m_quadLL; }
		}

		public ToothCollection LowerRightQuadrant
		{
			get { return m_quadLR; }
		}

		public ToothCollection UpperArch
		{
			get { return m_archTop; }
		}

		public ToothCollection LowerArch
		{
			get { return m_archBottom; }
		}

		public ToothCollection RightTeeth
		{
			get { return m_rightHalf; }
		}

		public ToothCollection LeftTeeth
		{
			get { return m_leftHalf; }
		}

		public Patient Patient
		{
			get { return m_parentFilter.Patient; }
		}
		public DateTime ToDate
		{
			get { return m_parentFilter.ToDate; }
			// Writes straight to the parent filter; this setter does not repaint by itself.
			set { m_parentFilter.ToDate = value; }
		}

		#endregion
		#region event code
		private void FilterModifiedEvent(ProgressFilter filter, POAEventArgs e)
		{
			// Any reason other than a non-empty SpecificDataModified causes a full repaint and
			// forwards the original arguments.
			bool updateTeethInfo = true;
			bool proceduresUpdated = false;

			if (e.Reason == EInfoChangedReason.SpecificDataModified &&
				e.ModifiedObjects != null && 
				e.ModifiedObjects.Length > 0)
			{
				ArrayList modifiedTeeth = new ArrayList();

				updateTeethInfo = false;
				foreach(object obj in e.ModifiedObjects)
				{
					// Only procedures with a code can mark teeth changed; other modified objects
					// are ignored.
					if (obj is ProcedureContainer && ((ProcedureContainer)obj).ProcedureCode != null)
					{
						ProcedureContainer procedureContainer = (ProcedureContainer)obj;

						// Procedures without a procedure code are skipped, as in
						// UpdateTeethInfo.
						switch (procedureContainer.ProcedureCode.TreatmentArea)
						{
							// Generalized, quadrant and sextant procedures, and tooth procedures
							// flagged for distal or mesial surfaces, cause a repaint; other tooth
							// procedures alone do not.
							case EProcedureTreatmentArea.Generalized:
							case EProcedureTreatmentArea.Quadrant:
							case EProcedureTreatmentArea.Sextant:
								proceduresUpdated = true;
								break;
							case EProcedureTreatmentArea.Tooth:
								if (procedureContainer.ProcedureCode.AdditionalCodesFlag==EAdditionalCodesFlag.DistalSurface || procedureContainer.ProcedureCode.AdditionalCodesFlag==EAdditionalCodesFlag.MesialSurface)
									proceduresUpdated = true;
								break;
						}
						if (proceduresUpdated)
						{
							// Positions are stored as boxed shorts, and Contains compares them by
							// value, so each tooth is listed once.
							short toothPosition = MouthFilter.GetToothPosition(procedureContainer.RangeStart);

							if (!modifiedTeeth.Contains(toothPosition))
								modifiedTeeth.Add(toothPosition);

							updateTeethInfo = true;
						}
					}
				}
				if (proceduresUpdated)
				{
					// Subscribers receive ToothInMouthChanged with the list of affected positions
					// instead of the original procedure objects.
					e = new POAEventArgs(EInfoChangedReason.SpecificDataModified, EPOAEventSpecifics.ToothInMouthChanged);
					e.ModifiedObjects = modifiedTeeth.ToArray();
				}
			}


			// When no modified procedure qualifies, nothing is repainted and no event is raised.
			if (updateTeethInfo)
			{
				UpdateTeethInfo();
				OnInfoChanged(e);
			}
		}
		private void Dentition_InfoChangedEvent(object changedObject, POAEventArgs e)
		{
			// Patient dentition changed, pass it on after recalculating
			// display states
			if (e.Reason != EInfoChangedReason.NewObjectSelected &&
				e.Reason != EInfoChangedReason.ObjectRefreshed)
			{
				if (e.Reason == EInfoChangedReason.SpecificDataModified && 
					e.ModifiedObjects != null)
				{
					// Every modified object here is cast to ToothChangeInfo; its 1-based position
					// picks the tooth to update.
					foreach(ToothChangeInfo tci in e.ModifiedObjects)
					{
						DisplayTooth tooth = m_allTeeth[tci.ToothPosition-1] as DisplayTooth;
						tooth.SetDentitionState(tci.Dentition);
					}
					// UpdateTeethInfo reloads every tooth's dentition from the parent as of
					// ToDate, then repaints.
					UpdateTeethInfo();
				}
				// Other change reasons are forwarded without a repaint.
				OnInfoChanged(e);
			}
		}
		#endregion

        #region SortByDate
        /// <summary>
        /// Orders procedures for the paint pass so that later entries override earlier ones on the
        /// same tooth.
        /// </summary>
        private class SortByDate : IComparer
		{
			#region IComparer Members

			public int Compare(object x, object y)
			{
				ProcedureContainer xPC = (ProcedureContainer)x;
				ProcedureContainer yPC = (ProcedureContainer)y;

				// An Existing procedure sorts before any procedure of another status, whatever the
				// dates.
				if ( xPC.ChartStatus == EChartStatus.Existing || yPC.ChartStatus == EChartStatus.Existing )
				{
					if ( xPC.ChartStatus != yPC.ChartStatus )
					{
						if ( xPC.ChartStatus == EChartStatus.Existing )
							return -1;
						else
							return 1;
					}
				}

				// A TreatmentPlanned procedure sorts after any other status, so planned work is
				// painted last.
				if ( xPC.ChartStatus == EChartStatus.TreatmentPlanned || yPC.ChartStatus == EChartStatus.TreatmentPlanned )
				{
					if ( xPC.ChartStatus != yPC.ChartStatus )
					{
						if ( xPC.ChartStatus == EChartStatus.TreatmentPlanned )
							return 1;
						else
							return -1;
					}
				}

				// Dates are compared by calendar day only, so times within a day do not affect
				// order.
				if (xPC.Date.Date < yPC.Date.Date)
					return -1;

				if (xPC.Date.Date > yPC.Date.Date)
					return 1;

				// On the same day an Extradite procedure sorts first, so its ClearPaintInfo cannot
				// wipe out other paints from that day.
				if ( xPC.ProcedureCode.PaintId == EPaintType.Extradite && xPC.ProcedureCode.PaintId != yPC.ProcedureCode.PaintId )
					return -1;

				if ( yPC.ProcedureCode.PaintId == EPaintType.Extradite && xPC.ProcedureCode.PaintId != yPC.ProcedureCode.PaintId )
					return 1;

				// ProcedureId gives a stable last tie-break; equal ids return 0.
				if (xPC.ProcedureId < yPC.ProcedureId)
					return -1;
				
				if (xPC.ProcedureId > yPC.ProcedureId)
					return 1;
				
				return 0;
			}

			#endregion
		}
		#endregion

		#region IPOAssistInfoChanging Members
		/// <summary>
		/// Handlers for InfoChangingEvent, kept apart from m_infoChanged and raised only through
		/// OnInfoChanging.
		/// </summary>
		private CancelablePOAssistEventHandler m_infoChanging;
		public event CancelablePOAssistEventHandler InfoChangingEvent
		{
			add {  m_infoChanging += value; }
			remove { m_infoChanging -= value; }
		}

		public void OnInfoChanging(POAssistCancelEventArgs e)
		{
			if (m_infoChanging != null)
			{
				m_infoChanging(this, e);
			}
		}
		#endregion
	}
}
