namespace LogParser.Domain
{
    /// <summary>
    /// Member order sets the numbers: Mgc is 0 and MgcPump is 1.
    /// </summary>
    public enum Product
    {
        Mgc,
        MgcPump
    }
}
