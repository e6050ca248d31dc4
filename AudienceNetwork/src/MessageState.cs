/// <summary>
/// Message dialog outcomes with explicit values 0 to 6; OK is the default.
/// </summary>
public enum MessageState
{
    OK = 0,
    YES = 1,
    NO = 2,
    RATED = 3,
    REMIND = 4,
    DECLINED = 5,
    CLOSED = 6
} ;
