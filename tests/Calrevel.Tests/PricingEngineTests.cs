/*
 * Tests the pricing engine as PricingEngineDependencyModule wires it, with each repository bound
 * to its cached wrapper and each wrapper fed a counting in-memory fake. The fakes count GetAll
 * calls so that caching can be seen. The group fake throws from GetById, so a test would fail if
 * the cached wrapper passed that call through. Scheme builds an approved, active adult scheme for
 * client WEB, with a Tuesday 10:00 to 17:00 variation priced four less. The tests cover which
 * scheme is chosen, when the variation applies, validation messages and cache lifetimes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Caching;
using System.Threading;
using Ninject;
using Calrevel.KeyValueStore;
using Calrevel.PricingPlatform.PricingEngine;
using Calrevel.PricingPlatform.PricingEngine.Model;
using Calrevel.PricingPlatform.PricingEngine.Repositories;
using Xunit;

namespace Calrevel.Tests
{
    public class PricingEngineTests
    {
        private class PriceSchemes : IPriceSchemeRepository
        {
            public int Calls;
            public PriceScheme[] Items;

            public IQueryable<PriceScheme> GetAll()
            {
                Calls++;
                return Items.AsQueryable();
            }
        }

        private class CinemaGroups : ICinemaGroupRepository
        {
            public int Calls;
            public CinemaGroup[] Items = { new CinemaGroup { Id = "CITY", CinemaHopks = new[] { "C1", "C2", "C3" } } };

            public IQueryable<CinemaGroup> GetAll()
            {
                Calls++;
                return Items.AsQueryable();
            }

            public CinemaGroup GetById(string cinemaGroupHopk)
            {
                throw new InvalidOperationException("the cached repository answers GetById itself");
            }
        }

        /// <summary>
        /// Re-declaring IKeyValueStore lets the new Set take the interface's calls, so it records
        /// each policy's absolute expiry before storing through the base class.
        /// </summary>
        private class PolicyRecordingStore : SystemCacheStore, IKeyValueStore
        {
            public readonly List<DateTimeOffset> Expiries = new List<DateTimeOffset>();

            public new void Set<T>(string key, T value, CacheItemPolicy policy = null)
            {
                Expiries.Add(policy.AbsoluteExpiration);
                base.Set(key, value, policy);
            }
        }

        private readonly PriceSchemes _schemes = new PriceSchemes();
        private readonly CinemaGroups _groups = new CinemaGroups();
        private readonly IPriceSchemeService _service;

        public PricingEngineTests()
        {
            // Scheme 2 names cinema C1 directly, and scheme 1 reaches C1, C2 and C3 through group
            // CITY. Scheme 3 also names C1 but has approval status P rather than A.
            _schemes.Items = new[]
            {
                Scheme(1, 12m, s => s.CinemaGroupHopks = new[] { "CITY" }),
                Scheme(3, 1m, s => { s.CinemaOperatorHoCodes = new[] { "C1" }; s.ApprovalStatus = "P"; }),
                Scheme(2, 10m, s => s.CinemaOperatorHoCodes = new[] { "C1" })
            };
            var kernel = new StandardKernel(new PricingEngineDependencyModule());
            // The plain binding sends IPriceSchemeRepository to the cached wrapper. The
            // WhenInjectedInto binding, which Ninject prefers when its condition holds, gives that
            // wrapper the counting fake instead of another wrapper.
            kernel.Bind<IPriceSchemeRepository>().To<CachedPriceSchemeRepository>();
            kernel.Bind<IPriceSchemeRepository>().ToConstant(_schemes).WhenInjectedInto<CachedPriceSchemeRepository>();
            kernel.Bind<ICinemaGroupRepository>().To<CachedCinemaGroupRepository>();
            kernel.Bind<ICinemaGroupRepository>().ToConstant(_groups).WhenInjectedInto<CachedCinemaGroupRepository>();
            // xUnit builds the class anew for each test, so each test starts with new fakes whose
            // counts are zero.
            _service = kernel.Get<IPriceSchemeService>();
        }

        private static PriceScheme Scheme(int id, decimal price, Action<PriceScheme> set)
        {
            var scheme = new PriceScheme
            {
                Id = id, ClientId = "WEB", TicketTypeHopk = "ADULT", Status = "A", ApprovalStatus = "A",
                StartDateTime = new DateTime(2026, 1, 1), DefaultPrice = price, DefaultSurcharge = 0.5m, MaxServiceFee = 1m,
                PriceVariations = new[] { new PriceVariation { Day = "Tuesday", StartTime = TimeSpan.FromHours(10), EndTime = TimeSpan.FromHours(17), Price = price - 4, Surcharge = 0.25m, MaxServiceFee = 0.75m } }
            };
            set(scheme);
            return scheme;
        }

        private static PriceSchemeRequest Request(string cinema, string session, DateTime at)
        {
            return new PriceSchemeRequest { ClientHopk = "WEB", TicketTypeHopk = "ADULT", CinemaHopk = cinema, FilmHopk = "F1", SessionId = session, SessionDateTime = at };
        }

        /// <summary>
        /// Monday evening is outside the Tuesday variation, so default prices apply. 14:00 on
        /// Tuesday falls within 10:00 to 17:00.
        /// </summary>
        private static readonly DateTime MondayEvening = new DateTime(2026, 12, 7, 19, 30, 0);
        private static readonly DateTime TuesdayAfternoon = new DateTime(2026, 12, 8, 14, 0, 0);

        [Fact]
        public void MostSpecificApprovedSchemeWinsAndItsVariationAppliesAtItsDayAndTime()
        {
            // C1 matches scheme 2 directly and scheme 1 through its group, and scheme 2 is chosen,
            // never scheme 3. In the evening its defaults apply: 10, 0.5 and 1. At the Tuesday
            // matinee the variation applies: 10 - 4 = 6, with 0.25 and 0.75. C2 is only in CITY,
            // so scheme 1 applies, at 12 - 4 = 8.
            var evening = _service.GetPriceSchemePrice(Request("C1", "S1", MondayEvening));
            var matinee = _service.GetPriceSchemePrice(Request("C1", "S2", TuesdayAfternoon));
            var throughGroup = _service.GetPriceSchemePrice(Request("C2", "S3", TuesdayAfternoon));

            Assert.Equal(PriceSchemeResponseCode.Success, evening.ResponseCode);
            Assert.Equal(new object[] { 2, 10m, 0.5m, 1m }, new object[] { evening.Price.PricingSchemeId, evening.Price.DefaultPrice, evening.Price.Surcharge, evening.Price.MaxServiceFee });
            Assert.Equal(new object[] { 2, 6m, 0.25m, 0.75m }, new object[] { matinee.Price.PricingSchemeId, matinee.Price.DefaultPrice, matinee.Price.Surcharge, matinee.Price.MaxServiceFee });
            Assert.Equal(1, throughGroup.Price.PricingSchemeId);
            Assert.Equal(8m, throughGroup.Price.DefaultPrice);
        }

        [Fact]
        public void NoMatchingSchemeGivesNoPriceSchemeFound()
        {
            // No scheme names C9 and it is not in group CITY, so no price is found.
            var response = _service.GetPriceSchemePrice(Request("C9", "S1", MondayEvening));

            Assert.Equal(PriceSchemeResponseCode.NoPriceSchemeFound, response.ResponseCode);
            Assert.Null(response.Price);
        }

        [Fact]
        public void EmptyFieldGivesInvalidDataWithTheValidatorsMessage()
        {
            var request = Request("C1", "S1", MondayEvening);
            request.FilmHopk = "";

            var response = _service.GetPriceSchemePrice(request);

            Assert.Equal(PriceSchemeResponseCode.InvalidData, response.ResponseCode);
            Assert.StartsWith("FilmHopk:", response.ErrorMessage);

            // With two empty fields, each gives a Name:message line, ClientHopk before FilmHopk,
            // joined by the platform's newline.
            request.ClientHopk = "";
            Assert.Equal("ClientHopk:'Client Hopk' must not be empty." + System.Environment.NewLine + "FilmHopk:'Film Hopk' must not be empty.",
                _service.GetPriceSchemePrice(request).ErrorMessage);
        }

        [Fact]
        public void CachedServiceAnswersRepeatsFromCacheAndNeedsCinemaAndSession()
        {
            var first = _service.GetPriceSchemePrice(Request("C1", "S1", MondayEvening));
            _service.GetPriceSchemePrice(Request("C2", "S2", TuesdayAfternoon));

            // After three requests each fake's GetAll has run once. The repeated request returns
            // the very object given the first time.
            Assert.Same(first, _service.GetPriceSchemePrice(Request("C1", "S1", MondayEvening)));
            Assert.Equal(1, _schemes.Calls);
            Assert.Equal(1, _groups.Calls);

            // The cached service refuses a whitespace cinema or a null session with InvalidData
            // and a fixed message.
            var noCinema = _service.GetPriceSchemePrice(Request(" ", "S1", MondayEvening));
            var noSession = _service.GetPriceSchemePrice(Request("C1", null, MondayEvening));
            Assert.Equal(PriceSchemeResponseCode.InvalidData, noCinema.ResponseCode);
            Assert.Equal("CinemaHopk and SessionId attributes are mandatory", noSession.ErrorMessage);

            Thread.Sleep(20);
            // This is taken before the three calls below, so any expiry they set at now plus four
            // hours is at or after it. An earlier expiry would not be counted.
            DateTimeOffset fourHoursOn = DateTimeOffset.Now.AddHours(4);
            var store = new PolicyRecordingStore();
            // A fresh recording store shows that the service and both repository wrappers store
            // entries with absolute expiries at least four hours ahead.
            new CachedPriceSchemeService(_service, store).GetPriceSchemePrice(Request("C1", "S1", MondayEvening));
            new CachedPriceSchemeRepository(_schemes, store).GetAll();
            new CachedCinemaGroupRepository(_groups, store).GetAll();
            Assert.Equal(3, store.Expiries.Count(expiry => expiry >= fourHoursOn));
        }
    }
}
