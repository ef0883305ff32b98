/*
 * Runs the laundromat flow: it spawns machine props and blips, reads and changes the player's
 * inventory through the VHud_Mod inventory, and moves a machine from card insertion through
 * washing to emptying. HandleFreeCash takes a laundry card, asks the player to hold a
 * confirmation, then caps and splits the black money and hands off to StartWashCycle.
 * StartWashCycle removes the money and records an ActiveMachineState with its ready time.
 * EmptyMachine pays out the stored CashOut as game money, may add a bonus card and puts the
 * machine into a waiting state, while CollectMoney returns the card instead. Each step keys its
 * state by the machine's index in Config.Machines, which machineStates, machineObjects and
 * machineBlips share; the confirm helpers block inside the current tick by looping on
 * Script.Wait(0).
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using GTA;
using GTA.Math;
using GTA.Native;
using GTA.UI;
using Font = GTA.UI.Font;

public partial class MoneyLaundering : Script
{
    /// <summary>
    /// Registers the tick, key and abort handlers; OnAbort finds what to delete through
    /// machineObjects and machineBlips.
    /// </summary>
    public MoneyLaundering()
    {
        Tick += OnTick;
        KeyDown += OnKeyDown;
        Aborted += OnAbort;

        Notify("Money laundering script loaded.");
    }

    /// <summary>
    /// Returns null when no VHud_Mod instance is available, and each inventory helper below treats
    /// that null as an empty inventory.
    /// </summary>
    private PlayerInventory GetPlayerProperty()
    {
        return VHud_Mod.Instance?.Inventory;
    }

    /// <summary>
    /// Returns 0 both when the inventory is unavailable and when the item has no entry, so callers
    /// cannot tell these two cases apart.
    /// </summary>
    private int GetInventoryItemCount(string item)
    {
        PlayerInventory inventory = GetPlayerProperty();
        if (inventory == null) return 0;

        int amount;
        if (!inventory.GetItems().TryGetValue(item, out amount)) return 0;
        return amount;
    }

    /// <summary>
    /// Does nothing when the inventory is unavailable, so a returned card is dropped without notice
    /// in that case.
    /// </summary>
    private void GiveInventoryItem(string item, int amount)
    {
        PlayerInventory inventory = GetPlayerProperty();
        if (inventory == null) return;

        inventory.AddItem(item, amount);
    }

    /// <summary>
    /// Removes only when the stored quantity covers the full amount; with 3 cards and an amount of
    /// 5 it returns false and removes nothing.
    /// </summary>
    private bool RemoveInventoryItem(string item, int amount)
    {
        PlayerInventory inventory = GetPlayerProperty();
        if (inventory == null) return false;

        int total;
        if (!inventory.GetItems().TryGetValue(item, out total) || total < amount) return false;
        inventory.RemoveQuantity(item, amount);
        return true;
    }

    private int GetFreeCash()
    {
        return GetInventoryItemCount(Config.BlackMoneyItem);
    }

    private int GetLaundryCards()
    {
        return GetInventoryItemCount(Config.LaundryCardItem);
    }

    private int GetCurrentMoney()
    {
        return Game.Player.Money;
    }

    /// <summary>
    /// Changes the game's own player cash, not the inventory's black money item.
    /// </summary>
    private void AddMoney(int amount)
    {
        Game.Player.Money += amount;
    }

    /// <summary>
    /// Shows the message only when Config.ShowMachineBlips is true; with its default of false every
    /// Notify call, including load failures, stays silent.
    /// </summary>
    private void Notify(string message)
    {
        if (Config.ShowMachineBlips)
        {
            GTA.UI.Notification.Show("~y~INFO:~s~ " + message, false);
        }
    }

    /// <summary>
    /// Returns null for names that are not valid models or are not in the CD image; otherwise it
    /// waits frame by frame, for up to 5000 ms of game time, for the model to load.
    /// </summary>
    private Model RequestModel(string modelName)
    {
        Model model = new Model(modelName);
        if (!model.IsValid || !model.IsInCdImage) return null;

        model.Request();

        int endRequest = Game.GameTime + 5000;
        while (!model.IsLoaded)
        {
            // Yields one frame so the game can stream the model in; without it the loop would
            // never give the game a chance to load it.
            Script.Wait(0);

            if (Game.GameTime > endRequest)
            {
                Notify("Failed to load model: " + modelName);
                return null;
            }
        }

        return model;
    }

    /// <summary>
    /// Replaces whatever prop is recorded under index with a new prop of modelName, so every pose
    /// change is a full delete and create.
    /// </summary>
    private void SpawnMachine(int index, string modelName, Vector3 pos, float heading, string pose)
    {
        Model model = RequestModel(modelName);
        if (model == null)
        {
            Notify("Invalid model: " + modelName);
            return;
        }

        // Deleting the old prop first keeps at most one tracked prop per machine index in the
        // world.
        if (machineObjects.ContainsKey(index))
        {
            Prop oldObj = machineObjects[index].Object;
            if (oldObj != null && oldObj.Exists()) oldObj.Delete();
        }

        Prop obj = World.CreateProp(model, pos, false, false);
        if (obj == null || !obj.Exists())
        {
            Notify(string.Format("Failed to create machine {0} at {1}", modelName, pos));
            model.MarkAsNoLongerNeeded();
            return;
        }

        obj.Position = pos;
        obj.Heading = heading;

        // Snaps the prop to the ground before it is frozen, so the frozen height matches the
        // terrain.
        Function.Call(Hash.PLACE_OBJECT_ON_GROUND_PROPERLY, obj.Handle);
        obj.IsPositionFrozen = true;
        obj.IsInvincible = true;
        obj.HasGravity = false;
        // The persistent and mission-entity flags keep the game from removing the prop while the
        // script still tracks it.
        obj.IsPersistent = true;

        Function.Call(Hash.SET_ENTITY_AS_MISSION_ENTITY, obj.Handle, true, true);
        Function.Call(Hash.SET_ENTITY_COLLISION, obj.Handle, true, true);
        Function.Call(Hash.FREEZE_ENTITY_POSITION, obj.Handle, true);

        machineObjects[index] = new MachineObjectState
        {
            Object = obj,
            Pose = pose,
            MachineIndex = index
        };

        // The model can be released once the prop has been created.
        model.MarkAsNoLongerNeeded();

        Notify(string.Format("Machine {0} loaded at {1}", index, pos));
    }

    /// <summary>
    /// Machine i in Config.Machines gets index i, the same key that machineStates and machineBlips
    /// use.
    /// </summary>
    private void SpawnAllMachines()
    {
        for (int i = 0; i < Config.Machines.Count; i++)
        {
            var machine = Config.Machines[i];
            SpawnMachine(i, Config.MachineProps.Idle, machine.Position, machine.Heading, "Not washing");
        }
    }

    /// <summary>
    /// Maps "Washing" to the Wash model, "Drying" to the Dry model and any other string, such as
    /// "Not washing", to Idle; indexes outside Config.Machines are ignored.
    /// </summary>
    private void SwapMachineObject(int index, string mode)
    {
        if (index < 0 || index >= Config.Machines.Count) return;

        string model = Config.MachineProps.Idle;
        if (mode == "Washing")
            model = Config.MachineProps.Wash;
        else if (mode == "Drying")
            model = Config.MachineProps.Dry;

        var machine = Config.Machines[index];
        SpawnMachine(index, model, machine.Position, machine.Heading, mode);
    }

    /// <summary>
    /// Creates a blip only for machines with an enabled BlipConfig and stores it under the machine
    /// index, so skipped machines have no machineBlips entry.
    /// </summary>
    private void InitializeBlips()
    {
        for (int i = 0; i < Config.Machines.Count; i++)
        {
            var machine = Config.Machines[i];
            if (machine.Blip == null || !machine.Blip.Enabled) continue;

            Blip blip = World.CreateBlip(machine.Position);
            if (blip == null || !blip.Exists()) continue;

            blip.Sprite = (BlipSprite)machine.Blip.Sprite;
            blip.Color = (BlipColor)machine.Blip.Color;
            blip.Scale = machine.Blip.Scale;
            blip.IsShortRange = machine.Blip.ShortRange;
            // Uses "Laundry" as the name when the machine has no Label.
            blip.Name = machine.Label ?? "Laundry";

            machineBlips[i] = blip;
            Notify(string.Format("Blip created for machine {0}", i));
        }
    }

    /// <summary>
    /// Checks the player's card count, not any machine state.
    /// </summary>
    private bool MachineHasInsertedLaundry()
    {
        return GetLaundryCards() > 0;
    }

    private bool HasEnoughMoney(int cost)
    {
        return GetFreeCash() >= cost;
    }

    /// <summary>
    /// Blocks for durationMs of game time while drawing a progress bar and disabling movement,
    /// weapon, phone, pause and interaction controls. The controls are disabled again on every
    /// frame because each disable lasts only one frame. It returns false as soon as the player
    /// character is missing or dead, and true once the time has run out.
    /// </summary>
    private bool ShowHoldConfirm(string title, int durationMs)
    {
        int hold = Game.GameTime;
        while (Game.GameTime - hold < durationMs)
        {
            if (Game.Player.Character == null || !Game.Player.Character.Exists() || Game.Player.Character.IsDead)
                return false;

            Game.DisableControlThisFrame(GTA.Control.Attack);
            Game.DisableControlThisFrame(GTA.Control.Aim);
            Game.DisableControlThisFrame(GTA.Control.SelectWeapon);
            Game.DisableControlThisFrame(GTA.Control.MoveLeftRight);
            Game.DisableControlThisFrame(GTA.Control.MoveUpDown);
            Game.DisableControlThisFrame(GTA.Control.VehicleMoveLeftRight);
            Game.DisableControlThisFrame(GTA.Control.VehicleMoveUpDown);
            Game.DisableControlThisFrame(GTA.Control.Phone);
            Game.DisableControlThisFrame(GTA.Control.FrontendPause);
            Game.DisableControlThisFrame(GTA.Control.Context);
            Game.DisableControlThisFrame(GTA.Control.Jump);
            Game.DisableControlThisFrame(GTA.Control.Enter);

            // Example: with durationMs 2000 and 500 ms elapsed, the bar is given 500 out of 2000.
            float elapsed = Game.GameTime - hold;

            DrawBar(new Vector2(0.5f, 0.88f), 0.18f, 0.03f, elapsed, durationMs,
                Color.FromArgb(160, 0, 0, 0), Color.FromArgb(220, 0, 200, 140), title);

            Script.Wait(0);
        }

        return true;
    }

    /// <summary>
    /// Polls the Y and N keys each frame for up to 8000 ms of game time; Y returns true, while N or
    /// a timeout returns false.
    /// </summary>
    private bool RunCashOutConfirm(int amount)
    {
        Notification.Show("~y~INFO:~s~" + locale.Get("Insert black money") + " You may press ~b~Y~s~ for Yes or ~y~N~s~ for No.", false);

        int end = Game.GameTime + 8000;
        while (Game.GameTime < end)
        {
            Script.Wait(0);

            if (Game.IsKeyPressed(Keys.Y)) return true;
            if (Game.IsKeyPressed(Keys.N)) return false;
        }

        return false;
    }

    /// <summary>
    /// Records which machine the query is for and clears the typed input and the selected button.
    /// </summary>
    private void StartCashQueryForMachine(int machineIndex)
    {
        cashQueryActive = true;
        cashQueryMachineIndex = machineIndex;
        cashQueryInput = "";
        cashSelectedButton = 0;
    }

    /// <summary>
    /// The card is taken before the hold confirm and handed back if the player dies during the hold
    /// or if the black money is below Config.BaseMachineCost.
    /// </summary>
    private void HandleFreeCash(int machineIndex)
    {
        if (!MachineHasInsertedLaundry())
        {
            DisplayMessage(locale.Get("No Laundry Card"), locale.Get("You don't have a laundry card."));
            return;
        }

        if (!RemoveInventoryItem(Config.LaundryCardItem, 1))
        {
            DisplayMessage(locale.Get("No Laundry Card"), locale.Get("You don't have a laundry card."));
            return;
        }

        if (!ShowHoldConfirm(locale.Get("Start Laundry Cycle?"), 2000))
        {
            GiveInventoryItem(Config.LaundryCardItem, 1);
            return;
        }

        // Caps a cycle at 10000 black money. Example: 25000 in the inventory gives getCash 10000,
        // and with LaunderingMargin 10 launderedAmount is 1000 and cashOutAmount is 9000.
        int getCash = Math.Min(GetFreeCash(), 10000);

        if (getCash < Config.BaseMachineCost)
        {
            DisplayMessage(locale.Get("Not enough black money"), locale.Get("You don't have the right amount of black money."));
            GiveInventoryItem(Config.LaundryCardItem, 1);
            return;
        }

        int launderedAmount = (int)Math.Floor(getCash * (Config.LaunderingMargin / 100.0));
        int cashOutAmount = getCash - launderedAmount;

        // StartWashCycle returns early unless the machine has an entry, so this placeholder must
        // be stored first.
        machineStates[machineIndex] = new ActiveMachineState { CanCollect = true };
        SwapMachineObject(machineIndex, "Washing");
        StartWashCycle(machineIndex, getCash, cashOutAmount);
    }

    private void HandleSlotSelection(int selection)
    {
        StartCashQueryForMachine(selection);
    }

    /// <summary>
    /// Requires an entry with CanCollect set; on success the card goes back to the inventory, the
    /// entry is removed and the machine returns to its idle prop.
    /// </summary>
    private void CollectMoney(int machineIndex)
    {
        if (!machineStates.ContainsKey(machineIndex) || !machineStates[machineIndex].CanCollect)
        {
            DisplayMessage(locale.Get("Not ready"), locale.Get("Machine is not ready."));
            return;
        }

        if (!ShowHoldConfirm(locale.Get("Take back your laundry card?"), 2000))
            return;

        GiveInventoryItem(Config.LaundryCardItem, 1);
        machineStates.Remove(machineIndex);
        SwapMachineObject(machineIndex, "Not washing");
        NotifyDialog(locale.Get("Card returned"), locale.Get("Your laundry card was returned."));
    }

    /// <summary>
    /// Checks for and removes the full amount of black money, marks the machine busy, waits one
    /// second, swaps to the Drying prop, then replaces the state with the amount, the payout and
    /// the timestamps.
    /// </summary>
    private void StartWashCycle(int machineIndex, int amount, int cashOut)
    {
        if (!machineStates.ContainsKey(machineIndex)) return;

        if (GetFreeCash() < amount)
        {
            DisplayMessage(locale.Get("Not enough black money"), locale.Get("You don't have the right amount of black money."));
            return;
        }

        if (!RemoveInventoryItem(Config.BlackMoneyItem, amount))
        {
            DisplayMessage(locale.Get("Not enough cash"), locale.Get("Your black money could not be taken."));
            return;
        }

        machineStates[machineIndex].Washing = true;

        machineStates[machineIndex].CanCollect = false;

        // Pauses the whole script for one second within the current tick.
        Script.Wait(1000);

        SwapMachineObject(machineIndex, "Drying");

        int watchTime = Config.Machines[machineIndex].WashTime;
        // ReadyTime is in game milliseconds: a WashTime of 40 started at GameTime 100000 gives
        // 140000.
        machineStates[machineIndex] = new ActiveMachineState
        {
            Amount = amount,
            CashOut = cashOut,
            StartTime = Game.GameTime,
            ReadyTime = Game.GameTime + watchTime * 1000,
            Washing = true,
            Drying = false
        };

        NotifyDialog(locale.Get("Wash started"), locale.Get("You have inserted ${0}. The wash cycle has started, please stand by.", amount));
    }

    /// <summary>
    /// Only a machine whose state has Drying set can be emptied; after a hold confirm it pays
    /// CashOut into the player's game money.
    /// </summary>
    private void EmptyMachine(int machineIndex)
    {
        if (!machineStates.ContainsKey(machineIndex) || !machineStates[machineIndex].Drying)
        {
            DisplayMessage(locale.Get("Nothing to empty"), locale.Get("This machine is not washing at this time."));
            return;
        }

        int chance = machineStates[machineIndex].CashOut;

        if (!ShowHoldConfirm(locale.Get("Empty Machine?"), 2000))
            return;

        AddMoney(chance);

        // RollEmptyChance returns 1 to 100, so with EmptyChanceMax at 50 the rolls 51 to 100 add a
        // free card, which is half of the possible values.
        if (RollEmptyChance() > Config.EmptyChanceMax)
        {
            GiveInventoryItem(Config.LaundryCardItem, 1);
            NotifyDialog(locale.Get("Machine emptied"), locale.Get("You got ${0} and a free laundry card.", chance));
        }
        else
        {
            NotifyDialog(locale.Get("Machine emptied"), locale.Get("You got ${0}.", chance));
        }

        // The new state drops the amount and payout and records only when the waiting period ends,
        // DryTime seconds from now.
        int machineTime = Config.Machines[machineIndex].DryTime;
        machineStates[machineIndex] = new ActiveMachineState
        {
            Waiting = true,
            RemoveTime = Game.GameTime + machineTime * 1000
        };

        SwapMachineObject(machineIndex, "Not washing");
    }

    private int RollEmptyChance()
    {
        // Each call builds a new Random seeded from a fresh GUID hash, so calls made in quick
        // succession do not share a time-based seed.
        int chance = new Random(Guid.NewGuid().GetHashCode()).Next(1, 101);
        return chance;
    }

    /// <summary>
    /// The ~r~, ~g~ and ~y~ prefixes are game text colour codes that tell error, success and info
    /// notifications apart.
    /// </summary>
    private void DisplayMessage(string title, string message)
    {
        Notification.Show("~r~ERROR:~s~" + title + " : " + message, false);
    }

    private void NotifyDialog(string title, string message)
    {
        Notification.Show("~g~OK:~s~" + title + " : " + message, false);
    }

    private void Legacy_NotifyDialog(string title, string message)
    {
        Notification.Show("~y~INFO:~s~" + title + " : " + message, false);
    }

    /// <summary>
    /// Shows the message as help text through the game's text command natives, passing it as a
    /// single string component.
    /// </summary>
    private void BigMessage(string message)
    {
        Function.Call(Hash.BEGIN_TEXT_COMMAND_DISPLAY_HELP, "STRING");
        Function.Call(Hash.ADD_TEXT_COMPONENT_SUBSTRING_PLAYER_NAME, message);
        Function.Call(Hash.END_TEXT_COMMAND_DISPLAY_HELP, 0, false, true, -1);
    }
}
