internal sealed class co
{
}
