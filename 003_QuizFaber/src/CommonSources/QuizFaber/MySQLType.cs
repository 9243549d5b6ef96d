namespace QuizFaber.LocalServer
{
    /// <summary>
    /// Tipo del server di database locale rilevato (QmakeMySQL)
    /// </summary>
    public enum MySQLType
    {
        MariaDB,
        MySQL,
        Unknown,
    }
}
