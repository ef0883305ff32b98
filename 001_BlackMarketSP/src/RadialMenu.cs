/*
 * Shows a radial wheel that stays open only while the configured key or control is held. Each tick
 * reads the cursor and turns its offset from the wheel center into a smoothed angle. That angle
 * picks a quadrant on the main wheel, or a quadrant or one of eight sectors in a sub-wheel.
 * Pressing Attack on a main quadrant opens its sub-wheel; pressing it again in sub-wheel 1, 2 or 3
 * toggles a clothing piece, runs a hunting action, or does a vehicle seat, engine or door action.
 * Releasing the key resets the selection and stops the screen effect, and Backspace returns to the
 * main wheel. Clothing toggles share worn flags and saved drawable and texture fields, so a
 * removed piece can be put back exactly.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.IO;
using GTA;
using GTA.Math;
using GTA.UI;
using GTA.Native;
using System.Windows.Forms;

/// <summary>
/// Script subclass, so the host constructs it and raises Tick every frame and KeyUp on key
/// releases.
/// </summary>
public class RadialMenu : Script
{
    // ====================
    // 可調參數（開始）
    // ====================

    private bool bMenuOpen = false;
    /// <summary>
    /// False while the main four-quadrant wheel is shown, true once a quadrant has been confirmed;
    /// cleared when the input is released or Backspace is pressed.
    /// </summary>
    private bool subMenuShowing = false;
    /// <summary>
    /// Hovered main-wheel quadrant, 1 to 4 from GetGridMenu1Index, or -1 while closed.
    /// </summary>
    private int currentMenuIndex = -1;
    /// <summary>
    /// Main quadrant that opened the current sub-wheel; it picks the layout and the action handler,
    /// and is not reset on close or Backspace because it is only read while subMenuShowing is true.
    /// </summary>
    private int subMenuIndex = -1;
    /// <summary>
    /// Hovered slot inside the sub-wheel: a quadrant 1 to 4 for sub-wheel 2, otherwise a sector 1
    /// to 8 from GetGridIndex; -1 means nothing hovered.
    /// </summary>
    private int subSubMenuIndex = -1;
    /// <summary>
    /// Scales the per-frame easing of the wheel angle: at 12 with a 1/60 s frame, 0.0167 × 12 ≈
    /// 0.2, so the pointer closes about a fifth of the remaining gap each frame.
    /// </summary>
    private float radialDrawSpeed = 12.0f; // 可調整的旋轉速度

    /// <summary>
    /// Smoothed pointer angle in degrees, 0 to below 360, counterclockwise from screen-right; it is
    /// kept across ticks and not reset on close, so reopening eases from the last angle.
    /// </summary>
    private float playerStickAngle = 0.0f; // 記錄玩家搖桿角度
    private float menuOpenAngle = 0.0f;    // 開啟菜單時的角度

    // 使用者可調整的快捷鍵與控制鍵
    private Keys menuKey = Keys.K;             // 打開菜單的鍵盤按鍵
    /// <summary>
    /// Either this control or menuKey holds the wheel open; both can be overridden from the
    /// settings file by LoadSettings.
    /// </summary>
    private GTA.Control menuControl = GTA.Control.FrontendPause; // 打開菜單的遊戲控制鍵

    // 可調整內圈元素的位置參數
    private float menuCenterX = 0.5f;
    /// <summary>
    /// With menuCenterX, the wheel center in normalized 0 to 1 screen coordinates; it is the
    /// reference point for the cursor angle and the origin of every sprite position.
    /// </summary>
    private float menuCenterY = 0.55f;
    /// <summary>
    /// Width and height given to DRAW_SPRITE for the full-wheel base and highlight sprites.
    /// </summary>
    private float menuScaleX = 1.1f;
    private float menuScaleY = 0.99f;
    /// <summary>
    /// One worn flag per clothing toggle, all starting true: true means the next selection saves
    /// the current piece and swaps in a replacement, false means the saved fields hold what to
    /// restore.
    /// </summary>
    private bool glassesWorn = true;
    private bool topWorn = true;
    private bool pantsWorn = true;
    private bool shoesWorn = true;
    private bool maskWorn = true;
    private bool hatWorn = true;
    private bool bagWorn = true;
    private bool earsWorn = true;
    /// <summary>
    /// Sprite names for the eight clothing-wheel items; entry i is drawn at gridIndex i+1, and
    /// entry k-1 matches HandleClothingSubMenuSelection case k (1 top, 2 glasses, 3 ears, 4 bag, 5
    /// hat, 6 mask, 7 shoes, 8 pants).
    /// </summary>
    private readonly string[] mainMenu1Items = new[]
    {
        Loc.RadialMainStartStop,
        Loc.RadialMainSlot,
        Loc.RadialMainSubSub,
        Loc.RadialMainLoadSave,
        Loc.RadialMainPhotoGame,
        Loc.RadialMainTravel,
        Loc.RadialMainSub,
        Loc.RadialMainQuickActions
    };
    /// <summary>
    /// Per-item nudges added to the ring position from CalcTextPosition, indexed the same as
    /// mainMenu1Items.
    /// </summary>
    private Vector2[] mainMenu1ItemOffsets = new[]
    {
        new Vector2(-0.055f,-0.090f),
        new Vector2(-0.020f,-0.110f),
        new Vector2(0.023f,-0.110f),
        new Vector2(0.047f,-0.090f),
        new Vector2(0.055f,-0.080f),
        new Vector2(0.023f,-0.069f),
        new Vector2(-0.020f,-0.068f),
        new Vector2(-0.055f,-0.080f)
    };
    /// <summary>
    /// Saved prop indices for glasses, hat and ears; -1 means no prop, which SetPedPropVariation
    /// turns into a clear.
    /// </summary>
    private int glassesDrawable = -1;
    private int hatDrawable = -1;
    private int earsDrawable = -1;
    /// <summary>
    /// Sprite names drawn around the vehicle wheel, entry i at gridIndex i+1; the hover description
    /// and the action come from MapOppositeGridMenu3Index, not from this order.
    /// </summary>
    private string[] subMenu1Items = new[]
    {
        Loc.RadialSubWindowFL,
        Loc.RadialSubWindowFR,
        Loc.RadialSubWindowRL,
        Loc.RadialSubWindowRR,
        Loc.RadialSubSeatDriver,
        Loc.RadialSubSeatPassenger,
        Loc.RadialSubSeatRearLeft,
        Loc.RadialSubSeatRearRight
    };
    /// <summary>
    /// Per-item nudges for the vehicle wheel, indexed like subMenu1Items.
    /// </summary>
    private Vector2[] subMenu1ItemOffsets = new[]
    {
        new Vector2(-0.055f,-0.090f),
        new Vector2(-0.020f,-0.110f),
        new Vector2(0.023f,-0.110f),
        new Vector2(0.047f,-0.090f),
        new Vector2(0.055f,-0.080f),
        new Vector2(0.023f,-0.069f),
        new Vector2(-0.020f,-0.068f),
        new Vector2(-0.055f,-0.080f)
    };

    // ====================
    // 可調參數（結束）
    // ====================

    public RadialMenu()
    {
        // Settings are loaded before the tick handler is attached, so the first tick already
        // checks the configured key and control.
        LoadSettings();
        Tick += OnTick;
        // KeyUp only handles Backspace, which steps back from a sub-wheel.
        KeyUp += OnKeyUp;
    }

    private void LoadSettings()
    {
        // The settings path is built by plain string concatenation, so the directory value must
        // end with a path separator for the file to land inside it.
        string directory = Loc.ConfigDirectory;
        string settingsPath = directory + Loc.ConfigSettingsFile;
        if (!System.IO.Directory.Exists(directory))
        {
            System.IO.Directory.CreateDirectory(directory);
        }

        // A missing file is created from the template before loading, so ScriptSettings.Load
        // always has a file to read; an existing file is never overwritten.
        if (!System.IO.File.Exists(settingsPath))
        {
            System.IO.File.WriteAllText(settingsPath, Loc.ConfigSettingsTemplate);
        }

        // 讀取設定檔
        ScriptSettings config = ScriptSettings.Load(settingsPath);

        try
        {
            // The key name is parsed case-insensitively, so "k" and "K" both give Keys.K; an
            // unknown name makes Enum.Parse throw and K is kept.
            menuKey = (System.Windows.Forms.Keys)Enum.Parse(typeof(System.Windows.Forms.Keys), config.GetValue<string>(Loc.ConfigRadialSection, Loc.ConfigHotkeyKey, "K"), true);
        }
        catch
        {
            menuKey = Keys.K;
        }

        try
        {
            // The control is stored as its integer value; if reading it throws, FrontendPause is
            // used.
            menuControl = (GTA.Control)config.GetValue<int>(Loc.ConfigRadialSection, Loc.ConfigHotkeyControl, (int)GTA.Control.FrontendPause);
        }
        catch
        {
            menuControl = GTA.Control.FrontendPause;
        }
    }

    // ====================
    // 動作副程序：切換引擎
    // ====================
    private void StartEngine()
    {
        // Re-reads the player's vehicle; on foot nothing happens.
        Vehicle veh = Game.Player.Character.CurrentVehicle;
        if (veh != null)
        {
            // Sets the engine to the opposite of its current running state, then shows one of two
            // notifications depending on which way it went.
            bool running = Function.Call<bool>(Hash.IS_VEHICLE_ENGINE_RUNNING, veh);
            Function.Call(Hash.SET_VEHICLE_ENGINE_ON, veh, !running, true, true);
            if (!running)
            {
                Notification.Show(Loc.RadialRadioLoaded);
            }
            else
            {
                Notification.Show(Loc.RadialRadioUnloaded);
            }
        }
    }

    // ====================
    // 動作副程序：車輛動作（切換座位/引擎/車門）
    // ====================
    private void PerformVehicleAction(int action)
    {
        var playerPed = Game.Player.Character;
        // Every vehicle action needs the player seated; outside a vehicle the call does nothing,
        // even if the vehicle wheel was opened earlier.
        if (!playerPed.IsInVehicle()) return;
        var veh = playerPed.CurrentVehicle;

        // Action numbers come from MapOppositeGridMenu3Index: 1 seat swap, 2 engine, 3 to 6 the
        // four doors, 7 hood, 8 trunk; any other number does nothing.
        switch (action)
        {
            case 1: // 切換駕駛/副駕駛座
                // From the driver seat the player warps to the passenger seat; from any other
                // seat, rear ones included, they warp to the driver seat.
                if (playerPed.SeatIndex == VehicleSeat.Driver)
                {
                    playerPed.Task.WarpIntoVehicle(veh, VehicleSeat.Passenger);
                }
                else
                {
                    playerPed.Task.WarpIntoVehicle(veh, VehicleSeat.Driver);
                }
                break;
            case 2: // 開關引擎
                StartEngine();
                break;
            case 3: // 前左門
                ToggleDoor(veh, VehicleDoorIndex.FrontLeftDoor);
                break;
            case 4: // 前右門
                ToggleDoor(veh, VehicleDoorIndex.FrontRightDoor);
                break;
            case 5: // 後左門
                ToggleDoor(veh, VehicleDoorIndex.BackLeftDoor);
                break;
            case 6: // 後右門
                ToggleDoor(veh, VehicleDoorIndex.BackRightDoor);
                break;
            case 7: // hood
                ToggleDoor(veh, VehicleDoorIndex.Hood);
                break;
            case 8: // trunk
                ToggleDoor(veh, VehicleDoorIndex.Trunk);
                break;
        }
    }

    private void ToggleDoor(Vehicle veh, VehicleDoorIndex door)
    {
        // Opens a closed door or closes an open one, based on its state at the moment of the call.
        if (veh.Doors[door].IsOpen)
        {
            veh.Doors[door].Close(false);
        }
        else
        {
            veh.Doors[door].Open(false);
        }
    }

    private void PerformHuntingAction(int action)
    {
        // With no hunting instance the method returns before any action. Quadrant numbers match
        // the labels drawn in DrawCentralMenu: 1 upper-right skin, 2 lower-right track, 3
        // lower-left bait, 4 upper-left campfire.
        var hunting = HuntingJobSHVDN3.Instance;
        if (hunting == null)
        {
            return;
        }

        switch (action)
        {
            case 1:
                hunting.TrySkinTargetedAnimal();
                break;
            case 2:
                hunting.TryTrackNearest();
                break;
            case 3:
                hunting.TryPlaceBait();
                break;
            case 4:
                hunting.TryPlaceCampfire();
                break;
        }

        bMenuOpen = false;
    }

    private bool IsHuntingPlayer(Ped ped)
    {
        // Tells whether the ped uses the freemode male model, which picks between two sets of
        // replacement values; a null or missing ped also counts as a match.
        if (ped == null || !ped.Exists())
        {
            return true;
        }
        return ped.Model.Hash == Game.GenerateHash(HuntingModels.PlayerMaleFreemode);
    }

    private int GetPedComponentDrawable(Ped ped, int componentId)
    {
        // Thin wrappers over the ped variation natives; the component slots used below are 1 mask,
        // 3 torso, 4 legs, 5 bag, 6 shoes, 8 undershirt and 11 jacket.
        return Function.Call<int>(Hash.GET_PED_DRAWABLE_VARIATION, ped.Handle, componentId);
    }

    private int GetPedComponentTexture(Ped ped, int componentId)
    {
        return Function.Call<int>(Hash.GET_PED_TEXTURE_VARIATION, ped.Handle, componentId);
    }

    private void SetPedComponentVariation(Ped ped, int componentId, int drawableId, int textureId)
    {
        // The trailing 0 is the palette argument of SET_PED_COMPONENT_VARIATION.
        Function.Call(Hash.SET_PED_COMPONENT_VARIATION, ped.Handle, componentId, drawableId, textureId, 0);
    }

    private int GetPedPropIndex(Ped ped, int anchorId)
    {
        // Prop anchors used below are 0 hat, 1 glasses and 2 ears; the game reports -1 here when
        // the anchor is empty.
        return Function.Call<int>(Hash.GET_PED_PROP_INDEX, ped.Handle, anchorId);
    }

    private int GetPedPropTextureIndex(Ped ped, int anchorId)
    {
        return Function.Call<int>(Hash.GET_PED_PROP_TEXTURE_INDEX, ped.Handle, anchorId);
    }

    private void SetPedPropVariation(Ped ped, int anchorId, int propIndex, int textureId)
    {
        // A negative index, such as -1 saved from an empty anchor, clears the prop instead of
        // setting one, so restoring "nothing" removes whatever is there.
        if (propIndex < 0)
        {
            Function.Call(Hash.CLEAR_PED_PROP, ped.Handle, anchorId);
        }
        else
        {
            // The final true is the attach flag of SET_PED_PROP_INDEX.
            Function.Call(Hash.SET_PED_PROP_INDEX, ped.Handle, anchorId, propIndex, textureId, true);
        }
    }

    private void CaptureTorsoClothing(Ped ped)
    {
        // Saves the undershirt and jacket drawables and textures and the torso drawable only;
        // ApplyTorsoClothing puts the torso back with texture 0.
        undershirtDrawable = GetPedComponentDrawable(ped, 8);
        undershirtTexture = GetPedComponentTexture(ped, 8);
        jacketDrawable = GetPedComponentDrawable(ped, 11);
        jacketTexture = GetPedComponentTexture(ped, 11);
        torsoGlovesDrawable = GetPedComponentDrawable(ped, 3);
    }

    private void ApplyTorsoClothing(Ped ped)
    {
        // Writes the saved torso values back in the order undershirt, jacket, torso.
        SetPedComponentVariation(ped, 8, undershirtDrawable, undershirtTexture);
        SetPedComponentVariation(ped, 11, jacketDrawable, jacketTexture);
        SetPedComponentVariation(ped, 3, torsoGlovesDrawable, 0);
    }

    private void CapturePantsClothing(Ped ped)
    {
        pantsDrawable = GetPedComponentDrawable(ped, 4);
        pantsTexture = GetPedComponentTexture(ped, 4);
    }

    private void ApplyPantsClothing(Ped ped)
    {
        SetPedComponentVariation(ped, 4, pantsDrawable, pantsTexture);
    }

    private void CaptureShoesClothing(Ped ped)
    {
        shoesDrawable = GetPedComponentDrawable(ped, 6);
        shoesTexture = GetPedComponentTexture(ped, 6);
    }

    private void ApplyShoesClothing(Ped ped)
    {
        SetPedComponentVariation(ped, 6, shoesDrawable, shoesTexture);
    }

    private void CaptureHeadMaskClothing(Ped ped)
    {
        headMaskDrawable = GetPedComponentDrawable(ped, 1);
        headMaskTexture = GetPedComponentTexture(ped, 1);
    }

    private void ApplyHeadMaskClothing(Ped ped)
    {
        SetPedComponentVariation(ped, 1, headMaskDrawable, headMaskTexture);
    }

    private void CaptureBagClothing(Ped ped)
    {
        bagDrawable = GetPedComponentDrawable(ped, 5);
        bagTexture = GetPedComponentTexture(ped, 5);
    }

    private void ApplyBagClothing(Ped ped)
    {
        SetPedComponentVariation(ped, 5, bagDrawable, bagTexture);
    }

    private void CaptureGlassesClothing(Ped ped)
    {
        // Glasses, hat and ears are props, so they are saved with the prop-index natives rather
        // than the component ones.
        glassesDrawable = GetPedPropIndex(ped, 1);
        glassesTexture = GetPedPropTextureIndex(ped, 1);
    }

    private void ApplyGlassesClothing(Ped ped)
    {
        SetPedPropVariation(ped, 1, glassesDrawable, glassesTexture);
    }

    private void CaptureHatClothing(Ped ped)
    {
        hatDrawable = GetPedPropIndex(ped, 0);
        hatTexture = GetPedPropTextureIndex(ped, 0);
    }

    private void ApplyHatClothing(Ped ped)
    {
        SetPedPropVariation(ped, 0, hatDrawable, hatTexture);
    }

    private void CaptureEarsClothing(Ped ped)
    {
        earsDrawable = GetPedPropIndex(ped, 2);
        earsTexture = GetPedPropTextureIndex(ped, 2);
    }

    private void ApplyEarsClothing(Ped ped)
    {
        SetPedPropVariation(ped, 2, earsDrawable, earsTexture);
    }

    private void HandleClothingSubMenuSelection(int menuIndex)
    {
        // Each case toggles one piece: when worn, it saves the current drawable and texture, sets
        // a fixed replacement and clears the flag; otherwise it reapplies the saved values and
        // sets the flag again.
        Ped playerPed = Game.Player.Character;
        if (playerPed == null || !playerPed.Exists())
        {
            return;
        }

        // Replacement values for top, glasses, shoes and pants differ between the freemode male
        // model and other models; ears, bag, hat and mask use one value for both.
        bool huntingPlayer = IsHuntingPlayer(playerPed);

        switch (menuIndex)
        {
            case 1:
                if (topWorn)
                {
                    // Capture must run before the replacement is set, otherwise the replacement
                    // would be saved and later restored in place of the original.
                    CaptureTorsoClothing(playerPed);
                    if (huntingPlayer)
                    {
                        SetPedComponentVariation(playerPed, 8, 15, 0); // undershirt
                        SetPedComponentVariation(playerPed, 11, 15, 0); // jacket
                        SetPedComponentVariation(playerPed, 3, 15, 0); // torso gloves
                    }
                    else
                    {
                        SetPedComponentVariation(playerPed, 8, 14, 0); // undershirt
                        SetPedComponentVariation(playerPed, 11, 15, 0); // jacket
                        SetPedComponentVariation(playerPed, 3, 15, 0); // torso gloves
                    }
                    topWorn = false;
                }
                else
                {
                    ApplyTorsoClothing(playerPed);
                    topWorn = true;
                }
                break;
            case 2:
                if (glassesWorn)
                {
                    CaptureGlassesClothing(playerPed);
                    if (huntingPlayer)
                    {
                        SetPedPropVariation(playerPed, 1, 0, 0);
                    }
                    else
                    {
                        SetPedPropVariation(playerPed, 1, 5, 0);
                    }
                    glassesWorn = false;
                }
                else
                {
                    ApplyGlassesClothing(playerPed);
                    glassesWorn = true;
                }
                break;
            case 3:
                if (earsWorn)
                {
                    CaptureEarsClothing(playerPed);
                    // Anchor 2 set to -1 goes through the clear branch of SetPedPropVariation.
                    SetPedPropVariation(playerPed, 2, -1, 0); // ears: none
                    earsWorn = false;
                }
                else
                {
                    ApplyEarsClothing(playerPed);
                    earsWorn = true;
                }
                break;
            case 4:
                if (bagWorn)
                {
                    CaptureBagClothing(playerPed);
                    SetPedComponentVariation(playerPed, 5, 0, 0); // bag: none
                    bagWorn = false;
                }
                else
                {
                    ApplyBagClothing(playerPed);
                    bagWorn = true;
                }
                break;
            case 5:
                if (hatWorn)
                {
                    CaptureHatClothing(playerPed);
                    SetPedPropVariation(playerPed, 0, -1, 0); // hat: none
                    hatWorn = false;
                }
                else
                {
                    ApplyHatClothing(playerPed);
                    hatWorn = true;
                }
                break;
            case 6:
                if (maskWorn)
                {
                    CaptureHeadMaskClothing(playerPed);
                    SetPedComponentVariation(playerPed, 1, 0, 0); // mask: none
                    maskWorn = false;
                }
                else
                {
                    ApplyHeadMaskClothing(playerPed);
                    maskWorn = true;
                }
                break;
            case 7:
                if (shoesWorn)
                {
                    CaptureShoesClothing(playerPed);
                    if (huntingPlayer)
                    {
                        SetPedComponentVariation(playerPed, 6, 34, 0); // shoes type A
                    }
                    else
                    {
                        SetPedComponentVariation(playerPed, 6, 35, 0); // shoes type B
                    }
                    shoesWorn = false;
                }
                else
                {
                    ApplyShoesClothing(playerPed);
                    shoesWorn = true;
                }
                break;
            case 8:
                if (pantsWorn)
                {
                    CapturePantsClothing(playerPed);
                    if (huntingPlayer)
                    {
                        SetPedComponentVariation(playerPed, 4, 21, 0); // pants type A
                    }
                    else
                    {
                        SetPedComponentVariation(playerPed, 4, 15, 0); // pants type B
                    }
                    pantsWorn = false;
                }
                else
                {
                    ApplyPantsClothing(playerPed);
                    pantsWorn = true;
                }
                break;
        }
        bMenuOpen = false;
    }

    // ====================
    // 輪盤主邏輯
    // ====================
    private void OnTick(object sender, EventArgs e)
    {
        // 檢查鍵盤或遊戲手把鍵是否按下
        bMenuOpen = Game.IsKeyPressed(menuKey) || Game.IsControlPressed(menuControl);
        // On release the selection and sub-wheel state are cleared so the next open starts on the
        // main wheel, and the screen effect started by DrawCentralMenu is stopped.
        if (!bMenuOpen)
        {
            currentMenuIndex = -1;         // 輪盤關閉時重置
            subSubMenuIndex = -1;
            subMenuShowing = false; // 關閉時重置
            Function.Call(Hash.ANIMPOSTFX_STOP, Loc.RadialScreenEffect);
            return;
        }

        // 禁止攻擊、瞄準、切換武器與視角
        Game.DisableControlThisFrame(GTA.Control.Attack);
        // These blocks last only for the current frame, so they are reissued every tick while the
        // wheel is open; Attack is still read below as the confirm input.
        Game.DisableControlThisFrame(GTA.Control.Aim);
        Game.DisableControlThisFrame(GTA.Control.SelectWeapon);
        Game.DisableControlThisFrame(GTA.Control.SelectWeaponUnarmed);
        Game.DisableControlThisFrame(GTA.Control.SelectWeaponMelee);
        Game.DisableControlThisFrame(GTA.Control.SelectWeaponHandgun);
        Game.DisableControlThisFrame(GTA.Control.SelectWeaponShotgun);
        Game.DisableControlThisFrame(GTA.Control.SelectWeaponSmg);
        Game.DisableControlThisFrame(GTA.Control.SelectWeaponAutoRifle);
        Game.DisableControlThisFrame(GTA.Control.SelectWeaponSniper);
        Game.DisableControlThisFrame(GTA.Control.SelectWeaponHeavy);
        Game.DisableControlThisFrame(GTA.Control.SelectWeaponSpecial);
        Game.DisableControlThisFrame(GTA.Control.LookLeftRight);
        Game.DisableControlThisFrame(GTA.Control.LookUpDown);

        // 取得游標位置
        float lx = Function.Call<float>(Hash.GET_CONTROL_NORMAL, 0, (int)GTA.Control.CursorX); // CursorX
        // Cursor position in normalized 0 to 1 screen coordinates from control group 0; dx and dy
        // are its offset from the wheel center.
        float ly = Function.Call<float>(Hash.GET_CONTROL_NORMAL, 0, (int)GTA.Control.CursorY); // CursorY
        float dx = lx - menuCenterX;
        float dy = ly - menuCenterY;

        // dy is negated because screen Y grows downward, which makes the angle counterclockwise
        // from screen-right: cursor straight above the center gives 90, straight left gives 180;
        // negative results are shifted into 0 to 360.
        float r = (float)(0.0f + Math.Atan2(-dy, dx) * 180 / Math.PI); // 以Y軸負方向為正向
        if (r < 0) r += 360;

        // 平滑角度變化，修正0/360度接縫問題
        float diff = ((r - playerStickAngle + 540) % 360) - 180; // 保證差值在-180~180之間
        // diff is the shortest signed turn to the target: with r = 10 and playerStickAngle = 350,
        // (10 − 350 + 540) % 360 − 180 = 20, so the pointer crosses 0 instead of going back 340.
        // The sum before % is always above 180, so % never sees a negative number. The step
        // fraction is capped at 1 so a long frame can't overshoot.
        playerStickAngle += diff * Math.Min(Game.LastFrameTime * radialDrawSpeed, 1.0f);
        // After the step the angle is wrapped back into 0 to below 360.
        if (playerStickAngle < 0) playerStickAngle += 360;
        if (playerStickAngle >= 360) playerStickAngle -= 360;

        menuOpenAngle = playerStickAngle; // 全程用 playerStickAngle，menuOpenAngle 不再用

        // The main wheel uses four quadrants; sub-wheel 2 reuses that layout, and the other
        // sub-wheels use eight 45-degree sectors.
        if (!subMenuShowing)
        {
            currentMenuIndex = GetGridMenu1Index(playerStickAngle);
        }
        else
        {
            if (subMenuIndex == 2)
                subSubMenuIndex = GetGridMenu1Index(playerStickAngle);
            else
                subSubMenuIndex = GetGridIndex(playerStickAngle);
        }

        // 攻擊鍵確認選擇
        if (Game.IsControlJustPressed(GTA.Control.Attack))
        {
            // The first confirm on a hovered quadrant opens its sub-wheel; the hovered sub-wheel
            // slot is computed from the next tick on.
            if (!subMenuShowing && currentMenuIndex != -1)
            {
                // Quadrant 3 opens the vehicle wheel and is refused on foot; the early return also
                // skips drawing for that frame.
                if (currentMenuIndex == 3 && !Game.Player.Character.IsInVehicle())
                {
                    GTA.UI.Notification.Show(Loc.RadialEnterVehicleRequired);
                    return;
                }
                subMenuShowing = true;
                subMenuIndex = currentMenuIndex;
            }
            else if (subMenuShowing && subSubMenuIndex != -1)
            {
                // Only sub-wheels 1, 2 and 3 have handlers; the hovered slot is first remapped to
                // each handler's own numbering.
                if (subMenuIndex == 1)
                    HandleClothingSubMenuSelection(GetLeftToRightGridMenu1Index(subSubMenuIndex));
                else if (subMenuIndex == 2)
                    PerformHuntingAction(subSubMenuIndex);
                else if (subMenuIndex == 3)
                    PerformVehicleAction(MapOppositeGridMenu3Index(subSubMenuIndex));
            }
        }

        // 畫面顯示
        DrawCentralMenu();
    }

    // 角度分4等分
    private int GetGridMenu1Index(float angle)
    {
        // Counterclockwise angle to quadrant: 0–90 upper-right is 1, 90–180 upper-left is 4,
        // 180–270 lower-left is 3, 270–360 lower-right is 2, so numbers run clockwise from
        // upper-right and match the diagonals in CalcTextPosition16.
        if (angle >= 0 && angle < 90)
            return 1;
        if (angle >= 90 && angle < 180)
            return 4;
        if (angle >= 180 && angle < 270)
            return 3;
        return 2;
    }

    private int MapOppositeGridMenu3Index(int grid)
    {
        // Turns a GetGridIndex sector into a PerformVehicleAction number; example: the sector
        // centered on screen-right (1) gives 2, engine, and the one centered up-right (8) gives 1,
        // seat swap. Values outside 1 to 8, -1 included, pass through unchanged.
        switch (grid)
        {
            case 1:
                return 2;
            case 2:
                return 4;
            case 3:
                return 6;
            case 4:
                return 8;
            case 5:
                return 7;
            case 6:
                return 5;
            case 7:
                return 3;
            case 8:
                return 1;
            default:
                return grid;
        }
    }

    private int GetLeftToRightGridMenu1Index(int actionIndex)
    {
        // Turns a GetGridIndex sector into the clothing item number used for the highlight, the
        // description block and HandleClothingSubMenuSelection, so all three agree; example:
        // sector 3, centered straight down, gives 8, pants. Other values pass through unchanged.
        switch (actionIndex)
        {
            case 1:
                return 2;
            case 2:
                return 1;
            case 3:
                return 8;
            case 4:
                return 7;
            case 5:
                return 6;
            case 6:
                return 5;
            case 7:
                return 4;
            case 8:
                return 3;
            default:
                return actionIndex;
        }
    }

    // ====================
    // 角度轉座標（四象限）
    private Vector2 CalcTextPosition16(int index, float r)
    {
        // Each quadrant index gets the diagonal at its middle; with r = 0.18, index 1 at 45
        // degrees gives x = 0.5 + 0.707 × 0.18 ≈ 0.627, y = 0.55 − 0.127 ≈ 0.423. Any other index
        // keeps angle 0, screen-right.
        float realAngle = 0f;
        switch (index)
        {
            case 1: // 右上
                realAngle = 45.0f;
                break;
            case 2: // 右下
                realAngle = 315.0f;
                break;
            case 3: // 左下
                realAngle = 225.0f;
                break;
            case 4: // 左上
                realAngle = 135.0f;
                break;
        }
        float rad = (float)(realAngle * Math.PI / 180);
        float posX = menuCenterX + (float)Math.Cos(rad) * r;
        float posY = menuCenterY - (float)Math.Sin(rad) * r;
        return new Vector2(posX, posY);
    }

    private void DrawCentralMenu()
    {
        // 啟動畫面特效
        if (!Function.Call<bool>(Hash.ANIMPOSTFX_IS_RUNNING, Loc.RadialScreenEffect))
        {
            // The effect is started only when it is not already running, so it isn't restarted
            // each frame; OnTick stops it when the wheel closes.
            Function.Call(Hash.ANIMPOSTFX_PLAY, Loc.RadialScreenEffect, 0, true);
        }

        // Three layouts: the main quadrant wheel, the quadrant wheel for sub-wheel 2, and an
        // eight-sector grid for every other sub-wheel.
        if (!subMenuShowing)
        {
            // 貼圖
            DrawTexture("radial_menu", "radial_inside", menuCenterX, menuCenterY, menuScaleX, menuScaleY, 0.0f, 1, 255, 255, 255);

            // 只在選中時顯示高亮
            if (currentMenuIndex != -1)
                DrawTexture("radial_menu", string.Format(Loc.RadialCurrentAngle, currentMenuIndex), menuCenterX, menuCenterY, menuScaleX, menuScaleY, 0.0f, 180, 169, 169, 169);

            // 顯示選項
            DrawEffectiveMenuItemText();

            // Each quadrant label sits on its diagonal at distance 0.18 plus a fixed nudge, and
            // switches to its selected sprite while its quadrant is hovered.
            float fontScale = 0.070f; // 文字縮小
            float optionDistance = 0.18f; // 向內收縮

            Vector2 northOption = CalcTextPosition16(1, optionDistance);
            string northDisplayText = currentMenuIndex == 1 ? Loc.RadialNorthStartStop : Loc.RadialNorthSelect;
            DrawTexture("radial_menu", northDisplayText, northOption.X - 0.020f, northOption.Y - 0.120f, 0.045f, fontScale, 0.0f, 255, 255, 255, 255);

            Vector2 eastOption = CalcTextPosition16(2, optionDistance);
            string eastDisplayText = currentMenuIndex == 2 ? Loc.RadialEastAction : Loc.RadialEastSelect;
            DrawTexture("radial_menu", eastDisplayText, eastOption.X - 0.025f, eastOption.Y - 0.060f, 0.045f, fontScale, 0.0f, 255, 255, 255, 255);

            Vector2 westOption = CalcTextPosition16(3, optionDistance);
            string westDisplayText = currentMenuIndex == 3 ? Loc.RadialWestAction : Loc.RadialWestSelect;
            DrawTexture("radial_menu", westDisplayText, westOption.X + 0.020f, westOption.Y - 0.065f, 0.045f, fontScale, 0.0f, 255, 255, 255, 255);

            Vector2 southOption = CalcTextPosition16(4, optionDistance);
            string southDisplayText = currentMenuIndex == 4 ? Loc.RadialSouthAction : Loc.RadialSouthSelect;
            DrawTexture("radial_menu", southDisplayText, southOption.X + 0.020f, southOption.Y - 0.120f, 0.045f, fontScale, 0.0f, 255, 255, 255, 255);
        }
        else if (subMenuIndex == 2)
        {
            DrawTexture("radial_menu", "radial_inside", menuCenterX, menuCenterY, menuScaleX, menuScaleY, 0.0f, 1, 255, 255, 255);

            // The highlight sprite name is built by formatting the hovered quadrant number into
            // Loc.RadialCurrentAngle; at -1 no highlight is drawn.
            if (subSubMenuIndex != -1)
                DrawTexture("radial_menu", string.Format(Loc.RadialCurrentAngle, subSubMenuIndex), menuCenterX, menuCenterY, menuScaleX, menuScaleY, 0.0f, 180, 169, 169, 169);

            DrawSubMenuItemText();

            float fontScale = 0.070f;
            float optionDistance = 0.18f;

            Vector2 skinOption = CalcTextPosition16(1, optionDistance);
            string skinDisplayText = subSubMenuIndex == 1 ? Loc.RadialHuntSkinSelected : Loc.RadialHuntSkin;
            DrawTexture("radial_menu", skinDisplayText, skinOption.X - 0.020f, skinOption.Y - 0.120f, 0.045f, fontScale, 0.0f, 255, 255, 255, 255);

            Vector2 trackOption = CalcTextPosition16(2, optionDistance);
            string trackDisplayText = subSubMenuIndex == 2 ? Loc.RadialHuntTrackSelected : Loc.RadialHuntTrack;
            DrawTexture("radial_menu", trackDisplayText, trackOption.X - 0.030f, trackOption.Y - 0.050f, 0.045f, fontScale, 0.0f, 255, 255, 255, 255);

            Vector2 baitOption = CalcTextPosition16(3, optionDistance);
            string baitDisplayText = subSubMenuIndex == 3 ? Loc.RadialHuntBaitSelected : Loc.RadialHuntBait;
            DrawTexture("radial_menu", baitDisplayText, baitOption.X + 0.020f, baitOption.Y - 0.065f, 0.045f, fontScale, 0.0f, 255, 255, 255, 255);

            Vector2 campfireOption = CalcTextPosition16(4, optionDistance);
            string campfireDisplayText = subSubMenuIndex == 4 ? Loc.RadialHuntCampfireSelected : Loc.RadialHuntCampfire;
            DrawTexture("radial_menu", campfireDisplayText, campfireOption.X + 0.020f, campfireOption.Y - 0.120f, 0.045f, fontScale, 0.0f, 255, 255, 255, 255);
        }
        else
        {
            // Grid layout: base grid sprite, then a sector highlight whose name comes from
            // formatting subSubMenuIndex into Loc.RadialSubmenuAngle.
            DrawTexture("radial_menu", Loc.RadialGridTexture, menuCenterX, menuCenterY, menuScaleX, menuScaleY, 0.0f, 1, 255, 255, 255);

            if (subSubMenuIndex != -1)
                DrawTexture("radial_menu", string.Format(Loc.RadialSubmenuAngle, subSubMenuIndex), menuCenterX, menuCenterY, menuScaleX, menuScaleY, 0.0f, 180, 169, 169, 169);

            DrawSubMenuItemText();

            float itemWidth = 0.055f;
            float itemHeight = 0.065f;
            float itemDistance = 0.2f;

            if (subMenuIndex == 1)
            {
                // The highlighted item is the one whose gridIndex equals the remapped sector, the
                // same number HandleClothingSubMenuSelection receives on confirm.
                int selectedItem = GetLeftToRightGridMenu1Index(subSubMenuIndex);
                for (int i = 0; i < 8; i++)
                {
                    int gridIndex = i + 1;
                    // Ring position at distance 0.2 plus the item's offset; item 0 at gridIndex 1
                    // starts at 22.5 degrees, giving about (0.685, 0.473), then moves by (−0.055,
                    // −0.090) to about (0.630, 0.383).
                    Vector2 itemPosition = CalcTextPosition(gridIndex, itemDistance);
                    itemPosition += mainMenu1ItemOffsets[i];
                    string itemTexture = selectedItem == gridIndex ? mainMenu1Items[i] + Loc.RadialSelectedSuffix : mainMenu1Items[i];
                    DrawTexture("radial_menu", itemTexture, itemPosition.X, itemPosition.Y, itemWidth, itemHeight, 0.0f, 255, 255, 255, 255);
                }
            }
            else if (subMenuIndex == 3)
            {
                // Vehicle items have no selected variant; only the description block follows the
                // hover.
                float vehicleItemWidth = 0.055f;
                float vehicleItemHeight = 0.057f;
                for (int i = 0; i < 8; i++)
                {
                    int gridIndex = i + 1;
                    Vector2 itemPosition = CalcTextPosition(gridIndex, itemDistance);
                    itemPosition += subMenu1ItemOffsets[i];
                    DrawTexture("radial_menu", subMenu1Items[i], itemPosition.X, itemPosition.Y, vehicleItemWidth, vehicleItemHeight, 0.0f, 255, 255, 255, 255);
                }
            }
        }
    }

    private void DrawSubMenuItemText()
    {
        // Shows the title and description of the hovered slot, using the same remapping as the
        // confirm step in OnTick so the text matches what will run.
        if (subMenuIndex == 1)
        {
            switch (GetLeftToRightGridMenu1Index(subSubMenuIndex))
            {
                case 1:
                    DrawSubMenuBlock(Loc.RadialMainStartStop, Loc.RadialMainStartStopDesc);
                    break;
                case 2:
                    DrawSubMenuBlock(Loc.RadialMainSlot, Loc.RadialMainSlotDesc);
                    break;
                case 3:
                    DrawSubMenuBlock(Loc.RadialMainSubSub, Loc.RadialMainSubSubDesc);
                    break;
                case 4:
                    DrawSubMenuBlock(Loc.RadialMainLoadSave, Loc.RadialMainLoadSaveDesc);
                    break;
                case 5:
                    DrawSubMenuBlock(Loc.RadialMainPhotoGame, Loc.RadialMainPhotoGameDesc);
                    break;
                case 6:
                    DrawSubMenuBlock(Loc.RadialMainTravel, Loc.RadialMainTravelDesc);
                    break;
                case 7:
                    DrawSubMenuBlock(Loc.RadialMainSub, Loc.RadialMainSubDesc);
                    break;
                case 8:
                    DrawSubMenuBlock(Loc.RadialMainQuickActions, Loc.RadialMainQuickActionsDesc);
                    break;
            }
        }
        else if (subMenuIndex == 2)
        {
            switch (subSubMenuIndex)
            {
                case 1:
                    DrawSubMenuBlock(Loc.RadialHuntSkin, Loc.RadialHuntSkinDesc);
                    break;
                case 2:
                    DrawSubMenuBlock(Loc.RadialHuntTrack, Loc.RadialHuntTrackDesc);
                    break;
                case 3:
                    DrawSubMenuBlock(Loc.RadialHuntBait, Loc.RadialHuntBaitDesc);
                    break;
                case 4:
                    DrawSubMenuBlock(Loc.RadialHuntCampfire, Loc.RadialHuntCampfireDesc);
                    break;
            }
        }
        else if (subMenuIndex == 3)
        {
            // Vehicle text is chosen by the action number from MapOppositeGridMenu3Index, not by
            // the draw order of subMenu1Items.
            switch (MapOppositeGridMenu3Index(subSubMenuIndex))
            {
                case 1:
                    DrawSubMenuBlock(Loc.RadialSubWindowRL, Loc.RadialSubWindowRLDesc);
                    break;
                case 2:
                    DrawSubMenuBlock(Loc.RadialSubWindowFR, Loc.RadialSubWindowFRDesc);
                    break;
                case 3:
                    DrawSubMenuBlock(Loc.RadialSubWindowFL, Loc.RadialSubWindowFLDesc);
                    break;
                case 4:
                    DrawSubMenuBlock(Loc.RadialSubWindowRR, Loc.RadialSubWindowRRDesc);
                    break;
                case 5:
                    DrawSubMenuBlock(Loc.RadialSubSeatRearRight, Loc.RadialSubSeatRearRightDesc);
                    break;
                case 6:
                    DrawSubMenuBlock(Loc.RadialSubSeatDriver, Loc.RadialSubSeatDriverDesc);
                    break;
                case 7:
                    DrawSubMenuBlock(Loc.RadialSubSeatPassenger, Loc.RadialSubSeatPassengerDesc);
                    break;
                case 8:
                    DrawSubMenuBlock(Loc.RadialSubSeatRearLeft, Loc.RadialSubSeatRearLeftDesc);
                    break;
            }
        }
    }

    private void DrawEffectiveMenuItemText()
    {
        // Main-wheel text for the hovered quadrant; -1 or any other value draws nothing.
        switch (currentMenuIndex)
        {
            case 1:
                DrawSubMenuBlock(Loc.RadialNorthSelect, Loc.RadialNorthDesc);
                break;
            case 2:
                DrawSubMenuBlock(Loc.RadialEastSelect, Loc.RadialEastDesc);
                break;
            case 3:
                DrawSubMenuBlock(Loc.RadialWestSelect, Loc.RadialWestDesc);
                break;
            case 4:
                DrawSubMenuBlock(Loc.RadialSouthSelect, Loc.RadialSouthDesc);
                break;
        }
    }

    private void DrawSubMenuBlock(string title, string description, float titleOffset = -0.12f)
    {
        // A null or empty title skips the whole block, description included.
        if (string.IsNullOrEmpty(title))
        {
            return;
        }

        // With the default offset −0.12 and center 0.55, the title sprite sits at y = 0.43 and the
        // description text at 0.43 + 0.075 = 0.505.
        DrawTexture("radial_menu", title, menuCenterX, menuCenterY + titleOffset, 0.075f, 0.115f, 0.0f, 255, 255, 255, 255);
        Draw2DText(description, menuCenterX, menuCenterY + titleOffset + 0.075f, 0.52f, 255, 255, 255, 255, true);
    }

    private void Draw2DText(string text, float x, float y, float scale, int r, int g, int b, int a, bool outline = true)
    {
        // Text style settings apply to the next text command, so they must come before
        // BEGIN_TEXT_COMMAND_DISPLAY_TEXT; the string goes in as a substring and is drawn centered
        // at x, y in normalized coordinates.
        Function.Call(Hash.SET_TEXT_FONT, 0);
        Function.Call(Hash.SET_TEXT_SCALE, scale, scale);
        Function.Call(Hash.SET_TEXT_COLOUR, r, g, b, a);
        Function.Call(Hash.SET_TEXT_CENTRE, true);
        if (outline)
        {
            Function.Call(Hash.SET_TEXT_OUTLINE);
        }
        Function.Call(Hash.BEGIN_TEXT_COMMAND_DISPLAY_TEXT, Loc.TextEntryString);
        Function.Call(Hash.ADD_TEXT_COMPONENT_SUBSTRING_PLAYER_NAME, text);
        Function.Call(Hash.END_TEXT_COMMAND_DISPLAY_TEXT, x, y);
    }
    private void DrawTexture(string dict, string texture, float x, float y,
                           float w, float h, float rot,
                           int r, int g, int b, int a)
    {
        // If the dictionary isn't in memory yet, it is requested and this sprite is skipped for
        // the frame, so parts of the wheel can be missing for the first frames after opening.
        if (!Function.Call<bool>(Hash.HAS_STREAMED_TEXTURE_DICT_LOADED, dict))
        {
            Function.Call(Hash.REQUEST_STREAMED_TEXTURE_DICT, dict, true);
            return;
        }

        // After the size come rotation, then red, green, blue and alpha, so the calls passing
        // (0.0f, 1, 255, 255, 255) mean rotation 0, red 1, and full green, blue and alpha.
        Function.Call(Hash.DRAW_SPRITE, dict, texture, x, y, w, h, rot, r, g, b, a);
    }

    // 將角度轉換成 1~8 的八格索引 (右方為起點，順時針)
    private int GetGridIndex(float angle)
    {
        // Sectors are 45 degrees wide, centered on multiples of 45 and numbered clockwise from
        // screen-right; angle 45 becomes 67.5, raw 1, (8 − 1) % 8 = 7, result 8; angle 270 becomes
        // 292.5, raw 6, result 3.
        float angleStep = 45f;// 每格45度
        // 讓每個區塊從「中心」開始分：把角度偏移半格
        angle += angleStep / 2f;
        // Angles from 337.5 up pass 360 after the shift and are wrapped, so the raw index stays in
        // 0 to 7.
        if (angle >= 360f) angle -= 360f;

        // 計算屬於第幾格 (0~7)
        int rawIndex = (int)(angle / angleStep);

        // Reverses the counterclockwise raw index into clockwise order; raw 0 stays 0 through the
        // % 8.
        rawIndex = (8 - rawIndex) % 8;

        return rawIndex + 1; // => 1..8
    }

    private Vector2 CalcTextPosition(int index, float r)
    {
        // Item centers run counterclockwise from screen-right at 22.5 + 45 × (index − 1) degrees,
        // unlike the clockwise, zero-centered sectors of GetGridIndex; the remap functions turn
        // hovered sectors into item numbers.
        float angleStep = 45f;

        // 從 (index-1)*45 開始，再加上 angleStep/2 讓數字落在格子中線
        float angle = (float)(((index - 1) * angleStep + angleStep / 2) * Math.PI / 180);

        float posX = menuCenterX + (float)Math.Cos(angle) * r;
        float posY = menuCenterY - (float)Math.Sin(angle) * r; // 螢幕 Y 軸往下，故用減號

        return new Vector2(posX, posY);
    }


    // ====================
    // 衣物狀態暫存
    // ====================
    private int undershirtDrawable, undershirtTexture, jacketDrawable, jacketTexture, torsoGlovesDrawable;
    /// <summary>
    /// Saved clothing state; each group is written by its Capture method and read by its Apply
    /// method, and holds meaningful values only while the matching worn flag is false.
    /// </summary>
    private int pantsDrawable, pantsTexture, shoesDrawable, shoesTexture;
    private int headMaskDrawable, headMaskTexture;
    private int bagDrawable, bagTexture;
    private int glassesTexture, hatTexture, earsTexture;

    // ====================
    // Backspace back
    // ====================
    private void OnKeyUp(object sender, KeyEventArgs e)
    {
        // 退回主選單
        if (e.KeyCode == Keys.Back)
        {
            // Returns to the main wheel on Backspace release; subMenuIndex is left as is since it
            // is only read while a sub-wheel shows. With the wheel closed these fields are already
            // reset by OnTick.
            subMenuShowing = false;
            subSubMenuIndex = -1; // 確保現在子選單選項離開
        }
    }
}
