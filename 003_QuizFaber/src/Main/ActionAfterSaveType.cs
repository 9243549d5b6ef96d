namespace QuizFaber
{
    /// <summary>
    /// Azione da intraprendere dopo il salvataggio richiesto dall'utente (New/Open/Close/Exit/Update).
    /// </summary>
    public enum ActionAfterSaveType
    {
        NONE,
        CLOSE_SCENARIO,
        NEW_SCENARIO,
        LOAD_SCENARIO,
        INSTALL_UPDATE,
        EXIT,
    }
}
