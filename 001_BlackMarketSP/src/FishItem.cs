/*
 * Represents a catch that can spawn a randomly chosen ped, vehicle or prop in front of the player,
 * launch it, and then run an optional callback on the result. Each public constructor fixes the
 * entity kind and a velocity multiplier, then hands off to one private constructor. Only the model
 * array that matches the kind is stored. Spawn reads the static Globals flags to decide whether to
 * show a pick-up notification.
 */
using GTA;
using GTA.Math;
using GTA.Native;
using System;

public class FishItem
{
    /// <summary>
    /// Only the array matching EntityType is set and the other two stay null, so Spawn indexes just
    /// that one.
    /// </summary>
    private PedHash[] pedHashes;
    private VehicleHash[] vehHashes;
    private string[] propStrs;

    private ItemAction action;
    /// <summary>
    /// X and Y multiply the horizontal launch direction, while Z is added to the vertical component
    /// rather than multiplied.
    /// </summary>
    private Vector3 velocityMultiplier;

    private string name;
    public string Name {
        get { return name; }
        private set { name = value; } 
    }

    private EntityType entityType;
    public EntityType EntityType {
        get { return entityType; }
        private set { entityType = value; }
    }

    private Rarity rarity;
    public Rarity Rarity {
        get { return rarity; }
        private set { rarity = value; }
    }

    /// <summary>
    /// For each kind, the first constant fills both X and Y of the default multiplier and the
    /// second is the upward Z addition, so a ped defaults to (40, 40, 8).
    /// </summary>
    private const float PED_POS_OFFSET = 40f, PED_ENTITY_VEL_ADDITION = 8f;
    private const float VEH_POS_OFFSET = 20f, VEH_ENTITY_VEL_ADDITION = 8.0f;
    private const float PROP_POS_OFFSET = 30f, PROP_ENTITY_VEL_ADDITION = 8.5f;

    public FishItem(string name, PedHash[] pedHashes, Rarity rarity, ItemAction action)
        : this(name, pedHashes, null, null, rarity, EntityType.Ped, new Vector3(PED_POS_OFFSET, PED_POS_OFFSET, PED_ENTITY_VEL_ADDITION), action)
    { }

    public FishItem(string name, PedHash[] pedHashes, Rarity rarity, Vector3 velocityMultiplier, ItemAction action)
    : this(name, pedHashes, null, null, rarity, EntityType.Ped, velocityMultiplier, action)
    { }

    public FishItem(string name, VehicleHash[] vehHashes, Rarity rarity, ItemAction action)
        : this(name, null, vehHashes, null, rarity, EntityType.Vehicle, new Vector3(VEH_POS_OFFSET, VEH_POS_OFFSET, VEH_ENTITY_VEL_ADDITION), action)
    { }

    public FishItem(string name, string[] propStrs, Rarity rarity, ItemAction action)
         : this(name, null, null, propStrs, rarity, EntityType.Prop, new Vector3(PROP_POS_OFFSET, PROP_POS_OFFSET, PROP_ENTITY_VEL_ADDITION), action)
    { }

    /// <summary>
    /// No entity is created for this kind, so Spawn passes a null entity straight to the action.
    /// </summary>
    public FishItem(string name, Rarity rarity, ItemAction action)
        : this(name, null, null, null, rarity, EntityType.None, Vector3.Zero, action)
    { }

    private FishItem(string name, PedHash[] pedHashes, VehicleHash[] vehHashes, string[] propStrs, Rarity rarity, EntityType entityType, Vector3 velocityMultiplier, ItemAction action)
    {
        Name = name;

        this.pedHashes = pedHashes;
        this.vehHashes = vehHashes;
        this.propStrs = propStrs;

        Rarity = rarity;
        EntityType = entityType; 

        this.action = action;
        this.velocityMultiplier = velocityMultiplier;
    }

    public virtual Entity Spawn()
    {
        Entity entity = null;

        if (EntityType != EntityType.None)
        {
            Ped player = Game.Player.Character;

            Vector3 entitySpawnPos = player.Position + player.ForwardVector * VEH_POS_OFFSET;
            // Worked example: a player facing (0, 1, 0) with the ped default (40, 40, 8) gives a
            // direction of (0, -1, 0) and a final velocity of (0, -40, 8).
            Vector3 entityVelocity = -player.ForwardVector;

            // A new Random is made on every call, and r.Next(n) yields an index from 0 to n-1, so
            // the array for the chosen kind must be non-null and non-empty.
            Random r = new Random();

            // emojiToUse is an int, so it is formatted into the message as a number.
            if(Globals.showFishLabels)
                GTA.UI.Notification.Show(string.Format("Picked '{0} {1}'", Globals.emojiToUse, Name), false);

            switch (EntityType)
            {
                case EntityType.Ped:
                    entity = World.CreatePed(new Model((int)pedHashes[r.Next(pedHashes.Length)]), entitySpawnPos);
                    break;

                case EntityType.Vehicle:
                    entity = World.CreateVehicle(new Model((int)vehHashes[r.Next(vehHashes.Length)]), entitySpawnPos);
                    break;

                case EntityType.Prop:
                    entity = World.CreateProp(new Model(propStrs[r.Next(propStrs.Length)]), entitySpawnPos, true, false);
                    break;
            }

            // Creation can yield null or an entity that no longer exists; in that case no velocity
            // is applied, but the action below still runs.
            if (entity != null && entity.Exists())
            {
                // The multiplier scales the horizontal direction back toward the player and adds an
                // upward component, so the launch follows the player's facing.
                entityVelocity = new Vector3(entityVelocity.X * velocityMultiplier.X, entityVelocity.Y * velocityMultiplier.Y, entityVelocity.Z + velocityMultiplier.Z);
                entity.Velocity = entityVelocity;

                // If the velocity reads back as zero, the entity is moved 0.1 units in front of
                // the player and the player is pushed backward with a force of 8 / 4 = 2.
                if (entity.Velocity == Vector3.Zero)
                {
                    entity.Position = player.Position + player.ForwardVector * 0.1f;
                    player.ApplyForce(-player.ForwardVector * VEH_ENTITY_VEL_ADDITION / 4);
                }
            }
        }
            
        // The action runs whether or not anything spawned, so it must accept a null entity.
        action?.Invoke(entity);

        return entity;
    }
}
