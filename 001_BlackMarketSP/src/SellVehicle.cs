/*
 * Lets the player sell a registered vehicle at one fixed map spot for cash scaled by its health.
 * The constructor loads a model-to-price table from text files and places a map blip. Each tick
 * draws a marker, tests whether the player is inside a box around the spot, and shows a help
 * prompt with the quoted price; the context control then runs ProcessSale. Prompt and sale make
 * the same checks in the same order: inside the box, in a vehicle, listed in
 * VHud.VHud.AttachedVehicles, and model found in the table. A sale adds money, shows a
 * notification, then untracks and deletes the vehicle.
 */
using GTA;
using GTA.Math;
using GTA.Native;
using GTA.UI;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

public class SellVehicle : Script
{
    private Blip _dealershipBlip;
    /// <summary>
    /// Centre of the sale spot; the marker, the blip and the proximity box all use it.
    /// </summary>
    private Vector3 _dealershipPosition = new Vector3(1224.7341f, 2725.3313f, 36.9041f);
    private const Keys SellKey = Keys.E;
    /// <summary>
    /// CheckPlayerProximity recomputes this each tick and ProcessSale reads it.
    /// </summary>
    private bool _isNearDealership = false;
    /// <summary>
    /// Keyed by lowercased model text; it is filled once in the constructor and only read
    /// afterwards.
    /// </summary>
    private Dictionary<string, DealershipMenu.VehicleData> _vehicleDatabase;
    /// <summary>
    /// Set after a successful sale; while it is true, CheckPlayerProximity skips the on-foot
    /// prompt.
    /// </summary>
    private bool _showHelpText = false;

    public SellVehicle()
    {
        Tick += OnTick;
        // Loaded once, so edits to the files take effect only when the script is constructed
        // again.
        _vehicleDatabase = LoadVehicleDatabase();
        InitializeZBlip();
    }

    private void OnTick(object sender, EventArgs e)
    {
        // Runs first so that _isNearDealership reflects this frame's position before ProcessSale
        // reads it.
        CheckPlayerProximity();

        // A sale starts from the context control (the E key) through ProcessSale, which returns at
        // once when the player is not near the spot.
        if (Game.IsControlJustPressed(GTA.Control.Context))
        {
            ProcessSale();
        }
    }

    private void OnKeyDown(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == SellKey)
        {
            ProcessSale();
        }
    }

    private void ProcessSale()
    {
        // Of the checks below, only the unregistered and unlisted cases produce a message; the
        // others return silently.
        if (!_isNearDealership) return;

        if (Game.Player.Character.IsInVehicle())
        {
            Vehicle vehicle = Game.Player.Character.CurrentVehicle;

            if (vehicle != null)
            {
                // Only vehicles present in VHud.VHud.AttachedVehicles can be sold; any other
                // vehicle gets a help line and no sale.
                if (!VHud.VHud.AttachedVehicles.ContainsKey(vehicle))
                {
                    GTA.UI.Screen.ShowHelpTextThisFrame(sollatix.bct.aiX());
                    return;
                }

                // The lookup key is the lowercased model text, as LoadVehicleDatabase stores each
                // listed model code.
                string modelName = vehicle.Model.ToString().ToLower();

                if (_vehicleDatabase.ContainsKey(modelName))
                {
                    DealershipMenu.VehicleData data = _vehicleDatabase[modelName];

                    // Lógica de Depreciación
                    float currentHealth = vehicle.Health;
                    // The condition label and the price both come from the same health reading, so
                    // the message matches the amount paid.
                    string condition = CalculateCondition(currentHealth);
                    string spanishCond = TranslateCondition(condition);
                    int sellPrice = CalculateDepreciatedValue(data.Price, currentHealth);

                    // Pays the depreciated price, not data.Price; the listed price is only quoted
                    // in the notification.
                    Game.Player.Money += sellPrice;
                    Notification.Show(sollatix.bct.aix() + data.FullName + sollatix.bct.aiY() + string.Format(sollatix.bct.aiy(), sellPrice) + sollatix.bct.aiZ() + spanishCond + condition + sollatix.bct.uj() + string.Format(sollatix.bct.aiz(), data.Price));

                    // Removes the vehicle from VHud before deleting it, so it leaves both the HUD
                    // registry and the world.
                    VHud.VHud.UntrackVehicle(vehicle);
                    vehicle.Delete();
                    _showHelpText = true;
                }
                else
                {
                    // A registered vehicle whose model is not in the table is refused with a
                    // notification and kept.
                    Notification.Show(sollatix.bct.aJA());
                }
            }
        }
    }

    /// <summary>
    /// Maps health to one of four bands with lower bounds 900, 700 and 500; for example, 899 falls
    /// in the second band, and anything below 500, including negative health, falls in the last.
    /// </summary>
    private string CalculateCondition(float health)
    {
        if (health >= 900f) return sollatix.bct.aJa();
        if (health >= 700f) return sollatix.bct.aJB();
        if (health >= 500f) return sollatix.bct.aJb();
        return sollatix.bct.aJC();
    }

    /// <summary>
    /// Compares against the same calls CalculateCondition returns from, so each band maps to its
    /// paired text; any other input yields a fallback text.
    /// </summary>
    private string TranslateCondition(string condition)
    {
        if (condition == sollatix.bct.aJa()) return sollatix.bct.kY();
        if (condition == sollatix.bct.aJB()) return sollatix.bct.aHG();
        if (condition == sollatix.bct.aJb()) return sollatix.bct.aJc();
        if (condition == sollatix.bct.aJC()) return sollatix.bct.bY();
        return sollatix.bct.aJD();
    }

    /// <summary>
    /// Keeps a share of the price that rises within each health band. Health 950 gives 0.85 + 0.5 ×
    /// 0.1 = 0.90, so a price of 100000 sells for 90000; 800 gives 0.775, 600 gives 0.60, and 250
    /// gives 0.02 + 0.5 × 0.4 = 0.22.
    /// </summary>
    private int CalculateDepreciatedValue(int originalPrice, float health)
    {
        float retaintPct;

        if (health >= 900f)
        {
            // Reaches 0.95 at health 1000 and keeps rising for higher health.
            retaintPct = 0.85f + ((health - 900f) / 100f) * 0.1f;
        }
        else if (health >= 700f)
        {
            retaintPct = 0.70f + ((health - 700f) / 200f) * 0.15f;
        }
        else if (health >= 500f)
        {
            retaintPct = 0.50f + ((health - 500f) / 200f) * 0.2f;
        }
        else
        {
            // The share meets the next band smoothly at 900 and 700, but jumps from 0.42 just
            // under 500 to 0.50 at 500.
            retaintPct = 0.02f + (health / 500f) * 0.4f;
        }

        // The cast truncates toward zero, so fractional amounts are dropped.
        int result = (int)(originalPrice * retaintPct);
        int minPrice = (int)(originalPrice * 0.02f);
        // Floors the result at 2% of the price. Negative health pushes the share below 0.02
        // (health -100 gives -0.06), and this floor applies instead.
        return Math.Max(result, minPrice);
    }

    /// <summary>
    /// A short-range blip marks the spot on the map; its sprite and colour are set from fixed enum
    /// values.
    /// </summary>
    private void InitializeZBlip()
    {
        _dealershipBlip = World.CreateBlip(_dealershipPosition);
        _dealershipBlip.Sprite = (BlipSprite)500;
        _dealershipBlip.Color = (BlipColor)66;
        _dealershipBlip.Name = sollatix.bct.aJd();
        _dealershipBlip.Scale = 0.7f;
        _dealershipBlip.IsShortRange = true;
    }

    /// <summary>
    /// Reads each named file from one folder, with a shared extension appended to each name; a
    /// missing file is reported and skipped.
    /// </summary>
    private Dictionary<string, DealershipMenu.VehicleData> LoadVehicleDatabase()
    {
        Dictionary<string, DealershipMenu.VehicleData> database = new Dictionary<string, DealershipMenu.VehicleData>();
        string[] fileNames = { sollatix.bct.ab(), sollatix.bct.cn(), sollatix.bct.cO(), sollatix.bct.co(), sollatix.bct.kc(), sollatix.bct.d(), sollatix.bct.cP(), sollatix.bct.cp(), sollatix.bct.cQ(), sollatix.bct.cq(), sollatix.bct.cR(), sollatix.bct.cr(), sollatix.bct.cS() };
        string folderPath = sollatix.bct.cT();

        foreach (string file in fileNames)
        {
            string fullPath = Path.Combine(folderPath, file + sollatix.bct.ct());
            if (!File.Exists(fullPath))
            {
                Notification.Show(sollatix.bct.aJE() + file + sollatix.bct.aJe());
                continue;
            }

            string[] lines = File.ReadAllLines(fullPath);
            foreach (string line in lines)
            {
                // Blank lines and lines starting with the comment prefix are skipped.
                if (string.IsNullOrWhiteSpace(line) || line.StartsWith(sollatix.bct.c())) continue;

                string[] parts = line.Split(',');
                // Each entry needs exactly four comma-separated fields: model, make, model code
                // and integer price. Lines with any other count are dropped silently, so a name
                // containing a comma loses its whole line.
                if (parts.Length == 4)
                {
                    try
                    {
                        string model = parts[0].Trim();
                        string make = parts[1].Trim();
                        string modelCode = parts[2].Trim().ToLower();
                        int price = int.Parse(parts[3].Trim());

                        var data = new DealershipMenu.VehicleData(model, make, modelCode, price, file);
                        // Re-keys the code through the Model type's text form, the same conversion
                        // applied to the live vehicle's model at lookup time, so the keys match.
                        modelCode = new Model(modelCode).ToString().ToLower();
                        // On a duplicate key the first entry wins, so earlier files in fileNames
                        // take precedence.
                        if (!database.ContainsKey(modelCode))
                        {
                            database.Add(modelCode, data);
                        }
                    }
                    catch (Exception ex)
                    {
                        // A bad price or any other failure on one line is reported with the file
                        // name, and the rest of the file is still read.
                        Notification.Show(sollatix.bct.aJF() + file + sollatix.bct.aJf() + ex.Message);
                    }
                }
            }
        }
        return database;
    }

    /// <summary>
    /// Draws the ground marker, recomputes _isNearDealership, and then shows one help prompt that
    /// mirrors the checks in ProcessSale.
    /// </summary>
    private void CheckPlayerProximity()
    {
        World.DrawMarker(MarkerType.HorizontalCircleSkinny, _dealershipPosition, Vector3.Zero,
                         Vector3.Zero, new Vector3(3f, 3f, 0.5f), Color.Orange);

        Vector3 playerPos = Game.Player.Character.Position;

        float diffX = Math.Abs(playerPos.X - _dealershipPosition.X);
        float diffY = Math.Abs(playerPos.Y - _dealershipPosition.Y);
        float diffZ = Math.Abs(playerPos.Z - _dealershipPosition.Z);

        // Uses an axis-aligned box rather than a distance: within 3 units on X and Y and 2 on Z,
        // so a corner point about 4.24 units away horizontally still counts.
        _isNearDealership = diffX < 3f && diffY < 3f && diffZ < 2f;

        if (_isNearDealership)
        {
            // On foot, the general prompt shows until a sale sets _showHelpText; after that, and
            // whenever the player is in a vehicle, the else branch handles the prompt.
            if (!Game.Player.Character.IsInVehicle() && !_showHelpText)
            {
                ShowCustomHelpText(sollatix.bct.aJG());
            }
            else
            {
                Vehicle currentVehicle = Game.Player.Character.CurrentVehicle;
                if (currentVehicle != null)
                {
                    if (!VHud.VHud.AttachedVehicles.ContainsKey(currentVehicle))
                    {
                        ShowCustomHelpText(sollatix.bct.aiX());
                        return;
                    }

                    string modelName = currentVehicle.Model.ToString().ToLower();

                    if (_vehicleDatabase.ContainsKey(modelName))
                    {
                        DealershipMenu.VehicleData data = _vehicleDatabase[modelName];

                        // Unlike ProcessSale, this also guards against null data and a
                        // non-positive price, and shows a separate message for them.
                        if (data != null && data.Price > 0)
                        {
                            float health = currentVehicle.Health;
                            string condition = CalculateCondition(health);
                            int sellPrice = CalculateDepreciatedValue(data.Price, health);
                            string spanishCond = TranslateCondition(condition);

                            // Chooses between two control hints according to Game.LastInputMethod.
                            string inputHint = Game.LastInputMethod == (InputMethod)2 ? sollatix.bct.aJh() : sollatix.bct.aCn();
                            string thirdMessage = sollatix.bct.aJI() + inputHint + sollatix.bct.aJi() + data.FullName +
                                                  sollatix.bct.uj() + string.Format(sollatix.bct.aiy(), sellPrice) + sollatix.bct.aiZ() + spanishCond +
                                                  condition + sollatix.bct.aJD();

                            ShowCustomHelpText(thirdMessage);
                        }
                        else
                        {
                            ShowCustomHelpText(sollatix.bct.aJH());
                        }
                    }
                    else
                    {
                        ShowCustomHelpText(sollatix.bct.aJg());
                    }
                }
            }
        }
    }

    /// <summary>
    /// Shows help text through natives, with the message added as a single substring component.
    /// CheckPlayerProximity calls it each tick, so the prompt is re-issued every frame while a case
    /// holds.
    /// </summary>
    private void ShowCustomHelpText(string message)
    {
        Function.Call(Hash.BEGIN_TEXT_COMMAND_DISPLAY_HELP, sollatix.bct.T());
        Function.Call(Hash.ADD_TEXT_COMPONENT_SUBSTRING_PLAYER_NAME, message);
        Function.Call(Hash.END_TEXT_COMMAND_DISPLAY_HELP, 0, false, true, -1);
    }
}
