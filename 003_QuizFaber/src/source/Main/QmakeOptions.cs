/*
 * Holds the settings for building a quiz: score range, inactivity time, feedback and
 * browser-window switches, plus grouped settings for questions, sounds, saving, e-learning,
 * report, profiles, final actions, security and valuation. The top-level object builds every group
 * in its constructor and exposes each group only through a read-only property, so callers change a
 * group in place. Several defaults depend on whether the program's feature string mentions
 * ELEARNING, which flips the display flags and the default saving level. Copies of the whole tree
 * come from the reflective Clone inherited from BaseClonable, while the saving and e-learning
 * groups copy themselves memberwise.
 */
using System;
using System.ComponentModel; // for TypeConvert
using System.Globalization; // for CultureInfo
using System.Security.AccessControl;
using System.Drawing.Design;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using System.Xml.Serialization;
using QuizFaber.Utils;

namespace QuizFaber // class to manage quiz properties
{
  // --------------------------------------------------------------------------
  // Quiz options
  // --------------------------------------------------------------------------
  public class QmakeOptions : BaseClonable
  {
    #region Data definitions

    // -- self properties -- //

    private int maxvoto; // maximum score
    /// <summary>
    /// Together with maxvoto this gives the score range; nothing in this class keeps it at or below
    /// maxvoto, and the defaults are 0 and 10.
    /// </summary>
    private int minvoto; // minimum score
    /// <summary>
    /// Exposed through the Duration property; the default is 0 in the ELEARNING build and 30
    /// otherwise.
    /// </summary>
    private int time; // max inactivity time
    private float roundVoto;
    private bool silentAns; // hide question responses feedback
    private bool quizRetire; // send retired quiz notification
    private bool randQuest; // random question order
    private bool enableReload; // enable reload question page (default YES only single page)
    private bool askPrint; // ask if print answers
    private bool hideStatusBar; // hide status bar
    private bool hideTitleBar; // hide title bar
    private bool disableRightClickMenu; // hide context menu
		
    // composes class
    private QmakeOptionsQuestions questions;
    /// <summary>
    /// Each group is created in the constructor and has no setter, so it is non-null after
    /// construction and callers edit it through its own properties rather than replace it.
    /// </summary>
    private QmakeOptionsSounds sounds;
    private QmakeOptionsSaving saving;
    private QmakeOptionsElearning elearning;
    private QmakeOptionsReport report;
    private QmakeOptionQuizProfile profile;
    private QmakeOptionsCustomerProfile customer;
    private QmakeOptionsFinalActions finalAction;
    private QmakeOptionsSecurity security;
    private QmakeOptionsValuation valuation;
		
    #endregion
		
    #region Constructors

    /// <summary>
    /// The feature test upper-cases the feature string and looks for the substring, so any letter
    /// case of elearning anywhere in the string selects the second set of defaults.
    /// </summary>
    public QmakeOptions()
    {
      this.maxvoto = 10;
      this.minvoto = 0;
      this.roundVoto= 1;
			
      if ( !Program.QUIZFABER_FEATURES.ToUpper().Contains("ELEARNING") )
      {
        this.time = 30;
        this.silentAns = false;
        this.hideStatusBar = false;
        this.hideTitleBar = false;
        this.disableRightClickMenu = false;
      }
      else
      {
        // ELEARNING defaults: no inactivity time, answer feedback hidden, and the status bar,
        // title bar and context menu all suppressed.
        this.time = 0;
        this.silentAns = true;
        this.hideStatusBar = true;
        this.hideTitleBar = true;
        this.disableRightClickMenu = true;
      }

      this.quizRetire = false;
			
      this.randQuest = false;
      this.enableReload = true;
      this.askPrint = false;
			
      // These groups are also built when BaseClonable.Clone creates a target instance; Clone then
      // overwrites each field from the source object.
      this.questions = new QmakeOptionsQuestions();
      this.sounds = new QmakeOptionsSounds();
      this.saving = new QmakeOptionsSaving();
      this.elearning = new QmakeOptionsElearning();
      this.report = new QmakeOptionsReport();
      this.profile = new QmakeOptionQuizProfile();
      this.customer = new QmakeOptionsCustomerProfile();
      this.finalAction = new QmakeOptionsFinalActions();
      this.security = new QmakeOptionsSecurity();
      this.valuation = new QmakeOptionsValuation();
    }
    #endregion
		
    #region Properties

    public int MaxVoto
    {
      get
      {
        return this.maxvoto;
      }
      set
      {
        this.maxvoto = value;
      }
    }

    public int MinVoto
    {
      get
      {
        return this.minvoto;
      }
      set
      {
        this.minvoto = value;
      }
    }

    /// <summary>
    /// Reads and writes the time field, the inactivity limit, not a separate total-duration value.
    /// </summary>
    public int Duration
    {
      get
      {
        return this.time;
      }
      set
      {
        this.time = value;
      }
    }

    public float RoundVoto
    {
      get
      {
        return this.roundVoto;
      }
      set
      {
        this.roundVoto = value;
      }
    }

    public bool SilentAns
    {
      get
      {
        return this.silentAns;
      }
      set
      {
        this.silentAns = value;
      }
    }

    public bool QuizRetire
    {
      get
      {
        return this.quizRetire;
      }
      set
      {
        this.quizRetire = value;
      }
    }
		
    public bool RandQuest
    {
      get
      {
        return this.randQuest;
      }
      set
      {
        this.randQuest = value;
      }
    }

    public bool EnableReload
    {
      get
      {
        return this.enableReload;
      }
      set
      {
        this.enableReload = value;
      }
    }

    public bool AskPrint
    {
      get
      {
        return this.askPrint;
      }
      set
      {
        this.askPrint = value;
      }
    }

    public bool HideStatusBar
    {
      get
      {
        return this.hideStatusBar;
      }
      set
      {
        this.hideStatusBar = value;
      }
    }
    
    public bool HideTitleBar
    {
      get
      {
        return this.hideTitleBar;
      }
      set
      {
        this.hideTitleBar = value;
      }
    }
    
    public bool DisableRightClickMenu
    {
      get
      {
        return this.disableRightClickMenu;
      }
      set
      {
        this.disableRightClickMenu = value;
      }
    }

    /// <summary>
    /// Only a getter, so the group object itself cannot be swapped from outside; changes go through
    /// its own properties.
    /// </summary>
    public QmakeOptionsQuestions Questions
    {
      get
      {
        return this.questions;
      }
    }

    public QmakeOptionsSounds Sounds
    {
      get
      {
        return this.sounds;
      }
    }

    public QmakeOptionsSaving Saving
    {
      get
      {
        return this.saving;
      }
    }
    
    public QmakeOptionsElearning Elearning
    {
      get
      {
        return this.elearning;
      }
    }
    
    public QmakeOptionsReport Report
    {
      get
      {
        return this.report;
      }
    }

    public QmakeOptionQuizProfile Profile
    {
      get
      {
        return this.profile;
      }
    }

    public QmakeOptionsCustomerProfile Customer
    {
      get
      {
        return this.customer;
      }
    }

    public QmakeOptionsFinalActions FinalAction
    {
      get
      {
        return this.finalAction;
      }
    }

    public QmakeOptionsSecurity Security
    {
      get
      {
        return this.security;
      }
    }

    public QmakeOptionsValuation Valuation
    {
      get
      {
        return this.valuation;
      }
    }
    
    #endregion
  }

  // ----------------------------------------------------------------- //
  // handle quiz save options
  // ----------------------------------------------------------------- //
  public class QmakeOptionsSaving : ICloneable
  {
    #region Data definitions
		
    /// <summary>
    /// The default uses the same feature test as QmakeOptions: QMAKE_NO_SAVE for the normal build,
    /// QMAKE_SEND_ELEARNING_PLATFORM for the ELEARNING build.
    /// </summary>
    private QmakeSavingLevel saveLevel; // save results options
    private bool enableSaveRes; // ask to save results
    private bool enableTopChart; // enable top score list
    /// <summary>
    /// Defaults to 10, while enableTopChart starts false.
    /// </summary>
    private int numHits; // number of hits for top chart
		
    // include another class
    private QmakeOptionsWebServer serverInfo;
    /// <summary>
    /// Built in the constructor and exposed read-only through the WebServer and Email properties.
    /// </summary>
    private QmakeOptionsEmail emailInfo;
        
    private string webAppURL;
    private string spreadSheetName;
		
    #endregion
		
    #region Constructors


    public QmakeOptionsSaving()
    {
      // save results options

			if ( !Program.QUIZFABER_FEATURES.ToUpper().Contains("ELEARNING") )
			{
				this.saveLevel = QmakeSavingLevel.QMAKE_NO_SAVE;
			}
			else
			{
				this.saveLevel = QmakeSavingLevel.QMAKE_SEND_ELEARNING_PLATFORM;
			}

      this.enableSaveRes = true;
      this.enableTopChart = false;
      this.numHits = 10;
			
      this.serverInfo = new QmakeOptionsWebServer();
      this.emailInfo = new QmakeOptionsEmail();
            
      // Default web app address and spreadsheet name; both have setters, and nothing here
      // validates them.
      this.webAppURL = "https://script.google.com/macros/";
      this.spreadSheetName = "quiz_archive";
    }
    #endregion

    #region Properties

    public QmakeSavingLevel SaveLevel
    {
      get
      {
        return this.saveLevel;
      }
      set
      {
        this.saveLevel = value;
      }
    }

    public bool EnableSaveRes
    {
      get
      {
        return this.enableSaveRes;
      }
      set
      {
        this.enableSaveRes = value;
      }
    }

    public bool EnableTopChart
    {
      get
      {
        return this.enableTopChart;
      }
      set
      {
        this.enableTopChart = value;
      }
    }

    public int NumHits
    {
      get
      {
        return this.numHits;
      }
      set
      {
        this.numHits = value;
      }
    }

    public QmakeOptionsWebServer WebServer
    {
      get
      {
        return this.serverInfo;
      }
    }

    public QmakeOptionsEmail Email
    {
      get
      {
        return this.emailInfo;
      }
    }

    public string WebAppURL
    {
      get
      {
        return this.webAppURL;
      }
      set
      {
        this.webAppURL = value;
      }
    }
    
    public string SpreadSheetName
    {
      get
      {
        return this.spreadSheetName;
      }
      set
      {
        this.spreadSheetName = value;
      }
    }
    
    #endregion
        
    #region Methods

    /// <summary>
    /// MemberwiseClone is shallow: the copy gets its own value fields and the same immutable
    /// strings, but shares the WebServer and Email objects with the original, so a change made to
    /// them through either object shows in both.
    /// </summary>
    public object Clone()
    {
      return this.MemberwiseClone();
    }
    #endregion
  }

	// ----------------------------------------------------------------- //
	// handle elearning platform options
	// ----------------------------------------------------------------- //
	public class QmakeOptionsElearning : ICloneable
	{
		#region Data definitions

    /// <summary>
    /// The constructor defaults are relative paths that go two directory levels up into a student
    /// folder.
    /// </summary>
    private string phpResultsPage; // php script path
    private string phpLoginPage; // php login script path
    private string phpHomePage; // php home page script path
    private string phpErrPage; // php err page script path
    
    /// <summary>
    /// Starts true; separate from the top-level EnableReload switch on QmakeOptions.
    /// </summary>
    private bool disablePageReload; // disable 'F5'
		
    /// <summary>
    /// Starts false; phpSaveAndRestorePage holds the script path paired with this switch.
    /// </summary>
    private bool enablePartiallySaveResults; // enable results partial save
    private string phpSaveAndRestorePage; // php save and restore page path
    
		#endregion
		
		#region Constructors

		public QmakeOptionsElearning()
		{
      this.phpResultsPage = "../../student/store_results.php";
      this.phpLoginPage = "../../student/checkin.php";
      this.phpHomePage = "../../student/do_questions.php";
      this.phpErrPage = "../../student/error.php";
      this.disablePageReload = true;
      
      this.enablePartiallySaveResults = false;
      this.phpSaveAndRestorePage = "../../student/store_for_restore.php";
    }
 		#endregion

		#region Properties

    public string PhpResultsPage
    {
      get
      {
        return this.phpResultsPage;
      }
      set
      {
        this.phpResultsPage = value;
      }
    }

    public string PhpLoginPage
    {
      get
      {
        return this.phpLoginPage;
      }
      set
      {
        this.phpLoginPage = value;
      }
    }

    public string PhpHomePage
    {
      get
      {
        return this.phpHomePage;
      }
      set
      {
        this.phpHomePage = value;
      }
    }

    public string PhpErrPage
    {
      get
      {
        return this.phpErrPage;
      }
      set
      {
        this.phpErrPage = value;
      }
    }

    public bool DisablePageReload
    {
      get
      {
        return this.disablePageReload;
      }
      set
      {
        this.disablePageReload = value;
      }
    }

    public bool EnablePartiallySaveResults
    {
      get
      {
        return this.enablePartiallySaveResults;
      }
      set
      {
        this.enablePartiallySaveResults = value;
      }
    }
    
    public string PhpSaveAndRestorePage
    {
      get
      {
        return this.phpSaveAndRestorePage;
      }
      set
      {
        this.phpSaveAndRestorePage = value;
      }
    }
 		#endregion

    #region Methods

    /// <summary>
    /// Every field is a string or a bool, so this shallow copy shares no mutable object with the
    /// original.
    /// </summary>
    public object Clone()
    {
      return this.MemberwiseClone();
    }
    #endregion

  }
}
