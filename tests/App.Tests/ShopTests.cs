/*
 * Drives the mask and jewellery shop scripts through GameRun with host command text (at, key,
 * mouse, click, tick, type), then checks the player's money, clothing components, props and the
 * files read back. The checks imply each run starts with 5000 money. GameState is static and
 * shared across the whole run, so a test can change the model directly and then run frames.
 * ScriptDomain.AbortAll followed by Start stands for a new game start that reloads saved data.
 */
using System.Linq;
using GameStandIn;
using Xunit;

namespace Tests
{
    public class MaskShopTests
    {
        /// <summary>
        /// Puts the player at the mask shop, presses E to open it, then runs three frames so the
        /// menu is up before any click.
        /// </summary>
        const string AtShop = "at -1338.1 -1278.2 3.9\nkey E\ntick 3";
        /// <summary>
        /// Mouse positions are fractions of the screen. Two of these clicks put on mask drawable 1,
        /// and three put on drawable 2.
        /// </summary>
        const string NextMask = "mouse 0.10 0.13\nclick";
        /// <summary>
        /// Two clicks confirm the purchase, then two frames let the charge and the file writes
        /// happen.
        /// </summary>
        const string Buy = "mouse 0.05 0.20\nclick\nmouse 0.31 0.11\nclick\ntick 2";

        [Fact]
        public void BuyingAMaskChargesItsPriceRecordsItAndSavesTheLook()
        {
            using (var game = new GameRun(new[] { typeof(MaskShop) }))
            {
                game.Do(AtShop).Do(NextMask).Do(NextMask).Do(Buy);
                // One purchase costs 100: 5000 becomes 4900.
                Assert.Equal(4900, game.Money);
                Assert.Equal(1, game.Player.Components[1][0]);
                Assert.Contains("pair1 = 1,0", game.Read(@"scripts\VHud\norletro\owned\ownedmasks.ini"));
                Assert.Contains("centeritem = 1", game.Read(MaskConfig.IniFile));
                // Moving to 0 0 0 takes the player out of the shop before the next visit.
                game.Do("at 0 0 0\ntick 2").Do(AtShop).Do(NextMask).Do(Buy);
                Assert.Equal(4800, game.Money);
                // The owned mask 1 costs nothing the next time.
                game.Do("at 0 0 0\ntick 2").Do(AtShop).Do("mouse 0.04 0.13\nclick").Do(Buy);
                // The owned mask was reselected, so the money stays at 4800.
                Assert.Equal(4800, game.Money);
                Assert.Equal(1, game.Player.Components[1][0]);
            }
        }

        [Fact]
        public void UndoAndWalkingAwayBeforeBuyingRestoreTheLook()
        {
            using (var game = new GameRun(new[] { typeof(MaskShop) }))
            {
                game.Do(AtShop).Do(NextMask).Do(NextMask);
                Assert.Equal(1, game.Player.Components[1][0]);
                // This click undoes the try-on and puts drawable 0 back.
                game.Do("mouse 0.20 0.20\nclick");
                Assert.Equal(0, game.Player.Components[1][0]);
                game.Do("at 0 0 0\ntick 2");
                // Leaving without buying restores the look from before the shop, which here is -1.
                Assert.Equal(-1, game.Player.Components[1][0]);
                Assert.Equal(5000, game.Money);
            }
        }

        [Fact]
        public void EachModelOwnsOnlyItsOwnMasksAndItsLookIsPutBackAfterAModelChangeAndOnStart()
        {
            // The owned file keys its sections by these model hashes, so each model keeps its own
            // list.
            int zero = GameState.Joaat("player_zero"), one = GameState.Joaat("player_one");
            using (var game = new GameRun(new[] { typeof(MaskShop) }))
            {
                game.Do(AtShop).Do(NextMask).Do(NextMask).Do(Buy).Do("at 0 0 0\ntick 2");
                GameState.ChangePlayerModel(one);
                // The 35 frames after the model change run before the shop is used again.
                game.Do("tick 35").Do(AtShop).Do(NextMask).Do(NextMask).Do(NextMask).Do(Buy).Do("at 0 0 0\ntick 2");
                string owned = game.Read(@"scripts\VHud\norletro\owned\ownedmasks.ini");
                Assert.Contains($"[mpmasks{zero}]\npair1 = 1,0\n", owned);
                Assert.Contains($"[mpmasks{one}]\npair1 = 2,0\n", owned);
                GameState.ChangePlayerModel(zero);
                game.Do("tick 35");
                // Back on player_zero, mask 1 with texture 0 is worn again.
                Assert.Equal(new[] { 1, 0 }, game.Player.Components[1].Take(2));
                // A new start: the scripts begin again with a fresh ped of the model.
                ScriptDomain.AbortAll();
                GameState.ChangePlayerModel(zero);
                ScriptDomain.Start(new[] { typeof(MaskShop) });
                game.Do("tick 2");
                Assert.Equal(new[] { 1, 0 }, game.Player.Components[1].Take(2));
            }
        }
    }

    public class JewelleryShopTests
    {
        /// <summary>
        /// This shop needs ten frames at the spot before E is pressed.
        /// </summary>
        const string AtShop = "at -624.9 -232.7 38.1\ntick 10\nkey E\ntick 3";

        [Fact]
        public void BuyingJewelleryChargesTheTotalAndWritesOwnedAndWornPieces()
        {
            using (var game = new GameRun(new[] { typeof(JewelleryShop) }))
            {
                // The first click tries a piece on and the second confirms it; the total charged
                // is 100.
                game.Do(AtShop).Do("mouse 0.10 0.13\nclick\ntick 3\nmouse 0.05 0.56\nclick\ntick 3");
                Assert.Equal(4900, game.Money);
                Assert.Equal(0, game.Player.Props[1][0]);
                Assert.NotEqual("", game.Read(pa.qs.FS()));
                // The worn piece is put back on a new ped after a change of model.
                GameState.ChangePlayerModel(game.Player.Model);
                Assert.False(game.Player.Props.ContainsKey(1));
                game.Do("tick 320");
                Assert.Equal(0, game.Player.Props[1][0]);
            }
        }

        [Fact]
        public void CancellingRevertsThePieces()
        {
            using (var game = new GameRun(new[] { typeof(JewelleryShop) }))
            {
                game.Do(AtShop).Do("mouse 0.10 0.13\nclick\ntick 3");
                Assert.True(game.Player.Props.ContainsKey(1));
                game.Do("at 0 0 0\ntick 3");
                // Walking away before confirming removes the piece and charges nothing.
                Assert.False(game.Player.Props.ContainsKey(1));
                Assert.Equal(5000, game.Money);
            }
        }

        [Fact]
        public void APresetIsSavedListedAppliedAndDeleted()
        {
            using (var game = new GameRun(new[] { typeof(JewelleryShop) }))
            {
                game.Do(AtShop).Do("mouse 0.10 0.13\nclick\ntick 3\nmouse 0.05 0.56\nclick\ntick 3");
                // Reopens the menu, clicks save, types the name GOLD on the on-screen keyboard and
                // confirms with Enter.
                game.Do("key E\ntick 3\nmouse 0.07 0.60\nclick\ntype GOLD\nkey Enter\ntick 3");
                Assert.Contains("GOLD", game.Read(pa.qs.eW()));
                game.Do("mouse 0.10 0.13\nclick\ntick 3\nmouse 0.18 0.60\nclick");
                // The saved preset shows in the list as GOLD@, and applying it puts on piece 1.
                Assert.Contains("GOLD@", game.Output);
                Assert.Equal(1, game.Player.Props[1][0]);
                game.Do("mouse 0.30 0.03\nclick\ntick 2");
                Assert.Equal(0, game.Player.Props[1][0]);
                // Selects the preset, moves the cursor and presses Delete, which removes it from
                // JewelleryConfig.Presets.
                game.Do("mouse 0.18 0.60\nclick\nmouse 0.30 0.03\nkey Delete\ntick 2");
                Assert.Empty(JewelleryConfig.Presets);
                // After a new start the deleted preset stays deleted.
                ScriptDomain.AbortAll();
                ScriptDomain.Start(new[] { typeof(JewelleryShop) });
                game.Do("tick 2");
                Assert.Empty(JewelleryConfig.Presets);
            }
        }
    }
}
