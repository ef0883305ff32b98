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
    private void LoadHeartType1() => parentMod.ApplyPreset(VHud_Mod.PresetType.PreTwo);
    /// <summary>
    /// Heart type numbers are one ahead of the preset they load: type 1 applies PreTwo and type 4
    /// applies PreFive. No handler here applies PreOne.
    /// </summary>
    private void LoadHeartType2() => parentMod.ApplyPreset(VHud_Mod.PresetType.PreThree);
    private void LoadHeartType3() => parentMod.ApplyPreset(VHud_Mod.PresetType.PreFour);
    private void LoadHeartType4() => parentMod.ApplyPreset(VHud_Mod.PresetType.PreFive);


    // 圆形系列方法
    private void LoadRoundType1() => parentMod.ApplyPreset(VHud_Mod.PresetType.CircularOne);
    private void LoadRoundType2() => parentMod.ApplyPreset(VHud_Mod.PresetType.CircularTwo);

    // 速度系列方法
    private void LoadSpeedType1() => parentMod.ApplySpeedometerPreset(VHud_Mod.SpeedometerPresetType.SpeedometerPreOne);
    private void LoadSpeedType2() => parentMod.ApplySpeedometerPreset(VHud_Mod.SpeedometerPresetType.SpeedometerPreTwo);
    private void LoadSpeedType3() => parentMod.ApplySpeedometerPreset(VHud_Mod.SpeedometerPresetType.SpeedometerPreThree);
    private void LoadSpeedType4() => parentMod.ApplySpeedometerPreset(VHud_Mod.SpeedometerPresetType.SpeedometerPreFour);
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
        string colorName = colorOptionsNames[index];
        parentMod.healthBarColor = barColorOptions[colorName];

        parentMod.SaveConfig();
    }
    private void OnArmourBarColorChanged(UIMenuListItem sender, int index)
    {
        string colorName = colorOptionsNames[index];
        parentMod.armourBarColor = barColorOptions[colorName];

        parentMod.SaveConfig();
    }
    private void OnHungerBarColorChanged(UIMenuListItem sender, int index)
    {
        string colorName = colorOptionsNames[index];
        parentMod.hungerBarColor = barColorOptions[colorName];

        parentMod.SaveConfig();
    }
    private void OnThirstBarColorChanged(UIMenuListItem sender, int index)
    {
        string colorName = colorOptionsNames[index];
        parentMod.thirstBarColor = barColorOptions[colorName];

        parentMod.SaveConfig();
    }
    private void OnStaminaBarColorChanged(UIMenuListItem sender, int index)
    {
        string colorName = colorOptionsNames[index];
        parentMod.staminaBarColor = barColorOptions[colorName];

        parentMod.SaveConfig();
    }
    private void OnLungBarColorChanged(UIMenuListItem sender, int index)
    {
        string colorName = colorOptionsNames[index];
        parentMod.lungBarColor = barColorOptions[colorName];

        parentMod.SaveConfig();
    }
    private void OnStressBarColorChanged(UIMenuListItem sender, int index)
    {
        string colorName = colorOptionsNames[index];
        parentMod.stressBarColor = barColorOptions[colorName];

        parentMod.SaveConfig();
    }
    private void OnFuelBarColorChanged(UIMenuListItem sender, int index)
    {
        string colorName = colorOptionsNames[index];
        parentMod.fuelBarColor = barColorOptions[colorName];

        parentMod.SaveConfig();
    }
    private void OnbatteryBarColorChanged(UIMenuListItem sender, int index)
    {
        string colorName = colorOptionsNames[index];
        parentMod.batteryBarColor = barColorOptions[colorName];

        parentMod.SaveConfig();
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
        parentMod.seatBeltType = typeId;

        parentMod.SaveConfig();
    }

    // 百分比开关处理
    private void OnShowtextPercentageChanged(UIMenuListItem sender, int index)
    {
        // Only index 1 turns the percentage text on, and every other index turns it off. The blip
        // lists below use the opposite order, where index 0 means shown.
        parentMod.showTextPercentage = (index == 1);
        parentMod.SaveConfig();
    }
    private void OnHudDirectionChanged(UIMenuListItem sender, int index)
    {
        // The raw list index is stored and saved. Reordering the direction entries would change
        // the meaning of values already in saved configs.
        parentMod.selectedBarDirection = index; // 用索引直接存储方向标识
        parentMod.SaveConfig();
    }
    private void OnfbHudDirectionChanged(UIMenuListItem sender, int index)
    {
        // This works the same way as the bar direction above but uses its own field, so each
        // direction can be set on its own.
        parentMod.selectedfbBarDirection = index; // 用索引直接存储方向标识
        parentMod.SaveConfig();
    }

    #endregion

    #region 复选框/设置 changed事件
    private void OnUiSwitchCheckboxChanged(bool isChecked)
    {
        parentMod.enableNPCInteract = isChecked;
        parentMod.SaveConfig(); // 保存配置
    }
    private void OnGymSystemCheckboxChanged(bool isChecked)
    {
        // 调用功能类的开关方法
        GymMod.SetGymEnabled(isChecked);

        // 保存配置（确保重启/重载游戏后保留设置）
        parentMod.SaveConfig();
    }

    private void OnMileageSystemCheckboxChanged(bool isChecked)
    {
        // 直接调用萃取的静态方法（强制执行系统开关+数据逻辑）
        parentMod.enableMileageSystem = isChecked;
        // Both the menu flag and the mileage system's own switch are set, so the saved flag and
        // the running state agree.
        MileageV.SetSystemEnabled(isChecked);

        // 保存配置（菜单总开关+系统开关均保存）
        parentMod.SaveConfig();
    }
    /// <summary>
    /// Visibility is refreshed before the config is written, so the map changes even if only the
    /// refresh runs.
    /// </summary>
    private void OnShopBlipsChanged(UIMenuListItem sender, int index)
    {
        // 按钮逻辑：0=开启（显示），1=关闭（隐藏）
        parentMod.showShopBlips = (index == 0);
        parentMod.UpdateStoreBlipVisibility();
        parentMod.SaveConfig();
    }

    private void OnFruitStandBlipsChanged(UIMenuListItem sender, int index)
    {
        // 按钮逻辑：0=开启（显示），1=关闭（隐藏）
        parentMod.showFruitStandBlips = (index == 0);
        parentMod.UpdateFruitStandBlipVisibility();
        parentMod.SaveConfig();
    }

    private void OnFuelBlipsChanged(UIMenuListItem sender, int index)
    {
        // 按钮逻辑：0=开启（显示），1=关闭（隐藏）
        parentMod.showFuelBlips = (index == 0);
        parentMod.UpdateFuelBlipVisibility();
        parentMod.SaveConfig();
    }

    private void OnmFuelBlipsChanged(UIMenuListItem sender, int index)
    {
        // 按钮逻辑：0=开启（显示），1=关闭（隐藏）
        parentMod.showmFuelBlips = (index == 0);
        // The fuel-station refresh is reused here, so it runs for this flag as well.
        parentMod.UpdateFuelBlipVisibility();
        parentMod.SaveConfig();
    }

    private void OnChargerBlipsChanged(UIMenuListItem sender, int index)
    {
        // 按钮逻辑：0=开启（显示），1=关闭（隐藏）
        parentMod.showChargerBlips = (index == 0);
        parentMod.UpdateChargerBlipVisibility();
        parentMod.SaveConfig();
    }

    private void OnPharmacyBlipsChanged(UIMenuListItem sender, int index)
    {
        // 按钮逻辑：0=开启（显示），1=关闭（隐藏）
        parentMod.showPharmacyBlips = (index == 0);
        parentMod.UpdatePharmacyBlipVisibility();
        parentMod.SaveConfig();
    }

    private void OnMotelBlipsChanged(UIMenuListItem sender, int index)
    {
        // 按钮逻辑：0=开启（显示），1=关闭（隐藏）
        parentMod.showMotelBlips = (index == 0);
        parentMod.UpdateMotelBlipVisibility();
        parentMod.SaveConfig();
    }

    private void OnBankBlipsChanged(UIMenuListItem sender, int index)
    {
        // 按钮逻辑：0=开启（显示），1=关闭（隐藏）
        parentMod.showBankBlips = (index == 0);
        parentMod.UpdateBankBlipVisibility();
        parentMod.SaveConfig();
    }

    #endregion

    #region 通用状态栏
    /// <summary>
    /// This handler does not call SaveConfig, so the change is held in memory until some other
    /// handler saves.
    /// </summary>
    private void OnCashCheckboxChanged(bool isChecked)
    {
        parentMod.isCashVisible = isChecked;
    }

    #endregion
    #region 状态栏图标
    /// <summary>
    /// None of the bar and icon visibility handlers below call SaveConfig. A toggle persists only
    /// if a later save writes it.
    /// </summary>
    private void OnHealthCheckboxChanged(bool isChecked)
    {
        parentMod.isHealthBarVisible = isChecked;
    }
    private void OnArmourCheckboxChanged(bool isChecked)
    {
        parentMod.isArmourBarVisible = isChecked;
    }
    private void OnHungerCheckboxChanged(bool isChecked)
    {
        parentMod.isHungerBarVisible = isChecked;
    }
    private void OnThirstCheckboxChanged(bool isChecked)
    {
        parentMod.isThirstBarVisible = isChecked;
    }
    private void OnRunningCheckboxChanged(bool isChecked)
    {
        parentMod.isRunningBarVisible = isChecked;
    }
    private void OnLungCheckboxChanged(bool isChecked)
    {
        parentMod.isLungBarVisible = isChecked;
    }
    private void OnStressCheckboxChanged(bool isChecked)
    {
        parentMod.isStressBarVisible = isChecked;
    }
    private void OnFuelCheckboxChanged(bool isChecked)
    {
        parentMod.isFuelBarVisible = isChecked;
    }
    private void OnBatteryCheckboxChanged(bool isChecked)
    {
        parentMod.isBatteryBarVisible = isChecked;
    }
    private void OnSeatBeltCheckboxChanged(bool isChecked)
    {
        parentMod.isSeatBeltVisible = isChecked;
    }

    private void OnEngineCheckboxChanged(bool isChecked)
    {
        parentMod.isEngineVisible = isChecked;
    }
    private void OnBodyHealthCheckboxChanged(bool isChecked)
    {
        parentMod.isBodyHealthVisible = isChecked;
    }
    private void OnMainCheckboxChanged(bool isChecked)
    {
        parentMod.isMainVisible = isChecked;
    }
    private void OnLightCheckboxChanged(bool isChecked)
    {
        parentMod.isLightVisible = isChecked;
    }
    private void OnSpeedometerCheckboxChanged(bool isChecked)
    {
        parentMod.isSpeedometerVisible = isChecked;
    }
    private void OnSpeedometerBarCheckboxChanged(bool isChecked)
    {
        parentMod.isSpeedometerBarVisible = isChecked;
    }
    private void OnGearCheckboxChanged(bool isChecked)
    {
        parentMod.isGearVisible = isChecked;
    }
    private void OnHealthIconCheckboxChanged(bool isChecked)
    {
        parentMod.isHealthIconVisible = isChecked;
    }
    private void OnArmourIconCheckboxChanged(bool isChecked)
    {
        parentMod.isArmourIconVisible = isChecked;
    }
    private void OnHungerIconCheckboxChanged(bool isChecked)
    {
        parentMod.isHungerIconVisible = isChecked;
    }
    private void OnThirstIconCheckboxChanged(bool isChecked)
    {
        parentMod.isThirstIconVisible = isChecked;
    }
    private void OnFuelIconCheckboxChanged(bool isChecked)
    {
        parentMod.isFuelIconVisible = isChecked;
    }
    private void OnBatteryIconCheckboxChanged(bool isChecked)
    {
        parentMod.isBatteryIconVisible = isChecked;
    }
    private void OnSeatBeltIconCheckboxChanged(bool isChecked)
    {
        parentMod.isSeatBeltIconVisible = isChecked;
    }
    private void OnEngineIconCheckboxChanged(bool isChecked)
    {
        parentMod.isEngineIconVisible = isChecked;
    }
    private void OnBodyHealthIconCheckboxChanged(bool isChecked)
    {
        parentMod.isBodyHealthIconVisible = isChecked;
    }
    private void OnLightIconCheckboxChanged(bool isChecked)
    {
        parentMod.isLightIconVisible = isChecked;
    }
    private void OnMainIconCheckboxChanged(bool isChecked)
    {
        parentMod.isMainIconVisible = isChecked;
    }
    private void OnRunningIconCheckboxChanged(bool isChecked)
    {
        parentMod.isRunningIconVisible = isChecked;
    }
    private void OnLungIconCheckboxChanged(bool isChecked)
    {
        parentMod.isLungIconVisible = isChecked;
    }
    private void OnStressIconCheckboxChanged(bool isChecked)
    {
        parentMod.isStressIconVisible = isChecked;
    }
    #endregion

}
