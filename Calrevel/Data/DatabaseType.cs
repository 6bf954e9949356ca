/*
 * Enumerates the database kinds and tags each member with two attributes from Calrevel.Install: an
 * internal code string and a human-readable display name. The order in which the two attributes
 * are written varies from member to member and has no effect.
 */
namespace Calrevel.Data
{
  using Calrevel.Install;

  /// <summary>
  /// Database type.
  /// </summary>
  public enum DatabaseType
  {
		/// <summary>
		/// Unknown is the enum's zero value, so an unset DatabaseType field holds it. It is the
		/// only member whose code and display name are both null.
		/// </summary>
		[EnumDisplayName( null )]
    [InternalCode( null )]
    Unknown,

		[InternalCode( "CALREVEL" )]
    [EnumDisplayName( "Cinema" )]
    Cinema,

		[InternalCode( "VISTAHO" )]
    [EnumDisplayName( "Head Office" )]
    HeadOffice,

    [EnumDisplayName( "Film Programming" )]
		[InternalCode( "VISTAFS" )]
    FilmProgramming,

    [EnumDisplayName( "Vouchers and Gift Cards" )]
		[InternalCode( "VISTAVM" )]
    VouchersAndGiftCards,

		[InternalCode( "VERASITE" )]
    [EnumDisplayName( "Staff Scheduling" )]
    StaffScheduling,

    [EnumDisplayName( "Staff Scheduling Head Office" )]
		[InternalCode( "VERAHO" )]
    StaffSchedulingHeadOffice,

    [InternalCode( "VISTAIT" )]
    [EnumDisplayName( "Connect" )]
    Connect,

    [EnumDisplayName( "Loyalty" )]
    [InternalCode( "VISTALOYALTY" )]
    Loyalty,

    [InternalCode( "VISTACRECHE" )]
    [EnumDisplayName( "Crèche" )]
    Creche,

    [InternalCode( "VISTASTF" )]
    [EnumDisplayName( "Store and Forward" )]
    StoreAndForward,

    [EnumDisplayName( "Application Portal" )]
    [InternalCode( "VISTAAP" )]
    ApplicationPortal,

    [EnumDisplayName( "Card Promotions" )]
    [InternalCode( "VISTACP" )]
    CardPromotions,

    [InternalCode( "VISTAMSG" )]
    [EnumDisplayName( "Messaging" )]
    Messaging
  }
}
