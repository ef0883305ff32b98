/*
 * Drives the laundering machines each tick. The first tick only spawns machines and blips. Later
 * ticks advance every machine's timers, then either run the cash dialog or handle machines near
 * the player. Per-machine progress lives in machineStates, keyed by machine index, and moves from
 * washing to drying (a window to empty the machine) to a waiting cooldown, after which the entry
 * is removed. The dialog is driven by cashQueryActive, cashQueryInput and cashSelectedButton, with
 * digits arriving through OnKeyDown and navigation polled in HandleCashKeyboard. ConfirmCashAmount
 * or Escape clears these fields. On confirmation, the amount and the payout after the margin are
 * passed to StartWashCycle.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using GTA;
using GTA.Math;
using GTA.Native;
using GTA.UI;

public partial class MoneyLaundering : Script
{
    /// <summary>
    /// Order matters: timers are advanced before input, and an open dialog takes all input for that
    /// tick.
    /// </summary>
    private void OnTick(object sender, EventArgs e)
    {
        // The first tick returns right after setup, so machine states and input are first
        // processed on the second tick.
        if (!initialized)
        {
            SpawnAllMachines();
            InitializeBlips();
            initialized = true;
            return;
        }

        // This runs even while the dialog is open, so wash timers and time-outs keep advancing.
        ProcessMachineStates();

        if (cashQueryActive)
        {
            // Returning here skips HandleAllMachineInteractions, so no marker, help text or
            // Context press is handled while the dialog is up.
            ProcessDialogSelection();
            return;
        }

        HandleAllMachineInteractions();
    }

    /// <summary>
    /// Only digits are handled here; navigation keys are polled each tick in HandleCashKeyboard.
    /// </summary>
    private void OnKeyDown(object sender, KeyEventArgs e)
    {
        // Top-row and numpad digits map to the same character, and each branch returns so one
        // event adds at most one digit. Unlike Backspace, digits are accepted whatever element has
        // focus.
        if (!cashQueryActive) return;

        if (e.KeyCode == Keys.D0 || e.KeyCode == Keys.NumPad0)
        {
            AppendCashDigit("0");
            return;
        }
        if (e.KeyCode == Keys.D1 || e.KeyCode == Keys.NumPad1)
        {
            AppendCashDigit("1");
            return;
        }
        if (e.KeyCode == Keys.D2 || e.KeyCode == Keys.NumPad2)
        {
            AppendCashDigit("2");
            return;
        }
        if (e.KeyCode == Keys.D3 || e.KeyCode == Keys.NumPad3)
        {
            AppendCashDigit("3");
            return;
        }
        if (e.KeyCode == Keys.D4 || e.KeyCode == Keys.NumPad4)
        {
            AppendCashDigit("4");
            return;
        }
        if (e.KeyCode == Keys.D5 || e.KeyCode == Keys.NumPad5)
        {
            AppendCashDigit("5");
            return;
        }
        if (e.KeyCode == Keys.D6 || e.KeyCode == Keys.NumPad6)
        {
            AppendCashDigit("6");
            return;
        }
        if (e.KeyCode == Keys.D7 || e.KeyCode == Keys.NumPad7)
        {
            AppendCashDigit("7");
            return;
        }
        if (e.KeyCode == Keys.D8 || e.KeyCode == Keys.NumPad8)
        {
            AppendCashDigit("8");
            return;
        }
        if (e.KeyCode == Keys.D9 || e.KeyCode == Keys.NumPad9)
        {
            AppendCashDigit("9");
        }
    }

    /// <summary>
    /// All three phase timers (ReadyTime, DryUntil and RemoveTime) are compared against
    /// Game.GameTime in milliseconds, with durations converted from seconds by multiplying by 1000.
    /// </summary>
    private void ProcessMachineStates()
    {
        // Loops over a copy because entries are removed or replaced in the loop.
        foreach (var kvp in new Dictionary<int, ActiveMachineState>(machineStates))
        {
            int machineIndex = kvp.Key;
            ActiveMachineState state = kvp.Value;
            // Every comparison below is strict, so a timer fires on the first tick after its time,
            // not on the tick it is reached.
            int now = Game.GameTime;

            // Wash to drying: the emptying window starts only here, from the tick it was noticed.
            if (state.Washing && !state.Drying && now > state.ReadyTime)
            {
                state.Washing = false;
                state.Drying = true;
                // The emptying window reuses WashDurationSeconds: with a value of 60, it ends
                // 60000 ms after this tick.
                state.DryUntil = now + Config.WashDurationSeconds * 1000;
                NotifyDialog(locale.Get("Wash finished"), locale.Get("Your cycle has finished. Empty the machine within {0} seconds.", Config.WashDurationSeconds));
            }

            // Checks the old state object, so a machine that timed out is set to cooldown and
            // cannot also be removed on the same tick.
            if (state.Drying && now > state.DryUntil)
            {
                DisplayMessage(locale.Get("Too late"), locale.Get("You did not empty the machine in time."));
                // The cooldown uses this machine's own DryTime in seconds, so a DryTime of 30
                // frees the machine 30000 ms later.
                int dryTime = Config.Machines[machineIndex].DryTime;
                // The entry is replaced by a new state with only Waiting and RemoveTime set, so
                // flags such as CanCollect are not carried over.
                machineStates[machineIndex] = new ActiveMachineState { Waiting = true, RemoveTime = now + dryTime * 1000 };
                SwapMachineObject(machineIndex, "Not washing");
            }

            // Removing the entry frees the machine, because HandleMachineInteraction sends a
            // machine without an entry to HandleFreeCash.
            if (state.Waiting && now > state.RemoveTime)
            {
                machineStates.Remove(machineIndex);
                Notify(string.Format("Machine {0} reset to non-washing state.", machineIndex));
            }
        }
    }

    /// <summary>
    /// Builds the help text by phase; lines are joined with ~n~, and a machine matching no case is
    /// shown as busy.
    /// </summary>
    private string GetHandlersStatus(int machineIndex)
    {
        // canSelect stays true only for a machine with no entry, or one whose entry is in none of
        // the three timed phases.
        bool canSelect = true;
        bool readyButWasher = false;
        bool finishedButWasher = false;

        if (machineStates.ContainsKey(machineIndex))
        {
            ActiveMachineState state = machineStates[machineIndex];
            if (state.Waiting || state.Washing || state.Drying)
                canSelect = false;

            if (state.Drying)
                readyButWasher = true;

            // The card prompt can appear together with the emptying prompt when Drying and
            // CanCollect are both set, giving two lines of text.
            if (state.CanCollect && !state.Washing)
                finishedButWasher = true;
        }

        string machineStatus = "";
        // Only the action wording goes through locale; the "Press ~INPUT_CONTEXT~ to" prefix is
        // literal. The game renders ~INPUT_CONTEXT~ as the Context key.
        if (canSelect)
            machineStatus = machineStatus + "Press ~INPUT_CONTEXT~ to " + locale.Get("start a laundry cycle");

        if (readyButWasher)
            machineStatus = machineStatus + (machineStatus.Length > 0 ? "~n~" : "") + "Hold ~INPUT_CONTEXT~ to " + locale.Get("empty the machine");

        if (finishedButWasher)
            machineStatus = machineStatus + (machineStatus.Length > 0 ? "~n~" : "") + "Press ~INPUT_CONTEXT~ again to " + locale.Get("take back your laundry card");

        // Example: a Waiting machine with CanCollect false adds no line, so it falls back to the
        // busy text.
        if (string.IsNullOrWhiteSpace(machineStatus))
            machineStatus = locale.Get("This machine is busy.");

        return machineStatus;
    }

    private void ProcessDialogSelection()
    {
        if (!cashQueryActive) return;

        // Controls are disabled again on every call because each disable lasts only this frame.
        // Keys are read before drawing, so the dialog shows the focus and input as updated this
        // tick.
        DisableGameControls();
        HandleCashKeyboard();
        DrawCashInputDialog();
    }

    private void ConfirmCashAmount()
    {
        // Any failed check below leaves the dialog open so the player can correct the amount.
        if (!cashQueryActive || cashQueryMachineIndex < 0) return;

        // Blank input and unparsable text both show the minimum-amount message.
        if (string.IsNullOrWhiteSpace(cashQueryInput))
        {
            DisplayMessage(locale.Get("Not enough cash"), locale.Get("The minimum amount is ${0}.", Config.BaseMachineCost));
            return;
        }

        int quantity;
        if (!int.TryParse(cashQueryInput, out quantity))
        {
            DisplayMessage(locale.Get("Not enough cash"), locale.Get("The minimum amount is ${0}.", Config.BaseMachineCost));
            return;
        }

        // Accepts 1000 through 1000000 inclusive.
        if (quantity < Config.BaseMachineCost || quantity > Config.FreeCashAmount)
        {
            DisplayMessage(locale.Get("Not enough cash"), string.Format("Please enter an amount between ${0} and ${1}.", Config.BaseMachineCost, Config.FreeCashAmount));
            return;
        }

        if (!HasEnoughMoney(quantity))
        {
            DisplayMessage(locale.Get("Not enough black money"), locale.Get("You don't have the right amount of black money."));
            return;
        }

        // Dialog state is cleared before starting the wash so a failed start does not leave the
        // dialog open.
        int machineIndex = cashQueryMachineIndex;
        cashQueryActive = false;
        cashQueryMachineIndex = -1;
        cashQueryInput = "";
        cashSelectedButton = 0;

        // Same fee rule as HandleFreeCash: 50000 pays out 45000.
        int launderedAmount = (int)Math.Floor(quantity * (Config.LaunderingMargin / 100.0));
        int cashOutAmount = quantity - launderedAmount;
        StartWashCycle(machineIndex, quantity, cashOutAmount);
    }

    /// <summary>
    /// Resets the same four dialog fields ConfirmCashAmount resets, and leaves machineStates
    /// untouched.
    /// </summary>
    private void CancelCashQuery()
    {
        cashQueryActive = false;
        cashQueryMachineIndex = -1;
        cashQueryInput = "";
        cashSelectedButton = 0;
    }

    private void AppendCashDigit(string digit)
    {
        if (!cashQueryActive) return;
        // Nine digits at most, which always fits an int (up to 999999999).
        if (cashQueryInput.Length >= 9) return;

        // A lone "0" is replaced rather than added to, so the input never starts with a zero.
        if (cashQueryInput == "0")
        {
            cashQueryInput = digit;
            return;
        }

        // Digits append after a quick amount: once $900 is applied, typing 5 gives 9005.
        cashQueryInput += digit;
    }

    private void DeleteCashDigit()
    {
        if (!cashQueryActive) return;
        if (cashQueryInput.Length == 0) return;

        // Deleting the last digit leaves an empty string, which the dialog draws as 0 and
        // ConfirmCashAmount rejects.
        cashQueryInput = cashQueryInput.Substring(0, cashQueryInput.Length - 1);
    }

    private void ApplyCashAmount(int amount)
    {
        // This replaces the typed input rather than adding to it, and the invariant culture keeps
        // the string in a form int.TryParse reads back in ConfirmCashAmount.
        cashQueryInput = amount.ToString(CultureInfo.InvariantCulture);
    }

    private void DisableGameControls()
    {
        // Combat, movement, phone, pause, Context, jump and vehicle entry are blocked for this
        // frame, so dialog keys do not also act in the game.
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
    }

    /// <summary>
    /// Edge detection: true only on the first tick the key is seen down; the flag resets once it is
    /// released.
    /// </summary>
    private bool KeyJustPressed(Keys key, ref bool flag)
    {
        // Holding Return for ten ticks yields true on the first tick only. Each key needs its own
        // flag field, passed by ref so the state survives between ticks.
        bool pressed = Game.IsKeyPressed(key);
        if (pressed && !flag)
        {
            flag = true;
            return true;
        }

        if (!pressed) flag = false;
        return false;
    }

    private void HandleCashKeyboard()
    {
        // Escape is checked first and returns, so no other key is processed on the tick the dialog
        // closes.
        if (KeyJustPressed(Keys.Escape, ref cashEscapePressed))
        {
            CancelCashQuery();
            return;
        }

        // Focus moves among input (0), the row of quick buttons (1 to 3) and confirm (4); keys
        // that have no move from the current focus do nothing.
        if (KeyJustPressed(Keys.Left, ref cashLeftPressed))
        {
            // Focus moves by key as follows. Left: 2 to 1, 3 to 2, 4 to 0. Right: 1 to 2, 2 to 3,
            // 0 to 4. Up: any quick button to 0, 4 to 2. Down: 0 to 2, any quick button to 4.
            if (cashSelectedButton == 2) cashSelectedButton = 1;
            else if (cashSelectedButton == 3) cashSelectedButton = 2;
            else if (cashSelectedButton == 4) cashSelectedButton = 0;
        }

        if (KeyJustPressed(Keys.Right, ref cashRightPressed))
        {
            if (cashSelectedButton == 1) cashSelectedButton = 2;
            else if (cashSelectedButton == 2) cashSelectedButton = 3;
            else if (cashSelectedButton == 0) cashSelectedButton = 4;
        }

        if (KeyJustPressed(Keys.Up, ref cashUpPressed))
        {
            if (cashSelectedButton >= 1 && cashSelectedButton <= 3) cashSelectedButton = 0;
            else if (cashSelectedButton == 4) cashSelectedButton = 2;
        }

        if (KeyJustPressed(Keys.Down, ref cashDownPressed))
        {
            if (cashSelectedButton == 0) cashSelectedButton = 2;
            else if (cashSelectedButton >= 1 && cashSelectedButton <= 3) cashSelectedButton = 4;
        }

        // Return on a quick button only fills the input. Only Return on confirm (4) submits, and
        // Return on the input box does nothing.
        if (KeyJustPressed(Keys.Return, ref cashEnterPressed))
        {
            if (cashSelectedButton == 1) ApplyCashAmount(quickAmounts[0]);
            else if (cashSelectedButton == 2) ApplyCashAmount(quickAmounts[1]);
            else if (cashSelectedButton == 3) ApplyCashAmount(quickAmounts[2]);
            else if (cashSelectedButton == 4) ConfirmCashAmount();
        }

        // Backspace only edits while the input box has focus.
        if (KeyJustPressed(Keys.Back, ref cashBackspacePressed) && cashSelectedButton == 0)
        {
            DeleteCashDigit();
        }
    }

    /// <summary>
    /// Every machine within 15 units gets a marker, but help text and Context presses are handled
    /// only within 2 units. The loop goes on to later machines unless an interaction fires.
    /// </summary>
    private void HandleAllMachineInteractions()
    {
        Ped player = Game.Player.Character;
        if (player == null || !player.Exists()) return;

        for (int i = 0; i < Config.Machines.Count; i++)
        {
            var machine = Config.Machines[i];
            float distance = player.Position.DistanceTo(machine.Position);

            bool showMarker = distance <= 15.0f;
            if (showMarker)
            {
                World.DrawMarker(MarkerType.VerticalCylinder, machine.Position, Vector3.Zero, Vector3.Zero,
                    new Vector3(1.2f, 1.2f, 1.0f), Color.FromArgb(120, 0, 180, 255));
            }

            if (distance <= 2.0f)
            {
                string machineStatus = GetHandlersStatus(i);
                BigMessage(machineStatus);

                // Needs both a fresh Context press and at least 250 ms since the last one, so one
                // press cannot fire twice.
                if (Game.GameTime - inputCooldown > 250 && Game.IsControlJustPressed(GTA.Control.Context))
                {
                    inputCooldown = Game.GameTime;
                    HandleMachineInteraction(i);
                    // Returns right away because the interaction may have blocked or changed
                    // state; the rest is drawn next tick.
                    return;
                }

                if (machineStates.ContainsKey(i))
                {
                    var state = machineStates[i];
                    if (state.Waiting)
                    {
                        // Integer division truncates, so 4999 ms left shows 4 seconds, and
                        // Math.Max turns a time already passed into 0.
                        int remaining = Math.Max(0, (state.RemoveTime - Game.GameTime) / 1000);
                        // The 1 ms duration means the subtitle is kept up only by this branch
                        // running again each tick.
                        GTA.UI.Screen.ShowSubtitle(locale.Get("Available again in {0} seconds", remaining), 1);
                    }
                    else if (state.Washing)
                    {
                        int remaining = Math.Max(0, (state.ReadyTime - Game.GameTime) / 1000);
                        GTA.UI.Screen.ShowSubtitle(locale.Get("Washing... ({0} seconds)", remaining), 1);
                    }
                    else if (state.Drying)
                    {
                        int remaining = Math.Max(0, (state.DryUntil - Game.GameTime) / 1000);
                        GTA.UI.Screen.ShowSubtitle(locale.Get("Empty the machine within {0} seconds", remaining), 1);
                    }
                }
            }
        }
    }

    /// <summary>
    /// When several flags are set, Drying wins, then collecting the card, then the washing message,
    /// then the cooldown message.
    /// </summary>
    private void HandleMachineInteraction(int machineIndex)
    {
        if (!machineStates.ContainsKey(machineIndex))
        {
            HandleFreeCash(machineIndex);
            return;
        }

        ActiveMachineState state = machineStates[machineIndex];

        if (state.Drying)
        {
            EmptyMachine(machineIndex);
            return;
        }

        if (state.CanCollect && !state.Washing)
        {
            CollectMoney(machineIndex);
            return;
        }

        if (state.Washing)
        {
            Legacy_NotifyDialog(locale.Get("Washing..."), locale.Get("Washing... ({0} seconds)", (state.ReadyTime - Game.GameTime) / 1000));
            return;
        }

        if (state.Waiting)
        {
            int remaining = Math.Max(0, (state.RemoveTime - Game.GameTime) / 1000);
            Legacy_NotifyDialog(locale.Get("Machine Cooldown"), locale.Get("This machine will be available again in {0} seconds.", remaining));
        }
    }
}
