/*
 * Event carrying a chat UI object, sourced from that object's GameObject.
 */
using pellaNo;

public class stChatEvent : gtEvent
{
	public StarChatUIObject chatObject;
	
	public stChatEvent(stChatEventType type, StarChatUIObject _chatObject) : base(type, _chatObject.gameObject, null)
	{
		chatObject = _chatObject;
	}
}
