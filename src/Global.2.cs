public static class Global
{
    /// <summary>
    /// Single shared database agent, created when Global is first used.
    /// </summary>
    public static DBAgent g_DBAgent = new DBAgent();
}
