/// <summary>
/// Holds an inventory entry's display text, texture name and quantities; a null or empty Name marks
/// it empty, as in the shared Empty instance.
/// </summary>
public class InventoryItem
{
    public string Name { get; set; }
    public string Description { get; set; }
    public string TextureName { get; set; }
    public int CurrentQuantity { get; set; }
    public int MaxQuantity;
    
    public bool IsEmpty => string.IsNullOrEmpty(Name);
    public static readonly InventoryItem Empty = new InventoryItem 
    { 
        Name = string.Empty, 
        Description = string.Empty, 
        TextureName = string.Empty, 
        CurrentQuantity = 0, 
        MaxQuantity = 0 
    };
} 
