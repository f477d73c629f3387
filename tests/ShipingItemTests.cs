/*
 * Unit tests of ShipingItem: adding and removing option IDs in SOptions, and the static counter
 * that picks the starting option set of each new item.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace LBInGrid.Tests
{
    public class ShipingItemTests
    {
        /// <summary>
        /// Gives the ShippingOptionID of each pair, in list order.
        /// </summary>
        private static int[] OptionIDs(ShipingItem item)
        {
            return item.SOptions.Select(pair => pair.ShippingOptionID).ToArray();
        }

        [Fact]
        public void AddingAnAssignedOptionAgainMakesNoDuplicate()
        {
            ShipingItem item = new ShipingItem { ID = 4 };
            item.AddItemToUsed(2);
            item.AddItemToUsed(2);
            Assert.Equal(new[] { 2 }, OptionIDs(item));
            // Each added pair also records the owning item's ID.
            Assert.Equal(4, item.SOptions[0].ShippingItemID);
        }

        [Fact]
        public void RemovingIgnoresAnUnassignedOptionAndTakesOnlyTheFirstMatch()
        {
            ShipingItem item = new ShipingItem();
            item.SOptions = new List<ShippingOptions2ShippingItem>
            {
                new ShippingOptions2ShippingItem(3, 1), new ShippingOptions2ShippingItem(2, 1), new ShippingOptions2ShippingItem(3, 1)
            };
            item.RemoveItemFromUsed(5);
            Assert.Equal(new[] { 3, 2, 3 }, OptionIDs(item));
            // Only the first pair with option 3 is removed, so the later one stays.
            item.RemoveItemFromUsed(3);
            Assert.Equal(new[] { 2, 3 }, OptionIDs(item));
        }

        [Fact]
        public void NewItemsCycleThroughThreeOptionSetsUntilTheCounterIsReset()
        {
            // The counter is static and shared, so it is reset first to make the sequence start
            // from the first set. Items 4 and 5 get the same sets as items 1 and 2, whatever ID is
            // passed.
            ShipingItem.ResetCounter();
            int[][] sets = Enumerable.Range(1, 5).Select(id => OptionIDs(new ShipingItem(id, "Item"))).ToArray();
            Assert.Equal(new[] { new[] { 2, 3 }, new[] { 2, 4, 5 }, new[] { 1, 3 }, new[] { 2, 3 }, new[] { 2, 4, 5 } }, sets);
            ShipingItem.ResetCounter();
            Assert.Equal(new[] { 2, 3 }, OptionIDs(new ShipingItem(6, "Six")));
        }
    }
}
