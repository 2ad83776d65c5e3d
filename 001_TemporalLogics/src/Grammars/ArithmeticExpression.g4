grammar ArithmeticExpression;

expr
    : MinusOp Expression=expr                                                 # negate
    | LPAR Expression=expr RPAR                                               # parenthesizedExpr
    | (NUMBER | DECIMAL | SCIENTIFIC | EULER)                                 # constant
    | ID LPAR Expressions+=expr (ParamSep Expressions+=expr)* RPAR            # function
    | <assoc=right> Base=expr PowerOp Exponent=expr                           # exponentiate
    | LeftOperand=expr (MultOp | DivOp | FloorDivOp) RightOperand=expr        # multOrDiv
    | LeftOperand=expr (AddOp | MinusOp) RightOperand=expr                    # addOrSubt
    | ID                                                                      # variable
    ;

LPAR       : '(' ;
RPAR       : ')' ;
ParamSep   : ',' ;
PowerOp    : '^' ;
MultOp     : '*' ;
DivOp      : '/' ;
FloorDivOp : '//' ;
AddOp      : '+' ;
MinusOp    : '-' ;

fragment DIGIT : [0-9] ;

NUMBER     : DIGIT+ ;
DECIMAL    : DIGIT* '.' DIGIT+ ;
SCIENTIFIC : (NUMBER | DECIMAL) [eE] [+-]? NUMBER ;
EULER      : 'e' ;
ID         : [a-zA-Z_] [a-zA-Z0-9_]* ;
WS         : [ \t\r\n]+ -> skip ;
