namespace QuizFaber.Model.Quiz
{
	/*
	 * Documento di Specifica XML - Formato XML dei Media/Resources - Rev. 1.0
	 */
	public enum QmakeMediaType
	{
		/// <summary>
		/// Each value is written as 1 plus an offset: IMAGE is 1 and VLC is 12. No member has the
		/// values 4, 5, 6 or 11.
		/// </summary>
		QMAKE_IMAGE_FILE = (1+0),			// 1 002 BMP, GIF, JPG, PNG, SVG
		QMAKE_SOUND_FILE = (1+1),			// 2 004 MP3, OGG, FLAC, M4S, WMA (Windows)
		QMAKE_VIDEO_FILE = (1+2),			// 3 008 MP4, OGV, WEBM
		QMAKE_REALMEDIA_FILE=(1+6),			// 7 064 RM
		QMAKE_GENERIC_MM_FILE=(1+7),		// 8 128 Generic Video/Sound

		// MPlayer da downloadare indenpendentemente come lib.
		QMAKE_MPLAYER_FILE = (1+8),			// 9 256 Codici Multimediali... Nell'XML NON CI VENGONO.

		// Excel.Interop d.l.l. per impegative Automazione sul Controllo Remoto
		QMAKE_EXCEL_HTML_FILE = (1+9),		// 10  512 ExcelHtml.dll

		// VLCplayer di VideoLan
		QMAKE_VLC_FILE = (1+11)				// 12 2048	// Ultimo Codice 
	}
}
