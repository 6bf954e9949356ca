/*
 * Filters price schemes down to those that apply to a pricing request, then ranks the survivors to
 * choose the most specific one. PriceSchemesMatchingRequest chains the single-purpose Where
 * filters, each narrowing the previous result, so a scheme must pass all of them.
 * MostSpecificPriceScheme then loads the candidates into memory and sorts them by how narrowly
 * they are targeted, resolving cinema groups through the repository.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Calrevel.PricingPlatform.PricingEngine.Model;
using Calrevel.PricingPlatform.PricingEngine.Repositories;

namespace Calrevel.PricingPlatform.PricingEngine.Query
{
    public static class PriceSchemesSelectionExtensions
    {

        /// <summary>
        /// Ranking, in order: fewest distinct cinemas; fewest films, with an empty or null film
        /// list last; fewest session attributes, empty last; latest start; earliest end, open-ended
        /// last; most recently modified. Example: a scheme for 2 films outranks one for 5 when
        /// cinema counts tie.
        /// </summary>
        public static PriceScheme MostSpecificPriceScheme(this IQueryable<PriceScheme> priceSchemes, ICinemaGroupRepository cinemaGroupRepository)
        {
            // ToArray runs the source query first, so GetCinemaCount, which calls the repository,
            // is evaluated in memory rather than translated.
            priceSchemes = priceSchemes.ToArray().AsQueryable()
                .OrderBy(c => GetCinemaCount(c, cinemaGroupRepository))
                .ThenBy(c => c.FilmHoCodes == null || !c.FilmHoCodes.Any() ? int.MaxValue : c.FilmHoCodes.Count())
                .ThenBy(c => c.SessionAttributeHopks == null || !c.SessionAttributeHopks.Any() ? int.MaxValue : c.SessionAttributeHopks.Count())
                .ThenByDescending(c => c.StartDateTime)
                .ThenBy(c => c.EndDateTime ?? DateTime.MaxValue)
                .ThenByDescending(c => c.LastModifiedDateTime);

            // Null when no scheme matched.
            return !priceSchemes.Any() ? null : priceSchemes.First();
        }

        /// <summary>
        /// Counts the distinct cinemas a scheme covers: listed operator codes plus the cinemas of
        /// each listed group. Example: codes A and B plus a group holding B and C give 3; unknown
        /// groups or groups without cinemas add nothing.
        /// </summary>
        public static int GetCinemaCount(PriceScheme priceScheme, ICinemaGroupRepository cinemaGroupRepository)
        {
            var cinemaIds = new List<string>();
            if (priceScheme.CinemaOperatorHoCodes != null)
            {
                cinemaIds.AddRange(priceScheme.CinemaOperatorHoCodes);
            }
            if (priceScheme.CinemaGroupHopks != null)
            {
                foreach (string cinemaGroupHopk in priceScheme.CinemaGroupHopks)
                {
                    var cinemaGroup = cinemaGroupRepository.GetById(cinemaGroupHopk);
                    if (cinemaGroup != null && cinemaGroup.CinemaHopks != null)
                    {
                        cinemaIds.AddRange(cinemaGroup.CinemaHopks);
                    }
                }
            }
            return cinemaIds.Distinct().Count();
        }


        public static IQueryable<PriceScheme> PriceSchemesMatchingRequest(this IQueryable<PriceScheme> priceSchemes,
                                                                          PriceSchemeRequest request,
                                                                          IQueryable<string> cinemaGroupHopks)
        {
            return (priceSchemes.ActiveContracts().ApprovedContracts().WithClientId(request.ClientHopk).WithTicketType(
                request.TicketTypeHopk).WhereFilmsContain(request.FilmHopk).WhereCinemasOrCinemaGroupsContain(
                request.CinemaHopk, cinemaGroupHopks).WhereSessionIsBetweenActiveDates(request.SessionDateTime).
                    WhereAttributesContain(request.SessionAttributeHopks));

        }

        public static IQueryable<PriceScheme> ActiveContracts(this IQueryable<PriceScheme> priceSchemes)
        {
            return priceSchemes.Where(c => c.Status == "A");
        }

        public static IQueryable<PriceScheme> ApprovedContracts(this IQueryable<PriceScheme> priceSchemes)
        {
            return priceSchemes.Where(c => c.ApprovalStatus == "A");
        }

        public static IQueryable<PriceScheme> WithClientId(this IQueryable<PriceScheme> priceSchemes, string clientHopk)
        {
            return priceSchemes.Where(c => c.ClientId == clientHopk);
        }

        public static IQueryable<PriceScheme> WithTicketType(this IQueryable<PriceScheme> priceSchemes, string ticketTypeHopk)
        {
            return priceSchemes.Where(c => c.TicketTypeHopk == ticketTypeHopk);
        }

        public static IQueryable<PriceScheme> WhereCinemasOrCinemaGroupsContain(this IQueryable<PriceScheme> priceSchemes, string cinemaHopk, IQueryable<string> cinemaGroupHopks)
        {
            // Matches when the cinema is listed directly or when any of the scheme's groups is
            // among the groups containing the cinema.
            return priceSchemes.Where(c => (c.CinemaOperatorHoCodes != null && c.CinemaOperatorHoCodes.Contains(cinemaHopk)) 
                || (c.CinemaGroupHopks != null && c.CinemaGroupHopks.Intersect(cinemaGroupHopks).Any()));
        }

        public static IQueryable<PriceScheme> WhereFilmsContain(this IQueryable<PriceScheme> priceSchemes,
                                                        string filmHopk)
        {
            // A null or empty film list means the scheme applies to every film.
            return priceSchemes.Where(
                c => c.FilmHoCodes == null || !c.FilmHoCodes.Any() || c.FilmHoCodes.Contains(filmHopk));
        }

        public static IQueryable<PriceScheme> WhereSessionIsBetweenActiveDates(this IQueryable<PriceScheme> priceSchemes,
                                                                               DateTime sessionDateTime)
        {
            // Both bounds are inclusive, and a null end date leaves the scheme open-ended.
            return priceSchemes.Where(c => c.StartDateTime <= sessionDateTime)
                .Where(c => c.EndDateTime == null || c.EndDateTime >= sessionDateTime);
        }

        public static IQueryable<PriceScheme> WhereAttributesContain(this IQueryable<PriceScheme> priceSchemes,
                                                                     IEnumerable<string> sessionAttributeHopks)
        {
            // A null attribute list is treated as empty, and the list is built once for reuse by
            // the predicate.
            var attributes = sessionAttributeHopks == null ? new List<string>(0) : sessionAttributeHopks.ToList();
            // Schemes without attributes match any session; schemes with attributes need at least
            // one in common, so they never match a session that has none.
            return priceSchemes.Where(
                c =>
                c.SessionAttributeHopks == null || !c.SessionAttributeHopks.Any() ||
                (attributes.Any() && c.SessionAttributeHopks.Intersect(attributes).Any()));
        }
    }
}
