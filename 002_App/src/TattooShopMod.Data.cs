/*
 * Fills the mod's shop and tattoo catalogues in one pass: four shop records, each with a single
 * chair, go into tattooShops, and eleven lists of tattoo entries go into dlcTattoos under keys
 * from TattooStrings. The catalogue is then copied into tattoos, and every tattoo is stamped with
 * its position in its own list and its collection key. PrepareTattoosByZone runs last, after all
 * stamping is done. The three fields are shared with the rest of the partial class, and the order
 * matters: the lists must exist before the stamping loop, and the loop must finish before the zone
 * step starts. Nothing here checks for an earlier call, so running dataStore again appends four
 * more shops while each dlcTattoos key is overwritten with a fresh list.
 */
using System.Collections.Generic;
using System.Linq;
using GTA;
using GTA.Math;
using System.Drawing;

public partial class TattooShopMod : Script
{
    // Data
    void dataStore()
    {
        // The first shop record. All four shops share the same values for Business (false),
        // OwnerJob (TattooStrings.Unassigned()), PedModel (null), FreeColor and BusyColor.
        // Color.FromArgb takes alpha first, so FreeColor is alpha 125 of 255 (about 49% opaque)
        // over RGB 235,235,235, and BusyColor is alpha 110 (about 43%) over RGB 128,0,31. Chairs
        // holds exactly one Chair, which starts with Busy false. Its ChairCoord.W, 22.31, equals
        // this shop's PedHeadingToChairBack. Its Z, 51.9, sits 0.62 above the 51.28 shared by the
        // shop Position, the chair Position and TattooerPos.
        tattooShops.Add(new TattooShop()
        { Business = false, OwnerJob = TattooStrings.Unassigned(), PedModel = null, PedHeadingToChair = 197.46f, PedHeadingToChairBack = 22.31f, Position = new Vector3(1323.27f, -1652.07f, 51.28f), TattooPedSpawnPos = new Vector4(1327.66f, -1654.03f, 51.28f, 42.35f), FreeColor = Color.FromArgb(125, 235, 235, 235), BusyColor = Color.FromArgb(110, 128, 0, 31), Chairs = new List<Chair>(){ new Chair(){ Position = new Vector3(1320.64f, -1653.94f, 51.28f), TattooerPos = new Vector4(1321.84f, -1654.83f, 51.28f, 143.44f), ChairCoord = new Vector4(1321.13f, -1655.12f, 51.9f, 22.31f), Busy = false } } });
        // The second shop follows the first one's layout. ChairCoord.W is 142.55, the same as
        // PedHeadingToChairBack, and ChairCoord.Z is 103.21, which is 102.59 + 0.62 against the
        // floor Z that Position, TattooPedSpawnPos, the chair Position and TattooerPos all use.
        // PedHeadingToChair (328.24) and PedHeadingToChairBack (142.55) differ by 185.69 here,
        // against 175.15 in the first shop. Any change to a chair's seat W should be matched in
        // the shop's PedHeadingToChairBack, because in every shop these two values are the same.
        tattooShops.Add(new TattooShop()
        { Business = false, OwnerJob = TattooStrings.Unassigned(), PedModel = null, PedHeadingToChair = 328.24f, PedHeadingToChairBack = 142.55f, Position = new Vector3(321.61f, 182.82f, 102.59f), TattooPedSpawnPos = new Vector4(321.22f, 184.9f, 102.59f, 166.42f), FreeColor = Color.FromArgb(125, 235, 235, 235), BusyColor = Color.FromArgb(110, 128, 0, 31), Chairs = new List<Chair>(){ new Chair(){ Position = new Vector3(324.74f, 179.39f, 102.59f), TattooerPos = new Vector4(324.97f, 179.58f, 102.59f, 320.43f), ChairCoord = new Vector4(325.83f, 180.63f, 103.21f, 142.55f), Busy = false } } });
        // The third shop. PedHeadingToChair 47.38 and PedHeadingToChairBack 227.38 differ by
        // exactly 180 here, and ChairCoord.W again repeats 227.38. ChairCoord.Z is 20.46, which is
        // 0.63 above the shop floor of 19.83, so the offset is not the same in every shop (0.62 in
        // the first two). Each Chair is built inline with its own Vector3 and Vector4 values, so
        // editing one chair's coordinates leaves the other shops alone.
        tattooShops.Add(new TattooShop()
        { Business = false, OwnerJob = TattooStrings.Unassigned(), PedModel = null, PedHeadingToChair = 47.38f, PedHeadingToChairBack = 227.38f, Position = new Vector3(-3169.77f, 1076.14f, 19.83f), TattooPedSpawnPos = new Vector4(-3174.33f, 1074.58f, 19.83f, 251.8f), FreeColor = Color.FromArgb(125, 235, 235, 235), BusyColor = Color.FromArgb(110, 128, 0, 31), Chairs = new List<Chair>(){ new Chair(){ Position = new Vector3(-3168.68f, 1077.88f, 19.83f), TattooerPos = new Vector4(-3168.82f, 1078.09f, 19.83f, 52.15f), ChairCoord = new Vector4(-3169.75f, 1078.94f, 20.46f, 227.38f), Busy = false } } });
        // The fourth and last shop appended. Shops go into tattooShops in call order, so on a
        // first run this one ends up at index 3, assuming the list started empty. Its seat values
        // follow the same rules: ChairCoord.W 16.03 equals PedHeadingToChairBack, and ChairCoord.Z
        // is 4.58 = 3.95 + 0.63. PedHeadingToChair 192.95 is 176.92 away from
        // PedHeadingToChairBack. A second call to dataStore would add four more records with the
        // same coordinates, because Add never checks for existing entries.
        tattooShops.Add(new TattooShop()
        { Business = false, OwnerJob = TattooStrings.Unassigned(), PedModel = null, PedHeadingToChair = 192.95f, PedHeadingToChairBack = 16.03f, Position = new Vector3(-1154.23f, -1426.1f, 3.95f), TattooPedSpawnPos = new Vector4(-1149.71f, -1427.26f, 3.95f, 39.5f), FreeColor = Color.FromArgb(125, 235, 235, 235), BusyColor = Color.FromArgb(110, 128, 0, 31), Chairs = new List<Chair>(){ new Chair(){ Position = new Vector3(-1156.21f, -1427.18f, 3.95f), TattooerPos = new Vector4(-1156.22f, -1427.28f, 3.95f, 187.62f), ChairCoord = new Vector4(-1155.87f, -1428.75f, 4.58f, 16.03f), Busy = false } } });

        // The first collection: 26 entries, which the loop at the end stamps with OriginalIndex 0
        // through 25. Assigning through the indexer replaces any list already stored under this
        // key instead of throwing, so two collection keys that compared equal would leave only the
        // later list. Entries in this list use all six zones and both animations, and every entry
        // has Price 500 and RemovePrice 750. Entry order matters: reordering entries changes the
        // OriginalIndex each tattoo receives.
        dlcTattoos[TattooStrings.Collection1()] = new List<Tattoo> {
            new Tattoo() {
                // Each Tattoo entry has the same shape. Name, Label and NameHash come from
                // per-entry TattooStrings methods. Zone and Anim come from a small set of shared
                // methods. Price 500 with RemovePrice 750 means removal costs 250 more, 1.5 times
                // the price. Camera is a two-element Vector3 array. Even when the values repeat
                // across entries, each `new[]` makes a separate array, so changing one tattoo's
                // Camera elements never changes another's. OriginalIndex and OverlayCollection are
                // left unset here and are filled in by the loop at the end of this method.
                Name = TattooStrings.Name1_1(), Label = TattooStrings.Label1_1(), NameHash = TattooStrings.Hash1_1(), Zone = TattooStrings.Zone1(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim1(),
                Camera = new[] { new Vector3(0.1f, -0.55f, -0.35f), new Vector3(0.1f, -0.555f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name1_2(), Label = TattooStrings.Label1_2(), NameHash = TattooStrings.Hash1_2(), Zone = TattooStrings.Zone1(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim1(),
                Camera = new[] { new Vector3(0.15f, -0.58f, -0.43f), new Vector3(0.1f, -0.585f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name1_3(), Label = TattooStrings.Label1_3(), NameHash = TattooStrings.Hash1_3(), Zone = TattooStrings.Zone1(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(-0.25f, 0.725f, -0.43f), new Vector3(-0.05f, 0.61f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name1_4(), Label = TattooStrings.Label1_4(), NameHash = TattooStrings.Hash1_4(), Zone = TattooStrings.Zone1(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(-0.05f, 0.6f, -0.3f), new Vector3(-0.05f, 0.61f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name1_5(), Label = TattooStrings.Label1_5(), NameHash = TattooStrings.Hash1_5(), Zone = TattooStrings.Zone2(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(-0.12f, 0.6f, -0.68f), new Vector3(-0.12f, 0.65f, -0.725f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name1_6(), Label = TattooStrings.Label1_6(), NameHash = TattooStrings.Hash1_6(), Zone = TattooStrings.Zone2(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim1(),
                Camera = new[] { new Vector3(-0.7f, -0.4f, -0.88f), new Vector3(-0.2f, -0.21f, -0.8f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name1_7(), Label = TattooStrings.Label1_7(), NameHash = TattooStrings.Hash1_7(), Zone = TattooStrings.Zone3(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(0.55f, 0.78f, -0.7f), new Vector3(0.2f, 0.21f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name1_8(), Label = TattooStrings.Label1_8(), NameHash = TattooStrings.Hash1_8(), Zone = TattooStrings.Zone3(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(0.035f, 0.6f, -0.625f), new Vector3(0.075f, 0.61f, -0.75f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name1_9(), Label = TattooStrings.Label1_9(), NameHash = TattooStrings.Hash1_9(), Zone = TattooStrings.Zone4(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim1(),
                Camera = new[] { new Vector3(0.1f, -0.4f, -0.1f), new Vector3(0.1f, -0.41f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name1_10(), Label = TattooStrings.Label1_10(), NameHash = TattooStrings.Hash1_10(), Zone = TattooStrings.Zone4(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim1(),
                Camera = new[] { new Vector3(0.1f, -0.4f, -0.1f), new Vector3(0.1f, -0.41f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name1_11(), Label = TattooStrings.Label1_11(), NameHash = TattooStrings.Hash1_11(), Zone = TattooStrings.Zone4(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim1(),
                Camera = new[] { new Vector3(0.1f, -0.4f, -0.1f), new Vector3(0.1f, -0.41f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name1_12(), Label = TattooStrings.Label1_12(), NameHash = TattooStrings.Hash1_12(), Zone = TattooStrings.Zone4(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(-0.05f, 0.4f, -0.1f), new Vector3(-0.05f, 0.41f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name1_13(), Label = TattooStrings.Label1_13(), NameHash = TattooStrings.Hash1_13(), Zone = TattooStrings.Zone4(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim1(),
                Camera = new[] { new Vector3(0.1f, -0.4f, -0.1f), new Vector3(0.1f, -0.41f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name1_14(), Label = TattooStrings.Label1_14(), NameHash = TattooStrings.Hash1_14(), Zone = TattooStrings.Zone4(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim1(),
                Camera = new[] { new Vector3(0.1f, -0.4f, -0.1f), new Vector3(0.1f, -0.41f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name1_15(), Label = TattooStrings.Label1_15(), NameHash = TattooStrings.Hash1_15(), Zone = TattooStrings.Zone4(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim1(),
                Camera = new[] { new Vector3(0.1f, -0.4f, -0.1f), new Vector3(0.1f, -0.41f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name1_16(), Label = TattooStrings.Label1_16(), NameHash = TattooStrings.Hash1_16(), Zone = TattooStrings.Zone4(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim1(),
                Camera = new[] { new Vector3(0.1f, -0.4f, -0.1f), new Vector3(0.1f, -0.41f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name1_17(), Label = TattooStrings.Label1_17(), NameHash = TattooStrings.Hash1_17(), Zone = TattooStrings.Zone4(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim1(),
                Camera = new[] { new Vector3(0.1f, -0.4f, -0.1f), new Vector3(0.1f, -0.41f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name1_18(), Label = TattooStrings.Label1_18(), NameHash = TattooStrings.Hash1_18(), Zone = TattooStrings.Zone4(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim1(),
                Camera = new[] { new Vector3(0.1f, -0.4f, -0.1f), new Vector3(0.1f, -0.41f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name1_19(), Label = TattooStrings.Label1_19(), NameHash = TattooStrings.Hash1_19(), Zone = TattooStrings.Zone4(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(-0.05f, 0.4f, -0.1f), new Vector3(-0.05f, 0.41f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name1_20(), Label = TattooStrings.Label1_20(), NameHash = TattooStrings.Hash1_20(), Zone = TattooStrings.Zone4(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(-0.05f, 0.4f, -0.1f), new Vector3(-0.05f, 0.41f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name1_21(), Label = TattooStrings.Label1_21(), NameHash = TattooStrings.Hash1_21(), Zone = TattooStrings.Zone1(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim1(),
                Camera = new[] { new Vector3(0.35f, -0.75f, -0.785f), new Vector3(0.05f, -0.68f, -0.785f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name1_22(), Label = TattooStrings.Label1_22(), NameHash = TattooStrings.Hash1_22(), Zone = TattooStrings.Zone1(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim1(),
                Camera = new[] { new Vector3(-0.35f, -0.6f, -0.785f), new Vector3(0.05f, -0.5f, -0.785f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name1_23(), Label = TattooStrings.Label1_23(), NameHash = TattooStrings.Hash1_23(), Zone = TattooStrings.Zone3(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(0.035f, 0.6f, -0.625f), new Vector3(0.075f, 0.61f, -0.75f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name1_24(), Label = TattooStrings.Label1_24(), NameHash = TattooStrings.Hash1_24(), Zone = TattooStrings.Zone2(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(-0.12f, 0.6f, -0.68f), new Vector3(-0.12f, 0.65f, -0.725f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name1_25(), Label = TattooStrings.Label1_25(), NameHash = TattooStrings.Hash1_25(), Zone = TattooStrings.Zone5(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(-0.05f, -0.55f, -0.25f), new Vector3(-0.05f, -0.525f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name1_26(), Label = TattooStrings.Label1_26(), NameHash = TattooStrings.Hash1_26(), Zone = TattooStrings.Zone6(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(-0.05f, -0.55f, -0.25f), new Vector3(-0.05f, -0.525f, -0.6f) }
            }
        };
        // The second collection: 44 entries, stamped later with OriginalIndex 0 through 43.
        // Indices restart at zero for every collection, so this list's first tattoo gets 0, not
        // 26. A tattoo is therefore only identified by OriginalIndex together with
        // OverlayCollection. This list uses all six zones and both animations, and every entry
        // again has Price 500 and RemovePrice 750.
        dlcTattoos[TattooStrings.Collection2()] = new List<Tattoo> {
            new Tattoo() {
                // The first entry of the second collection. Its Camera values, (-0.05, 0.4, -0.1)
                // and (-0.05, 0.41, -0.6), are the same as those of the twelfth, nineteenth and
                // twentieth entries of the first collection, but each entry still gets its own
                // array. Its NameHash comes from its own TattooStrings method, and the stamping
                // loop later gives it OriginalIndex 0 and OverlayCollection equal to
                // TattooStrings.Collection2().
                Name = TattooStrings.Name2_1(), Label = TattooStrings.Label2_1(), NameHash = TattooStrings.Hash2_1(), Zone = TattooStrings.Zone4(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(-0.05f, 0.4f, -0.1f), new Vector3(-0.05f, 0.41f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name2_2(), Label = TattooStrings.Label2_2(), NameHash = TattooStrings.Hash2_2(), Zone = TattooStrings.Zone3(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(0.7f, 0.48f, -0.83f), new Vector3(0.2f, 0.47f, -0.68f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name2_3(), Label = TattooStrings.Label2_3(), NameHash = TattooStrings.Hash2_3(), Zone = TattooStrings.Zone4(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim1(),
                Camera = new[] { new Vector3(-0.1f, -0.5f, -0.32f), new Vector3(-0.1f, -0.505f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name2_4(), Label = TattooStrings.Label2_4(), NameHash = TattooStrings.Hash2_4(), Zone = TattooStrings.Zone2(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim1(),
                Camera = new[] { new Vector3(-0.9f, -0.1f, -0.8f), new Vector3(-0.2f, -0.3f, -0.69f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name2_5(), Label = TattooStrings.Label2_5(), NameHash = TattooStrings.Hash2_5(), Zone = TattooStrings.Zone3(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(0.035f, 0.6f, -0.625f), new Vector3(0.075f, 0.61f, -0.75f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name2_6(), Label = TattooStrings.Label2_6(), NameHash = TattooStrings.Hash2_6(), Zone = TattooStrings.Zone1(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim1(),
                Camera = new[] { new Vector3(-0.35f, -0.67f, -0.765f), new Vector3(-0.05f, -0.51f, -0.785f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name2_7(), Label = TattooStrings.Label2_7(), NameHash = TattooStrings.Hash2_7(), Zone = TattooStrings.Zone4(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim1(),
                Camera = new[] { new Vector3(0.7f, -0.38f, -0.76f), new Vector3(0.2f, -0.39f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name2_8(), Label = TattooStrings.Label2_8(), NameHash = TattooStrings.Hash2_8(), Zone = TattooStrings.Zone2(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim1(),
                Camera = new[] { new Vector3(-0.225f, -0.28f, -0.35f), new Vector3(-0.15f, -0.285f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name2_9(), Label = TattooStrings.Label2_9(), NameHash = TattooStrings.Hash2_9(), Zone = TattooStrings.Zone3(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(0.485f, 0.88f, -0.7f), new Vector3(0.2f, 0.21f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name2_10(), Label = TattooStrings.Label2_10(), NameHash = TattooStrings.Hash2_10(), Zone = TattooStrings.Zone5(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(-0.05f, -0.55f, -0.25f), new Vector3(-0.05f, -0.525f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name2_11(), Label = TattooStrings.Label2_11(), NameHash = TattooStrings.Hash2_11(), Zone = TattooStrings.Zone3(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim1(),
                Camera = new[] { new Vector3(0.225f, -0.28f, -0.35f), new Vector3(0.15f, -0.285f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name2_12(), Label = TattooStrings.Label2_12(), NameHash = TattooStrings.Hash2_12(), Zone = TattooStrings.Zone4(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(-0.08f, 0.5f, -0.4f), new Vector3(-0.08f, 0.51f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name2_13(), Label = TattooStrings.Label2_13(), NameHash = TattooStrings.Hash2_13(), Zone = TattooStrings.Zone4(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(-0.08f, 0.5f, -0.3f), new Vector3(-0.08f, 0.51f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name2_14(), Label = TattooStrings.Label2_14(), NameHash = TattooStrings.Hash2_14(), Zone = TattooStrings.Zone4(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim1(),
                Camera = new[] { new Vector3(0.1f, -0.4f, -0.1f), new Vector3(0.1f, -0.41f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name2_15(), Label = TattooStrings.Label2_15(), NameHash = TattooStrings.Hash2_15(), Zone = TattooStrings.Zone3(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim1(),
                Camera = new[] { new Vector3(0.4f, -0.4f, -0.18f), new Vector3(0.2f, -0.41f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name2_16(), Label = TattooStrings.Label2_16(), NameHash = TattooStrings.Hash2_16(), Zone = TattooStrings.Zone2(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(0.05f, 0.5f, -1f), new Vector3(-0.3f, 0.66f, -0.7f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name2_17(), Label = TattooStrings.Label2_17(), NameHash = TattooStrings.Hash2_17(), Zone = TattooStrings.Zone2(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(-0.12f, 0.6f, -0.68f), new Vector3(-0.12f, 0.65f, -0.725f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name2_18(), Label = TattooStrings.Label2_18(), NameHash = TattooStrings.Hash2_18(), Zone = TattooStrings.Zone5(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(-0.05f, -0.55f, -0.25f), new Vector3(-0.05f, -0.525f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name2_19(), Label = TattooStrings.Label2_19(), NameHash = TattooStrings.Hash2_19(), Zone = TattooStrings.Zone1(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim1(),
                Camera = new[] { new Vector3(0.15f, -0.58f, -0.43f), new Vector3(0.1f, -0.585f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name2_20(), Label = TattooStrings.Label2_20(), NameHash = TattooStrings.Hash2_20(), Zone = TattooStrings.Zone3(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim1(),
                Camera = new[] { new Vector3(0.225f, -0.28f, -0.35f), new Vector3(0.15f, -0.285f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name2_21(), Label = TattooStrings.Label2_21(), NameHash = TattooStrings.Hash2_21(), Zone = TattooStrings.Zone4(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(0.05f, 0.5f, -0.2f), new Vector3(0.05f, 0.51f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name2_22(), Label = TattooStrings.Label2_22(), NameHash = TattooStrings.Hash2_22(), Zone = TattooStrings.Zone4(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(-0.1f, 0.5f, -0.2f), new Vector3(-0.1f, 0.51f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name2_23(), Label = TattooStrings.Label2_23(), NameHash = TattooStrings.Hash2_23(), Zone = TattooStrings.Zone2(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(-0.4f, 0.88f, -0.78f), new Vector3(-0.2f, 0.21f, -0.65f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name2_24(), Label = TattooStrings.Label2_24(), NameHash = TattooStrings.Hash2_24(), Zone = TattooStrings.Zone2(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim1(),
                Camera = new[] { new Vector3(-0.75f, 0f, -0.944f), new Vector3(-0.2f, -0.451f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name2_25(), Label = TattooStrings.Label2_25(), NameHash = TattooStrings.Hash2_25(), Zone = TattooStrings.Zone4(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim1(),
                Camera = new[] { new Vector3(-0.17f, -0.25f, -0.435f), new Vector3(-0.17f, -0.255f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name2_26(), Label = TattooStrings.Label2_26(), NameHash = TattooStrings.Hash2_26(), Zone = TattooStrings.Zone4(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(-0.08f, 0.2f, -0.45f), new Vector3(-0.08f, 0.21f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name2_27(), Label = TattooStrings.Label2_27(), NameHash = TattooStrings.Hash2_27(), Zone = TattooStrings.Zone4(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(-0.08f, 0.5f, -0.4f), new Vector3(-0.08f, 0.51f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name2_28(), Label = TattooStrings.Label2_28(), NameHash = TattooStrings.Hash2_28(), Zone = TattooStrings.Zone4(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(-0.01f, 0.5f, -0.3f), new Vector3(-0.01f, 0.51f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name2_29(), Label = TattooStrings.Label2_29(), NameHash = TattooStrings.Hash2_29(), Zone = TattooStrings.Zone4(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim1(),
                Camera = new[] { new Vector3(0.1f, -0.4f, -0.1f), new Vector3(0.1f, -0.41f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name2_30(), Label = TattooStrings.Label2_30(), NameHash = TattooStrings.Hash2_30(), Zone = TattooStrings.Zone2(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim1(),
                Camera = new[] { new Vector3(-0.12f, -0.25f, -0.35f), new Vector3(-0.12f, -0.255f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name2_31(), Label = TattooStrings.Label2_31(), NameHash = TattooStrings.Hash2_31(), Zone = TattooStrings.Zone4(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim1(),
                Camera = new[] { new Vector3(-0.12f, -0.25f, -0.35f), new Vector3(-0.12f, -0.255f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name2_32(), Label = TattooStrings.Label2_32(), NameHash = TattooStrings.Hash2_32(), Zone = TattooStrings.Zone3(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(0.4f, 0.88f, -0.78f), new Vector3(0.2f, 0.21f, -0.65f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name2_33(), Label = TattooStrings.Label2_33(), NameHash = TattooStrings.Hash2_33(), Zone = TattooStrings.Zone2(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(-0.4f, 0.88f, -0.78f), new Vector3(-0.2f, 0.21f, -0.65f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name2_34(), Label = TattooStrings.Label2_34(), NameHash = TattooStrings.Hash2_34(), Zone = TattooStrings.Zone6(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(0.55f, -0.65f, -0.65f), new Vector3(-0.05f, -0.625f, -0.65f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name2_35(), Label = TattooStrings.Label2_35(), NameHash = TattooStrings.Hash2_35(), Zone = TattooStrings.Zone2(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim1(),
                Camera = new[] { new Vector3(-0.86f, -0.35f, -0.5f), new Vector3(-0.2f, -0.36f, -0.7f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name2_36(), Label = TattooStrings.Label2_36(), NameHash = TattooStrings.Hash2_36(), Zone = TattooStrings.Zone5(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(-0.05f, -0.55f, -0.25f), new Vector3(-0.05f, -0.525f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name2_37(), Label = TattooStrings.Label2_37(), NameHash = TattooStrings.Hash2_37(), Zone = TattooStrings.Zone4(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(-0.12f, 0.25f, -0.35f), new Vector3(-0.12f, 0.255f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name2_38(), Label = TattooStrings.Label2_38(), NameHash = TattooStrings.Hash2_38(), Zone = TattooStrings.Zone6(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(-0.25f, -0.55f, -0.25f), new Vector3(0f, -0.525f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name2_39(), Label = TattooStrings.Label2_39(), NameHash = TattooStrings.Hash2_39(), Zone = TattooStrings.Zone2(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(-0.4f, 0.88f, -0.78f), new Vector3(-0.2f, 0.21f, -0.65f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name2_40(), Label = TattooStrings.Label2_40(), NameHash = TattooStrings.Hash2_40(), Zone = TattooStrings.Zone3(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(0.4f, 0.88f, -0.78f), new Vector3(0.2f, 0.21f, -0.65f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name2_41(), Label = TattooStrings.Label2_41(), NameHash = TattooStrings.Hash2_41(), Zone = TattooStrings.Zone3(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim1(),
                Camera = new[] { new Vector3(0.3f, -0.46f, -0.4f), new Vector3(0.3f, -0.5f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name2_42(), Label = TattooStrings.Label2_42(), NameHash = TattooStrings.Hash2_42(), Zone = TattooStrings.Zone4(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(-0.08f, 0.5f, -0.4f), new Vector3(-0.08f, 0.51f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name2_43(), Label = TattooStrings.Label2_43(), NameHash = TattooStrings.Hash2_43(), Zone = TattooStrings.Zone4(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim1(),
                Camera = new[] { new Vector3(0.1f, -0.4f, -0.1f), new Vector3(0.1f, -0.41f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name2_44(), Label = TattooStrings.Label2_44(), NameHash = TattooStrings.Hash2_44(), Zone = TattooStrings.Zone2(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim1(),
                Camera = new[] { new Vector3(-0.12f, -0.25f, -0.35f), new Vector3(-0.12f, -0.255f, -0.6f) }
            }
        };
        // The third collection is the largest list here, with 61 entries that the loop later
        // stamps with OriginalIndex 0 through 60. All six zones and both animations appear in it,
        // and every entry has Price 500 and RemovePrice 750. Several entries repeat Camera values
        // exactly, for example (0f, -0.48f, -0.35f) paired with (0f, -0.49f, -0.6f) across many
        // Zone4 entries. Since each entry owns its array, adjusting one of them is a local change.
        dlcTattoos[TattooStrings.Collection3()] = new List<Tattoo> {
            new Tattoo() {
                // The first entry of the third collection, with Zone4 and Anim1. Its Camera pair,
                // (0.11, -0.48, -0.35) and (0.11, -0.49, -0.6), differs from the second entry's
                // pair only in X (0.11 against 0). After the final loop,
                // dlcTattoos[TattooStrings.Collection3()][0] and
                // tattoos[TattooStrings.Collection3()][0] are this same object.
                Name = TattooStrings.Name3_1(), Label = TattooStrings.Label3_1(), NameHash = TattooStrings.Hash3_1(), Zone = TattooStrings.Zone4(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim1(),
                Camera = new[] { new Vector3(0.11f, -0.48f, -0.35f), new Vector3(0.11f, -0.49f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name3_2(), Label = TattooStrings.Label3_2(), NameHash = TattooStrings.Hash3_2(), Zone = TattooStrings.Zone4(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim1(),
                Camera = new[] { new Vector3(0f, -0.48f, -0.35f), new Vector3(0f, -0.49f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name3_3(), Label = TattooStrings.Label3_3(), NameHash = TattooStrings.Hash3_3(), Zone = TattooStrings.Zone5(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim1(),
                Camera = new[] { new Vector3(-0.1f, 0.41f, 0.2f), new Vector3(-0.1f, 0.4f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name3_4(), Label = TattooStrings.Label3_4(), NameHash = TattooStrings.Hash3_4(), Zone = TattooStrings.Zone4(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim1(),
                Camera = new[] { new Vector3(0.1f, -0.4f, -0.1f), new Vector3(0.1f, -0.41f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name3_5(), Label = TattooStrings.Label3_5(), NameHash = TattooStrings.Hash3_5(), Zone = TattooStrings.Zone6(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim1(),
                Camera = new[] { new Vector3(0.17f, 0.55f, 0.12f), new Vector3(0.17f, 0.54f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name3_6(), Label = TattooStrings.Label3_6(), NameHash = TattooStrings.Hash3_6(), Zone = TattooStrings.Zone4(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim1(),
                Camera = new[] { new Vector3(0f, -0.48f, -0.35f), new Vector3(0f, -0.49f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name3_7(), Label = TattooStrings.Label3_7(), NameHash = TattooStrings.Hash3_7(), Zone = TattooStrings.Zone4(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(-0.05f, 0.2f, -0.3f), new Vector3(-0.05f, 0.21f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name3_8(), Label = TattooStrings.Label3_8(), NameHash = TattooStrings.Hash3_8(), Zone = TattooStrings.Zone3(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(0.4f, 0.88f, -0.78f), new Vector3(0.2f, 0.21f, -0.65f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name3_9(), Label = TattooStrings.Label3_9(), NameHash = TattooStrings.Hash3_9(), Zone = TattooStrings.Zone4(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(-0.05f, 0.215f, -0.15f), new Vector3(-0.05f, 0.365f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name3_10(), Label = TattooStrings.Label3_10(), NameHash = TattooStrings.Hash3_10(), Zone = TattooStrings.Zone1(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim1(),
                Camera = new[] { new Vector3(-0.5f, -0.65f, -0.88f), new Vector3(-0.2f, -0.645f, -0.78f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name3_11(), Label = TattooStrings.Label3_11(), NameHash = TattooStrings.Hash3_11(), Zone = TattooStrings.Zone4(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim1(),
                Camera = new[] { new Vector3(0f, -0.28f, -0.42f), new Vector3(0f, -0.285f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name3_12(), Label = TattooStrings.Label3_12(), NameHash = TattooStrings.Hash3_12(), Zone = TattooStrings.Zone4(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(-0.05f, 0.215f, -0.15f), new Vector3(-0.05f, 0.365f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name3_13(), Label = TattooStrings.Label3_13(), NameHash = TattooStrings.Hash3_13(), Zone = TattooStrings.Zone2(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim1(),
                Camera = new[] { new Vector3(-0.2f, -0.25f, -0.35f), new Vector3(-0.2f, -0.255f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name3_14(), Label = TattooStrings.Label3_14(), NameHash = TattooStrings.Hash3_14(), Zone = TattooStrings.Zone4(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim1(),
                Camera = new[] { new Vector3(0f, -0.48f, -0.35f), new Vector3(0f, -0.49f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name3_15(), Label = TattooStrings.Label3_15(), NameHash = TattooStrings.Hash3_15(), Zone = TattooStrings.Zone3(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(0.4f, 0.88f, -0.78f), new Vector3(0.2f, 0.21f, -0.65f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name3_16(), Label = TattooStrings.Label3_16(), NameHash = TattooStrings.Hash3_16(), Zone = TattooStrings.Zone5(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(-0.05f, -0.55f, -0.25f), new Vector3(-0.05f, -0.525f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name3_17(), Label = TattooStrings.Label3_17(), NameHash = TattooStrings.Hash3_17(), Zone = TattooStrings.Zone2(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(-0.415f, 0.95f, -0.63f), new Vector3(-0.36f, 0.56f, -0.65f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name3_18(), Label = TattooStrings.Label3_18(), NameHash = TattooStrings.Hash3_18(), Zone = TattooStrings.Zone4(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(-0.05f, 0.215f, -0.15f), new Vector3(-0.05f, 0.365f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name3_19(), Label = TattooStrings.Label3_19(), NameHash = TattooStrings.Hash3_19(), Zone = TattooStrings.Zone4(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim1(),
                Camera = new[] { new Vector3(0f, -0.55f, -0.35f), new Vector3(0f, -0.555f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name3_20(), Label = TattooStrings.Label3_20(), NameHash = TattooStrings.Hash3_20(), Zone = TattooStrings.Zone4(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim1(),
                Camera = new[] { new Vector3(0f, -0.55f, -0.35f), new Vector3(0f, -0.555f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name3_21(), Label = TattooStrings.Label3_21(), NameHash = TattooStrings.Hash3_21(), Zone = TattooStrings.Zone2(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(-0.415f, 0.95f, -0.63f), new Vector3(-0.36f, 0.56f, -0.65f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name3_22(), Label = TattooStrings.Label3_22(), NameHash = TattooStrings.Hash3_22(), Zone = TattooStrings.Zone4(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(-0.05f, 0.215f, -0.15f), new Vector3(-0.05f, 0.365f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name3_23(), Label = TattooStrings.Label3_23(), NameHash = TattooStrings.Hash3_23(), Zone = TattooStrings.Zone6(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(-0.05f, -0.55f, -0.25f), new Vector3(-0.05f, -0.525f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name3_24(), Label = TattooStrings.Label3_24(), NameHash = TattooStrings.Hash3_24(), Zone = TattooStrings.Zone4(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim1(),
                Camera = new[] { new Vector3(0f, -0.48f, -0.35f), new Vector3(0f, -0.49f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name3_25(), Label = TattooStrings.Label3_25(), NameHash = TattooStrings.Hash3_25(), Zone = TattooStrings.Zone2(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim1(),
                Camera = new[] { new Vector3(-0.7f, -0.4f, -0.18f), new Vector3(-0.2f, -0.41f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name3_26(), Label = TattooStrings.Label3_26(), NameHash = TattooStrings.Hash3_26(), Zone = TattooStrings.Zone2(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim1(),
                Camera = new[] { new Vector3(-0.7f, -0.4f, -0.18f), new Vector3(-0.2f, -0.41f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name3_27(), Label = TattooStrings.Label3_27(), NameHash = TattooStrings.Hash3_27(), Zone = TattooStrings.Zone4(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim1(),
                Camera = new[] { new Vector3(0f, -0.48f, -0.35f), new Vector3(0f, -0.49f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name3_28(), Label = TattooStrings.Label3_28(), NameHash = TattooStrings.Hash3_28(), Zone = TattooStrings.Zone5(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(-0.45f, -0.55f, -0.375f), new Vector3(-0.05f, -0.525f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name3_29(), Label = TattooStrings.Label3_29(), NameHash = TattooStrings.Hash3_29(), Zone = TattooStrings.Zone6(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(0.58f, -0.5f, -0.375f), new Vector3(0.05f, -0.525f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name3_30(), Label = TattooStrings.Label3_30(), NameHash = TattooStrings.Hash3_30(), Zone = TattooStrings.Zone4(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim1(),
                Camera = new[] { new Vector3(0.1f, -0.55f, -0.35f), new Vector3(0.1f, -0.555f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name3_31(), Label = TattooStrings.Label3_31(), NameHash = TattooStrings.Hash3_31(), Zone = TattooStrings.Zone4(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(-0.05f, 0.215f, -0.15f), new Vector3(-0.05f, 0.365f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name3_32(), Label = TattooStrings.Label3_32(), NameHash = TattooStrings.Hash3_32(), Zone = TattooStrings.Zone4(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim1(),
                Camera = new[] { new Vector3(0.1f, -0.4f, -0.1f), new Vector3(0.1f, -0.41f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name3_33(), Label = TattooStrings.Label3_33(), NameHash = TattooStrings.Hash3_33(), Zone = TattooStrings.Zone4(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim1(),
                Camera = new[] { new Vector3(0f, -0.48f, -0.35f), new Vector3(0f, -0.49f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name3_34(), Label = TattooStrings.Label3_34(), NameHash = TattooStrings.Hash3_34(), Zone = TattooStrings.Zone3(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(0.485f, 0.88f, -0.7f), new Vector3(0.2f, 0.21f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name3_35(), Label = TattooStrings.Label3_35(), NameHash = TattooStrings.Hash3_35(), Zone = TattooStrings.Zone4(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim1(),
                Camera = new[] { new Vector3(-0.1f, -0.48f, -0.35f), new Vector3(-0.1f, -0.49f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name3_36(), Label = TattooStrings.Label3_36(), NameHash = TattooStrings.Hash3_36(), Zone = TattooStrings.Zone2(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(-0.435f, 0.88f, -0.7f), new Vector3(-0.2f, 0.21f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name3_37(), Label = TattooStrings.Label3_37(), NameHash = TattooStrings.Hash3_37(), Zone = TattooStrings.Zone5(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(-0.05f, -0.55f, -0.25f), new Vector3(-0.05f, -0.525f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name3_38(), Label = TattooStrings.Label3_38(), NameHash = TattooStrings.Hash3_38(), Zone = TattooStrings.Zone5(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim1(),
                Camera = new[] { new Vector3(-0.1f, 0.41f, 0.2f), new Vector3(-0.1f, 0.4f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name3_39(), Label = TattooStrings.Label3_39(), NameHash = TattooStrings.Hash3_39(), Zone = TattooStrings.Zone1(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(-0.25f, 0.725f, -0.58f), new Vector3(-0.05f, 0.61f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name3_40(), Label = TattooStrings.Label3_40(), NameHash = TattooStrings.Hash3_40(), Zone = TattooStrings.Zone4(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim1(),
                Camera = new[] { new Vector3(0.1f, -0.4f, -0.1f), new Vector3(0.1f, -0.41f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name3_41(), Label = TattooStrings.Label3_41(), NameHash = TattooStrings.Hash3_41(), Zone = TattooStrings.Zone6(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim1(),
                Camera = new[] { new Vector3(0.15f, 0.45f, 0.32f), new Vector3(0.15f, 0.44f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name3_42(), Label = TattooStrings.Label3_42(), NameHash = TattooStrings.Hash3_42(), Zone = TattooStrings.Zone4(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim1(),
                Camera = new[] { new Vector3(0f, -0.48f, -0.35f), new Vector3(0f, -0.49f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name3_43(), Label = TattooStrings.Label3_43(), NameHash = TattooStrings.Hash3_43(), Zone = TattooStrings.Zone3(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim1(),
                Camera = new[] { new Vector3(0.7f, -0.4f, -0.18f), new Vector3(0.2f, -0.41f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name3_44(), Label = TattooStrings.Label3_44(), NameHash = TattooStrings.Hash3_44(), Zone = TattooStrings.Zone4(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(-0.05f, 0.2f, -0.3f), new Vector3(-0.05f, 0.21f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name3_45(), Label = TattooStrings.Label3_45(), NameHash = TattooStrings.Hash3_45(), Zone = TattooStrings.Zone5(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim1(),
                Camera = new[] { new Vector3(-0.1f, 0.41f, 0.2f), new Vector3(-0.1f, 0.4f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name3_46(), Label = TattooStrings.Label3_46(), NameHash = TattooStrings.Hash3_46(), Zone = TattooStrings.Zone2(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim1(),
                Camera = new[] { new Vector3(-0.7f, -0.4f, -0.18f), new Vector3(-0.2f, -0.41f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name3_47(), Label = TattooStrings.Label3_47(), NameHash = TattooStrings.Hash3_47(), Zone = TattooStrings.Zone3(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(0.4f, 0.88f, -0.38f), new Vector3(0.2f, 0.21f, -0.65f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name3_48(), Label = TattooStrings.Label3_48(), NameHash = TattooStrings.Hash3_48(), Zone = TattooStrings.Zone3(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim1(),
                Camera = new[] { new Vector3(0.7f, -0.4f, -0.18f), new Vector3(0.2f, -0.41f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name3_49(), Label = TattooStrings.Label3_49(), NameHash = TattooStrings.Hash3_49(), Zone = TattooStrings.Zone6(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(0.72f, -0.49f, -0.45f), new Vector3(-0.05f, -0.485f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name3_50(), Label = TattooStrings.Label3_50(), NameHash = TattooStrings.Hash3_50(), Zone = TattooStrings.Zone3(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(0.4f, 0.88f, -0.78f), new Vector3(0.2f, 0.21f, -0.65f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name3_51(), Label = TattooStrings.Label3_51(), NameHash = TattooStrings.Hash3_51(), Zone = TattooStrings.Zone4(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim1(),
                Camera = new[] { new Vector3(0f, -0.48f, -0.35f), new Vector3(0f, -0.49f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name3_52(), Label = TattooStrings.Label3_52(), NameHash = TattooStrings.Hash3_52(), Zone = TattooStrings.Zone1(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim1(),
                Camera = new[] { new Vector3(0.15f, -0.58f, -0.43f), new Vector3(0.1f, -0.585f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name3_53(), Label = TattooStrings.Label3_53(), NameHash = TattooStrings.Hash3_53(), Zone = TattooStrings.Zone4(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim1(),
                Camera = new[] { new Vector3(0.1f, -0.4f, -0.1f), new Vector3(0.1f, -0.41f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name3_54(), Label = TattooStrings.Label3_54(), NameHash = TattooStrings.Hash3_54(), Zone = TattooStrings.Zone2(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim1(),
                Camera = new[] { new Vector3(-0.2f, -0.25f, -0.35f), new Vector3(-0.2f, -0.255f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name3_55(), Label = TattooStrings.Label3_55(), NameHash = TattooStrings.Hash3_55(), Zone = TattooStrings.Zone3(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(0.4f, 0.88f, -0.78f), new Vector3(0.2f, 0.21f, -0.65f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name3_56(), Label = TattooStrings.Label3_56(), NameHash = TattooStrings.Hash3_56(), Zone = TattooStrings.Zone2(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(-0.4f, 0.88f, -0.78f), new Vector3(-0.2f, 0.21f, -0.65f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name3_57(), Label = TattooStrings.Label3_57(), NameHash = TattooStrings.Hash3_57(), Zone = TattooStrings.Zone5(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim1(),
                Camera = new[] { new Vector3(-0.1f, 0.41f, 0.2f), new Vector3(-0.1f, 0.4f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name3_58(), Label = TattooStrings.Label3_58(), NameHash = TattooStrings.Hash3_58(), Zone = TattooStrings.Zone5(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim1(),
                Camera = new[] { new Vector3(-0.1f, 0.41f, 0.2f), new Vector3(-0.1f, 0.4f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name3_59(), Label = TattooStrings.Label3_59(), NameHash = TattooStrings.Hash3_59(), Zone = TattooStrings.Zone4(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim1(),
                Camera = new[] { new Vector3(-0.1f, -0.48f, -0.35f), new Vector3(-0.1f, -0.49f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name3_60(), Label = TattooStrings.Label3_60(), NameHash = TattooStrings.Hash3_60(), Zone = TattooStrings.Zone4(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim1(),
                Camera = new[] { new Vector3(-0.1f, -0.48f, -0.35f), new Vector3(-0.1f, -0.49f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name3_61(), Label = TattooStrings.Label3_61(), NameHash = TattooStrings.Hash3_61(), Zone = TattooStrings.Zone4(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim1(),
                Camera = new[] { new Vector3(0.1f, -0.48f, -0.35f), new Vector3(0.1f, -0.49f, -0.6f) }
            }
        };
        // The fourth collection is the smallest list, with 8 entries stamped later with
        // OriginalIndex 0 through 7. Only two zones occur: the fourth entry uses Zone2 and the
        // other seven use Zone4. Both animations appear. Every entry keeps the shared Price 500
        // and RemovePrice 750. Appending an entry at the end gives it OriginalIndex 8 and leaves
        // the existing indices unchanged. Inserting one in the middle shifts the index of every
        // entry after it.
        dlcTattoos[TattooStrings.Collection4()] = new List<Tattoo> {
            new Tattoo() {
                // The first entry of the fourth collection, with Zone4 and Anim1. Its Camera pair,
                // (-0.11, -0.48, -0.35) and (-0.11, -0.49, -0.6), is the pair from the first entry
                // of the third collection with X negated. The stamping loop later gives it
                // OriginalIndex 0 and OverlayCollection equal to TattooStrings.Collection4().
                Name = TattooStrings.Name4_1(), Label = TattooStrings.Label4_1(), NameHash = TattooStrings.Hash4_1(), Zone = TattooStrings.Zone4(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim1(),
                Camera = new[] { new Vector3(-0.11f, -0.48f, -0.35f), new Vector3(-0.11f, -0.49f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name4_2(), Label = TattooStrings.Label4_2(), NameHash = TattooStrings.Hash4_2(), Zone = TattooStrings.Zone4(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(-0.05f, 0.215f, -0.15f), new Vector3(-0.05f, 0.365f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name4_3(), Label = TattooStrings.Label4_3(), NameHash = TattooStrings.Hash4_3(), Zone = TattooStrings.Zone4(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(-0.05f, 0.215f, -0.15f), new Vector3(-0.05f, 0.365f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name4_4(), Label = TattooStrings.Label4_4(), NameHash = TattooStrings.Hash4_4(), Zone = TattooStrings.Zone2(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim1(),
                Camera = new[] { new Vector3(-0.7f, -0.4f, -0.18f), new Vector3(-0.2f, -0.41f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name4_5(), Label = TattooStrings.Label4_5(), NameHash = TattooStrings.Hash4_5(), Zone = TattooStrings.Zone4(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(-0.05f, 0.215f, -0.15f), new Vector3(-0.05f, 0.365f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name4_6(), Label = TattooStrings.Label4_6(), NameHash = TattooStrings.Hash4_6(), Zone = TattooStrings.Zone4(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(-0.05f, 0.215f, -0.15f), new Vector3(-0.05f, 0.365f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name4_7(), Label = TattooStrings.Label4_7(), NameHash = TattooStrings.Hash4_7(), Zone = TattooStrings.Zone4(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim1(),
                Camera = new[] { new Vector3(0f, -0.25f, -0.3f), new Vector3(0f, -0.255f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name4_8(), Label = TattooStrings.Label4_8(), NameHash = TattooStrings.Hash4_8(), Zone = TattooStrings.Zone4(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(-0.05f, 0.215f, -0.15f), new Vector3(-0.05f, 0.365f, -0.6f) }
            }
        };
        // The fifth collection: 13 entries, stamped later with OriginalIndex 0 through 12. All six
        // zones and both animations occur in this list, and every entry has Price 500 and
        // RemovePrice 750. As with every collection, the key comes from a TattooStrings method and
        // is used as-is both as the dictionary key and, after the loop, as each tattoo's
        // OverlayCollection.
        dlcTattoos[TattooStrings.Collection5()] = new List<Tattoo> {
            new Tattoo() {
                // The first entry of the fifth collection, with Zone4 and Anim2. Its Camera pair,
                // (-0.05, 0.215, -0.15) and (-0.05, 0.365, -0.6), is the most repeated pair across
                // the collections, especially among Zone4 entries using Anim2. Each repeat is
                // still a separate array. After stamping this entry carries OriginalIndex 0.
                Name = TattooStrings.Name5_1(), Label = TattooStrings.Label5_1(), NameHash = TattooStrings.Hash5_1(), Zone = TattooStrings.Zone4(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(-0.05f, 0.215f, -0.15f), new Vector3(-0.05f, 0.365f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name5_2(), Label = TattooStrings.Label5_2(), NameHash = TattooStrings.Hash5_2(), Zone = TattooStrings.Zone4(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim1(),
                Camera = new[] { new Vector3(-0.11f, -0.48f, -0.35f), new Vector3(-0.11f, -0.49f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name5_3(), Label = TattooStrings.Label5_3(), NameHash = TattooStrings.Hash5_3(), Zone = TattooStrings.Zone4(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim1(),
                Camera = new[] { new Vector3(0.11f, -0.48f, -0.35f), new Vector3(0.11f, -0.49f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name5_4(), Label = TattooStrings.Label5_4(), NameHash = TattooStrings.Hash5_4(), Zone = TattooStrings.Zone1(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim1(),
                Camera = new[] { new Vector3(0f, -0.75f, -0.35f), new Vector3(0f, -0.755f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name5_5(), Label = TattooStrings.Label5_5(), NameHash = TattooStrings.Hash5_5(), Zone = TattooStrings.Zone5(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(-0.05f, -0.55f, -0.25f), new Vector3(-0.05f, -0.525f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name5_6(), Label = TattooStrings.Label5_6(), NameHash = TattooStrings.Hash5_6(), Zone = TattooStrings.Zone6(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(-0.25f, -0.55f, -0.25f), new Vector3(0f, -0.525f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name5_7(), Label = TattooStrings.Label5_7(), NameHash = TattooStrings.Hash5_7(), Zone = TattooStrings.Zone3(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(0.485f, 0.88f, -0.7f), new Vector3(0.2f, 0.21f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name5_8(), Label = TattooStrings.Label5_8(), NameHash = TattooStrings.Hash5_8(), Zone = TattooStrings.Zone2(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(-0.4f, 0.88f, -0.7f), new Vector3(-0.2f, 0.21f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name5_9(), Label = TattooStrings.Label5_9(), NameHash = TattooStrings.Hash5_9(), Zone = TattooStrings.Zone2(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(-0.4f, 0.88f, -0.7f), new Vector3(-0.2f, 0.21f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name5_10(), Label = TattooStrings.Label5_10(), NameHash = TattooStrings.Hash5_10(), Zone = TattooStrings.Zone1(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim1(),
                Camera = new[] { new Vector3(0.35f, -0.67f, -0.685f), new Vector3(0.05f, -0.69f, -0.785f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name5_11(), Label = TattooStrings.Label5_11(), NameHash = TattooStrings.Hash5_11(), Zone = TattooStrings.Zone3(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(0.485f, 0.88f, -0.7f), new Vector3(0.2f, 0.21f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name5_12(), Label = TattooStrings.Label5_12(), NameHash = TattooStrings.Hash5_12(), Zone = TattooStrings.Zone4(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim1(),
                Camera = new[] { new Vector3(-0.12f, -0.25f, -0.35f), new Vector3(-0.12f, -0.255f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name5_13(), Label = TattooStrings.Label5_13(), NameHash = TattooStrings.Hash5_13(), Zone = TattooStrings.Zone4(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim1(),
                Camera = new[] { new Vector3(0f, -0.25f, -0.3f), new Vector3(0f, -0.255f, -0.6f) }
            }
        };
        // The sixth collection: 27 entries, stamped later with OriginalIndex 0 through 26. It uses
        // all six zones and both animations, with Price 500 and RemovePrice 750 throughout.
        // Several neighbouring entries are exact duplicates apart from their TattooStrings names
        // and hashes, for example the twentieth and twenty-first, both Zone3 and Anim1 with Camera
        // (0.75, 0, -0.944) and (0.2, -0.451, -0.6).
        dlcTattoos[TattooStrings.Collection6()] = new List<Tattoo> {
            new Tattoo() {
                // The first entry of the sixth collection, with Zone2 and Anim2. Its Camera pair,
                // (-0.12, 0.6, -0.68) and (-0.12, 0.65, -0.725), matches the tenth entry of this
                // list and some Zone2 entries in the first and second collections. The loop at the
                // end gives it OriginalIndex 0 and OverlayCollection equal to
                // TattooStrings.Collection6().
                Name = TattooStrings.Name6_1(), Label = TattooStrings.Label6_1(), NameHash = TattooStrings.Hash6_1(), Zone = TattooStrings.Zone2(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(-0.12f, 0.6f, -0.68f), new Vector3(-0.12f, 0.65f, -0.725f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name6_2(), Label = TattooStrings.Label6_2(), NameHash = TattooStrings.Hash6_2(), Zone = TattooStrings.Zone5(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(-0.05f, -0.55f, -0.25f), new Vector3(-0.05f, -0.525f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name6_3(), Label = TattooStrings.Label6_3(), NameHash = TattooStrings.Hash6_3(), Zone = TattooStrings.Zone3(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(0.65f, 0.78f, -0.78f), new Vector3(0.2f, 0.21f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name6_4(), Label = TattooStrings.Label6_4(), NameHash = TattooStrings.Hash6_4(), Zone = TattooStrings.Zone3(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(0.65f, 0.78f, -0.78f), new Vector3(0.2f, 0.21f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name6_5(), Label = TattooStrings.Label6_5(), NameHash = TattooStrings.Hash6_5(), Zone = TattooStrings.Zone4(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(-0.05f, 0.215f, -0.15f), new Vector3(-0.05f, 0.365f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name6_6(), Label = TattooStrings.Label6_6(), NameHash = TattooStrings.Hash6_6(), Zone = TattooStrings.Zone4(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(-0.05f, 0.215f, -0.15f), new Vector3(-0.05f, 0.365f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name6_7(), Label = TattooStrings.Label6_7(), NameHash = TattooStrings.Hash6_7(), Zone = TattooStrings.Zone1(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim1(),
                Camera = new[] { new Vector3(-0.35f, -0.6f, -0.785f), new Vector3(0.05f, -0.5f, -0.785f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name6_8(), Label = TattooStrings.Label6_8(), NameHash = TattooStrings.Hash6_8(), Zone = TattooStrings.Zone3(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(0.035f, 0.6f, -0.625f), new Vector3(0.075f, 0.61f, -0.75f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name6_9(), Label = TattooStrings.Label6_9(), NameHash = TattooStrings.Hash6_9(), Zone = TattooStrings.Zone4(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim1(),
                Camera = new[] { new Vector3(-0.12f, -0.55f, -0.35f), new Vector3(-0.12f, -0.555f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name6_10(), Label = TattooStrings.Label6_10(), NameHash = TattooStrings.Hash6_10(), Zone = TattooStrings.Zone2(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(-0.12f, 0.6f, -0.68f), new Vector3(-0.12f, 0.65f, -0.725f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name6_11(), Label = TattooStrings.Label6_11(), NameHash = TattooStrings.Hash6_11(), Zone = TattooStrings.Zone4(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(-0.05f, 0.5f, -0.2f), new Vector3(-0.05f, 0.51f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name6_12(), Label = TattooStrings.Label6_12(), NameHash = TattooStrings.Hash6_12(), Zone = TattooStrings.Zone2(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim1(),
                Camera = new[] { new Vector3(-0.85f, -0.45f, -0.8f), new Vector3(-0.4f, -0.375f, -0.7f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name6_13(), Label = TattooStrings.Label6_13(), NameHash = TattooStrings.Hash6_13(), Zone = TattooStrings.Zone4(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(0.7f, 0.25f, -0.84f), new Vector3(0.2f, 0.255f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name6_14(), Label = TattooStrings.Label6_14(), NameHash = TattooStrings.Hash6_14(), Zone = TattooStrings.Zone6(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim1(),
                Camera = new[] { new Vector3(0.5f, 0.55f, -0.5f), new Vector3(0.2f, 0.495f, -0.8f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name6_15(), Label = TattooStrings.Label6_15(), NameHash = TattooStrings.Hash6_15(), Zone = TattooStrings.Zone4(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(-0.05f, 0.215f, -0.15f), new Vector3(-0.05f, 0.365f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name6_16(), Label = TattooStrings.Label6_16(), NameHash = TattooStrings.Hash6_16(), Zone = TattooStrings.Zone4(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim1(),
                Camera = new[] { new Vector3(0.11f, -0.48f, -0.35f), new Vector3(0.11f, -0.49f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name6_17(), Label = TattooStrings.Label6_17(), NameHash = TattooStrings.Hash6_17(), Zone = TattooStrings.Zone4(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim1(),
                Camera = new[] { new Vector3(0.11f, -0.48f, -0.35f), new Vector3(0.11f, -0.49f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name6_18(), Label = TattooStrings.Label6_18(), NameHash = TattooStrings.Hash6_18(), Zone = TattooStrings.Zone4(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim1(),
                Camera = new[] { new Vector3(0.1f, -0.4f, -0.1f), new Vector3(0.1f, -0.41f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name6_19(), Label = TattooStrings.Label6_19(), NameHash = TattooStrings.Hash6_19(), Zone = TattooStrings.Zone4(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim1(),
                Camera = new[] { new Vector3(0.1f, -0.4f, -0.1f), new Vector3(0.1f, -0.41f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name6_20(), Label = TattooStrings.Label6_20(), NameHash = TattooStrings.Hash6_20(), Zone = TattooStrings.Zone3(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim1(),
                Camera = new[] { new Vector3(0.75f, 0f, -0.944f), new Vector3(0.2f, -0.451f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name6_21(), Label = TattooStrings.Label6_21(), NameHash = TattooStrings.Hash6_21(), Zone = TattooStrings.Zone3(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim1(),
                Camera = new[] { new Vector3(0.75f, 0f, -0.944f), new Vector3(0.2f, -0.451f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name6_22(), Label = TattooStrings.Label6_22(), NameHash = TattooStrings.Hash6_22(), Zone = TattooStrings.Zone1(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim1(),
                Camera = new[] { new Vector3(0.38f, -0.7f, -0.785f), new Vector3(-0.05f, -0.5f, -0.785f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name6_23(), Label = TattooStrings.Label6_23(), NameHash = TattooStrings.Hash6_23(), Zone = TattooStrings.Zone1(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim1(),
                Camera = new[] { new Vector3(0.38f, -0.7f, -0.785f), new Vector3(-0.05f, -0.5f, -0.785f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name6_24(), Label = TattooStrings.Label6_24(), NameHash = TattooStrings.Hash6_24(), Zone = TattooStrings.Zone3(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim1(),
                Camera = new[] { new Vector3(0.225f, -0.28f, -0.35f), new Vector3(0.15f, -0.285f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name6_25(), Label = TattooStrings.Label6_25(), NameHash = TattooStrings.Hash6_25(), Zone = TattooStrings.Zone3(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim1(),
                Camera = new[] { new Vector3(0.225f, -0.28f, -0.35f), new Vector3(0.15f, -0.285f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name6_26(), Label = TattooStrings.Label6_26(), NameHash = TattooStrings.Hash6_26(), Zone = TattooStrings.Zone4(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim1(),
                Camera = new[] { new Vector3(-0.12f, -0.25f, -0.35f), new Vector3(-0.12f, -0.255f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name6_27(), Label = TattooStrings.Label6_27(), NameHash = TattooStrings.Hash6_27(), Zone = TattooStrings.Zone1(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim1(),
                Camera = new[] { new Vector3(-0.35f, -0.6f, -0.785f), new Vector3(0.05f, -0.5f, -0.785f) }
            }
        };
        // The seventh collection: 31 entries, stamped later with OriginalIndex 0 through 30. All
        // six zones and both animations occur, and every entry has Price 500 and RemovePrice 750.
        // The key is written through the indexer like the others, so a key equal to an earlier
        // collection's would silently replace that collection's list before the copy into tattoos.
        dlcTattoos[TattooStrings.Collection7()] = new List<Tattoo> {
            new Tattoo() {
                // The first entry of the seventh collection, with Zone4 and Anim2, using the same
                // Camera pair as the first entry of the fifth collection. The second entry starts
                // from the same first vector, but its second vector has Y 0.216 instead of 0.365.
                // After stamping, this entry has OriginalIndex 0 within its own list only.
                Name = TattooStrings.Name7_1(), Label = TattooStrings.Label7_1(), NameHash = TattooStrings.Hash7_1(), Zone = TattooStrings.Zone4(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(-0.05f, 0.215f, -0.15f), new Vector3(-0.05f, 0.365f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name7_2(), Label = TattooStrings.Label7_2(), NameHash = TattooStrings.Hash7_2(), Zone = TattooStrings.Zone4(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(-0.05f, 0.215f, -0.15f), new Vector3(-0.05f, 0.216f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name7_3(), Label = TattooStrings.Label7_3(), NameHash = TattooStrings.Hash7_3(), Zone = TattooStrings.Zone3(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim1(),
                Camera = new[] { new Vector3(0.225f, -0.28f, -0.35f), new Vector3(0.15f, -0.285f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name7_4(), Label = TattooStrings.Label7_4(), NameHash = TattooStrings.Hash7_4(), Zone = TattooStrings.Zone1(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim1(),
                Camera = new[] { new Vector3(0.35f, -0.75f, -0.785f), new Vector3(0.05f, -0.68f, -0.785f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name7_5(), Label = TattooStrings.Label7_5(), NameHash = TattooStrings.Hash7_5(), Zone = TattooStrings.Zone2(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim1(),
                Camera = new[] { new Vector3(-0.225f, -0.28f, -0.35f), new Vector3(-0.15f, -0.285f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name7_6(), Label = TattooStrings.Label7_6(), NameHash = TattooStrings.Hash7_6(), Zone = TattooStrings.Zone5(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(-0.05f, -0.55f, -0.25f), new Vector3(-0.05f, -0.525f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name7_7(), Label = TattooStrings.Label7_7(), NameHash = TattooStrings.Hash7_7(), Zone = TattooStrings.Zone6(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(-0.05f, -0.55f, -0.25f), new Vector3(-0.05f, -0.525f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name7_8(), Label = TattooStrings.Label7_8(), NameHash = TattooStrings.Hash7_8(), Zone = TattooStrings.Zone5(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim1(),
                Camera = new[] { new Vector3(-0.105f, 0.1f, -0.245f), new Vector3(-0.165f, 0.35f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name7_9(), Label = TattooStrings.Label7_9(), NameHash = TattooStrings.Hash7_9(), Zone = TattooStrings.Zone2(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim1(),
                Camera = new[] { new Vector3(-0.1f, -0.4f, -0.28f), new Vector3(-0.1f, -0.41f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name7_10(), Label = TattooStrings.Label7_10(), NameHash = TattooStrings.Hash7_10(), Zone = TattooStrings.Zone4(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(-0.05f, 0.215f, -0.15f), new Vector3(-0.05f, 0.365f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name7_11(), Label = TattooStrings.Label7_11(), NameHash = TattooStrings.Hash7_11(), Zone = TattooStrings.Zone4(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim1(),
                Camera = new[] { new Vector3(0.1f, -0.3f, -0.2f), new Vector3(0.1f, -0.31f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name7_12(), Label = TattooStrings.Label7_12(), NameHash = TattooStrings.Hash7_12(), Zone = TattooStrings.Zone5(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(-0.05f, -0.55f, -0.25f), new Vector3(-0.05f, -0.525f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name7_13(), Label = TattooStrings.Label7_13(), NameHash = TattooStrings.Hash7_13(), Zone = TattooStrings.Zone4(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim1(),
                Camera = new[] { new Vector3(-0.11f, -0.48f, -0.35f), new Vector3(-0.11f, -0.49f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name7_14(), Label = TattooStrings.Label7_14(), NameHash = TattooStrings.Hash7_14(), Zone = TattooStrings.Zone4(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(-0.05f, 0.215f, -0.15f), new Vector3(-0.05f, 0.365f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name7_15(), Label = TattooStrings.Label7_15(), NameHash = TattooStrings.Hash7_15(), Zone = TattooStrings.Zone4(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(-0.05f, 0.215f, -0.15f), new Vector3(-0.05f, 0.365f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name7_16(), Label = TattooStrings.Label7_16(), NameHash = TattooStrings.Hash7_16(), Zone = TattooStrings.Zone2(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim1(),
                Camera = new[] { new Vector3(-0.7f, -0.4f, -0.18f), new Vector3(-0.2f, -0.41f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name7_17(), Label = TattooStrings.Label7_17(), NameHash = TattooStrings.Hash7_17(), Zone = TattooStrings.Zone2(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(-0.385f, 0.75f, -0.435f), new Vector3(-0.3f, 0.66f, -0.55f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name7_18(), Label = TattooStrings.Label7_18(), NameHash = TattooStrings.Hash7_18(), Zone = TattooStrings.Zone4(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim1(),
                Camera = new[] { new Vector3(0.1f, -0.45f, -0.1f), new Vector3(0.1f, -0.46f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name7_19(), Label = TattooStrings.Label7_19(), NameHash = TattooStrings.Hash7_19(), Zone = TattooStrings.Zone4(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(-0.05f, 0.2f, -0.3f), new Vector3(-0.05f, 0.21f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name7_20(), Label = TattooStrings.Label7_20(), NameHash = TattooStrings.Hash7_20(), Zone = TattooStrings.Zone4(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(0f, 0.4f, -0.1f), new Vector3(0f, 0.41f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name7_21(), Label = TattooStrings.Label7_21(), NameHash = TattooStrings.Hash7_21(), Zone = TattooStrings.Zone4(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim1(),
                Camera = new[] { new Vector3(0.1f, -0.4f, -0.1f), new Vector3(0.1f, -0.41f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name7_22(), Label = TattooStrings.Label7_22(), NameHash = TattooStrings.Hash7_22(), Zone = TattooStrings.Zone3(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(0.48f, 0.8f, -0.7f), new Vector3(0.2f, 0.21f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name7_23(), Label = TattooStrings.Label7_23(), NameHash = TattooStrings.Hash7_23(), Zone = TattooStrings.Zone4(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(-0.15f, 0.4f, -0.1f), new Vector3(-0.15f, 0.41f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name7_24(), Label = TattooStrings.Label7_24(), NameHash = TattooStrings.Hash7_24(), Zone = TattooStrings.Zone5(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(-0.05f, -0.55f, -0.25f), new Vector3(-0.05f, -0.525f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name7_25(), Label = TattooStrings.Label7_25(), NameHash = TattooStrings.Hash7_25(), Zone = TattooStrings.Zone3(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim1(),
                Camera = new[] { new Vector3(0.75f, -0.35f, -0.25f), new Vector3(0.35f, -0.36f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name7_26(), Label = TattooStrings.Label7_26(), NameHash = TattooStrings.Hash7_26(), Zone = TattooStrings.Zone2(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim1(),
                Camera = new[] { new Vector3(-0.7f, -0.35f, -0.25f), new Vector3(-0.2f, -0.36f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name7_27(), Label = TattooStrings.Label7_27(), NameHash = TattooStrings.Hash7_27(), Zone = TattooStrings.Zone6(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(-0.05f, -0.55f, -0.25f), new Vector3(-0.05f, -0.525f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name7_28(), Label = TattooStrings.Label7_28(), NameHash = TattooStrings.Hash7_28(), Zone = TattooStrings.Zone2(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(-0.6f, 0.875f, -0.65f), new Vector3(-0.3f, 0.65f, -0.7f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name7_29(), Label = TattooStrings.Label7_29(), NameHash = TattooStrings.Hash7_29(), Zone = TattooStrings.Zone4(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim1(),
                Camera = new[] { new Vector3(0.05f, -0.4f, -0.2f), new Vector3(0.05f, -0.41f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name7_30(), Label = TattooStrings.Label7_30(), NameHash = TattooStrings.Hash7_30(), Zone = TattooStrings.Zone4(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim1(),
                Camera = new[] { new Vector3(0.05f, -0.3f, -0.2f), new Vector3(0.05f, -0.31f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name7_31(), Label = TattooStrings.Label7_31(), NameHash = TattooStrings.Hash7_31(), Zone = TattooStrings.Zone6(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(0.15f, -0.45f, -0.25f), new Vector3(0.15f, -0.425f, -0.6f) }
            }
        };
        // The eighth collection: 12 entries, stamped later with OriginalIndex 0 through 11. Only
        // three zones occur: Zone4 for entries 1 to 3 and 10 to 12, Zone3 for entries 4 and 6 to
        // 8, and Zone2 for entries 5 and 9. Every Zone3 entry here uses Camera (0.7, -0.4, -0.18)
        // and (0.2, -0.41, -0.6). Every Zone2 entry uses the same two vectors with X negated.
        dlcTattoos[TattooStrings.Collection8()] = new List<Tattoo> {
            new Tattoo() {
                // The first entry of the eighth collection, with Zone4 and Anim2. It and five
                // other Zone4 entries in this list share Camera (-0.05, 0.215, -0.15) and (-0.05,
                // 0.365, -0.6), while their names and hashes each come from their own
                // TattooStrings methods. The final loop sets its OriginalIndex to 0 and its
                // OverlayCollection to TattooStrings.Collection8().
                Name = TattooStrings.Name8_1(), Label = TattooStrings.Label8_1(), NameHash = TattooStrings.Hash8_1(), Zone = TattooStrings.Zone4(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(-0.05f, 0.215f, -0.15f), new Vector3(-0.05f, 0.365f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name8_2(), Label = TattooStrings.Label8_2(), NameHash = TattooStrings.Hash8_2(), Zone = TattooStrings.Zone4(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(-0.05f, 0.215f, -0.15f), new Vector3(-0.05f, 0.365f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name8_3(), Label = TattooStrings.Label8_3(), NameHash = TattooStrings.Hash8_3(), Zone = TattooStrings.Zone4(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(-0.05f, 0.215f, -0.15f), new Vector3(-0.05f, 0.365f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name8_4(), Label = TattooStrings.Label8_4(), NameHash = TattooStrings.Hash8_4(), Zone = TattooStrings.Zone3(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim1(),
                Camera = new[] { new Vector3(0.7f, -0.4f, -0.18f), new Vector3(0.2f, -0.41f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name8_5(), Label = TattooStrings.Label8_5(), NameHash = TattooStrings.Hash8_5(), Zone = TattooStrings.Zone2(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim1(),
                Camera = new[] { new Vector3(-0.7f, -0.4f, -0.18f), new Vector3(-0.2f, -0.41f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name8_6(), Label = TattooStrings.Label8_6(), NameHash = TattooStrings.Hash8_6(), Zone = TattooStrings.Zone3(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim1(),
                Camera = new[] { new Vector3(0.7f, -0.4f, -0.18f), new Vector3(0.2f, -0.41f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name8_7(), Label = TattooStrings.Label8_7(), NameHash = TattooStrings.Hash8_7(), Zone = TattooStrings.Zone3(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim1(),
                Camera = new[] { new Vector3(0.7f, -0.4f, -0.18f), new Vector3(0.2f, -0.41f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name8_8(), Label = TattooStrings.Label8_8(), NameHash = TattooStrings.Hash8_8(), Zone = TattooStrings.Zone3(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim1(),
                Camera = new[] { new Vector3(0.7f, -0.4f, -0.18f), new Vector3(0.2f, -0.41f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name8_9(), Label = TattooStrings.Label8_9(), NameHash = TattooStrings.Hash8_9(), Zone = TattooStrings.Zone2(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim1(),
                Camera = new[] { new Vector3(-0.7f, -0.4f, -0.18f), new Vector3(-0.2f, -0.41f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name8_10(), Label = TattooStrings.Label8_10(), NameHash = TattooStrings.Hash8_10(), Zone = TattooStrings.Zone4(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(-0.05f, 0.215f, -0.15f), new Vector3(-0.05f, 0.365f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name8_11(), Label = TattooStrings.Label8_11(), NameHash = TattooStrings.Hash8_11(), Zone = TattooStrings.Zone4(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(-0.05f, 0.215f, -0.15f), new Vector3(-0.05f, 0.365f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name8_12(), Label = TattooStrings.Label8_12(), NameHash = TattooStrings.Hash8_12(), Zone = TattooStrings.Zone4(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(-0.05f, 0.215f, -0.15f), new Vector3(-0.05f, 0.365f, -0.6f) }
            }
        };
        // The ninth collection: 16 entries, stamped later with OriginalIndex 0 through 15. No
        // entry in this list uses Zone1. Zones 2 to 6 and both animations occur, and every entry
        // has Price 500 and RemovePrice 750. Any per-zone grouping done after this method
        // therefore finds nothing from this collection under Zone1.
        dlcTattoos[TattooStrings.Collection9()] = new List<Tattoo> {
            new Tattoo() {
                // The first entry of the ninth collection, with Zone4, Anim2 and the common Zone4
                // Camera pair (-0.05, 0.215, -0.15) and (-0.05, 0.365, -0.6). The fourteenth and
                // fifteenth entries of this list repeat all three of those values. The entry is
                // identified afterwards by OriginalIndex 0 together with OverlayCollection
                // TattooStrings.Collection9().
                Name = TattooStrings.Name9_1(), Label = TattooStrings.Label9_1(), NameHash = TattooStrings.Hash9_1(), Zone = TattooStrings.Zone4(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(-0.05f, 0.215f, -0.15f), new Vector3(-0.05f, 0.365f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name9_2(), Label = TattooStrings.Label9_2(), NameHash = TattooStrings.Hash9_2(), Zone = TattooStrings.Zone3(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(0.035f, 0.6f, -0.625f), new Vector3(0.075f, 0.61f, -0.75f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name9_3(), Label = TattooStrings.Label9_3(), NameHash = TattooStrings.Hash9_3(), Zone = TattooStrings.Zone2(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(-0.38f, 0.65f, -0.45f), new Vector3(-0.3f, 0.66f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name9_4(), Label = TattooStrings.Label9_4(), NameHash = TattooStrings.Hash9_4(), Zone = TattooStrings.Zone4(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(-0.05f, 0.4f, -0.1f), new Vector3(-0.05f, 0.41f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name9_5(), Label = TattooStrings.Label9_5(), NameHash = TattooStrings.Hash9_5(), Zone = TattooStrings.Zone4(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(0.7f, 0.2f, -0.7f), new Vector3(0.2f, 0.21f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name9_6(), Label = TattooStrings.Label9_6(), NameHash = TattooStrings.Hash9_6(), Zone = TattooStrings.Zone4(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim1(),
                Camera = new[] { new Vector3(0.15f, -0.5f, -0.35f), new Vector3(0.15f, -0.505f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name9_7(), Label = TattooStrings.Label9_7(), NameHash = TattooStrings.Hash9_7(), Zone = TattooStrings.Zone4(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim1(),
                Camera = new[] { new Vector3(0.1f, -0.4f, -0.1f), new Vector3(0.1f, -0.41f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name9_8(), Label = TattooStrings.Label9_8(), NameHash = TattooStrings.Hash9_8(), Zone = TattooStrings.Zone2(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim1(),
                Camera = new[] { new Vector3(-0.73f, -0.4f, -0.35f), new Vector3(-0.3f, -0.41f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name9_9(), Label = TattooStrings.Label9_9(), NameHash = TattooStrings.Hash9_9(), Zone = TattooStrings.Zone4(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim1(),
                Camera = new[] { new Vector3(-0.18f, -0.55f, -0.35f), new Vector3(-0.18f, -0.555f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name9_10(), Label = TattooStrings.Label9_10(), NameHash = TattooStrings.Hash9_10(), Zone = TattooStrings.Zone2(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim1(),
                Camera = new[] { new Vector3(-0.28f, -0.35f, -0.35f), new Vector3(-0.28f, -0.355f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name9_11(), Label = TattooStrings.Label9_11(), NameHash = TattooStrings.Hash9_11(), Zone = TattooStrings.Zone3(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim1(),
                Camera = new[] { new Vector3(0.28f, -0.35f, -0.35f), new Vector3(0.28f, -0.355f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name9_12(), Label = TattooStrings.Label9_12(), NameHash = TattooStrings.Hash9_12(), Zone = TattooStrings.Zone5(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(-0.05f, -0.55f, -0.25f), new Vector3(-0.05f, -0.525f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name9_13(), Label = TattooStrings.Label9_13(), NameHash = TattooStrings.Hash9_13(), Zone = TattooStrings.Zone6(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(-0.05f, -0.55f, -0.25f), new Vector3(-0.05f, -0.525f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name9_14(), Label = TattooStrings.Label9_14(), NameHash = TattooStrings.Hash9_14(), Zone = TattooStrings.Zone4(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(-0.05f, 0.215f, -0.15f), new Vector3(-0.05f, 0.365f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name9_15(), Label = TattooStrings.Label9_15(), NameHash = TattooStrings.Hash9_15(), Zone = TattooStrings.Zone4(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(-0.05f, 0.215f, -0.15f), new Vector3(-0.05f, 0.365f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name9_16(), Label = TattooStrings.Label9_16(), NameHash = TattooStrings.Hash9_16(), Zone = TattooStrings.Zone3(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(0.035f, 0.6f, -0.625f), new Vector3(0.075f, 0.61f, -0.75f) }
            }
        };
        // The tenth collection: 17 entries, stamped later with OriginalIndex 0 through 16. Like
        // the ninth, it has no Zone1 entry. It uses Zones 2 to 6 and both animations, with Price
        // 500 and RemovePrice 750 throughout. Its last two entries are identical apart from their
        // TattooStrings names and hashes: both are Zone2 and Anim1 with Camera (-0.345, -0.4,
        // -0.3) and (-0.24, -0.42, -0.6).
        dlcTattoos[TattooStrings.Collection10()] = new List<Tattoo> {
            new Tattoo() {
                // The first entry of the tenth collection, with Zone4 and Anim1. Its Camera pair,
                // (0.1, -0.4, -0.1) and (0.1, -0.41, -0.6), is the same as the second entry's and
                // appears in several other collections. Each occurrence is still a separate array.
                // After the final loop this entry has OriginalIndex 0.
                Name = TattooStrings.Name10_1(), Label = TattooStrings.Label10_1(), NameHash = TattooStrings.Hash10_1(), Zone = TattooStrings.Zone4(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim1(),
                Camera = new[] { new Vector3(0.1f, -0.4f, -0.1f), new Vector3(0.1f, -0.41f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name10_2(), Label = TattooStrings.Label10_2(), NameHash = TattooStrings.Hash10_2(), Zone = TattooStrings.Zone4(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim1(),
                Camera = new[] { new Vector3(0.1f, -0.4f, -0.1f), new Vector3(0.1f, -0.41f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name10_3(), Label = TattooStrings.Label10_3(), NameHash = TattooStrings.Hash10_3(), Zone = TattooStrings.Zone4(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(0.7f, 0.29f, -0.7f), new Vector3(0.2f, 0.3f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name10_4(), Label = TattooStrings.Label10_4(), NameHash = TattooStrings.Hash10_4(), Zone = TattooStrings.Zone2(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim1(),
                Camera = new[] { new Vector3(-0.2f, -0.4f, -0.275f), new Vector3(-0.2f, -0.41f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name10_5(), Label = TattooStrings.Label10_5(), NameHash = TattooStrings.Hash10_5(), Zone = TattooStrings.Zone5(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(-0.05f, -0.55f, -0.25f), new Vector3(-0.05f, -0.525f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name10_6(), Label = TattooStrings.Label10_6(), NameHash = TattooStrings.Hash10_6(), Zone = TattooStrings.Zone4(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(-0.1f, 0.4f, -0.3f), new Vector3(-0.1f, 0.41f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name10_7(), Label = TattooStrings.Label10_7(), NameHash = TattooStrings.Hash10_7(), Zone = TattooStrings.Zone4(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(-0.05f, 0.4f, -0.1f), new Vector3(-0.05f, 0.41f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name10_8(), Label = TattooStrings.Label10_8(), NameHash = TattooStrings.Hash10_8(), Zone = TattooStrings.Zone4(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim1(),
                Camera = new[] { new Vector3(-0.15f, -0.48f, -0.35f), new Vector3(-0.15f, -0.49f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name10_9(), Label = TattooStrings.Label10_9(), NameHash = TattooStrings.Hash10_9(), Zone = TattooStrings.Zone4(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(-0.05f, 0.4f, -0.1f), new Vector3(-0.05f, 0.41f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name10_10(), Label = TattooStrings.Label10_10(), NameHash = TattooStrings.Hash10_10(), Zone = TattooStrings.Zone3(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(0.035f, 0.6f, -0.625f), new Vector3(0.075f, 0.61f, -0.75f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name10_11(), Label = TattooStrings.Label10_11(), NameHash = TattooStrings.Hash10_11(), Zone = TattooStrings.Zone6(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(-0.05f, -0.55f, -0.25f), new Vector3(-0.05f, -0.525f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name10_12(), Label = TattooStrings.Label10_12(), NameHash = TattooStrings.Hash10_12(), Zone = TattooStrings.Zone5(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim1(),
                Camera = new[] { new Vector3(-0.1f, 0.69f, -0.42f), new Vector3(-0.1f, 0.54f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name10_13(), Label = TattooStrings.Label10_13(), NameHash = TattooStrings.Hash10_13(), Zone = TattooStrings.Zone4(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(-0.05f, 0.4f, -0.1f), new Vector3(-0.05f, 0.41f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name10_14(), Label = TattooStrings.Label10_14(), NameHash = TattooStrings.Hash10_14(), Zone = TattooStrings.Zone6(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(-0.05f, -0.55f, -0.25f), new Vector3(-0.05f, -0.525f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name10_15(), Label = TattooStrings.Label10_15(), NameHash = TattooStrings.Hash10_15(), Zone = TattooStrings.Zone4(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim1(),
                Camera = new[] { new Vector3(-0.15f, -0.48f, -0.35f), new Vector3(-0.15f, -0.49f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name10_16(), Label = TattooStrings.Label10_16(), NameHash = TattooStrings.Hash10_16(), Zone = TattooStrings.Zone2(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim1(),
                Camera = new[] { new Vector3(-0.345f, -0.4f, -0.3f), new Vector3(-0.24f, -0.42f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name10_17(), Label = TattooStrings.Label10_17(), NameHash = TattooStrings.Hash10_17(), Zone = TattooStrings.Zone2(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim1(),
                Camera = new[] { new Vector3(-0.345f, -0.4f, -0.3f), new Vector3(-0.24f, -0.42f, -0.6f) }
            }
        };
        // The eleventh collection: 47 entries, stamped later with OriginalIndex 0 through 46.
        // Every entry here uses TattooStrings.SharedLabel() for Label, TattooStrings.Unassigned()
        // for Zone (the same method the shops use for OwnerJob), Anim2, and the same Camera pair.
        // Label therefore cannot tell these entries apart; only Name, NameHash, or OriginalIndex
        // with the collection key can. No entry in this list carries any of the six ZoneN values.
        dlcTattoos[TattooStrings.Collection11()] = new List<Tattoo> {
            new Tattoo() {
                // The first entry of the eleventh collection. Apart from its own Name and NameHash
                // methods, it uses the same values as the other 46 entries: SharedLabel,
                // Unassigned zone, Price 500, RemovePrice 750, Anim2, and Camera (-0.05, 0.4,
                // -0.38) and (-0.05, 0.61, -0.6). Changing a shared value for the whole collection
                // means editing all 47 initialisers, because no common object is reused.
                Name = TattooStrings.Name11_1(), Label = TattooStrings.SharedLabel(), NameHash = TattooStrings.Hash11_1(), Zone = TattooStrings.Unassigned(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(-0.05f, 0.4f, -0.38f), new Vector3(-0.05f, 0.61f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name11_2(), Label = TattooStrings.SharedLabel(), NameHash = TattooStrings.Hash11_2(), Zone = TattooStrings.Unassigned(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(-0.05f, 0.4f, -0.38f), new Vector3(-0.05f, 0.61f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name11_3(), Label = TattooStrings.SharedLabel(), NameHash = TattooStrings.Hash11_3(), Zone = TattooStrings.Unassigned(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(-0.05f, 0.4f, -0.38f), new Vector3(-0.05f, 0.61f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name11_4(), Label = TattooStrings.SharedLabel(), NameHash = TattooStrings.Hash11_4(), Zone = TattooStrings.Unassigned(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(-0.05f, 0.4f, -0.38f), new Vector3(-0.05f, 0.61f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name11_5(), Label = TattooStrings.SharedLabel(), NameHash = TattooStrings.Hash11_5(), Zone = TattooStrings.Unassigned(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(-0.05f, 0.4f, -0.38f), new Vector3(-0.05f, 0.61f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name11_6(), Label = TattooStrings.SharedLabel(), NameHash = TattooStrings.Hash11_6(), Zone = TattooStrings.Unassigned(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(-0.05f, 0.4f, -0.38f), new Vector3(-0.05f, 0.61f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name11_7(), Label = TattooStrings.SharedLabel(), NameHash = TattooStrings.Hash11_7(), Zone = TattooStrings.Unassigned(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(-0.05f, 0.4f, -0.38f), new Vector3(-0.05f, 0.61f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name11_8(), Label = TattooStrings.SharedLabel(), NameHash = TattooStrings.Hash11_8(), Zone = TattooStrings.Unassigned(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(-0.05f, 0.4f, -0.38f), new Vector3(-0.05f, 0.61f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name11_9(), Label = TattooStrings.SharedLabel(), NameHash = TattooStrings.Hash11_9(), Zone = TattooStrings.Unassigned(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(-0.05f, 0.4f, -0.38f), new Vector3(-0.05f, 0.61f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name11_10(), Label = TattooStrings.SharedLabel(), NameHash = TattooStrings.Hash11_10(), Zone = TattooStrings.Unassigned(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(-0.05f, 0.4f, -0.38f), new Vector3(-0.05f, 0.61f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name11_11(), Label = TattooStrings.SharedLabel(), NameHash = TattooStrings.Hash11_11(), Zone = TattooStrings.Unassigned(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(-0.05f, 0.4f, -0.38f), new Vector3(-0.05f, 0.61f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name11_12(), Label = TattooStrings.SharedLabel(), NameHash = TattooStrings.Hash11_12(), Zone = TattooStrings.Unassigned(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(-0.05f, 0.4f, -0.38f), new Vector3(-0.05f, 0.61f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name11_13(), Label = TattooStrings.SharedLabel(), NameHash = TattooStrings.Hash11_13(), Zone = TattooStrings.Unassigned(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(-0.05f, 0.4f, -0.38f), new Vector3(-0.05f, 0.61f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name11_14(), Label = TattooStrings.SharedLabel(), NameHash = TattooStrings.Hash11_14(), Zone = TattooStrings.Unassigned(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(-0.05f, 0.4f, -0.38f), new Vector3(-0.05f, 0.61f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name11_15(), Label = TattooStrings.SharedLabel(), NameHash = TattooStrings.Hash11_15(), Zone = TattooStrings.Unassigned(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(-0.05f, 0.4f, -0.38f), new Vector3(-0.05f, 0.61f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name11_16(), Label = TattooStrings.SharedLabel(), NameHash = TattooStrings.Hash11_16(), Zone = TattooStrings.Unassigned(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(-0.05f, 0.4f, -0.38f), new Vector3(-0.05f, 0.61f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name11_17(), Label = TattooStrings.SharedLabel(), NameHash = TattooStrings.Hash11_17(), Zone = TattooStrings.Unassigned(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(-0.05f, 0.4f, -0.38f), new Vector3(-0.05f, 0.61f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name11_18(), Label = TattooStrings.SharedLabel(), NameHash = TattooStrings.Hash11_18(), Zone = TattooStrings.Unassigned(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(-0.05f, 0.4f, -0.38f), new Vector3(-0.05f, 0.61f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name11_19(), Label = TattooStrings.SharedLabel(), NameHash = TattooStrings.Hash11_19(), Zone = TattooStrings.Unassigned(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(-0.05f, 0.4f, -0.38f), new Vector3(-0.05f, 0.61f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name11_20(), Label = TattooStrings.SharedLabel(), NameHash = TattooStrings.Hash11_20(), Zone = TattooStrings.Unassigned(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(-0.05f, 0.4f, -0.38f), new Vector3(-0.05f, 0.61f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name11_21(), Label = TattooStrings.SharedLabel(), NameHash = TattooStrings.Hash11_21(), Zone = TattooStrings.Unassigned(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(-0.05f, 0.4f, -0.38f), new Vector3(-0.05f, 0.61f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name11_22(), Label = TattooStrings.SharedLabel(), NameHash = TattooStrings.Hash11_22(), Zone = TattooStrings.Unassigned(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(-0.05f, 0.4f, -0.38f), new Vector3(-0.05f, 0.61f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name11_23(), Label = TattooStrings.SharedLabel(), NameHash = TattooStrings.Hash11_23(), Zone = TattooStrings.Unassigned(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(-0.05f, 0.4f, -0.38f), new Vector3(-0.05f, 0.61f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name11_24(), Label = TattooStrings.SharedLabel(), NameHash = TattooStrings.Hash11_24(), Zone = TattooStrings.Unassigned(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(-0.05f, 0.4f, -0.38f), new Vector3(-0.05f, 0.61f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name11_25(), Label = TattooStrings.SharedLabel(), NameHash = TattooStrings.Hash11_25(), Zone = TattooStrings.Unassigned(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(-0.05f, 0.4f, -0.38f), new Vector3(-0.05f, 0.61f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name11_26(), Label = TattooStrings.SharedLabel(), NameHash = TattooStrings.Hash11_26(), Zone = TattooStrings.Unassigned(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(-0.05f, 0.4f, -0.38f), new Vector3(-0.05f, 0.61f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name11_27(), Label = TattooStrings.SharedLabel(), NameHash = TattooStrings.Hash11_27(), Zone = TattooStrings.Unassigned(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(-0.05f, 0.4f, -0.38f), new Vector3(-0.05f, 0.61f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name11_28(), Label = TattooStrings.SharedLabel(), NameHash = TattooStrings.Hash11_28(), Zone = TattooStrings.Unassigned(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(-0.05f, 0.4f, -0.38f), new Vector3(-0.05f, 0.61f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name11_29(), Label = TattooStrings.SharedLabel(), NameHash = TattooStrings.Hash11_29(), Zone = TattooStrings.Unassigned(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(-0.05f, 0.4f, -0.38f), new Vector3(-0.05f, 0.61f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name11_30(), Label = TattooStrings.SharedLabel(), NameHash = TattooStrings.Hash11_30(), Zone = TattooStrings.Unassigned(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(-0.05f, 0.4f, -0.38f), new Vector3(-0.05f, 0.61f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name11_31(), Label = TattooStrings.SharedLabel(), NameHash = TattooStrings.Hash11_31(), Zone = TattooStrings.Unassigned(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(-0.05f, 0.4f, -0.38f), new Vector3(-0.05f, 0.61f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name11_32(), Label = TattooStrings.SharedLabel(), NameHash = TattooStrings.Hash11_32(), Zone = TattooStrings.Unassigned(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(-0.05f, 0.4f, -0.38f), new Vector3(-0.05f, 0.61f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name11_33(), Label = TattooStrings.SharedLabel(), NameHash = TattooStrings.Hash11_33(), Zone = TattooStrings.Unassigned(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(-0.05f, 0.4f, -0.38f), new Vector3(-0.05f, 0.61f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name11_34(), Label = TattooStrings.SharedLabel(), NameHash = TattooStrings.Hash11_34(), Zone = TattooStrings.Unassigned(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(-0.05f, 0.4f, -0.38f), new Vector3(-0.05f, 0.61f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name11_35(), Label = TattooStrings.SharedLabel(), NameHash = TattooStrings.Hash11_35(), Zone = TattooStrings.Unassigned(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(-0.05f, 0.4f, -0.38f), new Vector3(-0.05f, 0.61f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name11_36(), Label = TattooStrings.SharedLabel(), NameHash = TattooStrings.Hash11_36(), Zone = TattooStrings.Unassigned(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(-0.05f, 0.4f, -0.38f), new Vector3(-0.05f, 0.61f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name11_37(), Label = TattooStrings.SharedLabel(), NameHash = TattooStrings.Hash11_37(), Zone = TattooStrings.Unassigned(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(-0.05f, 0.4f, -0.38f), new Vector3(-0.05f, 0.61f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name11_38(), Label = TattooStrings.SharedLabel(), NameHash = TattooStrings.Hash11_38(), Zone = TattooStrings.Unassigned(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(-0.05f, 0.4f, -0.38f), new Vector3(-0.05f, 0.61f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name11_39(), Label = TattooStrings.SharedLabel(), NameHash = TattooStrings.Hash11_39(), Zone = TattooStrings.Unassigned(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(-0.05f, 0.4f, -0.38f), new Vector3(-0.05f, 0.61f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name11_40(), Label = TattooStrings.SharedLabel(), NameHash = TattooStrings.Hash11_40(), Zone = TattooStrings.Unassigned(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(-0.05f, 0.4f, -0.38f), new Vector3(-0.05f, 0.61f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name11_41(), Label = TattooStrings.SharedLabel(), NameHash = TattooStrings.Hash11_41(), Zone = TattooStrings.Unassigned(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(-0.05f, 0.4f, -0.38f), new Vector3(-0.05f, 0.61f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name11_42(), Label = TattooStrings.SharedLabel(), NameHash = TattooStrings.Hash11_42(), Zone = TattooStrings.Unassigned(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(-0.05f, 0.4f, -0.38f), new Vector3(-0.05f, 0.61f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name11_43(), Label = TattooStrings.SharedLabel(), NameHash = TattooStrings.Hash11_43(), Zone = TattooStrings.Unassigned(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(-0.05f, 0.4f, -0.38f), new Vector3(-0.05f, 0.61f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name11_44(), Label = TattooStrings.SharedLabel(), NameHash = TattooStrings.Hash11_44(), Zone = TattooStrings.Unassigned(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(-0.05f, 0.4f, -0.38f), new Vector3(-0.05f, 0.61f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name11_45(), Label = TattooStrings.SharedLabel(), NameHash = TattooStrings.Hash11_45(), Zone = TattooStrings.Unassigned(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(-0.05f, 0.4f, -0.38f), new Vector3(-0.05f, 0.61f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name11_46(), Label = TattooStrings.SharedLabel(), NameHash = TattooStrings.Hash11_46(), Zone = TattooStrings.Unassigned(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(-0.05f, 0.4f, -0.38f), new Vector3(-0.05f, 0.61f, -0.6f) }
            },
            new Tattoo() {
                Name = TattooStrings.Name11_47(), Label = TattooStrings.SharedLabel(), NameHash = TattooStrings.Hash11_47(), Zone = TattooStrings.Unassigned(),
                Price = 500, RemovePrice = 750, Anim = TattooStrings.Anim2(),
                Camera = new[] { new Vector3(-0.05f, 0.4f, -0.38f), new Vector3(-0.05f, 0.61f, -0.6f) }
            }
        };

        // ToDictionary builds a new dictionary, but each value is the same List instance as in
        // dlcTattoos. The writes below change the Tattoo objects seen through both
        // dictionaries.
        tattoos = dlcTattoos.ToDictionary(entry => entry.Key, entry => entry.Value);
        // Enumerating tattoos while changing properties of the Tattoo objects is allowed, because
        // the dictionary itself is not added to or removed from during the loop. The result does
        // not depend on which collection is visited first, because each list's indices are counted
        // from zero on their own.
        foreach (KeyValuePair<string, List<Tattoo>> collection in tattoos)
        {
            // Indices restart at zero for every collection, so a list of 26 entries yields 0 to 25
            // regardless of what came before. An empty list would skip the body. Every list built
            // above has at least 8 entries.
            for (int index = 0; index < collection.Value.Count; index++)
            {
                // The stored index is the entry's current position in its list. If a list is later
                // reordered or has entries removed, OriginalIndex keeps the value set here rather
                // than following the entry.
                collection.Value[index].OriginalIndex = index;
                // Once this line and the one above have run for every entry,
                // tattoos[t.OverlayCollection][t.OriginalIndex] returns t itself, and so does the
                // same lookup through dlcTattoos, because both dictionaries hold the same lists.
                // This holds only while the lists keep the order they were built in.
                collection.Value[index].OverlayCollection = collection.Key;
            }
        }
        // This runs only after the loop has finished, so any code it reaches sees every one of the
        // 302 tattoos across the eleven collections with OriginalIndex and OverlayCollection
        // already set. Moving this call above the loop would give it entries whose two stamped
        // fields still have their default values.
        PrepareTattoosByZone();
    }
}
