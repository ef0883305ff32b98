/*
 * Runs a bicycle shop at a fixed map point. Each tick it draws a marker there, and pressing the
 * context control within 1.5 units toggles a mouse-driven menu that swaps the game camera for a
 * scripted one aimed at a preview bike. Entries are read once from the file at Strings.srmdt into
 * the vehicles list, which the carousel, arrow navigation and details panel all index through
 * selectedVehicle and scrollOffset. Choosing a bike requests its model, and later ticks spawn,
 * colour and fade in the preview once it has loaded. The panel's buttons either buy the bike,
 * which deducts money, spawns it and saves it through VHud, or start a 60-second test drive that
 * ends by returning the player to where they stood.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using GTA;
using GTA.Math;
using GTA.Native;
using GTA.UI;
using VHud;

/// <summary>
/// Registered as a script so OnTick runs every game tick; all state lives in instance fields except
/// the shared menu flag.
/// </summary>
public class Bicycledealership : Script
{
	private static bool isMenuOpen;
	/// <summary>
	/// Static so code outside this script can check whether the dealership menu is showing without
	/// an instance; only this class sets it, and CloseMenu clears it.
	/// </summary>
	public static bool IsMenuOpen
	{
		get
		{
			return isMenuOpen;
		}
		private set
		{
			isMenuOpen = value;
		}
	}

	/// <summary>
	/// Per-instance menu state that drives OnTick; IsMenuOpen mirrors it, but CloseMenu clears only
	/// the static flag, so callers set this to false themselves before closing.
	/// </summary>
	private bool menuOpen;
	private List<VehicleData> vehicles = new List<VehicleData>();
	/// <summary>
	/// The entry shown in the panel and highlighted in the carousel; it is compared by reference,
	/// so it must be an element of vehicles.
	/// </summary>
	private VehicleData selectedVehicle;
	/// <summary>
	/// Display-only bike at previewPosition; OnTick creates it once pendingModel loads, and
	/// CloseMenu or a change of model deletes it.
	/// </summary>
	private Vehicle previewVehicle;
	/// <summary>
	/// Fade-in state for a new preview: alpha climbs by 35 per tick from 0 and reaches 255 on the
	/// eighth tick (7 × 35 = 245, and the next step clamps 280 to 255).
	/// </summary>
	private bool fadingIn;
	private int fadeAlpha;
	private bool isRotating;
	private float lastMouseX;
	/// <summary>
	/// Degrees of heading per unit of normalized cursor travel, so dragging across half the screen
	/// width (0.5) turns the preview 60 degrees.
	/// </summary>
	private float rotationSpeed = 120f;
	/// <summary>
	/// Set by UpdatePreviewVehicle after requesting pendingModel; OnTick polls it, so model
	/// streaming never blocks a tick.
	/// </summary>
	private bool pendingSpawn;
	private Model pendingModel = null;
	/// <summary>
	/// Index of the first of the seven visible carousel cards; kept between 0 and vehicles.Count -
	/// 7 and reset when the menu closes.
	/// </summary>
	private int scrollOffset;
	/// <summary>
	/// Layout values are in normalized 0–1 screen coordinates; the details panel spans x 0.81 to
	/// 0.985, and both DrawDetailsPanel and HandlePanelClick derive positions from these.
	/// </summary>
	private float panelX = 0.81f;
	private float panelY = 0.1f;
	private float panelWidth = 0.175f;
	private float carouselY = 0.795f;
	private float carouselHeight = 0.175f;
	private float headerY = 0.025f;
	private float headerHeight = 0.085f;
	/// <summary>
	/// Swatch colours drawn in three rows of five; index i here must match index i in colorValues,
	/// which holds the RGB actually applied to the bike.
	/// </summary>
	private List<Color> colorSwatches = new List<Color>
	{
		Color.FromArgb(0, 255, 255), Color.White, Color.Black, Color.Red, Color.Blue,
		Color.FromArgb(138, 43, 226), Color.Yellow, Color.FromArgb(0, 255, 0), Color.FromArgb(255, 165, 0), Color.FromArgb(255, 105, 180),
		Color.FromArgb(255, 69, 0), Color.FromArgb(0, 128, 128), Color.FromArgb(148, 0, 211), Color.FromArgb(34, 139, 34), Color.FromArgb(192, 192, 192)
	};
	/// <summary>
	/// RGB triples parallel to colorSwatches; new int[3] is all zeros, the black entry.
	/// </summary>
	private List<int[]> colorValues = new List<int[]>
	{
		new int[] { 0, 255, 255 }, new int[] { 255, 255, 255 }, new int[3], new int[] { 255, 0, 0 }, new int[] { 0, 0, 255 },
		new int[] { 138, 43, 226 }, new int[] { 255, 255, 0 }, new int[] { 0, 255, 0 }, new int[] { 255, 165, 0 }, new int[] { 255, 105, 180 },
		new int[] { 255, 69, 0 }, new int[] { 0, 128, 128 }, new int[] { 148, 0, 211 }, new int[] { 34, 139, 34 }, new int[] { 192, 192, 192 }
	};
	/// <summary>
	/// Colour used for the preview, test-drive and bought bikes; HandlePanelClick replaces it with
	/// an element of colorValues.
	/// </summary>
	private int[] selectedColor = new int[] { 0, 255, 255 };
	private Camera camera;
	private Vector3 previewPosition = new Vector3(-1101.877f, -1701.955f, 3.9521f);
	private float previewHeading = 173.7127f;
	private bool cameraActive;
	/// <summary>
	/// Only seeds camera creation; UpdateCamera then repositions the camera and points it at the
	/// preview.
	/// </summary>
	private Vector3 cameraRotation = new Vector3(-2f, 0f, 38f);
	/// <summary>
	/// Camera distance from previewPosition, changed in 0.75 steps by the scroll wheel and clamped
	/// to the limits below; opening the menu resets it to the minimum.
	/// </summary>
	private float cameraDistance = 3.5f;
	private readonly float minCameraDistance = 3.5f;
	private readonly float maxCameraDistance = 8f;
	private Vehicle testDriveVehicle;
	private bool isTestDriving;
	/// <summary>
	/// Where the player stood when the test drive began; EndTestDrive teleports them back here.
	/// </summary>
	private Vector3 testDriveReturnPosition;
	private float testDriveReturnHeading;
	/// <summary>
	/// Countdown shown during a test drive; nextTestDriveTick is the game time in milliseconds at
	/// which the next second is removed.
	/// </summary>
	private int testDriveSecondsLeft = 60;
	private int nextTestDriveTick;

	public Bicycledealership()
	{
		base.Tick += new EventHandler(OnTick);
		// The catalogue is read only here, when the script is constructed.
		LoadVehicles();

		// Bicycle Dealership blip
		Blip b = World.CreateBlip(new Vector3(-1108.341f, -1693.126f, 4.3743f));
		b.Sprite = BlipSprite.PersonalVehicleBike;
		b.Color = (BlipColor)46;
		b.IsShortRange = true;
		b.Scale = 0.7f;
		b.Name = Strings.BicDealershipBlipName;
	}

	/// <summary>
	/// Rebuilds vehicles from the text file; a missing file leaves the list empty with a
	/// notification, so the carousel stays blank and selectedVehicle stays null.
	/// </summary>
	private void LoadVehicles()
	{
		vehicles.Clear();
		string path = Strings.srmdt;
		if (!File.Exists(path))
		{
			Notification.Show(Strings.FileNotFoundBic);
			return;
		}
		foreach (string line in File.ReadAllLines(path))
		{
			// Blank lines and lines starting with either group prefix are headers, not entries.
			if (!string.IsNullOrWhiteSpace(line) && !line.StartsWith(Strings.GroupPrefixDealership) && !line.StartsWith(Strings.GroupPrefixTestdrive))
			{
				// Empty fields are dropped, not kept. A line such as a,,c,250 therefore yields
				// three parts and is skipped, while a,b,c,250 gives name a, full name b, model c
				// and price 250.
				string[] parts = line.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
				if (parts.Length >= 4)
				{
					string name = parts[0].Trim();
					string fullName = parts[1].Trim();
					string modelName = parts[2].Trim();
					int price;
					// Lines with a non-integer price are skipped silently; fields after the fourth
					// are ignored.
					if (int.TryParse(parts[3].Trim(), out price))
					{
						vehicles.Add(new VehicleData(name, fullName, modelName, price, Strings.BicYardType));
					}
				}
			}
		}
	}

	/// <summary>
	/// Shared by buying and test driving. It checks that the model exists and is a vehicle, blocks
	/// up to 2000 ms for it to stream in, creates the vehicle and paints both colour slots with
	/// color. It returns null after a notification when the model is unknown or did not load.
	/// </summary>
	private Vehicle SpawnVehicle(string modelName, Vector3 position, float heading, int[] color = null)
	{
		Model model = new Model(modelName);
		if (!model.IsInCdImage || !model.IsVehicle)
		{
			Notification.Show(Strings.AppVehicle + modelName);
			return null;
		}
		model.Request(2000);
		if (!model.IsLoaded)
		{
			Notification.Show(Strings.AppLoading + modelName);
			return null;
		}
		Vehicle vehicle = World.CreateVehicle(model, position, heading);
		// Releases the streaming request now that the vehicle exists.
		model.MarkAsNoLongerNeeded();
		if (vehicle != null && color != null)
		{
			Function.Call(Hash.SET_VEHICLE_CUSTOM_PRIMARY_COLOUR, vehicle.Handle, color[0], color[1], color[2]);
			Function.Call(Hash.SET_VEHICLE_CUSTOM_SECONDARY_COLOUR, vehicle.Handle, color[0], color[1], color[2]);
		}
		return vehicle;
	}

	/// <summary>
	/// Runs every frame. It handles the entry marker and toggle first, then either the test-drive
	/// countdown or the full menu frame, in this order: input, navigation, clicks, deferred spawn,
	/// fade, camera and drawing.
	/// </summary>
	private void OnTick(object sender, EventArgs e)
	{
		// Same point as the blip; the player must be within 1.5 units of it for the prompt and the
		// toggle.
		Vector3 position = new Vector3(-1108.341f, -1693.126f, 4.3743f);
		World.DrawMarker(MarkerType.BikeSymbol, position, Vector3.Zero, Vector3.Zero, new Vector3(0.78f, 0.78f, 0.78f), Color.FromArgb(180, 255, 0, 0));
		Vector3 playerPos = Game.Player.Character.Position;
		if (playerPos.DistanceTo(position) <= 1.5f)
		{
			Screen.ShowHelpTextThisFrame(Strings.PressEBicycles);
			// Toggling is refused during a test drive, so the menu cannot open while the test bike
			// is in use.
			if (Game.IsControlJustPressed(Control.Context) && !isTestDriving)
			{
				menuOpen = !menuOpen;
				IsMenuOpen = menuOpen;
				if (menuOpen)
				{
					// The first entry is chosen on the first open; later opens keep the last
					// selection.
					if (selectedVehicle == null && vehicles.Count > 0)
					{
						selectedVehicle = vehicles[0];
					}
					UpdatePreviewVehicle();
					if (!cameraActive)
					{
						// Recreated after each close because CloseMenu deletes the camera;
						// UpdateCamera overwrites this starting position immediately.
						if (camera == null)
						{
							Vector3 camPos = new Vector3(-1106f, -1694f, 7.5f);
							camera = World.CreateCamera(camPos, cameraRotation, 55f);
						}
						World.RenderingCamera = camera;
						cameraDistance = 3.5f;
						UpdateCamera();
						cameraActive = true;
					}
				}
				else
				{
					CloseMenu();
				}
			}
		}
		// With the menu closed this runs every tick; CloseMenu's null and flag checks make repeat
		// calls do nothing beyond resetting scrollOffset and the static flag.
		if (!menuOpen && !isTestDriving)
		{
			CloseMenu();
			return;
		}
		// During a test drive the menu body is skipped. One second is removed each time game time
		// passes nextTestDriveTick, and reaching 0 ends the drive. selectedVehicle is still the
		// bike chosen when the drive began, because the menu cannot reopen meanwhile.
		if (isTestDriving)
		{
			if (Game.GameTime > nextTestDriveTick)
			{
				nextTestDriveTick = Game.GameTime + 1000;
				testDriveSecondsLeft--;
				if (testDriveSecondsLeft <= 0)
				{
					EndTestDrive();
				}
			}
			Screen.ShowHelpTextThisFrame(string.Format(Strings.TestDriving, selectedVehicle.Name, testDriveSecondsLeft));
			return;
		}

		// Disable all controls while the menu is open, then re-enable cursor and menu input
		Function.Call(Hash.DISABLE_ALL_CONTROL_ACTIONS, 0);
		Function.Call(Hash.ENABLE_CONTROL_ACTION, 0, (int)GTA.Control.CursorX, true);
		Function.Call(Hash.ENABLE_CONTROL_ACTION, 0, (int)GTA.Control.CursorY, true);
		Function.Call(Hash.ENABLE_CONTROL_ACTION, 0, (int)Control.Attack, true);
		Function.Call(Hash.ENABLE_CONTROL_ACTION, 0, (int)Control.PhoneLeft, true);
		Function.Call(Hash.ENABLE_CONTROL_ACTION, 0, (int)Control.PhoneRight, true);
		Function.Call(Hash.ENABLE_CONTROL_ACTION, 0, (int)GTA.Control.CursorScrollUp, true);
		Function.Call(Hash.ENABLE_CONTROL_ACTION, 0, (int)GTA.Control.CursorScrollDown, true);
		// The cursor and the thumbnail dictionary request are repeated every menu frame;
		// thumbnails draw only once the dictionary reports as loaded.
		Function.Call(Hash.SET_MOUSE_CURSOR_THIS_FRAME);
		Function.Call(Hash.REQUEST_STREAMED_TEXTURE_DICT, Strings.ThumbnailDict, false);
		// Cursor position as 0–1 screen fractions, the same space as every layout constant here.
		float mouseX = Function.Call<float>(Hash.GET_CONTROL_NORMAL, 0, (int)GTA.Control.CursorX);
		float mouseY = Function.Call<float>(Hash.GET_CONTROL_NORMAL, 0, (int)GTA.Control.CursorY);
		bool clicked = Game.IsControlJustPressed(Control.Attack);
		float areaX = 0.3f;
		float areaY = 0.15f;
		float areaWidth = 0.4f;
		float areaHeight = 0.55f;
		// Drag-to-rotate starts only inside the middle region x 0.3–0.7, y 0.15–0.7, so clicks on
		// the panel and carousel do not spin the bike; releasing anywhere stops it.
		bool overPreview = mouseX > areaX && mouseX < areaX + areaWidth && mouseY > areaY && mouseY < areaY + areaHeight;
		if (Game.IsControlJustPressed(Control.Attack) & overPreview)
		{
			isRotating = true;
			lastMouseX = Function.Call<float>(Hash.GET_CONTROL_NORMAL, 0, (int)GTA.Control.CursorX);
		}
		if (Game.IsControlJustReleased(Control.Attack))
		{
			isRotating = false;
		}
		if (isRotating && previewVehicle != null)
		{
			float currentX = Function.Call<float>(Hash.GET_CONTROL_NORMAL, 0, (int)GTA.Control.CursorX);
			// The heading change is the cursor's horizontal movement since the last tick times
			// rotationSpeed, so rotation follows the drag, not the cursor's absolute position.
			float delta = currentX - lastMouseX;
			Vehicle vehicle = previewVehicle;
			vehicle.Heading -= delta * rotationSpeed;
			lastMouseX = currentX;
		}
		if (Game.IsControlJustPressed(Control.CursorScrollUp) || Game.IsControlJustPressed(Control.CursorScrollDown))
		{
			// Scroll up moves the camera closer. For example, from 3.5 six scroll-downs reach 8,
			// and a seventh is clamped.
			float zoomStep = Game.IsControlJustPressed(Control.CursorScrollUp) ? (-0.75f) : 0.75f;
			cameraDistance = Math.Max(minCameraDistance, Math.Min(maxCameraDistance, cameraDistance + zoomStep));
			UpdateCamera();
		}
		if (vehicles.Count > 0)
		{
			// A selection missing from the list is treated as the first entry.
			int currentIndex = ((selectedVehicle != null) ? vehicles.IndexOf(selectedVehicle) : 0);
			if (currentIndex == -1)
			{
				currentIndex = 0;
			}
			bool selectionChanged = false;
			// Left and right step one entry and stop at the ends instead of wrapping.
			if (Game.IsControlJustPressed(Control.PhoneLeft) && currentIndex > 0)
			{
				selectedVehicle = vehicles[currentIndex - 1];
				selectionChanged = true;
			}
			if (Game.IsControlJustPressed(Control.PhoneRight) && currentIndex < vehicles.Count - 1)
			{
				selectedVehicle = vehicles[currentIndex + 1];
				selectionChanged = true;
			}
			if (selectionChanged)
			{
				UpdatePreviewVehicle();
				// Keeps the new selection inside the seven visible cards. With 10 bikes and offset
				// 0, moving to index 7 sets the offset to 7 - 7 + 1 = 1. The final clamp caps it
				// at 10 - 7 = 3, and with fewer than seven bikes Math.Max forces it to 0.
				int visibleCount = 7;
				int newIndex = vehicles.IndexOf(selectedVehicle);
				if (newIndex < scrollOffset)
				{
					scrollOffset = newIndex;
				}
				else if (newIndex >= scrollOffset + visibleCount)
				{
					scrollOffset = newIndex - visibleCount + 1;
				}
				scrollOffset = Math.Max(0, Math.Min(scrollOffset, vehicles.Count - visibleCount));
			}
		}
		// The click is tested against the carousel first, then the panel; their screen areas do
		// not overlap in this layout.
		if (clicked)
		{
			HandleCarouselClick(mouseX, mouseY);
			HandlePanelClick(mouseX, mouseY);
		}
		// Completes the deferred spawn from UpdatePreviewVehicle once the model has streamed. The
		// bike is made invincible, locked and set fully transparent, ready for the fade below.
		if (pendingSpawn && pendingModel != null && pendingModel.IsLoaded)
		{
			previewVehicle = World.CreateVehicle(pendingModel, previewPosition, previewHeading);
			pendingModel.MarkAsNoLongerNeeded();
			pendingSpawn = false;
			pendingModel = null;
			if (previewVehicle != null)
			{
				previewVehicle.IsInvincible = true;
				previewVehicle.LockStatus = VehicleLockStatus.Locked;
				previewVehicle.IsEngineRunning = false;
				previewVehicle.IsCollisionEnabled = true;
				ApplyPreviewColor();
				previewVehicle.Opacity = 0;
				fadeAlpha = 0;
				fadingIn = true;
				Function.Call(Hash.SET_VEHICLE_ON_GROUND_PROPERLY, previewVehicle.Handle);
			}
		}
		if (fadingIn && previewVehicle != null)
		{
			fadeAlpha += 35;
			if (fadeAlpha >= 255)
			{
				fadeAlpha = 255;
				fadingIn = false;
			}
			previewVehicle.Opacity = fadeAlpha;
		}
		// Re-placed every frame so zoom changes take effect. The camera follows previewHeading
		// rather than the preview's dragged heading, so dragging turns the bike in front of a
		// still camera.
		if (menuOpen && cameraActive)
		{
			UpdateCamera();
		}
		// Drawing comes last so it reflects this tick's selection, scroll and spawn changes.
		DrawHeader();
		DrawDetailsPanel();
		DrawCarousel();
	}

	/// <summary>
	/// Removes the preview and scripted camera and restores normal rendering. Each step checks null
	/// or its flag first, so the method can run when nothing is open; it leaves menuOpen untouched.
	/// </summary>
	private void CloseMenu()
	{
		if (previewVehicle != null)
		{
			previewVehicle.Delete();
			previewVehicle = null;
		}
		if (cameraActive)
		{
			World.RenderingCamera = null;
			if (camera != null)
			{
				camera.Delete();
				camera = null;
			}
			cameraActive = false;
		}
		scrollOffset = 0;
		IsMenuOpen = false;
	}

	/// <summary>
	/// Places the camera cameraDistance units from previewPosition along the heading's direction
	/// (sine and cosine in the X/Y plane) and 0.6 higher, then aims it at the preview. For heading
	/// 173.7127 and distance 3.5 the offset is roughly (0.38, -3.48, 0.6).
	/// </summary>
	private void UpdateCamera()
	{
		if (camera == null)
		{
			return;
		}
		Vector3 target = previewPosition;
		float radians = previewHeading * (float)Math.PI / 180f;
		Vector3 direction = new Vector3((float)Math.Sin((double)radians), (float)Math.Cos((double)radians), 0f);
		Vector3 cameraPos = target + direction * cameraDistance;
		cameraPos.Z += 0.6f;
		camera.Position = cameraPos;
		camera.PointAt(target);
	}

	/// <summary>
	/// Paints both colour slots with selectedColor; called whenever the colour or the preview
	/// changes.
	/// </summary>
	private void ApplyPreviewColor()
	{
		if (previewVehicle == null)
		{
			return;
		}
		Function.Call(Hash.SET_VEHICLE_CUSTOM_PRIMARY_COLOUR, previewVehicle.Handle, selectedColor[0], selectedColor[1], selectedColor[2]);
		Function.Call(Hash.SET_VEHICLE_CUSTOM_SECONDARY_COLOUR, previewVehicle.Handle, selectedColor[0], selectedColor[1], selectedColor[2]);
	}

	/// <summary>
	/// Hit-tests the same seven card slots that DrawCarousel draws. The total width is 7 × 0.105 +
	/// 6 × 0.012 = 0.807, so cards start at x ≈ 0.0965 and step by 0.117, and y runs from 0.817 to
	/// 0.987. The first card under the cursor becomes the selection.
	/// </summary>
	private void HandleCarouselClick(float mouseX, float mouseY)
	{
		List<VehicleData> list = vehicles;
		int visibleCount = 7;
		int start = scrollOffset;
		float cardWidth = 0.105f;
		float cardHeight = 0.17f;
		float cardGap = 0.012f;
		float totalWidth = visibleCount * cardWidth + (visibleCount - 1) * cardGap;
		float startX = 0.5f - totalWidth / 2f;
		float cardY = carouselY + 0.022f;
		for (int i = 0; i < visibleCount; i++)
		{
			int index = start + i;
			if (index >= list.Count)
			{
				break;
			}
			VehicleData vehicleData = list[index];
			float cardX = startX + i * (cardWidth + cardGap);
			if (mouseX > cardX && mouseX < cardX + cardWidth && mouseY > cardY && mouseY < cardY + cardHeight)
			{
				selectedVehicle = vehicleData;
				UpdatePreviewVehicle();
				return;
			}
		}
	}

	/// <summary>
	/// Switches the preview to selectedVehicle. The same model only gets recoloured; a different
	/// model deletes the old preview and requests the new one, leaving creation to OnTick. Choosing
	/// again before loading finishes simply replaces pendingModel.
	/// </summary>
	private void UpdatePreviewVehicle()
	{
		if (selectedVehicle == null)
		{
			return;
		}
		Model model = new Model(selectedVehicle.ModelName);
		if (previewVehicle != null)
		{
			if (previewVehicle.Model.Hash == model.Hash)
			{
				ApplyPreviewColor();
				return;
			}
		}
		if (previewVehicle != null)
		{
			previewVehicle.Delete();
			previewVehicle = null;
		}
		pendingModel = model;
		pendingModel.Request();
		pendingSpawn = true;
	}

	/// <summary>
	/// Hit-tests swatches and buttons by recomputing DrawDetailsPanel's vertical layout. The colour
	/// label sits at panelY + 0.18 without a preview, or panelY + 0.36 with one, because the four
	/// stat bars add 4 × 0.045 = 0.18.
	/// </summary>
	private void HandlePanelClick(float mouseX, float mouseY)
	{
		if (selectedVehicle == null)
		{
			return;
		}
		float statsHeight = ((previewVehicle != null) ? 0.18f : 0f);
		float colorLabelY = panelY + 0.02f + 0.04f + 0.1f + statsHeight + 0.02f;
		float swatchSize = 0.023f;
		float swatchGap = 0.006f;
		// Five 0.023 swatches with 0.006 gaps make a 0.139-wide row, centred so it starts at x
		// 0.828.
		float rowWidth = 5f * swatchSize + 4f * swatchGap;
		float rowX = panelX + (panelWidth - rowWidth) / 2f;
		float row1Y = colorLabelY + 0.04f;
		float row2Y = row1Y + 0.035f;
		float row3Y = row2Y + 0.035f;
		for (int i = 0; i < 5; i++)
		{
			float swatchX = rowX + i * (swatchSize + swatchGap);
			if (mouseX > swatchX && mouseX < swatchX + swatchSize && mouseY > row1Y && mouseY < row1Y + swatchSize)
			{
				// Row 1 maps to colorValues 0–4, row 2 to 5–9 and row 3 to 10–14, matching the
				// draw order of colorSwatches.
				selectedColor = colorValues[i];
				ApplyPreviewColor();
				return;
			}
		}
		for (int i = 0; i < 5; i++)
		{
			float swatchX = rowX + i * (swatchSize + swatchGap);
			if (mouseX > swatchX && mouseX < swatchX + swatchSize && mouseY > row2Y && mouseY < row2Y + swatchSize)
			{
				selectedColor = colorValues[5 + i];
				ApplyPreviewColor();
				return;
			}
		}
		for (int i = 0; i < 5; i++)
		{
			float swatchX = rowX + i * (swatchSize + swatchGap);
			if (mouseX > swatchX && mouseX < swatchX + swatchSize && mouseY > row3Y && mouseY < row3Y + swatchSize)
			{
				selectedColor = colorValues[10 + i];
				ApplyPreviewColor();
				return;
			}
		}
		// Button positions are recomputed here from separate constants rather than shared with
		// DrawDetailsPanel, so moving a button in one method needs the same change in the other.
		float buttonWidth = panelWidth * 0.85f;
		float buttonHeight = 0.055f;
		float buttonX = panelX + (panelWidth - buttonWidth) / 2f;
		float buttonY = panelY + 0.02f;
		buttonY += 0.04f;
		buttonY += 0.1f;
		if (previewVehicle != null)
		{
			buttonY += 0.18f;
		}
		buttonY += 0.19f;
		float testDriveButtonY = buttonY;
		float buyButtonY = testDriveButtonY + buttonHeight + 0.01f;
		// The upper button starts a test drive; the lower one buys.
		if (mouseX > buttonX && mouseX < buttonX + buttonWidth && mouseY > testDriveButtonY && mouseY < testDriveButtonY + buttonHeight)
		{
			StartTestDrive();
			return;
		}
		if (mouseX > buttonX && mouseX < buttonX + buttonWidth && mouseY > buyButtonY && mouseY < buyButtonY + buttonHeight)
		{
			// The price is deducted first; the bike is then spawned at a fixed spot with the
			// chosen colour and its dirt level set to zero.
			if (Game.Player.Money >= selectedVehicle.Price)
			{
				Game.Player.Money -= selectedVehicle.Price;
				Vector3 spawnPosition = new Vector3(-1115.978f, -1686.209f, 3.9751f);
				float spawnHeading = -58.2214f;
				Vehicle vehicle = SpawnVehicle(selectedVehicle.ModelName, spawnPosition, spawnHeading, selectedColor);
				if (vehicle != null)
				{
					Function.Call(Hash.SET_VEHICLE_DIRT_LEVEL, vehicle.Handle, 0f);
					Game.Player.Character.Task.WarpIntoVehicle(vehicle, VehicleSeat.Driver);
					// Waits up to 1000 ms, yielding one frame at a time, for the warp to finish;
					// the bike is passed to VHud.AutoSaveVehicle only if the player is actually
					// seated in it.
					int timeout = Game.GameTime + 1000;
					while (Game.Player.Character.CurrentVehicle != vehicle && Game.GameTime < timeout)
					{
						Script.Wait(0);
					}
					if (Game.Player.Character.CurrentVehicle == vehicle)
					{
						VHud.VHud.AutoSaveVehicle(vehicle);
					}
				}
				Notification.Show(Strings.BoughtFor + selectedVehicle.Name + Strings.For + selectedVehicle.Price.ToString(Strings.C));
			}
			else
			{
				Notification.Show(Strings.NotEnoughMoneyToBuy);
			}
			// Both outcomes close the menu; menuOpen is cleared first because CloseMenu does not
			// touch it.
			menuOpen = false;
			CloseMenu();
		}
	}

	/// <summary>
	/// Order matters here. The return spot and isTestDriving are set before CloseMenu and the
	/// spawn, so a failed spawn can still call EndTestDrive, which returns early unless
	/// isTestDriving is true.
	/// </summary>
	private void StartTestDrive()
	{
		if (selectedVehicle == null || isTestDriving)
		{
			return;
		}
		testDriveReturnPosition = Game.Player.Character.Position;
		testDriveReturnHeading = Game.Player.Character.Heading;
		isTestDriving = true;
		menuOpen = false;
		testDriveSecondsLeft = 60;
		nextTestDriveTick = Game.GameTime + 1000;
		CloseMenu();
		Vector3 spawnPosition = new Vector3(-1115.978f, -1686.209f, 3.9751f);
		float spawnHeading = -58.2214f;
		testDriveVehicle = SpawnVehicle(selectedVehicle.ModelName, spawnPosition, spawnHeading, selectedColor);
		if (testDriveVehicle != null)
		{
			Function.Call(Hash.SET_VEHICLE_DIRT_LEVEL, testDriveVehicle.Handle, 0f);
			// Unlocked so the player can enter it.
			testDriveVehicle.LockStatus = VehicleLockStatus.Unlocked;
			Game.Player.Character.Task.WarpIntoVehicle(testDriveVehicle, VehicleSeat.Driver);
			return;
		}
		Notification.Show(Strings.FailedToSpawnTestDrive);
		EndTestDrive();
	}

	/// <summary>
	/// Ends a drive when the timer runs out or the spawn fails. It deletes the test bike, teleports
	/// the player back to the saved position and heading, and clears the flag so OnTick stops
	/// counting down; it does nothing when no drive is active.
	/// </summary>
	private void EndTestDrive()
	{
		if (!isTestDriving)
		{
			return;
		}
		if (testDriveVehicle != null)
		{
			testDriveVehicle.Delete();
			testDriveVehicle = null;
		}
		Game.Player.Character.Position = testDriveReturnPosition;
		Game.Player.Character.Heading = testDriveReturnHeading;
		isTestDriving = false;
		testDriveSecondsLeft = 0;
		Notification.Show(Strings.TestDriveEnded);
	}

	/// <summary>
	/// Draws a dark bar 0.3 wide at the top centre, with the title over it.
	/// </summary>
	private void DrawHeader()
	{
		DrawRect(0.5f, headerY + headerHeight / 2f, 0.3f, headerHeight, Color.FromArgb(180, 10, 10, 10));
		DrawText(Strings.BICDEALERSHIP, 0.5f, headerY + 0.012f, 0.75f, Color.FromArgb(236, 240, 41));
	}

	/// <summary>
	/// Lays the panel out top to bottom by advancing y: name, price, optional stat bars, colour
	/// swatches, then two buttons. The stat bars appear only while previewVehicle exists, which
	/// pushes everything below them down by 0.18.
	/// </summary>
	private void DrawDetailsPanel()
	{
		if (selectedVehicle == null)
		{
			return;
		}
		float y = panelY;
		float panelHeight = 0.68f;
		// The background sprite is skipped until the dictionary requested in DrawCarousel reports
		// as loaded.
		if (Function.Call<bool>(Hash.HAS_STREAMED_TEXTURE_DICT_LOADED, Strings.RadioColor))
		{
			Function.Call(Hash.DRAW_SPRITE, Strings.RadioColor, Strings.Menu, panelX + panelWidth / 2f, y + panelHeight / 2f, panelWidth, panelHeight, 0f, 180, 255, 255, 255);
		}
		y += 0.02f;
		DrawText(selectedVehicle.FullName, panelX + panelWidth / 2f, y + 0.02f, 0.47f, Color.White);
		y += 0.04f;
		DrawText(Strings.PriceIs + selectedVehicle.Price.ToString(Strings.C), panelX + panelWidth / 2f, y + 0.02f, 0.5f, Color.FromArgb(236, 240, 41));
		y += 0.1f;
		if (previewVehicle != null)
		{
			float barWidth = panelWidth * 0.78f;
			float barHeight = 0.016f;
			float barCenterX = panelX + panelWidth / 2f;
			float labelX = panelX + 0.018f;
			// VehicleStats caps each stat at 200, and it is then turned into a 0–100 percentage; a
			// capped 200 fills the bar and 132 fills 66%.
			float topSpeed = Bicycledealership.VehicleStats.GetVehTopSpeed(previewVehicle) / 200f * 100f;
			float acceleration = Bicycledealership.VehicleStats.GetVehAcceleration(previewVehicle) / 200f * 100f;
			float braking = Bicycledealership.VehicleStats.GetVehBraking(previewVehicle) / 200f * 100f;
			float traction = Bicycledealership.VehicleStats.GetVehTraction(previewVehicle) / 200f * 100f;

			// Local function that captures y and advances it by 0.045 per bar; four calls give the
			// 0.18 that HandlePanelClick assumes.
			void DrawStatBar(string label, float percent)
			{
				DrawTextLeft(label, labelX, y - 0.02f, 0.32f, Color.White);
				DrawRect(barCenterX, y + 0.01f, barWidth, barHeight, Color.FromArgb(160, 70, 70, 70));
				// The fill is centred at the bar's left edge plus half its own width, so it grows
				// from the left; at 50%, a 0.1365-wide bar gets a 0.06825 fill.
				DrawRect(barCenterX - barWidth / 2f + barWidth * percent / 100f / 2f, y + 0.01f, barWidth * percent / 100f, barHeight, Color.FromArgb(236, 240, 41));
				y += 0.045f;
			}

			// Left justification is set around the bars and restored to centred afterwards, so
			// later text stays centred.
			Function.Call(Hash.SET_TEXT_JUSTIFICATION, 1);
			Function.Call(Hash.SET_TEXT_CENTRE, false);
			DrawStatBar(Strings.TOPSPEED, topSpeed);
			DrawStatBar(Strings.ACCELERATION, acceleration);
			DrawStatBar(Strings.BRAKING, braking);
			DrawStatBar(Strings.AgilityAc, traction);
			Function.Call(Hash.SET_TEXT_JUSTIFICATION, 0);
			Function.Call(Hash.SET_TEXT_CENTRE, true);
		}
		float colorLabelY = y + 0.02f;
		DrawText(Strings.SELECTCOLOROUTER, panelX + panelWidth / 2f, colorLabelY, 0.38f, Color.White);
		float swatchSize = 0.023f;
		float swatchGap = 0.006f;
		float rowWidth = 5f * swatchSize + 4f * swatchGap;
		float rowX = panelX + (panelWidth - rowWidth) / 2f;
		float row1Y = colorLabelY + 0.04f;
		float row2Y = row1Y + 0.035f;
		float row3Y = row2Y + 0.035f;
		for (int i = 0; i < 5; i++)
		{
			float swatchX = rowX + i * (swatchSize + swatchGap);
			DrawRect(swatchX + swatchSize / 2f, row1Y + swatchSize / 2f, swatchSize, swatchSize, colorSwatches[i]);
		}
		for (int i = 0; i < 5; i++)
		{
			float swatchX = rowX + i * (swatchSize + swatchGap);
			DrawRect(swatchX + swatchSize / 2f, row2Y + swatchSize / 2f, swatchSize, swatchSize, colorSwatches[5 + i]);
		}
		for (int i = 0; i < 5; i++)
		{
			float swatchX = rowX + i * (swatchSize + swatchGap);
			DrawRect(swatchX + swatchSize / 2f, row3Y + swatchSize / 2f, swatchSize, swatchSize, colorSwatches[10 + i]);
		}
		// The upper button starts 0.035 below the last swatch row, and the lower one follows 0.015
		// after it.
		y = row3Y + swatchSize + 0.035f;
		float buttonWidth = panelWidth * 0.85f;
		float buttonHeight = 0.055f;
		float buttonX = panelX + panelWidth / 2f;
		DrawRect(buttonX, y + buttonHeight / 2f, buttonWidth, buttonHeight, Color.FromArgb(220, 236, 240, 41));
		DrawText(Strings.BUYCOLORBUTTON, buttonX, y + 0.013f, 0.39f, Color.White);
		y += buttonHeight + 0.015f;
		DrawRect(buttonX, y + buttonHeight / 2f, buttonWidth, buttonHeight, Color.FromArgb(236, 240, 41));
		DrawText(Strings.BUYTITLE, buttonX, y + 0.013f, 0.39f, Color.Black);
	}

	/// <summary>
	/// Draws up to seven cards from scrollOffset, using the geometry HandleCarouselClick tests and
	/// the selected-card sprite for the current selection. Scroll arrows are added when there are
	/// more than seven bikes.
	/// </summary>
	private void DrawCarousel()
	{
		List<VehicleData> list = vehicles;
		int visibleCount = 7;
		int start = scrollOffset;
		float cardWidth = 0.105f;
		float cardHeight = 0.17f;
		float cardGap = 0.012f;
		float totalWidth = visibleCount * cardWidth + (visibleCount - 1) * cardGap;
		float startX = 0.5f - totalWidth / 2f;
		float cardY = carouselY + 0.022f;
		Function.Call(Hash.REQUEST_STREAMED_TEXTURE_DICT, Strings.RadioColor, false);
		for (int i = 0; i < visibleCount; i++)
		{
			int index = start + i;
			if (index >= list.Count)
			{
				break;
			}
			VehicleData vehicleData = list[index];
			float centerX = startX + i * (cardWidth + cardGap) + cardWidth / 2f;
			string cardSprite = vehicleData == selectedVehicle ? Strings.CardSelected : Strings.Card;
			if (Function.Call<bool>(Hash.HAS_STREAMED_TEXTURE_DICT_LOADED, Strings.RadioColor))
			{
				Function.Call(Hash.DRAW_SPRITE, Strings.RadioColor, cardSprite, centerX, cardY + cardHeight / 2f, cardWidth, cardHeight, 0f, 180, 255, 255, 255);
			}
			// The thumbnail texture name is the entry's Name, lower-cased, with one substring
			// replaced.
			string thumbnail = vehicleData.Name.ToLower().Replace(Strings.ThumbnailReplaceOld, Strings.ThumbnailReplaceNew);
			if (Function.Call<bool>(Hash.HAS_STREAMED_TEXTURE_DICT_LOADED, Strings.ThumbnailDict))
			{
				Function.Call(Hash.DRAW_SPRITE, Strings.ThumbnailDict, thumbnail, centerX, cardY + cardHeight * 0.38f, cardWidth * 0.82f, cardHeight * 0.52f, 0f, 255, 255, 255, 255);
			}
			float labelY = cardY + cardHeight - 0.026f;
			float labelHeight = 0.028f;
			float labelWidth = cardWidth * 0.95f;
			DrawRect(centerX, labelY + labelHeight / 2f - 0.001f, labelWidth, labelHeight, Color.FromArgb(220, 0, 0, 0));
			DrawRect(centerX, labelY - 0.003f, labelWidth, 0.003f, Color.FromArgb(255, 10, 10, 10));
			DrawText(vehicleData.FullName, centerX, labelY + 0.002f, 0.24f, Color.White);
		}
		// Arrows appear only for hidden cards: left when scrollOffset is above 0, right when
		// entries remain past the seventh visible card. Text arrows stand in while the arrow
		// dictionary loads.
		if (list.Count > visibleCount)
		{
			float arrowY = cardY + cardHeight / 2f - 0.008f;
			float arrowSize = 0.035f;
			if (scrollOffset > 0)
			{
				float leftX = startX - 0.025f;
				Function.Call(Hash.REQUEST_STREAMED_TEXTURE_DICT, Strings.ArrowDict, false);
				if (Function.Call<bool>(Hash.HAS_STREAMED_TEXTURE_DICT_LOADED, Strings.ArrowDict))
				{
					Function.Call(Hash.DRAW_SPRITE, Strings.ArrowDict, Strings.ArrowLeft, leftX, arrowY, arrowSize, arrowSize, 0f, 255, 255, 255, 255);
				}
				else
				{
					DrawText(Strings.ArrowLeftText, leftX, arrowY - 0.015f, 0.55f, Color.White);
				}
			}
			if (start + visibleCount < list.Count)
			{
				float rightX = startX + visibleCount * (cardWidth + cardGap) + 0.025f;
				Function.Call(Hash.REQUEST_STREAMED_TEXTURE_DICT, Strings.ArrowDict, false);
				if (Function.Call<bool>(Hash.HAS_STREAMED_TEXTURE_DICT_LOADED, Strings.ArrowDict))
				{
					Function.Call(Hash.DRAW_SPRITE, Strings.ArrowDict, Strings.ArrowRight, rightX, arrowY, arrowSize, arrowSize, 0f, 255, 255, 255, 255);
				}
				else
				{
					DrawText(Strings.ArrowRightText, rightX, arrowY - 0.015f, 0.55f, Color.White);
				}
			}
		}
	}

	/// <summary>
	/// Draws a rectangle by its centre, as DRAW_RECT expects, so callers add half the width and
	/// height to a top-left corner.
	/// </summary>
	private void DrawRect(float x, float y, float width, float height, Color color)
	{
		Function.Call(Hash.DRAW_RECT, x, y, width, height, (int)color.R, (int)color.G, (int)color.B, (int)color.A);
	}

	/// <summary>
	/// Centred text anchored at (x, y); font, scale and colour are set on every call because text
	/// settings apply only to the next text command.
	/// </summary>
	private void DrawText(string text, float x, float y, float scale, Color color)
	{
		Function.Call(Hash.SET_TEXT_FONT, 0);
		Function.Call(Hash.SET_TEXT_SCALE, scale, scale);
		Function.Call(Hash.SET_TEXT_COLOUR, (int)color.R, (int)color.G, (int)color.B, (int)color.A);
		Function.Call(Hash.SET_TEXT_CENTRE, true);
		Function.Call(Hash.BEGIN_TEXT_COMMAND_DISPLAY_TEXT, Strings.Block);
		Function.Call(Hash.ADD_TEXT_COMPONENT_SUBSTRING_PLAYER_NAME, text);
		Function.Call(Hash.END_TEXT_COMMAND_DISPLAY_TEXT, x, y);
	}

	/// <summary>
	/// Same as DrawText but left-justified from x; used for the stat labels.
	/// </summary>
	private void DrawTextLeft(string text, float x, float y, float scale, Color color)
	{
		Function.Call(Hash.SET_TEXT_FONT, 0);
		Function.Call(Hash.SET_TEXT_SCALE, scale, scale);
		Function.Call(Hash.SET_TEXT_COLOUR, (int)color.R, (int)color.G, (int)color.B, (int)color.A);
		Function.Call(Hash.SET_TEXT_JUSTIFICATION, 1);
		Function.Call(Hash.SET_TEXT_CENTRE, false);
		Function.Call(Hash.BEGIN_TEXT_COMMAND_DISPLAY_TEXT, Strings.Block);
		Function.Call(Hash.ADD_TEXT_COMPONENT_SUBSTRING_PLAYER_NAME, text);
		Function.Call(Hash.END_TEXT_COMMAND_DISPLAY_TEXT, x, y);
	}

	/// <summary>
	/// One catalogue line. Name also builds the thumbnail texture name, FullName is the displayed
	/// title, ModelName is passed to Model, and Price is what a purchase deducts.
	/// </summary>
	public class VehicleData
	{
		public string Name;
		public string FullName;
		public string Category;
		public int Price;
		public string ModelName;
		public VehicleData(string name, string fullName, string modelName, int price, string category = "Bicycles")
		{
			Name = name;
			FullName = fullName;
			ModelName = modelName;
			Price = price;
			Category = category;
		}
	}

	/// <summary>
	/// Scales raw handling values from the game into a 0–200 range for the stat bars, capping each
	/// result at MaxStat.
	/// </summary>
	public static class VehicleStats
	{
		private const float MaxStat = 200f;
		public static float GetVehAcceleration(Vehicle veh)
		{
			// A raw 0.3 gives 0.3 × 100 × 4.4 = 132, drawn as 66%.
			return Math.Min(Function.Call<float>(Hash.GET_VEHICLE_ACCELERATION, veh) * 100f * 4.4f, MaxStat);
		}
		public static float GetVehTopSpeed(Vehicle veh)
		{
			// Multiplying by 3600 / 1609.344 turns metres per second into miles per hour, which is
			// then scaled by 1.9. For example, 10 becomes about 22.37 mph and then 42.5, a 21%
			// bar.
			return Math.Min(Function.Call<float>(Hash.GET_VEHICLE_ESTIMATED_MAX_SPEED, veh) * 3600f / 1609.344f * 1.9f, MaxStat);
		}
		public static float GetVehBraking(Vehicle veh)
		{
			return Math.Min(Function.Call<float>(Hash.GET_VEHICLE_MAX_BRAKING, veh) * 70f, MaxStat);
		}
		public static float GetVehTraction(Vehicle veh)
		{
			return Math.Min(Function.Call<float>(Hash.GET_VEHICLE_MAX_TRACTION, veh) * 6.5f, MaxStat);
		}
	}
}
