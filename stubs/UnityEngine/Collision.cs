// Stand-in for the Unity engine's Collision: the host builds one to send an OnCollision message.
namespace UnityEngine
{
	public class Collision
	{
		public Collider collider;

		public Collision(Collider collider)
		{
			this.collider = collider;
		}

		public GameObject gameObject
		{
			get { return collider.gameObject; }
		}
	}
}
