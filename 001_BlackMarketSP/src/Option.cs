/// <summary>
/// Holds one answer choice: its display text and whether it is correct.
/// </summary>
public class Option
{
    public string label { get; set; }
    public bool correct { get; set; }

    public Option(string l, bool c)
    {
        label = l;
        correct = c;
    }
}
