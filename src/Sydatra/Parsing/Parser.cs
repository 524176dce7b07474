using GoldParser;

namespace Sydatra.Parsing
{
    /// <summary>
    /// Production indices in the compiled grammar's order. A reduction reports its rule by this
    /// number, so the order must follow the grammar table and no member may be renumbered on its
    /// own.
    /// </summary>
    internal enum RuleConstants : int
    {
        RULE_EXPRESSION_MINUSAND = 0, // <Expression> ::= <Expression> '-and' <SemiExpression>
        RULE_EXPRESSION_MINUSOR = 1, // <Expression> ::= <Expression> '-or' <SemiExpression>
        RULE_EXPRESSION = 2, // <Expression> ::= <SemiExpression>
        RULE_SEMIEXPRESSION_MINUSNOT = 3, // <SemiExpression> ::= '-not' <SemiExpression>
        RULE_SEMIEXPRESSION_LPARAN_RPARAN = 4, // <SemiExpression> ::= '(' <Expression> ')'
        RULE_SEMIEXPRESSION_PROP_VALUECOMPAREOP = 5, // <SemiExpression> ::= Prop ValueCompareOp <Value>
        /// <summary>
        /// This rule's production text is not listed beside it. Its tokens can be found from the
        /// grammar source.
        /// </summary>
        RULE_SEMIEXPRESSION_PROP_MINUSCBW_COMMA = 6,
        RULE_SEMIEXPRESSION_PROP_MULTIVALUECOMPAREOP = 7, // <SemiExpression> ::= Prop MultiValueCompareOp <MultiValue>
        RULE_MULTIVALUE_COMMA = 8, // <MultiValue> ::= <MultiValue> ',' <Value>
        RULE_MULTIVALUE = 9, // <MultiValue> ::= <Value>
        RULE_VALUE_PROP = 10,
        RULE_VALUE_NONPROP = 11, // <Value> ::= NonProp
        RULE_VALUE_STRING = 12, // <Value> ::= string
        RULE_VALUE_NUMBER = 13 // <Value> ::= number
    };

    /// <summary>
    /// Symbol indices as they appear in the grammar table. Terminals come first (0 to 15) and
    /// nonterminals after them (16 to 19). A token's reported index selects the matching member, so
    /// the values must stay in step with the table.
    /// </summary>
    internal enum SymbolConstants : int
    {
        SYMBOL_EOF = 0, // (EOF)
        SYMBOL_ERROR = 1, // (Error)
        SYMBOL_WHITESPACE = 2, // (Whitespace)
        SYMBOL_LPARAN = 3, // '('
        SYMBOL_RPARAN = 4, // ')'
        SYMBOL_COMMA = 5, // ','
        SYMBOL_MINUSAND = 6, // '-and'
        SYMBOL_MINUSCBW = 7, // '-cbw'
        SYMBOL_MULTIVALUECOMPAREOP = 8, // MultiValueCompareOp
        SYMBOL_NONPROP = 9, // NonProp
        SYMBOL_MINUSNOT = 10, // '-not'
        SYMBOL_NUMBER = 11, // number
        SYMBOL_MINUSOR = 12, // '-or'
        SYMBOL_PROP = 13, // Prop
        SYMBOL_STRING = 14, // string
        SYMBOL_VALUECOMPAREOP = 15, // ValueCompareOp
        SYMBOL_EXPRESSION = 16, // <Expression>
        SYMBOL_MULTIVALUE = 17, // <MultiValue>
        SYMBOL_SEMIEXPRESSION = 18, // <SemiExpression>
        SYMBOL_VALUE = 19 // <Value>
    };
}
