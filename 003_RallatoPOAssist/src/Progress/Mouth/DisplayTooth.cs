/*
 * Holds the display state of one tooth in a mouth view: a fixed position, a dentition state, a
 * list of paint information items and a set of boolean flags. Code in the same assembly fills it
 * through the internal setters and ClearPaintInfo, while other code reads it only through the
 * public read-only properties. The tooth number is not stored but worked out on each read from the
 * position and the current dentition state.
 */
using System;
using System.Collections;
using Rallato.PORep;

namespace Rallato.POAssist.Progress.Mouth
{
	/// <summary>
	/// Augments the toothState class with the paintTypes to 
	/// display with the tooth. Each tooth can have multiple paintTypes.
	/// </summary>
	public class DisplayTooth : IToothState
	{
		/// <summary>
		/// Set once by the constructor; nothing in this class changes it afterwards.
		/// </summary>
		private short m_toothPostion;
		/// <summary>
		/// Stays Undefined until SetDentitionState is called, and that value is what the tooth
		/// number lookup receives.
		/// </summary>
		private EDentitionState m_eDentitionState = EDentitionState.Undefined;
		/// <summary>
		/// Keeps items in the order they were added; duplicates are not filtered out.
		/// </summary>
		private ArrayList m_paintTypes = new ArrayList();

		// these booleans hold the display state of the tooth
		private bool m_extracted = false;
		private bool m_crown = false;
		private bool m_unerupted = false;
		private bool m_implant = false;
		private bool m_impactedMesial = false;
		private bool m_impactedDistal = false;
		private bool m_pontic = false;
		private bool m_retainerCrown = false;
		private bool m_hidden = false;

		internal DisplayTooth( short toothPosition )
		{
			m_toothPostion = toothPosition;
		}

		#region Internal Members
		/// <summary>
		/// Resets the paint list and every flag, but leaves the position and dentition state as
		/// they were.
		/// </summary>
		internal void ClearPaintInfo()
		{
			m_paintTypes.Clear();

			// clear the boolean vars
			m_extracted = false;
			m_crown = false;
			m_unerupted = false;
			m_implant = false;
			m_impactedMesial = false;
			m_impactedDistal = false;
			m_pontic = false;
			m_retainerCrown = false;
			m_hidden = false;

		}
		internal void AddPaintInfo( PaintInformation item )
		{
			m_paintTypes.Add( item );
		}
		internal void SetDentitionState( EDentitionState edentitionState )
		{
			m_eDentitionState = edentitionState;
		}

		internal void SetCrown( bool value )
		{
			m_crown = value;
		}
		
		internal void SetExtacted( bool value )
		{
			m_extracted = value;
		}
		internal void SetUnerupted( bool value )
		{
			m_unerupted = value;
		}
		
		internal void SetImplant( bool value )
		{
			m_implant = value;
		}
		internal void SetImpactedMesial( bool value ) 
		{
			m_impactedMesial = value;
		}
		internal void SetImpactedDistal( bool value )
		{
			m_impactedDistal = value;
		}
		internal void SetPontic( bool value )
		{
			m_pontic = value;
		}
		internal void SetRetainerCrown( bool value )
		{
			m_retainerCrown = value;
		}
		internal void SetHidden( bool value )
		{
			m_hidden = value;
		}
		#endregion

		#region Public Interface
		public short ToothPosition
		{
			get
			{
				return m_toothPostion;
			}
		}
		public PaintInformation[] PaintCodes
		{
			get
			{
				// Copies the list into a new array on each read, so changes a caller makes to the
				// returned array do not reach the stored list.
				return (PaintInformation[])m_paintTypes.ToArray( typeof(PaintInformation) );
			}
		}
		public ERallatoToothNumber PelneroToothNumber
		{
			get
			{
				// Computed on every read, so it follows any later SetDentitionState call.
				return MouthFilter.RallatoToothNumber( m_toothPostion, m_eDentitionState );
			}
		}

		public bool Extracted
		{
			get
			{
				return m_extracted;
			}
		}
		public bool Crown
		{
			get
			{
				return m_crown;
			}
		}
		public bool Implant
		{
			get
			{
				return m_implant;
			}
		}
		public bool ImpactedMesial
		{
			get
			{
				return m_impactedMesial;
			}
		}
        public bool ImpactedDistal
        {
			get
			{
				return m_impactedDistal;
			}
		}
		public bool Pontic
		{
			get
			{
				return m_pontic;
			}
		}
		public bool RetainerCrown
		{
			get
			{
				return m_retainerCrown;
			}
		}
		public bool Unerupted
		{
			get
			{
				return m_unerupted;
			}
		}
		public EDentitionState DentitionState
		{
			get
			{
				return m_eDentitionState;
			}
		}
		public bool Hidden
		{
			get
			{
				return m_hidden;
			}
		}
		#endregion
	}
}
