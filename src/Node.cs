/// <summary>
/// An empty abstract base that declares no members for subclasses to implement.
/// </summary>
abstract class Node
{
}
