grammar ltl;

ltl
    : NotOp Operand=ltl                                                # not
    | WeakNextOp Operand=ltl                                           # weakNext
    | NextOp Operand=ltl                                               # next
    | FutureOp Operand=ltl                                             # future
    | GloballyOp Operand=ltl                                           # globally
    | LPAR Expression=ltl RPAR                                         # parenthesizedLtl
    | Proposition=atomicProposition                                    # proposition
    | <assoc=right> LeftOperand=ltl ReleaseOp RightOperand=ltl         # release
    | <assoc=right> LeftOperand=ltl UntilOp RightOperand=ltl           # until
    | LeftOperand=ltl AndOp RightOperand=ltl                           # and
    | LeftOperand=ltl OrOp RightOperand=ltl                            # or
    | LeftOperand=ltl XorOp RightOperand=ltl                           # xor
    | <assoc=right> LeftOperand=ltl EquivalenceOp RightOperand=ltl     # equivalence
    | <assoc=right> LeftOperand=ltl ImplicationOp RightOperand=ltl     # implication
    ;

atomicProposition
    : Proposition=ExactProposition                                     # exactProp
    | Proposition+=Unknown+?                                           # inferredProp
    ;

ExactProposition : '"' ~'"'* '"' | '\'' ~'\''* '\'' ;
ReleaseOp        : 'R' ;
UntilOp          : 'U' ;
ImplicationOp    : '->' ;
EquivalenceOp    : '<->' ;
XorOp            : '^' ;
OrOp             : '|' ;
AndOp            : '&' ;
WeakNextOp       : 'wX' ;
NextOp           : 'X' ;
FutureOp         : 'F' ;
GloballyOp       : 'G' ;
NotOp            : '!' ;
LPAR             : '(' ;
RPAR             : ')' ;
WS               : [ \t\r\n]+ -> skip ;
Unknown          : . ;
