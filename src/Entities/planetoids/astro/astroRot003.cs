namespace LD23.Entities.planetoids.astro
{
	/// <summary>
	/// The third piece of the asteroid ring, an astroRot002 under another name.
	/// </summary>
	public class astroRot003 : astroRot002
	{
		public astroRot003(string contentManagerName) :
			base(contentManagerName)
		{
		}
	}
}
