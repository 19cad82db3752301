abstract class cg : db
{
    public abstract byte __n0ce2035d78633b502edfb3b7();
}
