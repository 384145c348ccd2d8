/// <summary>
/// Sealed class with only a public empty constructor and no other members.
/// </summary>
internal sealed class EmptyHelper
{
    public EmptyHelper()
    {
    }
}
