public sealed class ConfigEntry
{
}
