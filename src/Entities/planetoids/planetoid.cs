using FlatRedBall.Math.Geometry;

namespace LD23.Entities.planetoids
{
	/// <summary>
	/// Base of every planetoid: its body, which the player collides with, and the rectangle over
	/// its top (overRec), on which the player stands.
	/// </summary>
	public class planetoid : character
	{
		protected ShapeCollection mbody, moverRec;

		public ShapeCollection body
		{
			get { return mbody; }
		}

		public ShapeCollection overRec
		{
			get { return moverRec; }
		}

		public planetoid(string contentManagerName, bool addToManagers) :
			base(contentManagerName, addToManagers)
		{
		}

		/// <summary>
		/// A solid planetoid pushes the player out from any side.
		/// </summary>
		public virtual bool isSolid()
		{
			return false;
		}
	}
}
