/// <summary>
/// Declares an Expire operation for triggers that can expire.
/// </summary>
public interface IExpirableTrigger
{
    void Expire();
}
