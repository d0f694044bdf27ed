/*
 * Carries the outcome code, tag and message that the parse methods fill in for their caller.
 */
namespace Zallerio.Shared.Classes;

public class ResultPack
{
    public int Flag { get; set; }

    public string Tag { get; set; }

    public string Message { get; set; }
}
