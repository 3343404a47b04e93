// Stand-ins for two namespaces that scripts name in a using directive and take nothing from:
// UnityEngine.SocialPlatforms (MButton.cs) and Planetarium (NewBehaviourScript.cs).
namespace UnityEngine.SocialPlatforms { }

namespace Planetarium { }
