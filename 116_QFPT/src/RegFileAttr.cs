/// <summary>
/// Plain value-type pair of two strings: a command and its comment.
/// </summary>
public struct RegFileAttr
{
    public string cmd;
    public string comment;
}
