using System;

namespace Rallato.POAssist
{
	/// <summary>
	/// Define a state of an object as given by its prefered region/culture
	/// </summary>
	public enum EBusinessRuleRegion
	{
		/// <summary> This obj is has an undefined region - basically invalid</summary>
		Undefined,
		/// <summary> United States business rules</summary>
		USA,
		/// <summary> Canadian business rules</summary>
		Canada, 
		/// <summary> Australian business rules</summary>
		Australia,
		/// <summary> The planner's name of the US business rules</summary>
		North_America = USA
	}

	/// <summary> serach range criteria for provider search </summary>
	[FlagsAttribute]
	public enum EUserFilter : short
	{
		/// <summary>
		/// Bit flags: PrimaryAndSecondary = 1|2 = 3 and PrimarySecondaryStaff = 1|2|4 = 7.
		/// </summary>
		None = 0,
		/// <summary> All the primary providers </summary>
		Primary = 1 ,
		/// <summary> All the secondary providers </summary>
		Secondary = 2, 
		/// <summary> All the primary and secondary providers </summary>
		PrimaryAndSecondary = 3, 
		/// <summary> The chart's name for all the primary and secondary providers </summary>
		Providers = PrimaryAndSecondary,
		/// <summary> All staff</summary>
		Staff = 4,
		/// <summary> All primary, secondary, and staff</summary>
		PrimarySecondaryStaff = 7,
		/// <summary> Inactive Records </summary>
		Inactive = 8,
		/// <summary> Fake All Guy </summary>
		IncludeFakeAllGuy = 16,
		/// <summary>
		/// 255 sets every defined bit, including Inactive and IncludeFakeAllGuy.
		/// </summary>
		All = 255
	}

	/// <summary>
	/// This enum is used by the ToothBucket class to control the way a tooth or a set of teeth are numbered or represented
	/// </summary>
	public enum EToothNumberingSystem
	{
		/// <summary> The US </summary>
		US,
		/// <summary> International</summary>
		International,
		/// <summary> Numbers 1-32 and letters A-T, as the US system</summary>
		Canada = US,
		/// <summary> The US system</summary>
		Universal = US
	}

	/// <summary>
	/// A copy of <see cref="Rallato.PORep.Misc.Eventric.EPOAEventInfo"/>
	/// </summary>
	/// <remarks>
	/// This is a temporary internal solution just because enumeration
	/// constants have only garbage Equals and == operator implementations
	/// For (infrequently used) boxing cases into a object class var this is
	/// a deceivingly "OK" solution.
	/// </remarks>
	public enum EInfoChangedReason
	{
		/// <summary>
		/// Reserved is 0, the default, and the event suspender treats it as "nothing pending".
		/// </summary>
		Reserved,
		Undefined,
		ObjectRefreshed,
		ObjectCleared,
		NewObjectSelected,
		SpecificDataModified,
		/// <summary> The patient bar let go of the patient </summary>
		UnlockPatient,
		/// <summary> A patient was chosen on the patient bar </summary>
		SelectPatientFromBar,
		/// <summary> The patient bar holds the patient </summary>
		LockPatient,
		/// <summary> The chart's names for NewObjectSelected and ObjectCleared </summary>
		NewObject = NewObjectSelected,
		Discard = ObjectCleared,
		/// <summary>Names the clinical notes controls use for SpecificDataModified</summary>
		record = SpecificDataModified,
		Notification = SpecificDataModified,
		ItemsModified = SpecificDataModified,
		UpdateSingleProgress = SpecificDataModified,
		/// <summary>The clinical notes tree's name for ObjectCleared</summary>
		Cleared = ObjectCleared,
		/// <summary>The clinical notes tree's name for ObjectRefreshed</summary>
		LoadedAllInfo = ObjectRefreshed
	}

	/// <summary>
	/// A copy of <see cref="Rallato.PORep.Misc.Eventric.EPOAEventSpecifics"/>
	/// </summary>
	public enum EPOAEventSpecifics
	{
		/// <summary>
		/// Reserved is 0 and is reset by the suspender after each fired event.
		/// </summary>
		Reserved,
		NoAdditionalInfo,
		PrimPermChange,
		ChangedItemsNotSpeficied,
		NewItemsAdded,
		ExistingItemRemoved,
		ExistingItemModified,
		/// <summary>Related to the referral portion of an IO </summary>
		RelatedReferralChanged,
		/// <summary>A copy of troothInMouthChanged</summary>
		ToothInMouthChanged,
		/// <summary>Names the clinical notes controls use for NewItemsAdded</summary>
		Create = NewItemsAdded,
		RECORDWASSAVED = NewItemsAdded,
		ItemsInserted = NewItemsAdded,
		AddCommand = NewItemsAdded,
		/// <summary>Names the clinical notes controls use for ExistingItemRemoved</summary>
		Removed = ExistingItemRemoved,
		RECORDWASDELETED = ExistingItemRemoved,
		ItemsRemoved = ExistingItemRemoved,
		DeleteCommand = ExistingItemRemoved,
		ItemRemoved = ExistingItemRemoved,
		/// <summary>Names the clinical notes controls use for ExistingItemModified</summary>
		Updated = ExistingItemModified,
		EditCommand = ExistingItemModified,
		ItemUpdated = ExistingItemModified
	}

	#region Interfaces
	/// <summary>
	/// The delegate that is defined for all events related to assistance in modifying POA obj
	/// </summary>
	public delegate void CancelablePOAssistEventHandler(object sender,POAssistCancelEventArgs e);

	/// <summary>
	/// The basic POA object interface - currently is a superset of its CS legacy.
	/// SUPERSEDED BY IPOADataObject
	/// </summary>
    
	public interface IPOAssist : IPOAssistInfoChanged, IPOAssistInfoChanging 
	{ 
		/// <see cref="IPOAssist.Clear"/>
		void Clear(bool FireClearEvent); 
		/// <see cref="IPOAssist.Refresh"/>
		void Refresh();
	}

	/// <summary>
	/// Defines the assistance interface to be implemented for objects that notify about their data changes
	/// </summary>
	public interface IPOAssistInfoChanged
	{
		/// <summary>
		/// Fires after the data associated with this object has been modified.
		/// </summary>
		event InfoChanged InfoChangedEvent;

        /// <summary>
        /// Invoked to fire the event
        /// </summary>
        /// <param name="e"></param>
        void OnInfoChanged(POAEventArgs e);
	}

	/// <summary>
	/// Defines the assistance interface to be implemented for objects that want to allow their date changes as cancelable
	/// </summary>
	public interface IPOAssistInfoChanging 
	{
		/// <summary>
		/// Fires when this object is attempting to update its data elements
		/// </summary>
		event CancelablePOAssistEventHandler InfoChangingEvent;
		/// <summary>
		/// Invoked to fire the event
		/// </summary>
		/// <param name="e"></param>
		void OnInfoChanging( POAssistCancelEventArgs e );
	}

	/// <summary>
	/// basic definition (interface) for suspend enabled POAssist technologies, currently used by patient progress and estimator to suspend object events
	/// </summary>
	internal interface IPOSuspendEnabled : IPOAssistInfoChanged
	{
        /// <summary>
        /// Suspends the firing of events by the current object
        /// </summary>
		void SuspendEvents();
        
        /// <summary>
        /// Used to resume events after the have been suspended
        /// </summary>
		void ResumeEvents();
	}
	#endregion

	#region NEW POA DB interfaces
	/// <summary>
	/// The operations take the owning patient as context. Each reports its outcome through
	/// DBOpResult rather than a bool.
	/// </summary>
	public interface IPatientRelatedDBAware
	{
		DBOpResult DbAdd(Patient patient) ;
		DBOpResult DbUpdate(Patient patient) ;
		DBOpResult DbDelete(Patient patient) ;
		DBOpResult Validate(EValidationOperation eOperation, Patient patient) ;
		DBOpResult Reload(Patient patient) ;
	}
	public interface IDBAware
	{
		DBOpResult DbAdd() ;
		DBOpResult DbUpdate() ;
		DBOpResult DbDelete() ;
		DBOpResult Validate(EValidationOperation eOperation) ;
		DBOpResult Reload() ;
	}

	public enum EValidationOperation 
	{
		Undefined,
		AddRecord,
		UpdateRecord,
		DeleteRecord,
		ReloadRecord
	};

	/// <summary>
	/// Results beyond Success and SuccessWithInfo describe why an add, update or delete was
	/// refused.
	/// </summary>
	public enum EDBResult
	{
		Undefined,
		Success,
		SuccessWithInfo,
		ValidationFailed,
		ValidationFailedWithInfo,
		GenericOperationFailure,
		InvalidPatient,
		OperationNotValidForArchivedRecord,
		NotInValidStateForDeletion,
		NoAdditionalRecordsMayBeAdded,
		NotInValidStateForAddition,
		DataLenghtExceededAllowed,
		UpdateFailedBecauseRecordWasDeleted,
		/// <summary>A note collision merged into the newer copy (clinical notes)</summary>
		CollisionResolved,
		/// <summary>A note collision the user left unsaved (clinical notes)</summary>
		CollisionNotResolved,
		/// <summary>Names the clinical notes controls use for the values above</summary>
		Ok = Success,
		Succeeded = Success,
		NoError = Success,
		ArgumentError = ValidationFailed,
		DataCollision = ValidationFailedWithInfo,
		Failure = GenericOperationFailure,
		MaxTemplatesExceeded = NoAdditionalRecordsMayBeAdded,
		TemplateTooLong = DataLenghtExceededAllowed,
		ItemDeleted = UpdateFailedBecauseRecordWasDeleted
	};

	public enum EDBAdditionalInformation
	{
		Undefined,
		NoAdditionaInfo,
		ShouldQueryReferralRecapReport,
		NotDirty,
		PartialDataUpdate,				// if not all the object's data was successfully stored
		InvalidPatient,					// There was already a patient selected but the ID mismatches the ID in the object	
		RecordModifiedFromEditedCopy,	// The record was updated BUT the ID had changed (new editedID inserted in the new copy, previous version logically deleted
		AutopaymentProviderDiffers,		// The record had been updated, and the patient has autopayment record on file
		/// <summary>The clinical notes' name for RecordModifiedFromEditedCopy</summary>
		NewerVersion = RecordModifiedFromEditedCopy
	};
	#endregion
}
