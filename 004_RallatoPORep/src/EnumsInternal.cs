/*
 * Shared enumerations for patients, providers, procedures, teeth and chart painting, plus one
 * interface that returns metadata by a type key. Many enums give a member a second name by
 * assigning it an earlier member; such aliases share the value, so a stored number cannot tell
 * which name was meant. Members without explicit values count on by one from the one before, so
 * inserting a member shifts every later unpinned value.
 */
using System;


namespace Rallato.PORep
{
    public interface IMetaDataCollection
    {
        /// <summary>
        /// Returns the metadata of the given kind as an untyped object.
        /// </summary>
        object QueryMetaData(EMetaDataType type);
    }

    /// <summary>
    /// Declared without an access modifier, so it is internal to this assembly; values run 0 to 4.
    /// </summary>
    enum EFamilyPosition : short
    {
        NotSet = 0,
        Single,
        Married,
        Child,
        Other
    };

    #region enums needed for display. These enums are not defined in V8 server code
    public enum ERallatoToothNumber : short
    {
        /// <summary>
        /// Mouth is 0, Permanent1–32 take 1–32 and PrimaryA–T continue at 33–52; 53–60 are unused.
        /// </summary>
        Mouth = 0,
        Permanent1, Permanent2, Permanent3, Permanent4, Permanent5, Permanent6, Permanent7, Permanent8, Permanent9,
        Permanent10, Permanent11, Permanent12, Permanent13, Permanent14, Permanent15, Permanent16, Permanent17, Permanent18,
        Permanent19, Permanent20, Permanent21, Permanent22, Permanent23, Permanent24, Permanent25, Permanent26, Permanent27,
        Permanent28, Permanent29, Permanent30, Permanent31, Permanent32,
        PrimaryA, PrimaryB, PrimaryC, PrimaryD, PrimaryE, PrimaryF, PrimaryG, PrimaryH, PrimaryI,
        PrimaryJ, PrimaryK, PrimaryL, PrimaryM, PrimaryN, PrimaryO, PrimaryP, PrimaryQ, PrimaryR, PrimaryS, PrimaryT,

        /// <summary>
        /// These values, 67 and 61, 71, 81, 91, fall inside the SuperNumerary range below and equal
        /// SuperNumerary7, 1, 11, 21 and 31.
        /// </summary>
        SuperNumeraryInternational = 67,
        SuperNumeraryInternationalQ1 = 61,
        SuperNumeraryInternationalQ2 = 71,
        SuperNumeraryInternationalQ3 = 81,
        SuperNumeraryInternationalQ4 = 91,

        /// <summary>
        /// Counting from 61, SuperNumerary1–32 take 61–92 and SuperNumeraryA–T take 93–112, so
        /// Deciduous1New at 113 is the next free value.
        /// </summary>
        SuperNumerary1 = 61, SuperNumerary2, SuperNumerary3, SuperNumerary4, SuperNumerary5, SuperNumerary6, SuperNumerary7,
        SuperNumerary8, SuperNumerary9, SuperNumerary10, SuperNumerary11, SuperNumerary12, SuperNumerary13, SuperNumerary14,
        SuperNumerary15, SuperNumerary16, SuperNumerary17, SuperNumerary18, SuperNumerary19, SuperNumerary20, SuperNumerary21,
        SuperNumerary22, SuperNumerary23, SuperNumerary24, SuperNumerary25, SuperNumerary26, SuperNumerary27, SuperNumerary28,
        SuperNumerary29, SuperNumerary30, SuperNumerary31, SuperNumerary32,
        SuperNumeraryA, SuperNumeraryB, SuperNumeraryC, SuperNumeraryD, SuperNumeraryE, SuperNumeraryF, SuperNumeraryG,
        SuperNumeraryH, SuperNumeraryI, SuperNumeraryJ, SuperNumeraryK, SuperNumeraryL, SuperNumeraryM, SuperNumeraryN,
        SuperNumeraryO, SuperNumeraryP, SuperNumeraryQ, SuperNumeraryR, SuperNumeraryS, SuperNumeraryT,

        /// <summary>
        /// The names POAssist uses for the same values; Deciduous1New is a supernumerary number of
        /// its own.
        /// </summary>
        NotSet = Mouth, Primary1 = PrimaryA, Primary10 = PrimaryJ, Primary20 = PrimaryT,
        Permanent1SN = SuperNumerary1, Permanent32SN = SuperNumerary32,
        Primary1SN = SuperNumeraryA, Primary10SN = SuperNumeraryJ, Primary20SN = SuperNumeraryT,
        Deciduous1New = 113
    };
    #endregion

    public enum EMetaDataType : byte
    {
        Undefined,
        RallatoUtlraGrid
    }
    #region DatabaseTableEnumerations

    public enum ENodeTypes : short
    {
        /// <summary>
        /// Case, Procedure and Visit are 1, 2 and 3; 0 marks no node.
        /// </summary>
        None = 0,
        Case, Procedure, Visit
    };
    public enum EPaintType : int
    {
        /// <summary>
        /// Members count from 0, so Inlay_Solid ends this list at 46.
        /// </summary>
        Undefined = 0,
        SurfaceRestoration,
        Pin,
        Post,
        Apicoectomy,
        Abscess,
        Sealant,
        Crown_Solid,
        Crown_Hatched,
        Crown_Outline,
        RootCanal,
        Crown_34_Solid,
        Crown_34_Hatched,
        Crown_34_Outlined,
        Bridge_Solid,
        Bridge_Hatched,
        Bridge_Outline,
        BridgeRetainer_Solid,
        BridgeRetainer_Hatched,
        BridgeRetainer_Outline,
        Denture_Solid,
        Denture_Hatched,
        Denture_Outline,
        Impacted_Distal,
        Impacted_Mesial,
        Drifting_Distal,
        Drifting_Mesial,
        Extraction,
        Implant,
        Implant_Blade,
        Unerupted,
        OpenContact_Mesial,
        OpenContact_Distal,
        NonFunctionalTooth,
        Hypersensitivity,
        Recession,
        Fractured,
        WatchTooth,
        BoxedTooth,
        CircledTooth,
        SurfaceRest_Solid,
        SurfaceRest_Hatched,
        SurfaceRest_Dotted,
        Abrasion,
        Inlay_Dotted,
        Inlay_Hatched,
        Inlay_Solid,

        /// <summary>
        /// The names POAssist paints by: aliases where the meaning is the same, new values after
        /// the ones above where none fits.
        /// </summary>
        NoPaint = Undefined, ByText = SurfaceRestoration, Extradite = Extraction,
        ImpactedMesial = Impacted_Mesial, ImpactedDistal = Impacted_Distal,
        /// <summary>
        /// 47 is one past Inlay_Solid, and the names after it count on to Space at 67; adding a
        /// member above Inlay_Solid would move it onto 47.
        /// </summary>
        ByTextAmalgam = 47, ByTextComposite, ByTextMAverage,
        ImpCon, ImpColor, ImpPorc, DeCon, DeColor, DePorc, RootCanCon, RootCanColor, RootCanPorc,
        BridgeCon, BridgeColor, BridgePorc, AbutCon, AbutColor, AbutPorc, ImplantCon, ImplantPorc, Space
    };

    /// <summary>
    /// Quadrants 1–4 run UpperRight, UpperLeft, LowerLeft, LowerRight, so Quad2 is UpperLeft;
    /// Invalid is 5.
    /// </summary>
    public enum EProcedureQuadrant : byte
    {
        NoQuadrant = 0,
        UpperRight,
        UpperLeft,
        LowerLeft,
        LowerRight,
        Invalid,
        NotSet = NoQuadrant, Quad1 = UpperRight, Quad2 = UpperLeft, Quad3 = LowerLeft, Quad4 = LowerRight
    };

    public enum EProcedureSextant : byte
    {
        /// <summary>
        /// One to Six are 1–6 and Invalid is 7.
        /// </summary>
        NoSextant = 0,
        One,
        Two,
        Three,
        Four,
        Five,
        Six,
        Invalid,
        NotSet = NoSextant, Sextant1 = One, Sextant2 = Two, Sextant3 = Three, Sextant4 = Four, Sextant5 = Five, Sextant6 = Six
    };

    public enum EProcedureTreatmentArea : short
    {
        Surface = 0,
        Tooth,
        Mouth,
        RootFlag,
        Quadrant,
        Sextant,
        Other,
        /// <summary>
        /// Generalized is an alias of Mouth (2), not an area of its own.
        /// </summary>
        Generalized = Mouth
    };

    [Flags]
    public enum EPreAuthStatus : short //PreAuthStatus
    {
        Unset = 0x0000,
        Sent = 0x00001,
        Accepted = 0x0002,
        Rejected = 0x0003,
        /// <summary>
        /// Needed (4) and Required (8) are single bits that can be set alongside the lower values.
        /// </summary>
        Needed = 0x0004,
        Required = 0x0008,
        None = Unset
    };

    public enum EReferralType : short
    {
        ByPatient = 0x0000,
        ByOther = 0x0001,
        To = 0x0002
    };

    public enum EProviderReferralType : short
    {
        /// <summary>
        /// To is 1 and By is 0; the values, not the declared order, decide what is stored.
        /// </summary>
        To = 0x0001,
        By = 0x0000,
        /// <summary>The patient was referred by someone.</summary>
        Referred = By
    };

    public enum EPrintStatus : short
    {
        Undefined = 0,
        UnPrinted = 1,
        Displayed = 2,
        Printed = 3
    };

    [Flags]
    public enum EPrivacyFlag : short
    {
        /// <summary>
        /// Restrictions combine as bits, e.g. NoPhoneCalls | NoCorrespondence is 3; 0 means none
        /// requested.
        /// </summary>
        NoPrivacyRequest = 0x0000,
        NoPhoneCalls = 0x0001,
        NoCorrespondence = 0x0002,
        DisclosureRestrictions = 0x0004,
        None = NoPrivacyRequest
    };

    public enum EProviderType : byte
    {
        Undefined = 0,
        PrimaryProvider = 1,
        SecondaryProvider = 2,
        Staff = 3,
    };

    public enum EToothPosition : byte
    {
        /// <summary>
        /// Center (3) is declared after Undefined (2), so a value above Posterior is not
        /// necessarily undefined.
        /// </summary>
        Anterior = 0, Posterior, Undefined,
        /// <summary>Neither front nor back: a position outside the sextants.</summary>
        Center
    }


	#region Specification enumerations

    public enum MultiCodeType
    {
        Standard, Bridge
    };
	#endregion

    public enum EPatientStatus : short
    {
        Undefined = 0,
        Patient ,
        NonPatient,
        Inactive,
        Archived
    }

    public enum EFutureDateRange : short
    {
        /// <summary>
        /// The explicit numbers keep 1–7 fixed whatever the declared order; 0 is undefined.
        /// </summary>
        Undefined = 0,
        OneYearFromCurrentDate = 1,
        ThreeMonthsFromCurrentDate = 2,
        OneMonthFromCurrentDate = 3,
        BeginningOfNextCalenderYear = 4,
        BeginningOfNextFiscalYear = 5,
        BeginningOfNextMonth = 6,
        PrimInsBenRenewalMonth = 7
    }

    #endregion
}
