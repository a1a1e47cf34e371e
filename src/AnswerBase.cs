//答えのページはヒントのページと同じ動き(HintBase)をする
public class AnswerBase : HintBase {}
