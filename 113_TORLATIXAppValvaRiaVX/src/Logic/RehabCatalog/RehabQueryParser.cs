/*
 * Turns query text of the form IF (conditions) THEN { activities } ELSE { activities } into a
 * RehabWorkOrderQueries object. Parse walks the text once as a state machine. Keyword and
 * character searches move it between sections, and a bracket stack finds where each section ends.
 * The inner text of each finished section goes to ParseConditions or ParseActivities. These match
 * names against the condition and activity fields given to the constructor and append to the
 * result's lists. Any exception raised while parsing is rethrown as a RehabQueryParseException
 * that names the parsing state and, where set, the last bracket result.
 */
using TORLATIX.App.ValvaRia.VX.UI.RehabQueryBulderItems;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Template;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.RehabCatalog
{
    public class RehabQueryParser
    {
        /// <summary>
        /// Text of an IF section with an empty condition list; ParseConditions receives an empty
        /// string for it and adds nothing, so IfCondition stays null.
        /// </summary>
        public const string IF_DEFAULT_TEXT = "IF ()";
        public const char OPENING_PARENTHESIS = '(';
        public const char CLOSING_PARENTHESIS = ')';
        public const char OPENING_BRACKET = '{';
        public const char CLOSING_BRACKET = '}';
        public const char NEW_LINE = '\n';
        public const char TAB = '\t';
        public const char RETURN = '\r';
        public const char SPACE = ' ';
        public const string TAB_str = "\t";

        /// <summary>
        /// Skeleton of an empty query, one entry per line, with a blank line inside each brace
        /// block. Joined with '\n', Parse turns it into a result whose IfCondition is null and
        /// whose ThenActivities and ElseActivities are empty lists, since the parentheses hold
        /// nothing and each brace block holds only line breaks.
        /// </summary>
        public static readonly List<string> DefaultQueryLines = new List<string>()
        {
            IF_DEFAULT_TEXT,
            THEN,
            OPENING_BRACKET.ToString(),
            String.Empty,
            CLOSING_BRACKET.ToString(),
            ELSE,
            OPENING_BRACKET.ToString(),
            String.Empty,
            CLOSING_BRACKET.ToString()
        };

        /// <summary>
        /// Keywords and operators are found by exact character comparison, so they must appear in
        /// this case; "like" below is the only lowercase one.
        /// </summary>
        public const string IF = "IF";
        public const string THEN = "THEN";
        public const string ELSE = "ELSE";
        public const string AddText = "ADD";
        public const string RemText = "REMOVE";
        public const string OrText = "OR";
        public const string AndText = "AND";
        public const string LESS_THAN_OPERATOR = "<";
        public const string GEATER_THAN_OPERATOR = ">";
        public const string LESS_OR_EQUAL_THAN_OPERATOR = "<=";
        public const string GEATER_OR_EQUAL_THAN_OPERATOR = ">=";
        public const string EQUAL_OPERATOR = "=";
        public const string NOT_EQUAL_OPERATOR = "<>";
        public const string CONTAINS_OPERATOR = "like";
        public const string IS_NULL_OPERATOR = "IS NULL";
        public const string IS_NOT_NULL_OPERATOR = "IS NOT NULL";

        /// <summary>
        /// Condition fields are tried in array order by FieldName, and the match index selects the
        /// element from this same array, so when one name is a prefix of another the earlier entry
        /// wins.
        /// </summary>
        private QueryConditionField[] _queryConditionFields;
        /// <summary>
        /// Activity fields, matched the same way by Text1.
        /// </summary>
        private QueryActivityField[] _activityFields;
        /// <summary>
        /// Source of the value lists attached to each parsed condition.
        /// </summary>
        private WCTemplate _template;
        /// <summary>
        /// Open brackets of the section being read; only CheckBrackets pushes and pops it, and a
        /// reading state ends only when it is empty again. It belongs to the instance, so anything
        /// left on it carries over to the next section and the next Parse call.
        /// </summary>
        private Stack<char> _brackets = new Stack<char>();
        public RehabQueryParser(QueryConditionField[] queryConditionFields, QueryActivityField[] activityFields, WCTemplate template)
        {
            _queryConditionFields = queryConditionFields;
            _activityFields = activityFields;
            _template = template;
        }

        /// <summary>
        /// Keyword states try IF, THEN or ELSE at the current index and skip one character on a
        /// miss; opening states skip until the opening bracket is at the index without passing it;
        /// reading states feed each character to CheckBrackets and collect the section text until
        /// the bracket count returns to zero. All three sections must be present and in this order,
        /// otherwise the text runs out before Complete and a RehabQueryParseException is thrown.
        /// </summary>
        public RehabWorkOrderQueries Parse(string queryStr)
        {
            var currentParsingState = EParsingState.SearchingIfKeyword;
            var localQueryStr = new StringBuilder();
            var retVal = new RehabWorkOrderQueries();
            var bracketsResult = EBracketResult.Ok;
            try
            {
                var queryStrIndex = 0;
                for (; queryStrIndex < queryStr.Length; )
                {
                    switch (currentParsingState)
                    {
                        case EParsingState.SearchingIfKeyword:
                            this.FindWordAndChangeState(RehabQueryParser.IF, queryStr,
                                EParsingState.OpeningIfBlock, ref currentParsingState, ref queryStrIndex);
                            break;
                        case EParsingState.OpeningIfBlock:
                            this.FindCharAndChangeState(RehabQueryParser.OPENING_PARENTHESIS, queryStr, EParsingState.ReadingIf, 
                                ref currentParsingState, ref queryStrIndex);
                            break;
                        case EParsingState.ReadingIf:
                            // Any result other than Ok, normally TooManyOpeningBrackets, only
                            // means the section is still open.
                            bracketsResult = CheckBrackets(RehabQueryParser.OPENING_PARENTHESIS, RehabQueryParser.CLOSING_PARENTHESIS, queryStr, queryStrIndex);
                            // The index moves before the append below, so the collected character
                            // is the next one, not the one just checked. For "(A = 1)" the opening
                            // parenthesis is never collected, and the closing one is collected one
                            // step before it closes the section.
                            queryStrIndex++;
                            if (bracketsResult == EBracketResult.Ok)
                            {
                                // Removes that closing character, so "(A = 1)" yields "A = 1" and
                                // "()" yields an empty string.
                                if (localQueryStr[localQueryStr.Length - 1] == RehabQueryParser.CLOSING_PARENTHESIS)
                                    localQueryStr.Remove(localQueryStr.Length - 1, 1);
                                ParseConditions(retVal, localQueryStr.ToString());
                                localQueryStr.Clear();
                                currentParsingState = EParsingState.SearchingThenKeyword;
                            }
                            else
                                localQueryStr.Append(queryStr[queryStrIndex]);
                            break;
                        case EParsingState.SearchingThenKeyword:
                            this.FindWordAndChangeState(RehabQueryParser.THEN, queryStr, EParsingState.OpeningThenBlock, 
                                ref currentParsingState, ref queryStrIndex);
                            break;
                        case EParsingState.OpeningThenBlock:
                            this.FindCharAndChangeState(RehabQueryParser.OPENING_BRACKET, queryStr, 
                                EParsingState.ReadingThen, ref currentParsingState, ref queryStrIndex);
                            break;
                        case EParsingState.ReadingThen:
                            // Same scheme as the IF section but with braces; the text between them
                            // becomes the THEN activities.
                            bracketsResult = CheckBrackets(RehabQueryParser.OPENING_BRACKET, RehabQueryParser.CLOSING_BRACKET, queryStr, queryStrIndex);
                            queryStrIndex++;
                            if (bracketsResult == EBracketResult.Ok)
                            {
                                if (localQueryStr[localQueryStr.Length - 1] == RehabQueryParser.CLOSING_BRACKET)
                                    localQueryStr.Remove(localQueryStr.Length - 1, 1);
                                ParseActivities(retVal, localQueryStr.ToString(), QueryComponentType.THEN);
                                localQueryStr.Clear();
                                currentParsingState = EParsingState.SearchingElseKeyword;
                            }
                            else
                                localQueryStr.Append(queryStr[queryStrIndex]);
                            break;
                        case EParsingState.SearchingElseKeyword:
                            this.FindWordAndChangeState(RehabQueryParser.ELSE, queryStr, EParsingState.OpeningElseBlock, 
                                ref currentParsingState, ref queryStrIndex);
                            break;
                        case EParsingState.OpeningElseBlock:
                            this.FindCharAndChangeState(RehabQueryParser.OPENING_BRACKET, queryStr, EParsingState.ReadingElse, 
                                ref currentParsingState, ref queryStrIndex);
                            break;
                        case EParsingState.ReadingElse:
                            // The ELSE block is read like the THEN block, and its end completes
                            // the parse.
                            bracketsResult = CheckBrackets(RehabQueryParser.OPENING_BRACKET, RehabQueryParser.CLOSING_BRACKET, queryStr, queryStrIndex);
                            queryStrIndex++;
                            if (bracketsResult == EBracketResult.Ok)
                            {
                                if (localQueryStr[localQueryStr.Length - 1] == RehabQueryParser.CLOSING_BRACKET)
                                    localQueryStr.Remove(localQueryStr.Length - 1, 1);
                                ParseActivities(retVal, localQueryStr.ToString(), QueryComponentType.ELSE);
                                localQueryStr.Clear();
                                currentParsingState = EParsingState.Complete;
                            }
                            else
                                localQueryStr.Append(queryStr[queryStrIndex]);
                            break;
                        // Anything after the closing brace of the ELSE block is ignored by jumping
                        // the index to the end.
                        case EParsingState.Complete:
                            queryStrIndex = queryStr.Length;
                            break;
                    }
                }
                // The text ended before the ELSE block closed; this exception is caught just below
                // and wrapped like any other.
                if (queryStr.Length <= queryStrIndex &&
                    currentParsingState != EParsingState.Complete)
                {
                    throw new RehabQueryParseException("Incorrect query");
                }
            }
            catch (Exception ex)
            {
                // Wraps every failure, including those from ParseConditions, ParseActivities and
                // the one above, with the state where parsing stopped. bracketsResult still holds
                // the value from the last reading step, so after a completed section it is Ok and
                // adds no bracket text.
                throw GetQueryParseException(currentParsingState, bracketsResult, ex);
            }
            return retVal;
        }

        /// <summary>
        /// Each of the nine listed states gets the same message form and keeps ex as the inner
        /// exception.
        /// </summary>
        private RehabQueryParseException GetQueryParseException(EParsingState parsingState, EBracketResult bracketsReasult, Exception ex)
        {
            switch (parsingState)
            {
                case EParsingState.SearchingIfKeyword:
                    return new RehabQueryParseException(GetExceptionMessage(parsingState, bracketsReasult), ex);
                case EParsingState.OpeningIfBlock:
                    return new RehabQueryParseException(GetExceptionMessage(parsingState, bracketsReasult), ex);
                case EParsingState.ReadingIf:
                    return new RehabQueryParseException(GetExceptionMessage(parsingState, bracketsReasult), ex);
                case EParsingState.SearchingThenKeyword:
                    return new RehabQueryParseException(GetExceptionMessage(parsingState, bracketsReasult), ex);
                case EParsingState.OpeningThenBlock:
                    return new RehabQueryParseException(GetExceptionMessage(parsingState, bracketsReasult), ex);
                case EParsingState.ReadingThen:
                    return new RehabQueryParseException(GetExceptionMessage(parsingState, bracketsReasult), ex);
                case EParsingState.SearchingElseKeyword:
                    return new RehabQueryParseException(GetExceptionMessage(parsingState, bracketsReasult), ex);
                case EParsingState.OpeningElseBlock:
                    return new RehabQueryParseException(GetExceptionMessage(parsingState, bracketsReasult), ex);
                case EParsingState.ReadingElse:
                    return new RehabQueryParseException(GetExceptionMessage(parsingState, bracketsReasult), ex);
                default:
                    return null;
            }
        }

        private string GetExceptionMessage(EParsingState parsingState, EBracketResult bracketsReasult)
        {
            // For example "Parser encountered an error during 'ReadingElse' step. No matching
            // opening bracket found" when the text ends inside the ELSE block.
            return String.Format("Parser encountered an error during '{0}' step.", parsingState) + GetBracketError(bracketsReasult);
        }

        /// <summary>
        /// For any result other than Ok and InconsistentBrackets, the text names the unmatched
        /// bracket, for example " No matching opening bracket found".
        /// </summary>
        private string GetBracketError(EBracketResult bracketsReasult)
        {
            var bracket = string.Empty;
            switch (bracketsReasult)
            {
                case EBracketResult.TooManyOpeningBrackets:
                    bracket = "opening bracket";
                    break;
                case EBracketResult.TooManyClosingBrackets:
                    bracket = "closing bracket";
                    break;
                case EBracketResult.InconsistentBrackets:
                    return " Brackets are inconsistent";
            }
            // Ok falls through with bracket still empty, so it adds nothing to the message.
            if (bracketsReasult != EBracketResult.Ok)
                return String.Format(" No matching {0} found", bracket);
            return bracket;
        }

        /// <summary>
        /// Tries the keyword only at the current index and moves one character forward on a miss,
        /// so any text before the keyword is skipped. On a hit the index ends just past the
        /// keyword. Matching is case-sensitive and also succeeds inside longer words.
        /// </summary>
        private void FindWordAndChangeState(string word, string query, EParsingState changeToState, ref EParsingState currentState, ref int currentIndex)
        {
            if (this.ContainsWord(word, query, ref currentIndex))
                currentState = changeToState;
            else
                currentIndex++;
        }

        /// <summary>
        /// On a match the index stays on the character, so the next reading state passes it to
        /// CheckBrackets, which pushes it.
        /// </summary>
        private bool FindCharAndChangeState(char toFind, string query, EParsingState changeToState, ref EParsingState currentState, ref int currentIndex)
        {
            if (query[currentIndex] == toFind)
            {
                currentState = changeToState;
                return true;
            }
            else
                currentIndex++;

            return false;
        }

        /// <summary>
        /// Advances past a run of the given characters and stops at the first other character or at
        /// the end of the text.
        /// </summary>
        private void SkipChars(char[] toFind, string query, ref int currentIndex)
        {
            while (query.Length > currentIndex)
            {
                if (toFind.Contains(query[currentIndex]))
                    currentIndex++;
                else
                    break;
            }
        }

        /// <summary>
        /// Collects characters up to, but not including, the first ending character or the end of
        /// the text. The index is left on that ending character, so a following CountChar can see a
        /// closing parenthesis.
        /// </summary>
        private string ReadUntil(string conStr, char[] endingChar, ref int containingStringIndex)
        {
            var retVal = new StringBuilder();
            while (conStr.Length > containingStringIndex && 
                !endingChar.Contains(conStr[containingStringIndex]))
            {
                retVal.Append(conStr[containingStringIndex]);
                containingStringIndex++;
            }
            return retVal.ToString();
        }

        /// <summary>
        /// Counts a run of one character and moves past it; for "))x" it returns 2 and leaves the
        /// index on x. It returns 0 without moving when the current character differs.
        /// </summary>
        private byte CountChar(string conStr, char charToCount, ref int containingStringIndex)
        {
            byte retVal = 0;
            while (conStr.Length > containingStringIndex && 
                conStr[containingStringIndex] == charToCount)
            {
                retVal++;  
                containingStringIndex++;
            }
            return retVal;
        }

        /// <summary>
        /// Tries each word in array order at startIndex and returns the index of the first match,
        /// or -1. startIndex moves past the match only on success. A mismatch stops that word and
        /// the next one is tried. Order longer operators
        /// first, for example "&gt;=" before "&gt;".
        /// </summary>
        private int ContainsWords(string[] words, string containingString, ref int startIndex)
        {
            int currentIndex = startIndex;
            for (var i = 0; i < words.Length; i++)
            {
                // A word longer than the whole text can never match.
                if (words[i].Length <= containingString.Length)
                {
                    int wordIndex = 0;
                    var wordFound = false;
                    while (words[i].Length > wordIndex && containingString.Length > currentIndex)
                    {
                        if (words[i][wordIndex] == containingString[currentIndex])
                        {
                            currentIndex++;
                            wordIndex++;
                            wordFound = true;
                        }
                        else
                        {
                            currentIndex = startIndex;
                            wordFound = false;
                            break;
                        }
                    }
                    if (wordFound && wordIndex == words[i].Length)
                    {
                        startIndex = currentIndex;
                        return i;
                    }
                    // Resets before the next word is tried, also after a partial match cut short
                    // by the end of the text.
                    currentIndex = startIndex;
                }
            }
            return -1;
        }

        /// <summary>
        /// The word counts as found only when all its characters match the text. On a mismatch
        /// conStrIndex returns to where it started.
        /// </summary>
        private bool ContainsWord(string word, string containingString, ref int conStrIndex)
        {
            var retVal = false;
            if (word.Length > containingString.Length)
                return retVal;
            int wordIndex = 0;
            int startIndex = conStrIndex;
            while (word.Length > wordIndex && containingString.Length > conStrIndex)
            {
                if (word[wordIndex] == containingString[conStrIndex])
                {
                    conStrIndex++;
                    wordIndex++;
                    retVal = true;
                }
                else
                {
                    conStrIndex = startIndex;
                    return false;
                }
            }
            return retVal && wordIndex == word.Length;
        }

        /// <summary>
        /// Checks one character. An opening bracket is pushed; a closing one pops, or gives
        /// TooManyClosingBrackets if the stack is empty. Afterwards, any bracket still open gives
        /// TooManyOpeningBrackets and an empty stack gives Ok; other characters only report the
        /// stack state. For "(a(b))" the six results are open five times, then Ok.
        /// </summary>
        private EBracketResult CheckBrackets(char opening, char closing, string containingString, int containingStringIndex)
        {
            if (containingString[containingStringIndex] == opening)
                _brackets.Push(containingString[containingStringIndex]);
            else if (containingString[containingStringIndex] == closing)
            {
                if (_brackets.Count <= 0)
                    return EBracketResult.TooManyClosingBrackets;
                var local = _brackets.Pop();
                // The popped character differs from opening only when an earlier call with the
                // other bracket pair left its bracket on the stack.
                if (containingString[containingStringIndex] == closing &&
                    local != opening)
                    return EBracketResult.InconsistentBrackets;
            }
            if (_brackets.Count > 0)
                return EBracketResult.TooManyOpeningBrackets;
            return EBracketResult.Ok;
        }

        /// <summary>
        /// Reads the IF text as conditions, each made of an optional AND or OR, a run of '(', the
        /// field name, an operator, a value unless the operator is a null test, and a run of ')'.
        /// Spaces, tabs and line breaks may stand between these parts, except between '(' and the
        /// field name. A value ends only at ')', a tab, a line break or the end, so conditions
        /// sharing a line must be parted by ')'. Example: "(A = 1)\nOR B IS NULL" gives A = 1 with
        /// one '(' and one ')', then B IS NULL with OR and a null value.
        /// </summary>
        private void ParseConditions(RehabWorkOrderQueries queryObject, string conStr)
        {
            // Names are taken in _queryConditionFields order, so the index ContainsWords returns
            // selects the matching field.
            var conditionFields = _queryConditionFields.Select(t => t.FieldName).ToArray();
            var conditionCombination = new string[]
            {
                RehabQueryParser.AndText,
                RehabQueryParser.OrText
            };
            var delimiters = new char[]
            {
                RehabQueryParser.SPACE,
                RehabQueryParser.TAB,
                RehabQueryParser.RETURN,
                RehabQueryParser.NEW_LINE
            };

            // Not reset per condition: a condition without its own AND or OR keeps the previous
            // one, and the first condition keeps null.
            EQueryCondition? combination = null;
            QueryConditionField currentCondition = null;
            string currentKeyWord = null;
            string currentValue = null;
            byte openingParenthesisCount = 0;
            byte closingParenthesisCount = 0;
            var conditionIndex = -1;
            for (int wordIndex = 0; wordIndex < conStr.Length; )
            {
                int start = this.ContainsWords(conditionCombination, conStr, ref wordIndex);
                if (start > -1)
                    combination = (conditionCombination[start] == RehabQueryParser.AndText) ? EQueryCondition.AND : EQueryCondition.OR;

                this.SkipChars(delimiters, conStr, ref wordIndex);
                openingParenthesisCount = this.CountChar(conStr, OPENING_PARENTHESIS, ref wordIndex);
                start = this.ContainsWords(conditionFields, conStr, ref wordIndex);
                if (start > -1)                    
                    currentCondition = _queryConditionFields[start];
                else
                    throw new RehabQueryParseException("Condition field name was not found, index: " + wordIndex);

                this.SkipChars(delimiters, conStr, ref wordIndex);
                // The operators tried depend on the field's type; an operator missing from that
                // list, such as "like" on a date field, ends parsing with an exception.
                var operatorValues = GetOperatorValues(currentCondition.FieldType);
                start = this.ContainsWords(operatorValues, conStr, ref wordIndex);
                if (start > -1)
                    currentKeyWord = operatorValues[start];
                else
                    throw new RehabQueryParseException("Condition operator was not found, index: " + wordIndex);

                if (!(new[] { IS_NOT_NULL_OPERATOR, IS_NULL_OPERATOR }.Contains(currentKeyWord)))
                {
                    this.SkipChars(delimiters, conStr, ref wordIndex);
                    // Spaces are kept, trailing ones included, so "Name = Main Street" yields
                    // "Main Street" and "A = 1 )" yields "1 ".
                    currentValue = this.ReadUntil(conStr, new char[] { RehabQueryParser.CLOSING_PARENTHESIS, RehabQueryParser.RETURN, RehabQueryParser.NEW_LINE, RehabQueryParser.TAB }, ref wordIndex);
                }
                else
                {
                    currentValue = null;
                }

                // Counts the closing parentheses right after the value, where ReadUntil stopped.
                closingParenthesisCount = this.CountChar(conStr, CLOSING_PARENTHESIS, ref wordIndex);

                if (queryObject.IfCondition == null)
                    queryObject.IfCondition = new List<RehabQueryCondition>();
                // Conditions are numbered from 0 in text order.
                queryObject.IfCondition.Add(new RehabQueryCondition(combination, 
                    ++conditionIndex, 
                    currentCondition.FieldName, 
                    currentCondition.FieldCaption, 
                    currentCondition.FieldType, 
                    currentKeyWord, 
                    currentValue, 
                    QueryComponentType.IF, 
                    GetValueList(_template, currentCondition.ValueListName),
                    openingParenthesisCount, 
                    closingParenthesisCount));
                this.SkipChars(delimiters, conStr, ref wordIndex);
                if (conStr.Length <= wordIndex)
                    wordIndex++;
            }
        }

        /// <summary>
        /// Reads THEN or ELSE text as activities, each an optional ADD or REMOVE followed by an
        /// activity name, with whitespace allowed around both and no other separator needed, so
        /// "ADD X REMOVE Y" gives two entries. ADD or REMOVE is not reset, so "ADD X Y" adds both
        /// with ADD, and an entry before any keyword has a null activity. Entries are numbered from
        /// 0 in text order.
        /// </summary>
        private void ParseActivities(RehabWorkOrderQueries queryObject, string conStr, QueryComponentType type)
        {
            if (String.IsNullOrWhiteSpace(conStr))
            {
                // Empty or whitespace-only text replaces the list of the given type with an
                // empty list.
                if (type == QueryComponentType.THEN)
                    queryObject.ThenActivities = new List<RehabQueryActivity>();
                else
                    queryObject.ElseActivities = new List<RehabQueryActivity>();
                return;
            }
            // Matched by Text1 in _activityFields order, so the returned index picks the same
            // element.
            var activityFields = _activityFields.Select(t => t.Text1).ToArray();
            var activityCombination = new string[]
            {
                RehabQueryParser.AddText,
                RehabQueryParser.RemText
            };
            var delimiters = new char[]
            {
               RehabQueryParser.SPACE,
               RehabQueryParser.TAB,
               RehabQueryParser.RETURN,
               RehabQueryParser.NEW_LINE
            };
            ERehabActivity? activity = null;
            QueryActivityField currentAttribute = null;
            var activityCount = -1;
            for (int wordIndex = 0; wordIndex < conStr.Length; )
            {
                this.SkipChars(delimiters, conStr, ref wordIndex);

                int start = this.ContainsWords(activityCombination, conStr, ref wordIndex);
                if (start > -1)
                    activity = (activityCombination[start] == RehabQueryParser.AddText) ? ERehabActivity.ADD : ERehabActivity.REMOVE;

                this.SkipChars(delimiters, conStr, ref wordIndex);
                start = this.ContainsWords(activityFields, conStr, ref wordIndex);
                if (start > -1)
                    currentAttribute = _activityFields.ElementAt(start);
                else
                    throw new RehabQueryParseException("Activity field name was not found, index: " + wordIndex);
                // A non-empty text with a type other than THEN or ELSE adds nothing.
                if (type == QueryComponentType.THEN)
                {
                    if (queryObject.ThenActivities == null)
                        queryObject.ThenActivities = new List<RehabQueryActivity>();
                    queryObject.ThenActivities.Add(new RehabQueryActivity(++activityCount, activity, currentAttribute, type));
                }
                else if (type == QueryComponentType.ELSE)
                {
                    if (queryObject.ElseActivities == null)
                        queryObject.ElseActivities = new List<RehabQueryActivity>();
                    queryObject.ElseActivities.Add(new RehabQueryActivity(++activityCount, activity, currentAttribute, type));
                }
                this.SkipChars(delimiters, conStr, ref wordIndex);
                if (conStr.Length <= wordIndex)
                    wordIndex++;
            }
        }

        /// <summary>
        /// Finds the template's value list by name and maps, for each item, the first value of that
        /// item's own Items to the item's key. A missing or empty list gives an empty dictionary.
        /// Two items with the same first value make ToDictionary throw, and an item with no inner
        /// values makes First throw; inside Parse, either one becomes a RehabQueryParseException.
        /// </summary>
        public static Dictionary<string, string> GetValueList(WCTemplate template, string valueListName)
        {
            var valueList = template.ValueLists.Find(t => t.Name == valueListName);
            if (valueList != null && valueList.Items != null && valueList.Items.Count > 0)
                return valueList.Items.ToDictionary(k => k.Value.Items.Select(l => l.Value).First(), 
                    v => v.Key);
            else
                return new Dictionary<string, string>();
        }

        /// <summary>
        /// Lists the operators a condition on a field of this type may use, in the order
        /// ContainsWords tries them. Numeric types get comparisons, = and &lt;&gt; and the null
        /// tests; VarChar gets = and &lt;&gt;, "like" and the null tests; dates get only = and
        /// &lt;&gt; and the null tests; any other type gets all nine. A new array is built on each
        /// call.
        /// </summary>
        public static string[] GetOperatorValues(TemplateColumnDataType fieldType)
        {
            switch (fieldType)
            {
                case TemplateColumnDataType.BigInt:
                case TemplateColumnDataType.Integer:
                case TemplateColumnDataType.Decimal:
                case TemplateColumnDataType.Float:
                    return new string[]
                        {
                            RehabQueryParser.GEATER_OR_EQUAL_THAN_OPERATOR,
                            RehabQueryParser.GEATER_THAN_OPERATOR,
                            RehabQueryParser.EQUAL_OPERATOR,
                            RehabQueryParser.NOT_EQUAL_OPERATOR,
                            RehabQueryParser.LESS_OR_EQUAL_THAN_OPERATOR, 
                            RehabQueryParser.LESS_THAN_OPERATOR,
                            RehabQueryParser.IS_NOT_NULL_OPERATOR,
                            RehabQueryParser.IS_NULL_OPERATOR
                        };
                case TemplateColumnDataType.VarChar:
                    return new string[]
                        {
                            RehabQueryParser.EQUAL_OPERATOR,
                            RehabQueryParser.NOT_EQUAL_OPERATOR,
                            RehabQueryParser.CONTAINS_OPERATOR,
                            RehabQueryParser.IS_NOT_NULL_OPERATOR,
                            RehabQueryParser.IS_NULL_OPERATOR
                        };
                case TemplateColumnDataType.DateTime:
                case TemplateColumnDataType.Date:
                    return new string[]
                        {
                            RehabQueryParser.EQUAL_OPERATOR,
                            RehabQueryParser.NOT_EQUAL_OPERATOR,
                            RehabQueryParser.IS_NOT_NULL_OPERATOR,
                            RehabQueryParser.IS_NULL_OPERATOR
                        };
                default:
                    return new string[]
                        {
                            RehabQueryParser.GEATER_OR_EQUAL_THAN_OPERATOR,
                            RehabQueryParser.GEATER_THAN_OPERATOR,
                            RehabQueryParser.EQUAL_OPERATOR,
                            RehabQueryParser.NOT_EQUAL_OPERATOR,
                            RehabQueryParser.LESS_OR_EQUAL_THAN_OPERATOR,
                            RehabQueryParser.LESS_THAN_OPERATOR,
                            RehabQueryParser.CONTAINS_OPERATOR,
                            RehabQueryParser.IS_NOT_NULL_OPERATOR,
                            RehabQueryParser.IS_NULL_OPERATOR
                        };
            }
        }
    }
}
