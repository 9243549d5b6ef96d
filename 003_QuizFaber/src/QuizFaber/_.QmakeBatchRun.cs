/*
 * Holds two groups of settings that are copied with MemberwiseClone. QmakeQstFilter is a filter
 * type with three question counts. QmakeBatchRun holds the settings for generating several quizzes
 * in one run, with a counter for the current quiz.
 */
using System;

namespace QuizFaber
{
	public class QmakeQstFilter : ICloneable
	{
		private QmakeFilterType type;
		private int qstMax;
		private int qstMin;
		private int qstNum;
			
		public QmakeQstFilter()
		{
			// The filter starts as NONE with all three counts at zero.
			type = QmakeFilterType.QMAKE_FILTER_QST_NONE;
			qstMax=0;
			qstMin=0;
			qstNum=0;
		}
		
		public QmakeFilterType Type
		{
			get{ return type; }
			set{ type = value; }
		}
		
		public int QstMax
		{
			get{ return qstMax; }
			set{ qstMax = value; }
		}
		
		public int QstMin
		{
			get{ return qstMin; }
			set{ qstMin = value; }
		}
				
		public int QstNum
		{
			get{ return qstNum; }
			set{ qstNum = value; }
		}

		public object Clone()
		{
			return this.MemberwiseClone();
		}
	}
	
	public class QmakeBatchRun  : ICloneable
	{
		private bool enableBatchRun;
		private bool randomQuestions;
		private bool randomAnswers;
	   private int numOfQuizzes;
		private int currQuizNum;
		private string prefixSubfolderName;
		private bool shareMediaFolder;
		
		public QmakeBatchRun()
		{
			// By default batch runs are off, one quiz is made, the counter starts at 1 and
			// subfolders use the prefix "quiz". RandomQuestions starts on, and RandomAnswers and
			// ShareMediaFolder start off.
			enableBatchRun = false;
			numOfQuizzes=1;
			currQuizNum=1;
			prefixSubfolderName="quiz";
			shareMediaFolder=false;
			randomQuestions=true;
			randomAnswers=false;
		}
		
		public bool EnableBatchRun
		{
			get{return enableBatchRun;}
			set{enableBatchRun=value;}
		}
		
		public bool RandomQuestions
		{
			get{return randomQuestions;}
			set{randomQuestions=value;}
		}
		
		public bool RandomAnswers
		{
			get{return randomAnswers;}
			set{randomAnswers=value;}
		}
		
		public int NumOfQuizzes
		{
			get{return numOfQuizzes;}
		    set{numOfQuizzes=value;}
		}

		public int CurrQuizNum
		{
			get{return currQuizNum;}
		    set{currQuizNum=value;}
		}
		
		public string PrefixSubfolderName
		{
			get{ return prefixSubfolderName;}
		    set{ prefixSubfolderName=value;}
		}
		
	    public bool ShareMediaFolder
		{
			get{ return shareMediaFolder;}
		    set{ shareMediaFolder=value;}			
		}
		
		public object Clone()
		{
			return this.MemberwiseClone();
		}
	}
	
}
