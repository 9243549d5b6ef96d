namespace QuizFaber.Model.Layouts
{
    //
    // Documento di Specifica XML -  Enumeratore che descrive il formato del testo	- Rev. 1.0
    //
    public enum QmakeTextFormat
    {
        // Circa il formato del testo inserito nelle domande
        // Stabilisce il formato delle strighe di testo inserite nel comando !WEB_ELEMENT
        // text type for weq edit box
        QMAKE_TXT_TEXT = 0,
        // html type for web edit HTML
        QMAKE_TXT_HTML = 1,
        // rtf type for web edit HTML
        QMAKE_TXT_RTF = 2
    }

    /*
     * HTML =>  Si scrive testo formattato con comandi come ##font ..##<comando>
     * RTF =>   Si scrive testo formattato in RTF: {\rtf1\ansi\deff0 Hello {\b World }!
     *                                             This phrase is in {\i italics.\par}}
     * 
     * Il contenuto di ogni stringa inserita deve avere anche l'attributo che descrive
     * il tipo di formatura dello stesso separatamente dal suo contenuto.
     */
}
