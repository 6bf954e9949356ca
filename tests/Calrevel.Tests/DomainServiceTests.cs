/*
 * Checks that DomainService answers GetAll and GetById from the repository it is given and returns
 * null for an unknown id. It also checks that NullTranslationProvider returns the fallback text it
 * is passed, both from the obsolete three-argument lookup and from a TranslationAddress.
 */
using System.Linq;
using Calrevel.Domain;
using Calrevel.Localisation;
using Calrevel.Repositories;
using Xunit;

namespace Calrevel.Tests
{
    public class DomainServiceTests
    {
        public class Cinema : IIdentifiable<int>
        {
            public int ID { get; set; }
        }

        /// <summary>
        /// Holds two cinemas in memory. SingleOrDefault gives null for an id that is not present,
        /// which the null assertion for id 3 depends on.
        /// </summary>
        private class Cinemas : IReadOnlyRepository<int, Cinema>
        {
            private readonly Cinema[] _items = { new Cinema { ID = 1 }, new Cinema { ID = 2 } };

            public IQueryable<Cinema> GetAll()
            {
                return _items.AsQueryable();
            }

            public Cinema GetById(int id)
            {
                return _items.SingleOrDefault(c => c.ID == id);
            }
        }

        [Fact]
        public void DomainServiceAnswersFromItsRepository()
        {
            var service = new DomainService<int, Cinema>(new Cinemas());

            Assert.Equal(new[] { 1, 2 }, service.GetAll().Select(c => c.ID));
            Assert.Equal(2, service.GetById(2).ID);
            Assert.Null(service.GetById(3));
        }

        [Fact]
        public void NullTranslationProviderGivesTheDefault()
        {
            ITranslationProvider provider = new NullTranslationProvider();

#pragma warning disable 618
            // This overload is obsolete, which is why warning 618 is switched off around it.
            Assert.Equal("Buy", provider.GetTranslation("Sales", "BUY", "Buy"));
#pragma warning restore 618
            Assert.Equal("Seats", provider.GetTranslation(new TranslationAddress("Sales", 12, "Seats")));
        }
    }
}
