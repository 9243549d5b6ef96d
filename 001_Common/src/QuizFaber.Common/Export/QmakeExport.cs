using System.Timers;
using System.Windows.Forms;
using HtmlAgilityPack;
using System.Net.NetworkInformation;
using Microsoft.Win32;


namespace QuizFaber.Common.Export
{
	/// <summary>
	/// Fornisce i tipi dei font che posso essere utilizzati per la stesura del quiz
	/// </summary>
	public enum QmakeExportFontType
	{
		TITLE_FONT				= 0,
		QUESTION_FONT			= 1,
		ANSWER_FONT				= 2,
		COPY_FONT				= 3,
		INTRO_EPI_FONT			= 4,
		NORMAL_FONT				= 5
	}
	
}
