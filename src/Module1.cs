/// <summary>
/// Hidden-string gate: every SERT literal is passed through unchanged.
/// </summary>
public static class Module1
{
    public static string SERT(string text, int key)
    {
        return text;
    }
}
