/*
 * Drives the barber, surgery and clothing shop scripts through host command strings, each test in
 * its own GameRun folder. A test moves the player to a shop spot, presses E, clicks menu rows at
 * screen coordinates and pays. It then checks the money (counting down from 5000), the ped's
 * components, overlays or head blend, and the text files the shop writes. Later steps change the
 * model, kill and respawn the player or set the busted flag, then tick so the script can put the
 * bought look back.
 */
using System.Linq;
using GameStandIn;
using Xunit;

namespace Tests
{
    public class BarberShopTests
    {
        /// <summary>
        /// The ticks around the teleport give the script frames to see the new position before E,
        /// and the 230 after E pass before any click is sent.
        /// </summary>
        const string AtChair = "tick 330\nat 136.8 -1709.88 28.3\ntick 2\nkey E\ntick 230";
        const string HairUp = "mouse 0.095 0.13\nclick";
        const string Pay = "mouse 0.05 0.555\nclick\ntick 360";

        [Fact]
        public void PayingChargesTheChangedRowsSavesTheStyleAndStandingUpRestoresIt()
        {
            using (var game = new GameRun(new[] { typeof(BarberShop) }))
            {
                // The model is set first because the save read below is checked for a bracketed
                // section named by the same string that is hashed here.
                GameState.ChangePlayerModel(GameState.Joaat(pa.qs.I()));
                game.Do(AtChair).Do(HairUp).Do("mouse 0.205 0.13\nclick\nkey Down\nmouse 0.095 0.25\nclick\nmouse 0.095 0.37\nclick");
                game.Do(Pay);
                // The four rows changed in the commands above bring 5000 down to 4700.
                Assert.Equal(4700, game.Money);
                // Hair, hair colour, brows (overlay 2) and beard (overlay 1).
                Assert.Equal(new[] { 1, 1, 1, 1 }, new[] { game.Player.Components[2][0], game.Player.HairColor[0], (int)game.Player.HeadOverlays[2][0], (int)game.Player.HeadOverlays[1][0] });
                Assert.Contains("[" + pa.qs.I() + "]", game.Read(pa.qs.a()));
                // HairUp moves the hair to 2 in the menu; X leaves without paying, the ped goes
                // back to the paid 1, and no money is taken.
                game.Do(AtChair).Do(HairUp).Do("key X\ntick 2");
                Assert.Equal(1, game.Player.Components[2][0]);
                Assert.Equal(4700, game.Money);
                // Undo puts the earlier haircut back on the ped.
                game.Do(AtChair).Do(HairUp).Do("mouse 0.20 0.555\nclick\ntick 2");
                Assert.Equal(1, game.Player.Components[2][0]);
            }
        }

        [Fact]
        public void TheSavedHaircutIsPutBackAfterAModelChangeAndARespawn()
        {
            using (var game = new GameRun(new[] { typeof(BarberShop) }))
            {
                // Two HairUp clicks take the hair from 0 to 2, and paying leaves 4900.
                game.Do(AtChair).Do(HairUp).Do(HairUp).Do(Pay);
                Assert.Equal(4900, game.Money);
                // Reapplying the same model hash resets the ped; 320 ticks give the script time to
                // put the saved hair 2 back.
                GameState.ChangePlayerModel(game.Player.Model);
                game.Do("tick 320");
                Assert.Equal(2, game.Player.Components[2][0]);
                // Two ticks at zero health let the script see the death before Respawn, and
                // clearing Components makes the later check depend on the script restoring the
                // hair.
                game.Player.Health = 0;
                game.Do("tick 2");
                GameState.Respawn();
                game.Player.Components.Clear();
                game.Do("tick 320");
                Assert.Equal(2, game.Player.Components[2][0]);
            }
        }
    }

    public class SurgeryShopTests
    {
        // Parent 1 +, eye colour +, overlay +, overlay opacity +, first face feature +.
        const string Open = "at 357.4 -589.0 43.3\ntick 2\nkey E\ntick 3";
        const string Changes = "mouse 0.095 0.14\nclick\nmouse 0.095 0.62\nclick\nmouse 0.095 0.74\nclick\nmouse 0.205 0.74\nclick\nmouse 0.095 0.86\nclick";
        const string Buy = "mouse 0.05 0.92\nclick\ntick 2";

        /// <summary>
        /// Packs eye colour, overlay 9 as "index,opacity" (empty when unset) and the first face
        /// feature, so whole faces compare by their ToString text.
        /// </summary>
        static object Face(EntityData p) => new { p.EyeColor, Overlay = p.HeadOverlays.TryGetValue(9, out var o) ? o[0] + "," + o[1] : "", Feature = p.FaceFeatures[0] };

        [Fact]
        public void BuyingChargesTheChangedRowsAndAppliesAndSavesTheFace()
        {
            using (var game = new GameRun(new[] { typeof(SurgeryShop) }))
            {
                GameState.ChangePlayerModel(GameState.Joaat(pa.qs.I()));
                game.Do("tick 12").Do(Open).Do(Changes).Do(Buy);
                // Five changed rows cost 400 together, from 5000 to 4600.
                Assert.Equal(4600, game.Money);
                Assert.Equal(new { EyeColor = 1, Overlay = "0,0.1", Feature = 0.1f }.ToString(), Face(game.Player).ToString());
                Assert.Equal(1f, game.Player.HeadBlend[0]);
                Assert.Contains("= 1", game.Read(pa.qs.EX()));
                // Undo puts the earlier eye colour back on the ped.
                game.Do(Open).Do("mouse 0.095 0.62\nclick\nmouse 0.20 0.92\nclick\ntick 2");
                Assert.Equal(1, game.Player.EyeColor);
            }
        }

        [Fact]
        public void CancelRevertsTheFaceAndTheBoughtFaceIsPutBackOnANewPed()
        {
            using (var game = new GameRun(new[] { typeof(SurgeryShop) }))
            {
                GameState.ChangePlayerModel(GameState.Joaat(pa.qs.I()));
                game.Do("tick 12").Do(Open).Do(Changes).Do(Buy);
                var bought = Face(game.Player).ToString();
                // After buying, eye colour + and feature + are clicked, then the buttons at
                // 0.12,0.92 and 0.29,0.08 cancel; the face must match the bought one and no money
                // is taken.
                game.Do(Open).Do("mouse 0.095 0.62\nclick\nmouse 0.095 0.86\nclick").Do("mouse 0.12 0.92\nclick\nmouse 0.29 0.08\nclick\ntick 2");
                Assert.Equal(bought, Face(game.Player).ToString());
                Assert.Equal(4600, game.Money);
                GameState.ChangePlayerModel(game.Player.Model);
                game.Do("tick 12");
                Assert.Equal(bought, Face(game.Player).ToString());
            }
        }

        [Fact]
        public void TheBoughtHeritageIsShownAndAppliedAfterAChangeOfModelAndBack()
        {
            using (var game = new GameRun(new[] { typeof(SurgeryShop) }))
            {
                int male = GameState.Joaat(pa.qs.I());
                GameState.ChangePlayerModel(male);
                game.Do("tick 12").Do(Open).Do("mouse 0.095 0.14\nclick\nclick\nmouse 0.095 0.26\nclick\nclick\nmouse 0.095 0.38\nclick\nclick").Do(Buy);
                // Switching to another model hash and back makes the script apply the first
                // model's saved heritage again.
                GameState.ChangePlayerModel(GameState.Joaat(pa.qs.i()));
                game.Do("tick 12");
                GameState.ChangePlayerModel(male);
                game.Do("tick 12").Do(Open);
                // The two clicks on each of the three rows show as 2 in slots 0, 1, 3 and 4 and as
                // 0.7 in slot 6, while slots 2 and 5 stay 0 and slot 7 stays 0.5.
                Assert.Equal(new[] { 2f, 2f, 0f, 2f, 2f, 0f, 0.7f, 0.5f }, game.Player.HeadBlend.Take(8));
                // The menu draws 2 and 7 at the second and third row positions, so the opened
                // panel shows the saved values.
                Assert.Contains("2@0.07,0.25", GameState.ScreenText);
                Assert.Contains("7@0.07,0.37", GameState.ScreenText);
            }
        }
    }

    public class ClothShopTests
    {
        const string Open = "at 72.3 -1399.1 28.4\ntick 2\nkey E\ntick 3";
        const string TopNext = "mouse 0.095 0.37\nclick", TopPrev = "mouse 0.035 0.37\nclick", HatNext = "mouse 0.095 0.13\nclick";
        const string Pay = "mouse 0.05 0.92\nclick\nmouse 0.30 0.11\nclick\ntick 2";

        static GameRun Start()
        {
            var game = new GameRun(new[] { typeof(ClothShop) });
            GameState.ChangePlayerModel(GameState.Joaat(pa.qs.I()));
            game.Do("tick 2");
            return game;
        }

        [Fact]
        public void CheckingOutChargesTheTotalAndOwnedPiecesAreFreeAfterwards()
        {
            using (var game = Start())
            {
                game.Do(Open).Do(TopNext).Do(Pay);
                Assert.Equal(4900, game.Money);
                // Clicking the row's value at x 0.065 and typing 2 sets top 2 directly; this costs
                // another 100.
                game.Do(Open).Do("mouse 0.065 0.37\nclick\ntype 2\nkey Enter\ntick 2").Do(Pay);
                Assert.Equal(4800, game.Money);
                Assert.Equal(2, game.Player.Components[11][0]);
                // Going back to the already bought top 1 and stepping the hat to prop 0 costs 100
                // in all, so only the hat is charged.
                game.Do(Open).Do(TopPrev).Do(HatNext).Do(Pay);
                Assert.Equal(4700, game.Money);
                Assert.Equal(1, game.Player.Components[11][0]);
                Assert.Equal(0, game.Player.Props[0][0]);
                Assert.NotEqual("", game.Read(pa.qs.aO()));
                Assert.Contains("[" + pa.qs.Bc() + game.Player.Model + "]", game.Read(pa.qs.aR()));
                // Undo puts the earlier top back on the ped.
                game.Do(Open).Do(TopNext).Do("mouse 0.20 0.92\nclick\ntick 2");
                Assert.Equal(1, game.Player.Components[11][0]);
            }
        }

        [Fact]
        public void AnOutfitIsSavedListedWornRenamedAndDeleted()
        {
            using (var game = Start())
            {
                // Opens the outfit list and leaves the mouse at 0.30,0.035, where the following
                // click and keys land.
                const string Manage = "mouse 0.18 0.97\nclick\nmouse 0.30 0.035\ntick 2";
                game.Do(Open).Do("mouse 0.05 0.97\nclick\ntype WORK\nkey Enter\ntick 2");
                Assert.Contains("WORK", game.Read(pa.qs.aR()));
                game.Do(Manage).Do("click\ntick 2");
                Assert.Contains("WORK@", game.Output);
                Assert.Contains(pa.qs.BA() + "WORK", game.Output);
                // Right, a typed name and Enter rename the outfit from WORK to HOME.
                game.Do(Manage).Do("key Right\ntype HOME\nkey Enter\ntick 2");
                Assert.Contains("HOME", game.Read(pa.qs.aR()));
                Assert.DoesNotContain("WORK", game.Read(pa.qs.aR()));
                game.Do("key Delete\ntick 2");
                Assert.Empty(ClothConfig.Outfits);
            }
        }

        [Fact]
        public void TheLookIsRestoredAfterAModelChangeARespawnAndAnArrest()
        {
            using (var game = Start())
            {
                int male = game.Player.Model;
                game.Do(Open).Do(TopNext).Do(Pay);
                GameState.ChangePlayerModel(GameState.Joaat(pa.qs.i()));
                game.Do("tick 3");
                GameState.ChangePlayerModel(male);
                game.Do("tick 3");
                Assert.Equal(1, game.Player.Components[11][0]);
                // Death with respawn, and a busted flag held for two ticks, each precede a wipe of
                // Components, so each top 1 check relies on the script reapplying the look.
                game.Player.Health = 0;
                game.Do("tick 2");
                GameState.Respawn();
                game.Player.Components.Clear();
                game.Do("tick 2");
                Assert.Equal(1, game.Player.Components[11][0]);
                GameState.IsBusted = true;
                game.Do("tick 2");
                GameState.IsBusted = false;
                game.Player.Components.Clear();
                game.Do("tick 2");
                Assert.Equal(1, game.Player.Components[11][0]);
            }
        }
    }
}
