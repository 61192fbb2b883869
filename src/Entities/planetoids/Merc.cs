namespace LD23.Entities.planetoids
{
	/// <summary>
	/// An EarthLike under another name.
	/// </summary>
	public class Merc : EarthLike
	{
		public Merc(string contentManagerName) :
			base(contentManagerName)
		{
		}
	}
}
