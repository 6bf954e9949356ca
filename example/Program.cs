/*
 * Builds a Ninject kernel from the engine's dependency module, then binds both repository
 * interfaces so that ordinary requests get the caching repositories while the caching repositories
 * themselves receive the in-memory repositories defined below. It then resolves
 * IPriceSchemeService and prices three requests for cinema C1, printing for each one either the
 * price fields or the response code and error message. The in-memory data hold one scheme for
 * cinema group CITY, which has a Tuesday 10:00 to 17:00 variation, and one group listing C1 and
 * C2.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ninject;
using Calrevel.PricingPlatform.PricingEngine;
using Calrevel.PricingPlatform.PricingEngine.Model;
using Calrevel.PricingPlatform.PricingEngine.Repositories;

namespace Calrevel.PricingExample
{
    /// <summary>
    /// Does the host's part for the pricing engine: binds the repositories that the module leaves to it and prices a few tickets.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            var kernel = new StandardKernel(new PricingEngineDependencyModule());
            kernel.Bind<IPriceSchemeRepository>().To<CachedPriceSchemeRepository>();
            // Only requests made while building CachedPriceSchemeRepository get this constant, and
            // every other request falls to the unconditional binding above, so the two bindings do
            // not compete.
            kernel.Bind<IPriceSchemeRepository>().ToConstant(new InMemoryPriceSchemeRepository()).WhenInjectedInto<CachedPriceSchemeRepository>();
            kernel.Bind<ICinemaGroupRepository>().To<CachedCinemaGroupRepository>();
            kernel.Bind<ICinemaGroupRepository>().ToConstant(new InMemoryCinemaGroupRepository()).WhenInjectedInto<CachedCinemaGroupRepository>();

            var service = kernel.Get<IPriceSchemeService>();

            // 2026-12-07 is a Monday, so the Tuesday variation cannot match. The scheme names no
            // cinema directly, only group CITY, whose list holds C1.
            Print("Cinema C1, Monday 19:30 (through cinema group CITY)", service.GetPriceSchemePrice(Request("S1", new DateTime(2026, 12, 7, 19, 30, 0))));
            // 14:00 on Tuesday 2026-12-08 lies inside the variation's 10:00 to 17:00 window, whose
            // price of 8.00 differs from the default of 12.50.
            Print("Cinema C1, Tuesday 14:00 (Tuesday matinee variation)", service.GetPriceSchemePrice(Request("S2", new DateTime(2026, 12, 8, 14, 0, 0))));
            var noFilm = Request("S3", new DateTime(2026, 12, 7, 19, 30, 0));
            // Request always fills FilmHopk, so this case clears it after the request is built.
            noFilm.FilmHopk = null;
            Print("Cinema C1, no film", service.GetPriceSchemePrice(noFilm));
        }

        /// <summary>
        /// Client WEB and ticket type ADULT match the in-memory scheme's ClientId and
        /// TicketTypeHopk. Only the session id and time vary between calls.
        /// </summary>
        private static PriceSchemeRequest Request(string sessionId, DateTime sessionDateTime)
        {
            return new PriceSchemeRequest
            {
                ClientHopk = "WEB",
                TicketTypeHopk = "ADULT",
                CinemaHopk = "C1",
                FilmHopk = "F1",
                SessionId = sessionId,
                SessionDateTime = sessionDateTime
            };
        }

        private static void Print(string title, PriceSchemeResponse response)
        {
            // A null Price is treated as a failure, so the code and message are printed in place
            // of the price fields.
            Console.WriteLine(response.Price == null
                ? string.Format("{0}: {1} {2}", title, response.ResponseCode, response.ErrorMessage)
                : string.Format("{0}: {1} scheme {2}, price {3}, surcharge {4}, max service fee {5}", title, response.ResponseCode,
                    response.Price.PricingSchemeId, response.Price.DefaultPrice, response.Price.Surcharge, response.Price.MaxServiceFee));
        }

        private class InMemoryPriceSchemeRepository : IPriceSchemeRepository
        {
            public IQueryable<PriceScheme> GetAll()
            {
                // A new array and new scheme objects are built on every call, so changes a caller
                // makes to one result do not carry into the next.
                return new[]
                {
                    new PriceScheme
                    {
                        // StartDateTime 2026-01-01 falls before every session date used in Main.
                        Id = 1, ClientId = "WEB", TicketTypeHopk = "ADULT", Status = "A", ApprovalStatus = "A",
                        StartDateTime = new DateTime(2026, 1, 1), CinemaGroupHopks = new[] { "CITY" },
                        DefaultPrice = 12.50m, DefaultSurcharge = 0.50m, MaxServiceFee = 1.00m,
                        PriceVariations = new[]
                        {
                            new PriceVariation { Id = 1, Day = "Tuesday", StartTime = new TimeSpan(10, 0, 0), EndTime = new TimeSpan(17, 0, 0), Price = 8.00m, Surcharge = 0.25m, MaxServiceFee = 0.75m }
                        }
                    }
                }.AsQueryable();
            }
        }

        private class InMemoryCinemaGroupRepository : ICinemaGroupRepository
        {
            private readonly List<CinemaGroup> _groups = new List<CinemaGroup>
            {
                new CinemaGroup { Id = "CITY", CinemaHopks = new[] { "C1", "C2" } }
            };

            public IQueryable<CinemaGroup> GetAll()
            {
                return _groups.AsQueryable();
            }

            public CinemaGroup GetById(string cinemaGroupHopk)
            {
                // This gives null when no group has the id, and the comparison is exact,
                // case-sensitive string equality.
                return _groups.FirstOrDefault(g => g.Id == cinemaGroupHopk);
            }
        }
    }
}
