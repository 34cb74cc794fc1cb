public abstract class CCommand
{
}
