public interface IStorage
{
}
