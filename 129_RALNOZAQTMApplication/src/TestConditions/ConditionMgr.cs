/*
 * Evaluates a boolean expression over named conditions and carries the action and branch target
 * tied to it. Assigning Expression tokenizes the text and inserts parentheses so NOT binds
 * tightest, then AND, then OR, with each binary operator grouping from the left. IsConditionMet
 * then walks those tokens with a value stack and an operator stack, looking each condition up by
 * name in Conditions at evaluation time. Conditions and the expression can be set in either order,
 * and a name with no matching condition evaluates as false. Enabled and each condition's IsValid
 * gate the answer, and NegateResult inverts it.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.ComponentModel;
using RALNOZA;
using RALNOZA.QTMInterface;

namespace RALNOZA.QTMApplication.TestConditions
{
    [Serializable]
    public class ConditionMgr
    {
        private string expression;                  // boolean expression
        private List<TokenTypePair> fullParenExpr;  // tokens of boolean expression, fully parenthesized so order-of-op is not ambiguous
        private List<BaseCondition> conditions;
        private PostConditionActions action;
        /// <summary>
        /// Default matches the DefaultValue("") on BranchTestIndex, as enabled's default does for
        /// Enabled.
        /// </summary>
        private string branchTextIndex = "";
        private string branchOnTestName;
        private bool enabled = true;
        private bool negateResult;

        [Serializable]
        private class TokenTypePair
        {
            private string token;
            private TokenType type;

            public TokenTypePair(string token, TokenType type)
            {
                this.token = token;
                this.type = type;
            }

            public string Token
            {
                get { return this.token; }
            }

            public TokenType Type
            {
                get { return this.type; }
            }
        }

        /// <summary>
        /// The tokenizer tags AND, OR and NOT alike as AndOrNot, and IsConditionMet tells them
        /// apart by text; And, Or and Not serve as the operator argument of EvaluatePiece.
        /// </summary>
        [Serializable]
        private enum TokenType
        {
            OpParen,
            ClsParen,
            AndOrNot,
            And,
            Or,
            Not,
            Condition
        }


        /// <summary>
        /// Empty expression and token list; IsConditionMet in this state throws unless IsValid is
        /// false, because no value is left on the stack.
        /// </summary>
        public ConditionMgr()
        {
            this.expression = "";
            this.fullParenExpr = new List<TokenTypePair>();
            this.conditions = new List<BaseCondition>();
        }


        /// <summary>
        /// Tokenizes immediately, so malformed text throws here rather than at evaluation.
        /// </summary>
        public ConditionMgr(string expression)
        {
            this.expression = expression;
            this.fullParenExpr = ParenthesizeAndTokenize(new List<TokenTypePair>(), expression);
            this.conditions = new List<BaseCondition>();
        }


        public string Expression
        {
            get
            {
                return this.expression;
            }
            set
            {
                this.expression = value;
                // Rebuilds the token list in place, so FullParenExpression and IsConditionMet
                // match the latest text, including when a serializer assigns it. A NOT, AND or OR
                // without an operand makes this throw ArgumentOutOfRangeException from the list
                // indexer.
                this.fullParenExpr = ParenthesizeAndTokenize(this.fullParenExpr, value);
            }
        }


        public List<BaseCondition> Conditions
        {
            get 
            { 
                return this.conditions; 
            }
            set
            { // for serialization
                this.conditions = value;
            }
        }


        /// <summary>
        /// Tokens are joined with a space after each: "a or not b" gives "( a or ( not b ) ) ".
        /// </summary>
        public string FullParenExpression
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                foreach (TokenTypePair tok in fullParenExpr)
                {
                    sb.Append(tok.Token);
                    sb.Append(" ");
                }
                return sb.ToString();
            }
        }


        /// <summary>
        /// False when disabled or when any condition reports invalid; IsConditionMet then returns
        /// false before NegateResult is applied.
        /// </summary>
        public bool IsValid
        {
            get
            {
                bool ret = true;
                foreach(BaseCondition cond in this.Conditions)
                {
                    if (false == cond.IsValid)
                    {
                        ret = false;
                        break;
                    }
                }
                if (this.Enabled == false)
                {
                    ret = false;
                }
                return ret;
            }
        }


        [DefaultValue(false)]
        public bool NegateResult
        {
            get
            {
                return this.negateResult;
            }
            set
            {
                this.negateResult = value;
            }
        }


        public PostConditionActions Action
        {
            get
            {
                return this.action;
            }
            set
            {
                this.action = value;
            }
        }


        [DefaultValue("")]
        public string BranchTestIndex
        {
            get
            {
                return this.branchTextIndex;
            }
            set
            {
                this.branchTextIndex = value;
            }
        }

        
        public string BranchOnTestName
        {
            get
            {
                return this.branchOnTestName;
            }
            set
            {
                this.branchOnTestName = value;
            }
        }


        [DefaultValue(true)]
        public bool Enabled
        {
            get
            {
                return this.enabled;
            }
            set
            {
                this.enabled = value;
            }
        }


        /// <summary>
        /// Adds without checking names; duplicates are accepted, but GetCondition only finds the
        /// first.
        /// </summary>
        public void AddCondition( BaseCondition cond )
        {
            this.conditions.Add(cond);
        }


        /// <summary>
        /// Case-insensitive; with two conditions of the same name the first wins, and no match
        /// gives null.
        /// </summary>
        public BaseCondition GetCondition( string name )
        {
            foreach (BaseCondition cond in this.conditions)
            {
                if (String.Compare(cond.Name, name, StringComparison.OrdinalIgnoreCase) == 0)
                    return cond;
            }
            return null;
        }


        public BaseCondition RemoveCondition( string name )
        {
            BaseCondition toRemove = null;
            foreach (BaseCondition cond in this.conditions)
            {
                if (String.Compare(cond.Name, name, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    toRemove = cond;
                    // Leaving the loop right after Remove is required: continuing a foreach over a
                    // modified List throws InvalidOperationException.
                    this.conditions.Remove(cond);
                    break;
                }
            }
            return toRemove;
        }


        /// <summary>
        /// Fully parenthesized tokens let a single pass work: each ')' applies the most recent
        /// operator to the top one or two values. Example: "A OR NOT B" becomes ( A OR ( NOT B ) );
        /// the inner ')' pushes !B, and the outer one pops !B and A and pushes A||!B.
        /// </summary>
        public bool IsConditionMet( ParameterCollection currentTestParams, TestResult currentTestResult )
        {
            Stack<ConditionBoolPair> conds = new Stack<ConditionBoolPair>();
            Stack<string> operators = new Stack<string>();
            int numOpenParens = 0;

            if (!IsValid)
                return false;

            foreach (TokenTypePair tok in this.fullParenExpr)
            {
                switch (tok.Type)
                {
                    case TokenType.Condition:
                        // Values are lazy: GetCondition may return null for an unknown name, whose
                        // pair then reads as false, and a known condition is evaluated only when
                        // its Result is read.
                        conds.Push(new ConditionBoolPair(GetCondition(tok.Token), currentTestParams, currentTestResult));
                        break;

                    case TokenType.And:
                    case TokenType.Or:
                    case TokenType.Not:
                    case TokenType.AndOrNot:
                        operators.Push(tok.Token);
                        break;

                    case TokenType.OpParen:
                        ++numOpenParens;
                        break;

                    case TokenType.ClsParen:
                        {
                            --numOpenParens;
                            if (operators.Count == 0)
                            {   // this "should" only happen for the trivial expression
                                if (conds.Count > 1)
                                {
                                    throw new Exception("Invalid expression passed to ConditionMgr.IsConditionMet()");
                                }
                                // else, there is one valid condition and that's the result, do nothing and it'll be returned at the end
                            }
                            else
                            {
                                ConditionBoolPair cond1, cond2;
                                // NOT takes one value; AND and OR pop the right operand first, so
                                // cond1 is the left one.
                                string op = operators.Pop();

                                switch (op.ToUpper())
                                {
                                    case "NOT":
                                        cond1 = conds.Pop();
                                        conds.Push(EvaluatePiece(cond1, null, TokenType.Not));
                                        break;
                                    case "AND":
                                        cond2 = conds.Pop();
                                        cond1 = conds.Pop();
                                        conds.Push(EvaluatePiece(cond1, cond2, TokenType.And));
                                        break;
                                    case "OR":
                                        cond2 = conds.Pop();
                                        cond1 = conds.Pop();
                                        conds.Push(EvaluatePiece(cond1, cond2, TokenType.Or));
                                        break;

                                    default:
                                        throw new Exception("Invalied operator string passed to ConditionMgr.IsConditionMet (only allowed are And, Or, and Not)");
                                }
                            }
                        }
                        break;

                    default:
                        throw new Exception("Invalid TokenType in in ConditionMgr.IsConditionMet()");
                }
            }

            // Catches unbalanced parentheses, leftover operators or stray values; a bare "A" has
            // no parentheses and passes with its one value.
            if ((numOpenParens != 0) || (operators.Count > 0) || (conds.Count != 1))
                throw new Exception("Invalid expression passed to ConditionMgr.IsConditionMet()");
            
            // Reading Result here is what evaluates a lone condition; for a combined expression it
            // returns the stored bool.
            if (this.NegateResult == false)
                return conds.Pop().Result;
            else
                return !conds.Pop().Result;
        }


        /// <summary>
        /// Conditions are deep-copied through BaseCondition.Clone, and assigning Expression gives
        /// the copy its own token list.
        /// </summary>
        public ConditionMgr Clone()
        {
            ConditionMgr newInst = new ConditionMgr();

            newInst.Expression = this.Expression;
            foreach (BaseCondition cond in this.conditions)
            {
                newInst.AddCondition(cond.Clone());
            }
            newInst.Action = this.Action;
            newInst.BranchTestIndex = this.BranchTestIndex;
            newInst.BranchOnTestName = this.BranchOnTestName;
            newInst.Enabled = this.Enabled;
            newInst.NegateResult = this.NegateResult;


            return newInst;
        }


        /// <summary>
        /// Holds either a condition to evaluate lazily or a plain bool; EvaluatePiece reuses the
        /// left pair as the holder of each intermediate result.
        /// </summary>
        private class ConditionBoolPair
        {
            private BaseCondition cond;
            private bool boolVal;
            private ParameterCollection currentParams;
            private TestResult currentResult;

            public ConditionBoolPair(BaseCondition cond, ParameterCollection currentParams, TestResult currentResult )
            {
                this.cond = cond;
                this.boolVal = false;
                this.currentParams = currentParams;
                this.currentResult = currentResult;
            }

            public ConditionBoolPair(bool boolVal )
            {
                this.cond = null;
                this.boolVal = boolVal;
                this.currentParams = null;
                this.currentResult = TestResult.Passed;
            }

            /// <summary>
            /// Setting a value drops the condition, so later reads of Result return the stored bool
            /// instead of re-evaluating.
            /// </summary>
            public bool BoolVal
            {
                set
                {
                    this.boolVal = value;
                    this.cond = null;
                }
            }

            public bool Result
            {
                get
                {
                    // if this object was created with a BaseCondition then the bool isn't valid, so evaluate the condition
                    if (this.cond != null)
                    {
                        // Re-evaluated on every read while a condition is attached.
                        this.boolVal = this.cond.IsConditionMet(currentParams, currentResult);
                    }
                    return this.boolVal;
                }
            }
        }


        /// <summary>
        /// Splits on spaces and parentheses, keeps parentheses as tokens, and tags AND, OR and NOT
        /// case-insensitively and everything else as a condition name, so a name cannot contain a
        /// space or parenthesis. NOT, AND and OR are then wrapped in turn.
        /// </summary>
        private static List<TokenTypePair> ParenthesizeAndTokenize(List<TokenTypePair> tokens, string expr)
        {
            int i, j;
            char[] delimiters = new char[] { ' ', '(', ')' };
            string token;

            // Clearing first matters because the Expression setter passes in the existing list.
            tokens.Clear();
            i = 0;
            while (i < expr.Length)
            {
                switch (expr[i])
                {
                    case ' ':   // skip spaces
                        ++i;
                        break;

                    case '(':
                        tokens.Add(new TokenTypePair("(", TokenType.OpParen));
                        ++i;
                        break;

                    case ')':
                        tokens.Add(new TokenTypePair(")", TokenType.ClsParen));
                        ++i;
                        break;

                    default:    // found some token
                        j = expr.IndexOfAny(delimiters, i);
                        if (j < 0)
                        {
                            token = expr.Substring(i);
                            i = expr.Length;
                        }
                        else
                        {
                            token = expr.Substring(i, j - i);
                            // Advances to the delimiter without consuming it, so the next pass
                            // handles the space or parenthesis.
                            i += (j - i);
                        }
                        if ((String.Compare(token, "AND", StringComparison.OrdinalIgnoreCase) == 0) ||
                            (String.Compare(token, "OR", StringComparison.OrdinalIgnoreCase) == 0) ||
                            (String.Compare(token, "NOT", StringComparison.OrdinalIgnoreCase) == 0))
                        {
                            tokens.Add(new TokenTypePair(token, TokenType.AndOrNot));
                        }
                        else
                        {
                            tokens.Add(new TokenTypePair(token, TokenType.Condition));
                        }
                        break;
                }
            }

            //Add parenthesis around all "not" statements, except the first "not" in a series of consecutive not's
            //Reason being, in a series of "not"'s A not B not C not D, "A not B" does not make sense so there's no need to wrap that part with parenthesis
            i = 0;
            while (i < tokens.Count)
            {
                if (String.Compare(tokens[i].Token, "NOT", StringComparison.OrdinalIgnoreCase) == 0)
                {
                    // Example "NOT NOT A": the outer NOT is wrapped first as ( NOT NOT A ), then i
                    // reaches the inner NOT, giving ( NOT ( NOT A ) ).
                    tokens.Insert(i, new TokenTypePair("(", TokenType.OpParen));
                    ++i;
                    j = i + 1;
                    // A NOT followed only by other NOTs runs off the list and throws
                    // ArgumentOutOfRangeException.
                    while (String.Compare(tokens[j].Token, "NOT", StringComparison.OrdinalIgnoreCase) == 0) // if there are consecutive NOT's then skip them
                    {
                        ++j;
                    }
                    // An operand that is not a condition is taken to open with '(', and FindParen
                    // gives its closing match so the whole group is wrapped.
                    if (tokens[j].Type != TokenType.Condition)
                    {
                        j = FindParen(tokens, j, false);
                    }
                    tokens.Insert(j + 1, new TokenTypePair(")", TokenType.ClsParen));
                }
                ++i;
            }


            // Now that all the NOT's have parens around them, add parens around all AND's and OR's.
            // Can't do "NOT" and "AND" and "OR" in the same loop - it would have to be unnecessarily complex because
            // a "NOT" object is unary, it only has one "argument".
            ParenthesizeKeyword(tokens, "AND");
            // Wrapping AND first gives it precedence: "A OR B AND C" becomes ( A OR ( B AND C ) ).
            ParenthesizeKeyword(tokens, "OR");

            return tokens;
        }


        /// <summary>
        /// Wraps each occurrence of keyword together with its left and right operands, scanning
        /// left to right, so "A AND B AND C" becomes ( ( A AND B ) AND C ).
        /// </summary>
        private static void ParenthesizeKeyword(List<TokenTypePair> tokens, string keyword)
        {
            int i, j;

            i = 0;
            while (i < tokens.Count)
            {
                if (String.Compare(tokens[i].Token, keyword, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    // A left operand that is not a condition ends with ')', so FindParen walks
                    // back to its '(' and the new '(' goes in front of the whole group.
                    j = i - 1; // now point at the first arg
                    if (tokens[j].Type != TokenType.Condition)
                    {   // the "arg" is not a condition, so find the matching paren
                        j = FindParen(tokens, j, true);
                    }
                    tokens.Insert(j, new TokenTypePair("(", TokenType.OpParen));
                    // The insert shifted the keyword one place right; i follows it so the second
                    // operand is found at i + 1.
                    ++i;

                    j = i + 1; // now point at the second arg
                    if (tokens[j].Type != TokenType.Condition)
                    {   // the "arg" is not a condition, so find the matching paren
                        j = FindParen(tokens, j, false);
                    }
                    tokens.Insert(j + 1, new TokenTypePair(")", TokenType.ClsParen));
                }
                ++i;
            }
        }


        /// <summary>
        /// Starting on a parenthesis at index, steps one token at a time and tracks nesting until
        /// the matching partner is reached; going backwards, ')' deepens the nesting and '(' closes
        /// it. Unbalanced input runs off the list and throws ArgumentOutOfRangeException.
        /// </summary>
        private static int FindParen(List<TokenTypePair> tokens, int index, bool findReverse)
        {
            int nesting = 1;
            int delta = (findReverse) ? -1 : 1;
            while (nesting > 0)
            {
                index += delta;
                if (tokens[index].Type == TokenType.OpParen)
                    nesting += delta;
                else if (tokens[index].Type == TokenType.ClsParen)
                    nesting -= delta;
            }
            return index;
        }


        /// <summary>
        /// Because &amp;&amp; and || short-circuit, the right-hand condition is not evaluated when
        /// the left one already decides the result.
        /// </summary>
        private static ConditionBoolPair EvaluatePiece(ConditionBoolPair cond1, ConditionBoolPair cond2, TokenType op)
        {
            switch (op)
            {
                case TokenType.Not:
                    cond1.BoolVal = !cond1.Result;
                    break;

                case TokenType.And:
                    cond1.BoolVal = (cond1.Result && cond2.Result);
                    break;

                case TokenType.Or:
                    cond1.BoolVal = (cond1.Result || cond2.Result);
                    break;

                default:
                    throw new Exception("Invalied operator string passed to ConditionMgr.EvaluatePiece (only allowed are And, Or, and Not)");
            }
            return cond1;
        }
    }
}
