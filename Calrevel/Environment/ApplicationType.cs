/*
 * Lists the application types the environment can tell apart. Each value carries an install code
 * through InternalCode and a label through EnumDisplayName. Every member has an explicit number,
 * so an entry's integer value does not change when entries are reordered, and a new entry must
 * take an unused number; the highest in use is 80. Neither attribute is read in this file. The
 * strings only take effect where other code reads them from the enum members.
 */
using System;

namespace Calrevel.Environment
{
	/// <summary>
	/// Unknown is 0, so default(ApplicationType), and any field of this type that is never
	/// assigned, reads as Unknown. It has neither attribute, so it has no install code and no
	/// label.
	/// </summary>
	public enum ApplicationType
	{
		// ReSharper disable once InconsistentNaming
		Unknown = 0,
		[Calrevel.Install.InternalCode("CALREVEL")]
		[EnumDisplayName("Back Office")]
		BackOffice = 1,
		[Calrevel.Install.InternalCode("VISTAHO")]
		[EnumDisplayName("Head Office")]
		HeadOffice = 2,
		[Calrevel.Install.InternalCode("VISTAFS")]
		[EnumDisplayName("Film Programming")]
		FilmProgramming = 3,
		[Calrevel.Install.InternalCode("VISTAVM")]
        [EnumDisplayName("Vouchers and Gift Cards")]
		VouchersAndGiftCards = 4,
		/// <summary>
		/// The VERASITE and VERAHO codes here, on StaffScheduling and on StaffSchedulingHeadOffice
		/// below, are also the codes of Package.StaffScheduling and
		/// Package.StaffSchedulingHeadOffice. The obsolete messages on the employee-rostering
		/// packages point to those two.
		/// </summary>
		[Calrevel.Install.InternalCode("VERASITE")]
		[EnumDisplayName("Staff Scheduling")]
		StaffScheduling = 5,
		[Calrevel.Install.InternalCode("VERAHO")]
		[EnumDisplayName("Staff Scheduling Head Office")]
		StaffSchedulingHeadOffice = 6,
		/// <summary>
		/// This entry is marked Obsolete without a message, so any reference to it compiles with a
		/// plain obsolete warning. WebBrowsing, WebCdn and WebTicketing further down use codes
		/// built from this entry's code plus a suffix, and they are not obsolete.
		/// </summary>
		[Calrevel.Install.InternalCode("INTERNETTICKETING")]
		[Obsolete]
        [EnumDisplayName("Calrevel Internet Ticketing")]
		InternetTicketing = 7,
		/// <summary>
		/// Codes such as CALLCENTRE, IVRTICKETING, MOBILEPOS, MOBILESTOCKCOUNT, PAYMENTSERVER and
		/// WEBFRAMEWORK also appear on members of the Package enum. The same string can therefore
		/// name both an application and a package.
		/// </summary>
		[Calrevel.Install.InternalCode("CALLCENTRE")]
		[EnumDisplayName("Calrevel Call Centre")]
		CallCentre = 8,
		[Calrevel.Install.InternalCode("IVRTICKETING")]
		[EnumDisplayName("Calrevel IVR")]
		Ivr = 9,
		[Calrevel.Install.InternalCode("VISTALOYALTY")]
		[EnumDisplayName("Calrevel Loyalty Website")]
		Loyalty = 10,
		/// <summary>
		/// Both attributes receive null, so Creche has no install code and no label. Any code that
		/// reads these attributes gets a null string for this value, not text.
		/// </summary>
		[Calrevel.Install.InternalCode(null)]
		[EnumDisplayName(null)]
		Creche = 11,
		[Calrevel.Install.InternalCode("STAFFTIMECLOCK")]
		[EnumDisplayName("Staff Clock")]
		StaffClock = 12,
		[Calrevel.Install.InternalCode("VISTACASHDESK")]
		[EnumDisplayName("Cash Desk")]
		Cashdesk = 13,
		[Calrevel.Install.InternalCode("WEBFRAMEWORK")]
        [EnumDisplayName("Calrevel Connect")]
		Connect = 14,
		[Calrevel.Install.InternalCode("VISTAGSWEB")]
        [EnumDisplayName("Calrevel Group Sales Website")]
		GroupSales = 15,
		[Calrevel.Install.InternalCode("VISTACARDPROMO")]
        [EnumDisplayName("Calrevel Card Promotions Web Service")]
		CardPromotionsService = 16,
		[Calrevel.Install.InternalCode("ALERTMONITORCIN")]
        [EnumDisplayName("Alert Monitor (Cinema)")]
		AlertMonitorCinema = 17,
		/// <summary>
		/// The Startup entries at 18 and 20 are separate values from the monitors at 17 and 19.
		/// Each one's code is the matching monitor's code with _STARTUP appended.
		/// </summary>
		[Calrevel.Install.InternalCode("ALERTMONITORCIN_STARTUP")]
        [EnumDisplayName("Alert Monitor system tray (Cinema)")]
		AlertMonitorCinemaStartup = 18,
		/// <summary>
		/// The label here is an empty string rather than text, as it is for SampleDataCinema and
		/// SampleDataHeadOffice at 46 and 47.
		/// </summary>
		[Calrevel.Install.InternalCode("ALERTMONITORHO")]
        [EnumDisplayName("")]
		AlertMonitorHeadOffice = 19,
		[Calrevel.Install.InternalCode("ALERTMONITORHO_STARTUP")]
        [EnumDisplayName("Alert Monitor system tray (Head Office)")]
		AlertMonitorHeadOfficeStartup = 20,
		[Calrevel.Install.InternalCode("CINEMASTATSSERVICE")]
        [EnumDisplayName("Calrevel CinemaStats Service (Publically Accessible)")]
		CinemaStatsService = 21,
		[Calrevel.Install.InternalCode("CINEMASTATSWEB")]
        [EnumDisplayName("Calrevel Circuit Stats Website (Publically Accessible)")]
		CircuitStatsWebsite = 22,
		[Calrevel.Install.InternalCode("COMMONWEBSERVICES")]
        [EnumDisplayName("Application Web Services")]
		CommonWebServices = 23,
		[Calrevel.Install.InternalCode("CORPORATEVOUCHERS")]
        [EnumDisplayName("Calrevel Corporate Vouchers Website (Publically Accessible)")]
		CorporateVouchers = 24,
		/// <summary>
		/// This code string is mixed case, unlike most codes in the list, while Package.Facebook
		/// uses an upper-case code. The two strings differ, so they do not match under a
		/// case-sensitive comparison.
		/// </summary>
		[Calrevel.Install.InternalCode("Facebook")]
        [EnumDisplayName("Calrevel Facebook Application")]
		Facebook = 25,
		[Calrevel.Install.InternalCode("FILMPROGSERVICE")]
        [EnumDisplayName("Calrevel Film Programming Service")]
		FilmProgrammingService = 26,
		[Calrevel.Install.InternalCode("GATEKEEPERUPDATER")]
        [EnumDisplayName("Calrevel Gatekeeper Service")]
		GatekeeperService = 27,
		[Calrevel.Install.InternalCode("HOAUDITVIEW")]
        [EnumDisplayName("Calrevel HO Audit View Website")]
		HoAuditView = 28,
		[Calrevel.Install.InternalCode("HOLDOVERVIEWER")]
        [EnumDisplayName("HoldoverSheet Viewer")]
		HoldoverSheetViewer = 29,
		[Calrevel.Install.InternalCode("INFOWORKS")]
        [EnumDisplayName("Calrevel Infoworks")]
		Infoworks = 30,
		[Calrevel.Install.InternalCode("INTERNETTICKETING_BROWSING")]
        [EnumDisplayName("Calrevel Internet Ticketing, Browsing component")]
		WebBrowsing = 31,
		[Calrevel.Install.InternalCode("INTERNETTICKETING_CDN")]
        [EnumDisplayName("Calrevel Internet Ticketing, CDN component")]
		WebCdn = 32,
		[Calrevel.Install.InternalCode("INTERNETTICKETING_TICKETING")]
        [EnumDisplayName("Calrevel Internet Ticketing, Ticketing component")]
		WebTicketing = 33,
		[Calrevel.Install.InternalCode("IVRSERVICE")]
        [EnumDisplayName("Calrevel IVR Service")]
		IvrService = 34,
		[Calrevel.Install.InternalCode("KITCHENSERVICEUPDATER")]
        [EnumDisplayName("Calrevel Kitchen Service")]
		KitchenService = 35,
		[Calrevel.Install.InternalCode("KITCHENSIGNS")]
        [EnumDisplayName("Kitchen Signs")]
		KitchenSigns = 36,
		/// <summary>
		/// Attribute order has no effect in C#, so the Obsolete here placed after EnumDisplayName
		/// behaves as it does on InternetTicketing: any reference compiles with a warning.
		/// </summary>
		[Calrevel.Install.InternalCode("LOYALTYCOMMON")]
        [EnumDisplayName("Loyalty Server Update")]
		[Obsolete]
        LoyaltyServerUpdater = 37,
		[Calrevel.Install.InternalCode("MOBILEPOS")]
        [EnumDisplayName("Mobile POS")]
		MobilePos = 38,
		[Calrevel.Install.InternalCode("MOBILESTOCKCOUNT")]
        [EnumDisplayName("Mobile Stockcount")]
		MobileStockcount = 39,
		[Calrevel.Install.InternalCode("PAYMENTSERVER")]
        [EnumDisplayName("Calrevel Store and Forward Payment Service")]
		StoreAndForward = 40,
		[Calrevel.Install.InternalCode("PROGRAMSCHEDULER")]
        [EnumDisplayName("Calrevel Program Scheduler Service")]
		ProgramSchedulerService = 41,
		[Calrevel.Install.InternalCode("PROJECTION")]
        [EnumDisplayName("Calrevel Projection Service")]
		ProjectionService = 42,
		[Calrevel.Install.InternalCode("PROTECTCREDITCARD")]
        [EnumDisplayName("Protect Credit Card Data")]
		ProtectCreditCard = 43,
		[Calrevel.Install.InternalCode("REMOVESTOCKSTATUS")]
        [EnumDisplayName("Stock Status Removal Wizard")]
		StockStatusRemovalWizard = 44,
		[Calrevel.Install.InternalCode("SALESSERVERUPDATER")]
        [EnumDisplayName("Calrevel Sales Server")]
		SalesServer = 45,
		[Calrevel.Install.InternalCode("SAMPLEDATACIN")]
        [EnumDisplayName("")]
		SampleDataCinema = 46,
		[Calrevel.Install.InternalCode("SAMPLEDATAHO")]
        [EnumDisplayName("")]
		SampleDataHeadOffice = 47,
		[Calrevel.Install.InternalCode("SCRNSCHEDULE")]
        [EnumDisplayName("Screening Schedule")]
		ScreeningSchedule = 48,
		[Calrevel.Install.InternalCode("SETLICENCE")]
        [EnumDisplayName("Set Licence")]
		SetLicense = 49,
		[Calrevel.Install.InternalCode("SETTLETRANSACTIONS")]
        [EnumDisplayName("Settle Transactions")]
		SettleTransactions = 50,
		[Calrevel.Install.InternalCode("SHOWTIMEBUILDER")]
        [EnumDisplayName("ShowtimeBuilder")]
		ShowtimeBuilder = 51,
		[Calrevel.Install.InternalCode("STAFFHOSERVICE")]
        [EnumDisplayName("Calrevel Staff Scheduling HO Service")]
		StaffSchedulingHoService = 52,
		[Calrevel.Install.InternalCode("STAFFSERVICE")]
        [EnumDisplayName("Calrevel Staff Scheduling Service")]
		StaffSchedulingService = 53,
		/// <summary>
		/// StaffClockTouch has the same label, Staff Clock, as StaffClock at 12. The label
		/// therefore does not identify a single value, and mapping back from a label finds two
		/// members.
		/// </summary>
		[Calrevel.Install.InternalCode("STAFFTIMECLOCKTOUCHSCREEN")]
        [EnumDisplayName("Staff Clock")]
		StaffClockTouch = 54,
		[Calrevel.Install.InternalCode("STAFFWEB")]
        [EnumDisplayName("Calrevel Staff Scheduling Website")]
		StaffSchedulingWebsite = 55,
		[Calrevel.Install.InternalCode("TASKSERVICEUPDATER")]
        [EnumDisplayName("Task Scheduler Service")]
		TaskService = 56,
		[Calrevel.Install.InternalCode("TRANSSUMMARISER")]
        [EnumDisplayName("Transaction Summariser")]
		TransactionSummariser = 57,
		[Calrevel.Install.InternalCode("USHERPOINTPDA")]
        [EnumDisplayName("UsherPoint - PDA")]
		UsherPointPda = 58,
		[Calrevel.Install.InternalCode("UTILSSERVER")]
        [EnumDisplayName("Calrevel Utils Server Service")]
		UtilsServer = 59,
		[Calrevel.Install.InternalCode("VISTAAPPPORTAL")]
        [EnumDisplayName("Calrevel Application Portal Website")]
		AppPortal = 60,
		[Calrevel.Install.InternalCode("VISTACHINASARFT")]
        [EnumDisplayName("Calrevel China SARFT Interface")]
		Sarft = 61,
		[Calrevel.Install.InternalCode("VISTACHINASARFTHO")]
        [EnumDisplayName("Calrevel China SARFT Interface (for Head Office)")]
		SarftHeadOffice = 62,
		[Calrevel.Install.InternalCode("VISTADIAGNOSTICS")]
        [EnumDisplayName("Calrevel Diagnostics")]
		Diagnostics = 63,
		[Calrevel.Install.InternalCode("VISTADISPLAY")]
        [EnumDisplayName("Signs - Plasma")]
		DigitalSignage = 64,
		/// <summary>
		/// HeadOfficeAudit shares the label Head Office with HeadOffice at 2, so the label alone
		/// cannot tell these two values apart. Their codes differ.
		/// </summary>
		[Calrevel.Install.InternalCode("VISTAHOAUDIT")]
        [EnumDisplayName("Head Office")]
		HeadOfficeAudit = 65,
		[Calrevel.Install.InternalCode("VISTAKIOSK")]
        [EnumDisplayName("Calrevel Kiosk")]
		Kiosk = 66,
		[Calrevel.Install.InternalCode("VISTAKIOSKCONFIGURATION")]
        [EnumDisplayName("Calrevel Kiosk Configuration")]
		KioskConfig = 67,
		[Calrevel.Install.InternalCode("VISTAKIOSKSETUP")]
        [EnumDisplayName("Calrevel Kiosk Setup")]
		KioskSetup = 68,
		[Calrevel.Install.InternalCode("VISTALANGUAGEMANAGER")]
        [EnumDisplayName("Calrevel Language Manager")]
		LanguageManager = 69,
		[Calrevel.Install.InternalCode("VISTAOVVAUDIT")]
        [EnumDisplayName("OVV Audit")]
		OvvAudit = 70,
		[Calrevel.Install.InternalCode("VISTAOVVAUDITVIEW")]
        [EnumDisplayName("Calrevel OVV Audit View")]
		OvvAuditView = 71,
		[Calrevel.Install.InternalCode("VISTAPOS")]
        [EnumDisplayName("POS")]
		PointOfSale = 72,
		[Calrevel.Install.InternalCode("VISTAPOSDESKTOP")]
        [EnumDisplayName("POS Desktop")]
		PosDesktop = 73,
		[Calrevel.Install.InternalCode("VISTASCHED")]
        [EnumDisplayName("Scheduler")]
		TaskScheduler = 74,
		[Calrevel.Install.InternalCode("VISTAUSHER")]
        [EnumDisplayName("Calrevel Usher Point")]
		UsherPoint = 75,
		[Calrevel.Install.InternalCode("VISTAWEBCLIENT")]
        [EnumDisplayName("Calrevel Web Client Service")]
		WebClientService = 76,
		/// <summary>
		/// This code is Connect's code, from 14, with _CDN appended, in the same way WebCdn's code
		/// extends the internet ticketing code.
		/// </summary>
		[Calrevel.Install.InternalCode("WEBFRAMEWORK_CDN")]
        [EnumDisplayName("Calrevel Connect CDN")]
		ConnectCdn = 77,
		/// <summary>
		/// Like the Facebook entry, this code string is in mixed case, which sets it apart from the
		/// upper-case codes around it.
		/// </summary>
		[Calrevel.Install.InternalCode("WSCalrevelIntegrationConnect")]
        [EnumDisplayName("Calrevel Connect Integration Service")]
		ConnectIntegrationService = 78,
		[Calrevel.Install.InternalCode("WSVISTAVOUCHERMGTSERVICE")]
        [EnumDisplayName("Calrevel Voucher Management Service")]
		VoucherManagementService = 79,
		/// <summary>
		/// VoucherService is the last member and has no trailing comma. A member added after it
		/// needs a comma here and the next free number, 81.
		/// </summary>
		[Calrevel.Install.InternalCode("WSVISTAVOUCHERSERVICE")]
        [EnumDisplayName("Calrevel Online Voucher Validation Service")]
		VoucherService = 80
	}
}
