// Stand-in for the game engine (the engine is not here): the UI namespace, which MenuBackground
// imports and uses nothing of.
namespace UnityEngine.UI { }
