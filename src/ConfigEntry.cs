/// <summary>
/// An empty type with no members or state.
/// </summary>
public sealed class ConfigEntry
{
}
