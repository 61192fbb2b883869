// Stand-in for the FlatRedBall engine: namespaces that the game names in using lines only.
namespace FlatRedBall.AI.Pathfinding { }
namespace FlatRedBall.Content.AnimationChain { }
namespace FlatRedBall.Graphics.Animation { }
namespace FlatRedBall.Graphics.Model { }
namespace FlatRedBall.Graphics.Particle { }
namespace FlatRedBall.Gui { }
namespace FlatRedBall.Instructions { }
namespace FlatRedBall.Localization { }
namespace FlatRedBall.Math.Splines { }
namespace FlatRedBall.Performance.Measurement { }
namespace FlatRedBall.Utilities { }
