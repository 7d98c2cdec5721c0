/*
 * A component of an object that GameObjectUtil keeps in its pool instead of destroying.
 */
namespace BaseFramework
{
	public interface IRecycle
	{
		void Restart();
		void Shutdown();
	}
}
