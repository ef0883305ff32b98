/*
 * Wires NativeUI menu events to settings on a shared hud object. List handlers turn the selected
 * index into a bar color, a type id, a direction or a boolean. Checkbox handlers copy the checked
 * state into a flag, and the preset loaders forward to hud.ApplyPreset or
 * hud.ApplySpeedometerPreset. List and setting handlers end with hud.SaveConfig, and each blip
 * toggle first calls its visibility refresh so the map matches the new flag before saving. The
 * per-element visibility checkboxes only set flags and never call SaveConfig.
 */
using GTA;
using GTA.UI;
using System.Windows.Forms;
using Control = GTA.Control;
using NativeUI;
using System.Diagnostics.Eventing.Reader;

public partial class HudMenuManager
{
    #region 预设值菜单效果
    // 心形系列方法
    private void LoadHeartType1() => hud.ApplyPreset(VHud_Mod.PresetType.PreTwo);
    /// <summary>
    /// Heart type numbers run one behind the preset names: type 1 loads PreTwo and type 2 loads
    /// PreThree, so no heart loader reaches PreOne.
    /// </summary>
    private void LoadHeartType2() => hud.ApplyPreset(VHud_Mod.PresetType.PreThree);
    private void LoadHeartType3() => hud.ApplyPreset(VHud_Mod.PresetType.PreFour);
    private void LoadHeartType4() => hud.ApplyPreset(VHud_Mod.PresetType.PreFive);


    // 圆形系列方法
    private void LoadRoundType1() => hud.ApplyPreset(VHud_Mod.PresetType.CircularOne);
    /// <summary>
    /// Unlike the heart loaders, the round loaders keep type and preset numbers aligned: type 2
    /// loads CircularTwo.
    /// </summary>
    private void LoadRoundType2() => hud.ApplyPreset(VHud_Mod.PresetType.CircularTwo);

    // 速度系列方法
    private void LoadSpeedType1() => hud.ApplySpeedometerPreset(VHud_Mod.SpeedometerPresetType.SpeedometerPreOne);
    /// <summary>
    /// Speedometer presets use a separate enum and the ApplySpeedometerPreset call, with type N
    /// mapping to preset N.
    /// </summary>
    private void LoadSpeedType2() => hud.ApplySpeedometerPreset(VHud_Mod.SpeedometerPresetType.SpeedometerPreTwo);
    private void LoadSpeedType3() => hud.ApplySpeedometerPreset(VHud_Mod.SpeedometerPresetType.SpeedometerPreThree);
    private void LoadSpeedType4() => hud.ApplySpeedometerPreset(VHud_Mod.SpeedometerPresetType.SpeedometerPreFour);
    #endregion

    #region 颜色/样式选项changed事件
    /// <summary>
    /// The index is resolved in two steps: colorNames turns it into a name, and barColorOptions
    /// turns that name into the stored color. Both collections must match the list item's entries
    /// in order, or a pick stores the wrong color or fails before the save.
    /// </summary>
    private void OnHealthBarColorChanged(UIMenuListItem sender, int index)
    {
        string colorName = colorNames[index];
        hud.healthBarColor = barColorOptions[colorName];

        // The save runs on every change, so each step through the list is written, not only the
        // final choice.
        hud.SaveConfig();
    }
    private void OnArmourBarColorChanged(UIMenuListItem sender, int index)
    {
        string colorName = colorNames[index];
        hud.armourBarColor = barColorOptions[colorName];

        hud.SaveConfig();
    }
    private void OnHungerBarColorChanged(UIMenuListItem sender, int index)
    {
        string colorName = colorNames[index];
        hud.hungerBarColor = barColorOptions[colorName];

        hud.SaveConfig();
    }
    private void OnThirstBarColorChanged(UIMenuListItem sender, int index)
    {
        string colorName = colorNames[index];
        hud.thirstBarColor = barColorOptions[colorName];

        hud.SaveConfig();
    }
    private void OnStaminaBarColorChanged(UIMenuListItem sender, int index)
    {
        string colorName = colorNames[index];
        hud.staminaBarColor = barColorOptions[colorName];

        hud.SaveConfig();
    }
    private void OnLungBarColorChanged(UIMenuListItem sender, int index)
    {
        string colorName = colorNames[index];
        hud.lungBarColor = barColorOptions[colorName];

        hud.SaveConfig();
    }
    private void OnStressBarColorChanged(UIMenuListItem sender, int index)
    {
        string colorName = colorNames[index];
        hud.stressBarColor = barColorOptions[colorName];

        hud.SaveConfig();
    }
    private void OnFuelBarColorChanged(UIMenuListItem sender, int index)
    {
        string colorName = colorNames[index];
        hud.fuelBarColor = barColorOptions[colorName];

        hud.SaveConfig();
    }
    /// <summary>
    /// Uses the same shared name and color lookup as the other bar handlers, so one change to the
    /// color table affects every bar, the battery bar included.
    /// </summary>
    private void OnbatteryBarColorChanged(UIMenuListItem sender, int index)
    {
        string colorName = colorNames[index];
        hud.batteryBarColor = barColorOptions[colorName];

        hud.SaveConfig();
    }
    /// <summary>
    /// The stored seat belt type is one-based, so a value of 0 never comes from this handler.
    /// </summary>
    private void OnSeatBeltTypeChanged(UIMenuListItem sender, int index)
    {
        // index本来就是0-based（0=类型1，1=类型2，2=类型3）
        // 类型ID应该是index + 1（1=类型1，2=类型2，3=类型3）
        int typeId = index + 1;

        // 直接用下标+1作为类型ID
        hud.seatBeltType = typeId;

        hud.SaveConfig();
    }

    // 百分比开关处理
    private void OnShowtextPercentageChanged(UIMenuListItem sender, int index)
    {
        // Only index 1 turns percentages on. Index 0 or any other index turns them off, so the
        // list's second entry must be the show option.
        hud.showTextPercentage = (index == 1);
        hud.SaveConfig();
    }
    /// <summary>
    /// Bar direction and the fb bar direction are separate settings. Each stores the raw list
    /// index, so reordering the list entries changes what an already saved value means.
    /// </summary>
    private void OnHudDirectionChanged(UIMenuListItem sender, int index)
    {
        hud.selectedBarDirection = index; // 用索引直接存储方向标识
        hud.SaveConfig();
    }
    private void OnfbHudDirectionChanged(UIMenuListItem sender, int index)
    {
        hud.selectedfbBarDirection = index; // 用索引直接存储方向标识
        hud.SaveConfig();
    }

    #endregion

    #region 复选框/设置 changed事件
    /// <summary>
    /// This checkbox drives hud.enableNPCInteract. Apart from setting that flag and saving, it has
    /// no other effect.
    /// </summary>
    private void OnUiSwitchCheckboxChanged(bool isChecked)
    {
        hud.enableNPCInteract = isChecked;
        hud.SaveConfig(); // 保存配置
    }
    /// <summary>
    /// Unlike the other toggles, this sets no hud field. The enabled state is handed to
    /// GymMod.SetGymEnabled, and then the config is saved.
    /// </summary>
    private void OnGymSystemCheckboxChanged(bool isChecked)
    {
        // 调用功能类的开关方法
        GymMod.SetGymEnabled(isChecked);

        // 保存配置（确保重启/重载游戏后保留设置）
        hud.SaveConfig();
    }

    /// <summary>
    /// hud.enableMileageSystem is set before MileageV.SetSystemEnabled runs, so the menu flag and
    /// the system switch already agree when SaveConfig is called.
    /// </summary>
    private void OnMileageSystemCheckboxChanged(bool isChecked)
    {
        // 直接调用萃取的静态方法（强制执行系统开关+数据逻辑）
        hud.enableMileageSystem = isChecked;
        MileageV.SetSystemEnabled(isChecked);

        // 保存配置（菜单总开关+系统开关均保存）
        hud.SaveConfig();
    }
    /// <summary>
    /// The polarity is the reverse of the percentage list: here index 0 shows the blips and any
    /// other index hides them.
    /// </summary>
    private void OnShopBlipsChanged(UIMenuListItem sender, int index)
    {
        // 按钮逻辑：0=开启（显示），1=关闭（隐藏）
        hud.showShopBlips = (index == 0);
        // Refreshing before the save puts the new visibility on the map at once.
        hud.UpdateStoreBlipVisibility();
        hud.SaveConfig();
    }

    private void OnFruitStandBlipsChanged(UIMenuListItem sender, int index)
    {
        // 按钮逻辑：0=开启（显示），1=关闭（隐藏）
        hud.showFruitStandBlips = (index == 0);
        hud.UpdateFruitStandBlipVisibility();
        hud.SaveConfig();
    }

    private void OnFuelBlipsChanged(UIMenuListItem sender, int index)
    {
        // 按钮逻辑：0=开启（显示），1=关闭（隐藏）
        hud.showFuelBlips = (index == 0);
        hud.UpdateFuelBlipVisibility();
        hud.SaveConfig();
    }

    /// <summary>
    /// This toggle and the fuel toggle above both call the same UpdateFuelBlipVisibility refresh.
    /// </summary>
    private void OnmFuelBlipsChanged(UIMenuListItem sender, int index)
    {
        // 按钮逻辑：0=开启（显示），1=关闭（隐藏）
        hud.showmFuelBlips = (index == 0);
        hud.UpdateFuelBlipVisibility();
        hud.SaveConfig();
    }

    private void OnChargerBlipsChanged(UIMenuListItem sender, int index)
    {
        // 按钮逻辑：0=开启（显示），1=关闭（隐藏）
        hud.showChargerBlips = (index == 0);
        hud.UpdateChargerBlipVisibility();
        hud.SaveConfig();
    }

    private void OnPharmacyBlipsChanged(UIMenuListItem sender, int index)
    {
        // 按钮逻辑：0=开启（显示），1=关闭（隐藏）
        hud.showPharmacyBlips = (index == 0);
        hud.UpdatePharmacyBlipVisibility();
        hud.SaveConfig();
    }

    private void OnMotelBlipsChanged(UIMenuListItem sender, int index)
    {
        // 按钮逻辑：0=开启（显示），1=关闭（隐藏）
        hud.showMotelBlips = (index == 0);
        hud.UpdateMotelBlipVisibility();
        hud.SaveConfig();
    }

    private void OnBankBlipsChanged(UIMenuListItem sender, int index)
    {
        // 按钮逻辑：0=开启（显示），1=关闭（隐藏）
        hud.showBankBlips = (index == 0);
        hud.UpdateBankBlipVisibility();
        hud.SaveConfig();
    }

    #endregion

    #region 通用状态栏
    /// <summary>
    /// The cash flag, like every bar and icon flag below, is only changed in memory, because no
    /// SaveConfig call follows.
    /// </summary>
    private void OnCashCheckboxChanged(bool isChecked)
    {
        hud.isCashVisible = isChecked;
    }

    #endregion
    #region 状态栏图标
    /// <summary>
    /// Bar flags and icon flags are separate fields, so a bar and its icon can be shown or hidden
    /// independently.
    /// </summary>
    private void OnHealthCheckboxChanged(bool isChecked)
    {
        hud.isHealthBarVisible = isChecked;
    }
    private void OnArmourCheckboxChanged(bool isChecked)
    {
        hud.isArmourBarVisible = isChecked;
    }
    private void OnHungerCheckboxChanged(bool isChecked)
    {
        hud.isHungerBarVisible = isChecked;
    }
    private void OnThirstCheckboxChanged(bool isChecked)
    {
        hud.isThirstBarVisible = isChecked;
    }
    private void OnRunningCheckboxChanged(bool isChecked)
    {
        hud.isRunningBarVisible = isChecked;
    }
    private void OnLungCheckboxChanged(bool isChecked)
    {
        hud.isLungBarVisible = isChecked;
    }
    private void OnStressCheckboxChanged(bool isChecked)
    {
        hud.isStressBarVisible = isChecked;
    }
    private void OnFuelCheckboxChanged(bool isChecked)
    {
        hud.isFuelBarVisible = isChecked;
    }
    private void OnBatteryCheckboxChanged(bool isChecked)
    {
        hud.isBatteryBarVisible = isChecked;
    }
    private void OnSeatBeltCheckboxChanged(bool isChecked)
    {
        hud.isSeatBeltVisible = isChecked;
    }

    private void OnEngineCheckboxChanged(bool isChecked)
    {
        hud.isEngineVisible = isChecked;
    }
    private void OnBodyHealthCheckboxChanged(bool isChecked)
    {
        hud.isBodyHealthVisible = isChecked;
    }
    private void OnMainCheckboxChanged(bool isChecked)
    {
        hud.isMainVisible = isChecked;
    }
    private void OnLightCheckboxChanged(bool isChecked)
    {
        hud.isLightVisible = isChecked;
    }
    private void OnSpeedometerCheckboxChanged(bool isChecked)
    {
        hud.isSpeedometerVisible = isChecked;
    }
    /// <summary>
    /// The speedometer and its bar also have their own flags, which mirrors the bar and icon split.
    /// </summary>
    private void OnSpeedometerBarCheckboxChanged(bool isChecked)
    {
        hud.isSpeedometerBarVisible = isChecked;
    }
    private void OnGearCheckboxChanged(bool isChecked)
    {
        hud.isGearVisible = isChecked;
    }
    /// <summary>
    /// Icon handlers follow the same pattern: the checkbox state is copied straight into the flag,
    /// with no refresh and no save.
    /// </summary>
    private void OnHealthIconCheckboxChanged(bool isChecked)
    {
        hud.isHealthIconVisible = isChecked;
    }
    private void OnArmourIconCheckboxChanged(bool isChecked)
    {
        hud.isArmourIconVisible = isChecked;
    }
    private void OnHungerIconCheckboxChanged(bool isChecked)
    {
        hud.isHungerIconVisible = isChecked;
    }
    private void OnThirstIconCheckboxChanged(bool isChecked)
    {
        hud.isThirstIconVisible = isChecked;
    }
    private void OnFuelIconCheckboxChanged(bool isChecked)
    {
        hud.isFuelIconVisible = isChecked;
    }
    private void OnBatteryIconCheckboxChanged(bool isChecked)
    {
        hud.isBatteryIconVisible = isChecked;
    }
    private void OnSeatBeltIconCheckboxChanged(bool isChecked)
    {
        hud.isSeatBeltIconVisible = isChecked;
    }
    private void OnEngineIconCheckboxChanged(bool isChecked)
    {
        hud.isEngineIconVisible = isChecked;
    }
    private void OnBodyHealthIconCheckboxChanged(bool isChecked)
    {
        hud.isBodyHealthIconVisible = isChecked;
    }
    private void OnLightIconCheckboxChanged(bool isChecked)
    {
        hud.isLightIconVisible = isChecked;
    }
    private void OnMainIconCheckboxChanged(bool isChecked)
    {
        hud.isMainIconVisible = isChecked;
    }
    private void OnRunningIconCheckboxChanged(bool isChecked)
    {
        hud.isRunningIconVisible = isChecked;
    }
    private void OnLungIconCheckboxChanged(bool isChecked)
    {
        hud.isLungIconVisible = isChecked;
    }
    private void OnStressIconCheckboxChanged(bool isChecked)
    {
        // This is the last icon toggle, and like the rest it leaves saving to other code.
        hud.isStressIconVisible = isChecked;
    }
    #endregion

}
