/*
 * Declares an empty class whose only member is a parameterless constructor.
 */
namespace Zallerio.Shared;

public class SharedPlaceholder
{
    public SharedPlaceholder()
    {
    }
}
