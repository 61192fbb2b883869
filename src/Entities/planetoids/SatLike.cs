namespace LD23.Entities.planetoids
{
	/// <summary>
	/// The planet that level 2's moons circle, a HalfBrown under another name.
	/// </summary>
	public class SatLike : HalfBrown
	{
		public SatLike(string contentManagerName) :
			base(contentManagerName)
		{
		}
	}
}
