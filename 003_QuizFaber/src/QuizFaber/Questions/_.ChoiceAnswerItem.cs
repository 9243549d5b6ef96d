/*
 * Models multiple-choice answers. ChoiceAnswerItem holds one option's text, whether it is correct,
 * a hint, a remark and two point values. ChoiceAnswer keeps an ordered list of these options, plus
 * the question-level answer type and the single-answer flag. Options are addressed by 1-based
 * position throughout, and format conversion and media-marker removal are passed on to each
 * option. ExistAtLeastOneRightAnswer, ExistOneRightAnswer and SetCorrect all work over the Correct
 * flags of the whole list.
 */
using System;
using System.Collections.Generic;
using QuizFaber.Utils;
using QuizFaber.Layout;
using Rtf;

namespace QuizFaber.Questions
{
	/// <summary>
	/// Descreve um item de uma resposta de multipla escolha.
	/// Cada item contém texto da respost, se está correta e os
	/// comentários do professor
	/// </summary>
	/// 
	public class ChoiceAnswerItem : AnswerItem, ICloneable
	{
		private String ans;
		private Boolean rightAns;
		private String hint;
		private String rem;
		private int pointsIn;
		private int pointsOut;
		
		/// <summary>
		/// A new option starts with 1 point in and 0 out, not correct, with empty texts; textFormat
		/// stays RTF from the base constructor.
		/// </summary>
		public ChoiceAnswerItem()
		{
			ans="";
			hint="";
			rem="";
			rightAns = false;
			pointsIn=1;
			pointsOut=0;
		}
		
		/// <summary>
		/// Unlike the default constructor, this one takes textFormat from the caller.
		/// </summary>
		public ChoiceAnswerItem(String ans, String hint, String rem, int pointsIn, int pointsOut, 
		                        Boolean rightAns, QmakeTextFormat format)
		{
			this.ans = ans;
			this.hint = hint;
			this.rem = rem;
			this.rightAns = rightAns;
			this.textFormat=format;
			this.pointsIn = pointsIn;
			this.pointsOut = pointsOut;
		}
		
		/// <summary>
		/// Only the answer text decides emptiness, and hint and remark are ignored; RTF text is
		/// tested after Utility.RtfToTextBasic.
		/// </summary>
		public override bool IsNullOrEmpty()
		{
			string txtAnswer;
			
			if (textFormat==QmakeTextFormat.QMAKE_TXT_RTF)
			    txtAnswer = Utility.RtfToTextBasic( ans );
			else
				txtAnswer = ans;
				
			return String.IsNullOrEmpty(txtAnswer);
		}

		//Convert the actual text to a new format
		public override void ConverTextTo(QmakeTextFormat newTextFormat, QmakeStrFormat ansFormat)
		{
			// Only the answer text is converted, and hint and remark keep whatever form they were
			// stored in. Empty or same-format items keep their format.
			if (!IsNullOrEmpty() && (textFormat != newTextFormat) )
			{
				TextFormatConverter converter=new TextFormatConverter(ans,textFormat,ansFormat);	  
				
				switch (newTextFormat)
				{	
					case QmakeTextFormat.QMAKE_TXT_NONE:{ ans = converter.GetPlainText() ; break; }
					case QmakeTextFormat.QMAKE_TXT_RTF:{  ans = converter.GetRTF(); break; }
					case QmakeTextFormat.QMAKE_TXT_HTML:{ ans = converter.GetHTML(); break; }						
				}	
				textFormat = newTextFormat;
			}
		}
		
		public String Text
		{
			get{ return ans; }
			set{ ans=value; }
		}
		
		public Boolean Correct
		{
		   get{ return rightAns; }
		   set{ rightAns = value; }
		}
		
		public String Hint
		{
		   get{ return hint; }
		   set{ hint = value; }
		}
		
		public String Remark
		{
		   get{ return rem; }
		   set{ rem = value; }
		}
		
		public int PointsIn
		{
		   get{ return pointsIn; }
		   set{ pointsIn = value; }
		}

		public int PointsOut
		{
		   get{ return pointsOut; }
		   set{ pointsOut = value; }
		}

		/// <summary>
		/// A memberwise copy is used; the fields are strings, ints, a bool and the format.
		/// </summary>
		public override object Clone()
		{
			return this.MemberwiseClone();
		}
	}


	/// <summary>
	/// Descreve uma questão de múltipla escolha.
	/// Cada questão possui vários itens, indicando as possíveis respostas.
	/// </summary>
	public class ChoiceAnswer : Answer, ICloneable
	{
		private ChoiceAnswerType typeOfAns;	 //Tipo de resposta múltipla ou objetivo/discursiva
		private Boolean singleAns;           //Opção de resposta unica ou multiplas positivas
		/// <summary>
		/// Must hold only ChoiceAnswerItem entries, since the loops and accessors cast every
		/// element to that type.
		/// </summary>
		private List<AnswerItem> items;
		public ChoiceAnswer()
		{
			typeOfAns = ChoiceAnswerType.QMAKE_ANS_TYPE_RW;
			singleAns = false;
			items = new List<AnswerItem>();
		}
		
		/// <summary>
		/// Reports the Type property as an int, so the result follows whatever the Type setter or
		/// the NewAnswer overload set last.
		/// </summary>
		public override int GetAnsType()
		{
			return (int)Type;
		}
			
		/// <summary>
		/// Maps a stored int back to the enum. Any value other than those of PT and RW falls back
		/// to RW, the same default the constructor uses.
		/// </summary>
		public static ChoiceAnswerType GetType(int type)
		{
			switch (type)
			{
				case (int)ChoiceAnswerType.QMAKE_ANS_TYPE_PT: {return ChoiceAnswerType.QMAKE_ANS_TYPE_PT;}
				case (int)ChoiceAnswerType.QMAKE_ANS_TYPE_RW: {return ChoiceAnswerType.QMAKE_ANS_TYPE_RW;}
			}				
			return ChoiceAnswerType.QMAKE_ANS_TYPE_RW;
		}
				
		public override int Num() 
		{ 
			return items.Count; 
		}
	
		public override List<AnswerItem> Items()
		{
			return items;
		}
		
		//Metodo de uso externo para camadas externas setarem as repostas
		public override void SetItems(List<AnswerItem> items) 
		{
			this.items=items;
		}
		
		public override AnswerItem NewAnswer()
		{
			ChoiceAnswerItem c = new ChoiceAnswerItem();
			items.Add( c );
		    return c;
		}
		
		/// <summary>
		/// Besides appending the option, this overload overwrites the question-wide type and
		/// single-answer flag, so the last call decides them for all options.
		/// </summary>
		public ChoiceAnswerItem NewAnswer(ChoiceAnswerType type, String ans, Boolean singleAns, Boolean isTrue, int pointsIn, int pointsOut,
		                                  String hint, String rem, QmakeTextFormat format)
		{
			ChoiceAnswerItem c = new ChoiceAnswerItem(ans, hint, rem, pointsIn, pointsOut, isTrue, format);
			this.typeOfAns = type;
			this.singleAns = singleAns;
			items.Add( c );
		    return c;
		}
		

		/// <summary>
		/// Positions are 1-based; out-of-range values remove nothing.
		/// </summary>
		public override void RemoveAnswer(int nAns)
		{
			if ( (nAns>0) && (nAns <= items.Count) ) 		
				items.RemoveAt(nAns-1);						
		}

		/// <summary>
		/// Both positions are 1-based, as in RemoveAnswer.
		/// </summary>
		public override void SwapAnswer(int fromAns, int toAns)
		{
			ChoiceAnswerItem ans1 = (ChoiceAnswerItem)items[fromAns-1];
			ChoiceAnswerItem ans2 = (ChoiceAnswerItem)items[toAns-1];
			
			items[fromAns-1] = ans2;
			items[toAns-1] = ans1;
		}
		
		/// <summary>
		/// Returns null when num is outside the 1-based range, as GetLastAnswer and GetFirstAnswer
		/// do for an empty list.
		/// </summary>
		public ChoiceAnswerItem GetAnswer(int num)
		{
			int index = num-1;
			if ((index >= 0) && (index< items.Count))
			   return (ChoiceAnswerItem)items[index];
			else return null;
		}
		
		public ChoiceAnswerItem GetLastAnswer()
		{
			if (items.Count>0)
			  return (ChoiceAnswerItem)items[items.Count-1];
			else return null;
		}

		public ChoiceAnswerItem GetFirstAnswer()
		{
			if (items.Count>0)
			  return (ChoiceAnswerItem)items[0];
			else return null;
		}
		
		/// <summary>
		/// Stops at the first correct option; an empty list gives false.
		/// </summary>
		public Boolean ExistAtLeastOneRightAnswer()
		{
			Boolean result = false;
		    foreach(ChoiceAnswerItem c in items)
		    {
		    	if (c.Correct) {result = true; break;} 
		    }
		    return result;
		}
		
		/// <summary>
		/// True only when exactly one option is correct, so zero correct options, or two or more,
		/// give false.
		/// </summary>
		public Boolean ExistOneRightAnswer()
		{
			int c = 0;
		    foreach(ChoiceAnswerItem i in items)
		    {
		    	if (i.Correct) {c++;} 
		    }
		    return (c==1);
		}

		/// <summary>
		/// Marks the option at 1-based position nAns correct and clears all others. With three
		/// options, SetCorrect(2) leaves false, true, false. A position outside 1..Count clears
		/// every option.
		/// </summary>
		public void SetCorrect(int nAns)
		{
			int c = 1;
		    foreach(ChoiceAnswerItem i in items)
		    {
		    	if (c == nAns)
		    	   i.Correct = true;
		    	else 
			    	i.Correct = false; 		    	   
		    	c++;
		    }
		}

	   
		//Convert the actual text to a new format
		public override void ConverTextTo(QmakeTextFormat newTextFormat, QmakeStrFormat ansFormat)
		{
			foreach (ChoiceAnswerItem c in items)
			{
				c.ConverTextTo(newTextFormat,ansFormat);
			}
		}
		
		public override void RemoveMultimedia(string mediaName)
		{
			// Markers are the upper-cased name in double brackets. Contains and Replace are
			// case-sensitive, so only that form is stripped, and only from the option text, never
			// from hint or remark.
			string parsedName = "[[" + mediaName.ToUpper() + "]]";
			foreach (ChoiceAnswerItem c in items)
			{
				if  (c.Text.Contains(parsedName))
				    c.Text = c.Text.Replace(parsedName,"");
			}			
		}

		public ChoiceAnswerType Type
		{
			get{ return typeOfAns; }
			set{ typeOfAns = value; }
		}

		public Boolean SingleAns
		{
			get{ return singleAns; }
			set { singleAns = value;}
		}

		/// <summary>
		/// The option and media lists are rebuilt from per-element clones, so the copy does not
		/// share those lists with this answer.
		/// </summary>
		public override object Clone()
		{
			object cloned = this.MemberwiseClone();
			Answer answ = (Answer)cloned;
			List<AnswerItem> newItems = new List<AnswerItem>();
			
			foreach(AnswerItem a in this.Items())
			{				
				newItems.Add((AnswerItem)a.Clone());
			}
			answ.SetItems(newItems);
			
			List<QmakeMultimedia> newMidias = new List<QmakeMultimedia>();
			foreach(QmakeMultimedia a in this.MediaObjects)
			{				
				newMidias.Add((QmakeMultimedia)a.Clone());
			}		
		    answ.MediaObjects = newMidias;

			return cloned;
		}
	}
}
