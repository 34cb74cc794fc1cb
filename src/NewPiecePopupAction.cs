/// <summary>
/// Shows the description popup of a piece type.
/// </summary>
public class NewPiecePopupAction : ILevelAction
{
	private PieceUtils.EType _piece;
	private ITransformPositionProvider _position;

	public NewPiecePopupAction(PieceUtils.EType piece, ITransformPositionProvider position)
	{
		_piece = piece;
		_position = position;
	}

	public bool isPlaying { get { return false; } }

	public bool RepeatOnRetry { get { return true; } }

	public void Start()
	{
		throw new System.NotImplementedException("tutorial piece popups");
	}

	public void Stop()
	{
	}

	public void Destroy()
	{
	}
}
