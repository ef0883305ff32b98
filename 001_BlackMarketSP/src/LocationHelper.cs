/*
 * Loads fishing-spot and shop coordinates from script settings, puts a short-range map blip on
 * each point, and answers range checks against those points. The constructor fills both coordinate
 * arrays before creating blips from them. CanFish and CanUseShop test an entity against every
 * stored point, and HasBoat checks the player's last vehicle. Dispose deletes the blips the
 * constructor created.
 */
using GTA;
using GTA.Math;
using GTA.Native;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

internal class LocationHelper
{
    /// <summary>
    /// These are radii in game units: a boat must lie within LAKE_SIZE of the player, a shop point
    /// within SHOP_SIZE, and a fishing spot within FISH_AREA_SIZE.
    /// </summary>
    private const float LAKE_SIZE = 10f;
    private const float SHOP_SIZE = 2f;
    private const float FISH_AREA_SIZE = 20;

    /// <summary>
    /// Each entry is a single centre point of a fishing area, filled once in the constructor.
    /// </summary>
    private Vector3[] LakesBounds;
    private Vector3[] shopSpawnLocations;

    // MAP Blips -----------------------------------------------------
    private readonly List<Blip> fishingAreas;
    private readonly List<Blip> fishMarket;
    // ---------------------------------------------------------------

    public LocationHelper()
    {
        // Create boundaries
        var settings = ScriptSettings.Load(StringComparerEncryptor.rdetDryhfgjngm());

        List<Vector3> boundariesList = new List<Vector3>();
        // Keys are numbered from 1 upward, and reading stops at the first missing or empty value,
        // so a gap in the numbering ends the list even if later keys exist.
        int count = 1;
        while (true)
        {
            var key = string.Format(StringComparerEncryptor.rtjhfgjh(), count);
            var value = settings.GetValue<string>(StringComparerEncryptor.dfghsdfghfdg(), key, null);

            if (string.IsNullOrEmpty(value))
                break;

            // A value must hold exactly three comma-separated numbers parsed with the invariant
            // culture; for example, "1200.5, -300, 30" gives (1200.5, -300, 30). A malformed entry
            // is skipped while counting goes on.
            var split = value.Split(',').Select(s => s.Trim()).ToArray();
            if (split.Length == 3 &&
                float.TryParse(split[0], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out float x) &&
                float.TryParse(split[1], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out float y) &&
                float.TryParse(split[2], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out float z))
            {
                boundariesList.Add(new Vector3(x, y, z));
            }

            count++;
        }
        LakesBounds = boundariesList.ToArray();

        // Create shop spawns
        List<Vector3> shopSpawnsList = new List<Vector3>();
        count = 1;
        while (true)
        {
            var key = string.Format(StringComparerEncryptor.rtjhfgjh(), count);
            // Uses the same key format and parsing rules as the boundaries, but reads from a
            // different section.
            var value = settings.GetValue<string>(StringComparerEncryptor.rdghdghjjfghj(), key, null);

            if (string.IsNullOrEmpty(value))
                break;

            var split = value.Split(',').Select(s => s.Trim()).ToArray();
            if (split.Length == 3 &&
                float.TryParse(split[0], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out float x) &&
                float.TryParse(split[1], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out float y) &&
                float.TryParse(split[2], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out float z))
            {
                shopSpawnsList.Add(new Vector3(x, y, z));
            }

            count++;
        }
        shopSpawnLocations = shopSpawnsList.ToArray();

        // Blips...............................................
        fishingAreas = new List<Blip>();
        fishMarket = new List<Blip>();
        // One blip is made per fishing spot and per shop point, and each is kept in a list so
        // Dispose can delete it later.
        foreach (var blippy in LakesBounds)
        {
            Blip blip = World.CreateBlip(blippy);

            blip.Sprite = BlipSprite.TowTruck;
            blip.Name = StringComparerEncryptor.dfghdfgftyj();
            blip.Scale = 0.7f; // slightly smaller
            blip.IsShortRange = true;

            fishingAreas.Add(blip);
        }

        foreach (var blippy in shopSpawnLocations)
        {
            Blip blip = World.CreateBlip(blippy);

            blip.Sprite = BlipSprite.Dock;
            blip.Name = StringComparerEncryptor.gjhkertghjery();
            blip.Scale = 0.7f; // slightly smaller
            blip.IsShortRange = true;

            fishMarket.Add(blip);
        }
    }

    /// <summary>
    /// Returns true only when the player's last vehicle still exists, is a boat, and lies within
    /// LAKE_SIZE (10) of the player; a boat 12 units away gives false.
    /// </summary>
    public bool HasBoat(Player player)
    {
        var veh = player.LastVehicle;
        if (veh != null && veh.Exists() && veh.Model.IsBoat)
        {
            return veh.IsInRange(player.Character.Position, LAKE_SIZE);
        }
        return false;
    }

    public bool CanFish(Entity nearbyEntity)
    {
        // When boundaries are disabled in the settings, fishing is allowed anywhere.
        if(Globals.disableBoundries) { return true; }

        // Returns on the first spot within FISH_AREA_SIZE, so with no spots configured fishing is
        // never allowed unless boundaries are disabled.
        foreach (Vector3 lakeSpot in LakesBounds)
        {
            if (nearbyEntity.IsInRange(lakeSpot, FISH_AREA_SIZE))
            {
                return true;
            }
        }
        return false;
    }

    // The fishing spots are the water the player fishes in.
    public bool IsCloseToWater(Entity nearbyEntity) => CanFish(nearbyEntity);

    public bool IsAiming(Player player) => Function.Call<bool>(Hash.IS_PLAYER_FREE_AIMING, player);

    /// <summary>
    /// There is no override flag here, so with no shop points configured the shop can never be
    /// used.
    /// </summary>
    public bool CanUseShop(Entity nearbyEntity)
    {
        foreach (Vector3 shopSpot in shopSpawnLocations)
        {
            if (nearbyEntity.IsInRange(shopSpot, SHOP_SIZE))
            {
                return true;
            }
        }
        return false;
    }

    private bool IsInAngledArea(Entity entity, Vector3[] lakeBounds)
    {
        // Reads the array as consecutive pairs of corners for the angled-area native, so it
        // expects an even length.
        for (int i = 0; i < lakeBounds.Length; i += 2)
        {
            if (Function.Call<bool>(Hash.IS_ENTITY_IN_ANGLED_AREA, entity,
                 lakeBounds[i].X, lakeBounds[i].Y, lakeBounds[i].Z,
                 lakeBounds[i + 1].X, lakeBounds[i + 1].Y, lakeBounds[i + 1].Z,
                 true, true, true))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Deletes only blips that still exist and then empties both lists, so a second call does
    /// nothing.
    /// </summary>
    public void Dispose()
    {
        foreach (Blip blip in fishingAreas)
        {
            if (blip != null && blip.Exists())
            {
                blip.Delete();
            }
        }
        fishingAreas.Clear();

        foreach (Blip blip in fishMarket)
        {
            if (blip != null && blip.Exists())
            {
                blip.Delete();
            }
        }
        fishMarket.Clear();
    }
}
