/*
 * Property holds one purchasable listing: its display text and images, world entrance and interior
 * positions with headings, owner and renter hashes, rent due date and mortgage state. Its price,
 * rent and resale figures are derived from the base price and multipliers. HashUtil turns a string
 * into a 32-bit one-at-a-time hash of its lower-cased characters, the same uint type as the owner
 * and renter hash fields.
 */
using System;
using System.Windows.Forms;
using GTA;
using GTA.Math;
using GTA.Native;
using GTA.UI;
using NativeUI;
using KeyEventArgs = System.Windows.Forms.KeyEventArgs;
using RealStateV;
using iFruitAddon2;

namespace RealStateV
{
    public class Property
    {
        public Property(string name, string desc, string loc, int basePrice, string large, string thumb,
                        string[] previews, Vector3 entrance, string type,
                        Vector3 interior, float headingIn, float headingOut, string blipKey)
        {
            Thumbnail = thumb;
            Name = name;
            Location = loc;
            BasePrice = basePrice;
            LargeImage = large;
            CurrentLargeImage = large;
            Description = desc;
            PreviewImages = previews;
            EntrancePosition = entrance;
            Type = type;
            InteriorPosition = interior;
            HeadingIn = headingIn;
            HeadingOut = headingOut;
            BlipKey = blipKey;
        }

        public string Thumbnail { get; set; }
        public string Name { get; set; }
        public string Location { get; set; }

        public int BasePrice { get; set; }
        public float Multiplier { get; set; } = 1f;
        /// <summary>
        /// The product is truncated toward zero, e.g. BasePrice 250000 with Multiplier 1.5 gives
        /// 375000.
        /// </summary>
        public int Price => (int)(BasePrice * Multiplier);
        /// <summary>
        /// Integer division drops the remainder, so a Price of 12345 yields a rent of 1234.
        /// </summary>
        public int RentPrice { get { return Price / 10; } }

        public string LargeImage { get; set; }
        public string CurrentLargeImage { get; set; }

        public string Description { get; set; }
        public string[] PreviewImages { get; set; }

        public Vector3 EntrancePosition { get; set; }
        public string Type { get; set; }

        public uint OwnerHash { get; set; }
        public uint RenterHash { get; set; }

        public int RentDueYear { get; set; }
        public int RentDueMonth { get; set; }

        public Vector3 InteriorPosition { get; set; }
        public float HeadingIn { get; set; }
        public float HeadingOut { get; set; }
        public string BlipKey { get; set; }
        public bool IsOwned { get; set; }
        public float ResalePrice
        {
            get
            {
                // Récupère le multiplicateur actuel
                float dailyMultiplier = RealStateV.GetDailyMultiplier();
                float baseLossRate = 0.90f; // le bien perd 10% en étant revendu

                // Example: PurchasePrice 100000 with a daily multiplier of 1.2 gives 100000 × 1.2
                // × 0.9 = 108000; while PurchasePrice stays at its default 0, the resale price is
                // 0.
                return this.PurchasePrice * dailyMultiplier * baseLossRate;
            }
        }
        public float PurchasePrice { get; set; } = 0f;

        // 🏦 Mortgage System
        public bool IsMortgaged { get; set; } = false;
        public float RemainingBalance { get; set; } = 0f;
        public float MonthlyInstallment { get; set; } = 0f;
        public float InterestRate { get; set; } = 0.05f; // Default 5%
        public int MissedPayments { get; set; } = 0; // Défauts de paiement
    }

    public static class HashUtil
    {
        public static uint Joaat(string input)
        {
            uint hash = 0;
            // ToLower uses the current culture, and a null input throws here.
            string lower = input.ToLower();

            foreach (char character in lower)
            {
                // uint arithmetic wraps modulo 2^32 in these mixing steps.
                hash += character;
                hash += hash << 10;
                hash ^= hash >> 6;
            }

            // These final mixing steps run after the loop; an empty string skips the loop and
            // still returns 0, since every step on 0 yields 0.
            hash += hash << 3;
            hash ^= hash >> 11;
            hash += hash << 15;

            return hash;
        }
    }
}
