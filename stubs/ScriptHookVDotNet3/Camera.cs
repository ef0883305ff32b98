// Stand-in for the host's v3-only GTA.GameplayCamera, GTA.RaycastResult, GTA.IntersectFlags and
// GTA.RelationshipGroup: the gameplay camera sits at the player's head and looks where the player faces.
using GTA.Math;

namespace GTA
{
    public static class GameplayCamera
    {
        /// <summary>
        /// Both are fixed here: the position is the player's position raised 0.6, and the field of
        /// view is a constant 50. The host reads both from the game's gameplay camera.
        /// </summary>
        public static Vector3 Position => Game.Player.Character.Position + new Vector3(0, 0, 0.6f);
        public static Vector3 Direction => Game.Player.Character.ForwardVector;
        public static float FieldOfView => 50f;
        public static bool IsRendering => GameStandIn.GameState.RenderingCamera == 0;
    }

    public enum IntersectFlags { Peds = 12 }

    public struct RaycastResult
    {
        public RaycastResult(Entity hitEntity, Vector3 hitPosition) { HitEntity = hitEntity; HitPosition = hitPosition; }
        public bool DidHit => HitEntity != null;
        public Entity HitEntity { get; }
        public Vector3 HitPosition { get; }
    }

    public struct RelationshipGroup
    {
        public RelationshipGroup(int hash) { Hash = hash; }
        public int Hash { get; }
        public static implicit operator RelationshipGroup(int hash) => new RelationshipGroup(hash);
        public static bool operator ==(RelationshipGroup a, RelationshipGroup b) => a.Hash == b.Hash;
        public static bool operator !=(RelationshipGroup a, RelationshipGroup b) => a.Hash != b.Hash;
        public override bool Equals(object obj) => obj is RelationshipGroup g && g.Hash == Hash;
        public override int GetHashCode() => Hash;
    }
}
