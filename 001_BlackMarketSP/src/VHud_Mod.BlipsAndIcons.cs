/*
 * Places map blips for stores, fuel stations, pharmacies and a motel, draws the HUD icon sprites
 * from one streamed texture dictionary, and runs the full-stress reaction. AddBlips fills the
 * storeBlips, fuelBlips and pharmacyBlips lists. The Update...Visibility methods then walk those
 * lists and switch each blip between alpha 0 and 255 instead of deleting it, so the lists must be
 * filled before visibility is updated. Every icon is drawn through DRAW_SPRITE with the
 * TextureDict name. Most draw methods are gated by flags that LoadTextureDicts sets, while the
 * seat-belt path and DrawIconSprite check the dictionary themselves and request it when it is
 * absent.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Media;
using System.Threading.Tasks;
using System.Diagnostics;
using GTA;
using GTA.Math;
using GTA.Native;
using GTA.UI;
using Control = GTA.Control;
using Font = GTA.UI.Font;

public partial class VHud_Mod : Script
{
    /// <summary>
    /// While this is true, HandleStressEffects does nothing, even when the stress bar is full.
    /// </summary>
    private bool isResting = false;
    /// <summary>
    /// Stress as shown on the bar, where 1 is full; HandleStressEffects reacts once this reaches 1
    /// or more.
    /// </summary>
    private float displayedStressPercent = 0f;
    private bool isStressTextureLoaded = false;
    /// <summary>
    /// Set for the whole twelve seconds of waits in HandleStressEffects, so calls made on later
    /// ticks during a run return at once instead of starting a second run.
    /// </summary>
    private bool isHandlingStress = false;
    private bool isHealthTextureLoaded = false;
    private bool isArmourTextureLoaded = false;
    private bool isHungerTextureLoaded = false;
    private bool isThirstTextureLoaded = false;
    private bool isFuelTextureLoaded = false;
    private bool isSeatBeltTextureLoaded = false;
    private bool isRunningTextureLoaded;
    private string seatBeltOnTextureName = "sbon_icon";
    private string seatBeltOffTextureName = "sboff_icon";
    private string healthTextureName = "health_icon";
    private string armourTextureName = "armour_icon";
    private string hungerTextureName = "food_icon";
    private string thirstTextureName = "water_icon";
    private string fuelTextureName = "fuel_icon";
    private string runningTextureName = "stamina_icon";
    private List<Blip> storeBlips = new List<Blip>();
    private List<Blip> fuelBlips = new List<Blip>();
    private List<Blip> chargerBlips = new List<Blip>();
    private string stressTextureName = "stress_icon";
    /// <summary>
    /// The single dictionary that holds every icon texture named above; all draw methods and
    /// LoadTextureDicts stream and draw from it.
    /// </summary>
    private readonly string TextureDict = "vhud";

    /// <summary>
    /// Creates one short-range blip for each entry in atm_list, lt_list and pharmacyLocations, so
    /// each kind only shows on the minimap near the player. Calling this twice would create a
    /// second set of blips and append them to the same lists.
    /// </summary>
    private void AddBlips()
    {
        // Add blips for each store location
        foreach (var location in atm_list)
        {
            var storeBlip = World.CreateBlip(location);
            storeBlip.Sprite = BlipSprite.Store;
            storeBlip.Name = "Store";
            storeBlip.Color = BlipColor.White;
            storeBlip.Scale = 0.9f;
            storeBlip.IsShortRange = true;

            // Add the created blip to the list
            storeBlips.Add(storeBlip);
        }

        // Add blips for each fuel station location
        foreach (var location in lt_list)
        {
            var fuelBlip = World.CreateBlip(location);
            fuelBlip.Sprite = BlipSprite.JerryCan;
            fuelBlip.Name = "Fuel Station";
            fuelBlip.Color = BlipColor.White;
            fuelBlip.Scale = 0.9f;
            fuelBlip.IsShortRange = true;

            // Add the created blip to the list
            fuelBlips.Add(fuelBlip);
        }

        // Pharmacy Locations
        foreach (var location in pharmacyLocations)
        {
            var fuelBlip = World.CreateBlip(location);
            fuelBlip.Sprite = BlipSprite.Heart;
            fuelBlip.Name = "Pharmacy";
            fuelBlip.Color = BlipColor.White;
            // The heart sprite is drawn at 1.3 scale, larger than the 0.9 used by the store, fuel
            // and motel blips.
            fuelBlip.Scale = 1.3f;
            fuelBlip.IsShortRange = true;
            pharmacyBlips.Add(fuelBlip);
        }

        // Create motel blip
        Blip motelBlip = World.CreateBlip(new Vector3(372f, -1808f, 29f));
        motelBlip.Sprite = BlipSprite.Crate;
        motelBlip.Name = "Motel";
        motelBlip.Color = BlipColor.White;
        motelBlip.Scale = 0.9f;
        motelBlip.IsShortRange = true;
        
    }

    /// <summary>
    /// Bounds value to the range from min to max, for example Clamp(1.2, 0, 1) gives 1 and
    /// Clamp(-0.1, 0, 1) gives 0. Because min is tested first, a min above max makes every value
    /// below min return min.
    /// </summary>
    private float Clamp(float value, float min, float max)
    {
        if (value < min) return min;
        if (value > max) return max;
        return value;
    }

    /// <summary>
    /// DRAW_SPRITE takes the sprite centre and its size as fractions of the screen, with heading 0
    /// and the tint 255,255,255 at alpha 255, so the texture shows in its own colours, fully
    /// opaque.
    /// </summary>
    private void DrawHealthIcon(float healthIconPosX, float healthIconPosY, float width, float height)
    {
        if (isHealthTextureLoaded)
        {
            Function.Call(Hash.DRAW_SPRITE, TextureDict,healthTextureName, healthIconPosX, healthIconPosY, width, height, 0, 255, 255, 255, 255);
        }
    }

    private void DrawArmourIcon(float armourIconPosX, float armourIconPosY, float width, float height)
    {
        if (isArmourTextureLoaded)
        {
            Function.Call(Hash.DRAW_SPRITE, TextureDict, armourTextureName, armourIconPosX, armourIconPosY, width, height, 0, 255, 255, 255, 255);
        }
    }

    private void DrawhungerIcon(float hungerIconPosX, float hungerIconPosY, float width, float height)
    {
        if (isHungerTextureLoaded)
        {
            Function.Call(Hash.DRAW_SPRITE, TextureDict, hungerTextureName, hungerIconPosX, hungerIconPosY, width, height, 0, 255, 255, 255, 255);
        }
    }

    private void DrawthirstIcon(float thirstIconPosX, float thirstIconPosY, float width, float height)
    {
        if (isThirstTextureLoaded)
        {
            Function.Call(Hash.DRAW_SPRITE, TextureDict, thirstTextureName, thirstIconPosX, thirstIconPosY, width, height, 0, 255, 255, 255, 255);
        }
    }

    private void DrawFuelIcon(float fuelIconPosX, float fuelIconPosY, float width, float height)
    {
        if (isThirstTextureLoaded)
        {
            Function.Call(Hash.DRAW_SPRITE, TextureDict, fuelTextureName, fuelIconPosX, fuelIconPosY, width, height, 0, 255, 255, 255, 255);
        }
    }

    /// <summary>
    /// Picks the on or off texture from isSeatBeltOn on every call. If the dictionary has not
    /// streamed in yet, it is requested, but the draw is still issued on the same frame, whereas
    /// DrawIconSprite returns early.
    /// </summary>
    private void DrawSeatBeltIcon(float seatbeltIconPosX, float seatbeltIconPosY, float width, float height)
    {
        if (!Function.Call<bool>(Hash.HAS_STREAMED_TEXTURE_DICT_LOADED, TextureDict))
        {
            Function.Call(Hash.REQUEST_STREAMED_TEXTURE_DICT, TextureDict, true);
        }

        string dictionaryName = isSeatBeltOn ? TextureDict : TextureDict;
        string textureName = isSeatBeltOn ? seatBeltOnTextureName : seatBeltOffTextureName;

        Function.Call(Hash.DRAW_SPRITE, dictionaryName, textureName, seatbeltIconPosX, seatbeltIconPosY, width, height, 0, 255, 255, 255, 255);
    }

    private void DrawRunningIcon(float runningIconPosX, float runningIconPosY, float width, float height)
    {
        if (isRunningTextureLoaded)
        {
            Function.Call(Hash.DRAW_SPRITE, TextureDict, runningTextureName, runningIconPosX, runningIconPosY, width, height, 0, 255, 255, 255, 255);
        }
    }

    private void DrawStressIcon(float stressIconPosX, float stressIconPosY, float width, float height)
    {
        if (isStressTextureLoaded)
        {
            Function.Call(Hash.DRAW_SPRITE, TextureDict, stressTextureName, stressIconPosX, stressIconPosY, width, height, 0, 255, 255, 255, 255);
        }
    }

    /// <summary>
    /// Runs as async void, so the calling tick carries on once the first await is reached. The
    /// sequence is: notify, shake the gameplay camera, wait 10 s, stop the shake, then wait 2 s.
    /// Because isHandlingStress is set before the first await and cleared only at the end, a single
    /// run covers about 12 s.
    /// </summary>
    private async void HandleStressEffects()
    {
        // A run is skipped while one is already in progress or while the stress bar is hidden.
        if (isHandlingStress || !isStressBarVisible) return;

        if (displayedStressPercent >= 1f && !isResting)
        {
            isHandlingStress = true;
            GTA.UI.Notification.Show("~r~You are too stressed!~s~ Take a rest.");

            Function.Call(Hash.SHAKE_GAMEPLAY_CAM, 2000);

            await WaitOnScriptThread(10000);

            Function.Call(Hash.STOP_GAMEPLAY_CAM_SHAKING, 2000);

            await WaitOnScriptThread(2000);

            Function.Call(Hash.SHAKE_SCRIPT_GLOBAL, 2000);


            isHandlingStress = false;
        }
    }

    /// <summary>
    /// Streaming a texture dictionary is asynchronous, so the loaded checks made straight after the
    /// request can still return false. All flags are then set to true, so the flag-gated draw
    /// methods issue their sprites from the first call onward.
    /// </summary>
    private void LoadTextureDicts()
    {
        // Request the texture dictionary that contains all HUD icons
        Function.Call(Hash.REQUEST_STREAMED_TEXTURE_DICT, TextureDict, false);

        isHealthTextureLoaded = Function.Call<bool>(Hash.HAS_STREAMED_TEXTURE_DICT_LOADED, TextureDict);
        isArmourTextureLoaded = Function.Call<bool>(Hash.HAS_STREAMED_TEXTURE_DICT_LOADED, TextureDict);
        isHungerTextureLoaded = Function.Call<bool>(Hash.HAS_STREAMED_TEXTURE_DICT_LOADED, TextureDict);
        isThirstTextureLoaded = Function.Call<bool>(Hash.HAS_STREAMED_TEXTURE_DICT_LOADED, TextureDict);
        isFuelTextureLoaded = Function.Call<bool>(Hash.HAS_STREAMED_TEXTURE_DICT_LOADED, TextureDict);
        isRunningTextureLoaded = Function.Call<bool>(Hash.HAS_STREAMED_TEXTURE_DICT_LOADED, TextureDict);
        isStressTextureLoaded = Function.Call<bool>(Hash.HAS_STREAMED_TEXTURE_DICT_LOADED, TextureDict);

        // Treat all textures as available
        isHealthTextureLoaded = true;
        isArmourTextureLoaded = true;
        isHungerTextureLoaded = true;
        isThirstTextureLoaded = true;
        isFuelTextureLoaded = true;
        isSeatBeltTextureLoaded = true;
        isRunningTextureLoaded = true;
        isStressTextureLoaded = true;

        if (!isHealthTextureLoaded) Debug.WriteLine("Health texture dictionary not loaded: " + TextureDict);
        if (!isArmourTextureLoaded) Debug.WriteLine("Armour texture dictionary not loaded: " + TextureDict);
        if (!isHungerTextureLoaded) Debug.WriteLine("hunger texture dictionary not loaded: " + TextureDict);
        if (!isThirstTextureLoaded) Debug.WriteLine("thirst texture dictionary not loaded: " + TextureDict);
        if (!isFuelTextureLoaded) Debug.WriteLine("Fuel texture dictionary not loaded: " + TextureDict);
        if (!isRunningTextureLoaded) Debug.WriteLine("Running texture dictionary not loaded: " + TextureDict);
        if (!isStressTextureLoaded) Debug.WriteLine("Stress texture dictionary not loaded: " + TextureDict);
    }

    /// <summary>
    /// A relative filePath is resolved against the process's current directory, while an absolute
    /// one is used as given, because Path.Combine drops the first part in that case. Errors from
    /// loading or playing are shown as an in-game notification instead of being thrown to the
    /// caller.
    /// </summary>
    private void PlaySound(string filePath)
    {
        try
        {
            // Resolve the full path if needed
            string fullPath = Path.Combine(Environment.CurrentDirectory, filePath);
            using (SoundPlayer player = new SoundPlayer(fullPath))
            {
                player.Play(); // Play the sound from the specified path
            }
        }
        catch (Exception ex)
        {
            GTA.UI.Notification.Show("Error playing sound: " + ex.Message);
        }
    }

    internal void UpdateStoreBlipVisibility()
    {
        // Check if both hunger and thirst bars are hidden
        bool shouldHideBlips = !showShopBlips || (!isHungerBarVisible && !isThirstBarVisible);


        // Loop through all store blips and update their visibility
        foreach (var blip in storeBlips)
        {
            // Blips stay visible when showShopBlips is on and at least one of the hunger or thirst
            // bars is visible. For example, shop blips on, hunger hidden and thirst shown gives
            // shouldHideBlips false and alpha 255.
            blip.Alpha = shouldHideBlips ? 0 : 255; // Hide blips if both bars are hidden
        }
    }

    internal void UpdateFuelBlipVisibility()
    {
        // Fuel station blips follow the fuel blip setting and the fuel bar's visibility.
        foreach (var blip in fuelBlips)
            blip.Alpha = showFuelBlips && isFuelBarVisible ? 255 : 0;
    }

    // Each kind of blip follows its show setting from the settings menu.
    internal void UpdateFruitStandBlipVisibility() => SetBlipsVisible(fruitStandBlips, showFruitStandBlips);
    internal void UpdatePharmacyBlipVisibility() => SetBlipsVisible(pharmacyBlips, showPharmacyBlips);
    internal void UpdateChargerBlipVisibility() => SetBlipsVisible(chargerBlips, showChargerBlips);
    internal void UpdateMotelBlipVisibility() => SetBlipsVisible(motelBlips, showMotelBlips);
    internal void UpdateBankBlipVisibility() => SetBlipsVisible(loanBlips, showBankBlips);

    /// <summary>
    /// Visibility is toggled through Alpha, so the blips stay in the world and in their lists and
    /// can be shown again later. An empty list does nothing.
    /// </summary>
    private static void SetBlipsVisible(List<Blip> blips, bool visible)
    {
        foreach (var blip in blips)
            blip.Alpha = visible ? 255 : 0;
    }

    /// <summary>
    /// Returns without setting a waypoint when lt_list is empty, which also keeps First from
    /// throwing. Only X and Y are passed to SET_NEW_WAYPOINT, because map waypoints take no height.
    /// </summary>
    private void SetWaypointToNearestFuelStation(Vector3 position)
    {
        if (lt_list.Count == 0) return;
        // OrderBy sorts every station by distance and First takes the closest one; stations at
        // equal distance keep their list order because OrderBy is a stable sort.
        Vector3 nearest = lt_list.OrderBy(p => p.DistanceTo(position)).First();
        Function.Call(Hash.SET_NEW_WAYPOINT, nearest.X, nearest.Y);
    }

    /// <summary>
    /// Returns an already completed task, so awaiting it finishes synchronously right after
    /// EnsureDesiredModelInitialized.
    /// </summary>
    private Task CheckPlayerChange()
    {
        // The desired model follows the player's current model.
        EnsureDesiredModelInitialized();
        return Task.CompletedTask;
    }

    /// <summary>
    /// Each of these passes its fixed texture name straight to DrawIconSprite, so all of them share
    /// its load check and skipped first frame.
    /// </summary>
    private void DrawBatteryIcon(float x, float y, float width, float height) => DrawIconSprite("battery_icon", x, y, width, height);
    private void DrawBodyHealthIcon(float x, float y, float width, float height) => DrawIconSprite("bodyhealth_icon", x, y, width, height);
    private void DrawEngineIcon(float x, float y, float width, float height) => DrawIconSprite("engine_icon", x, y, width, height);
    private void DrawLightIcon(float x, float y, float width, float height) => DrawIconSprite("light_icon", x, y, width, height);
    private void DrawLungIcon(float x, float y, float width, float height) => DrawIconSprite("lung_icon", x, y, width, height);
    private void DrawMainIcon(float x, float y, float width, float height) => DrawIconSprite("main_icon", x, y, width, height);

    // The bar icons are sprites of the HUD texture dictionary, drawn once it has streamed in.
    private void DrawIconSprite(string textureName, float x, float y, float width, float height)
    {
        // While the dictionary has not streamed in, it is requested and this frame's draw is
        // skipped, so the icon first appears on a later frame once loading finishes.
        if (!Function.Call<bool>(Hash.HAS_STREAMED_TEXTURE_DICT_LOADED, TextureDict))
        {
            Function.Call(Hash.REQUEST_STREAMED_TEXTURE_DICT, TextureDict, true);
            return;
        }
        Function.Call(Hash.DRAW_SPRITE, TextureDict, textureName, x, y, width, height, 0, 255, 255, 255, 255);
    }
}
