namespace QuizFaber.Model.Questions
{
    // 
    // Documento di Specifica XML - Formato XML dei Tag HTML <head> - Rev. 1.0
    // 
    public enum HtmlHeadTagType
    {
        /// <summary>
        /// NONE is 0, the default value of an unassigned field.
        /// </summary>
        NONE = 0,
        CSS_TYPE = 1,
        JS_TYPE = 2,
        OBJ_TYPE = 3
    }
}
