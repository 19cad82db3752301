abstract class db
{
}
