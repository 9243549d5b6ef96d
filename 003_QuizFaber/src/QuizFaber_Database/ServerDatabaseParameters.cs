namespace QuizFaber_Database
{
    /// <summary>
    /// Parametri di connessione al database dei quiz: un file (Access) oppure un server.
    /// Conservati nelle impostazioni del programma (QmakeSettings.DbConfig).
    /// </summary>
    public class ServerDatabaseParameters
    {
        /// <summary>
        /// nome del file del database (se IsFile)
        /// </summary>
        public string DbFileName { get; set; }

        /// <summary>
        /// true se il database e' un file locale, false se e' un server
        /// </summary>
        public bool IsFile { get; set; }

        /// <summary>
        /// server MariaDB/MySQL: indirizzo, porta, utente, password e nome del database (se non IsFile)
        /// </summary>
        public string Host { get; set; } = "localhost";
        public int Port { get; set; } = 3306;
        public string UserName { get; set; }
        public string Password { get; set; }
        public string DbName { get; set; } = "quizfaber";
    }
}
