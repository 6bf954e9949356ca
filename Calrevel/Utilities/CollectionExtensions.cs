/*
 * Two sequence helpers: GroupContiguously splits keys into runs of consecutive integers, and
 * MakeGridRows cuts a list into rows of a fixed width. Runs are found by sorting and then grouping
 * on key minus position, which stays constant along a run; the groups hold keys, not items.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Calrevel.Utilities
{
   // say you have a list of contiguousItems = 1,3,4,5,8,9,12,13,7
   // we transpose them to = (1),(3,4,5),(7,8,9),(12,13)

   public static class CollectionExtensions
   {
      public static IEnumerable<IEnumerable<int>> GroupContiguously<TItem>(this IEnumerable<TItem> source, Func<TItem, int> keySelector)
      {
         if(source == null)
         {
            throw new ArgumentNullException("source", "Source cannot be null");
         }

         return source
            .OrderBy(keySelector)   // 1,3,4,5,7,8,9,12,13
            .Select((item, index) => new { value = keySelector(item), index })  // (1,0), (3,1), (4,2), (5,3), (7,4), (8,5), (9,6), (12,7), (13,8)
            .GroupBy(x => x.value - x.index, x => x.value) // 1, 2, 2, 2, 3, 3, 3, 5, 5
            .Select(g => g.AsEnumerable());
      }

      public static List<List<T>> MakeGridRows<T>(this IList<T> originalList, int columnsPerRow)
      {
         var items = new List<List<T>>();

         // Null or empty input returns an empty list before columnsPerRow is checked, so a bad
         // width is only rejected when there are items.
         if (originalList == null || !originalList.Any())
         {
            return items;
         }

         if (columnsPerRow < 1)
         {
            throw new ArgumentException("Columns per row must be non-negative", LambdaExpressionUtilities.GetVariableName(() => columnsPerRow));
         }

         for (var i = 0; i < originalList.Count; i++)
         {
            // The row is i / columnsPerRow rounded down. With 3 columns, item 4 lands in row 1, so
            // only the last row can be short.
            var rowNumber = Convert.ToInt32(Math.Floor(Convert.ToDecimal(i) / Convert.ToDecimal(columnsPerRow)));
            var rowItem = originalList[i];

            if (items.Count < rowNumber + 1) items.Add(new List<T>());

            items[rowNumber].Add(rowItem);
         }

         return items;
      }
   }
}
