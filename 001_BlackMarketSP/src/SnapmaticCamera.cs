using GTA;

// The phone's camera (SPPhone's Camera app; VHud_Mod hides the HUD while it is on): toggled on, it renders a
// camera at the player's eyes until the phone's cancel control turns it off again.
public class SnapmaticCamera : Script
{
    public static SnapmaticCamera Instance { get; private set; }
    public bool IsActive { get; private set; }
    private Camera camera;

    public SnapmaticCamera()
    {
        Instance = this;
        Tick += (sender, e) => { if (IsActive && Game.IsControlJustPressed(Control.PhoneCancel)) ToggleCamera(); };
    }

    public void ToggleCamera()
    {
        IsActive = !IsActive;
        if (IsActive)
        {
            camera = World.CreateCamera(Game.Player.Character.Position + new GTA.Math.Vector3(0, 0, 0.6f), Game.Player.Character.Rotation, 50f);
            World.RenderingCamera = camera;
            return;
        }
        World.RenderingCamera = null;
        camera?.Destroy();
    }
}
