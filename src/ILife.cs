/// <summary>
/// Extends the read-only life component with calls to heal and take damage.
/// </summary>
public interface ILife : ILifeComponent
{
	void Heal(int heal);
	void TakeDamage(int hitPower);
}
