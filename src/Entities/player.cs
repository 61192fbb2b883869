/*
 * Moves the player's body and sprite from the keyboard. LoadStaticContent reads one shape file and
 * one scene into statics, InitializeEntity clones the body and the "player1" sprite, and
 * AddToManagersBottomUp attaches them. AddToManagers then places the player and sets gravity. Each
 * frame, Activity runs the base step before CustomActivity turns the keys into velocities.
 */
using System;
using FlatRedBall;
using FlatRedBall.Input;
using FlatRedBall.Math.Geometry;
using LD23.Entities.planetoids;
using Keys = Microsoft.Xna.Framework.Input.Keys;

namespace LD23.Entities
{
	/// <summary>
	/// The one the player moves. It starts at (0, 30), not grounded, under gravity; Gamescreen
	/// lands it on planetoids and lets it fall again.
	/// </summary>
	public class player : character
	{
		/// <summary>
		/// Walking and jumping speeds, in units a second. Gravity is 20, so one jump rises about 32
		/// units and a double jump about 64: enough to climb every level.
		/// </summary>
		const float WalkSpeed = 16;
		const float JumpSpeed = 36;
		public const float Gravity = -20;

		/// <summary>
		/// grounded and doubleJump are public so that other code can set them; this class only
		/// clears them, each right before the jump it spends.
		/// </summary>
		public bool grounded = false;
		public bool doubleJump = false;
		public planetoid lastPlanetoid;
		private SoundManager sounds;

		public ShapeCollection body
		{
			get { return mbody; }
		}

		public player(string contentManagerName) :
			base(contentManagerName)
		{
		}

		/// <summary>
		/// This must be called before the first jump, because jump plays its cue through sounds
		/// without a null check.
		/// </summary>
		public void addSounds(SoundManager soundManager)
		{
			sounds = soundManager;
		}

		private void CustomInitialize()
		{
			X = 0;
			Y = 30;
			YAcceleration = Gravity;
			if (Globals.collisionOff)
			{
				body.Visible = false;
			}
		}

		/// <summary>
		/// Left or Right held walks. Space or Up pushed jumps from the ground, and once more in the
		/// air while doubleJump lasts.
		/// </summary>
		private void CustomActivity()
		{
			// Left is tested first, so with both keys held the player walks left. With neither key
			// held, horizontal motion stops at once.
			if (InputManager.Keyboard.KeyDown(Keys.Left))
			{
				XVelocity = -WalkSpeed;
			}
			else if (InputManager.Keyboard.KeyDown(Keys.Right))
			{
				XVelocity = WalkSpeed;
			}
			else
			{
				XVelocity = 0;
			}

			// KeyPushed is true only on the frame a key goes down, so holding Space gives one
			// jump. A push from the ground uses the ground jump and leaves doubleJump for a later
			// push in the air.
			if (InputManager.Keyboard.KeyPushed(Keys.Space) || InputManager.Keyboard.KeyPushed(Keys.Up))
			{
				if (grounded)
				{
					grounded = false;
					jump();
				}
				else if (doubleJump)
				{
					doubleJump = false;
					jump();
				}
			}
		}

		private void jump()
		{
			YVelocity = JumpSpeed;
			// Gravity is set again at every jump so that the player comes back down even if
			// YAcceleration was changed after CustomInitialize.
			YAcceleration = Gravity;
			sounds.playCue("Jump");
		}

		protected override void InitializeEntity(bool addToManagers)
		{
			LoadStaticContent(ContentManagerName);
			mbody = ShapeFile.Clone();
			sprite = SceneFile.Sprites.FindByName("player1").Clone();
			base.InitializeEntity(addToManagers);
		}

		public override void AddToManagers(FlatRedBall.Graphics.Layer layerToAddTo)
		{
			LayerProvidedByContainer = layerToAddTo;
			base.AddToManagers(layerToAddTo);
			// CustomInitialize runs after the base call, so its start position (0, 30) replaces
			// any position given before the player was added.
			CustomInitialize();
		}

		public override void Activity()
		{
			// The base step runs first; CustomActivity then overwrites XVelocity every frame and
			// YVelocity on a jump.
			base.Activity();
			CustomActivity();
		}

		public override void Destroy()
		{
			base.Destroy();
			if (body != null)
			{
				body.RemoveFromManagers(ContentManagerName != FlatRedBall.FlatRedBallServices.GlobalContentManager);
			}
			if (sprite != null)
			{
				FlatRedBall.SpriteManager.RemoveSprite(sprite);
			}
		}

		/// <summary>
		/// With the transform zeroed, file coordinates become relative offsets.
		/// </summary>
		public override void AddToManagersBottomUp(FlatRedBall.Graphics.Layer layerToAddTo)
		{
			// Only RotationZ is zeroed and restored here, while the planetoids also zero X and Y
			// rotation. Body and sprite keep their file positions as offsets.
			base.AddToManagersBottomUp(layerToAddTo);

			float oldX = X;
			float oldY = Y;
			float oldZ = Z;
			float oldRotationZ = RotationZ;

			X = 0;
			Y = 0;
			Z = 0;
			RotationZ = 0;

			mbody.AddToManagers(layerToAddTo);
			mbody.AttachAllDetachedTo(this, true);

			FlatRedBall.SpriteManager.AddToLayer(sprite, layerToAddTo);
			if (sprite.Parent == null)
			{
				sprite.AttachTo(this, true);
			}

			X = oldX;
			Y = oldY;
			Z = oldZ;
			RotationZ = oldRotationZ;
		}

		public static new void LoadStaticContent(string contentManagerName)
		{
			ContentManagerName = contentManagerName;

			if (contentManagerName == FlatRedBall.FlatRedBallServices.GlobalContentManager)
			{
				HasBeenLoadedWithGlobalContentManager = true;
			}
			else if (HasBeenLoadedWithGlobalContentManager)
			{
				throw new Exception("This type has been loaded with a Global content manager, then loaded with a non-global.  This can lead to a lot of bugs");
			}
			// The files load once until UnloadStaticContent clears the flag. "playerStaticUnload"
			// is registered only with a non-global manager.
			if (!IsStaticContentLoaded)
			{
				IsStaticContentLoaded = true;
				lock (mLockObject)
				{
					if (mHasRegisteredUnload == false && ContentManagerName != FlatRedBall.FlatRedBallServices.GlobalContentManager)
					{
						FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("playerStaticUnload", UnloadStaticContent);
						mHasRegisteredUnload = true;
					}
				}
				ShapeFile = FlatRedBallServices.Load<FlatRedBall.Math.Geometry.ShapeCollection>(@"content/entities/player/shapefile.shcx", ContentManagerName);
				SceneFile = FlatRedBallServices.Load<FlatRedBall.Scene>(@"content/entities/player/scenefile.scnx", ContentManagerName);
			}
		}

		public static new void UnloadStaticContent()
		{
			IsStaticContentLoaded = false;
			mHasRegisteredUnload = false;
			if (ShapeFile != null)
			{
				ShapeFile.RemoveFromManagers(ContentManagerName != "Global");
				ShapeFile = null;
			}
			if (SceneFile != null)
			{
				SceneFile.RemoveFromManagers(ContentManagerName != "Global");
				SceneFile = null;
			}
		}

		/// <summary>
		/// This is the field that the body property and this class's methods read and write.
		/// </summary>
		private ShapeCollection mbody;
		static bool HasBeenLoadedWithGlobalContentManager = false;
		static object mLockObject = new object();
		static bool mHasRegisteredUnload = false;
		static bool IsStaticContentLoaded = false;
		private static ShapeCollection ShapeFile;
		private static FlatRedBall.Scene SceneFile;
		private FlatRedBall.Sprite sprite;
	}
}
