/*
 * Drives the menu screen: Initialize names Gamescreen as the next screen, and Activity runs
 * CustomActivity until IsActivityFinished is set.
 */
using FlatRedBall;
using FlatRedBall.Screens;

namespace LD23.Screens
{
	public partial class Menu : Screen
	{
		public Menu()
			: base("Menu")
		{
		}

		public override void Initialize(bool addToManagers)
		{
			#region Make the game move to the next screen when Activity is done

			this.NextScreen = typeof(LD23.Screens.Gamescreen).FullName;

			#endregion
			if (addToManagers) AddToManagers();
		}

		public override void AddToManagers()
		{
			CustomInitialize();
		}

		public override void Activity(bool firstTimeCalled)
		{
			base.Activity(firstTimeCalled);
			// Once Space sets IsActivityFinished, the custom step is skipped.
			if (!IsActivityFinished)
			{
				CustomActivity(firstTimeCalled);
			}
		}

		public override void Destroy()
		{
			base.Destroy();

			CustomDestroy();
		}
	}
}
