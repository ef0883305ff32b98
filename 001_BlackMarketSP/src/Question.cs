/*
 * Holds one quiz question: its prompt text, whether cancelling is allowed on it, and its answer
 * options.
 */
using System.Collections.Generic;

public class Question
{
    public string title { get; set; }
    public bool allowCancel { get; set; }
    public List<Option> options { get; set; }

    public Question(string t, bool ac, List<Option> o)
    {
        title = t;
        allowCancel = ac;
        options = o;
    }
}
