/*
 * Performs weighted random selection, where each item's Rarity cast to int is its weight, so an
 * item with twice the weight is picked twice as often.
 */
using System;

public static class ItemPicker
{
    private static Random random = new Random();

    /// <summary>
    /// The combined weight is computed for each array picked from, as the array changes with the
    /// player's level.
    /// </summary>
    private static int totalItomFishes = 0;
    /// <summary>
    /// Passing Fish[] as FishItem[] and casting the result back means Fish must derive from
    /// FishItem.
    /// </summary>
    public static Fish PickFromFishes(Fish[] fishes)
    {
        totalItomFishes = CombinedRarity(fishes);

        return (Fish)PickObjFromArr(fishes, totalItomFishes);
    }

    private static int totalItomItems = 0;
    public static FishItem PickFromItems(FishItem[] fishItems)
    {
        totalItomItems = CombinedRarity(fishItems);

        return PickObjFromArr(fishItems, totalItomItems);
    }


    private static FishItem PickObjFromArr(FishItem[] arr, int totalRarity)
    {
        int randomItem = random.Next(totalRarity);

        int rarityTotal = 0;
        int i = 0;

        // Weights 5, 3, 2 give a total of 10; a draw of 6 exceeds the first total of 5 and stops
        // at index 1, because 6 < 8.
        for (i = 0; i < arr.Length; i++)
        {
            rarityTotal += (int)arr[i].Rarity;

            if (randomItem < rarityTotal)
            {
                break;
            }
        }

        return arr[i];
    }

    private static int CombinedRarity(FishItem[] arr)
    {
        int total = 0;

        foreach (var item in arr)
            total += (int)item.Rarity;

        return total;
    }
}
