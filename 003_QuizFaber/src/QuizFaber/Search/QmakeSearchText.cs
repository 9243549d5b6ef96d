/*
 * Finds and replaces a search string in a scenario's question texts and answer items, returning
 * one match per call, forward or backward. Init takes the scenario from the parameter object and
 * resets the cursor held there (LastQuestNum, LastAnswerNum) and the found-item references. Each
 * Search resumes from that cursor, moves it, and records the matched question, answer or item in
 * the same object for the caller to read. The two jump flags carry over between calls and mark
 * which parts of the current question are already done, so a hit is not returned twice. Compare
 * and IndexOf apply the case and whole-word options, and Replace and ReplaceAll rewrite texts in
 * place and count the substitutions.
 */
using System;
using QuizFaber.Model.Questions;

namespace QuizFaber.Search
{
    /// <summary>
    /// Find and Replace
    /// </summary>
    public class QmakeSearchText
    {
        /// <summary>
        /// Scenario whose Questions are walked by 1-based index, from 1 to Count.
        /// </summary>
        private QmakeScenario scenario;
        /// <summary>
        /// Shared with the caller: it holds the options and also serves as the cursor and result
        /// slot that every search reads and writes.
        /// </summary>
        private QmakeSearchTextParams searchParams;
        /// <summary>
        /// When true, the text of the cursor question has already been matched, so the next call
        /// does not compare it again. It is cleared as soon as the walk moves to another question.
        /// </summary>
        private bool jumpNextQst;
        /// <summary>
        /// Read only by the backward walk: when true, the answers of the cursor question are
        /// exhausted, so the next call checks only the question text.
        /// </summary>
        private bool jumpNextAns;
        /// <summary>
        /// Incremented by every substitution in Replace; only ReplaceAll resets it to 0.
        /// </summary>
        private int numOfReplacement;

        /// <summary>
        /// Search, ReplaceAll, Compare and Replace all dereference searchParams, so Init must run
        /// before any of them.
        /// </summary>
        public QmakeSearchText()
        {
            scenario = null;
            searchParams = null;
            jumpNextQst = false;
            jumpNextAns = false;
            numOfReplacement = 0;
        }

        /// <summary>
        /// Puts the cursor at the start of the walk: question 1 going forward, the last question
        /// going backward. Answer position 0 means answers are scanned from index 0 going forward,
        /// or from Answer.Num() - 1 going backward.
        /// </summary>
        public void Init(QmakeSearchTextParams searchParams)
        {
            this.scenario = searchParams.Scenario;
            this.searchParams = searchParams;
            searchParams.LastQstFound = null;
            searchParams.LastAnsFound = null;
            searchParams.LastAnsItemFound = null;
            jumpNextQst = false;
            jumpNextAns = false;
            if (searchParams.Forward)
            {
                searchParams.LastQuestNum = 1;
                searchParams.LastAnswerNum = 0;
            }
            else
            {
                searchParams.LastQuestNum = scenario.Questions.Count;
                searchParams.LastAnswerNum = 0;
            }
        }

        /// <summary>
        /// Search the next item from last search
        /// </summary>
        public bool Search()
        {
            // True means a match whose location is now in searchParams. False means the walk ran
            // off the end (or the start) of the scenario without a hit.
            bool rc = false;
            if (searchParams.Forward)
                rc = SearchQuestionsForward();
            else
                rc = SearchQuestionsBackward();
            return rc;
        }

        /// <summary>
        /// Ignores the cursor and the direction, rewriting each question's text and then its
        /// answers from question 1 to Count. Returns the total number of substitutions.
        /// </summary>
        public int ReplaceAll()
        {
            // Reset here because Replace only ever adds to the counter.
            numOfReplacement = 0;

            for (int i=1; i <= scenario.Questions.Count;i++)
            {
                Question qst = scenario.Questions[i];
                qst.Text = Replace(qst.Text);
                ReplaceAllAnswers(qst);
            }
            return numOfReplacement;
        }

        /// <summary>
        /// Within each question the text is checked before the answer items, and answer items are
        /// checked from the 0-based index LastAnswerNum upward.
        /// </summary>
        private bool SearchQuestionsForward()
        {
            int firstQstNum = searchParams.LastQuestNum;
            for (int i = firstQstNum; i <= scenario.Questions.Count; i++)
            {
                // On leaving the starting question, the answer cursor and the text flag are
                // cleared, so every later question is searched from its text and its first item.
                if (i > firstQstNum)
                {
                    searchParams.LastAnswerNum = 0;
                    jumpNextQst = false;
                }

                Question qst = scenario.Questions[i];
                // The cursor takes the question's Num rather than the loop index i. The next call
                // resumes at the right question only while the two agree.
                searchParams.LastQuestNum = qst.Num;

                // Set last question found
                searchParams.LastQstFound = qst;

                // First Search into question
                if (!jumpNextQst && Compare(qst.Text))
                {
                    // A text hit clears the answer results and sets the answer cursor to 0, and
                    // jumpNextQst stops the same text from matching again. The next call therefore
                    // begins with this question's first answer item.
                    searchParams.LastAnsFound = null;
                    searchParams.LastAnsItemFound = null;
                    searchParams.LastAnswerNum = 0;
                    jumpNextQst = true;
                    return true;
                }

                // Second Search into answers
                if (SearchAnswersForward(qst))
                {
                    // SearchAnswersForward has already left LastAnswerNum pointing just past the
                    // matched item, so the next call continues with the item after it.
                    jumpNextQst = true;
                    return true;
                }
            }
            // No hit between the cursor and the last question.
            return false;
        }

        /// <summary>
        /// Walks from the cursor question down to question 1, with the per-question order reversed:
        /// answers from the last item down first, then the question text.
        /// </summary>
        private bool SearchQuestionsBackward()
        {
            int lastQstNum = searchParams.LastQuestNum;
            for (int i = lastQstNum; i >= 1; i--)
            {
                // On leaving the starting question, both flags and the answer cursor are cleared.
                // LastAnswerNum 0 makes SearchAnswersBackward start at the last item.
                if (i < lastQstNum)
                {
                    jumpNextAns = false;
                    searchParams.LastAnswerNum = 0;
                }

                if (i < lastQstNum)
                    jumpNextQst = false;

                // As in the forward walk, the cursor takes Num and not i.
                Question qst = scenario.Questions[i];
                searchParams.LastQuestNum = qst.Num;

                // Set last question found
                searchParams.LastQstFound = qst;

                // First Search into answers
                if (!jumpNextAns && SearchAnswersBackward(qst))
                    return true;

                // Second Search into question
                if (!jumpNextQst && Compare(qst.Text))
                {
                    // Both flags are set after a text hit. The next backward call therefore skips
                    // this question's answers and its text, then clears the flags on stepping to
                    // the previous question.
                    searchParams.LastAnsFound = null;
                    searchParams.LastAnsItemFound = null;
                    searchParams.LastAnswerNum = 0;
                    jumpNextAns = true;
                    jumpNextQst = true;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Places the cursor for a backward walk. With numAns 0 the question text is skipped and
        /// the answers are scanned again from the last item. With numAns 1 the answers are skipped
        /// and only the text is compared. With any other value the scan resumes at the 0-based
        /// index numAns - 2, which is the item just before position numAns.
        /// </summary>
        public void MoveToBackward(int numQst, int numAns)
        {
            jumpNextQst = false;
            jumpNextAns = false;
            if (numAns == 0) jumpNextQst = true;
            if (numAns == 1) jumpNextAns = true;
            searchParams.LastQuestNum = numQst;
            searchParams.LastAnswerNum = numAns;
        }

        /// <summary>
        /// Places the cursor for a forward walk. A nonzero numAns skips the question text and
        /// resumes the answers at the 0-based index numAns, which is the item after position
        /// numAns. With numAns 0 the flag keeps its current value.
        /// </summary>
        public void MoveToForward(int numQst, int numAns)
        {
            if (numAns != 0)
                jumpNextQst = true;
            searchParams.LastQuestNum = numQst;
            searchParams.LastAnswerNum = numAns;
        }


        /// <summary>
        /// Each examined item leaves LastAnswerNum at its 1-based position, which is also the
        /// 0-based index where the next call starts. Example: with three choices and a hit on the
        /// second, j is 1 and LastAnswerNum becomes 2, so the next call starts at j = 2.
        /// </summary>
        private bool SearchAnswersForward(Question qst)
        {
            // Cleared first, so a miss leaves no stale item from an earlier match.
            searchParams.LastAnsFound = null;
            searchParams.LastAnsItemFound = null;

            int firstAnsNum = searchParams.LastAnswerNum;
            switch (qst.Type)
            {
                case QuestionType.QMAKE_MULTIANS:
                    {
                        ChoiceAnswer ans = (ChoiceAnswer)qst.Answer;
                        for (int j = firstAnsNum; j < ans.Items().Count; j++)
                        {
                            ChoiceAnswerItem item = (ChoiceAnswerItem)ans.Items()[j];
                            searchParams.LastAnswerNum = j+1;
                            if (Compare(item.Text))
                            {
                                searchParams.LastAnsItemFound = item;
                                return true;
                            }
                        }
                    }
                    break;
                case QuestionType.QMAKE_BOOLEAN:
                    {
                        BooleanAnswer ans = (BooleanAnswer)qst.Answer;
                        for (int j=firstAnsNum; j < ans.Items().Count; j++)
                        {
                            BooleanItem item = (BooleanItem)ans.Items()[j];
                            searchParams.LastAnswerNum = j+1;
                            if (Compare(item.Sentence))
                            {
                                searchParams.LastAnsItemFound = item;
                                return true;
                            }
                        }
                    }
                    break;
                case QuestionType.QMAKE_FILLGAP:
                    {
                        FillGapAnswer ans = (FillGapAnswer)qst.Answer;
                        // The single phrase counts as position 1. It is compared only while the
                        // cursor is still 0, and the cursor is set to 1 in either case, so a later
                        // call does not match it again.
                        searchParams.LastAnswerNum = 1;
                        if (firstAnsNum < 1 && Compare(ans.Phrase))
                        {
                            searchParams.LastAnsFound = qst.Answer;
                            return true;
                        }
                    }
                    break;
                case QuestionType.QMAKE_MATCHING:
                    {
                        MatchingAnswer ans = (MatchingAnswer)qst.Answer;
                        for (int j=firstAnsNum; j < ans.Items().Count; j++)
                        {
                            PairNames item = (PairNames)ans.Items()[j];
                            searchParams.LastAnswerNum = j+1;
                            // Both sides of each pair are compared. IsLeftOrRight is reset to NONE
                            // for every pair and ends as LEFT, RIGHT or BOTH, telling the caller
                            // which side matched.
                            searchParams.IsLeftOrRight = QmakeLeftOrRight.NONE;
                            bool rc = false;
                            if (Compare(item.LeftItem))
                            {
                                searchParams.LastAnsItemFound = item;
                                searchParams.IsLeftOrRight = QmakeLeftOrRight.LEFT;
                                rc = true;
                            }
                            if (Compare(item.RightItem))
                            {
                                searchParams.LastAnsItemFound = item;
                                if (searchParams.IsLeftOrRight == QmakeLeftOrRight.LEFT)
                                    searchParams.IsLeftOrRight = QmakeLeftOrRight.BOTH;
                                else
                                    searchParams.IsLeftOrRight = QmakeLeftOrRight.RIGHT;
                                rc = true;
                            }
                            if (rc)
                                return true;

                        }
                    }
                    break;
                // Answers of these types, and of any type not listed, are not searched, so only
                // the question text can match.
                case QuestionType.QMAKE_CUSTOMQST:
                case QuestionType.QMAKE_OPENANS:
                    break;
            }
            return false;
        }

        /// <summary>
        /// Applies Replace to the same answer fields that the searches compare. Each call adds to
        /// numOfReplacement.
        /// </summary>
        private void ReplaceAllAnswers(Question qst)
        {
            switch (qst.Type)
            {
                case QuestionType.QMAKE_MULTIANS:
                    {
                        ChoiceAnswer ans = (ChoiceAnswer)qst.Answer;
                        for (int j = 0; j < ans.Items().Count; j++)
                        {
                            ChoiceAnswerItem item = (ChoiceAnswerItem)ans.Items()[j];
                            item.Text = Replace(item.Text);
                        }
                    }
                    break;
                case QuestionType.QMAKE_BOOLEAN:
                    {
                        BooleanAnswer ans = (BooleanAnswer)qst.Answer;
                        for (int j = 0; j < ans.Items().Count; j++)
                        {
                            BooleanItem item = (BooleanItem)ans.Items()[j];
                            item.Sentence = Replace(item.Sentence);
                        }
                    }
                    break;
                case QuestionType.QMAKE_FILLGAP:
                    {
                        FillGapAnswer ans = (FillGapAnswer)qst.Answer;
                        ans.Phrase = Replace(ans.Phrase);
                    }
                    break;
                case QuestionType.QMAKE_MATCHING:
                    {
                        MatchingAnswer ans = (MatchingAnswer)qst.Answer;
                        for (int j = 0; j < ans.Items().Count; j++)
                        {
                            PairNames item = (PairNames)ans.Items()[j];
                            item.LeftItem = Replace(item.LeftItem);
                            item.RightItem = Replace(item.RightItem);
                        }
                    }
                    break;
                // Answers of these types stay unchanged.
                case QuestionType.QMAKE_CUSTOMQST:
                case QuestionType.QMAKE_OPENANS:
                    break;
            }
        }

        /// <summary>
        /// Scans from a 0-based start index down to 0, leaving LastAnswerNum at the 1-based
        /// position of each examined item.
        /// </summary>
        private bool SearchAnswersBackward(Question qst)
        {
            searchParams.LastAnsFound = null;
            searchParams.LastAnsItemFound = null;

            int firstAnsNum;
            // A LastAnswerNum of 0 or 1 means a fresh start from the last item. Any other value is
            // one past the previous item's index, so subtracting 2 gives the item before it.
            // Example: a hit at j = 3 leaves 4, and the next call starts at j = 2.
            if (searchParams.LastAnswerNum <= 1)
                firstAnsNum = qst.Answer.Num() - 1;
            else
                firstAnsNum = searchParams.LastAnswerNum - 2;

            switch (qst.Type)
            {
                case QuestionType.QMAKE_MULTIANS:
                    {
                        ChoiceAnswer ans = (ChoiceAnswer)qst.Answer;
                        for (int j = firstAnsNum; j >= 0; j--)
                        {
                            ChoiceAnswerItem item = (ChoiceAnswerItem)ans.Items()[j];
                            searchParams.LastAnswerNum = j+1;
                            if (Compare(item.Text))
                            {
                                searchParams.LastAnsItemFound = item;
                                // A hit at index 0 leaves LastAnswerNum at 1, which the next call
                                // would read as a fresh start from the last item. Setting
                                // jumpNextAns makes that call go to the question text instead.
                                if (j == 0) jumpNextAns = true;
                                return true;
                            }
                        }
                    }
                    break;
                case QuestionType.QMAKE_BOOLEAN:
                    {
                        BooleanAnswer ans = (BooleanAnswer)qst.Answer;
                        for (int j=firstAnsNum; j >= 0; j--)
                        {
                            BooleanItem item = (BooleanItem)ans.Items()[j];
                            searchParams.LastAnswerNum = j+1;
                            if (Compare(item.Sentence))
                            {
                                searchParams.LastAnsItemFound = item;
                                if (j == 0) jumpNextAns = true;
                                return true;
                            }
                        }
                    }
                    break;
                case QuestionType.QMAKE_FILLGAP:
                    {
                        FillGapAnswer ans = (FillGapAnswer)qst.Answer;
                        // The phrase is compared whatever the cursor says. On a hit, jumpNextAns
                        // stops it from matching again on the next call.
                        searchParams.LastAnswerNum = 1;
                        if (Compare(ans.Phrase))
                        {
                            searchParams.LastAnsFound = qst.Answer;
                            jumpNextAns = true;
                            return true;
                        }
                    }
                    break;
                case QuestionType.QMAKE_MATCHING:
                    {
                        MatchingAnswer ans = (MatchingAnswer)qst.Answer;
                        for (int j=firstAnsNum; j >= 0; j--)
                        {
                            PairNames item = (PairNames)ans.Items()[j];
                            searchParams.LastAnswerNum = j+1;
                            bool rc = false;
                            // Both sides are checked as in the forward scan, and the same j == 0
                            // rule applies to each side.
                            searchParams.IsLeftOrRight = QmakeLeftOrRight.NONE;
                            if (Compare(item.LeftItem))
                            {
                                searchParams.LastAnsItemFound = item;
                                if (j == 0) jumpNextAns = true;
                                searchParams.IsLeftOrRight = QmakeLeftOrRight.LEFT;
                                rc = true;
                            }
                            if (Compare(item.RightItem))
                            {
                                searchParams.LastAnsItemFound = item;
                                if (j == 0) jumpNextAns = true;
                                if (searchParams.IsLeftOrRight == QmakeLeftOrRight.LEFT)
                                    searchParams.IsLeftOrRight = QmakeLeftOrRight.BOTH;
                                else
                                    searchParams.IsLeftOrRight = QmakeLeftOrRight.RIGHT;
                                rc = true;
                            }
                            if (rc)
                                return true;
                        }
                    }
                    break;
                case QuestionType.QMAKE_CUSTOMQST:
                case QuestionType.QMAKE_OPENANS:
                    break;
            }

            return false;
        }

        /// <summary>
        /// Lowers both strings when CaseInsensitive is set. In SingleWord mode the search string
        /// must equal a whole space-separated word. Example: searching for "red" matches "a red
        /// car" but not "a red, car", because the word there is "red,".
        /// </summary>
        public bool Compare(string text)
        {
            bool rc = false;
            string t2 = text;
            string toFind = searchParams.TextToFind;
            if (searchParams.CaseInsensitive)
            {
                t2 = t2.ToLower();
                toFind = toFind.ToLower();
            }
            if (searchParams.SingleWord)
                rc = FindExactMatch(t2, toFind, " ");
            else
                rc = t2.Contains(toFind);
            return rc;
        }

        /// <summary>
        /// Returns the index of the first match at or after startIndex, or -1, under the same
        /// options as Compare. A search string that cannot fit before the end returns -1 without
        /// scanning. Example: text length 10, search length 4 and startIndex 7 give -1.
        /// </summary>
        public int IndexOf(string text, int startIndex)
        {
            int rc = -1;
            string t2 = text;
            string toFind = searchParams.TextToFind;
            if (searchParams.CaseInsensitive)
            {
                t2 = t2.ToLower();
                toFind = toFind.ToLower();
            }
            if (searchParams.SingleWord)
            {
                if (startIndex + toFind.Length <= t2.Length)
                    rc = IndexExactMatch(t2, toFind, " ",startIndex);
            }
            else
            {
                if (startIndex + toFind.Length <= t2.Length)
                    rc = t2.IndexOf(toFind, startIndex);
            }
            return rc;
        }

        /// <summary>
        /// Splits on each character of separator and compares every word with ordinal equality.
        /// Consecutive separators produce empty words, which match only an empty search string.
        /// </summary>
        private bool FindExactMatch(string baseString, string stringToFind, string separator)
        {
            string[] words = baseString.Split(separator.ToCharArray());
            foreach (string word in words)
            {
                if (word.Equals(stringToFind))
                    return true;
            }
            return false;
        }   

         /// <summary>
         /// Walks the words of the tail that starts at startIndex, adding each skipped word's
         /// length plus one for its separator. This leaves sta at the matching word's index in the
         /// full string. Example: seeking "red" in "go red car" from 0, "go" adds 3, and 3 is where
         /// "red" starts.
         /// </summary>
         private int IndexExactMatch(string baseString, string stringToFind, string separator, int startIndex)
         {
             int sta = startIndex;
             bool found = false;
             // A start outside the string returns -1 before Substring is called.
             if (sta < 0 || sta >= baseString.Length)
                 return -1;

             string[] words = baseString.Substring(startIndex).Split(separator.ToCharArray());
             foreach (string word in words)
             {
                 if (word.Equals(stringToFind))
                 {
                     found = true;
                     break;
                 }
                 else
                     sta += word.Length + 1;
             }
             if (!found)
                 return -1;
             else
                 return sta;
         }
        
        /// <summary>
        /// Replace the string with text to replace
        /// </summary>
        public string Replace(string text)
        {
            // Finds each match with IndexOf, splices TextToReplace in, and resumes just after the
            // inserted text, so the inserted text is never rescanned. Example: find "a", replace
            // with "aa" in "ab": the hit at 0 gives "aab", the scan resumes at 2, and one
            // replacement is made.
            int searchFrom = 0;
            // An empty search string skips the loop and returns the text unchanged. Otherwise 0
            // only serves to enter the loop.
            int indx = string.IsNullOrEmpty(searchParams.TextToFind) ? -1 : 0;
            string txt2 = text;
            while (indx >= 0)
            {
                indx = IndexOf(txt2, searchFrom);
                if (indx >= 0)
                {
                    // The span removed is TextToFind.Length characters long, starting at the match
                    // index.
                    txt2 = txt2.Substring(0, indx) +
                           searchParams.TextToReplace +
                           txt2.Substring(indx + searchParams.TextToFind.Length);

                    // Each substitution adds to numOfReplacement, which ReplaceAll resets and
                    // returns.
                    searchFrom = indx + searchParams.TextToReplace.Length;
                    numOfReplacement++;
                }
            }
            return txt2;
        }
    }
}
