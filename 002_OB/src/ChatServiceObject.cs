/// <summary>
/// Passes Const.ChatService to the ServiceObject base constructor and adds nothing else.
/// </summary>
public class ChatServiceObject : ServiceObject
{
    public ChatServiceObject() : base(Const.ChatService)
    {
    }
}
