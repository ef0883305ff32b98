/*
 * Holds the settings for consuming one item: an animation with its duration and progress bar,
 * hunger, thirst and stress effects, and a prop model.
 */
using System.Drawing;

public class ItemConsumptionData
{
    public string AnimationDict { get; set; }
    public string AnimationName { get; set; }
    public Color FillColor { get; set; }
    public float AnimationDuration { get; set; }
    public string ProgressBarText { get; set; }
    public float HungerEffect { get; set; }
    public float ThirstEffect { get; set; }
    public float StressEffect { get; set; }
    public string FoodModel { get; set; }
    /// <summary>
    /// The six tuple elements are unnamed, so callers read them by position as Item1 to Item6.
    /// </summary>
    public (float, float, float, float, float, float) PropOffsetsAndRotations { get; set; }
}
