/*
 * Implements the per-frame HUD logic for a script: fuel and battery drain per vehicle handle,
 * stamina, lung capacity, hunger and thirst, health and armour bars, speedometer visibility, the
 * cash display and a custom key-prompt box. Fuel and battery levels live in dictionaries keyed by
 * vehicle handle and are copied into currentVehicleFuel or currentVehicleBattery for drawing.
 * Aircraft fuel is drained only by HandleAircraftFuel, and HandleFuelConsumption just reads the
 * stored value back. Most methods first check a visibility flag and, when it is off, reset their
 * value to a fixed level and return. Methods that use Game.LastFrameTime or disable a control
 * depend on being called every frame.
 */
using System;
using System.Windows.Forms;
using GTA;
using GTA.Math;
using GTA.Native;
using GTA.UI;

public partial class VHud_Mod : Script
{
    /// <summary>
    /// Draws a black panel whose left edge is at x 0.014, holding a caret, a white key box with a
    /// centred label and the action text. All positions come from measured text widths, so the
    /// panel grows with the action text.
    /// </summary>
    private void DrawCustomHelpText(string actionText, GTA.Control control, float startX, float startY)
    {
        // Asks the game for the on-screen width of a string at font 0. The scale passed in must
        // match the scale used later to draw that string, or the layout will not line up.
        float Measure(string s, float scale)
        {
            Function.Call(Hash.SET_TEXT_FONT, 0);
            Function.Call(Hash.SET_TEXT_SCALE, scale, scale);
            Function.Call(Hash.BEGIN_TEXT_COMMAND_GET_SCREEN_WIDTH_OF_DISPLAY_TEXT, sollatix.bct.T());
            Function.Call(Hash.ADD_TEXT_COMPONENT_SUBSTRING_PLAYER_NAME, s);
            return Function.Call<float>(Hash.END_TEXT_COMMAND_GET_SCREEN_WIDTH_OF_DISPLAY_TEXT, true);
        }

        string kLabel = (control == GTA.Control.Context) ? sollatix.bct.aCn() : sollatix.bct.aCn();
        string caret = sollatix.bct.aCO();
        string text = sollatix.bct.aCo() + actionText;

        const float kH = 0.035f;
        const float kPad = 0.005f;
        const float kRadius = 0.0001f;
        const float kTextY = 0.02f;

        // Caret and action text are measured at 0.370 and the key label at 0.395, the same scales
        // set before each is drawn.
        float w_caret = Measure(caret, 0.370f);
        float w_kLabel = Measure(kLabel, 0.395f);
        float w_action = Measure(text, 0.370f);

        // The key box is the label width plus 0.009 of padding, so a wider label widens the box.
        float gutter_after_caret = w_kLabel + 0.009f;
        float circleSize = 0.024999999f;

        // Total panel width. For example, with caret 0.01, label 0.01 and action 0.1, the gutter
        // is 0.019 and the width is 0.005+0.01-0.0001+0.019+0.003+0.1+0.008 = 0.1449.
        float kCenterX = kPad + w_caret + (-kRadius) + (gutter_after_caret) + 0.003f + w_action + 0.008f;
        // DRAW_RECT takes a centre point, so this value is the panel's centre X: half the width
        // plus 0.014 puts the left edge at 0.014. With a width of 0.1449 the centre is 0.08645.
        float panelWidth = 0.014f + kCenterX * 0.5f;

        float panelY = 0.0355f;

        Function.Call(Hash.DRAW_RECT, panelWidth, panelY, kCenterX, kH, 0, 0, 0, 190);

        const float padX = 0.019000001f;

        Function.Call(Hash.SET_TEXT_FONT, 0);
        Function.Call(Hash.SET_TEXT_DROP_SHADOW);
        Function.Call(Hash.SET_TEXT_COLOUR, 255, 255, 255, 255);
        Function.Call(Hash.SET_TEXT_SCALE, 0.370f, 0.370f);
        Function.Call(Hash.SET_TEXT_CENTRE, false);

        Function.Call(Hash.BEGIN_TEXT_COMMAND_DISPLAY_TEXT, sollatix.bct.T());
        Function.Call(Hash.ADD_TEXT_COMPONENT_SUBSTRING_PLAYER_NAME, caret);
        Function.Call(Hash.END_TEXT_COMMAND_DISPLAY_TEXT, padX, kTextY);

        const float thickness = 0.0016f;
        // Centre of the key box: just after the caret, offset by half the gutter.
        float kCenterXAbs = padX + w_caret + (-kRadius) + (gutter_after_caret * 0.5f);
        float keyY = 0.035f;

        Function.Call(Hash.DRAW_RECT, kCenterXAbs, keyY, gutter_after_caret, circleSize, 255, 255, 255, 255);
        Function.Call(Hash.DRAW_RECT, kCenterXAbs, keyY - circleSize / 2f - 0.0008f, gutter_after_caret, thickness, 0, 0, 0, 0);
        Function.Call(Hash.DRAW_RECT, kCenterXAbs, keyY + circleSize / 2f + 0.0008f, gutter_after_caret, thickness, 0, 0, 0, 0);
        Function.Call(Hash.DRAW_RECT, kCenterXAbs - gutter_after_caret / 2f - 0.0008f, keyY, thickness, circleSize, 0, 0, 0, 0);
        Function.Call(Hash.DRAW_RECT, kCenterXAbs + gutter_after_caret / 2f + 0.0008f, keyY, thickness, circleSize, 0, 0, 0, 0);

        Function.Call(Hash.SET_TEXT_SCALE, 0.395f, 0.395f);
        Function.Call(Hash.SET_TEXT_COLOUR, 0, 0, 0, 255);
        Function.Call(Hash.SET_TEXT_CENTRE, true);
        Function.Call(Hash.BEGIN_TEXT_COMMAND_DISPLAY_TEXT, sollatix.bct.T());
        Function.Call(Hash.ADD_TEXT_COMPONENT_SUBSTRING_PLAYER_NAME, kLabel);
        // The label is drawn centred, in black on the white box, at the box's centre X.
        Function.Call(Hash.END_TEXT_COMMAND_DISPLAY_TEXT, kCenterXAbs, 0.019f);

        // The action text starts 0.003 to the right of the key box's right edge.
        float textStartX = kCenterXAbs + gutter_after_caret / 2f + 0.003f;

        Function.Call(Hash.SET_TEXT_SCALE, 0.370f, 0.370f);
        Function.Call(Hash.SET_TEXT_COLOUR, 255, 255, 255, 255);
        Function.Call(Hash.SET_TEXT_CENTRE, false);
        Function.Call(Hash.BEGIN_TEXT_COMMAND_DISPLAY_TEXT, sollatix.bct.T());
        Function.Call(Hash.ADD_TEXT_COMPONENT_SUBSTRING_PLAYER_NAME, text);
        Function.Call(Hash.END_TEXT_COMMAND_DISPLAY_TEXT, textStartX, kTextY);
    }

    /// <summary>
    /// Controls the external speedometer object each call. In aircraft it is always hidden.
    /// Otherwise preset three shows and updates it, while presets one, two and four hide it.
    /// </summary>
    private void HandleSpeedometerPreset()
    {
        Ped playerPed = Game.Player.Character;

        // 如果不是飞机或直升机，才显示预设指针
        if (playerPed.IsInVehicle())
        {
            Vehicle currentVehicle = playerPed.CurrentVehicle;
            if (currentVehicle != null &&
                (currentVehicle.ClassType == VehicleClass.Planes || currentVehicle.ClassType == VehicleClass.Helicopters))
            {
                if (_speedometer != null)
                {
                    _speedometer.Visible = false;
                }
                return; // 飞机/直升机直接退出，不执行原预设逻辑
            }
        }

        // Any preset value not listed leaves the speedometer's visibility as it was.
        switch (_speedometerPreset)
        {
            case SpeedometerPresetType.SpeedometerPreOne:
            case SpeedometerPresetType.SpeedometerPreTwo:
            case SpeedometerPresetType.SpeedometerPreFour:
                if (_speedometer != null)
                {
                    _speedometer.Visible = false;
                }
                break;

            case SpeedometerPresetType.SpeedometerPreThree:
                if (_speedometer != null)
                {
                    _speedometer.Visible = true;
                    _speedometer.Update();
                }
                break;
        }
    }
    bool IsFreemodeMpPed(Ped ped)
    {
        // Missing or deleted peds return false before their model is read.
        if (ped == null || !ped.Exists()) return false;
        int hash = ped.Model.Hash;
        // Matches the ped's model hash against hashes generated from two model names.
        return hash == Game.GenerateHash(sollatix.bct.Ci())
            || hash == Game.GenerateHash(sollatix.bct.CJ());
    }

    // 单机
    bool IsStoryPed(Ped ped)
    {
        if (ped == null || !ped.Exists()) return false;
        int hash = ped.Model.Hash;
        // The same model-hash test as IsFreemodeMpPed, but against three names.
        return hash == Game.GenerateHash(sollatix.bct.aQ())
            || hash == Game.GenerateHash(sollatix.bct.aR())
            || hash == Game.GenerateHash(sollatix.bct.aS());
    }

    void DisplayFuelBar(float fuelPercent)
    {
        // Nothing is drawn when the fuel bar is hidden or the current vehicle counts as electric.
        // Drawing also needs showFuelBar to be set.
        if (!isFuelBarVisible || IsElectricVehicle(Game.Player.Character.CurrentVehicle))
            return;

        if (showFuelBar)
        {
            if (isFuelBarVisible)
            {
                DrawFuelBar(fuelPercent);
            }
        }
    }
    void UpdateStress()
    {
        // While the stress bar is hidden the level is held at 0. When the bar is visible this
        // method changes nothing.
        if (!isStressBarVisible)
        {
            this.stressLevel = 0f;
            return;
        }
    }

    /// <summary>
    /// Drains aircraft fuel by a fixed amount per call, not scaled by speed. For example, a
    /// fuelUsageRate of 0.0001 with the default multiplier of 1.85 removes 0.000185 per call.
    /// </summary>
    public void HandleAircraftFuel(Vehicle vehicle, float multiplier = 1.85f)
    {
        if (vehicle == null || !vehicle.Exists()) return;

        int vehicleID = vehicle.Handle;

        // 初始化默认油量
        if (!fuelLevels.ContainsKey(vehicleID))
        {
            // An aircraft seen for the first time starts at 98% fuel, even if its engine is off.
            fuelLevels[vehicleID] = 0.98f;
        }

        if (!Function.Call<bool>(Hash.GET_IS_VEHICLE_ENGINE_RUNNING, vehicle.Handle))
            return;

        float fuelConsumptionRates = fuelUsageRate * multiplier;

        // Clamped at zero so the stored level never goes negative.
        fuelLevels[vehicleID] = Math.Max(0.0f, fuelLevels[vehicleID] - fuelConsumptionRates);

        // At or below 0.001 the engine is switched off and the vehicle is made undriveable, so it
        // cannot simply be restarted.
        if (fuelLevels[vehicleID] <= 0.001f)
        {
            Function.Call(Hash.SET_VEHICLE_ENGINE_ON, vehicle.Handle, false, false, true);
            Function.Call(Hash.SET_VEHICLE_UNDRIVEABLE, vehicle.Handle, true);
        }
    }

    /// <summary>
    /// Works out the fuel shown for the player's vehicle. Electric vehicles go to battery logic,
    /// aircraft only read their stored level, and ground vehicles drain in proportion to speed.
    /// </summary>
    void HandleFuelConsumption(Vehicle vehicle)
    {
        if (IsElectricVehicle(vehicle))
        {
            HandleBatteryConsumption(vehicle);
            return;
        }

        // **直升机和飞机的油量逻辑（独立计算，不受后续影响）**
        if (vehicle != null && vehicle.Exists())
        {
            if (vehicle.ClassType == VehicleClass.Helicopters || vehicle.ClassType == VehicleClass.Planes)
            {
                // Aircraft fuel is drained elsewhere, in HandleAircraftFuel. An aircraft not yet
                // in the dictionary shows as full.
                currentVehicleFuel = fuelLevels.TryGetValue(vehicle.Handle, out float heldFuelPercent) ? heldFuelPercent * 1f : 1.0f;
                return; // **确保直升机和飞机的计算过程不会被后续逻辑影响**
            }
        }

        // **新增逻辑：如果 isFuelBarVisible = false，则所有车辆的油量保持 100%**
        if (!isFuelBarVisible || IsElectricVehicle(vehicle))
        {
            // With the fuel bar hidden, fuelLevels is left untouched and the display value is
            // fixed at full.
            currentVehicleFuel = 1.0f;
            return;
        }

        // **如果 isFuelBarVisible = true，则正常执行油量消耗逻辑**
        if (vehicle != null && vehicle.Exists())
        {
            if (!fuelLevels.ContainsKey(vehicle.Handle))
            {
                // A ground vehicle seen for the first time gets a random level between 30% and
                // 100%.
                float initialFuel = (float)(random.NextDouble() * (1.00 - 0.30) + 0.30);
                fuelLevels[vehicle.Handle] = initialFuel; // 初始化为随机油量
            }

            var remainingFuel = fuelLevels[vehicle.Handle];

            if (remainingFuel > 0f && Function.Call<bool>(Hash.GET_IS_VEHICLE_ENGINE_RUNNING, vehicle))
            {
                // Drain is speed times the two rates, so a vehicle that is stopped with the engine
                // running uses no fuel.
                float fuelConsumption = vehicle.Speed * fuelUsageRate * consumptionRateMultiplier;
                remainingFuel = Math.Max(0f, remainingFuel - fuelConsumption);
                fuelLevels[vehicle.Handle] = remainingFuel;
            }

            currentVehicleFuel = remainingFuel * 1.0f;

            isOutOfFuel = remainingFuel <= 0;

            // **当油量耗尽，关闭引擎**
            if (isOutOfFuel && vehicle.Exists() && Function.Call<bool>(Hash.GET_IS_VEHICLE_ENGINE_RUNNING, vehicle))
            {
                Function.Call(Hash.SET_VEHICLE_ENGINE_ON, vehicle.Handle, false, true, true);
                GTA.UI.Notification.Show(sollatix.bct.aCP());
            }
        }
    }
    /// <summary>
    /// Returns true only when every one of the seven service items is past its limit at once. A
    /// single item within limits makes the result false.
    /// </summary>
    bool AreAllNonElectricComponentsCritical(Vehicle vehicle)
    {
        if (vehicle == null || !vehicle.Exists() || Instance.IsElectricVehicle(vehicle)) return false;

        // 使用安全的辅助方法访问
        var (state, config) = MileageVHelper.GetVehicleStateAndConfig(vehicle);
        var vehState = state;
        var cfg = config;

        if (vehState == null || cfg == null) return false;

        // Each distance limit is the configured interval plus a grace margin: 15 units for oil and
        // the oil filter, 30 for the air filter. All are turned into metres with the config's
        // UseMiles flag. For example, an oil interval of 5000 is tested against 5015 units.
        float oilThresholdMeters = MileageVHelper.UnitToMeters(cfg.OilChangeDistance, cfg.UseMiles) +
                                   MileageVHelper.UnitToMeters(15f, cfg.UseMiles);
        float oilFilterThresholdMeters = MileageVHelper.UnitToMeters(cfg.OilFilterDistance, cfg.UseMiles) +
                                         MileageVHelper.UnitToMeters(15f, cfg.UseMiles);
        float airFilterThresholdMeters = MileageVHelper.UnitToMeters(cfg.AirFilterDistance, cfg.UseMiles) +
                                         MileageVHelper.UnitToMeters(30f, cfg.UseMiles);

        // Distance since the last service, in metres, compared with the limit.
        bool oilChangeCritical = (vehState.MileageMeters - vehState.LastOil) > oilThresholdMeters;
        bool oilFilterCritical = (vehState.MileageMeters - vehState.LastOilFilter) > oilFilterThresholdMeters;
        bool airFilterCritical = (vehState.MileageMeters - vehState.LastAir) > airFilterThresholdMeters;

        // Wear values above 0.8 count as critical.
        bool sparkCritical = vehState.SparkWear > 0.8f;
        bool brakeCritical = vehState.BrakeWear > 0.8f;
        bool suspCritical = vehState.SuspWear > 0.8f;
        bool clutchCritical = vehState.ClutchWear > 0.8f;

        return oilChangeCritical && oilFilterCritical && airFilterCritical &&
               sparkCritical && brakeCritical && suspCritical && clutchCritical;
    }

    /// <summary>
    /// True only for an existing electric vehicle whose state reports BatteryWear above 0.8. A
    /// missing instance, a missing state or any exception gives false.
    /// </summary>
    bool IsBatteryCritical(Vehicle vehicle)
    {
        if (vehicle == null || !vehicle.Exists() || !IsElectricVehicle(vehicle)) return false;
        if (MileageV.Instance == null) return false;

        try
        {
            var vehState = GetVehicleStateFromMileageV(vehicle);
            if (vehState == null) return false;

            return vehState.BatteryWear > 0.8f;
        }
        catch (Exception)
        {
            return false;
        }
    }

    /// <summary>
    /// Looks up a non-public instance method on MileageV by name through reflection and invokes it
    /// with the vehicle. The result is cast to VehState. A missing method, a wrong return type or
    /// any exception yields null.
    /// </summary>
    private MileageV.VehState GetVehicleStateFromMileageV(Vehicle vehicle)
    {
        if (MileageV.Instance != null)
        {
            try
            {
                // 通过反射获取车辆状态（受保护方法）
                var method = typeof(MileageV).GetMethod(sollatix.bct.aCp(),
                    System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                if (method != null)
                {
                    return method.Invoke(MileageV.Instance, new object[] { vehicle }) as MileageV.VehState;
                }
            }
            catch { }
        }
        return null;
    }

    /// <summary>
    /// The battery counterpart of fuel drain. The level is stored per handle and copied into
    /// currentVehicleBattery each call.
    /// </summary>
    void HandleBatteryConsumption(Vehicle vehicle)
    {
        if (!isFuelBarVisible)
        {
            currentVehicleBattery = 1.0f;
            return;
        }

        if (vehicle != null && vehicle.Exists())
        {
            if (!batteryLevels.ContainsKey(vehicle.Handle))
            {
                // A new electric vehicle starts with a random charge between 30% and 100%, the
                // same range used for fuel.
                float initialFuel = (float)(random.NextDouble() * (1.00 - 0.30) + 0.30);
                batteryLevels[vehicle.Handle] = initialFuel;
                currentVehicleBattery = initialFuel;
            }
            else
            {
                currentVehicleBattery = batteryLevels[vehicle.Handle];
            }

            if (currentVehicleBattery > 0)
            {
                // Drain scales with speed. For example, at 20 m/s and a rate of 0.00001 it removes
                // 0.0002 per call, or 0.00026 with the 1.3 factor for a critical battery.
                float batteryConsumption = vehicle.Speed * consumptionRateElectric;

                if (IsElectricVehicle(vehicle) && IsBatteryCritical(vehicle) == true)
                {
                    batteryConsumption *= 1.3f;//增加耗电速率
                }

                currentVehicleBattery -= batteryConsumption;
                batteryLevels[vehicle.Handle] = currentVehicleBattery;

                // The shutdown and notification fire on the call that crosses zero. After that the
                // stored level is at or below zero, so the drain block is skipped.
                if (currentVehicleBattery <= 0)
                {
                    currentVehicleBattery = 0;
                    Function.Call(Hash.SET_VEHICLE_ENGINE_ON, vehicle.Handle, false, true, false);
                    GTA.UI.Notification.Show(sollatix.bct.aCQ());
                }
            }
        }
    }

    /// <summary>
    /// For each gas-station point, finds the ground height below it and tests a 3D distance of 2.0
    /// or less from that ground point. Points where no ground is found are skipped. It costs one
    /// native call per point.
    /// </summary>
    bool IsPlayerAtGasStation(Vector3 playerPosition)
    {
        foreach (var position in lt_list)
        {
            OutputArgument groundZ = new OutputArgument();
            bool foundGround = Function.Call<bool>(Hash.GET_GROUND_Z_FOR_3D_COORD, position.X, position.Y, position.Z, groundZ, false);

            if (foundGround)
            {
                Vector3 groundPosition = new Vector3(position.X, position.Y, groundZ.GetResult<float>());

                float distance = playerPosition.DistanceTo(groundPosition);
                if (distance <= 2.0f)
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Uses the stored points as they are, with no ground probe, and a 3D radius of 2.5.
    /// </summary>
    bool IsPlayerAtChargingStation(Vector3 playerPosition)
    {
        foreach (var position in headingPoints)
        {
            Vector3 stationPosition = new Vector3(position.X, position.Y, position.Z);
            float distance = playerPosition.DistanceTo(stationPosition);

            if (distance <= 2.5f)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Stamina runs from 0 to 1 and changes per second by using Game.LastFrameTime. For example, a
    /// drain rate of 0.2 empties a full bar in 5 seconds of sprinting.
    /// </summary>
    void UpdateRunningStamina()
    {
        Ped player = Game.Player.Character;
        bool isPlayerRunning = Function.Call<bool>(Hash.IS_PED_SPRINTING, player);

        if (!isRunningBarVisible)
        {
            this.runningBarValue = 1f;
            return;
        }

        if (isPlayerRunning && this.runningBarValue > 0f)
        {
            this.runningBarValue = Math.Max(this.runningBarValue - this.sprintDrainRate * Game.LastFrameTime, 0f);
            // Hitting zero starts a 5-second wait before refilling begins.
            if (this.runningBarValue <= 0f)
                this.sprintRefillDelay = 5f;
        }

        if (this.runningBarValue <= 0f)
        {
            // Sprint stays disabled while the bar is empty. The disable lasts only one frame, so
            // this must run every frame.
            Function.Call(Hash.DISABLE_CONTROL_ACTION, 0, (int)GTA.Control.Sprint, true);
        }

        if (isPlayerRunning == false && this.runningBarValue < 1f)
        {
            if (this.sprintRefillDelay > 0f)
            {
                // The delay counts down only while the player is not sprinting. The frame that
                // counts it down adds no stamina.
                this.sprintRefillDelay -= GTA.Game.LastFrameTime; return;
            }

            this.runningBarValue = Math.Min(this.runningBarValue + this.sprintRefillRate * Game.LastFrameTime, 1f);
        }
    }
    /// <summary>
    /// Tracks lung capacity from 0 to 1 for the current player ped's handle. A ped with a new
    /// handle starts with full lungs.
    /// </summary>
    void UpdateLungCapacity()
    {
        Ped player = Game.Player.Character;

        if (!player.Exists())
            return;

        if (!lungCapacities.ContainsKey(player.Handle))
        {
            lungCapacities[player.Handle] = 1.0f;
        }

        if (!pendingDrowningDamage.ContainsKey(player.Handle))
        {
            pendingDrowningDamage[player.Handle] = 0f;
        }

        float currentLungCapacity = lungCapacities[player.Handle];

        if (player.IsSwimmingUnderWater)
        {
            // Drains only while swimming underwater. Damage begins only after the capacity reaches
            // zero.
            currentLungCapacity -= lungDrainRate * Game.LastFrameTime;
            if (currentLungCapacity <= 0f)
            {
                currentLungCapacity = 0f;

                float healthDrainAmount = drowningDamageRate * Game.LastFrameTime;
                // Fractional drain builds up in pendingDrowningDamage, and only whole points are taken from health.
                // The remainder carries over, so at 0.05 per frame one point is lost every 20
                // frames.
                pendingDrowningDamage[player.Handle] += healthDrainAmount;

                int healthToDrain = (int)pendingDrowningDamage[player.Handle];
                if (healthToDrain > 0)
                {
                    player.Health = Math.Max(0, player.Health - healthToDrain);
                    pendingDrowningDamage[player.Handle] -= healthToDrain;
                }
            }
        }
        else if (player.IsInWater)
        {
            currentLungCapacity += lungRefillRate * Game.LastFrameTime;
            // Leaving the underwater state clears any fractional drowning damage still owed.
            pendingDrowningDamage[player.Handle] = 0f;
        }
        else
        {
            currentLungCapacity += lungRefillRate * Game.LastFrameTime;
            pendingDrowningDamage[player.Handle] = 0f;
        }

        // Clamped into 0–1 before it is stored and shown.
        currentLungCapacity = Math.Max(0f, Math.Min(currentLungCapacity, 1.0f));

        lungCapacities[player.Handle] = currentLungCapacity;
        this.lungBarValue = currentLungCapacity;
    }

    /// <summary>
    /// Draws the health bar as the share of health above 100. For example, a max of 200 and health
    /// of 150 gives (150-100)/100 = 0.5. Health at or below 100, or a max of 100 or less, gives 0.
    /// </summary>
    void UpdateHealthAndArmor(Ped player)
    {
        if (!isHealthBarVisible)
        {
            this.healthLevel = 1f;
            return;
        }

        int maxHealth = Function.Call<int>(Hash.GET_ENTITY_MAX_HEALTH, player);
        int health = Function.Call<int>(Hash.GET_ENTITY_HEALTH, player);
        float newHealthMainBar = 0f;
        if (maxHealth > 100)
        {
            newHealthMainBar = Math.Max(0, (health - 100) / (float)(maxHealth - 100));
        }
        if (newHealthMainBar != this.healthLevel)
        {
            this.healthLevel = newHealthMainBar;
        }
        if (isHudVisible)
            DrawHealthBar(this.healthLevel);

        int armour = Function.Call<int>(Hash.GET_PED_ARMOUR, player);
        // Armour is read on a 0–100 scale and smoothed with Lerp at a factor of 0.1 rather than
        // set directly.
        this.armourLevel = Lerp(this.armourLevel, armour / 100f, 0.1f);

        HandleDamage(health, armour);
    }
    void HandleDamage(int currentHealth, int currentArmour)
    {
        if (!isHealthBarVisible) return;
        int damage = CalculateDamage();
        if (damage > 0)
        {
            if (IsGunshotDamage())
            {
                currentArmour -= damage;
                if (currentArmour < 0)
                {
                    currentArmour = 0;
                }
            }
            // Keeps the stored armour level from going negative after damage is registered.
            armourLevel = Math.Max(armourLevel, 0);
        }
    }

    void HandleVehicle(Vehicle currentVehicle)
    {
        if (currentVehicle != null && currentVehicle.Exists())
        {
            // Hides the ammo display on each frame the player is in an existing vehicle.
            Function.Call(Hash.DISPLAY_AMMO_THIS_FRAME, false);
            // The speedometer is drawn if either speedometer flag is set. The gear is drawn only
            // inside that branch.
            if (isSpeedometerVisible || isSpeedometerBarVisible)
            {
                float currentSpeed = currentVehicle.Speed;
                DrawSpeedometer(currentSpeed);
                if (isGearVisible)
                {
                    DrawGear();
                }
            }
        }
    }

    public void ToggleSpeedUnit()
    {
        // Flips between the two speed units and saves the choice straight away through SaveConfig.
        this.isUnitKmph = !this.isUnitKmph;
        SaveConfig();
    }


    /// <summary>
    /// Drains hunger and thirst each call, scaled by HungerThirstDrainMultiplier. It sets the
    /// starving and dehydrated flags at zero and deals periodic damage while either flag is set.
    /// </summary>
    void ManagehungerAndthirst()
    {
        if (isHungerBarVisible)
        {
            hungerLevel -= hungerDrainRate * HungerThirstDrainMultiplier();
            hungerLevel = Math.Max(hungerLevel, 0f);

            if (hungerLevel <= 0f)
            {
                isStarving = true;
            }
            else
            {
                isStarving = false;
            }
        }

        if (isThirstBarVisible)
        {
            thirstLevel -= thirstDrainRate * HungerThirstDrainMultiplier();
            thirstLevel = Math.Max(thirstLevel, 0f);

            if (thirstLevel <= 0f)
            {
                isDehydrated = true;
            }
            else
            {
                isDehydrated = false;
            }
        }

        if (isStarving || isDehydrated)
        {
            // Damage ticks at most once every 5 seconds of wall-clock time from DateTime.Now, not
            // game frame time.
            if ((DateTime.Now - lastHungerThirstDamageTime).TotalSeconds >= 5)
            {
                int currentHealth = Game.Player.Character.Health;
                // Starving deals 2 health. Dehydration alone deals max(1, (int)1.0) = 1.
                int newHealth = Math.Max(1, (int)(2 * (isStarving ? 1 : 0.5)));
                Game.Player.Character.Health = Math.Max(0, currentHealth - newHealth);

                lastHungerThirstDamageTime = DateTime.Now;

                // When health reaches zero, both meters refill to full and the flags clear, so the
                // damage loop does not continue.
                if (Game.Player.Character.Health <= 0)
                {
                    hungerLevel = 1f;
                    thirstLevel = 1f;
                    isStarving = isDehydrated = false;
                }
            }
        }
    }


    void DoScreenFadeOut(int duration)
    {
        Function.Call(Hash.DO_SCREEN_FADE_OUT, duration);
    }

    void DoScreenFadeIn(int duration)
    {
        Function.Call(Hash.DO_SCREEN_FADE_IN, duration);
    }

    /// <summary>
    /// Draws the background sprite, an optional icon and the cash amount. Combined mode centres the
    /// text within the background, and the default mode right-aligns it.
    /// </summary>
    void DrawCashDisplay()
    {
        if (!isCashVisible)
            return;

        int cashAmount = Game.Player.Money;
        if (showCombinedCash)
        {
            // In combined mode the extra amount in bankBalance is added to the player's own money.
            cashAmount += bankBalance;
        }

        string cashText = string.Format(sollatix.bct.aCq(), cashAmount);
        string backgroundTexture = showCombinedCash ? sollatix.bct.aCr() : sollatix.bct.aCR();

        // Sprites are drawn only if their texture dictionary is already loaded. The text is drawn
        // either way.
        if (Function.Call<bool>(Hash.HAS_STREAMED_TEXTURE_DICT_LOADED, sollatix.bct.k()))
        {
            Function.Call(Hash.DRAW_SPRITE, sollatix.bct.k(), backgroundTexture, cashBgPosX, cashBgPosY, cashBgWidth, cashBgHeight, 0f, 200, 255, 255, 200);
        }

        if (isCashIconVisible && Function.Call<bool>(Hash.HAS_STREAMED_TEXTURE_DICT_LOADED, sollatix.bct.q()))
        {
            Function.Call(Hash.DRAW_SPRITE, sollatix.bct.q(), cashTextureName, cashIconPosX, cashIconPosY, cashIconWidth, cashIconHeight, 0f, 200, 255, 255, 255);
        }

        if (showCombinedCash)
        {
            Function.Call(Hash.SET_TEXT_FONT, 7);
            Function.Call(Hash.SET_TEXT_DROP_SHADOW, 2, 0, 0, 0, 255);
            Function.Call(Hash.SET_TEXT_OUTLINE, true);
            Function.Call(Hash.SET_TEXT_SCALE, cashScale, cashScale);
            Function.Call(Hash.SET_TEXT_COLOUR, 255, 255, 255, 255);
            Function.Call(Hash.SET_TEXT_CENTRE, true);
            // The wrap bounds are the background's left and right edges, so the centred text stays
            // inside it.
            float wrapStart = cashBgPosX - cashBgWidth / 2f;
            float wrapEnd = cashBgPosX + cashBgWidth / 2f;
            Function.Call(Hash.SET_TEXT_WRAP, wrapStart, wrapEnd);
            Function.Call(Hash.BEGIN_TEXT_COMMAND_DISPLAY_TEXT, sollatix.bct.T());
            Function.Call(Hash.ADD_TEXT_COMPONENT_SUBSTRING_PLAYER_NAME, cashText);
            Function.Call(Hash.END_TEXT_COMMAND_DISPLAY_TEXT, cashBgPosX, cashPosY);
            return;
        }

        Function.Call(Hash.SET_TEXT_FONT, 7);
        Function.Call(Hash.SET_TEXT_DROP_SHADOW, 2, 0, 0, 0, 255);
        Function.Call(Hash.SET_TEXT_OUTLINE, true);
        Function.Call(Hash.SET_TEXT_SCALE, cashScale, cashScale);
        Function.Call(Hash.SET_TEXT_COLOUR, 255, 255, 255, 255);
        // Justification 2 right-aligns the text to the wrap end. For example, with cashPosX at
        // 0.93 the right edge of the text sits at 0.95.
        Function.Call(Hash.SET_TEXT_JUSTIFICATION, 2);
        float rightWrapStart = 0f;
        float rightWrapEnd = cashPosX + 0.02f;
        Function.Call(Hash.SET_TEXT_WRAP, rightWrapStart, rightWrapEnd);
        Function.Call(Hash.BEGIN_TEXT_COMMAND_DISPLAY_TEXT, sollatix.bct.T());
        Function.Call(Hash.ADD_TEXT_COMPONENT_SUBSTRING_PLAYER_NAME, cashText);
        Function.Call(Hash.END_TEXT_COMMAND_DISPLAY_TEXT, cashPosX, cashPosY);
    }
}
