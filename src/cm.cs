internal class cm
{
}
