/// <summary>
/// Board event fired by the board's begin broadcaster, shown as [Begin].
/// </summary>
public class LevelBeginEvent: GenericBaseBoardEvent {
	public LevelBeginEvent(): base(){


	}

	protected override IBroadEventRegister Event => CBoard.EventBroadcaster.BeginEvent;

	override public string ToString(){
		return "[Begin]";
	}
}
