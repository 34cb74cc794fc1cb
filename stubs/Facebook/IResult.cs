// Stand-in for the Facebook SDK's Facebook.Unity.IResult: the answer to a call.
namespace Facebook.Unity
{
	public interface IResult
	{
		string Error { get; }
		bool Cancelled { get; }
		string RawResult { get; }
	}
}
