/// <summary>
/// Has no members. MainForm holds one in a field that starts null.
/// </summary>
internal sealed class FormContext
{
}
