/*
 * Lists the installable packages. Each member is tagged with an InternalCode string (one member
 * has two) and an EnumDisplayName label. No member has an explicit number, so values come from
 * position: AirConditioning is 0 and Connect, the last, is 47. Inserting or removing an entry
 * anywhere but at the end renumbers every member after it. Because AirConditioning is 0,
 * default(Package), and any Package field that is never assigned, reads as AirConditioning; the
 * enum has no "none" value. Obsolete members stay in place, and this keeps the later numbers
 * fixed.
 */
using System;

namespace Calrevel.Install
{
    /// <summary>
    /// Represents the packages available for installation
    /// </summary>
    public enum Package 
    {
        [InternalCode("AIRCONDITIONING")]
        [EnumDisplayName("Air Conditioning")]
        AirConditioning,
        [InternalCode("APPPORTALCENTRAL")]
        [EnumDisplayName("Application Portal")]
        ApplicationPortal,
        [InternalCode("APPPORTALCINEMA")]
        [EnumDisplayName("Application Portal Cinema addin")]
        ApplicationPortalCinemaAddin,
        [InternalCode("CARDPROMOTIONS")]
        [EnumDisplayName("Card Promotions")]
        CardPromotions,
        [InternalCode("CASHDESK")]
        [EnumDisplayName("Cashdesk")]
        Cashdesk,
        [InternalCode("CALLCENTRE")]
        [EnumDisplayName("Call Centre")]
        CallCentre,
        [InternalCode("CHINACOUNTRYPACK")]
        [EnumDisplayName("China Country Pack addin")]
        ChinaCountryPackCinemaAddin,
        [InternalCode("CHINACOUNTRYPACKHO")]
        [EnumDisplayName("China Country Pack Head Office addin")]
        ChinaCountryPackHoAddin,
        [InternalCode("CINEMA")]
        [EnumDisplayName("Calrevel Cinema")]
        Cinema,
        [InternalCode("CIRCUITMANAGER")]
        [EnumDisplayName("Circuit Manager")]
        CircuitManager,
        [InternalCode("FACEBOOK")]
        [EnumDisplayName("Facebook Ticketing")]
        Facebook,
        [InternalCode("FILMPROGCINEMA")]
        [EnumDisplayName("Film Programming Cinema addin")]
        FilmProgrammingCinemaAddin,
        [InternalCode("FILMPROGRAMMING")]
        [EnumDisplayName("Film Programming")]
        FilmProgramming,
        [InternalCode("FRANCECOUNTRYPACK")]
        [EnumDisplayName("France Country Pack addin")]
        FranceCountryPackCinemaAddin,
        [InternalCode("FRANCECOUNTRYPACKHO")]
        [EnumDisplayName("France Country Pack Head Office addin")]
        FranceCoutnryPackHoAddin,
        [InternalCode("GATEKEEPER")]
        [EnumDisplayName("Gatekeeper")]
        Gatekeeper,
        [InternalCode("GROUPSALES")]
        [EnumDisplayName("Group Sales")]
        GroupSales,
        [InternalCode("HEADOFFICE")]
        [EnumDisplayName("Head Office")]
        HeadOffice,
        [InternalCode("HOCINEMA")]
        [EnumDisplayName("Head Office Cinema addin")]
        HeadOfficeCinemaAddin,
        /// <summary>
        /// Its code INTERNETTICKETING is the same as the code of the obsolete
        /// ApplicationType.InternetTicketing, but this package member is not marked obsolete.
        /// </summary>
        [InternalCode("INTERNETTICKETING")]
        [EnumDisplayName("Calrevel Web")]
        Web,
        [InternalCode("INTOUCH")]
        [EnumDisplayName("Intouch (Smartphone)")]
        InTouch,
        [InternalCode("IVRCONNECT")]
        [EnumDisplayName("Telephone Ticketing Connect addin")]
        IvrConnectAddin,
        [InternalCode("IVRTICKETING")]
        [EnumDisplayName("Telephone Ticketing")]
        Ivr,
        [InternalCode("MESSAGING")]
        [EnumDisplayName("Calrevel Messaging")]
        Messaging,
        [InternalCode("MOBILEPOS")]
        [EnumDisplayName("Mobile POS")]
        MobilePos,
        [InternalCode("MOBILESTOCKCOUNT")]
        [EnumDisplayName("Mobile Stockcount")]
        MobileStockcount,
        [InternalCode("OVVCINEMA")]
        [EnumDisplayName("Vouchers & Gift Cards Cinema addin")]
        VouchersAndGiftCardsCinemaAddin,
        [InternalCode("PAYMENTSERVER")]
        [EnumDisplayName("Store and Forward")]
        StoreAndForward,
        [InternalCode("PREREQUISITES")]
        [EnumDisplayName("Prerequisites")]
        Prerequisites,
        [InternalCode("SALESSERVER")]
        [EnumDisplayName("Sales Server")]
        SalesServer,
        [InternalCode("SIGNS-LED")]
        [EnumDisplayName("Digital Signage - LED")]
        DigitalSignageLed,
        [InternalCode("SIGNS-PLASMA")]
        [EnumDisplayName("Digital Signage")]
        DigitalSignage,
        /// <summary>
        /// The Obsolete message makes every reference compile with a warning that shows this text.
        /// The member keeps its position, so its value stays 32.
        /// </summary>
        [InternalCode("SIGNS-PLASMATEMPLATE")]
        [EnumDisplayName("Digital Signage Templates")]
        [Obsolete("Merged into DigitalSignage (SIGNS-PLASMA)")]
        DigitalSignageTemplates,
        [InternalCode("STAFFSCHEDULINGHOCINEMA")]
        [EnumDisplayName("Staff Scheduling Head Office Cinema addin")]
        StaffSchedulingHeadOfficeCinemaAddin,
        [InternalCode("STAFFSCHEDULINGWEB")]
        [EnumDisplayName("Staff Scheduling Web")]
        StaffSchedulingWeb,
        [InternalCode("TASKSERVICE")]
        [EnumDisplayName("Task Scheduler")]
        TaskScheduler,
        [InternalCode("USHERPOINT")]
        [EnumDisplayName("Usherpoint")]
        Usherpoint,
        /// <summary>
        /// The code USHERPOINTPDA is also the code of ApplicationType.UsherPointPda, which is not
        /// obsolete. Only this package member carries the warning. Its positional value is 37.
        /// </summary>
        [InternalCode("USHERPOINTPDA")]
        [EnumDisplayName("Usherpoint PDA")]
        [Obsolete("Merged into Usherpoint (USHERPOINT)")]
        UsherpointPda,
        [InternalCode("VERACINEMA")]
        [Obsolete("Replaced by StaffScheduling (VERASITE)")]
        [EnumDisplayName("Calrevel Employee Rostering - Cinema")]
        EmployeeRosteringCinemaAddin,
        /// <summary>
        /// Two InternalCode attributes on one member compile only if that attribute class allows
        /// multiple uses, so this member has two codes. Code that expects exactly one InternalCode
        /// per member finds two here.
        /// </summary>
        [InternalCode("VERAHEADOFFICE")]
        [InternalCode("HEADOFFICEVERA")]
        [Obsolete("Replaced by StaffSchedulingHeadOffice (VERAHO)")]
        [EnumDisplayName("Calrevel Employee Rostering - HeadOffice")]
        EmployeeRosteringHeadOffice,
        /// <summary>
        /// VERAHO and VERASITE, on this member and the next, are the codes named in the obsolete
        /// messages above. They are also the codes of the matching ApplicationType members.
        /// </summary>
        [InternalCode("VERAHO")]
        [EnumDisplayName("Staff Scheduling Head Office")]
        StaffSchedulingHeadOffice,
        [InternalCode("VERASITE")]
        [EnumDisplayName("Staff Scheduling")]
        StaffScheduling,
        [InternalCode("VGCHO")]
        [EnumDisplayName("Vouchers & Gift Cards Head Office addin")]
        VouchersAndGiftCardsHoAddin,
        [InternalCode("VISTAKIOSK")]
        [EnumDisplayName("Kiosk")]
        Kiosk,
        [InternalCode("VISTALOYALTYCENTRAL")]
        [EnumDisplayName("Loyalty")]
        Loyalty,
        [InternalCode("VISTALOYALTYCINEMA")]
        [EnumDisplayName("Loyalty Cinema addin")]
        LoyaltyCinemaAddin,
        [InternalCode("VOUCHERMANAGEMENT")]
        [EnumDisplayName("Vouchers & Gift Cards")]
        VouchersAndGiftCards,
        [InternalCode("WEBFRAMEWORK")]
        [EnumDisplayName("Calrevel Connect")]
        Connect
    }
}
