/*
 * Models true/false answers. The abstract AnswerItem carries the text format that every item kind
 * shares. BooleanItem pairs one sentence with its truth value, and BooleanAnswer keeps an ordered
 * list of BooleanItems. BooleanAnswer addresses items by 1-based position and passes format
 * conversion and media-marker removal on to each item in turn. Its Clone builds new item and media
 * lists, so the copy's lists can be edited without changing the source's lists.
 */
using System;
using System.Collections.Generic;
using QuizFaber.Utils ;
using QuizFaber.Layout;

namespace QuizFaber.Questions
{
	public abstract class AnswerItem : ICloneable
	{
		/// <summary>
		/// Holds the markup the item text is stored in; ConverTextTo reads it as the source format
		/// and updates it after converting.
		/// </summary>
		protected QmakeTextFormat textFormat;
		public AnswerItem()
		{
			// New items default to RTF, so their emptiness test goes through
			// Utility.RtfToTextBasic until the format is changed.
			textFormat = QmakeTextFormat.QMAKE_TXT_RTF;
		}
		
		public QmakeTextFormat TextFormat
		{
		   get{ return textFormat;}
		   set{ textFormat=value;}
		}
		
		public abstract bool IsNullOrEmpty();
		public abstract void ConverTextTo(QmakeTextFormat newTextFormat, QmakeStrFormat ansFormat);
		public abstract object Clone();
	}

	
	/// <summary>
	/// Classe que implementa um item de resposta simples que consiste
	/// apenas de uma sentença e um boleano de true/false
	/// </summary>
	public class BooleanItem : AnswerItem, ICloneable
	{
		private string sentence;
		private Boolean trueAns;
		
		public BooleanItem()
		{
			sentence="";
			trueAns = false;
		}
		
		public BooleanItem(string sentence, Boolean isTrue)
		{
			this.sentence = sentence;
			trueAns = isTrue;
		}
		
		public string Sentence
		{
			get{ return sentence; }
			set{ sentence=value; }
		}

		
		public Boolean IsTrue
		{
		   get{ return trueAns; }
		   set{ trueAns = value; }
		}
		
		public override bool IsNullOrEmpty()
		{
			string txtSentence;
			
			// For RTF, the test runs on the output of Utility.RtfToTextBasic rather than the raw
			// sentence; other formats are tested as stored.
			if (textFormat==QmakeTextFormat.QMAKE_TXT_RTF)
			    txtSentence = Utility.RtfToTextBasic( sentence );
			else
				txtSentence = sentence;
				
			return System.String.IsNullOrEmpty(txtSentence);
		}

		//Convert the actual text to a new format
		public override void ConverTextTo(QmakeTextFormat newTextFormat, QmakeStrFormat ansFormat)
		{
			// Empty sentences and calls that ask for the current format are skipped, and a skipped
			// item keeps its old textFormat.
			if (!IsNullOrEmpty() && (textFormat != newTextFormat) )
			{
				// The converter is built from the current text and format; newTextFormat then
				// picks which of its outputs replaces the sentence.
				TextFormatConverter converter=new TextFormatConverter(sentence,textFormat,ansFormat);	  
				
				switch (newTextFormat)
				{	
					case QmakeTextFormat.QMAKE_TXT_NONE:{ sentence = converter.GetPlainText() ; break; }
					case QmakeTextFormat.QMAKE_TXT_RTF:{  sentence = converter.GetRTF(); break; }
					case QmakeTextFormat.QMAKE_TXT_HTML:{ sentence = converter.GetHTML(); break; }						
				}	
				textFormat = newTextFormat;
			}
		}

		/// <summary>
		/// A memberwise copy is used; the fields are a string, a bool and the format.
		/// </summary>
		public override object Clone()
		{
			return this.MemberwiseClone();
		}
	}
	
	public class BooleanAnswer : Answer, ICloneable
	{
		/// <summary>
		/// Every entry must be a BooleanItem, because the loops and accessors below cast each
		/// element to that type.
		/// </summary>
		private List<AnswerItem> items;
		public BooleanAnswer()
		{
			items = new List<AnswerItem>();
		}
		
		public override int GetAnsType()
		{
			return (int)BooleanAnswerType.QMAKE_ANS_TYPE_SENTENCE;
		}
		
		public override int Num() 
		{ 
			return items.Count; 
		}
			
		/// <summary>
		/// Returns the live list, so changes made by callers alter this answer; SetItems likewise
		/// keeps the passed list instead of copying it.
		/// </summary>
		public override List<AnswerItem> Items()
		{
			return items;
		}
		
		public override void SetItems(List<AnswerItem> items) 
		{
			this.items=items;
		}
		
		public override AnswerItem NewAnswer()
		{
			BooleanItem b = new BooleanItem();
			items.Add( b );
			return b;
		}

		/// <summary>
		/// Positions are 1-based: RemoveAnswer(1) removes items[0]. Zero, negative values or values
		/// past Count remove nothing.
		/// </summary>
		public override void RemoveAnswer(int nAns)
		{
			if ( (nAns>0) && (nAns <= items.Count) ) 
			{
				items.RemoveAt(nAns-1);
			}			
		}
		
		//Troca dois sentenças de posição
		public override void SwapAnswer(int fromAns, int toAns)
		{
			BooleanItem ans1 = (BooleanItem)items[fromAns-1];
			BooleanItem ans2 = (BooleanItem)items[toAns-1];
			
			items[fromAns-1] = ans2;
			items[toAns-1] = ans1;
		}

		public override void ConverTextTo(QmakeTextFormat newTextFormat, QmakeStrFormat ansFormat)
		{
			foreach (BooleanItem b in items)
			{
				b.ConverTextTo(newTextFormat,ansFormat);
			}
		}

		public override void RemoveMultimedia(string mediaName)
		{
			// A media reference appears in a sentence as the upper-cased name in double brackets,
			// e.g. "pic" becomes "[[PIC]]". Contains and Replace compare case-sensitively, so only
			// that exact form is removed.
			string parsedName = "[[" + mediaName.ToUpper() + "]]";
			foreach (BooleanItem b in items)
			{
				if  (b.Sentence.Contains(parsedName))
				    b.Sentence = b.Sentence.Replace(parsedName,"");
			}			
		}

		public void SetSentence(int num, String phrase, Boolean isTrue)
		{
			int index = num-1;
			if ((index >= 0) && (index< items.Count))
			{
				((BooleanItem)items[index]).Sentence = phrase;
				((BooleanItem)items[index]).IsTrue = isTrue;
			}
		}

		/// <summary>
		/// The accessors below share the same 1-based range check; out of range, the getters return
		/// null or false and the setters do nothing.
		/// </summary>
		public BooleanItem GetSentence(int num)
		{
			int index = num-1;
			if ((index >= 0) && (index< items.Count))
			   return ((BooleanItem)items[index]);
			else
			   return null;
	  	 }
  
  
	   public String GetPhrase(int num)
	   {
		   int index = num-1;
		   if ((index >= 0) && (index< items.Count))
		       return ((BooleanItem)items[index]).Sentence;
		   else
		       return null;
	   }

	   public void SetPhrase(int num, string phrase)
	   {
		   int index = num-1;
		   if ((index >= 0) && (index< items.Count))
		       ((BooleanItem)items[index]).Sentence = phrase;
	   }
  
		public Boolean IsTruePhrase(int num)
		{
			int index = num-1;
			if ((index >= 0) && (index< items.Count))
				return ((BooleanItem)items[index]).IsTrue;
			else
			    return false;
		}

		public void TruePhrase(int num, Boolean isTrue)
		{
			int index = num-1;
			if ((index >= 0) && (index< items.Count))
		    	((BooleanItem)items[index]).IsTrue = isTrue;
		}

		/// <summary>
		/// MemberwiseClone alone would leave the copy sharing the item and media lists, so both are
		/// replaced with new lists built from per-element clones.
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
