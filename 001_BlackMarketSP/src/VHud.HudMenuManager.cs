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
    private void LoadHeartType1() => bze.ApplyPreset(VHud_Mod.PresetType.PreTwo);
    /// <summary>
    /// Heart type numbers are one ahead of the preset they load: type 1 applies PreTwo and type 4
    /// applies PreFive. No handler here applies PreOne.
    /// </summary>
    private void LoadHeartType2() => bze.ApplyPreset(VHud_Mod.PresetType.PreThree);
    private void LoadHeartType3() => bze.ApplyPreset(VHud_Mod.PresetType.PreFour);
    private void LoadHeartType4() => bze.ApplyPreset(VHud_Mod.PresetType.PreFive);


    // 圆形系列方法
    private void LoadRoundType1() => bze.ApplyPreset(VHud_Mod.PresetType.CircularOne);
    private void LoadRoundType2() => bze.ApplyPreset(VHud_Mod.PresetType.CircularTwo);

    // 速度系列方法
    private void LoadSpeedType1() => bze.ApplySpeedometerPreset(VHud_Mod.SpeedometerPresetType.SpeedometerPreOne);
    private void LoadSpeedType2() => bze.ApplySpeedometerPreset(VHud_Mod.SpeedometerPresetType.SpeedometerPreTwo);
    private void LoadSpeedType3() => bze.ApplySpeedometerPreset(VHud_Mod.SpeedometerPresetType.SpeedometerPreThree);
    private void LoadSpeedType4() => bze.ApplySpeedometerPreset(VHud_Mod.SpeedometerPresetType.SpeedometerPreFour);
    #endregion

    #region 颜色/样式选项changed事件
    /// <summary>
    /// All bar colour handlers follow the same lookup and write the config on every change.
    /// </summary>
    private void OnHealthBarColorChanged(UIMenuListItem sender, int index)
    {
        // The list index picks a name, and the name picks the colour. colorOptionsNames must keep
        // the same order as the list item's entries, and every name in it must be a key in
        // barColorOptions.
        string colorName = colorNames[index];
        bze.healthBarColor = barColorOptions[colorName];

        bze.SaveConfig();
    }
    private void OnArmourBarColorChanged(UIMenuListItem sender, int index)
    {
        string colorName = colorNames[index];
        bze.armourBarColor = barColorOptions[colorName];

        bze.SaveConfig();
    }
    private void OnHungerBarColorChanged(UIMenuListItem sender, int index)
    {
        string colorName = colorNames[index];
        bze.hungerBarColor = barColorOptions[colorName];

        bze.SaveConfig();
    }
    private void OnThirstBarColorChanged(UIMenuListItem sender, int index)
    {
        string colorName = colorNames[index];
        bze.thirstBarColor = barColorOptions[colorName];

        bze.SaveConfig();
    }
    private void OnStaminaBarColorChanged(UIMenuListItem sender, int index)
    {
        string colorName = colorNames[index];
        bze.staminaBarColor = barColorOptions[colorName];

        bze.SaveConfig();
    }
    private void OnLungBarColorChanged(UIMenuListItem sender, int index)
    {
        string colorName = colorNames[index];
        bze.lungBarColor = barColorOptions[colorName];

        bze.SaveConfig();
    }
    private void OnStressBarColorChanged(UIMenuListItem sender, int index)
    {
        string colorName = colorNames[index];
        bze.stressBarColor = barColorOptions[colorName];

        bze.SaveConfig();
    }
    private void OnFuelBarColorChanged(UIMenuListItem sender, int index)
    {
        string colorName = colorNames[index];
        bze.fuelBarColor = barColorOptions[colorName];

        bze.SaveConfig();
    }
    private void OnbatteryBarColorChanged(UIMenuListItem sender, int index)
    {
        string colorName = colorNames[index];
        bze.batteryBarColor = barColorOptions[colorName];

        bze.SaveConfig();
    }
    /// <summary>
    /// Reordering the seat-belt list entries changes which type ID each saved value refers to.
    /// </summary>
    private void OnSeatBeltTypeChanged(UIMenuListItem sender, int index)
    {
        // index本来就是0-based（0=类型1，1=类型2，2=类型3）
        // 类型ID应该是index + 1（1=类型1，2=类型2，3=类型3）
        int typeId = index + 1;

        // 直接用下标+1作为类型ID
        bze.seatBeltType = typeId;

        bze.SaveConfig();
    }

    // 百分比开关处理
    private void OnShowtextPercentageChanged(UIMenuListItem sender, int index)
    {
        // Only index 1 turns the percentage text on, and every other index turns it off. The blip
        // lists below use the opposite order, where index 0 means shown.
        bze.showTextPercentage = (index == 1);
        bze.SaveConfig();
    }
    private void OnHudDirectionChanged(UIMenuListItem sender, int index)
    {
        // The raw list index is stored and saved. Reordering the direction entries would change
        // the meaning of values already in saved configs.
        bze.selectedBarDirection = index; // 用索引直接存储方向标识
        bze.SaveConfig();
    }
    private void OnfbHudDirectionChanged(UIMenuListItem sender, int index)
    {
        // This works the same way as the bar direction above but uses its own field, so each
        // direction can be set on its own.
        bze.selectedfbBarDirection = index; // 用索引直接存储方向标识
        bze.SaveConfig();
    }

    #endregion

    #region 复选框/设置 changed事件
    private void OnUiSwitchCheckboxChanged(bool isChecked)
    {
        bze.enableNPCInteract = isChecked;
        bze.SaveConfig(); // 保存配置
    }
    private void OnGymSystemCheckboxChanged(bool isChecked)
    {
        // 调用功能类的开关方法
        GymMod.SetGymEnabled(isChecked);

        // 保存配置（确保重启/重载游戏后保留设置）
        bze.SaveConfig();
    }

    private void OnMileageSystemCheckboxChanged(bool isChecked)
    {
        // 直接调用萃取的静态方法（强制执行系统开关+数据逻辑）
        bze.enableMileageSystem = isChecked;
        // Both the menu flag and the mileage system's own switch are set, so the saved flag and
        // the running state agree.
        MileageV.SetSystemEnabled(isChecked);

        // 保存配置（菜单总开关+系统开关均保存）
        bze.SaveConfig();
    }
    /// <summary>
    /// Visibility is refreshed before the config is written, so the map changes even if only the
    /// refresh runs.
    /// </summary>
    private void OnShopBlipsChanged(UIMenuListItem sender, int index)
    {
        // 按钮逻辑：0=开启（显示），1=关闭（隐藏）
        bze.showShopBlips = (index == 0);
        bze.UpdateStoreBlipVisibility();
        bze.SaveConfig();
    }

    private void OnFruitStandBlipsChanged(UIMenuListItem sender, int index)
    {
        // 按钮逻辑：0=开启（显示），1=关闭（隐藏）
        bze.showFruitStandBlips = (index == 0);
        bze.UpdateFruitStandBlipVisibility();
        bze.SaveConfig();
    }

    private void OnFuelBlipsChanged(UIMenuListItem sender, int index)
    {
        // 按钮逻辑：0=开启（显示），1=关闭（隐藏）
        bze.showFuelBlips = (index == 0);
        bze.UpdateFuelBlipVisibility();
        bze.SaveConfig();
    }

    private void OnmFuelBlipsChanged(UIMenuListItem sender, int index)
    {
        // 按钮逻辑：0=开启（显示），1=关闭（隐藏）
        bze.showmFuelBlips = (index == 0);
        // The fuel-station refresh is reused here, so it runs for this flag as well.
        bze.UpdateFuelBlipVisibility();
        bze.SaveConfig();
    }

    private void OnChargerBlipsChanged(UIMenuListItem sender, int index)
    {
        // 按钮逻辑：0=开启（显示），1=关闭（隐藏）
        bze.showChargerBlips = (index == 0);
        bze.UpdateChargerBlipVisibility();
        bze.SaveConfig();
    }

    private void OnPharmacyBlipsChanged(UIMenuListItem sender, int index)
    {
        // 按钮逻辑：0=开启（显示），1=关闭（隐藏）
        bze.showPharmacyBlips = (index == 0);
        bze.UpdatePharmacyBlipVisibility();
        bze.SaveConfig();
    }

    private void OnMotelBlipsChanged(UIMenuListItem sender, int index)
    {
        // 按钮逻辑：0=开启（显示），1=关闭（隐藏）
        bze.showMotelBlips = (index == 0);
        bze.UpdateMotelBlipVisibility();
        bze.SaveConfig();
    }

    private void OnBankBlipsChanged(UIMenuListItem sender, int index)
    {
        // 按钮逻辑：0=开启（显示），1=关闭（隐藏）
        bze.showBankBlips = (index == 0);
        bze.UpdateBankBlipVisibility();
        bze.SaveConfig();
    }

    #endregion

    #region 通用状态栏
    /// <summary>
    /// This handler does not call SaveConfig, so the change is held in memory until some other
    /// handler saves.
    /// </summary>
    private void OnCashCheckboxChanged(bool isChecked)
    {
        bze.isCashVisible = isChecked;
    }

    #endregion
    #region 状态栏图标
    /// <summary>
    /// None of the bar and icon visibility handlers below call SaveConfig. A toggle persists only
    /// if a later save writes it.
    /// </summary>
    private void OnHealthCheckboxChanged(bool isChecked)
    {
        bze.isHealthBarVisible = isChecked;
    }
    private void OnArmourCheckboxChanged(bool isChecked)
    {
        bze.isArmourBarVisible = isChecked;
    }
    private void OnHungerCheckboxChanged(bool isChecked)
    {
        bze.isHungerBarVisible = isChecked;
    }
    private void OnThirstCheckboxChanged(bool isChecked)
    {
        bze.isThirstBarVisible = isChecked;
    }
    private void OnRunningCheckboxChanged(bool isChecked)
    {
        bze.isRunningBarVisible = isChecked;
    }
    private void OnLungCheckboxChanged(bool isChecked)
    {
        bze.isLungBarVisible = isChecked;
    }
    private void OnStressCheckboxChanged(bool isChecked)
    {
        bze.isStressBarVisible = isChecked;
    }
    private void OnFuelCheckboxChanged(bool isChecked)
    {
        bze.isFuelBarVisible = isChecked;
    }
    private void OnBatteryCheckboxChanged(bool isChecked)
    {
        bze.isBatteryBarVisible = isChecked;
    }
    private void OnSeatBeltCheckboxChanged(bool isChecked)
    {
        bze.isSeatBeltVisible = isChecked;
    }

    private void OnEngineCheckboxChanged(bool isChecked)
    {
        bze.isEngineVisible = isChecked;
    }
    private void OnBodyHealthCheckboxChanged(bool isChecked)
    {
        bze.isBodyHealthVisible = isChecked;
    }
    private void OnMainCheckboxChanged(bool isChecked)
    {
        bze.isMainVisible = isChecked;
    }
    private void OnLightCheckboxChanged(bool isChecked)
    {
        bze.isLightVisible = isChecked;
    }
    private void OnSpeedometerCheckboxChanged(bool isChecked)
    {
        bze.isSpeedometerVisible = isChecked;
    }
    private void OnSpeedometerBarCheckboxChanged(bool isChecked)
    {
        bze.isSpeedometerBarVisible = isChecked;
    }
    private void OnGearCheckboxChanged(bool isChecked)
    {
        bze.isGearVisible = isChecked;
    }
    private void OnHealthIconCheckboxChanged(bool isChecked)
    {
        bze.isHealthIconVisible = isChecked;
    }
    private void OnArmourIconCheckboxChanged(bool isChecked)
    {
        bze.isArmourIconVisible = isChecked;
    }
    private void OnHungerIconCheckboxChanged(bool isChecked)
    {
        bze.isHungerIconVisible = isChecked;
    }
    private void OnThirstIconCheckboxChanged(bool isChecked)
    {
        bze.isThirstIconVisible = isChecked;
    }
    private void OnFuelIconCheckboxChanged(bool isChecked)
    {
        bze.isFuelIconVisible = isChecked;
    }
    private void OnBatteryIconCheckboxChanged(bool isChecked)
    {
        bze.isBatteryIconVisible = isChecked;
    }
    private void OnSeatBeltIconCheckboxChanged(bool isChecked)
    {
        bze.isSeatBeltIconVisible = isChecked;
    }
    private void OnEngineIconCheckboxChanged(bool isChecked)
    {
        bze.isEngineIconVisible = isChecked;
    }
    private void OnBodyHealthIconCheckboxChanged(bool isChecked)
    {
        bze.isBodyHealthIconVisible = isChecked;
    }
    private void OnLightIconCheckboxChanged(bool isChecked)
    {
        bze.isLightIconVisible = isChecked;
    }
    private void OnMainIconCheckboxChanged(bool isChecked)
    {
        bze.isMainIconVisible = isChecked;
    }
    private void OnRunningIconCheckboxChanged(bool isChecked)
    {
        bze.isRunningIconVisible = isChecked;
    }
    private void OnLungIconCheckboxChanged(bool isChecked)
    {
        bze.isLungIconVisible = isChecked;
    }
    private void OnStressIconCheckboxChanged(bool isChecked)
    {
        bze.isStressIconVisible = isChecked;
    }
    #endregion

}
