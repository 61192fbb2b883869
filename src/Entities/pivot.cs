namespace LD23.Entities
{
	/// <summary>
	/// The turning centre that an orbiting planetoid hangs from.
	/// </summary>
	public class pivot : character
	{
		public pivot(string contentManagerName) :
			base(contentManagerName)
		{
		}
	}
}
