using GTA;

/// <summary>How rare a catch is; FishingScript picks by it and FishItem keeps it.</summary>
public enum Rarity { Common, Rare, Unique, Legendary }

/// <summary>Runs when a FishItem is spawned, with the spawned entity (null when nothing was spawned).</summary>
public delegate void ItemAction(Entity entity);
