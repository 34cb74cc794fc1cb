/// <summary>
/// Board event fired by the board's end broadcaster, shown as [End].
/// </summary>
public class LevelEndEvent: GenericBaseBoardEvent {
	public LevelEndEvent(): base(){

	}

	protected override IBroadEventRegister Event => CBoard.EventBroadcaster.EndEvent;

	override public string ToString(){
		return "[End]";
	}
}
