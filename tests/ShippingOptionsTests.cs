/*
 * Tests how ShippingOptions splits the five available options into free and used ones by the
 * option IDs of assignment pairs. Both results keep the available list's order.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace LBInGrid.Tests
{
    public class ShippingOptionsTests
    {
        /// <summary>
        /// Built once and shared by every test, which only read it.
        /// </summary>
        private static readonly List<INameIDPair> Available = new ShippingOptions().GetAvailableOptions().Cast<INameIDPair>().ToList();

        private static List<IIDMasterIDDetailPair> Pairs(params int[] optionIDs)
        {
            // Every pair gets item ID 7, and the split is checked only by option ID.
            return optionIDs.Select(id => (IIDMasterIDDetailPair)new ShippingOptions2ShippingItem(id, 7)).ToList();
        }

        private static int[] IDs(List<INameIDPair> options)
        {
            return options.Select(option => option.ID).ToArray();
        }

        [Fact]
        public void SplitsTheAvailableOptionsByTheAssignedDetails()
        {
            ShippingOptions splitter = new ShippingOptions();
            // Pairs 3 then 2 give the used IDs 2, 3, in the order of the available options rather
            // than the pairs' order.
            Assert.Equal(new[] { 1, 4, 5 }, IDs(splitter.GetFreeOptions(Available, Pairs(3, 2))));
            Assert.Equal(new[] { 2, 3 }, IDs(splitter.GetUsedOptions(Available, Pairs(3, 2))));
        }

        [Fact]
        public void WithNoPairsEveryOptionIsFree()
        {
            ShippingOptions splitter = new ShippingOptions();
            Assert.Equal(new[] { 1, 2, 3, 4, 5 }, IDs(splitter.GetFreeOptions(Available, Pairs())));
            Assert.Empty(splitter.GetUsedOptions(Available, Pairs()));
        }

        [Fact]
        public void ADetailThatMatchesNoOptionIsDropped()
        {
            ShippingOptions splitter = new ShippingOptions();
            // Option 9 matches none of the available options, so the used list holds only 2, and
            // only 2 is missing from the free list.
            Assert.Equal(new[] { 2 }, IDs(splitter.GetUsedOptions(Available, Pairs(9, 2))));
            Assert.Equal(new[] { 1, 3, 4, 5 }, IDs(splitter.GetFreeOptions(Available, Pairs(9, 2))));
        }
    }
}
