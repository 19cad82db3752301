/// <summary>
/// Has no members; Frame derives from it.
/// </summary>
internal class FrameBase
{
}
