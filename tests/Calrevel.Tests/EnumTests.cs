/*
 * Checks EnumHelper on a flags enum: listing its values, parsing names without regard to case, and
 * taking display names from EnumDisplayName. It then checks that HasFlagLegacy tests set inclusion
 * and refuses a flag of another enum type. Last, it checks that install codes map to product
 * display names.
 */
using System;
using Calrevel.Install;
using Calrevel.Logging;
using Xunit;

namespace Calrevel.Tests
{
    public class EnumTests
    {
        [Flags]
        public enum Seat
        {
            [EnumDisplayName("Standard seat")]
            Standard = 1,
            [EnumDisplayName("Premium seat")]
            Premium = 2,
            /// <summary>
            /// Wheelchair has no EnumDisplayName, so GetDisplayValues gives an empty string for it.
            /// </summary>
            Wheelchair = 4
        }

        [Fact]
        public void EnumHelperListsParsesAndDisplays()
        {
            Seat parsed;

            Assert.Equal("Standard, Premium, Wheelchair", string.Join(", ", EnumHelper<Seat>.GetValues()));
            Assert.Equal(Seat.Premium, EnumHelper<Seat>.Parse("premium"));
            Assert.True(EnumHelper<Seat>.TryParse("WHEELCHAIR", out parsed));
            Assert.Equal(Seat.Wheelchair, parsed);
            Assert.False(EnumHelper<Seat>.TryParse("balcony", out parsed));
            // A failed TryParse leaves parsed at the enum default, 0, which matches no named
            // member.
            Assert.Equal(default(Seat), parsed);
            Assert.Equal("Premium seat", EnumHelper<Seat>.GetDisplayValue(Seat.Premium));
            Assert.Equal(new[] { "Standard seat", "Premium seat", "" }, EnumHelper<Seat>.GetDisplayValues());
        }

        [Fact]
        public void HasFlagLegacyChecksFlagsOfTheSameEnumOnly()
        {
            Assert.True((Seat.Standard | Seat.Premium).HasFlagLegacy(Seat.Premium));
            Assert.False(Seat.Standard.HasFlagLegacy(Seat.Wheelchair));
            // All bits of the argument must be set. Standard|Wheelchair is 5, and 7 & 5 is 5, so
            // this is true. Standard|Premium is 3, and 1 & 3 is only 1, so the next line is false.
            Assert.True((Seat.Standard | Seat.Premium | Seat.Wheelchair).HasFlagLegacy(Seat.Standard | Seat.Wheelchair));
            Assert.False(Seat.Standard.HasFlagLegacy(Seat.Standard | Seat.Premium));
            Assert.Throws<ArgumentException>(() => Seat.Standard.HasFlagLegacy(LogLevel.Critical));
        }

        [Fact]
        public void InstallCodesGiveTheProductDisplayName()
        {
            Assert.Equal("Calrevel Cinema", "CINEMA".ToProductDisplayName());
            Assert.Equal("Calrevel Employee Rostering - HeadOffice", "HEADOFFICEVERA".ToProductDisplayName());
            // An unknown install code gives null rather than an exception.
            Assert.Null("NOPE".ToProductDisplayName());
        }
    }
}
