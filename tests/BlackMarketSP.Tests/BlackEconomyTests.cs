/*
 * Tests the weapon shop, crafting, black market and laundering scripts through scripted input.
 * With starts VHud_Mod beside one script and seeds inventory items, and Keys builds runs of
 * repeated key presses. The tests assert on cash, on the inventory dictionary and on saved files.
 * The weapon licence is a static flag that each weapon-shop test sets itself before its run
 * starts.
 */
using System.IO;
using System.Linq;
using GameStandIn;
using sollatix;
using Xunit;

namespace Tests
{
    public class BlackEconomyTests
    {
        /// <summary>Starts the scripts and puts the items (that no store sells) into V Hud's inventory.</summary>
        static GameRun With(System.Type script, params (string Item, int Count)[] items)
        {
            var game = new GameRun(new[] { typeof(VHud_Mod), script });
            foreach (var (item, count) in items) VHud_Mod.Instance.Inventory.AddItem(item, count);
            return game;
        }

        /// <summary>
        /// Each repeat begins with a newline, so the result appends directly to a script that does
        /// not end in one; Keys("E", 2) gives "\nkey E\nkey E".
        /// </summary>
        static string Keys(string key, int n) => string.Concat(Enumerable.Repeat("\nkey " + key, n));

        [Fact]
        public void WeaponShopNeedsTheLicenceSellsAnAttachmentAndAmmoAndLightArmourFromTheInventoryArms()
        {
            // The licence flag is static and outlives a run, so its value is set explicitly.
            WeaponLicenseManager.HasWeaponLicence = false;
            using (var game = With(typeof(WeaponShop), ("Armor Plate Light", 1)))
            {
                // Uses the light armour plate from the inventory, which gives 20 armour.
                game.Do("tick 3\nkey I\ntick 2\nkey Enter\ntick 3\nkey I");
                Assert.Equal(20, game.Player.Armor);
                game.Do("at -662.1 -935.3 20.8\nkey E\ntick 2");
                Assert.Contains(bct.ayd(), game.Output);
                // Without the licence, E only prints the refusal and the shop stays closed.
                Assert.False(WeaponShop.isShopOpen);
                WeaponLicenseManager.HasWeaponLicence = true; // the weapon school's practice passed
                game.Do("key E\ntick 2" + Keys("E", 7) + "\nkey Right\nkey Enter" + Keys("E", 1) + "\nkey Enter\ntick 2");
                Assert.True(WeaponShop.isShopOpen);
                // 5000 less 800 and 100 for the two purchases.
                Assert.Equal(5000 - 800 - 100, game.Money);
                // Exactly two inventory entries have a count of 1.
                Assert.Equal(2, VHud_Mod.Instance.Inventory.GetItems().Count(kv => kv.Value == 1));
                game.Do("key Escape\ntick 2");
                Assert.False(WeaponShop.isShopOpen);
            }
        }

        [Fact]
        public void WithoutTheInventoryModSmgAmmoBoughtAtTheWeaponShopReachesTheOwnedSmg()
        {
            WeaponLicenseManager.HasWeaponLicence = true;
            using (var game = new GameRun(new[] { typeof(WeaponShop) }))
            {
                game.Do("tick 3\nweapon smg 0\nat -662.1 -935.3 20.8\nkey E\ntick 2" + Keys("E", 8) + "\nkey Right\nkey Enter\ntick 2");
                Assert.Equal(5000 - 400, game.Money);
                // Without the inventory mod, the 30 bought rounds go onto the owned smg, stored
                // under the weapon's hash in the player's extras, for 400.
                Assert.Equal(30, game.Player.Extra["ammo:" + GameState.Joaat("weapon_smg")]);
                game.Do("key Escape\ntick 2");
            }
        }

        [Fact]
        public void CraftingRefusesMissingIngredientsThenTurnsThemIntoTheProductAndSavesTheLevel()
        {
            using (var game = With(typeof(WeaponCraftingSystem), ("alum", 2), ("plastic", 5), ("metalscrap", 1)))
            {
                // The same dictionary is checked again after later steps, so the asserts rely on
                // it showing the current counts.
                var items = VHud_Mod.Instance.Inventory.GetItems();
                // Right then Enter picks a recipe the seeded items cannot cover, and the refusal
                // leaves the plastic at 5.
                game.Do("tick 3\nat 2196.13 5594.23 52.78\nkey E\ntick 2\nkey Right\nkey Enter\ntick 2");
                Assert.Contains("Ressources insuffisantes", game.Output);
                Assert.Equal(5, items["plastic"]);
                // The first recipe takes the plastic, and 60 ticks let the crafting finish.
                game.Do("key E\ntick 2\nkey Enter\ntick 60");
                Assert.Equal(60, items["weapon_pistol"]);
                Assert.False(items.ContainsKey("plastic") && items["plastic"] > 0);
                // The saved level file holds 2 after the craft.
                Assert.Equal("2", game.Read("VHud/Data/Craft/playerLevel.csv"));
                Assert.False(WeaponCraftingSystem.IsMenuOpen);
            }
        }

        [Fact]
        public void ARecipeThatListsAnIngredientTwiceNeedsBothAmounts()
        {
            // The door lock card needs 1 graphite and plastic twice, 5 and 3: 6 plastic are too few.
            using (var game = With(typeof(WeaponCraftingSystem), ("graphite", 1), ("plastic", 6)))
            {
                // Even after 80 ticks only the refusal appears: 6 plastic is less than the 5 + 3
                // the card needs, so the 6 stay.
                game.Do("tick 3\nat 2196.13 5594.23 52.78\nkey E\ntick 2\nkey Right\nkey Enter\ntick 80");
                Assert.Contains("Ressources insuffisantes", game.Output);
                Assert.Equal(6, VHud_Mod.Instance.Inventory.GetItems()["plastic"]);
            }
        }

        [Fact]
        public void BlackMarketOrderIsPaidRaisesTheLevelAndIsCollectedAtThePickup()
        {
            // 50 of the item that gives 2 XP reach the 100 XP of level 2.
            using (var game = new GameRun(new[] { typeof(VHud_Mod), typeof(BlackMarketSP.BlackMarketSP) }))
            {
                game.Do("money 60000\ntick 3\nat -1163.78 -1565.84 3.43\nkey E\ntick 40\ntype 100" + Keys("Left", 51) + "\nkey Tab\nkey Right\nkey Tab" + Keys("Back", 3) + Keys("Left", 21) + "\nkey Return\nkey Escape\ntick 2");
                // 50 at 1020 and 21 at 100 cost 51000 + 2100, leaving 6900.
                Assert.Equal(60000 - 50 * 1020 - 21 * 100, game.Money);
                string saved = game.Read("scripts/BlackMarketSP\\Settings.ini");
                Assert.Contains("XP = 100", saved);
                Assert.Contains("Level = 2", saved);
                // The order's pickup is the only existing blip with a route, and the player is
                // moved onto its position.
                var route = GameState.Blips.Values.Single(b => b.Exists && b.Route);
                game.Do($"at {route.Position.X} {route.Position.Y} {route.Position.Z}\nkey E\ntick 5\nkey E\ntick 5");
                Assert.Equal(50, VHud_Mod.Instance.Inventory.GetItems()["Množstvo Zlata 100"]);
                Assert.Equal(21, VHud_Mod.Instance.Inventory.GetItems()["Množstvo Zlata 1"]);
                // Collecting the order removes the pickup entity and its blip and prints the
                // no-order text.
                Assert.DoesNotContain(GameState.Entities.Values, e => e.Kind == EntityKind.Ped && e.Model == GameState.Joaat("p_gold_pocket_watch_01_s"));
                Assert.DoesNotContain(route, GameState.Blips.Values);
                Assert.Contains("NO_ORDER", game.Output);
            }
        }

        [Fact]
        public void BlackMarketBuysItemsFromTheInventoryForItsPriceInItsCurrency()
        {
            using (var game = With(typeof(BlackMarketSP.BlackMarketSP), ("Množstvo Zlata 1", 3)))
            {
                var items = VHud_Mod.Instance.Inventory.GetItems();
                game.Do("tick 3\nat -1163.78 -1565.84 3.43\nkey G\ntick 40\nkey Left\nkey Left\nkey Return\ntick 2");
                // Two of the three are sold at 70 each: 140 of the currency, and one left.
                Assert.Equal(1, items["Množstvo Zlata 1"]);
                Assert.Equal(2 * 70, items["item_currency"]);
            }
        }

        [Fact]
        public void LaunderingPaysTheDepositLessTheFeeCoolsDownAndMissingTheWindowLosesTheDeposit()
        {
            using (var game = With(typeof(MoneyLaundering), ("Laundry Card", 2), ("Black Money", 12000)))
            {
                var items = VHud_Mod.Instance.Inventory.GetItems();
                // 1370 ticks give the machine time to finish before the second E collects.
                game.Do("tick 10\nat 456.22 -1317.82 28.25\nkey E\ntick 1370\nkey E\ntick 100");
                // 10000 of the 12000 was laundered and paid out as 9000 after the fee, leaving
                // 2000 black money.
                Assert.Equal(5000 + 9000, game.Money);
                Assert.Equal(2000, items["Black Money"]);
                Assert.DoesNotContain("Nicht fertig", game.Output);
                // Pressing E again straight away hits the cool-down.
                game.Do("key E\ntick 5");
                Assert.Contains("Maschine kühlt ab", game.Output);
                // At the second machine, 3400 ticks pass without collecting. The window closes,
                // the remaining black money is lost, and the cash stays unchanged.
                game.Do("at 705.99 -961.12 29.36\nkey E\ntick 3400");
                Assert.Contains("Zu spät", game.Output);
                Assert.Equal(5000 + 9000, game.Money);
                Assert.False(items.ContainsKey("Black Money") && items["Black Money"] > 0);
            }
        }
    }
}
